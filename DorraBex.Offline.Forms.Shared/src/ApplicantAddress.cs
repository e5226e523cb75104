/*
 * Extends the Address control with a date-moved field and a yes/no question on whether to validate
 * the address, laid out beside the inherited address fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for ApplicantAddress.
	/// </summary>
	public class ApplicantAddress : Address
	{
		protected YesNo yesNo1;
		public DateFields dfDateMoved;
		protected System.Windows.Forms.Label lblValidate;
		protected System.Windows.Forms.Label lblDateMoved;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The base Address constructor runs before this body, so the inherited labels, text boxes
		/// and errorProvider already exist when InitializeComponent adjusts and reorders them.
		/// </summary>
		public ApplicantAddress()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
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
			this.yesNo1 = new DorraBex.Offline.Forms.Shared.YesNo();
			this.dfDateMoved = new DorraBex.Offline.Forms.Shared.DateFields();
			this.lblValidate = new System.Windows.Forms.Label();
			this.lblDateMoved = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFlatFloorNumber
			// 
			this.lblFlatFloorNumber.ForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// yesNo1
			// 
			this.yesNo1.BackColor = System.Drawing.Color.Transparent;
			this.yesNo1.ControlText = "";
			this.yesNo1.Location = new System.Drawing.Point(552, 184);
			this.yesNo1.Name = "yesNo1";
			this.yesNo1.NoChecked = false;
			this.yesNo1.Size = new System.Drawing.Size(98, 20);
			this.yesNo1.TabIndex = 117;
			this.yesNo1.YesChecked = false;
			// 
			// dfDateMoved
			// 
			this.dfDateMoved.BackColor = System.Drawing.Color.Transparent;
			this.dfDateMoved.ControlText = "";
			this.dfDateMoved.Location = new System.Drawing.Point(504, 8);
			this.dfDateMoved.Name = "dfDateMoved";
			this.dfDateMoved.Size = new System.Drawing.Size(190, 20);
			this.dfDateMoved.TabIndex = 114;
			// 
			// lblValidate
			// 
			this.lblValidate.Location = new System.Drawing.Point(360, 188);
			this.lblValidate.Name = "lblValidate";
			this.lblValidate.Size = new System.Drawing.Size(192, 16);
			this.lblValidate.TabIndex = 116;
			this.lblValidate.Text = "Do you wish to validate this address?";
			// 
			// lblDateMoved
			// 
			this.lblDateMoved.Location = new System.Drawing.Point(360, 10);
			this.lblDateMoved.Name = "lblDateMoved";
			this.lblDateMoved.Size = new System.Drawing.Size(152, 28);
			this.lblDateMoved.TabIndex = 115;
			this.lblDateMoved.Text = "Date moved into this address";
			// 
			// ApplicantAddress
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.yesNo1);
			this.Controls.Add(this.dfDateMoved);
			this.Controls.Add(this.lblValidate);
			this.Controls.Add(this.lblDateMoved);
			this.Name = "ApplicantAddress";
			this.Size = new System.Drawing.Size(720, 216);
			//
			// Initial correction of tab order, as per final design
			//
			this.Controls.SetChildIndex(this.lblHouseName, 0);
			this.Controls.SetChildIndex(this.lblFlatFloorNumber, 0);
			this.Controls.SetChildIndex(this.lblHouseNumber, 0);
			this.Controls.SetChildIndex(this.lblStreet, 0);
			this.Controls.SetChildIndex(this.lblDistrict, 0);
			this.Controls.SetChildIndex(this.lblTown, 0);
			this.Controls.SetChildIndex(this.lblCounty, 0);
			this.Controls.SetChildIndex(this.lblPostcode, 0);
			this.Controls.SetChildIndex(this.lblFlatText, 0);
			this.Controls.SetChildIndex(this.tbHouseName, 0);
			this.Controls.SetChildIndex(this.tbFlatFloorNumber, 0);
			this.Controls.SetChildIndex(this.tbHouseNumber, 0);
			this.Controls.SetChildIndex(this.tbStreet, 0);
			this.Controls.SetChildIndex(this.tbDistrict, 0);
			this.Controls.SetChildIndex(this.tbTown, 0);
			this.Controls.SetChildIndex(this.tbCounty, 0);
			this.Controls.SetChildIndex(this.postcode1, 0);
			this.Controls.SetChildIndex(this.lblDateMoved, 0);
			this.Controls.SetChildIndex(this.lblValidate, 0);
			this.Controls.SetChildIndex(this.dfDateMoved, 0);
			this.Controls.SetChildIndex(this.yesNo1, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
