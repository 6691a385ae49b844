/*
 * A logger that writes each message as a line to standard error.
 */
using System;

namespace clUtils.log {
	public class StdErrLogger : AbstractLogger {
		protected override void Print(string s) {
			Console.Error.WriteLine(s);
		}
	}
}
