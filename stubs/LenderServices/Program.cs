// Stand-in for the lender's web services: listens on https://localhost:<Port>/ (App.config), answers the SOAP
// requests posted to each .asmx name, serves the files under Data/Public for GET requests, and the document upload
// pages (DocumentUpload).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace LenderServices
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string home = AppDomain.CurrentDomain.BaseDirectory;
			// Run from bin/<Configuration>/net48: the data and work folders are the project folder's.
			string root = Path.GetFullPath(Path.Combine(home, "..", "..", ".."));
			if (!Directory.Exists(Path.Combine(root, ConfigurationManager.AppSettings["DataFolder"])))
				root = home;
			string port = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"];
			var store = new Store(Path.Combine(root, ConfigurationManager.AppSettings["DataFolder"]),
				Path.Combine(root, ConfigurationManager.AppSettings["WorkFolder"]));
			var dispatcher = new SoapDispatcher(store);
			var listener = new HttpListener();
			listener.Prefixes.Add("https://localhost:" + port + "/");
			listener.Start();
			Console.WriteLine("Lender services on https://localhost:" + port + "/ (data " + store.DataFolder + ", work " + store.WorkFolder + ")");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Serve(dispatcher, store, context));
			}
		}

		private static void Serve(SoapDispatcher dispatcher, Store store, HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try
			{
				string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
				string asmx = Path.GetFileName(path);
				if (request.HttpMethod == "POST" && dispatcher.Serves(asmx))
				{
					XDocument envelope = XDocument.Load(request.InputStream);
					XDocument reply = dispatcher.Answer(asmx, envelope, request, out int status);
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + asmx + " " + envelope.Root.Element(envelope.Root.Name.Namespace + "Body")?.FirstNode?.ToString().Split('>')[0].TrimStart('<').Split(' ')[0] + " " + status);
					response.StatusCode = status;
					response.ContentType = (envelope.Root.Name.NamespaceName.Contains("2003") ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
					byte[] bytes = new UTF8Encoding(false).GetBytes(reply.Declaration + reply.ToString(SaveOptions.DisableFormatting));
					response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				else if (DocumentUpload.Serves(store, path))
					DocumentUpload.Answer(store, path, request, response);
				else if (request.HttpMethod == "GET" && File.Exists(Path.Combine(store.DataFolder, "Public", path)) && !path.Contains(".."))
				{
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " GET " + path);
					byte[] bytes = File.ReadAllBytes(Path.Combine(store.DataFolder, "Public", path));
					response.ContentType = "application/octet-stream";
					response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				else
				{
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + request.HttpMethod + " " + path + " 404");
					response.StatusCode = 404;
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				response.StatusCode = 500;
			}
			finally
			{
				response.Close();
			}
		}
	}
}
