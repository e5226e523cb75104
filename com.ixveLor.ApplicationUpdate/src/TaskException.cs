/*
 * Exception that records which update task failed, with its name, processor type and task data
 * alongside the original error. These fields are written by GetObjectData and read by the
 * serialization constructor under matching keys, so the two must change together.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using com.ixveLor.ApplicationUpdate.Configuration;

namespace com.ixveLor.ApplicationUpdate
{

	[Serializable]
	public class TaskException : Exception
	{
		string		mTaskName;
		
		Type		mTaskType;
		
		object		mTaskData;

		public TaskException() : base()
		{
		}
		public TaskException( string message ) : base( message )
		{
		}
		public TaskException( string message, Exception innerException ) : base( message, innerException )
		{
		}
		protected TaskException( SerializationInfo info, StreamingContext context ) : base( info, context )	
		{
			if (info == null)
				throw new ArgumentNullException("info");
			
			this.mTaskName	= info.GetString( "mTaskName" );
			this.mTaskType	= (Type)info.GetValue( "mTaskType", typeof( Type ) );
			this.mTaskData	= info.GetValue( "mTaskData", typeof( object ) );
		}
				
		/// <summary>
		/// Copies the task's details and passes an empty message, so no text is built as in the
		/// four-argument form. A null task leaves all three fields null.
		/// </summary>
		public TaskException( Task task, Exception innerException ) : base( string.Empty, innerException )
		{
			if( task != null )
			{
				mTaskName = task.Name == null ? string.Empty : task.Name;
				mTaskType = task.TaskType;
				mTaskData = task.TaskData;
			}
		}
		/// <summary>
		/// The message comes from FormatMessage. For example, task "Copy" with an inner message
		/// "Access denied." gives "Task Copy failed with exception: Access denied.". A null name is
		/// stored as an empty string.
		/// </summary>
		public TaskException( string taskName, Type taskType, object taskData, Exception innerException ) : base( FormatMessage( taskName, innerException ), innerException )
		{
			mTaskName = taskName == null ? string.Empty : taskName;
			mTaskType = taskType;
			mTaskData = taskData;
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			base.GetObjectData (info, context);
						
			info.AddValue( "mTaskName", mTaskName );
			info.AddValue( "mTaskType", mTaskType );
			info.AddValue( "mTaskData", mTaskData );
		}				
		
		/// <summary>
		/// With no name and no inner exception, the result is just "Task failed".
		/// </summary>
		static string FormatMessage( string taskName, Exception innerException )		
		{
			StringBuilder builder = new StringBuilder();

			builder.Append( "Task " );
			if(	taskName != null && taskName.Length > 0 )
			{			
				builder.Append( taskName );
				builder.Append( " " );
			}
			builder.Append( "failed" );

			if(	innerException != null )
			{			
				builder.Append( " with exception: " );
				builder.Append( innerException.Message );
			}						

			return builder.ToString();
		}

		public string TaskName
		{
			get{ return mTaskName; }
		}
		
		public Type TaskType
		{
			get{ return mTaskType; }
		}
		
		public object TaskData
		{
			get{ return mTaskData; }
		}
	}

}
