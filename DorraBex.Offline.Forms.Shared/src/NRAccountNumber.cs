/*
 * Two upper-casing text boxes hold an account number as a first part of up to six characters and a
 * second part of up to five. Key presses in each box are checked through
 * KeyHandler.HandleKeyPressMask with that box's mask, and typing the sixth character of the first
 * box moves focus to the second. ControlText joins and splits the parts around a hyphen, while
 * Value joins them with nothing between. ReadOnly, DisplayOnly, Clear and SetTabIndex act on both
 * boxes together.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for NRAccountNumber.
	/// </summary>
    public class NRAccountNumber : System.Windows.Forms.UserControl, ITextControl
    {
		public DorraBex.Offline.Forms.Shared.TextBoxNoPaste tbPartOne;
		public DorraBex.Offline.Forms.Shared.TextBoxNoPaste tbPartTwo;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NRAccountNumber()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Upper casing turns typed lowercase letters into capitals, so both parts hold
			// capitals.
			tbPartOne.CharacterCasing = CharacterCasing.Upper;
			tbPartTwo.CharacterCasing = CharacterCasing.Upper;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbPartOne = new DorraBex.Offline.Forms.Shared.TextBoxNoPaste();
			this.tbPartTwo = new DorraBex.Offline.Forms.Shared.TextBoxNoPaste();
			this.SuspendLayout();
			// 
			// tbPartOne
			// 
			this.tbPartOne.Location = new System.Drawing.Point(0, 0);
			this.tbPartOne.MaxLength = 6;
			this.tbPartOne.Name = "tbPartOne";
			this.tbPartOne.Size = new System.Drawing.Size(49, 20);
			this.tbPartOne.TabIndex = 0;
			this.tbPartOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartOne_KeyPress);
			// 
			// tbPartTwo
			// 
			this.tbPartTwo.Location = new System.Drawing.Point(53, 0);
			this.tbPartTwo.MaxLength = 5;
			this.tbPartTwo.Name = "tbPartTwo";
			this.tbPartTwo.Size = new System.Drawing.Size(42, 20);
			this.tbPartTwo.TabIndex = 1;
			this.tbPartTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartTwo_KeyPress);
			// 
			// NRAccountNumber
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbPartTwo);
			this.Controls.Add(this.tbPartOne);
			this.Name = "NRAccountNumber";
			this.Size = new System.Drawing.Size(95, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void Clear()
		{
			this.tbPartOne.Text = "";
			this.tbPartTwo.Text = "";
		}

		public string Value
		{
			get { return tbPartOne.Text + tbPartTwo.Text; }
		}

        /// <summary>
        /// Backing field for ReadOnly; it keeps the last value set, which the setter also pushes
        /// into both boxes.
        /// </summary>
        bool readOnly;

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;

                tbPartOne.ReadOnly = value;
                tbPartTwo.ReadOnly = value;
            }
        }


		private void tbPartOne_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// One character longer than the second box's mask, in step with MaxLength 6 against 5.
			string mask = "99999C";
			bool validKaChar;

			// A false result marks the key as rejected, and the key is then swallowed by setting
			// Handled.
			validKaChar = KeyHandler.HandleKeyPressMask(mask, true, sender, e);
			if (validKaChar)
			{
				// KeyPress runs before the key reaches Text, so a length of 5 means this key is
				// the sixth and last allowed character. Backspace (char 8) is excluded so that
				// deleting does not jump to the second box.
				if (tbPartOne.Text.Length == 5 && e.KeyChar != System.Convert.ToChar(8))
				{
					tbPartTwo.Focus();
				}
				else
				{
					return;
				}
			}
			else
			{
                e.Handled = true;
			}
		}

		private void tbPartTwo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string mask = "99999";
			if(!KeyHandler.HandleKeyPressMask(mask, true, sender, e))
			{
				e.Handled = true;
			}
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				string returnString;
				// Parts "AB123" and "45" give "AB123-45". With both parts empty only the hyphen
				// remains, and that is turned back into an empty string.
				returnString = tbPartOne.Text + "-" + tbPartTwo.Text;
				if(returnString == "-")
				{
					returnString = "";
				}
				return returnString;
			}
			set
			{
				string value1 = "";
				string value2 = "";

				string sBreakChar = "-";
				char[] cBreakChar = sBreakChar.ToCharArray();
				string[] sStrSplit = null;

				// The limit of 2 splits only at the first hyphen, so "AB-12-3" gives "AB" and
				// "12-3". Text with no hyphen goes wholly into the first box and clears the
				// second.
				sStrSplit= value.Split(cBreakChar, 2);

				int splitCount = sStrSplit.Length;

				if(splitCount > 0)
					value1 = sStrSplit[0];

				if(splitCount > 1)
					value2 = sStrSplit[1];

				tbPartOne.Text = value1;
				tbPartTwo.Text = value2;
			}

		}

		/// <summary>
		/// Disables the boxes rather than setting ReadOnly, and leaves the readOnly field
		/// unchanged.
		/// </summary>
		public bool DisplayOnly
		{
			set
			{
				tbPartOne.Enabled = !value;
				tbPartTwo.Enabled = !value;
			}
		}
		#endregion

		#region IError Members

		public void SetErrorHandler(System.Windows.Forms.ErrorProvider errorProvider, System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string errorMessage)
		{
		}

		#endregion
		/// <summary>
		/// Starting at 10, the control gets 10, the first box 11 and the second 12, and 13 is
		/// returned as the next free index.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			this.TabIndex = tabIndex++;
			tbPartOne.TabIndex = tabIndex++;
			tbPartTwo.TabIndex = tabIndex++;
			return (tabIndex);
		}

	}
}
