/*
 * Holds the folder to delete and whether its absence is an error. A null folder becomes an empty
 * string in both the constructor and the setter.
 */
using System;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for DeleteFolderTaskData
	/// </summary>
	///
	[Serializable()]
	public class DeleteFolderTaskData
	{
		/// <summary>
		/// FolderMustExist defaults to true, and a deserialized task keeps that value when the
		/// folderMustExist attribute is absent, so a missing folder then fails the task.
		/// </summary>
		public DeleteFolderTaskData()
			:this(string.Empty, true)
		{
		}

		public DeleteFolderTaskData(string folder, bool folderMustExist)
		{
			if ( folder == null )
			{
				folder = string.Empty;
			}

			mFolder = folder;
			mFolderMustExist = folderMustExist;
		}

		[XmlAttribute(AttributeName="folder")]
		public string Folder
		{
			get
			{
				return mFolder;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mFolder = value;
			}
		}

		[XmlAttribute("folderMustExist")]
		public bool FolderMustExist
		{
			get
			{
				return mFolderMustExist;
			}
			set
			{
				mFolderMustExist = value;
			}
		}

		string mFolder;
		bool mFolderMustExist;
	}
}
