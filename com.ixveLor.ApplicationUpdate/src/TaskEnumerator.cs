/*
 * Steps through a fixed list of update tasks. One processor per task is created and initialized up
 * front, so a bad task fails before any task runs. The index uses -1 for before the first task and
 * -2 for past the end. Current, CurrentProcessor and Execute check that index, and MoveTo can jump
 * forward to a task by name. Dispose releases the processors that implement IDisposable.
 */
using System;
using System.Collections;

using com.ixveLor.ApplicationUpdate.Configuration;

namespace com.ixveLor.ApplicationUpdate
{
	public class TaskEnumerator : IDisposable, IEnumerator
	{
		int mTaskIndex;

		Task[] mTasks;
		
		ITaskProcessor[] mTaskProcessors;

		/// <summary>
		/// Copies the collection into an array and rejects nulls, then creates each processor from
		/// task.TaskType with its parameterless constructor. Any failure disposes the processors
		/// made so far and is rethrown as a TaskException naming the task.
		/// </summary>
		public TaskEnumerator( UpdateSession session, ICollection tasks )
		{
			if( tasks == null )
				throw new ArgumentNullException( "tasks" );
			
			mTasks = new Task[ tasks.Count ];
			tasks.CopyTo( mTasks, 0 );
			if( Array.IndexOf( mTasks, null ) != -1 )
				throw new ArgumentException( "collection cannot contain nulls.", "tasks" );

			// create the processors
			mTaskProcessors = new ITaskProcessor[ mTasks.Length ];
			for( int n = 0; n < mTaskProcessors.Length; n++ )
			{
				Task task = mTasks[ n ];
				try
				{
					mTaskProcessors[ n ] = (ITaskProcessor)Activator.CreateInstance( task.TaskType );
					mTaskProcessors[ n ].Initialize( session, task.TaskData );						
				}
				catch( Exception exception )
				{
					this.Dispose();					
					throw new TaskException( task, exception );									
				}
			}

			Reset();
		}

		/// <summary>
		/// Dispose(false) does nothing, so processors are released only through the public Dispose.
		/// </summary>
		~TaskEnumerator()
		{
			Dispose( false );
		}
		void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( mTaskProcessors == null )
					return;
								
				for( int n = 0; n < mTaskProcessors.Length; n++ )
				{
					IDisposable otherDisposable = mTaskProcessors[ n ] as IDisposable;
					if( otherDisposable != null )
						otherDisposable.Dispose();
					
					// Clearing each slot means a second Dispose call skips processors that were
					// already released.
					mTaskProcessors[ n ] = null;
				}
			}
		}		
		void CheckCurrent()
		{
			if( mTaskIndex == -2 )
				throw ExceptionBuilder.EnumerationFinished();

			if( mTaskIndex == -1 )
				throw ExceptionBuilder.EnumerationNotStarted();
		}

		/// <summary>
		/// Searches from the current position, or from the start before the first MoveNext, so the
		/// current task itself can match. If no task matches, it returns false and leaves the index
		/// unchanged.
		/// </summary>
		public bool MoveTo( string taskName )
		{
			for( int n = mTaskIndex == -1 ? 0 : mTaskIndex; n < mTasks.Length; n++ )
			{
				if( mTasks[ n ].Name == taskName )
				{
					mTaskIndex = n;
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Wraps any failure of the processor in a TaskException carrying the task's name, type and
		/// data. Errors from CheckCurrent happen before the try and are thrown unwrapped.
		/// </summary>
		public void Execute()
		{
			ITaskProcessor processor = CurrentProcessor;
			try
			{
				processor.Execute();
			}
			catch( Exception exception )
			{
				throw new TaskException( mTasks[ mTaskIndex ], exception );
			}
		}

		/// <summary>Gets the current task processor.</summary>
		public ITaskProcessor CurrentProcessor
		{
			get
			{
				CheckCurrent();
				return mTaskProcessors[ mTaskIndex ];
			}
		}

		/// <summary>Gets the current task.</summary>
		public Task Current
		{
			get
			{
				CheckCurrent();
				return mTasks[ mTaskIndex ];
			}
		}

		/// <summary>Releases all the unmanaged resources used by the task enumerator.</summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#region IEnumerator Methods
		object IEnumerator.Current		{ get{ return Current; } }
		
		public void Reset()
		{
			mTaskIndex = -1;
		}

		/// <summary>
		/// Once past the end, the index stays at -2 until Reset is called.
		/// </summary>
		public bool MoveNext()
		{
			if( mTaskIndex == -2 )
				return false;
				
			++mTaskIndex;
			if( mTaskIndex >= mTaskProcessors.Length )
			{
				mTaskIndex = -2;
				return false;
			}

			return true;
		}
		#endregion
	}

}
