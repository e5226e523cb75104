using com.ixveLor.ApplicationUpdate.Utility;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for CopyFolderTask
	/// </summary>
	///

	[TaskData(typeof(CopyFolderTaskData))]
	public class CopyFolderTask : TaskProcessorBase
	{
		#region ITask Implementation
		/// Summary of Execute.
		/// <summary>
		/// Executes the Copy Folder Task.  The Copy will be recursive
		/// to the point that a folder within a folder will move the sub
		/// folder and its files as well.
		/// </summary>
		/// 
		public override void Execute()
		{

			if (TaskData == null)
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}
			CopyFolderTaskData taskInfo = (CopyFolderTaskData) TaskData;

			// Both paths go through variable substitution. How the copy treats existing files is
			// up to FileUtility.CopyDirectory.
			FileUtility.CopyDirectory( ReplaceVariables(taskInfo.Source), ReplaceVariables(taskInfo.Target), true );
		}
		#endregion
	}
}
