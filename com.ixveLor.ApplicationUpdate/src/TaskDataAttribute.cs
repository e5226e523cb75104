/*
 * Marks a task processor class with the type its task data must have. GetAttribute finds the
 * nearest such mark, which TaskProcessorBase.Initialize uses to check the data it receives.
 */
using System;

namespace com.ixveLor.ApplicationUpdate
{

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class TaskDataAttribute : Attribute
	{
		Type		mTaskDataType;

		public TaskDataAttribute( Type taskDataType )
		{
			if( taskDataType == null )
				throw new ArgumentNullException( "taskDataType" );

			mTaskDataType = taskDataType;
		}
		/// <summary>
		/// Resolves the name with Type.GetType and throwOnError set, so a name that cannot be
		/// resolved throws instead of storing null.
		/// </summary>
		public TaskDataAttribute( string taskDataType )
		{
			if( taskDataType == null )
				throw new ArgumentNullException( "taskDataType" );
											
			mTaskDataType = Type.GetType( taskDataType, true );		
		}

		public Type TaskDataType	{ get{ return mTaskDataType; } }
	
		/// <summary>
		/// Requires an ITaskProcessor type, then walks up the base classes and returns the first
		/// attribute declared directly on one of them. The walk stops once a base no longer
		/// implements ITaskProcessor, and null is returned if nothing is found.
		/// </summary>
		public static TaskDataAttribute GetAttribute( Type type )
		{
			if( type == null )
				throw new ArgumentNullException( "type" );
				
			if( !typeof( ITaskProcessor ).IsAssignableFrom( type ) )
				throw new ArgumentException( string.Format( "Type {0:s} does not implement the ITaskProcessor interface.", type.Name ) );
				
			while( type != null )
			{
				object[] attributes = type.GetCustomAttributes( typeof( TaskDataAttribute ), false );
				if( attributes.Length > 0 )
					return (TaskDataAttribute)attributes[0];

				type = type.BaseType;
				if( type != null && !typeof( ITaskProcessor ).IsAssignableFrom( type ) )
					type = null;
			}
			
			return null;
		}
	}

}
