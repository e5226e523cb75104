/*
 * The updater web service's operations, each taking the client's assembly descriptions.
 * ApplicationUpdaterWse implements them as SOAP calls.
 */
namespace com.ixveLor.ApplicationUpdate.Common.WebServices {
	/// <summary>
	/// The application-updater web service's operations.
	/// </summary>
	public interface IApplicationUpdater
	{
		AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions);
		AssemblyMtomAttachment[] GetUpdaterWithMtom(AssemblyDescription[] clientAssemblyDescriptions);
		bool UpdateRequired(AssemblyDescription[] clientAssemblyDescriptions);
	}
}
