/*
 * Lets the user mark Applicant 1, Applicant 2 or both with two independent checkboxes, and exposes
 * the state as a bit-flag string through ControlText. Each box change runs a handler that raises
 * the matching Applicant event when the box becomes checked and then raises the control's
 * Validated event. The mUpdating flag lets the ControlText setter change both boxes silently and
 * then run both handlers once the final state is in place. Focus changes on either box are
 * forwarded as the control's own GotFocus and LostFocus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for App1OrApp2Checkboxes.
	/// </summary>
	public class App1OrApp2Checkboxes : System.Windows.Forms.UserControl, ITextControl
	{
		private ErrorProvider errorProvider;
		private System.Windows.Forms.CheckBox cbApp1;
		private System.Windows.Forms.CheckBox cbApp2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public delegate void Clicked();
		public event Clicked Applicant1Clicked;
		public event Clicked Applicant2Clicked;

		private enum selectedValues
		{
			APP1 = 1,
			APP2 = 2,
		}
        /// <summary>
        /// While true, both CheckedChanged handlers return at once; only the ControlText setter
        /// sets it.
        /// </summary>
        private bool mUpdating = false;

		public App1OrApp2Checkboxes()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			cbApp1.Checked = false;
			cbApp2.Checked = false;
            // Forwards focus on either inner box, so listeners on this user control see it gain
            // and lose focus.
            cbApp1.GotFocus += new EventHandler((sender, args) => OnGotFocus(args));
            cbApp2.GotFocus += new EventHandler((sender, args) => OnGotFocus(args));
            cbApp1.LostFocus += new EventHandler((sender, args) => OnLostFocus(args));
            cbApp2.LostFocus += new EventHandler((sender, args) => OnLostFocus(args));
		}

		/// <summary>
		/// Unlike the ControlText setter, this is not wrapped in mUpdating, so each box that
		/// actually changes raises Validated.
		/// </summary>
		public void Clear()
		{
			cbApp1.Checked = false;
			cbApp2.Checked = false;
	    }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.cbApp1 = new System.Windows.Forms.CheckBox();
			this.cbApp2 = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// cbApp1
			// 
			this.cbApp1.Location = new System.Drawing.Point(6, 2);
			this.cbApp1.Name = "cbApp1";
			this.cbApp1.Size = new System.Drawing.Size(88, 16);
			this.cbApp1.TabIndex = 4;
			this.cbApp1.Text = "Applicant 1";
			this.cbApp1.CheckedChanged += new System.EventHandler(this.cbApp1_CheckedChanged);
			// 
			// cbApp2
			// 
			this.cbApp2.Location = new System.Drawing.Point(86, 2);
			this.cbApp2.Name = "cbApp2";
			this.cbApp2.Size = new System.Drawing.Size(88, 16);
			this.cbApp2.TabIndex = 5;
			this.cbApp2.Text = "Applicant 2";
			this.cbApp2.CheckedChanged += new System.EventHandler(this.cbApp2_CheckedChanged);
			// 
			// App1OrApp2Checkboxes
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.cbApp2);
			this.Controls.Add(this.cbApp1);
			this.Name = "App1OrApp2Checkboxes";
			this.Size = new System.Drawing.Size(184, 20);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsValid()
		{
			if(this.Applicant1Checked | this.Applicant2Checked)
				return true;
			else
				return false;
		}

		public void ToggleFieldEnabling(int fieldID, bool enabled)
		{
			// Field 1 is Applicant 1 and field 2 is Applicant 2; any other id is ignored.
			switch(fieldID)
			{
				case 1:
					cbApp1.Enabled = enabled;
					break;
				case 2:
					cbApp2.Enabled = enabled;
					break;
			}	
		}

		// * ----------------------------------------------
		// * EVENT HANDLERS ------------------------------
		// * ----------------------------------------------
		private void cbApp1_CheckedChanged(object sender, System.EventArgs e)
		{
            if (mUpdating) return;

			// Unticking raises no Applicant event but still reaches OnValidated, which fires this
			// control's Validated event.
			if(((CheckBox)sender).Checked)
			{
				if(Applicant1Clicked != null)
				{
					Applicant1Clicked();
				}
			}

			this.OnValidated(EventArgs.Empty);
		}
		private void cbApp2_CheckedChanged(object sender, System.EventArgs e)
		{
            if (mUpdating) return;

			if(((CheckBox)sender).Checked)
			{
				if(Applicant2Clicked != null)
				{
					Applicant2Clicked();
				}
			}
			this.OnValidated(EventArgs.Empty);
		}



		// * ----------------------------------------------
		// * PROPERTIES ------------------------------
		// * ----------------------------------------------
		public bool Applicant1Checked
		{
			get
			{
				return cbApp1.Checked;
			}
			set
			{
				cbApp1.Checked = value;
			}
		}
		public bool Applicant2Checked
		{
			get
			{
				return cbApp2.Checked;
			}
			set
			{
				cbApp2.Checked = value;
			}
		}

		#region ITextControl Members
		public string ControlText
		{
			get
			{
				// Applicant 1 is bit 1 and Applicant 2 is bit 2: none gives "0", only Applicant 1
				// gives "1", only Applicant 2 gives "2", and both give "3".
				int iControl = 0;
				if (cbApp1.Checked && !cbApp2.Checked)
				{
					iControl = (int)selectedValues.APP1;
				}
				else if (!cbApp1.Checked && cbApp2.Checked)
				{
					iControl = (int)selectedValues.APP2;
				}
				else if (cbApp1.Checked && cbApp2.Checked)
				{
					iControl = 3;
				}
				else
				{
					iControl = 0;
				}
				return iControl.ToString();
			}
			set
			{
                // Setting the text already shown does nothing and fires no events; with nothing
                // checked, "0" is a no-op but "" is not, because the text reads "0".
                if (this.ControlText != value)
                {
                    mUpdating = true;
                    try
                    {
                        int intState = 0;
                        if (value.Length > 0)
                            intState = int.Parse(value);

                        // Each bit is tested on its own: "3" checks both boxes, "2" clears
                        // Applicant 1 and checks Applicant 2, and "4" clears both; non-numeric
                        // text makes int.Parse throw, and finally still resets mUpdating.
                        if ((intState & (int)selectedValues.APP1) > 0)
                        {
                            cbApp1.Checked = true;
                        }
                        else
                        {
                            cbApp1.Checked = false;
                        }

                        if ((intState & (int)selectedValues.APP2) > 0)
                        {
                            cbApp2.Checked = true;
                        }
                        else
                        {
                            cbApp2.Checked = false;
                        }                    
                    }
                    finally
                    {
                        mUpdating = false;
                    }

                    // With mUpdating cleared, each handler runs once against the final state, so
                    // Validated is raised twice and each checked box raises its Applicant event.
                    cbApp2_CheckedChanged(cbApp2, EventArgs.Empty);
                    cbApp1_CheckedChanged(cbApp1, EventArgs.Empty);
                }
			}
		}
		public bool DisplayOnly
		{
			set
			{
				this.cbApp2.Enabled = !value;
				this.cbApp1.Enabled = !value;
			}
		}
		#endregion

		#region ERROR PROVIDERS
		public void SetErrorHandler(ErrorProvider errorProvider, 
			ErrorProvider mandatoryProvider, 
			bool valid, bool mandatory, string message)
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

		#region TAB INDEX 10xx
		// * ----------------------------------------------
		// * 1001 - 1099
		// * ----------------------------------------------
		public int SetTabIndex(int tabIndex)
		{
			// Numbers the control, cbApp1 and cbApp2 consecutively and returns the next free
			// index.
			this.TabIndex = tabIndex++;
			cbApp1.TabIndex = tabIndex++;
			cbApp2.TabIndex = tabIndex++;
			return tabIndex;
		}
		#endregion
	}
}
