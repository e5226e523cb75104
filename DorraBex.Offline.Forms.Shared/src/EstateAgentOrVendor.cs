/*
 * Provides a two-option radio control for choosing either Estate/Selling Agent or Vendor, exposed
 * through the IRadioControl and ITextControl members. Both buttons sit directly inside this
 * UserControl, so WinForms radio grouping unchecks one when the other is checked.
 * DischargedChecked maps to the Estate/Selling Agent button and CurrentChecked maps to the Vendor
 * button. A form reads and writes the choice as "1", "2" or "" through ControlText. Picking a
 * button raises DischargedSelected or CurrentSelected, and validating the control with nothing
 * picked raises NothingClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DorraBex.Offline.Forms.Shared
{
	// <summary>
	// Summary description for EstateAgentOrVendor.
	// </summary>
	public class EstateAgentOrVendor : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		private System.Windows.Forms.RadioButton rbEstateAgent;
		private System.Windows.Forms.RadioButton rbVendor;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public event Clicked DischargedSelected;
		public event Clicked CurrentSelected;

		/// <summary>
		/// Starts with neither button checked, so IsValid returns false and ControlText returns ""
		/// until the user or the ControlText setter makes a choice.
		/// </summary>
		public EstateAgentOrVendor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbEstateAgent.Checked = false;
			rbVendor.Checked = false;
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
			this.rbVendor = new System.Windows.Forms.RadioButton();
			this.rbEstateAgent = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbVendor
			// 
			this.rbVendor.Location = new System.Drawing.Point(138, 0);
			this.rbVendor.Name = "rbVendor";
			this.rbVendor.Size = new System.Drawing.Size(90, 24);
			this.rbVendor.TabIndex = 1;
			this.rbVendor.Text = "Vendor";
			// 
			// rbEstateAgent
			// 
			this.rbEstateAgent.Location = new System.Drawing.Point(0, 0);
			this.rbEstateAgent.Name = "rbEstateAgent";
			this.rbEstateAgent.Size = new System.Drawing.Size(126, 24);
			this.rbEstateAgent.TabIndex = 0;
			this.rbEstateAgent.Text = "Estate/Selling Agent";
			// 
			// EstateAgentOrVendor
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbVendor);
			this.Controls.Add(this.rbEstateAgent);
			this.Name = "EstateAgentOrVendor";
			this.Size = new System.Drawing.Size(202, 24);
			this.rbVendor.CheckedChanged += new System.EventHandler(this.rbVendor_CheckedChanged);
			this.rbEstateAgent.CheckedChanged += new System.EventHandler(this.rbEstateAgent_CheckedChanged);
			this.Validated += new System.EventHandler(this.EstateAgentOrVendor_Validated);
			this.ResumeLayout(false);
		}
		#endregion

		public void Clear()
		{
			rbEstateAgent.Checked = false;
			rbVendor.Checked = false;
		}

		public bool IsValid()
		{
			if ((DischargedChecked == true) || (CurrentChecked == true))
				return true;

			return false;
		}

		/// <summary>
		/// Setting this true also unchecks Vendor, because both buttons share this control as their
		/// container.
		/// </summary>
		public bool DischargedChecked
		{
			get {return rbEstateAgent.Checked;}
			set {rbEstateAgent.Checked = value;}
		}

		public bool CurrentChecked
		{
			get {return(rbVendor.Checked);}
			set {rbVendor.Checked = value;}
		}

		/// <summary>
		/// CheckedChanged fires for the button being unchecked as well as the one being checked, so
		/// the event is raised only on the change to checked.
		/// </summary>
		private void rbEstateAgent_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbEstateAgent.Checked && (DischargedSelected != null))
				DischargedSelected();
		}

		private void rbVendor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbVendor.Checked && (CurrentSelected != null))
				CurrentSelected();
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				// Gives "1" for Estate/Selling Agent, "2" for Vendor and "" for no choice, the
				// same codes the setter accepts.
				if((DischargedChecked == true) || (CurrentChecked == true))
				{
					if(DischargedChecked == true)
						return("1");
					else
						return("2");
				}
				else
					return("");
			}

			// "" restores the cleared state; "1" selects Estate/Selling Agent and any other value,
			// including null, selects Vendor.
			set
			{
				if (value == "")
				{
					Clear();
					return;
				}
				if (value == "1")
				{
					rbEstateAgent.Checked = true;
					rbVendor.Checked = false;
				}
				else
				{
					rbEstateAgent.Checked = false;
					rbVendor.Checked = true;
				}
			}
		}

		public bool DisplayOnly
		{
			set
			{
				rbEstateAgent.Enabled = !value;
				rbVendor.Enabled = !value;
			}
		}

		/// <summary>
		/// When valid, the message goes to the mandatory provider if the control is mandatory;
		/// when invalid, to the error provider.
		/// </summary>
		public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
		{
			if(valid == true)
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

		/// <summary>
		/// Example: for 5 with this control alone in a GroupBox, the group gets 5, this control 6,
		/// Estate/Selling Agent 7 and Vendor 8, and 9 is returned; without such a parent the
		/// numbering starts at this control and 8 is returned.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			if (this.Parent is GroupBox && this.Parent.Controls.Count == 1)
				this.Parent.TabIndex = tabIndex++;

			this.TabIndex = tabIndex++;				
			rbEstateAgent.TabIndex = tabIndex++;
			rbVendor.TabIndex = tabIndex++;
			return(tabIndex);
		}

		public event Clicked NothingClicked;

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion

		/// <summary>
		/// Fires once the control has passed validation, so listeners learn that the user left it
		/// with no choice made.
		/// </summary>
		private void EstateAgentOrVendor_Validated(object sender, System.EventArgs e)
		{
			if (rbEstateAgent.Checked == false && rbVendor.Checked == false && (NothingClicked != null))
				NothingClicked();
		}
	}
}
