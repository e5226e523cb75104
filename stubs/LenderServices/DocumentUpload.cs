// Stand-in for the lender's document upload web pages, which the program opens in the browser (the system
// parameters' NEWLOAN_DOCUMENT_UPLOAD_URL and PRODTFR_DOCUMENT_UPLOAD_URL): each page is a form to choose a file and
// send it; a file sent is kept in the work folder, Uploads/<page name>/<file name>, and the page names it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace LenderServices
{
	public static class DocumentUpload
	{
		private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

		/// <summary>Whether the path is an upload page that the system parameters name (a *_DOCUMENT_UPLOAD_URL).</summary>
		public static bool Serves(Store store, string path)
		{
			return XDocument.Load(store.DataPath("SystemParameters", "system_parameters.xml")).Root.Elements("param")
				.Where(p => ((string)p.Attribute("raldaro_parameter_code")).EndsWith("_DOCUMENT_UPLOAD_URL"))
				.Any(p => new Uri((string)p.Attribute("value")).AbsolutePath.Trim('/') == path);
		}

		/// <summary>GET: the page's form; POST (multipart/form-data): keeps the file sent and names it.</summary>
		public static void Answer(Store store, string path, HttpListenerRequest request, HttpListenerResponse response)
		{
			string page = Path.GetFileName(path);
			string said = null;
			if (request.HttpMethod == "POST")
			{
				var body = new MemoryStream();
				request.InputStream.CopyTo(body);
				string boundary = Regex.Match(request.ContentType ?? string.Empty, "boundary=\"?([^\";]+)").Groups[1].Value;
				foreach (string part in Bytes.GetString(body.ToArray()).Split(new[] { "--" + boundary }, StringSplitOptions.None))
				{
					int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
					Match file = Regex.Match(head < 0 ? string.Empty : part.Substring(0, head), "filename=\"([^\"]*)\"", RegexOptions.IgnoreCase);
					if (!file.Success)
						continue;
					// The browser may send the whole path it was chosen from: only its last segment is kept.
					string name = Path.GetFileName(Encoding.UTF8.GetString(Bytes.GetBytes(file.Groups[1].Value)).Replace('\\', '/'));
					if (name.Trim('.').Length == 0)
						break;
					byte[] content = Bytes.GetBytes(part.Substring(head + 4, part.Length - head - 6));
					File.WriteAllBytes(store.WorkPath("Uploads", page, name), content);
					said = "Received " + name + " (" + content.Length + " bytes).";
				}
				said = said ?? "No file was chosen.";
			}
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + request.HttpMethod + " " + path + (said == null ? string.Empty : " " + said));
			string html = "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>Document upload</title></head><body>\n"
				+ "<h1>Document upload (" + page + ")</h1>\n"
				+ (said == null ? string.Empty : "<p>" + WebUtility.HtmlEncode(said) + "</p>\n")
				+ "<form method=\"post\" enctype=\"multipart/form-data\" action=\"" + page + "\">\n"
				+ "<p><input type=\"file\" name=\"document\"> <input type=\"submit\" value=\"Send\"></p>\n</form>\n</body></html>\n";
			byte[] bytes = new UTF8Encoding(false).GetBytes(html);
			response.ContentType = "text/html; charset=utf-8";
			response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	}
}
