/*
 * Holds the source and target folder paths for a folder copy, each stored as an XML attribute. The
 * setters, which the constructors also use, turn null into an empty string, so neither path is
 * ever null.
 */
using System;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary description for CopyFolderTaskData.
	/// </summary>
	[Serializable()]
	public class CopyFolderTaskData
	{
		public CopyFolderTaskData()
		: this(string.Empty, string.Empty)
		{
		}

		public CopyFolderTaskData(string source, string target)
		{
			Source = source;
			Target = target;
		}

		[XmlAttribute(AttributeName="source")]
		public string Source
		{
			get
			{
				return mSource;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mSource = value;
			}
		}

		[XmlAttribute(AttributeName="target")]
		public string Target
		{
			get
			{
				return mTarget;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mTarget = value;
			}
		}

		string mSource;
		string mTarget;
	}
}
