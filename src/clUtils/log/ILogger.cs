/*
 * Contract for loggers: a settable level filter plus level-tagged printing.
 */
namespace clUtils.log {
	public interface ILogger {
		LogLevel[] OutputLogLevel { get; set; }

		void Print(LogLevel level, string message);
	}
}
