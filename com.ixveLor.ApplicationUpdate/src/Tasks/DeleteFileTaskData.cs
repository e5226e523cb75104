/*
 * Holds the file to delete and whether its absence is an error. A null name becomes an empty
 * string in both the constructor and the setter.
 */
using System;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for DeleteFileTaskData
	/// </summary>
	///
	[Serializable()]
	public class DeleteFileTaskData
	{
		/// <summary>
		/// FileMustExist defaults to true, and a deserialized task keeps that value when the
		/// fileMustExist attribute is absent.
		/// </summary>
		public DeleteFileTaskData()
			: this(string.Empty, true)
		{
		}

		public DeleteFileTaskData(string fileName, bool fileMustExist)
		{
			if ( fileName == null )
			{
				fileName = string.Empty;
			}

			mFileName = fileName;
			mFileMustExist = fileMustExist;
		}

		[XmlAttribute(AttributeName="fileName")]
		public string FileName
		{
			get
			{
				return mFileName;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mFileName = value;
			}
		}

		[XmlAttribute("fileMustExist")]
		public bool FileMustExist
		{
			get
			{
				return mFileMustExist;
			}
			set
			{
				mFileMustExist = value;
			}
		}

		string mFileName;
		bool mFileMustExist;
	}
}
