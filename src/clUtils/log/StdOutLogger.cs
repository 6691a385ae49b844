/*
 * A logger that writes each message as a line to standard output.
 */
using System;

namespace clUtils.log {
	public class StdOutLogger : AbstractLogger {
		protected override void Print(string s) {
			Console.Out.WriteLine(s);
		}
	}
}
