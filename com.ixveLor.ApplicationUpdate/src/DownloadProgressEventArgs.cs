/*
 * Event data for update and download progress. UpdateProgressEventArgs holds nothing.
 * DownloadProgressEventArgs captures a Download together with file and byte counters, all set once
 * in the constructor and exposed read-only.
 */
namespace com.ixveLor.ApplicationUpdate
{
	using System;
	using com.ixveLor.ApplicationUpdate.Configuration;

	[Serializable()]
	public class UpdateProgressEventArgs : EventArgs
	{
		/// <summary>
		/// .ctor
		/// </summary>
		public UpdateProgressEventArgs()
		{
		}
	}

	public class DownloadProgressEventArgs : EventArgs
	{
		private Download mDownload;
		private int mFilesTransferred;
		private int mFilesTotal;
		private long mBytesTransferred;
		private long mBytesTotal;

		/// <summary>
		/// Values are stored exactly as passed, with no range checks; for example, 1,048,576 of
		/// 4,194,304 bytes gives 25 percent by bytes.
		/// </summary>
		public DownloadProgressEventArgs(Download download, int filesTransferred, int filesTotal, long bytesTransferred, long bytesTotal)
		{
			mDownload = download;
			mFilesTransferred = filesTransferred;
			mFilesTotal = filesTotal;
			mBytesTransferred = bytesTransferred;
			mBytesTotal = bytesTotal;
		}

		public Download Download
		{
			get
			{
				return mDownload;
			}
		}

		public int FilesTransferred
		{
			get
			{
				return mFilesTransferred;
			}
		}

		public int FilesTotal
		{
			get
			{
				return mFilesTotal;
			}
		}

		public long BytesTransferred
		{
			get
			{
				return mBytesTransferred;
			}
		}

		public long BytesTotal
		{
			get
			{
				return mBytesTotal;
			}
		}
	}
}
