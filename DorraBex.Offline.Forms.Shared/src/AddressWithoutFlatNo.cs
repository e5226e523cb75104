/*
 * Collects a postal address in text boxes for house number, house name, street, district, town and
 * county, plus a Postcode control, all public so a containing form can read and fill them
 * directly. IsValid marks each empty mandatory field on this control's own error provider and
 * returns false if any is empty; district and county are not checked. Focus moves input to the
 * house number box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for AddressWithoutFlatNo.
	/// </summary>
	public class AddressWithoutFlatNo : System.Windows.Forms.UserControl, IRecurseScope
	{
		public Postcode postcode1;
		protected System.Windows.Forms.Label lblPostcode;
		protected System.Windows.Forms.Label lblCounty;
		public System.Windows.Forms.TextBox tbCounty;
		protected System.Windows.Forms.Label lblTown;
		public System.Windows.Forms.TextBox tbTown;
		protected System.Windows.Forms.Label lblDistrict;
		public System.Windows.Forms.TextBox tbDistrict;
		protected System.Windows.Forms.Label lblStreet;
		public System.Windows.Forms.TextBox tbStreet;
		protected System.Windows.Forms.Label lblHouseNumber;
		/// <summary>
		/// Its ContainerControl is this user control, and IsValid is the only code here that sets
		/// or clears its markers.
		/// </summary>
		protected ErrorProvider errorProvider;
		protected System.Windows.Forms.Label lblHouseName;
		public System.Windows.Forms.TextBox tbHouseName;
		/// <summary>
		/// The designer caps this box at six characters, while the other text boxes allow 32.
		/// </summary>
		public System.Windows.Forms.TextBox tbHouseNumber;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AddressWithoutFlatNo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		/// <summary>
		/// Every mandatory field is checked, even after one fails, so each empty box gets its own
		/// error marker. Only an exact empty string fails: a value of spaces passes.
		/// </summary>
		public bool IsValid()
		{
			// The result starts true and is only ever set to false, so one empty field is enough
			// to fail the whole address.
			bool blnResult = true;
			// Markers from an earlier call are cleared first; without this, a field the user has
			// since filled would keep its old error.
			this.errorProvider.Clear();
			if(this.tbHouseName.Text == "")
			{
				blnResult = false;
				this.errorProvider.SetError(tbHouseName, "House Name is mandatory");
			}

			if(this.tbHouseNumber.Text == "")
			{
				blnResult = false;
				this.errorProvider.SetError(tbHouseNumber, "House Number is mandatory");
			}

			if(this.tbStreet.Text == "")
			{
				blnResult = false;
				this.errorProvider.SetError(tbStreet, "Street is mandatory");
			}

			if(this.tbTown.Text == "")
			{
				blnResult = false;
				this.errorProvider.SetError(tbTown, "Town is mandatory");
			}

			// The postcode control reports its own emptiness, so this check follows whatever
			// ContainsEmptyEntry treats as empty.
			if(this.postcode1.ContainsEmptyEntry == true)
			{
				blnResult = false;
				this.errorProvider.SetError(postcode1, "Postcode is mandatory");
			}
			return blnResult;
		}

		/// <summary>
		/// This hides the non-virtual Control.Focus rather than overriding it. A call through a
		/// Control-typed reference still focuses the user control itself, not the house number box.
		/// </summary>
		public void Focus()
		{
			tbHouseNumber.Focus();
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
					// The error provider was created with this container, so disposing the
					// container also disposes it.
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
			this.postcode1 = new DorraBex.Offline.Forms.Shared.Postcode();
			this.lblPostcode = new System.Windows.Forms.Label();
			this.lblCounty = new System.Windows.Forms.Label();
			this.tbCounty = new System.Windows.Forms.TextBox();
			this.lblTown = new System.Windows.Forms.Label();
			this.tbTown = new System.Windows.Forms.TextBox();
			this.lblDistrict = new System.Windows.Forms.Label();
			this.tbDistrict = new System.Windows.Forms.TextBox();
			this.lblStreet = new System.Windows.Forms.Label();
			this.tbStreet = new System.Windows.Forms.TextBox();
			this.lblHouseNumber = new System.Windows.Forms.Label();
			this.tbHouseName = new System.Windows.Forms.TextBox();
			this.tbHouseNumber = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblHouseName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// postcode1
			// 
			this.postcode1.BackColor = System.Drawing.Color.Transparent;
			this.postcode1.ControlText = "";
			this.postcode1.Location = new System.Drawing.Point(101, 148);
			this.postcode1.Name = "postcode1";
			this.postcode1.ReadOnly = false;
			this.postcode1.Size = new System.Drawing.Size(192, 20);
			this.postcode1.TabIndex = 98;
			this.postcode1.Value = "";
			// 
			// lblPostcode
			// 
			this.lblPostcode.Location = new System.Drawing.Point(0, 152);
			this.lblPostcode.Name = "lblPostcode";
			this.lblPostcode.Size = new System.Drawing.Size(88, 16);
			this.lblPostcode.TabIndex = 109;
			this.lblPostcode.Text = "Postcode";
			// 
			// lblCounty
			// 
			this.lblCounty.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblCounty.Location = new System.Drawing.Point(0, 128);
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Size = new System.Drawing.Size(88, 16);
			this.lblCounty.TabIndex = 108;
			this.lblCounty.Text = "County";
			// 
			// tbCounty
			// 
			this.tbCounty.Location = new System.Drawing.Point(101, 124);
			this.tbCounty.MaxLength = 32;
			this.tbCounty.Name = "tbCounty";
			this.tbCounty.Size = new System.Drawing.Size(192, 20);
			this.tbCounty.TabIndex = 97;
			// 
			// lblTown
			// 
			this.lblTown.Location = new System.Drawing.Point(0, 104);
			this.lblTown.Name = "lblTown";
			this.lblTown.Size = new System.Drawing.Size(88, 16);
			this.lblTown.TabIndex = 107;
			this.lblTown.Text = "Town";
			// 
			// tbTown
			// 
			this.tbTown.Location = new System.Drawing.Point(101, 100);
			this.tbTown.MaxLength = 32;
			this.tbTown.Name = "tbTown";
			this.tbTown.Size = new System.Drawing.Size(192, 20);
			this.tbTown.TabIndex = 96;
			// 
			// lblDistrict
			// 
			this.lblDistrict.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDistrict.Location = new System.Drawing.Point(0, 80);
			this.lblDistrict.Name = "lblDistrict";
			this.lblDistrict.Size = new System.Drawing.Size(88, 16);
			this.lblDistrict.TabIndex = 106;
			this.lblDistrict.Text = "District";
			// 
			// tbDistrict
			// 
			this.tbDistrict.Location = new System.Drawing.Point(101, 76);
			this.tbDistrict.MaxLength = 32;
			this.tbDistrict.Name = "tbDistrict";
			this.tbDistrict.Size = new System.Drawing.Size(192, 20);
			this.tbDistrict.TabIndex = 95;
			// 
			// lblStreet
			// 
			this.lblStreet.Location = new System.Drawing.Point(0, 56);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(88, 16);
			this.lblStreet.TabIndex = 105;
			this.lblStreet.Text = "Street";
			// 
			// tbStreet
			// 
			this.tbStreet.Location = new System.Drawing.Point(101, 52);
			this.tbStreet.MaxLength = 32;
			this.tbStreet.Name = "tbStreet";
			this.tbStreet.Size = new System.Drawing.Size(192, 20);
			this.tbStreet.TabIndex = 94;
			// 
			// lblHouseNumber
			// 
			this.lblHouseNumber.Location = new System.Drawing.Point(0, 4);
			this.lblHouseNumber.Name = "lblHouseNumber";
			this.lblHouseNumber.Size = new System.Drawing.Size(88, 16);
			this.lblHouseNumber.TabIndex = 104;
			this.lblHouseNumber.Text = "House Number";
			// 
			// tbHouseName
			// 
			this.tbHouseName.Location = new System.Drawing.Point(101, 27);
			this.tbHouseName.MaxLength = 32;
			this.tbHouseName.Name = "tbHouseName";
			this.tbHouseName.Size = new System.Drawing.Size(192, 20);
			this.tbHouseName.TabIndex = 93;
			// 
			// tbHouseNumber
			// 
			this.tbHouseNumber.Location = new System.Drawing.Point(101, 0);
			this.tbHouseNumber.MaxLength = 6;
			this.tbHouseNumber.Name = "tbHouseNumber";
			this.tbHouseNumber.Size = new System.Drawing.Size(192, 20);
			this.tbHouseNumber.TabIndex = 91;
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// lblHouseName
			// 
			this.lblHouseName.Location = new System.Drawing.Point(0, 31);
			this.lblHouseName.Name = "lblHouseName";
			this.lblHouseName.Size = new System.Drawing.Size(80, 16);
			this.lblHouseName.TabIndex = 110;
			this.lblHouseName.Text = "House Name";
			// 
			// AddressWithoutFlatNo
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblHouseName);
			this.Controls.Add(this.postcode1);
			this.Controls.Add(this.lblPostcode);
			this.Controls.Add(this.lblCounty);
			this.Controls.Add(this.tbCounty);
			this.Controls.Add(this.lblTown);
			this.Controls.Add(this.tbTown);
			this.Controls.Add(this.lblDistrict);
			this.Controls.Add(this.tbDistrict);
			this.Controls.Add(this.lblStreet);
			this.Controls.Add(this.tbStreet);
			this.Controls.Add(this.lblHouseNumber);
			this.Controls.Add(this.tbHouseName);
			this.Controls.Add(this.tbHouseNumber);
			this.Name = "AddressWithoutFlatNo";
			this.Size = new System.Drawing.Size(312, 168);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
