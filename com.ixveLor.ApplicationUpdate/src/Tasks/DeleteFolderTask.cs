using System.IO;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for DeleteFolderTask
	/// </summary>
	///
	[TaskData(typeof(DeleteFolderTaskData))]
	public class DeleteFolderTask : TaskProcessorBase
	{
		#region ITask Implementation
		/// Summary of Execute.
		/// <summary>
		/// Executes the Delete Folder Task
		/// </summary>
		/// 
		public override void Execute()
		{
			if ( TaskData == null )
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}
			DeleteFolderTaskData taskInfo = (DeleteFolderTaskData) TaskData;
			try
			{
				// Directory.Delete is recursive, that is, it will delete all subdirectories.
				Directory.Delete(ReplaceVariables(taskInfo.Folder), true);
			}
			catch (DirectoryNotFoundException)
			{
				// Only a missing folder is tolerated, and only when FolderMustExist is false.
				// Access errors and locked files still propagate.
				if ( taskInfo.FolderMustExist )
				{
					throw;
				}
			}
		}

		#endregion
	}
}
