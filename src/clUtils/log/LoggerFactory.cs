/*
 * Creates loggers from a type name by reflection, optionally setting the levels they output.
 */
using System;

namespace clUtils.log {
	public static class LoggerFactory {
		/// <summary>
		/// Type.GetType needs a name it can resolve, which must be assembly-qualified for types
		/// outside this assembly. An unknown name, or a type that is not an ILogger, ends as an
		/// ArgumentException.
		/// </summary>
		public static ILogger CreateLogger(string loggerName) {
			try {
				ILogger result = Activator.CreateInstance(Type.GetType(loggerName)) as ILogger;
				if (result == null) {
					throw new ArgumentException(String.Format("Invalid logger name: \"{0}\".", loggerName));
				}
				return result;
			} catch (Exception e) {
				throw new ArgumentException(String.Format("Invalid logger name: \"{0}\".", loggerName), e);
			}
		}


		public static ILogger CreateLogger(string loggerName, LogLevel[] level) {
			ILogger result = CreateLogger(loggerName);
			result.OutputLogLevel = level;
			return result;
		}
	}
}
