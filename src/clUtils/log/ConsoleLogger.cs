/*
 * A logger that writes each message as a line to the console.
 */
namespace clUtils.log {
	public class ConsoleLogger : AbstractLogger {
		public ConsoleLogger() : base() {
		}

		protected override void Print(string s) {
			System.Console.WriteLine(s);
		}
	}
}
