// Stand-in for the lender's system profiling service (SystemProfiling.asmx): keeps each system's profiles in the work
// folder, Profiles/<system id>.xml. An uploaded profile replaces the kept one of its name; an update sets the fields it
// carries on the kept profile. Both stamp when the system was last seen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("SystemProfiling.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class SystemProfilingService : SoapService
	{
		private static readonly object keeping = new object();

		[Operation("UploadAndUpdateProfiles")]
		public XElement UploadAndUpdateProfiles(SoapRequest request)
		{
			string user = Caller.NameOf(request, Store);
			string systemId = SystemId(request);
			XElement uploaded = Profiles(request.Value("profileXml"));
			XElement updated = Profiles(request.Value("updateProfileXml"));
			lock (keeping)
			{
				string path = Store.WorkPath("Profiles", systemId + ".xml");
				XElement kept = File.Exists(path) ? XElement.Load(path) : new XElement("profiles", new XAttribute("systemID", systemId));
				foreach (XElement profile in uploaded.Elements("profile"))
				{
					kept.Elements("profile").Where(p => (string)p.Attribute("name") == (string)profile.Attribute("name")).Remove();
					kept.Add(profile);
				}
				foreach (XElement update in updated.Elements("profile"))
				{
					XElement profile = kept.Elements("profile").FirstOrDefault(p => (string)p.Attribute("name") == (string)update.Attribute("name"));
					if (profile == null)
						kept.Add(profile = new XElement(update));
					foreach (XElement field in update.Elements("field"))
					{
						profile.Elements("field").Where(f => (string)f.Attribute("name") == (string)field.Attribute("name")).Remove();
						profile.Add(field);
					}
				}
				kept.SetAttributeValue("lastSeen", DateTime.UtcNow.ToString("s", CultureInfo.InvariantCulture));
				kept.SetAttributeValue("user", user);
				kept.Save(path);
			}
			return Response(request, E(request, "UploadAndUpdateProfilesResult", "true"));
		}

		private static string SystemId(SoapRequest request)
		{
			string systemId = request.Value("systemID");
			if (!Guid.TryParse(systemId, out Guid id))
				throw new SoapFault("The system id " + systemId + " is not one the client makes.", "soap:Client");
			return id.ToString();
		}

		private static XElement Profiles(string xml)
		{
			try
			{
				return string.IsNullOrEmpty(xml) ? new XElement("profiles") : XElement.Parse(xml);
			}
			catch (XmlException e)
			{
				throw new SoapFault("The profiles are not XML: " + e.Message, "soap:Client");
			}
		}
	}
}
