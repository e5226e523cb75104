using System;
using System.IO;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for ApplicationUpdaterManifest.
	/// </summary>
	public class ApplicationUpdaterManifest
	{
		#region Member Variables
		private ApplicationUpdaterManifestAssemblyDescriptionCollection _assemblyList;
		#endregion

		#region Constructors & Finalizers
		public ApplicationUpdaterManifest(string path)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path", "Mandatory parameter not supplied.");
			}
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("Could not locate the manifest Xml file.");
			}
			XmlDocument manifestXml = new XmlDocument();
			try
			{
				manifestXml.Load(path);
				_SetupAssemblyList(manifestXml);
			}
			catch(XmlException x)
			{
				throw new XmlException("The Application Updater manifest Xml file is invalid.\n" + x.Message);
			}
		}
		public ApplicationUpdaterManifest(XmlDocument manifestXml)
		{
			_SetupAssemblyList(manifestXml);
		}
		#endregion

		#region Public Methods
		public AssemblyDescriptionCollection Compare(AssemblyDescriptionCollection assemblyDescriptions)
		{
			// we need to compare the content of assemblyDescriptions with the collection contained in the ApplicationUpdater instance
			// for each manifest, if we find one that is not in assemblyDescriptions then
			// we know we need to add it to the return collection, thus requesting that it be downloaded
			// we also need to find the related assemblies that we are dependendant on for this assembly.

			AssemblyDescriptionCollection returnCollection = new AssemblyDescriptionCollection();
			foreach(ApplicationUpdaterManifestAssemblyDescription versionManifestAssembly in _assemblyList)
			{
				if (!assemblyDescriptions.Contains(versionManifestAssembly, false))
				{
					// with nothing required, a changed assembly is offered as it is
					if (versionManifestAssembly.Requires.Count == 0 && !returnCollection.ContainsName(versionManifestAssembly.Name))
					{
						returnCollection.Add(new AssemblyDescription(versionManifestAssembly.Name, versionManifestAssembly.Version, versionManifestAssembly.Path));
					}
					foreach(AssemblyDescription dependencyAssemblyDescription in versionManifestAssembly.Requires)
					{
						foreach(AssemblyDescription assemblyDescription in assemblyDescriptions)
						{
							// check if we have this downloaded
							if (assemblyDescription.Equals(dependencyAssemblyDescription) && !returnCollection.ContainsName(versionManifestAssembly.Name))
							{
								returnCollection.Add(new AssemblyDescription(versionManifestAssembly.Name, versionManifestAssembly.Version, versionManifestAssembly.Path));
							}
						}
					}
				}
			}
	

			// now we have the dependency related assemblies as well as the top level assembly being handled
			// we still need to worry about new assemblies that have been introduced that are not even present locally
			// these are assemblies that are top level in the manifest but also dont exist locally
			// and also not handled above					
			foreach(ApplicationUpdaterManifestAssemblyDescription manifestAssembly in _assemblyList)
			{
				if (!assemblyDescriptions.ContainsName(manifestAssembly.Name) && !returnCollection.ContainsName(manifestAssembly.Name))
				{
					returnCollection.Add(new AssemblyDescription(manifestAssembly.Name, manifestAssembly.Version, manifestAssembly.Path));
				}
			}
			return returnCollection;
		}
		#endregion

		#region Private Methods
		private void _SetupAssemblyList(XmlDocument manifestXml)
		{
			XmlNodeList bundleManifestAssemblies = manifestXml.SelectNodes("ApplicationUpdater/Assembly");
			if (bundleManifestAssemblies == null)
			{
				throw new ApplicationException("The manifest Xml content was invalid.");
			}
			_assemblyList = ApplicationUpdaterManifestAssemblyDescriptionCollection.Deserialize(bundleManifestAssemblies);
		}
		#endregion
	}
}
