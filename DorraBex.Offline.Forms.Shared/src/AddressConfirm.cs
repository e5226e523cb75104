/*
 * A user control that shows one address, as its description and display text, and lets the user
 * choose OK or Cancel with two radio buttons. Setting Address stores it and refills the labels.
 * Each radio handler raises Changed only for the button that became checked, so a switch raises it
 * once and not twice. ControlText reads the buttons back as an AddresConfirmed value. OK starts
 * checked, so ControlText reads OK before any click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class AddressConfirm : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.RadioButton rdoCancel;
		private System.Windows.Forms.RadioButton rdoOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblClickOkToConfirm;
		private QASAddress m_address;
		public event EventHandler Changed;

		public AddressConfirm()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void Initialise()
		{
			// With a null address the labels keep whatever text they last had.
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
				// Initialise runs on every set, so the labels update at once.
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.rdoCancel = new System.Windows.Forms.RadioButton();
			this.rdoOK = new System.Windows.Forms.RadioButton();
			this.lblClickOkToConfirm = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 28);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(368, 16);
			this.lblTitle.TabIndex = 0;
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(4, 48);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(364, 32);
			this.lblAddress.TabIndex = 1;
			// 
			// rdoCancel
			// 
			this.rdoCancel.Location = new System.Drawing.Point(196, 84);
			this.rdoCancel.Name = "rdoCancel";
			this.rdoCancel.Size = new System.Drawing.Size(104, 24);
			this.rdoCancel.TabIndex = 3;
			this.rdoCancel.Text = "Cancel";
			this.rdoCancel.CheckedChanged += new System.EventHandler(this.rdoCancel_CheckedChanged);
			// 
			// rdoOK
			// 
			this.rdoOK.Checked = true;
			this.rdoOK.Location = new System.Drawing.Point(76, 84);
			this.rdoOK.Name = "rdoOK";
			this.rdoOK.Size = new System.Drawing.Size(104, 24);
			this.rdoOK.TabIndex = 4;
			this.rdoOK.TabStop = true;
			this.rdoOK.Text = "OK";
			this.rdoOK.CheckedChanged += new System.EventHandler(this.rdoOK_CheckedChanged);
			// 
			// lblClickOkToConfirm
			// 
			this.lblClickOkToConfirm.Location = new System.Drawing.Point(-8, 4);
			this.lblClickOkToConfirm.Name = "lblClickOkToConfirm";
			this.lblClickOkToConfirm.Size = new System.Drawing.Size(384, 20);
			this.lblClickOkToConfirm.TabIndex = 615;
			this.lblClickOkToConfirm.Text = "Click \'OK\' to confirm and \'Cancel\' to use the address originally entered";
			this.lblClickOkToConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AddressConfirm
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblClickOkToConfirm);
			this.Controls.Add(this.rdoOK);
			this.Controls.Add(this.rdoCancel);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblTitle);
			this.Name = "AddressConfirm";
			this.Size = new System.Drawing.Size(368, 108);
			this.ResumeLayout(false);

		}
		#endregion

		private void rdoCancel_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching buttons fires CheckedChanged on both; this guard drops the one being
			// unchecked.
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
				// Cancel is tested first, so it wins if both read as checked; NotSet comes back
				// only when neither is.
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
