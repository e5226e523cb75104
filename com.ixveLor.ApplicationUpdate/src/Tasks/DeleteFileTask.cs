/*
 * Deletes one file, named by the task data after variable substitution. A missing file or folder
 * is rethrown when FileMustExist is set and otherwise only logged; any other exception propagates.
 */
using System.IO;
using System.Xml.Serialization;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for DeleteFileTask
	/// </summary>
	///
	[TaskData(typeof(DeleteFileTaskData))]
	public class DeleteFileTask : TaskProcessorBase
	{
		#region ITask Implementation
		/// Summary of this.Execute.
		/// <summary>
		/// Executes the Delete File Task
		/// </summary>
		/// 
		public override void Execute()
		{
			if ( TaskData == null )
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}
			DeleteFileTaskData taskInfo = (DeleteFileTaskData) TaskData;
			try
			{
				File.Delete(ReplaceVariables(taskInfo.FileName));
			}
			catch (FileNotFoundException fnfe)
			{
				if (taskInfo.FileMustExist)
				{
					throw fnfe;
				}
				Logging.Log.InfoFormat("Information: Delete Task Skipped - File not found: {0}", fnfe.Message);
			}
			catch (DirectoryNotFoundException dnfe)
			{
				// The same rule covers a missing parent folder.
				if (taskInfo.FileMustExist)
				{
					throw dnfe;
				}
				Logging.Log.InfoFormat("Information: Delete Task Skipped - Directory not found: {0}", dnfe.Message);
			}	
		}
		#endregion
	}
}
