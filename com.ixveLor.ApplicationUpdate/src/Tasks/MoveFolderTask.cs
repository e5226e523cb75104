/*
 * Moves a directory tree from an expanded source path to an expanded target path, creating the
 * target's parent first. It either uses Directory.Move or copies the tree with
 * FileUtility.CopyDirectory and then deletes the source recursively. MoveFolderTaskData supplies
 * the two paths as source and target XML attributes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using com.ixveLor.ApplicationUpdate.Utility;



namespace com.ixveLor.ApplicationUpdate.Tasks
{
	[TaskData(typeof(MoveFolderTaskData))]
	public class MoveFolderTask : TaskProcessorBase
	{
		public override void Execute()
		{
			// TaskData is null until initialization, so Execute refuses to run before it.
			if(TaskData == null)
				throw ExceptionBuilder.TaskInitializeNotCalled();

			MoveFolderTaskData curTaskData = (MoveFolderTaskData)TaskData;
			
			try
			{
				DirectoryInfo sourceInfo = new DirectoryInfo(ReplaceVariables(curTaskData.Source));
				// A missing source stops the task with DirectoryNotFoundException before anything
				// is created.
				if (!sourceInfo.Exists) 
					throw new DirectoryNotFoundException();
			
				DirectoryInfo targetInfo = new DirectoryInfo(ReplaceVariables(curTaskData.Target));
				DirectoryInfo parentInfo = targetInfo.Parent;

				// Directory.Move needs the destination's parent to exist. DirectoryInfo.Create
				// does nothing when that directory is already there.
				if (parentInfo != null)
					parentInfo.Create();

				if (targetInfo.Root != sourceInfo.Root)
				{
					// Do a copy and delete instead
					FileUtility.CopyDirectory(sourceInfo.FullName, targetInfo.FullName, false); 
					// The source tree is deleted only after the copy call has returned, including
					// all files and subdirectories.
					Directory.Delete(sourceInfo.FullName, true); 
				}
				else
					Directory.Move(sourceInfo.FullName, targetInfo.FullName);
			}
			catch(Exception)
			{
				throw;
			}
		}
	}

	[Serializable]
	public class MoveFolderTaskData
	{
		#region Constructors


		public MoveFolderTaskData() : this(string.Empty, string.Empty) {}

		public MoveFolderTaskData(string source, string target)
		{
			this.Source = source;
			this.Target = target;
		}		
		
		#endregion

		private string mSource;
		private string mTarget;
				
		[XmlAttribute(AttributeName="source")]
		public string Source
		{
			get { return mSource; }
			set  
			{
				// Null paths are stored as empty strings, so Source and Target never return null.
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
	}
}
