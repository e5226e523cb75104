/*
 * Carries one asynchronous call's context, parameters and outcome. Complete stores the results or
 * an exception, marks the call done, signals the wait handle if one was created, and then runs the
 * callback. The wait handle itself is created only when first requested.
 */
using System;
using System.Threading;

namespace com.ixveLor.ServiceModel.Protocols
{
	class ServiceClientAsyncResult : IAsyncResult
	{
		internal ServiceClientAsyncResult(CallContext callContext, object[] parameters, AsyncCallback asyncCallback, object asyncState)
		{
			mCallContext = callContext;
			mParameters = parameters;
			mAsyncCallback = asyncCallback;
			mAsyncState = asyncState;
		}

		/// <summary>
		/// A failed call still completes, with an empty result array, so waiters and the callback
		/// run the same way as for a successful call.
		/// </summary>
		internal void Complete(Exception exception)
		{
			mException = exception;
			Complete(new object[0]);
		}
		
		internal void Complete(object[] results)
		{
			mResults = results;
			mIsComplete = true;
			if (mResetEvent != null)
			{
				mResetEvent.Set();
			}

			if (mAsyncCallback != null)
			{
				mAsyncCallback(this);
			}
		}

		private CallContext mCallContext;
		internal CallContext CallContext
		{
			get { return mCallContext; }
		}

		private Exception mException;
		internal Exception Exception
		{
			get { return mException; }
		}

		private object[] mParameters;
		internal object[] Parameters
		{
			get { return mParameters; }
		}

		private object[] mResults;
		internal object[] Results
		{
			get { return mResults; }
		}

		#region IAsyncResult Members
		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get
			{
				// The completion flag is read before the event is created. If Complete ran in
				// between, it found no event to signal, so the check below sets the new event.
				bool isComplete = mIsComplete;
				if (mResetEvent == null)
				{
					lock (this)
					{
						if (mResetEvent == null)
						{
							mResetEvent = new ManualResetEvent(isComplete);
						}
					}
				}
				if (!isComplete && mIsComplete)
				{
					mResetEvent.Set();
				}
				return mResetEvent;
			}
		}

		public bool IsCompleted
		{
			get { return mIsComplete; }
		}

		private object mAsyncState;
		public object AsyncState
		{
			get { return mAsyncState; }
		}
		#endregion

		private AsyncCallback mAsyncCallback;
		private ManualResetEvent mResetEvent;
		private bool mIsComplete;
	}
}
