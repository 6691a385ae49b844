/*
 * Prefixes for start and end log lines, padded to the same width so the messages line up.
 */
namespace clUtils.log {
	public static class LoggerPrefix {
		public static readonly string StartPrefix = "START:";
		public static readonly string EndPrefix = "END  :";
	}
}
