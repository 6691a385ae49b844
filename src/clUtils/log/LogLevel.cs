/*
 * Message severities from ERROR to VERBOSE, numbered 0 to 4 in that order.
 */
namespace clUtils.log {
	public enum LogLevel {
		ERROR,
		WARN,
		INFO,
		DEBUG,
		VERBOSE
	}
}
