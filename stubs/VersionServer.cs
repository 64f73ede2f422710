// Stand-in for the version server: a small HTTP server on this machine that answers a GET of
// currentversion.php with the version set here, and counts the plays of each level code that
// totalplayed.php?levelname=CODE reports. The host points WWW at it through the proxy setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class VersionServer
{
	public static string version = "21";
	static readonly Dictionary<string, int> plays = new Dictionary<string, int>();

	/// <summary>Listens on a free loopback port in the background and gives the port.</summary>
	public static int Start()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using (var client = listener.AcceptTcpClient())
				using (var stream = client.GetStream())
				{
					var reader = new StreamReader(stream);
					string request = reader.ReadLine() ?? "";
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					string code = request.Contains("totalplayed.php?levelname=") ? request.Split('=')[1].Split(' ')[0] : null;
					if (code != null)
					{
						plays[code] = plays.TryGetValue(code, out int n) ? n + 1 : 1;
						Console.WriteLine("Play count stand-in: level " + code + " played " + plays[code] + " times");
					}
					bool found = code != null || request.Contains("currentversion.php");
					string body = !found ? "not found" : code != null ? plays[code].ToString() : version;
					byte[] reply = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
						"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					stream.Write(reply, 0, reply.Length);
				}
			}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
