/*
 * Logger whose output step discards the text, so passing messages vanish silently.
 */
namespace clUtils.log {
	public class NullLogger : AbstractLogger {
		protected override void Print(string s) {
		}
	}
}
