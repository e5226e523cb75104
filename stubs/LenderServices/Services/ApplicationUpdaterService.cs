// Stand-in for the lender's application-updater service (ApplicationUpdater.asmx): the updater's own assemblies.
// The client describes the assemblies (*.dll) of its application folder; the updater assemblies it needs are the
// assemblies of the newest version in the update folder (see UpdateService) that it lacks or has at a lower version.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("ApplicationUpdater.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class ApplicationUpdaterService : SoapService
	{
		[Operation("UpdateRequired")]
		public XElement UpdateRequired(SoapRequest request)
		{
			bool required = Needed(request).Any();
			return Response(request, E(request, "UpdateRequiredResult", required ? "true" : "false"));
		}

		[Operation("GetUpdaterWithMtom")]
		public XElement GetUpdaterWithMtom(SoapRequest request)
		{
			return Response(request, E(request, "GetUpdaterWithMtomResult",
				Needed(request).Select(a => E(request, "AssemblyMtomAttachment",
					E(request, "Name", a.Item2.Name),
					E(request, "File", Convert.ToBase64String(File.ReadAllBytes(a.Item1))),
					E(request, "Path", Path.GetFileName(a.Item1)),
					E(request, "Version", a.Item2.Version.ToString())))));
		}

		/// <summary>The newest version's assemblies (file, name) that the client lacks or has at a lower version.</summary>
		private IEnumerable<Tuple<string, AssemblyName>> Needed(SoapRequest request)
		{
			var client = new Dictionary<string, Version>(StringComparer.OrdinalIgnoreCase);
			foreach (XElement description in request.Child("clientAssemblyDescriptions")?.Elements() ?? Enumerable.Empty<XElement>())
			{
				string name = description.Elements().FirstOrDefault(e => e.Name.LocalName == "Name")?.Value;
				string version = description.Elements().FirstOrDefault(e => e.Name.LocalName == "Version")?.Value;
				if (name != null && Version.TryParse(version ?? "", out Version v))
					client[name] = v;
			}
			Version newest = UpdateFolder.Newest(Store);
			if (newest == null)
				yield break;
			string folder = UpdateFolder.PathOf(Store, newest);
			foreach (string file in UpdateFolder.Files(folder).Where(f => f.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)))
			{
				string path = Path.Combine(folder, file);
				AssemblyName name;
				try
				{
					name = AssemblyName.GetAssemblyName(path);
				}
				catch (BadImageFormatException)
				{
					continue; // not a .NET assembly
				}
				if (!client.TryGetValue(name.Name, out Version has) || has < name.Version)
					yield return Tuple.Create(path, name);
			}
		}
	}
}
