// Stand-in for the game's remote-configuration server: answers every GET with a JSON file of defaults.
// Run: RemoteConfig <port> [file]; the game reaches it through http_proxy=http://127.0.0.1:<port>.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class RemoteConfigServer
{
	public static void Main(string[] args)
	{
		string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "defaults.json");
		TcpListener listener = Start(int.Parse(args[0]), File.ReadAllText(file));
		Console.WriteLine("Remote config served on " + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	// Serves json on 127.0.0.1:port (0: a free port) until stopped.
	public static TcpListener Start(int port, string json)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while(true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Answer(client, json));
			}
		});
		return listener;
	}

	private static void Answer(TcpClient client, string json)
	{
		using(client)
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream);
			string request = reader.ReadLine();
			while(!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			bool get = request != null && request.StartsWith("GET ");
			byte[] body = Encoding.UTF8.GetBytes(get ? json : "");
			string head = (get ? "HTTP/1.1 200 OK" : "HTTP/1.1 405 Method Not Allowed") + "\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body);
		}
	}
}
