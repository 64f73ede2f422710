// Stand-in for the version server: a small HTTP server on this machine that answers a GET of
// currentversion.php with the version set here. The host points WWW at it through the proxy setting.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class VersionServer
{
	public static string version = "21";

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
					bool found = request.Contains("currentversion.php");
					string body = found ? version : "not found";
					byte[] reply = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
						"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					stream.Write(reply, 0, reply.Length);
				}
			}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
