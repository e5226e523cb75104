/*
 * Checks that files below a base path have their expected MD5 hashes, and stops the update with a
 * TaskException at the first mismatch. Execute expands the base path and each file name with
 * ReplaceVariables. It then hashes the files in the order of FileHashValidationTaskData.Files and
 * compares the hex text with the stored hash. FileHashEntry, its typed collection and the task
 * data class form the XML-serialized input that the TaskData attribute ties to the task.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using com.ixveLor.ApplicationUpdate.Utility;
using System.Security.Cryptography;


namespace com.ixveLor.ApplicationUpdate.Tasks
{   
	/// <summary>
	/// Validates the hashes of a set of files below a base path.
	/// </summary>
	[TaskData(typeof(FileHashValidationTaskData))]
	public class FileHashValidationTask : TaskProcessorBase
	{
		#region Override TaskProcessorBase methods

		public override void Execute()
		{
			// TaskData is null until the task has been initialized, and Execute refuses to run
			// before that.
			if(TaskData == null)
				throw ExceptionBuilder.TaskInitializeNotCalled();

			FileHashValidationTaskData curTaskData = (FileHashValidationTaskData)TaskData;			
			string basePath = FileUtility.AppendDirectorySeparator(ReplaceVariables(curTaskData.BasePath));

			// One provider instance is reused for every file.
			MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();

			// An empty Files list passes without opening any file.
			foreach(FileHashEntry curEntry in curTaskData.Files)
			{
				try
				{
					// Path.Combine returns the file name alone when it is rooted, so an absolute
					// entry ignores the base path. FileShare.ReadWrite lets the file be read while
					// other handles have it open for writing.
					using(FileStream curFile = new FileStream(Path.Combine(basePath, ReplaceVariables(curEntry.FileName)), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						// BitConverter gives uppercase hex pairs joined by dashes; for example,
						// bytes 0x0A and 0xFF give "0A-FF", which becomes "0AFF". The comparison
						// below is ordinal, so stored hashes must be uppercase hex without
						// separators.
						string curHash = BitConverter.ToString(md5Provider.ComputeHash(curFile)).Replace("-", String.Empty);

                        // The first mismatch throws, so entries after it are not checked.
                        if (curHash != curEntry.FileHash)
							throw new TaskException(string.Format("File hashes for {0} not identical", curEntry.FileName));
					}
				}
				catch(IOException)
				{
					throw;
				}
			}
		}

		#endregion
	}

	[Serializable]
	public class FileHashEntry
	{
		/// <summary>
		/// Both fields start empty and the setters turn null into an empty string, so neither
		/// property returns null.
		/// </summary>
		private string mFileName = string.Empty;
		private string mFileHash = string.Empty;


		#region Constructors

		public FileHashEntry() {}

		public FileHashEntry(string fileName, string fileHash)
		{
			this.FileName = fileName;
			this.FileHash = fileHash;			
		}

		#endregion


		#region Properites

		/// <summary>
		/// Serialized as the name attribute of a File element, and the hash as its hash attribute.
		/// </summary>
		[XmlAttribute(AttributeName="name")]
		public string FileName
		{
			get { return mFileName; }
			set
			{
				if(value == null)
					value = string.Empty;

				mFileName = value;
			}
		}

        [XmlAttribute(AttributeName = "hash")]
		public string FileHash
		{
			get { return mFileHash; }
			set
			{
				if(value == null)
					value = string.Empty;

				mFileHash = value;
			}
		}

		#endregion
	}

	[Serializable]
	public class FileHashEntryCollection : System.Collections.CollectionBase
	{
		#region List methods

		public FileHashEntry this[int index]
		{
			get { return (FileHashEntry)this.List[index]; }
			set { this.List[index] = value; }
		}
		
		public int Add(FileHashEntry value)
		{
			return this.List.Add(value);
		}

		public int IndexOf(FileHashEntry value)
		{
			return this.List.IndexOf(value);
		}

		public void Insert(int index, FileHashEntry value)
		{
			this.List.Insert(index, value);
		}

		public void Remove(FileHashEntry value)
		{
			this.List.Remove(value);
		}

		public bool Contains(FileHashEntry value)
		{
			return this.List.Contains(value);
		}
		
		public void CopyTo(FileHashEntry[] array, int index)
		{
			this.List.CopyTo(array, index);
		}

		/// <summary>
		/// Every insert or replace passes through this check, so anything that is not a
		/// FileHashEntry, null included, is rejected with ArgumentException.
		/// </summary>
		protected override void OnValidate(object value)
	    {
	        if (!(value is FileHashEntry)) 
				throw new System.ArgumentException("value must be of type FileHashEntry.");
	    }

		#endregion
	}

	[Serializable]
	public class FileHashValidationTaskData
	{
		private string mBasePath;
		private FileHashEntryCollection mFiles = new FileHashEntryCollection();

		#region Constructors

		public FileHashValidationTaskData()
		{
			// Assigned through the property so the null-to-empty rule applies; the other
			// constructor does the same.
			BasePath = string.Empty;
		}
		
		public FileHashValidationTaskData(string basePath)
		{
			BasePath = basePath;
		}		
		
		#endregion
		
				
		#region Properties

		[XmlAttribute("basePath")]
		public string BasePath
		{
			get { return mBasePath; }
			set 
			{
				if(value == null)
					value = string.Empty;
					
				mBasePath = value;
			}
		}

        /// <summary>
        /// The collection is getter-only. XmlSerializer fills it through Add, producing a Files
        /// element with one File element per entry.
        /// </summary>
        [XmlArray("Files")]
        [XmlArrayItem(ElementName = "File")]
		public FileHashEntryCollection Files
		{
			get { return mFiles; }
		}
							
		#endregion
	}
}
