// Stand-in for the lender's component update service (ComponentUpdates.asmx): the components it publishes are the
// version folders Data/Public/Components/<name>/<version>/. A version of one file is sent as that file (RawFile), a
// version of several files as a zip of them (Zip), packed next to the folder when first asked for. The versions,
// manifests, sizes and checksums are all read from those files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("ComponentUpdates.asmx", "http://components.webservice.raldaro.ixvelor.com")]
	public class ComponentUpdatesService : SoapService
	{
		private static readonly object packing = new object();

		/// <summary>The latest version of every published component the client does not hold at that version or later.</summary>
		[Operation("getUpdateRoster")]
		public XElement GetUpdateRoster(SoapRequest request)
		{
			var held = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			foreach (XElement existing in request.Body.Elements().Where(e => e.Name.LocalName == "existingVersions"))
			{
				string name = existing.Elements().FirstOrDefault(e => e.Name.LocalName == "name")?.Value;
				string version = existing.Elements().FirstOrDefault(e => e.Name.LocalName == "version")?.Value;
				if (!string.IsNullOrEmpty(name))
					held[name] = int.Parse(version ?? "0", CultureInfo.InvariantCulture);
			}
			var roster = new List<XElement>();
			foreach (string component in PublishedComponents())
			{
				int latest = LatestVersion(component);
				if (!held.TryGetValue(component, out int version))
					roster.Add(Descriptor(request, "getUpdateRosterReturn", component, latest, -1));
				else if (latest > version)
					roster.Add(Descriptor(request, "getUpdateRosterReturn", component, latest, version));
			}
			return Response(request, roster);
		}

		[Operation("getLatestComponentVersion")]
		public XElement GetLatestComponentVersion(SoapRequest request)
		{
			string component = Published(request.Value("componentName"));
			return Response(request, Descriptor(request, "getLatestComponentVersionReturn", component, LatestVersion(component), -1));
		}

		/// <summary>The manifest of one version: each file's name, size, date and MD5, as the client's Manifest reads them.</summary>
		[Operation("getVersionManifest")]
		public XElement GetVersionManifest(SoapRequest request)
		{
			string component = Published(request.Value("componentName"));
			string version = int.Parse(request.Value("version"), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			DirectoryInfo folder = new DirectoryInfo(Store.DataPath("Public", "Components", component, version));
			if (!folder.Exists)
				throw new SoapFault("The component " + component + " has no version " + version + ".", "soap:Client");
			var manifest = new XElement("manifest", folder.GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal).Select(file =>
				new XElement("item",
					new XAttribute("name", file.Name),
					new XAttribute("size", file.Length),
					new XAttribute("dateModified", file.LastWriteTime.ToString("s", CultureInfo.InvariantCulture)),
					new XAttribute("checksum", Md5(file.FullName)),
					new XAttribute("type", "file"))));
			return Response(request, E(request, "getVersionManifestReturn", manifest.ToString(SaveOptions.DisableFormatting)));
		}

		private IEnumerable<string> PublishedComponents()
		{
			DirectoryInfo root = new DirectoryInfo(Store.DataPath("Public", "Components"));
			return root.Exists
				? root.GetDirectories().Where(d => Versions(d.Name).Any()).Select(d => d.Name).OrderBy(n => n, StringComparer.Ordinal)
				: Enumerable.Empty<string>();
		}

		private string Published(string component)
		{
			string published = PublishedComponents().FirstOrDefault(c => string.Equals(c, component, StringComparison.OrdinalIgnoreCase));
			if (published == null)
				throw new SoapFault("No component named " + component + " is published.", "soap:Client");
			return published;
		}

		private IEnumerable<int> Versions(string component)
		{
			DirectoryInfo folder = new DirectoryInfo(Store.DataPath("Public", "Components", component));
			foreach (DirectoryInfo version in folder.GetDirectories())
				if (int.TryParse(version.Name, NumberStyles.None, CultureInfo.InvariantCulture, out int number) && version.GetFiles().Length > 0)
					yield return number;
		}

		private int LatestVersion(string component)
		{
			return Versions(component).Max();
		}

		/// <summary>A ComponentDescriptor of the client's proxy: where the version's data is, its format, size and checksum.</summary>
		private XElement Descriptor(SoapRequest request, string elementName, string component, int version, int sourceVersion)
		{
			DirectoryInfo folder = new DirectoryInfo(Store.DataPath("Public", "Components", component, version.ToString(CultureInfo.InvariantCulture)));
			FileInfo[] files = folder.GetFiles();
			FileInfo data;
			string formatType;
			string path;
			if (files.Length == 1)
			{
				data = files[0];
				formatType = "RawFile";
				path = "Components/" + component + "/" + version + "/" + Uri.EscapeDataString(data.Name);
			}
			else
			{
				data = Packed(folder, files);
				formatType = "Zip";
				path = "Components/" + component + "/" + data.Name;
			}
			string site = request.Http != null ? request.Http.Url.GetLeftPart(UriPartial.Authority) : "https://localhost";
			return E(request, elementName,
				E(request, "dataLocation", site + "/" + path),
				E(request, "date", files.Max(f => f.LastWriteTimeUtc).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)),
				E(request, "format",
					E(request, "checksum", Md5(data.FullName)),
					E(request, "formatType", formatType),
					E(request, "size", data.Length)),
				E(request, "name", component),
				E(request, "sourceVersion", sourceVersion),
				E(request, "uploadedBy", "LenderServices"),
				E(request, "version", version));
		}

		/// <summary>The zip of a version's files (Data/Public/Components/name/version.zip), packed again when a file is newer.</summary>
		private static FileInfo Packed(DirectoryInfo folder, FileInfo[] files)
		{
			FileInfo zip = new FileInfo(Path.Combine(folder.Parent.FullName, folder.Name + ".zip"));
			lock (packing)
			{
				zip.Refresh();
				if (!zip.Exists || files.Any(f => f.LastWriteTimeUtc > zip.LastWriteTimeUtc))
				{
					string temporary = zip.FullName + ".tmp";
					using (var archive = new ZipArchive(File.Create(temporary), ZipArchiveMode.Create))
					{
						foreach (FileInfo file in files.OrderBy(f => f.Name, StringComparer.Ordinal))
						{
							using (Stream entry = archive.CreateEntry(file.Name).Open())
							using (Stream source = file.OpenRead())
								source.CopyTo(entry);
						}
					}
					if (zip.Exists)
						zip.Delete();
					File.Move(temporary, zip.FullName);
					zip.Refresh();
				}
			}
			return zip;
		}

		internal static string Md5(string path)
		{
			using (var md5 = MD5.Create())
			using (var stream = File.OpenRead(path))
				return string.Concat(md5.ComputeHash(stream).Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
		}
	}
}
