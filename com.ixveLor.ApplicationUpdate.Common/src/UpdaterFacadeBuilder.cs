/*
 * Produces the BaseUpdaterFacade the application should run. When asked to fetch from the service,
 * it downloads the required updater assemblies, searches them in turn for a concrete
 * BaseUpdaterFacade subclass until one is found, and writes each file into the current AppDomain's
 * base directory. If no type was found, or fetching was off, it loads the client assemblies by
 * name and searches those. The chosen type is created with its parameterless constructor, and a
 * failure is rethrown as a plain Exception whose message gathers the details.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Common
{
	public class UpdaterFacadeBuilder : MarshalByRefObject
	{
		public BaseUpdaterFacade Create(bool fetchUpdaterAssembliesFromService, AssemblyDescriptionCollection clientAssemblies)
		{
			try
			{
				Type instanceType = null;

				Trace.WriteLine("Entered Create(..)");
				if (fetchUpdaterAssembliesFromService)
				{
					// we have any updates in the form of a collection of assemblies (including dependancies) to be copied locally
					Trace.WriteLine("Fetching required updater assemblies from service...");
					// The client's current assemblies go to the service, which returns the
					// attachments to install.
					AssemblyMtomAttachment[] updateAssemblies = ApplicationUpdaterWebServiceAdapter.Instance.GetUpdaterWithMtom(AssemblyDescriptionCollection.ToArray(clientAssemblies));
					Trace.WriteLine("Serializing downloaded assemblies...");
					foreach(AssemblyMtomAttachment updateAssembly in updateAssemblies)
					{
						// This is the point where we search for the assembly that has the UpdaterFacade 
						// type we want to use.
						if (instanceType == null)
						{
							Trace.WriteLine("Checking for valid updater facade type in downloaded assembly.");
							// The version check runs only for assemblies searched here, so
							// attachments after the one that yields the type are saved without it.
							instanceType = CheckForValidUpdaterFacadeType(updateAssembly);
						}
						// A version mismatch throws before this line, so the mismatched assembly
						// is not written to disk.
						SaveDownloadedAssembly(updateAssembly);
					}
				}
				if (instanceType == null)
				{
					instanceType = FindUpdaterFacadeTypeInClientAssemblies(clientAssemblies);
				}
				Trace.WriteLine("Attempting to load type " + instanceType.Name);
				// Activator needs a public parameterless constructor; if it fails, the exception
				// is wrapped by the handlers below.
				BaseUpdaterFacade facade = (BaseUpdaterFacade)Activator.CreateInstance(instanceType);
				Trace.WriteLine("Returning.");


				return facade;
			}
			catch(ReflectionTypeLoadException ex)
			{
				// Caught before the general handler so each loader exception's message is added,
				// one per line, to the text.
				string message = "An error occured obtaining the latest Application Updater.\n" + ex.Message;
				foreach (Exception loaderException in ex.LoaderExceptions) {
					message = message + "\n" + loaderException.Message;
				}
				
				throw new Exception(message);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Exception. " + ex.Message);
				// Only the message text is kept; the original exception is not attached as an
				// inner exception.
				throw new Exception("An error occured obtaining the latest Application Updater.\n" + ex.Message);
			}
		}

		private static void SaveDownloadedAssembly(AssemblyMtomAttachment downloadedAssembly)
		{
			// Only the file name of the attachment's path is used, so every download lands in the
			// base directory; e.g. a path of lib\X.dll is written as X.dll there, and
			// FileMode.Create overwrites any existing file of that name.
			string interceptedAssemblyFullyQualifiedPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(downloadedAssembly.Path));
			Logging.Log.InfoFormat("Saving downloaded assembly '{0}' to '{1}'.", downloadedAssembly.Name, interceptedAssemblyFullyQualifiedPath);
			using (FileStream interceptedAssemblyFileStream = new FileStream(interceptedAssemblyFullyQualifiedPath, FileMode.Create, FileAccess.Write, FileShare.None))
			{

				interceptedAssemblyFileStream.Write(downloadedAssembly.File, 0, downloadedAssembly.File.Length);
				interceptedAssemblyFileStream.Flush();
				interceptedAssemblyFileStream.Close();
			}
			Trace.WriteLine("Bytes saved..." + downloadedAssembly.Name);
		}

		private Type CheckForValidUpdaterFacadeType(AssemblyMtomAttachment downloadedAssembly)
		{
			Assembly updaterAssembly = Assembly.Load(downloadedAssembly.File);
			string updaterAssemblyVersion = updaterAssembly.GetName().Version.ToString();
			if (updaterAssemblyVersion != downloadedAssembly.Version)
			{
				throw new ApplicationException(String.Format("The downloaded assembly did not match the expected description.  Expected version {0}. but was version {1}", downloadedAssembly.Version, updaterAssemblyVersion));
			}
			return _GetUpdaterEntryType(updaterAssembly);
		}
		private Type FindUpdaterFacadeTypeInClientAssemblies(AssemblyDescriptionCollection clientAssemblies)
		{
			Type instanceType = null;
			Trace.WriteLine("Did not find entry point in downloaded assemblies, trying locally...");
			foreach(AssemblyDescription assembly in clientAssemblies)
			{
				// Loads by simple name through normal probing, not from the recorded path; a name
				// that cannot be resolved throws and ends the search.
				Assembly clientAssembly = Assembly.Load(assembly.Name);
				Trace.WriteLine("Is " + assembly.Name + " the entry point? ");
				instanceType = _GetUpdaterEntryType(clientAssembly);
				if (instanceType != null) 
				{
					break;
				}
			}
			if (instanceType == null)
			{
				throw new ApplicationException("Could not find a concrete type of com.ixveLor.ApplicationUpdate.Common.Base in any of the downloaded or client assemblies.");
			}
			return instanceType;
		}

		/// <summary>
		/// Returns the first concrete class assignable to BaseUpdaterFacade in GetTypes order. If
		/// some types cannot be loaded, the loader errors are logged and null is returned, so the
		/// assembly counts as having no entry type.
		/// </summary>
		private Type _GetUpdaterEntryType(Assembly potentialUpdaterAssembly)
		{
			try
			{
				Type[] types = potentialUpdaterAssembly.GetTypes();
				foreach(Type type in types)
				{
					if (!type.IsInterface && !type.IsAbstract && typeof(BaseUpdaterFacade).IsAssignableFrom(type))
					{
						return type;
					}
				}
			}
			catch(ReflectionTypeLoadException ex)
			{
				Logging.Log.Error("ReflectionTypeLoadException thrown whilst inspecting assembly types. Exceptions detailed below:");
				foreach(Exception exception in ex.LoaderExceptions)
				{
					Logging.Log.Error(exception.Message, exception);
				}
			}
			return null;
		}
	}
}
