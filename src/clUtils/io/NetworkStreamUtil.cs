/*
 * Reads text lines or delimited blocks from a network stream, decoding them as ISO-2022-JP, and
 * writes ASCII text back. Bytes left over after a line stay in the buffer for the next call. The
 * same buffer must therefore be passed on every call for one stream.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace clUtils.io {
	public static class NetworkStreamUtil {
		private static readonly int CODEPAGE_ISO2022JP = 50220;


		private static Encoding ISO2022JPEncoding = null;


		/// <summary>
		/// A line ends at LF, CR or CRLF, and the terminator is dropped. If the buffer fills or the
		/// stream stops before a terminator arrives, all buffered bytes become the line. An empty
		/// string is returned when nothing more can be read.
		/// </summary>
		public static string ReceiveSingleLineString(NetworkStream stream, ref NetworkStreamBuffer buffer) {
			string line = GetLineFromBuffer(ref buffer);
			if (line != null) {
				return line;
			}

			int bytesRead;
			// The read comes first, so leftover data with no terminator is still returned once the
			// stream yields nothing.
			while (0 < (bytesRead = buffer.ReadFrom(stream)) || 0 < buffer.DataSize) {
				byte[] src = buffer.Data;
				int lineEnd = 0;
				bool cr = false;
				for (; lineEnd < src.Length; ++lineEnd) {
					if (src[lineEnd] == (byte)'\n') {
						break;
					} else if (src[lineEnd] == (byte)'\r') {
						if (lineEnd + 1 < src.Length && src[lineEnd + 1] == (byte)'\n') {
							cr = true;
						}
						break;
					}
				}
				// Reading continues only while no terminator has been found, the last read got
				// bytes and the buffer still has room.
				if (lineEnd == src.Length && 0 < bytesRead && src.Length < buffer.BufferSize) {
					continue;
				}
				Encoding encoding = GetISO2022Encoding();
				string result = lineEnd == 0 ? "" : encoding.GetString(src, 0, lineEnd);
				// For ab CR LF cd, lineEnd is 2 and cr is set, so 4 bytes are dropped and cd is
				// left.
				buffer.Shrink(lineEnd + (cr ? 2 : 1));
				return result;
			}
			return "";
		}


		/// <summary>
		/// Returns null when the buffered bytes hold no terminator yet, so the caller knows to read
		/// more.
		/// </summary>
		private static string GetLineFromBuffer(ref NetworkStreamBuffer buffer) {
			// バッファ内のデータ
			byte[] src = buffer.Data;
			int lineEnd = 0;
			bool cr = false;
			// バッファ内に改行文字があるか調べる
			for (; lineEnd < src.Length; ++lineEnd) {
				if (src[lineEnd] == (byte)'\n') {
					break;
				} else if (src[lineEnd] == (byte)'\r') {
					if (lineEnd + 1 < src.Length && src[lineEnd + 1] == (byte)'\n') {
						cr = true;
					}
					break;
				}
			}

			if (lineEnd == src.Length) {
				return null;
			}
			Encoding encoding = GetISO2022Encoding();
			string line = lineEnd == 0 ? "" : encoding.GetString(src, 0, lineEnd);
			buffer.Shrink(lineEnd + (cr ? 2 : 1));
			return line;
		}


		public static string ReceiveMultiLineString(NetworkStream stream, ref NetworkStreamBuffer buffer, string delimiter) {
			StringBuilder buff = new StringBuilder(10240);
			Encoding encoding = GetISO2022Encoding();
			// One decoder spans all chunks, so escape sequences and characters split between reads
			// carry over.
			Decoder decoder = encoding.GetDecoder();
			while (0 < buffer.DataSize || 0 < buffer.ReadFrom(stream)) {
				char[] chars = new char[encoding.GetMaxCharCount(buffer.DataSize)];
				buff.Append(chars, 0, decoder.GetChars(buffer.Data, 0, buffer.DataSize, chars, 0));
				// Each pass consumes the whole buffer. The text is returned once it ends with the
				// delimiter or the stream yields nothing.
				buffer.Shrink(buffer.DataSize);
				if (buff.ToString().EndsWith(delimiter)) {
					return buff.ToString();
				}
			}
			return buff.ToString();
		}


		public static void SendAsciiString(NetworkStream stream, string msg) {
			// Characters outside ASCII become question marks.
			byte[] b = Encoding.ASCII.GetBytes(msg);
			stream.Write(b, 0, b.Length);
		}


		private static Encoding GetISO2022Encoding() {
			if (ISO2022JPEncoding == null) {
				// Code page encodings must be registered before GetEncoding can find ISO-2022-JP.
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
				ISO2022JPEncoding = Encoding.GetEncoding(CODEPAGE_ISO2022JP);
			}
			return ISO2022JPEncoding;
		}
	}
}
