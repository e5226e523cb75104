using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A utility class.
	/// </summary>
	public class Utilities
	{
		/// <summary>
		/// Opens a PDF file using the application associated with it.
		/// </summary>
		/// <param name="fileName">Path of the PDF file.</param>
		public static void OpenPDF(string fileName)
		{
			try
			{
				// The wait cursor is reset only on success. If Process.Start throws, the cursor is
				// left as the wait cursor.
				Cursor.Current = Cursors.WaitCursor;
				DorraBex.Shared.Utilities.FileUtils.ProcessStartFile(fileName);
				Cursor.Current = Cursors.Default;
			}
			catch
			{
				// Any failure, including a missing file or no associated application, is shown to
				// the user and not rethrown.
				BriterioMessageBox.Show(("Error opening PDF document."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens a PDF file using the application associated with it.
		/// </summary>
		/// <param name="fileName">Path of the PDF file.</param>
		public static void OpenPDFDocument(string fileName)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				DorraBex.Shared.Utilities.FileUtils.ProcessStartFile(fileName);
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Unlike OpenPDF, failures reach the caller, wrapped as an IOException that keeps
				// the original as the inner exception.
				throw new IOException(ex.Message, ex);
			}
		}


		/// <summary>
		/// A common method for clearing all controls within a single panel.
		/// </summary>
		/// <param name="p">Panel to use.</param>
		/// <param name="ct">Type of control to clear.</param>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static void ClearPanelControls(Panel p, ControlType ct)
		{
			// Only direct children of the panel are cleared. Controls inside nested containers are
			// left unchanged.
			foreach(Control c in p.Controls)
			{
				// ct is a flag set, so one call can clear several control kinds, for example
				// TextBox | CheckBox.
				if (c is TextBox && ((ct & ControlType.TextBox) != 0))
				{
					(c as TextBox).Text = String.Empty;
				}
				else if (c is CheckBox && ((ct & ControlType.CheckBox) != 0))
				{
					(c as CheckBox).Checked = false;
				}
				else if (c is ComboBox && ((ct & ControlType.ComboBox) != 0))
				{
					(c as ComboBox).SelectedIndex = 0;
				}
				else if (c is DateFields && ((ct & ControlType.DateField) != 0))
				{
					(c as DateFields).Clear();
				}
			}
		}

		/// <summary>
		/// Does the work of setting the selected item on the given combo box.
		/// </summary>
		/// <param name="comboBox">Combo box control to set selected item.</param>
		/// <param name="textToSelect">Text of the item to be set as selected</param>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static void SetSelectedItemOnComboBox(ComboBox comboBox, string textToSelect)
		{
			// The search is skipped when the text already matches, which avoids raising selection
			// change events again.
			if (comboBox.Text != textToSelect)
			{
				for ( int i = 0; i < comboBox.Items.Count; i++ )
				{
					// Items that are not ListItem are skipped. If no item matches, the current
					// selection stays as it is.
					ListItem item = comboBox.Items[i] as ListItem;
					if ( item != null && item.Text == textToSelect )
					{
						comboBox.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Does the work of setting the selected item on the given combo box.
		/// </summary>
		/// <param name="comboBox">Combo box control to set selected item.</param>
		/// <param name="textToSelect">Selected value of the item to be set as selected</param>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static void SetSelectedValueOnComboBox(ComboBox comboBox, string textToSelect)
		{
			// The cast throws if SelectedValue is set to a value that is not a string.
			if (((string)comboBox.SelectedValue) != textToSelect)
			{
				for (int i = 0; i < comboBox.Items.Count; i++)
				{
					ListItem item = comboBox.Items[i] as ListItem;
					if (item != null && item.Value == textToSelect)
					{
						comboBox.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Set the supplied controls text to the supplied text and give it the focus.
		/// </summary>
		/// <param name="control">The control to set the text on.</param>
		/// <param name="text">The text to set into the control.</param>
		public static void SetControlTextAndFocus(Control control, string text)
		{
			if (control is TextBox)
			{
				// Focus is given before the text is set, so focus handlers run before the new
				// value is in place.
				control.Focus();
				control.Text = text;
			}

			if (control is ComboBox)
			{
				control.Focus();
				// iterate through the items collection
				for (int i = 0; i < ((ComboBox)control).Items.Count; i++)
				{
					// recast the item as a displayData type
					displayData d = (displayData) ((ComboBox)control).Items[i];
					// check the itemText or itemValue against the submitted text
					if (d.ValueText == text)
					{
						// the correct value is found so exit loop with no error
						((ComboBox)control).SelectedIndex = i;
						// The first item whose ValueText matches wins. Every item must be a
						// displayData, or the cast throws.
						break;
					}
				}
			}
		}	
		
		/// <summary>
		/// Return the value of the list control
		/// </summary>
		/// <param name="listControl">control hosting the list items, selected value is used.</param>
		/// <returns>the selected value</returns>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static string GetValueFromListControl(ListControl listControl)
		{
			// Returns an empty string for a null control or no selection, never null.
			if (listControl != null && listControl.SelectedValue != null)
			{
				if (listControl.SelectedValue is ListItem)
				{
					return (((ListItem)listControl.SelectedValue).Value);
				}
				else
				{
					return(listControl.SelectedValue.ToString());
				}		
			}
			return String.Empty;
		}
	}
}
