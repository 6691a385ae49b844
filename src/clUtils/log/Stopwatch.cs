/*
 * Measures wall-clock time in laps. Lap moves the current mark to the previous one and stamps now.
 * LapTime is therefore the time between the last two marks, and TotalTime runs from the start to
 * the last mark.
 */
using System;

namespace clUtils.log {
	public class Stopwatch {
		private DateTime startTime;

		private DateTime currentLap;

		private DateTime previousLap;

		public DateTime StartTime => startTime;

		public DateTime SplitTime => currentLap;

		public TimeSpan TotalTime => currentLap - startTime;

		public TimeSpan LapTime => currentLap - previousLap;

		public Stopwatch() {
			this.startTime = DateTime.Now;
			this.currentLap = this.startTime;
			this.previousLap = this.startTime;
		}

		public void Start() {
			this.startTime = DateTime.Now;
			this.currentLap = this.startTime;
			this.previousLap = this.startTime;
		}

		/// <summary>
		/// Starting at 0 s, laps at 2 s and 5 s return 2 s and then 3 s, and TotalTime is 5 s.
		/// </summary>
		public TimeSpan Lap() {
			this.previousLap = this.currentLap;
			this.currentLap = DateTime.Now;
			return this.LapTime;
		}

	}
}
