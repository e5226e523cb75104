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
				// After variable substitution, doubled backslashes are collapsed to one. A
				// variable ending in \ followed by a literal \ still gives a usable path. UndoFile
				// is not passed on.
				Package.Apply(ReplaceVariables(taskInfo.PatchFile).Replace(@"\\", @"\"), ReplaceVariables(taskInfo.Target).Replace(@"\\", @"\"));
			}
			catch
			{
				throw;
			}
		}
	}

}
