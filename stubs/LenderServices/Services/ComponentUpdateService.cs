// Stand-in for the lender's product download service (ComponentUpdateService.asmx): getUpdate for PRODUCT answers the
// catalogue Data/Products/products.xml gzipped, in the "Zip" format, unless the MD5 the client sends is the
// catalogue's (the MD5 of the UTF-8 text of the loaded document, as the client computes it), when it answers that
// the client is up to date. ("Patch" needs a binary patch the client applies with a Windows-only library; it is not
// offered.)
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("ComponentUpdateService.asmx", "http://componentupdates.webservice.raldaro.ixvelor.com")]
	public class ComponentUpdateService : SoapService
	{
		[Operation("getUpdate")]
		public XElement GetUpdate(SoapRequest request)
		{
			XElement componentVersion = request.Child("componentVersion");
			string name = componentVersion?.Elements().FirstOrDefault(e => e.Name.LocalName == "name")?.Value;
			XElement versionSpec = componentVersion?.Elements().FirstOrDefault(e => e.Name.LocalName == "versionSpec");
			string specType = versionSpec?.Elements().FirstOrDefault(e => e.Name.LocalName == "type")?.Value;
			string held = versionSpec?.Elements().FirstOrDefault(e => e.Name.LocalName == "version")?.Value;
			if (name != "PRODUCT")
				throw new SoapFault("No component named " + name + " is published by this service.", "soap:Client");
			if (specType != "MD5")
				throw new SoapFault("Version type " + specType + " is not understood; the versions are MD5 checksums.", "soap:Client");

			string catalogue = Store.DataPath("Products", "products.xml");
			var document = new XmlDocument();
			document.Load(catalogue);
			string current = Md5(document.OuterXml);
			if (string.Equals(held, current, StringComparison.OrdinalIgnoreCase))
				return Response(request, E(request, "getUpdateReturn"));

			if (!request.Body.Elements().Any(e => e.Name.LocalName == "acceptedFormats" && e.Value == "Zip"))
				throw new SoapFault("The product catalogue is offered in the Zip format only, which the client does not accept.", "soap:Client");
			byte[] bytes = File.ReadAllBytes(catalogue);
			using (var packed = new MemoryStream())
			{
				using (var gzip = new GZipStream(packed, CompressionMode.Compress, true))
					gzip.Write(bytes, 0, bytes.Length);
				return Response(request, E(request, "getUpdateReturn",
					E(request, "data", Convert.ToBase64String(packed.ToArray())),
					E(request, "format", "Zip")));
			}
		}

		private static string Md5(string text)
		{
			using (var md5 = MD5.Create())
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
		}
	}
}
