using System;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared
{
	#region Nested type: Changed

	/// <summary>
	/// Raised with the data node of the changed value.
	/// </summary>
	public delegate void Changed(XmlNode dataNode);

	#endregion

	#region Nested type: Clicked

	public delegate void Clicked();

	#endregion

	#region Nested type: ControlType

	[Flags]
	public enum ControlType
	{
		/// <summary>
		/// The values are not distinct bits: ComboBox (3) equals TextBox | CheckBox, and All (7)
		/// covers all four kinds.
		/// </summary>
		NotSet = 0,
		TextBox = 1,
		CheckBox = 2,
		ComboBox = 3,
		DateField = 4,
		All = 7
	}

	#endregion

	#region Nested type: IRadioControl

	/// <summary>
	/// The visual element that displays and collects the information for a
	/// radio button group. 
	/// </summary>
	public interface IRadioControl : ITextControl
	{
		/// <summary>
		/// Raised when the group is clicked without a choice being made.
		/// </summary>
		event Clicked NothingClicked;

		void setFocus();
		
		void loseFocus();
	}
	


    #endregion



	#region Nested type: ISetMaxLength

	public interface ISetMaxLength
	{
		/// <summary>
		/// Takes an array of lengths, one per part of the control.
		/// </summary>
		void SetMaxLength(int[] length);
	}

	#endregion

	#region Nested type: ITextControl

	/// <summary>
	/// The visual element that displays and collects the information for a single
	/// piece of text.
	/// </summary>
	public interface ITextControl
	{
		string ControlText { get; set; }
		bool DisplayOnly { set; }
		/// <summary>
		/// Returns an int after the index is set.
		/// </summary>
		int SetTabIndex(int tabIndex);
	}

	#endregion
}
