using System ; 
using System.Threading ; 

namespace com.ixveLor.Management.Threading
{
	/// <summary>
	/// A static class that is used to prepare asynchronous callback delgates
	/// </summary>
	public static class ThreadCallbacks
	{
		/// <summary>
		/// Prepares a <see cref="WaitCallback"/> delegate for use by the thread pool. 
		/// </summary>
		/// <param name="x">The WaitCallback Delegate to wrap</param>
		/// <returns>The complete callback delegate</returns>
		public static WaitCallback Callback ( WaitCallback x ) 
		{
			// Each wrapper captures the delegate it was given and forwards the call to it
			// unchanged. The returned delegate keeps the SessionCallback alive for as long as the
			// delegate itself is referenced.
			SessionCallback sc = new SessionCallback ( x ) ; 
			return new WaitCallback ( sc.WaitWrapper ) ; 
		}

		/// <summary>
		/// Prepares a <see cref="AsyncCallback"/> delegate for use by the thread pool. 
		/// </summary>
		/// <param name="x">The AsyncCallback Delegate to wrap</param>
		/// <returns>The complete callback delegate</returns>
		public static AsyncCallback Callback ( AsyncCallback x ) 
		{
			SessionCallback sc = new SessionCallback ( x ) ; 
			return new AsyncCallback ( sc.AsyncWrapper ) ; 
		}

		/// <summary>
		/// Prepares a <see cref="TimerCallback"/> delegate for use by the thread pool. 
		/// </summary>
		/// <param name="x">The TimerCallback Delegate to wrap</param>
		/// <returns>The complete callback delegate</returns>
		public static TimerCallback Callback ( TimerCallback x )
		{
			SessionCallback sc = new SessionCallback ( x ) ; 
			return new TimerCallback ( sc.TimerWrapper ) ; 
		}

	}


	/// <summary>
	/// Only the field set by the constructor that was used is non-null. Each wrapper must therefore
	/// be paired with its own constructor, or the call throws NullReferenceException.
	/// </summary>
	internal class SessionCallback
	{
		private AsyncCallback			m_asyncCallback ; 
		private WaitCallback			m_waitCallback ; 
		private TimerCallback			m_timerCallback ; 

		internal SessionCallback ( AsyncCallback c ) 
		{
			m_asyncCallback = c ; 
		}

		internal SessionCallback ( WaitCallback c ) 
		{
			m_waitCallback = c ; 
		}

		internal SessionCallback ( TimerCallback c ) 
		{
			m_timerCallback = c ; 
		}

		internal void AsyncWrapper ( IAsyncResult res ) 
		{
			m_asyncCallback ( res ) ; 
		}

		internal void WaitWrapper ( object obj ) 
		{
			m_waitCallback ( obj ) ; 
		}

		internal void TimerWrapper ( object obj )
		{
			m_timerCallback ( obj ) ; 
		}
	}
}
