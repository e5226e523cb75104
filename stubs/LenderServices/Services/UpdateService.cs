// Stand-in for the lender's application update service (UpdateService.asmx): whether a client version needs an
// update, and the update manifest, computed from the newest version in the update folder Data/Public/Updates/<version>/
// (the files of that version as they sit in the application folder, served over https at /Updates/<version>/).
// UpdateRequired and GetUpdates answer a signed-in caller only (the client's AuthHeader, see Caller.Of).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("UpdateService.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class UpdateService : SoapService
	{
		private static readonly XNamespace ManifestNs = "http://www.ixveLor.com/Schema/Manifest.xsd";

		[Operation("UpdateRequired")]
		public XElement UpdateRequired(SoapRequest request)
		{
			string caller = Caller.NameOf(request, Store);
			Version newest = UpdateFolder.Newest(Store);
			bool required = newest != null && newest > ClientVersion(request);
			Console.WriteLine("  update check by " + caller + " for " + request.Value("clientVersion") + ": newest " + (newest?.ToString() ?? "none") + ", update " + required);
			return Response(request, E(request, "UpdateRequiredResult", required ? "true" : "false"));
		}

		[Operation("GetUpdates")]
		public XElement GetUpdates(SoapRequest request)
		{
			Caller.Of(request, Store);
			Version client = ClientVersion(request);
			Version newest = UpdateFolder.Newest(Store);
			var result = E(request, "GetUpdatesResult");
			if (newest != null && newest > client)
				result.Add(E(request, "string", Manifest(request, client, newest).ToString(SaveOptions.DisableFormatting)));
			return Response(request, result);
		}

		private static Version ClientVersion(SoapRequest request)
		{
			if (!Version.TryParse(request.Value("clientVersion") ?? "", out Version version))
				throw new SoapFault("clientVersion '" + request.Value("clientVersion") + "' is not a version number.", "soap:Client");
			return version;
		}

		/// <summary>
		/// The manifest of the newest version: each of its files downloaded from baseSourcePath with its MD5; on
		/// activation the installed copies are removed (a running program keeps the file it has open, where an
		/// overwrite in place would change it under it) and the version's files copied from the download folder into the
		/// application folder.
		/// </summary>
		private XElement Manifest(SoapRequest request, Version client, Version newest)
		{
			string folder = UpdateFolder.PathOf(Store, newest);
			string baseSource = request.Http.Url.GetLeftPart(UriPartial.Authority) + "/" + UpdateFolder.UrlPath + "/" + newest + "/";
			IEnumerable<string> files = UpdateFolder.Files(folder);
			return new XElement(ManifestNs + "Manifest", new XAttribute("id", newest.ToString()),
				Variable("OldVersion", client.ToString()),
				Variable("NewVersion", newest.ToString()),
				new XElement(ManifestNs + "UpdateMethod", new XAttribute("name", "Files of version " + newest),
					new XElement(ManifestNs + "Downloads", new XAttribute("baseSourcePath", baseSource),
						files.Select(file => new XElement(ManifestNs + "Download",
							new XAttribute("source", file),
							new XAttribute("target", newest + "/" + file),
							new XAttribute("hash", UpdateFolder.Md5(Path.Combine(folder, file)))))),
					new XElement(ManifestNs + "ActivationTasks",
						files.Select(file => new XElement(ManifestNs + "Task",
							new XAttribute("name", "Remove the installed " + file),
							new XAttribute("type", "com.ixveLor.ApplicationUpdate.Tasks.DeleteFileTask, BRITERIOApplication"),
							new XAttribute("isMandatory", "false"),
							new XElement(ManifestNs + "Initialization",
								new XAttribute("fileName", "${$ApplicationPath}/" + file),
								new XAttribute("fileMustExist", "false")))),
						new XElement(ManifestNs + "Task",
							new XAttribute("name", "Copy the files of version " + newest + " into the application folder"),
							new XAttribute("type", "com.ixveLor.ApplicationUpdate.Tasks.CopyFolderTask, BRITERIOApplication"),
							new XAttribute("isMandatory", "true"),
							new XElement(ManifestNs + "Initialization",
								new XAttribute("source", "${$DownloadPath}/" + newest),
								new XAttribute("target", "${$ApplicationPath}"))))));
		}

		private static XElement Variable(string name, string value)
		{
			return new XElement(ManifestNs + "Variable", new XAttribute("name", name), new XAttribute("value", value));
		}
	}

	/// <summary>The update folder: one sub-folder a version (named by its number) holding the files of that version.</summary>
	public static class UpdateFolder
	{
		/// <summary>The folder under Data/Public, and so the URL path the files are served at.</summary>
		public const string UrlPath = "Updates";

		public static string Root(Store store)
		{
			return store.DataPath("Public", UrlPath);
		}

		/// <summary>The highest version number among the sub-folders that hold files, or null.</summary>
		public static Version Newest(Store store)
		{
			if (!Directory.Exists(Root(store)))
				return null;
			return Directory.GetDirectories(Root(store))
				.Select(d => Version.TryParse(Path.GetFileName(d), out Version v) && Files(d).Any() ? v : null)
				.Where(v => v != null)
				.OrderByDescending(v => v)
				.FirstOrDefault();
		}

		public static string PathOf(Store store, Version version)
		{
			return Path.Combine(Root(store), version.ToString());
		}

		/// <summary>The files of a version folder, as paths relative to it with '/' between folders.</summary>
		public static IEnumerable<string> Files(string folder)
		{
			string prefix = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.Select(f => Path.GetFullPath(f).Substring(prefix.Length).Replace(Path.DirectorySeparatorChar, '/'))
				.OrderBy(f => f, StringComparer.Ordinal)
				.ToList();
		}

		/// <summary>The MD5 of a file as the updater writes it: upper-case hex without separators.</summary>
		public static string Md5(string path)
		{
			using (var md5 = MD5.Create())
			using (var stream = File.OpenRead(path))
				return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
		}
	}
}
