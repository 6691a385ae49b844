/*
 * Runs a single loopback exchange. A background task accepts one client, reads its request line
 * and answers with a status line and a multi-line body that ends in a dot line, all encoded in
 * code page 50220. The main thread connects, sends LIST and logs both parts of the reply. Each
 * side passes one NetworkStreamBuffer by ref to every receive call.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using clUtils.io;
using clUtils.log;

namespace clUtils.example {
	public static class Program {
		public static void Main() {
			ILogger logger = LoggerFactory.CreateLogger("clUtils.log.StdOutLogger", new[] { LogLevel.ERROR, LogLevel.WARN, LogLevel.INFO });
			// Code page 50220 is not built into .NET Core, so this provider must be registered
			// before GetEncoding is called.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			// Port 0 makes the system choose a free port, which is read back from LocalEndpoint
			// after Start.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task server = Task.Run(() => {
				using (TcpClient peer = listener.AcceptTcpClient()) {
					NetworkStream peerStream = peer.GetStream();
					NetworkStreamBuffer peerBuffer = new NetworkStreamBuffer(1024);
					string request = NetworkStreamUtil.ReceiveSingleLineString(peerStream, ref peerBuffer);
					byte[] reply = Encoding.GetEncoding(50220).GetBytes($"200 {request} follows\r\n日本語の本文\r\nsecond line\r\n.\r\n");
					peerStream.Write(reply, 0, reply.Length);
				}
			});
			Stopwatch stopwatch = new Stopwatch();
			logger.Print(LogLevel.INFO, $"{LoggerPrefix.StartPrefix} exchange with 127.0.0.1:{port}");
			using (TcpClient client = new TcpClient()) {
				client.Connect(IPAddress.Loopback, port);
				NetworkStream stream = client.GetStream();
				NetworkStreamBuffer buffer = new NetworkStreamBuffer(1024);
				NetworkStreamUtil.SendAsciiString(stream, "LIST\r\n");
				logger.Print(LogLevel.INFO, "status: " + NetworkStreamUtil.ReceiveSingleLineString(stream, ref buffer));
				logger.Print(LogLevel.INFO, "body:\n" + NetworkStreamUtil.ReceiveMultiLineString(stream, ref buffer, ".\r\n"));
			}
			logger.Print(LogLevel.INFO, $"{LoggerPrefix.EndPrefix} lap {stopwatch.Lap().TotalMilliseconds} ms");
			server.Wait();
			listener.Stop();
		}
	}
}
