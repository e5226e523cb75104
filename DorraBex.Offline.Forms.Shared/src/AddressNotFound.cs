/*
 * A user control that tells the user an address was not found, shows its description and display
 * text, and offers OK or Cancel radio buttons. The Address setter stores the address and fills the
 * title and address labels. Changed is raised only from the handler of the button that became
 * checked, so each switch raises it once. ControlText turns the checked button into an
 * AddresConfirmed value, with OK checked by default in the designer code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class AddressNotFound : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblNotFoundInstruct;
		private System.Windows.Forms.Label lblNotFound;
		private System.Windows.Forms.RadioButton rdoOK;
		private System.Windows.Forms.RadioButton rdoCancel;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private QASAddress m_address;
		public event EventHandler Changed;

		public AddressNotFound()
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void Initialise()
		{
			// A null address leaves the labels unchanged and empty on first use.
			if (m_address != null)
			{
				lblTitle.Text = m_address.Description;
				lblAddress.Text = m_address.GetDisplayAddress();
			}
		}

		public QASAddress Address
		{
			get { return m_address; }
			set 
			{ 
				// Labels refresh on every assignment, including the same address again.
				m_address = value; 
				Initialise();
			}
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNotFoundInstruct = new System.Windows.Forms.Label();
			this.lblNotFound = new System.Windows.Forms.Label();
			this.rdoOK = new System.Windows.Forms.RadioButton();
			this.rdoCancel = new System.Windows.Forms.RadioButton();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNotFoundInstruct
			// 
			this.lblNotFoundInstruct.BackColor = System.Drawing.SystemColors.Window;
			this.lblNotFoundInstruct.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNotFoundInstruct.Location = new System.Drawing.Point(0, 24);
			this.lblNotFoundInstruct.Name = "lblNotFoundInstruct";
			this.lblNotFoundInstruct.Size = new System.Drawing.Size(368, 26);
			this.lblNotFoundInstruct.TabIndex = 12;
			this.lblNotFoundInstruct.Text = "Click \'Ok\' to continue with this address or \'Cancel\' to return to the form and input a different address";
			this.lblNotFoundInstruct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNotFound
			// 
			this.lblNotFound.Location = new System.Drawing.Point(0, 0);
			this.lblNotFound.Name = "lblNotFound";
			this.lblNotFound.Size = new System.Drawing.Size(368, 24);
			this.lblNotFound.TabIndex = 11;
			this.lblNotFound.Text = "The following address was not found;";
			this.lblNotFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rdoOK
			// 
			this.rdoOK.Checked = true;
			this.rdoOK.Location = new System.Drawing.Point(76, 130);
			this.rdoOK.Name = "rdoOK";
			this.rdoOK.Size = new System.Drawing.Size(104, 24);
			this.rdoOK.TabIndex = 16;
			this.rdoOK.TabStop = true;
			this.rdoOK.Text = "OK";
			this.rdoOK.CheckedChanged += new System.EventHandler(this.rdoOK_CheckedChanged);
			// 
			// rdoCancel
			// 
			this.rdoCancel.Location = new System.Drawing.Point(196, 130);
			this.rdoCancel.Name = "rdoCancel";
			this.rdoCancel.Size = new System.Drawing.Size(104, 24);
			this.rdoCancel.TabIndex = 15;
			this.rdoCancel.Text = "Cancel";
			this.rdoCancel.CheckedChanged += new System.EventHandler(this.rdoCancel_CheckedChanged);
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(4, 66);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(364, 64);
			this.lblAddress.TabIndex = 14;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 52);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(368, 14);
			this.lblTitle.TabIndex = 13;
			// 
			// AddressNotFound
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rdoOK);
			this.Controls.Add(this.rdoCancel);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblNotFoundInstruct);
			this.Controls.Add(this.lblNotFound);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "AddressNotFound";
			this.Size = new System.Drawing.Size(368, 152);
			this.ResumeLayout(false);

		}
		#endregion

		private void rdoCancel_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires for the button being unchecked; only the newly checked
			// side raises Changed.
			if (rdoCancel.Checked)
			{
				if (Changed != null)
				{
					Changed(this, EventArgs.Empty);
				}
			}		
		}

		private void rdoOK_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoOK.Checked)
			{
				if (Changed != null)
				{
					Changed(this, EventArgs.Empty);
				}
			}
		}

		public AddresConfirmed ControlText
		{
			get
			{
				// Order matters: Cancel is read before OK, and NotSet is the fallback when neither
				// is checked.
				if (rdoCancel.Checked)
				{
					return AddresConfirmed.Cancel;
				}
				else if (rdoOK.Checked)
				{
					return AddresConfirmed.OK;
				}
				else
				{
					return AddresConfirmed.NotSet;
				}
			}
		}
	}
}
