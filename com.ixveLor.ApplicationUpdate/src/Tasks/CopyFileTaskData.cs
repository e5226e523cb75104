/*
 * Holds the source and target paths for a file copy and whether an existing target may be
 * overwritten. The string setters, which the constructors also use, turn null into an empty
 * string.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary description for CopyFileTaskData.
	/// </summary>
	[Serializable()]
	public class CopyFileTaskData
	{
		public CopyFileTaskData()
		: this(string.Empty, string.Empty)
		{
		}

		public CopyFileTaskData(string source, string target)
		: this(source, target, false)
		{
		}

		public CopyFileTaskData(string source, string target, bool allowOverwrite)
		{
			Source = source;
			Target = target;
			mAllowOverwrite = allowOverwrite;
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

		/// <summary>
		/// DefaultValue(false) leaves the attribute out when it is false, and an absent attribute
		/// keeps the constructor's false. File.Copy then throws if the target already exists.
		/// </summary>
		[XmlAttribute(AttributeName="allowOverwrite")]
		[DefaultValue(false)]
		public bool AllowOverwrite
		{
			get
			{
				return mAllowOverwrite;
			}
			set
			{
				mAllowOverwrite = value;
			}
		}

		string mSource;
		string mTarget;
		bool mAllowOverwrite;
	}
}
