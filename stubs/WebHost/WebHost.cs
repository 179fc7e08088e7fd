// Stand-in for xsp4, the web host: Debian's xsp4 4.2 does not start on Debian's Mono 6.8 (it needs TLS classes
// that Mono.Security no longer holds). Started in a site's folder, it serves that folder's pages over HTTP on
// 127.0.0.1 through ASP.NET's own runtime; it must sit in the site's bin/ beside the site's assemblies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

public class WebHost : MarshalByRefObject
{
	/// <summary>
	/// mono bin/WebHost.exe --port N
	/// </summary>
	public static void Main(string[] args)
	{
		// Only the second argument is read, whatever the first one says, so the port must come
		// right after --port and any other xsp4 option is not understood; xsp4 itself parses its
		// options by name.
		string port = args.Length > 1 ? args[1] : "8080";
		WebHost site = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", Directory.GetCurrentDirectory());
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");
		// Requests are handled one at a time on this thread, so a slow page holds up every later
		// request, whereas xsp4 serves requests concurrently.
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			int status;
			string[] headers;
			byte[] output = site.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Request.Url.Query.TrimStart('?'),
				context.Request.ContentType, body.ToArray(), out status, out headers);
			context.Response.StatusCode = status;
			for (int i = 0; i < headers.Length; i += 2)
				if (headers[i] == "Content-Type")
					context.Response.ContentType = headers[i + 1];
				else if (headers[i] != "Content-Length" && headers[i] != "Transfer-Encoding" && headers[i] != "Connection")
					context.Response.AddHeader(headers[i], headers[i + 1]);
			context.Response.OutputStream.Write(output, 0, output.Length);
			context.Response.Close();
		}
	}

	public override object InitializeLifetimeService()
	{
		return null;
	}

	/// <summary>
	/// Runs one request through ASP.NET in the site's domain and hands back what it wrote.
	/// </summary>
	public byte[] Process(string verb, string path, string query, string contentType, byte[] body, out int status, out string[] headers)
	{
		Request request = new Request(path.TrimStart('/'), query, verb, contentType, body);
		HttpRuntime.ProcessRequest(request);
		request.Done.WaitOne();
		status = request.Status;
		headers = request.Headers.ToArray();
		return request.Output.ToArray();
	}

	private class Request : SimpleWorkerRequest
	{
		private string verb;
		private string contentType;
		private byte[] body;
		public int Status = 200;
		public List<string> Headers = new List<string>();
		public MemoryStream Output = new MemoryStream();
		public ManualResetEvent Done = new ManualResetEvent(false);

		public Request(string page, string query, string verb, string contentType, byte[] body) : base(page, query, null)
		{
			this.verb = verb;
			this.contentType = contentType;
			this.body = body;
		}

		public override string GetHttpVerbName() { return verb; }
		public override byte[] GetPreloadedEntityBody() { return body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
		public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
		public override void EndOfRequest() { Done.Set(); }

		public override string GetKnownRequestHeader(int index)
		{
			if (index == HeaderContentType)
				return contentType;
			return index == HeaderContentLength ? body.Length.ToString() : null;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			Headers.Add(name);
			Headers.Add(value);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				file.Position = offset;
				byte[] data = new byte[length];
				file.Read(data, 0, data.Length);
				Output.Write(data, 0, data.Length);
			}
		}
	}
}
