using System.IO;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary description for CopyFileTask.
	/// </summary>
	[TaskData( typeof(CopyFileTaskData) )]
	public class CopyFileTask : TaskProcessorBase
	{
		public override void Execute()
		{
			CopyFileTaskData taskInfo = (CopyFileTaskData) TaskData;

			if ( taskInfo == null )
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}

			string source = ReplaceVariables(taskInfo.Source);
			string target = ReplaceVariables(taskInfo.Target);
			
			DirectoryInfo targetDir = null;
			// Target must include a file name. Its directory is created first, with any missing
			// parents, because File.Copy does not create directories. With AllowOverwrite false,
			// an existing target makes File.Copy throw IOException.
			targetDir = new DirectoryInfo(Path.GetDirectoryName(target));

			// Make sure the target directory exists before beginning the copy...
			if (!targetDir.Exists)
			{
				targetDir.Create();
			}

			File.Copy(source, target, taskInfo.AllowOverwrite);
		}
	}
}
