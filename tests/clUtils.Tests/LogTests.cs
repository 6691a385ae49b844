/*
 * Tests level filtering in TextWriterLogger, the factory's rejection of bad type names, and how
 * Stopwatch handles laps, total time and restarts.
 */
using System;
using System.IO;
using System.Threading;
using clUtils.log;
using Xunit;

namespace clUtils.Tests {
	public class LogTests {
		[Fact]
		public void TextWriterLoggerPrintsOnlyChosenLevels() {
			TextWriterLogger logger = (TextWriterLogger)LoggerFactory.CreateLogger("clUtils.log.TextWriterLogger", new[] { LogLevel.ERROR, LogLevel.WARN });
			// Replacing Writer with a StringWriter captures the output so it can be compared as
			// text.
			logger.Writer = new StringWriter();
			logger.Print(LogLevel.WARN, "disk full");
			logger.Print(LogLevel.DEBUG, "dropped");
			logger.Print(LogLevel.ERROR, "failed");
			Assert.Equal($"WARN: disk full{Environment.NewLine}ERROR: failed{Environment.NewLine}", logger.Writer.ToString());
		}


		[Fact]
		public void BadLoggerNameGivesArgumentException() {
			Assert.Throws<ArgumentException>(() => LoggerFactory.CreateLogger("clUtils.log.NoSuchLogger"));
			Assert.Throws<ArgumentException>(() => LoggerFactory.CreateLogger("clUtils.log.Stopwatch"));
		}


		[Fact]
		public void StopwatchLapsAddUpToTotalTime() {
			Stopwatch watch = new Stopwatch();
			Thread.Sleep(20);
			TimeSpan first = watch.Lap();
			Thread.Sleep(20);
			TimeSpan second = watch.Lap();
			// The 20 ms sleeps are checked against 15 ms to allow for coarse timer resolution.
			Assert.True(first >= TimeSpan.FromMilliseconds(15) && second >= TimeSpan.FromMilliseconds(15));
			Assert.Equal(first + second, watch.TotalTime);
			// Start resets the watch: total time goes back to zero and the split time to the start
			// time.
			watch.Start();
			Assert.Equal(TimeSpan.Zero, watch.TotalTime);
			Assert.Equal(watch.StartTime, watch.SplitTime);
		}
	}
}
