/*
 * Holds bytes read from a stream in a fixed-size array. ReadFrom appends into the free tail,
 * Shrink discards consumed bytes from the front, and DataSize marks how much of the array is
 * valid. Data hands out a copy of only that valid part.
 */
using System;
using System.IO;
using clUtils.log;

namespace clUtils.io {
	public class NetworkStreamBuffer {
		private byte[] buffer;

		public int BufferSize => this.buffer.Length;

		public int DataSize { get; private set; }

		public byte[] Data {
			get {
				byte[] result = new byte[this.DataSize];
				Array.Copy(this.buffer, result, this.DataSize);
				return result;
			}
		}

		public ILogger Logger { get; set; }


		public NetworkStreamBuffer(int bufferSize) {
			this.buffer = new byte[bufferSize];
			this.DataSize = 0;
			// The logger is resolved by type name through LoggerFactory, and callers may replace
			// it.
			this.Logger = LoggerFactory.CreateLogger("clUtils.log.NullLogger");
		}


		public void Shrink(int length) {
			Logger.Print(LogLevel.DEBUG, $"Shrink {length} bytes.");
			if (length == 0) {
				return;
			}
			// The remaining bytes move to the start of a fresh array, so the next read appends
			// after them; shrinking by DataSize or more empties the buffer.
			byte[] newBuffer = new byte[this.BufferSize];
			if (length < this.DataSize) {
				Array.Copy(this.buffer, length, newBuffer, 0, this.DataSize - length);
				this.DataSize -= length;
			} else {
				this.DataSize = 0;
			}
			Logger.Print(LogLevel.DEBUG, $"data size is {this.DataSize} bytes.");
			this.buffer = newBuffer;
		}


		public int ReadFrom(Stream inputStream) {
			// When the buffer is full the count is zero, so Read returns 0, the same as at end of
			// stream.
			int bytesRead = inputStream.Read(this.buffer, this.DataSize, this.BufferSize - this.DataSize);
			Logger.Print(LogLevel.DEBUG, $"Read {bytesRead} bytes.");
			this.DataSize += bytesRead;
			return bytesRead;
		}

	}
}
