/*
 * Downloads one HTTP resource into a local file, resuming from the last byte written when a
 * connection fails partway. Download opens the target through BeginDownload and then loops. On
 * each pass, Close(false) drops the previous response and CreateRequest builds a request that asks
 * only for the missing range once a Last-Modified value and the entity length are known.
 * GetResponse and GetResponseStream then check that the reply's range lines up with the file, and
 * ReadResponse copies the bytes while raising DownloadProgress. Failures go to CanRetry, which
 * counts attempts in mRetries. The loop sleeps between attempts, and EndDownload always runs to
 * close the file and delete it if its length differs from the expected size.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace com.ixveLor.ApplicationUpdate
{

	public class HttpDownloader
	{
		/// <summary>
		/// Total entity length taken from the response range. -1 means not yet known, which also
		/// stops CreateRequest from asking for a range.
		/// </summary>
		int mBytesExpected = -1;

		/// <summary>
		/// Milliseconds, copied to both the request timeout and the read/write timeout of every
		/// request.
		/// </summary>
		int mTimeout = 60000;

		int mMaximumRetries = 3;

		/// <summary>
		/// Counts failed attempts. It is reset in BeginDownload, and again whenever a failed
		/// attempt had read some data first.
		/// </summary>
		int mRetries;

		int mTimeBetweenRetries = 250;

		string mTargetFileName = String.Empty;

		HttpWebRequest mRequest;

		HttpWebResponse mResponse;

		Stream mResponseStream;

		Stream mTargetStream;
		/// <summary>
		/// Bytes written to the target across all attempts, which is also the first byte asked for
		/// when resuming.
		/// </summary>
		int mBytesRecieved;

		/// <summary>
		/// Bytes read in the current attempt only. CreateRequest zeroes it, and CanRetry uses it to
		/// tell a stalled attempt from one that made progress.
		/// </summary>
		int mBytesReadInAttempt;

		Uri mRequestUri;

		/// <summary>
		/// Last-Modified value of a successful response, sent back on resumed requests together
		/// with the range.
		/// </summary>
		string mLastModified;

		bool mIsCancelled;

		ICredentials mCredentials;

		bool mIsWebDav;

		/// <summary>
		/// Once cancelled, nothing is retried. A WebException carrying an HTTP response is judged
		/// by its status code. Any other failure counts one retry and is allowed while the count
		/// stays within mMaximumRetries.
		/// </summary>
		bool CanRetry( Exception exception )
		{
			if( mIsCancelled )
				return false;

			WebException webException = exception as WebException;
			if( webException != null && webException.Response != null )
			{
				HttpWebResponse response = webException.Response as HttpWebResponse;
				if( response != null )
					return CanRetry( response.StatusCode );
			}

			return ( ++mRetries) <= mMaximumRetries;
		}
		/// <summary>
		/// For 200 or 206, an attempt that read nothing counts as a failure, while one that read
		/// data resets the count to zero, so a slow but advancing download can keep resuming. Any
		/// other status counts a failure. With the default limit of 3, the third empty attempt in a
		/// row makes mRetries 3 and returns false.
		/// </summary>
		bool CanRetry( HttpStatusCode statusCode )
		{
			switch( statusCode )
			{
				case HttpStatusCode.PartialContent:
				case HttpStatusCode.OK:

					if( mBytesReadInAttempt == 0 )
					{
						// failed after connecting
						// lets try again
						++mRetries;
						if( mRetries >= mMaximumRetries )
							return false;
					}
					else
					{
						// we read data then the 
						// connection closed
						mRetries = 0;
					}
				return true;				
				
				default:
					++mRetries;
					if( mRetries >= mMaximumRetries )
						return false;

				return true;
			}
		}
		/// <summary>
		/// Empties the target file and forgets the expected length, so the next request asks for
		/// the whole entity.
		/// </summary>
		void ResetOutput()
		{
			mBytesExpected = -1;
			mBytesRecieved = 0;

			if( mTargetStream != null )
			{
				mTargetStream.Position = 0;
				mTargetStream.SetLength( 0 );
			}
		}
		/// <summary>
		/// The fields are cleared in finally, so the next pass always fetches a fresh response
		/// through GetResponse, even if closing throws.
		/// </summary>
		void Close( bool resetOutput )
		{
			try
			{		
				if( resetOutput )
				{
					ResetOutput();
				}

				if( mResponse != null )
					mResponse.Close();
			}
			finally
			{
				mRequest = null;
				mResponse = null;
				mResponseStream = null;
			}
		}
		/// <summary>
		/// A range request is made only when a Last-Modified value, some received bytes and a known
		/// length all exist. For example, 4000 of 10000 bytes received asks for bytes 4000-9999.
		/// Otherwise the stored Last-Modified is dropped, so the full entity is fetched and a new
		/// value is recorded.
		/// </summary>
		HttpWebRequest CreateRequest()
		{
			mBytesReadInAttempt = 0;

			HttpWebRequest request = WebRequest.Create( mRequestUri ) as HttpWebRequest;
			if( request == null )
				throw new NotSupportedException();

			request.Timeout			= this.Timeout;
			request.ReadWriteTimeout = this.Timeout;

			if( mIsWebDav )
			{
				request.Headers.Add( "Translate: f" );
			}

			if( mCredentials != null )
			{
				request.Credentials			= mCredentials;
				request.PreAuthenticate	= true;
			}
			else
			{
				request.PreAuthenticate	= false;
			}
		
			if( mLastModified != null && mBytesRecieved != 0 && mBytesExpected != -1 )
			{
				request.AddRange( mBytesRecieved, mBytesExpected - 1 );
				request.Headers.Add( "Unless-Modified-Since", mLastModified );
			}
			else
			{
				mLastModified = null;
			}
						
			return request;
		}

		public bool IsWebDav
		{
			get{ return mIsWebDav; }
			set{ mIsWebDav = value; }
		}
		public int Retries
		{
			get{ return mRetries; }
		}
		public ICredentials Credentials
		{
			get{ return mCredentials; }
			set{ mCredentials = value; }
		}		
		public int MaximumRetries
		{
			get{ return mMaximumRetries; }

			set
			{			
				if( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "non-negative value expected." );

				mMaximumRetries = value;
			}
		}

		/// <summary>Gets or sets the interval before a read attempt times out, in milliseconds.</summary>
		/// <returns>
		/// A value, in milliseconds.  
		/// 
		/// The default is 60 seconds.  
		/// </returns>
		/// <remarks>
		/// The value is applied to both the request timeout and the 
		/// read/write timeout of each request.
		/// </remarks>
		public int Timeout
		{
			get{ return mTimeout; }
			set{ mTimeout = value; }
		}

		/// <summary>Aborts an in-progress download.</summary>
		public void Abort()		
		{
			// The cancel flag is set before aborting so that ReadResponse's loop and CanRetry both
			// stop; Close(true) then empties the partial output.
			try
			{
				if( mRequest != null )
				{
					mIsCancelled = true;
					mRequest.Abort();
				}
			}
			finally
			{
				Close( true );
			}		
		}
		/// <summary>
		/// Reuses an existing response. For a new one, it records Last-Modified when that header is
		/// present and non-empty, so later CreateRequest calls can resume.
		/// </summary>
		HttpWebResponse GetResponse()
		{
			if( mResponse == null )
			{
				mResponse = (HttpWebResponse)mRequest.GetResponse();
																
				string lastModified = mResponse.Headers["Last-Modified"];
				if( lastModified != null && lastModified.Length != 0 )
					mLastModified = lastModified;
			}
				
			return mResponse;
		}
		/// <summary>
		/// Returns null, which Download treats as a retryable failure, in three cases: a malformed
		/// Content-Range, a resume that starts at a byte other than the one needed, or an entity
		/// length that differs from the one seen earlier. A reply that starts at byte 0 instead of
		/// the requested offset is accepted after the file is emptied.
		/// </summary>
		Stream GetResponseStream()
		{
			HttpResponseRange range;
			
			try						{ range = HttpResponseRange.CreateFrom( mResponse ); }
			catch( FormatException ){ return null; }
			
			if( range.FirstByte != mBytesRecieved )
			{
				if( range.FirstByte == 0 )
				{
					ResetOutput();
				}
				else
				{
					// unsupported response range.
					return null;
				}
			}

			// ensure file hasn't changed
			if( mBytesExpected != -1 && mBytesExpected != range.EntityLength )
				return null;

			mBytesExpected = (int)range.EntityLength;
			return mResponse.GetResponseStream();
		}
		/// <summary>
		/// Reads in chunks of up to 0xFFFF bytes until the stream ends or the download is
		/// cancelled. If the stream ends before mBytesExpected bytes have arrived, it throws a
		/// ConnectionClosed WebException, which Download passes to CanRetry so the transfer
		/// resumes.
		/// </summary>
		void ReadResponse()
		{	
			byte[] buffer = new byte[0xFFFF];
			
			do
			{
				int bytesRead = mResponseStream.Read( buffer, 0, buffer.Length );
				if( bytesRead == 0 )
				{
					// didn't recieve all expected bytes.
					if( mBytesExpected != -1 && mBytesRecieved != mBytesExpected )
						throw new WebException( "Connection closed.", WebExceptionStatus.ConnectionClosed );

					break;
				}

				mBytesReadInAttempt			+= bytesRead;
				mTargetStream.Write( buffer, 0, bytesRead );
				mBytesRecieved	+= bytesRead;

				if( DownloadProgress != null )
					DownloadProgress( this, new DownloadEventArgs( mBytesExpected, mBytesRecieved ) );
			}
			while( !mIsCancelled );
		}

		/// <summary>Occurs when download progress changes.</summary>
		public event DownloadEventHandler DownloadProgress;
	
		/// <summary>
		/// Resets retry and cancel state and creates the target's directory if needed. The file is
		/// opened with FileMode.Create and FileShare.None, so an existing file is truncated and
		/// held exclusively for the whole download.
		/// </summary>
		void BeginDownload()
		{
			mRetries					= 0;
			mIsCancelled			= false;

			DirectoryInfo target = new DirectoryInfo( Path.GetDirectoryName( mTargetFileName ) );
			if( !target.Exists )
				target.Create();

			mTargetStream = new FileStream( mTargetFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None );
		}
		/// <summary>
		/// Closes the file before checking its length. The file is deleted when the expected length
		/// is known and positive but differs from the file's length; an IOException during that
		/// check is swallowed. Close(true) then resets the counters.
		/// </summary>
		void EndDownload()
		{
			mLastModified		= null;

			if( mTargetStream != null )
			{
				mTargetStream.Close();
				mTargetStream		= null;
			}

			try
			{
				FileInfo target = new FileInfo( mTargetFileName );
				if( target.Exists && mBytesExpected > 0 && mBytesExpected != target.Length )
					target.Delete();
			}
			catch( IOException )
			{
			}

			Close( true );		
		}		

		
		/// <summary>Downloads a file from the specified URI to the specified file name.</summary>
		public void Download( Uri uri, string targetFileName )
		{
			if( uri == null )
				throw new ArgumentNullException( "uri" );

			if( targetFileName == null )
				throw new ArgumentNullException( "targetFileName" );
											
			mRequestUri					= uri;
			mTargetFileName			= targetFileName;

			BeginDownload();

			try
			{
				// Every pass releases the previous response and builds a new request, whether the
				// last pass failed or asked for a restart.
				for(;;)
				{
					Close( false );
					
					mRequest					= CreateRequest();
					
					try
					{
						mResponse				= GetResponse();					
						switch( mResponse.StatusCode )
						{
							// A 200 or 206 with a usable stream ends the download. An unusable
							// stream is retried for as long as CanRetry allows.
							case HttpStatusCode.PartialContent:
							case HttpStatusCode.OK:
					
								mResponseStream			= GetResponseStream();
								if( mResponseStream != null )
								{
									ReadResponse();								
									return;
								}

								if( !CanRetry( mResponse.StatusCode ) )
									throw new HttpDownloadException( "Download failed." );

							break;
							
							// 501 and 412 empty the output, so the next pass requests the whole
							// file instead of a range.
							case HttpStatusCode.NotImplemented:
							case HttpStatusCode.PreconditionFailed:
							
								ResetOutput();
							
							break;

							// Any other status fails at once, with no retry.
							default:
							throw new HttpDownloadException( "Download failed." );
						}
					}
					catch( WebException exception )
					{
						if( !CanRetry( exception ) )
							throw new HttpDownloadException( "Resume request failed.", exception );
					}
				
					// Waits mTimeBetweenRetries, 250 ms by default, before the next pass.
					Thread.Sleep( mTimeBetweenRetries );
				}
			}
			finally
			{
				// Runs after success, failure or any exception, so the file is always closed and
				// checked.
				EndDownload();
			}
		}
	}

}
