/*
 * Filters messages against OutputLogLevel, which starts out holding every LogLevel value, and
 * passes each message that passes as "LEVEL: message" to the subclass's Print(string).
 */
using System;

namespace clUtils.log {
	public abstract class AbstractLogger : ILogger {
		public LogLevel[] OutputLogLevel { get; set; }


		public AbstractLogger() {
			this.OutputLogLevel = (LogLevel[])Enum.GetValues(typeof(LogLevel));
		}


		public void Print(LogLevel level, string message) {
			if (Array.IndexOf(this.OutputLogLevel, level) >= 0) {
				this.Print($"{level}: {message}");
			}
		}


		protected abstract void Print(string s);
	}
}
