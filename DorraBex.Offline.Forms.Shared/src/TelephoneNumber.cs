/*
 * Edits a phone number in two boxes, limited by default to 10 and 8 characters, and exchanges it
 * through ControlText as the two parts joined by a dash. KeyHandler filters the keystrokes, and
 * filling the first box moves focus to the second. SetMaxLength lets configuration replace both
 * limits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Forms.Shared
{
	public class TelephoneNumber : System.Windows.Forms.UserControl, ITextControl, ISetMaxLength
    {
		public TextBox tbPartOne;
		public TextBox tbPartTwo;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TelephoneNumber()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.tbPartOne = new System.Windows.Forms.TextBox();
			this.tbPartTwo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbPartOne
			// 
			this.tbPartOne.Location = new System.Drawing.Point(0,0);
			this.tbPartOne.MaxLength = 10;
			this.tbPartOne.Name = "tbPartOne";
			this.tbPartOne.Size = new System.Drawing.Size(100, 20);
			this.tbPartOne.TabIndex = 0;
			this.tbPartOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartOne_KeyPress);
			this.tbPartOne.TextChanged += new System.EventHandler(this.tbPartOne_TextChanged);
			// 
			// tbPartTwo
			// 
			this.tbPartTwo.Location = new System.Drawing.Point(102,0);
			this.tbPartTwo.MaxLength = 8;
			this.tbPartTwo.Name = "tbPartTwo";
			this.tbPartTwo.Size = new System.Drawing.Size(90, 20);
			this.tbPartTwo.TabIndex = 1;
			this.tbPartTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartTwo_KeyPress);
			this.tbPartTwo.TextChanged += new System.EventHandler(this.tbPartTwo_TextChanged);
			// 
			// TelephoneNumber
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbPartTwo);
			this.Controls.Add(this.tbPartOne);
			this.Name = "TelephoneNumber";
			this.Size = new System.Drawing.Size(192, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void Clear()
		{
			tbPartOne.Text="";
			tbPartTwo.Text="";
		}

		public string GetPhoneNumber()
		{
			// Unlike ControlText, this joins the parts with a space and always includes it, so two
			// empty boxes give a single space.
			return tbPartOne.Text + " " + tbPartTwo.Text;
		}

		private void tbPartOne_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress runs before the character is inserted. Focus moves when KeyHandler accepts
			// a key while the first box already holds 10 characters. The test uses 10 whatever
			// limit SetMaxLength has set.
			if (KeyHandler.HandlePhoneNumberKeyPress(sender, e) && tbPartOne.Text.Length == 10)
				tbPartTwo.Focus();

		}

		private void tbPartTwo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			KeyHandler.HandlePhoneNumberKeyPress(sender, e);

		}

		private void tbPartOne_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("",false,true,sender,e);
		}

		private void tbPartTwo_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("",false,true,sender,e);
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				string text = tbPartOne.Text + "-" + tbPartTwo.Text;

				if (text == "-")
				{
					text = string.Empty;
				}

				return text;
			}
			set
			{
				string partOne = "";
				string partTwo = "";

				string delimiter = "-";
				char[] splitter = delimiter.ToCharArray();

				string[] parts = null;
				// Splits into at most two parts. "01234-567890" gives 01234 and 567890. Any
				// further dash stays in the second part, and a value with no dash fills only the
				// first box.
				parts = value.Split(splitter,2);

				int count = parts.Length;

				if (count > 0)
				{
					partOne = parts[0];
				}

				if (count > 1)
				{
					partTwo = parts[1];
				}

				tbPartOne.Text = partOne;
				tbPartTwo.Text = partTwo;
			}
		}

		public bool DisplayOnly
		{
			set
			{
				tbPartOne.Enabled = !value;
				tbPartTwo.Enabled = !value;
			}
		}

	    public void SetErrorHandler (System.Windows.Forms.ErrorProvider errorProvider,System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
        {
			
				if (valid)
				{
					errorProvider.SetError(this,"");
					mandatoryProvider.SetError(this,mandatory ? message : "") ;
				}
				else
				{
					errorProvider.SetError(this,message);
					mandatoryProvider.SetError(this,"");
				}

		}

	  
        public int SetTabIndex(int tabIndex)
		{
			// Returns the next free index after numbering the control and its two boxes. For
			// example, 5 gives the control 5 and the boxes 6 and 7, and 8 is returned.
			this.TabIndex=tabIndex++;

			this.tbPartOne.TabIndex=tabIndex++;
			this.tbPartTwo.TabIndex=tabIndex++;
			return tabIndex;
		}

        #endregion

        #region ISetMaxLength Members

        public void SetMaxLength(int[] length)
        {
            // Configuration must supply exactly two lengths, first box then second. Any other
            // count throws before either box is changed.
            if (length.Length != 2)
                throw new ArgumentOutOfRangeException("Telephone max_length must be x,y in config xml");

            tbPartOne.MaxLength = length[0];
            tbPartTwo.MaxLength = length[1];
            return;
        }

        #endregion

	}
}
