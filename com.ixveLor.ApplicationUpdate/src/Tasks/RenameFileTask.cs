using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using com.ixveLor.ApplicationUpdate.Utility;

namespace com.ixveLor.ApplicationUpdate.Tasks
{

	/// <summary>
	/// Moves a file to a new location
	/// </summary>
	[TaskData(typeof(RenameFileTaskData))]
	public class RenameFileTask : TaskProcessorBase
	{

		#region Overriden TaskProcessorBase methods

		public override void Execute()
		{
            RenameFileTaskData curTaskData = (RenameFileTaskData)TaskData;

			// TaskData is cast before the check, so a null TaskData and an Initialize that was
			// never called give the same exception.
			if(curTaskData == null)
				throw ExceptionBuilder.TaskInitializeNotCalled();
			
			//Get the file paths from the supplied pre-token directory names
			string sOrigPath = ReplaceVariables(curTaskData.Source);
			// The target's directory is created up front, so the move never fails for a missing
			// folder.
			string sNewPath = ReplaceVariables(curTaskData.Target);

			//Get the directory info for the new file path
			DirectoryInfo newDirectory = new DirectoryInfo(Path.GetDirectoryName(sNewPath));
			
			//If the given directory doesn't exist yet, create it now
			if (!newDirectory.Exists)
				newDirectory.Create();
			
			
			//if it's a move then move the file
			if (curTaskData.AllowOverwrite)
			{
				//Get a FileInfo for the file that's being moved
				FileInfo origFile = new FileInfo(sOrigPath);

				// The target is not deleted when it names the source itself (or in another case).
				if (File.Exists(sNewPath) && 0 != string.Compare(origFile.FullName, new FileInfo(sNewPath).FullName, true))
					File.Delete(sNewPath);

				// Any different existing target was deleted just above, so the move does not run
				// into it.
				origFile.MoveTo(sNewPath);
			}
			else
			{
				// If the new file already exists, only the original is deleted
				if (File.Exists(sNewPath))
				{
					// Without AllowOverwrite, an existing target is kept and the source is
					// discarded, so in both cases only the target remains.
					File.Delete(sOrigPath);
					return;
				}

				FileInfo origFile = new FileInfo(sOrigPath);

				origFile.MoveTo(sNewPath);
			}
        }

		#endregion

	}



	/// <summary>
	/// AllowOverwrite defaults to false, and XmlSerializer omits the attribute when it holds that
	/// default.
	/// </summary>
	[Serializable]
	public class RenameFileTaskData
	{
		#region Constructors

		public RenameFileTaskData() : this(string.Empty, string.Empty) {}

		public RenameFileTaskData(string source, string target) : this(source, target, false) {}
		
		public RenameFileTaskData(string source, string target, bool allowOverwrite) 
		{
			this.Source = source;
			this.Target = target;

			mAllowOverwrite = allowOverwrite;
		}
		
		#endregion

		private string mSource;
		private string mTarget;

		private bool mAllowOverwrite;


		#region Properties

		[XmlAttribute(AttributeName="source")]
		public string Source
		{
			get { return mSource; }
			set  
			{
				if(value == null)
					value = string.Empty;

				mSource = value;
			}
		}

		[XmlAttribute(AttributeName="target")]
		public string Target
		{
			get { return mTarget; }
			set 
			{
				if(value == null)
					value = string.Empty;

				mTarget = value;
			}
		}

		[XmlAttribute(AttributeName="allowOverwrite")]
		[DefaultValue(false)]
		public bool AllowOverwrite
		{
			get { return mAllowOverwrite; }
			set
			{
				mAllowOverwrite = value;
			}
		}
		#endregion


	}
}
