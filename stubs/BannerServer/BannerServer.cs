// A plain stand-in for the game's banner server, not that server. On 127.0.0.1 at the port given,
// GET /rote.php?zone=XX answers "<its own address>/banner.png|<app id>", the image's address, a bar and the
// package name of the app to open, and GET /banner.png serves a blank placeholder picture.
// Start: dotnet run --project stubs/BannerServer -- PORT APP_ID
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class BannerServer {
	public static void Main(string[] args) {
		Start(int.Parse(args[0]), args[1]);
		Thread.Sleep(Timeout.Infinite);
	}

	// Listens at once and serves until the process ends.
	public static void Start(int port, string appId) {
		string self = "http://127.0.0.1:" + port + "/";
		byte[] png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "banner.png"));
		var listener = new HttpListener();
		listener.Prefixes.Add(self);
		listener.Start();
		Console.WriteLine("Banner server at " + self);
		new Thread(() => {
			while (true) {
				HttpListenerContext c = listener.GetContext();
				string path = c.Request.Url.AbsolutePath;
				byte[] body = path == "/rote.php" ? Encoding.UTF8.GetBytes(self + "banner.png|" + appId) : path == "/banner.png" ? png : null;
				if (body == null) c.Response.StatusCode = 404;
				else c.Response.OutputStream.Write(body);
				c.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}
