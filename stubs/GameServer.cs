// Stand-in for the game server and the asset CDN: answers a GET by its URL path alone, whatever the
// host, from the files in server/ beside the program; a path ending in .iosbundle gets the folder of
// that name less the extension, zipped.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;

public static class GameServer {
	static HttpListener listener;

	public static void Start(int port) {
		if (listener != null) {
			return;
		}
		listener = new HttpListener();
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		Task.Run(async () => {
			while (true) {
				Answer(await listener.GetContextAsync());
			}
		});
	}

	static void Answer(HttpListenerContext context) {
		string path = Path.Combine(AppContext.BaseDirectory, "server", context.Request.Url.AbsolutePath.TrimStart('/'));
		string folder = Path.ChangeExtension(path, null);
		MemoryStream body = new MemoryStream();
		if (path.EndsWith(".iosbundle") && Directory.Exists(folder)) {
			ZipFile.CreateFromDirectory(folder, body);
		} else if (File.Exists(path)) {
			body.Write(File.ReadAllBytes(path));
		} else {
			context.Response.StatusCode = 404;
		}
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body.ToArray());
		context.Response.Close();
	}
}
