using System;
using com.ixveLor.ApplicationUpdate.ActivePatch;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	[TaskData( typeof(ApplyPatchTaskData) )]
	public class ApplyPatchTask : TaskProcessorBase
	{
		/// Summary of Execute.
		///
		/// Executes the ApplyPatchTask
		/// 
		public override void Execute()
		{
			if ( TaskData == null )
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}

			ApplyPatchTaskData taskInfo = (ApplyPatchTaskData) TaskData;

			try
			{
				// After variable substitution, doubled backslashes are collapsed to one, except a
				// leading pair. A
				// variable ending in \ followed by a literal \ still gives a usable path. UndoFile
				// is not passed on.
				Package.Apply(CollapseBackslashes(ReplaceVariables(taskInfo.PatchFile)), CollapseBackslashes(ReplaceVariables(taskInfo.Target)));
			}
			catch
			{
				throw;
			}
		}

		private static string CollapseBackslashes(string path)
		{
			if (path.StartsWith(@"\\"))
			{
				return @"\" + path.Substring(1).Replace(@"\\", @"\");
			}
			return path.Replace(@"\\", @"\");
		}
	}

}
