/*
 * Holds the patch file, target and undo file paths for a patch task, each read from an XML
 * attribute. Every setter turns null into an empty string.
 */
using System;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	/// <summary>
	/// Summary desscription for ApplyPatchTaskData
	/// </summary>
	///
	[Serializable()]
	public class ApplyPatchTaskData
	{
		public ApplyPatchTaskData()
		: this(string.Empty, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Assigns through the properties, so null arguments are normalized the same way as
		/// deserialized values.
		/// </summary>
		public ApplyPatchTaskData(string patchFile, string target, string undoFile)
		{
			PatchFile = patchFile;
			Target = target;
			UndoFile = undoFile;
		}

		[XmlAttribute(AttributeName="patchFile")]
		public string PatchFile
		{
			get
			{
				return mPatchFile;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mPatchFile = value;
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
		[XmlAttribute(AttributeName="undoFile")]
		public string UndoFile
		{
			get
			{
				return mUndoFile;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mUndoFile = value;
			}
		}

		string mPatchFile;
		string mTarget;
		string mUndoFile;
	}
}
