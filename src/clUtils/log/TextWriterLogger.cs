/*
 * A logger that writes each message as a line to an assigned TextWriter.
 */
using System.IO;

namespace clUtils.log {
	public class TextWriterLogger : AbstractLogger {
		public TextWriter Writer { get; set; }


		public TextWriterLogger() : base() {
		}


		/// <summary>
		/// Writer must be set before anything is printed.
		/// </summary>
		protected override void Print(string s) {
			this.Writer.WriteLine(s);
		}
	}
}
