/*
 * Builds AssemblyDescription objects from assembly files on disk. CreateCollection lists the .dll
 * files in one directory and passes each to Create, which reads the assembly name and version from
 * the file and records the file path. Files that cannot be read as assemblies yield null and are
 * left out of the collection.
 */
using System;
using System.IO;
using System.Reflection;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for AssemblyDescriptionFactory.
	/// </summary>
	public class AssemblyDescriptionFactory
	{		
		#region Public Methods
		public static AssemblyDescriptionCollection CreateCollection(string pathOfAssemblies)
		{
			if (pathOfAssemblies == null)
			{
				throw new ArgumentNullException("pathOfAssemblies", "Mandatory parameter not supplied.");
			}
			if (pathOfAssemblies == string.Empty)
			{
				throw new ArgumentException("Mandatory parameter cannot be string.Empty.", "pathOfAssemblies");
			}
			if (!Directory.Exists(pathOfAssemblies))
			{
				throw new DirectoryNotFoundException("The specified path does not exist.");
			}
			AssemblyDescriptionCollection assemblyDescriptions = new AssemblyDescriptionCollection();
			// GetFiles is called without a search option, so only the top directory is searched
			// and subfolders are not scanned.
			foreach(string candidateAssembly in _GetCandidateAssemblies(pathOfAssemblies))
			{
				AssemblyDescription assemblyDescription = Create(candidateAssembly);
				if (assemblyDescription != null)
				{
					// Two files with the same assembly name and version make Add throw and end the
					// whole call.
					assemblyDescriptions.Add(assemblyDescription);
				}
			}
			return assemblyDescriptions;

		}
		public static AssemblyDescription Create(string assemblyPath)
		{
			if (assemblyPath == null)
			{
				throw new ArgumentNullException("assemblyPath", "Mandatory parameter not supplied.");
			}
			if (assemblyPath == string.Empty)
			{
				throw new ArgumentException("The path of the assembly cannot be string.Empty.");
			}
			AssemblyName assemblyName = _GetAssemblyName(assemblyPath);
			if (assemblyName != null)
			{
				return new AssemblyDescription(assemblyName.Name, assemblyName.Version.ToString(), assemblyPath);
			}
			return null;
		}
		#endregion
		
		#region Private Methods
		private static string [] _GetCandidateAssemblies(string sourcePath)
		{
			return Directory.GetFiles(sourcePath, "*.dll");
		}
		/// <summary>
		/// Any exception, such as a file that is not an assembly, is swallowed and reported as
		/// null.
		/// </summary>
		private static AssemblyName _GetAssemblyName(string candidateAssembly)
		{
			try
			{
				return AssemblyName.GetAssemblyName(candidateAssembly);
			}
			catch
			{
			}
			return null;
		}
		#endregion
	}
}
