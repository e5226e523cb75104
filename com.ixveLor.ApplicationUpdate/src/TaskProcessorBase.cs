/*
 * Base class for task processors. Initialize stores the session and the task data, after checking
 * the data against the type named by a TaskDataAttribute on the class or on an ITaskProcessor base
 * class. ReplaceVariables forwards to the session.
 */
using System;

namespace com.ixveLor.ApplicationUpdate
{

	public abstract class TaskProcessorBase : ITaskProcessor
	{
		UpdateSession	mSession;

		object			mTaskData;
		
		protected UpdateSession Session 	{ get{ return mSession; } }
				
		protected object TaskData			{ get{ return mTaskData; } }

		public virtual void Initialize( UpdateSession session, object taskData )
		{	
			if( session == null )
				throw new ArgumentNullException( "session" );
			
			mSession = session;

			TaskDataAttribute attribute = TaskDataAttribute.GetAttribute( this.GetType() );
			// Without the attribute, any data is accepted, null included.
			if( attribute != null && attribute.TaskDataType != null )
			{
				if( taskData == null )
					throw new ArgumentNullException( "taskData" );
				
				// Instances of subclasses of the declared type also pass this check.
				if( !attribute.TaskDataType.IsAssignableFrom( taskData.GetType() ) )
					throw	new ArgumentException( string.Format( "value must be of type {0:s}.", attribute.TaskDataType.Name ), "taskData" );
			}
						
			mTaskData = taskData;
		}

		protected string ReplaceVariables( string value )
		{
			return mSession.ReplaceVariables( value );
		}		
		
		public abstract void Execute();
	}

}
