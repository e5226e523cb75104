using System;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for NewLoanOrRemortgage.
	/// </summary>
	public class NewLoanOrRemortgage : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		
		private System.Windows.Forms.RadioButton rbRemortgage;
		private System.Windows.Forms.RadioButton rbNewLoan;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		public event Clicked NewLoanSelected;
		public event Clicked RemortgageSelected;

		public event Clicked NothingSelected;
		public event Clicked NothingClicked;
		
		public NewLoanOrRemortgage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbRemortgage.Checked = false;
			rbNewLoan.Checked = false;

			// The focus is handed to the checked radio button, or to New Loan when neither is
			// checked, so that keyboard users land on a button.
			GotFocus += new EventHandler(OnGotFocus);
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one never hooks GotFocus, so a control built
		/// this way does not forward focus to its buttons.
		/// </summary>
		public NewLoanOrRemortgage(bool newLoan)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			if(newLoan)
			{
				rbNewLoan.Checked = true;
				rbRemortgage.Checked = false;
			}
			else
			{
				rbNewLoan.Checked = false;
				rbRemortgage.Checked = true;
			}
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
			this.rbRemortgage = new System.Windows.Forms.RadioButton();
			this.rbNewLoan = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbRemortgage
			// 
			this.rbRemortgage.Location = new System.Drawing.Point(84, 0);
			this.rbRemortgage.Name = "rbRemortgage";
			this.rbRemortgage.Size = new System.Drawing.Size(84, 24);
			this.rbRemortgage.TabIndex = 1;
			this.rbRemortgage.Text = "Remortgage";
			this.rbRemortgage.CheckedChanged += new System.EventHandler(this.rbRemortgage_CheckedChanged);
			// 
			// rbNewLoan
			// 
			this.rbNewLoan.Location = new System.Drawing.Point(0, 0);
			this.rbNewLoan.Name = "rbNewLoan";
			this.rbNewLoan.Size = new System.Drawing.Size(74, 24);
			this.rbNewLoan.TabIndex = 0;
			this.rbNewLoan.Text = "New Loan";
			this.rbNewLoan.CheckedChanged += new System.EventHandler(this.rbNewLoan_CheckedChanged);
			// 
			// NewLoanOrRemortgage
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbRemortgage);
			this.Controls.Add(this.rbNewLoan);
			this.Name = "NewLoanOrRemortgage";
			this.Size = new System.Drawing.Size(172, 24);
			this.Validated += new System.EventHandler(this.NewLoanOrRemortgage_Validated);
			this.ResumeLayout(false);

		}
		#endregion

		public void Clear()
		{
			rbNewLoan.Checked = false;
			rbRemortgage.Checked = false;
		}
		#region ITextControl members
		public bool IsValid()
		{
			if (NewLoanChecked || RemortgageChecked)
			{
				return (true);
			}
			return (false);
		}
		#endregion
		#region Public Horrible Properties
		/// <summary>
		/// Gets or sets the state of the new-loan radiobutton.
		/// </summary>
		/// Gets: state of radiobutton
		/// Sets: state of new-loan radio button to value
		public bool NewLoanChecked
		{
			get
			{ 
				return (this.rbNewLoan.Checked);
			}
			set
			{
				this.rbNewLoan.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets the state of the remortgage radiobutton.
		/// </summary>
		/// Gets: state of radiobutton
		/// Sets: state of remortgage radio button to value
		public bool RemortgageChecked
		{
			get
			{ 
				return (this.rbRemortgage.Checked);
			}
			set
			{
				this.rbRemortgage.Checked = value;
			}
		}
		#endregion

		private void rbNewLoan_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbNewLoan.Checked == true)
			{
				if(NewLoanSelected != null)
				{
					NewLoanSelected();
				}
			}
			// The event fires only once both buttons are clear, which happens through Clear or the
			// setters. A normal user click always leaves one button checked.
			if(NothingSelected != null && rbNewLoan.Checked == false && rbRemortgage.Checked == false)
			{
				NothingSelected();
			}
		}

		private void rbRemortgage_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbRemortgage.Checked == true)
			{
				if(RemortgageSelected != null)
				{
					RemortgageSelected();
				}
			}
			if(NothingSelected != null && rbNewLoan.Checked == false && rbRemortgage.Checked == false)
			{
				NothingSelected();
			}
		}

		private void OnGotFocus(object sender, EventArgs eventArgs)
		{
			if (rbRemortgage.Checked)
			{
				rbRemortgage.Focus();
			}
			else
			{
				rbNewLoan.Focus();
			}
		}

		#region IText Members

		/// <summary>
		/// The codes are "1" for New Loan, "2" for Remortgage and "" when neither is checked.
		/// </summary>
		public string ControlText
		{
			get
			{
				if (NewLoanChecked || RemortgageChecked)
				{
					return NewLoanChecked? "1" : "2";
				}
				return "";
			}
			set
			{
				// "" restores the empty state; any other value than "1", including null, selects
				// Remortgage.
				if (value == "")
				{
					Clear();
					return;
				}
				if (value == "1")
				{
					rbNewLoan.Checked = true;
					rbRemortgage.Checked = false;
				}
				else
				{
					rbNewLoan.Checked = false;
					rbRemortgage.Checked = true;
				}
			}
		}

		public bool DisplayOnly
		{
			set
			{
				rbNewLoan.Enabled = !value;
				rbRemortgage.Enabled = !value;
			}
		}
		#endregion

		#region IError Members

		/// <summary>
		/// When the control is valid, the message goes to the mandatory provider if the control is
		/// mandatory. When it is invalid, the message goes to the error provider. The provider that
		/// is not used is always cleared.
		/// </summary>
		public void SetErrorHandler(System.Windows.Forms.ErrorProvider errorProvider, System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
		{
			if(valid)
			{
				errorProvider.SetError(this, "");
				mandatoryProvider.SetError(this, mandatory ? message : "");
			}
			else
			{
				errorProvider.SetError(this, message);
				mandatoryProvider.SetError(this, "");
			}
		}
		#endregion
		public int SetTabIndex(int tabIndex)
		{
			// A GroupBox that holds only this control takes the first index, so tab order reaches
			// the group before its contents. Starting from 5, the group gets 5, the control 6, New
			// Loan 7 and Remortgage 8, and 9 is returned.
			if (this.Parent is System.Windows.Forms.GroupBox && this.Parent.Controls.Count == 1)
				this.Parent.TabIndex = tabIndex++;

			this.TabIndex = tabIndex++;
			rbNewLoan.TabIndex = tabIndex++;
			rbRemortgage.TabIndex = tabIndex++;
			return (tabIndex);
		}

        public void setFocus()
        {
        }

        public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}

        private void NewLoanOrRemortgage_Validated(object sender, EventArgs e)
        {
            // Validated runs when focus leaves the control, so NothingClicked reports a user who
            // tabbed past without choosing.
            if (!rbNewLoan.Checked && !rbRemortgage.Checked && (NothingClicked != null))
            {
                NothingClicked();
            }
        }
    }
}
