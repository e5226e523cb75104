/*
 * Presents two radio buttons, Confirmed and Projected, as one field whose value is exchanged
 * through ControlText as "1", "2" or empty for neither. Checking a button raises that button's
 * event. Validating the control with neither button checked raises NothingClicked. Both buttons
 * start unchecked after construction and after Clear.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class RentalIncomeStatus : System.Windows.Forms.UserControl, DorraBex.Offline.Forms.Shared.IRadioControl, ITextControl
	{
		public delegate void Clicked ();
		public event DorraBex.Offline.Forms.Shared.Clicked NothingClicked;
		public event RentalIncomeStatus.Clicked ConfirmedClicked;
		public event RentalIncomeStatus.Clicked ProjectedClicked;

		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.RadioButton rdoProjected;
		private System.Windows.Forms.RadioButton rdoConfirmed;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RentalIncomeStatus()
		{
			InitializeComponent();

			rdoConfirmed.Checked = false;
			rdoProjected.Checked = false;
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
			this.rdoProjected = new System.Windows.Forms.RadioButton();
			this.rdoConfirmed = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// rdoProjected
			// 
			this.rdoProjected.Location = new System.Drawing.Point(82, 0);
			this.rdoProjected.Name = "rdoProjected";
			this.rdoProjected.Size = new System.Drawing.Size(76, 24);
			this.rdoProjected.TabIndex = 1;
			this.rdoProjected.Text = "Projected";
			this.rdoProjected.CheckedChanged += new System.EventHandler(this.rdoProjected_CheckedChanged);
			// 
			// rdoConfirmed
			// 
			this.rdoConfirmed.Location = new System.Drawing.Point(0, 0);
			this.rdoConfirmed.Name = "rdoConfirmed";
			this.rdoConfirmed.Size = new System.Drawing.Size(80, 24);
			this.rdoConfirmed.TabIndex = 0;
			this.rdoConfirmed.Text = "Confirmed";
			this.rdoConfirmed.CheckedChanged += new System.EventHandler(this.rdoConfirmed_CheckedChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// RentalIncomeStatus
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rdoProjected);
			this.Controls.Add(this.rdoConfirmed);
			this.Name = "RadioOption";
			this.Size = new System.Drawing.Size(162, 24);
			this.Validated += new System.EventHandler(this.RentalIncomeStatus_Validated);
			this.ResumeLayout(false);

		}
		#endregion

		public void Clear()
		{
			rdoConfirmed.Checked = false;
			rdoProjected.Checked = false;
		}
		
		public bool ProjectChecked
		{
			get { return rdoProjected.Checked; }
			set { rdoProjected.Checked = value; }
		}

		public bool ConfirmedChecked
		{
			get { return rdoConfirmed.Checked; }
			set { rdoConfirmed.Checked = value; }
		}

		/// <summary>
		/// CheckedChanged fires when a button is turned off as well as on. The Checked test limits
		/// the event to the button that became selected, so switching from Projected to Confirmed
		/// raises only ConfirmedClicked.
		/// </summary>
		private void rdoConfirmed_CheckedChanged(object sender, System.EventArgs e)
		{
			// If the selected application type changed, then fire off the event to let anyone who's interested know...
			if( ConfirmedClicked != null && ((RadioButton)sender).Checked )
				ConfirmedClicked();
		}

        private void rdoProjected_CheckedChanged(object sender, System.EventArgs e)
		{
			// If the selected application type changed, then fire off the event to let anyone who's interested know...
			if( ProjectedClicked != null && ((RadioButton)sender).Checked )
				ProjectedClicked();
		}

		private void RentalIncomeStatus_Validated(object sender, System.EventArgs e)
		{
			// Runs after the control validates. It fires only when no option is chosen and a
			// handler is attached, so a form can flag the missing answer.
			if((!rdoProjected.Checked &&
				!rdoConfirmed.Checked) &&
				NothingClicked != null)
				NothingClicked();
		}

		#region  ITextControl Members

		public string ControlText
		{
			get
			{
				if (rdoConfirmed.Checked || rdoProjected.Checked)
				{
					return rdoConfirmed.Checked ? "1" : "2";
				}
				return string.Empty;
			}
			set
			{
				// Any value other than "1" or "2", including empty, clears both buttons. When a
				// button's state changes here, its CheckedChanged handler runs, so setting "1"
				// raises ConfirmedClicked just as a click would.
				if (value == "1")
				{
					this.rdoConfirmed.Checked = true;
					this.rdoProjected.Checked = false;
				}
				else if (value == "2")
				{
					this.rdoConfirmed.Checked = false;
					this.rdoProjected.Checked = true;
				}
				else
				{
					this.rdoConfirmed.Checked = false;
					this.rdoProjected.Checked = false;
				}
			}
		}

		public bool DisplayOnly
		{
			set
			{
				this.rdoConfirmed.Enabled = !value;
				this.rdoProjected.Enabled = !value;
			}
		}

		/// <summary>
		/// Numbers the control and then its buttons, Projected before Confirmed, and returns the
		/// next free index. Starting at 10, the control gets 10, Projected 11 and Confirmed 12, and
		/// 13 is returned.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			this.TabIndex = tabIndex++;
			this.rdoProjected.TabIndex = tabIndex++;
			this.rdoConfirmed.TabIndex = tabIndex++;
			return tabIndex;
		}
		#endregion

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}
	}
}
