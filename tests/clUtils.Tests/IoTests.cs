/*
 * Checks that FileUtil paths survive a round trip, and that the NetworkStreamUtil readers rebuild
 * lines from a loopback server reply sent in pieces.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using clUtils.io;
using Xunit;

namespace clUtils.Tests {
	public class IoTests {
		[Fact]
		public void FileUtilTurnsRelativeToAbsoluteAndBack() {
			// The base ends with a separator and the relative part contains a space, and both must
			// survive the round trip.
			string basePath = Path.Combine(Path.GetTempPath(), "base") + Path.DirectorySeparatorChar;
			string relPath = Path.Combine("sub", "my file.txt");
			string absPath = FileUtil.GetAbsolutePath(relPath, basePath);
			Assert.Equal(Path.Combine(basePath, relPath), absPath);
			Assert.Equal(relPath, FileUtil.GetRelativePath(basePath, absPath));
		}


		[Fact]
		public void NetworkStreamUtilReadsLinesAndMultiLineReply() {
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			Encoding iso2022jp = Encoding.GetEncoding(50220);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task<string> server = Task.Run(() => {
				using (TcpClient peer = listener.AcceptTcpClient()) {
					NetworkStream peerStream = peer.GetStream();
					string request = new StreamReader(peerStream, Encoding.ASCII).ReadLine();
					byte[] reply = iso2022jp.GetBytes("こんにちは\r\nsecond\n本文 1\r\nbody 2\r\n.\r\n");
					// a line and a Japanese body that each come in two reads
					peerStream.Write(reply, 0, 5);
					Thread.Sleep(200);
					peerStream.Write(reply, 5, 25);
					Thread.Sleep(200);
					peerStream.Write(reply, 30, reply.Length - 30);
					return request;
				}
			});
			using (TcpClient client = new TcpClient()) {
				client.ReceiveTimeout = 5000;
				client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
				NetworkStream stream = client.GetStream();
				NetworkStreamBuffer buffer = new NetworkStreamBuffer(1024);
				NetworkStreamUtil.SendAsciiString(stream, "LIST\r\n");
				Assert.Equal("こんにちは", NetworkStreamUtil.ReceiveSingleLineString(stream, ref buffer));
				// The second line ends with a bare LF, which must still count as a line end.
				Assert.Equal("second", NetworkStreamUtil.ReceiveSingleLineString(stream, ref buffer));
				// The returned body keeps its line breaks and the terminator line itself.
				Assert.Equal("本文 1\r\nbody 2\r\n.\r\n", NetworkStreamUtil.ReceiveMultiLineString(stream, ref buffer, ".\r\n"));
				// Waiting for the server first means its socket is closed, so the next read hits
				// end of stream and must return an empty string.
				Assert.Equal("LIST", server.Result);
				Assert.Equal("", NetworkStreamUtil.ReceiveSingleLineString(stream, ref buffer));
			}
			listener.Stop();
		}
	}
}
