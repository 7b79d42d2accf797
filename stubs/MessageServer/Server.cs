// Stand-in for the game's message server, which ServerMessages asks at start: a small HTTP server on
// 127.0.0.1 that answers every request with the current message, the JSON object in the file it is
// given (id, dateFrom and dateTo as dd.MM.yyyy HH:mm:ss, title_<language>, message_<language>),
// read anew for each request. Not the game's server; see README.
//   dotnet run --project stubs/MessageServer -- PORT FILE
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MessageServer
{
	public sealed class Server : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly string file;

		public Server(int port, string file)
		{
			this.file = file;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				byte[] body = Encoding.UTF8.GetBytes(File.ReadAllText(file));
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose() { listener.Close(); }

		public static void Main(string[] args)
		{
			using (new Server(int.Parse(args[0]), args[1]))
			{
				Console.WriteLine("Message server on http://127.0.0.1:" + args[0] + "/ answering " + args[1] + "; Ctrl+C stops it.");
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
