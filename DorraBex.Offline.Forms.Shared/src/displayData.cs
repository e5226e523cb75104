/*
 * Holds an immutable pair: the text shown to the user and the value stored behind it. ToString
 * returns the shown text, so list controls that render items with ToString display DisplayText
 * while the code reads ValueText.
 */
using System;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for displayData.
	/// </summary>
	public class displayData
	{
		private string _displayText;
		private string _valueText;

		public displayData(string displayText, string valueText)
		{
			_displayText = displayText;
			_valueText = valueText;
		}

		#region Public Properties
		[Obsolete("Don't use this method - use DisplayText")]
		public string displayText
		{
			get
			{
				return _displayText;
			}
		}

		[Obsolete("Don't use this method - use ValueText")]
		public string valueText
		{
			get
			{
				return _valueText;
			}
		}

		public string DisplayText{get{return _displayText;}}
		public string ValueText{get{return _valueText;}}
		#endregion

		public override string ToString()
		{
			return _displayText;
		}

	}
}
