/*
 * Immutable event data for a download's byte progress: a total and an amount transferred so far,
 * both fixed when the event is raised.
 */
namespace com.ixveLor.ApplicationUpdate
{
	using System;

	public class DownloadEventArgs : EventArgs
	{
		private long mBytesTotal;
		private long mBytesTransferred;

		public DownloadEventArgs(long bytesTotal, long bytesTransferred)
		{
			mBytesTransferred = bytesTransferred;
			mBytesTotal = bytesTotal;
		}

		public long BytesTotal
		{
			get
			{
				return mBytesTotal;
			}
		}

		public long BytesTransferred
		{
			get
			{
				return mBytesTransferred;
			}
		}
	}
}
