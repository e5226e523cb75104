/*
 * Builds a reusable WinForms user control that puts a company name box, an address sub-control, a
 * telephone field and an email box inside one group box docked to fill the control. The
 * constructor lays everything out through InitializeComponent. Callers then change the group
 * caption through GroupTitle and reach the embedded address control through AddressControl.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Employment {
	/// <summary>
	/// Summary description for CompanyAddress.
	/// </summary>
	public class CompanyAddress : UserControl {
        #region Private Members

        private DorraBex.Offline.Forms.Shared.AddressWithoutFlatNo address;
        private System.Windows.Forms.Label lblCompanyPhone;
        private System.Windows.Forms.TextBox tbCompanyName;
        private DorraBex.Offline.Forms.Shared.TelephoneNumber telCompanyPhone;
        private System.Windows.Forms.GroupBox gb;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.TextBox tbEmailAddress;

        #region Designer generated code

        private System.ComponentModel.IContainer components;

        #endregion

        #endregion


        #region Constructor

        /// <summary>
		/// Create new Address control
		/// </summary>
		public CompanyAddress() {
			InitializeComponent();
		}

		#endregion


        #region Public properties

        /// <summary>
		/// Title of the 'address' group box
		/// </summary>
		public string GroupTitle {
			// Reads and writes the group box caption directly, so setting it replaces the default
			// "Address" text set during initialisation.
			get { return this.gb.Text; }
			set { this.gb.Text = value; }
		}


		/// <summary>
		/// Access the actual address control within this control
		/// </summary>
		public AddressWithoutFlatNo AddressControl {
			// Returns the same instance created in InitializeComponent, so callers read and change
			// the address fields on that control rather than through this one.
			get { return this.address; }
		}

		#endregion


        #region Designer generated code
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// InitializeComponent never assigns components, so it stays null unless set
				// elsewhere; the check keeps disposal from throwing.
				if( components != null ) {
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
		private void InitializeComponent() {
            this.gb = new System.Windows.Forms.GroupBox();
            this.lblCompanyPhone = new System.Windows.Forms.Label();
            this.telCompanyPhone = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.tbCompanyName = new System.Windows.Forms.TextBox();
            this.address = new DorraBex.Offline.Forms.Shared.AddressWithoutFlatNo();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.tbEmailAddress = new System.Windows.Forms.TextBox();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb
            // 
            this.gb.BackColor = System.Drawing.SystemColors.Window;
            this.gb.Controls.Add(this.lblEmailAddress);
            this.gb.Controls.Add(this.tbEmailAddress);
            this.gb.Controls.Add(this.lblCompanyPhone);
            this.gb.Controls.Add(this.telCompanyPhone);
            this.gb.Controls.Add(this.lblCompanyName);
            this.gb.Controls.Add(this.tbCompanyName);
            this.gb.Controls.Add(this.address);
            this.gb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb.Location = new System.Drawing.Point(3, 3);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(324, 270);
            this.gb.TabIndex = 0;
            this.gb.TabStop = false;
            this.gb.Text = "Address";
            // 
            // lblCompanyPhone
            // 
            this.lblCompanyPhone.AutoSize = true;
            this.lblCompanyPhone.Location = new System.Drawing.Point(6, 223);
            this.lblCompanyPhone.Name = "lblCompanyPhone";
            this.lblCompanyPhone.Size = new System.Drawing.Size(58, 13);
            this.lblCompanyPhone.TabIndex = 3;
            this.lblCompanyPhone.Text = "Telephone";
            // 
            // telCompanyPhone
            // 
            this.telCompanyPhone.BackColor = System.Drawing.Color.Transparent;
            this.telCompanyPhone.ControlText = "";
            this.telCompanyPhone.Location = new System.Drawing.Point(107, 220);
            this.telCompanyPhone.Name = "telCompanyPhone";
            this.telCompanyPhone.Size = new System.Drawing.Size(192, 20);
            this.telCompanyPhone.TabIndex = 4;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(6, 23);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(82, 13);
            this.lblCompanyName.TabIndex = 0;
            this.lblCompanyName.Text = "Company Name";
            // 
            // tbCompanyName
            // 
            this.tbCompanyName.Location = new System.Drawing.Point(107, 20);
            this.tbCompanyName.Name = "tbCompanyName";
            this.tbCompanyName.Size = new System.Drawing.Size(192, 20);
            this.tbCompanyName.TabIndex = 1;
            this.tbCompanyName.Text = "";
            // 
            // address
            // 
            this.address.BackColor = System.Drawing.Color.Transparent;
            this.address.Location = new System.Drawing.Point(6, 46);
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(312, 168);
            this.address.TabIndex = 2;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(6, 247);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(73, 13);
            this.lblEmailAddress.TabIndex = 5;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // tbEmailAddress
            // 
            this.tbEmailAddress.Location = new System.Drawing.Point(107, 244);
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.Size = new System.Drawing.Size(192, 20);
            this.tbEmailAddress.TabIndex = 6;
            this.tbEmailAddress.Text = "";
            // 
            // CompanyAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb);
            this.Name = "CompanyAddress";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(330, 276);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		
        #endregion
    }
}
