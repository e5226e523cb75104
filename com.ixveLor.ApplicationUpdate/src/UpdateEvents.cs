/*
 * Event handler delegates, each taking a sender and a matching event arguments type for update
 * checks, downloads and download progress.
 */
namespace com.ixveLor.ApplicationUpdate
{
	public delegate void CheckForUpdatesEventHandler(object sender,
		CheckForUpdatesEventArgs e);

	public delegate void DownloadEventHandler(object sender,
		DownloadEventArgs e);

	public delegate void DownloadProgressEventHandler(object sender,
		DownloadProgressEventArgs e);
}
