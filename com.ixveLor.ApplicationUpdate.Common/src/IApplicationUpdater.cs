namespace com.ixveLor.ApplicationUpdate.Common {
	/// <summary>
	/// The application-updater service as the updater program uses it, in this library's own types.
	/// </summary>
	public interface IApplicationUpdater
	{
		AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions);
		AssemblyMtomAttachment[] GetUpdaterWithMtom(AssemblyDescription[] clientAssemblyDescriptions);
		bool UpdateRequired(AssemblyDescription[] clientAssemblyDescriptions);
	}
}
