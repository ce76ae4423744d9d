// Stand-in for the game's web server (date.php, ACCV.php): a small HTTP server on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>
	/// Answers date.php with today's date (MM/dd/yyyy, or env SERVER_DATE) and ACCV.php with the
	/// version number (env SERVER_VERSION, default 22); every other path is 404.
	/// </summary>
	public class GameHttpServer
	{
		HttpListener listener;
		public string baseUrl;

		/// Binds a free port on 127.0.0.1 and serves requests in the background.
		public static GameHttpServer start()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			GameHttpServer server = new GameHttpServer();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server.baseUrl = "http://127.0.0.1:" + port;
			server.listener = new HttpListener();
			server.listener.Prefixes.Add(server.baseUrl + "/");
			server.listener.Start();
			Task.Run(server.serve);
			return server;
		}

		async Task serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				string path = context.Request.Url.AbsolutePath;
				string body = null;
				if (path.EndsWith("date.php"))
					body = Environment.GetEnvironmentVariable("SERVER_DATE") ?? DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				else if (path.EndsWith("ACCV.php"))
					body = Environment.GetEnvironmentVariable("SERVER_VERSION") ?? "22";
				context.Response.StatusCode = body == null ? 404 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
				context.Response.ContentType = "text/plain";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		/// Stops serving and frees the port.
		public void stop()
		{
			listener.Close();
		}
	}
}
