namespace DorraBex.Forms.Controls
{
	public partial class FafPropertyThree
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblContructedByLocalAuthority = new System.Windows.Forms.Label();
            this.yesNoContructedByLocalAuthority = new DorraBex.Offline.Forms.Shared.YesNo();
            this.txtOriginalDiscount = new System.Windows.Forms.TextBox();
            this.lblTypeOfCertificate = new System.Windows.Forms.Label();
            this.lblOriginalDiscount = new System.Windows.Forms.Label();
            this.cmbTypeOfCertificate = new System.Windows.Forms.ComboBox();
            this.yesNoPropertyFormerMODOrHA = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPropertyFormerMODOrHA = new System.Windows.Forms.Label();
            this.dfDateOfPurchase = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDateOfPurchase = new System.Windows.Forms.Label();
            this.yesNoWithinPreEmption = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblWithinPreEmption = new System.Windows.Forms.Label();
            this.yesNoBuilderRegistered = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblBuilderRegistered = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblContructedByLocalAuthority
            // 
            this.lblContructedByLocalAuthority.Location = new System.Drawing.Point(8, 44);
            this.lblContructedByLocalAuthority.Name = "lblContructedByLocalAuthority";
            this.lblContructedByLocalAuthority.Size = new System.Drawing.Size(272, 16);
            this.lblContructedByLocalAuthority.TabIndex = 0;
            this.lblContructedByLocalAuthority.Text = "Was the property constructed by the local Authority?";
            // 
            // yesNoContructedByLocalAuthority
            // 
            this.yesNoContructedByLocalAuthority.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoContructedByLocalAuthority.ControlText = "";
            this.yesNoContructedByLocalAuthority.Location = new System.Drawing.Point(288, 40);
            this.yesNoContructedByLocalAuthority.Name = "yesNoContructedByLocalAuthority";
            this.yesNoContructedByLocalAuthority.NoChecked = false;
            this.yesNoContructedByLocalAuthority.Size = new System.Drawing.Size(86, 24);
            this.yesNoContructedByLocalAuthority.TabIndex = 1;
            this.yesNoContructedByLocalAuthority.YesChecked = false;
            // 
            // txtOriginalDiscount
            // 
            this.txtOriginalDiscount.Location = new System.Drawing.Point(286, 188);
            this.txtOriginalDiscount.MaxLength = 30;
            this.txtOriginalDiscount.Name = "txtOriginalDiscount";
            this.txtOriginalDiscount.Size = new System.Drawing.Size(88, 20);
            this.txtOriginalDiscount.TabIndex = 9;
            // 
            // lblTypeOfCertificate
            // 
            this.lblTypeOfCertificate.Location = new System.Drawing.Point(8, 264);
            this.lblTypeOfCertificate.Name = "lblTypeOfCertificate";
            this.lblTypeOfCertificate.Size = new System.Drawing.Size(198, 20);
            this.lblTypeOfCertificate.TabIndex = 12;
            this.lblTypeOfCertificate.Text = "Type of Certificate";
            // 
            // lblOriginalDiscount
            // 
            this.lblOriginalDiscount.Location = new System.Drawing.Point(8, 190);
            this.lblOriginalDiscount.Name = "lblOriginalDiscount";
            this.lblOriginalDiscount.Size = new System.Drawing.Size(269, 16);
            this.lblOriginalDiscount.TabIndex = 8;
            this.lblOriginalDiscount.Text = "Amount of original discount (£)";
            // 
            // cmbTypeOfCertificate
            // 
            this.cmbTypeOfCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeOfCertificate.Location = new System.Drawing.Point(214, 260);
            this.cmbTypeOfCertificate.Name = "cmbTypeOfCertificate";
            this.cmbTypeOfCertificate.Size = new System.Drawing.Size(160, 21);
            this.cmbTypeOfCertificate.TabIndex = 13;
            // 
            // yesNoPropertyFormerMODOrHA
            // 
            this.yesNoPropertyFormerMODOrHA.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropertyFormerMODOrHA.ControlText = "";
            this.yesNoPropertyFormerMODOrHA.Location = new System.Drawing.Point(286, 78);
            this.yesNoPropertyFormerMODOrHA.Name = "yesNoPropertyFormerMODOrHA";
            this.yesNoPropertyFormerMODOrHA.NoChecked = false;
            this.yesNoPropertyFormerMODOrHA.Size = new System.Drawing.Size(88, 24);
            this.yesNoPropertyFormerMODOrHA.TabIndex = 3;
            this.yesNoPropertyFormerMODOrHA.YesChecked = false;
            // 
            // lblPropertyFormerMODOrHA
            // 
            this.lblPropertyFormerMODOrHA.Location = new System.Drawing.Point(8, 74);
            this.lblPropertyFormerMODOrHA.Name = "lblPropertyFormerMODOrHA";
            this.lblPropertyFormerMODOrHA.Size = new System.Drawing.Size(248, 32);
            this.lblPropertyFormerMODOrHA.TabIndex = 2;
            this.lblPropertyFormerMODOrHA.Text = "Is the property currently or previously owned by a local authority, MOD or housin" +
                "g association?";
            // 
            // dfDateOfPurchase
            // 
            this.dfDateOfPurchase.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateOfPurchase.ControlText = "";
            this.dfDateOfPurchase.Location = new System.Drawing.Point(186, 154);
            this.dfDateOfPurchase.Name = "dfDateOfPurchase";
            this.dfDateOfPurchase.Size = new System.Drawing.Size(188, 20);
            this.dfDateOfPurchase.TabIndex = 7;
            // 
            // lblDateOfPurchase
            // 
            this.lblDateOfPurchase.Location = new System.Drawing.Point(8, 158);
            this.lblDateOfPurchase.Name = "lblDateOfPurchase";
            this.lblDateOfPurchase.Size = new System.Drawing.Size(189, 16);
            this.lblDateOfPurchase.TabIndex = 6;
            this.lblDateOfPurchase.Text = "Date of purchase";
            // 
            // yesNoWithinPreEmption
            // 
            this.yesNoWithinPreEmption.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoWithinPreEmption.ControlText = "";
            this.yesNoWithinPreEmption.Location = new System.Drawing.Point(286, 117);
            this.yesNoWithinPreEmption.Name = "yesNoWithinPreEmption";
            this.yesNoWithinPreEmption.NoChecked = false;
            this.yesNoWithinPreEmption.Size = new System.Drawing.Size(88, 24);
            this.yesNoWithinPreEmption.TabIndex = 5;
            this.yesNoWithinPreEmption.YesChecked = false;
            // 
            // lblWithinPreEmption
            // 
            this.lblWithinPreEmption.Location = new System.Drawing.Point(8, 120);
            this.lblWithinPreEmption.Name = "lblWithinPreEmption";
            this.lblWithinPreEmption.Size = new System.Drawing.Size(248, 16);
            this.lblWithinPreEmption.TabIndex = 4;
            this.lblWithinPreEmption.Text = "Is the property within the pre-emption period?";
            // 
            // yesNoBuilderRegistered
            // 
            this.yesNoBuilderRegistered.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoBuilderRegistered.ControlText = "";
            this.yesNoBuilderRegistered.Location = new System.Drawing.Point(286, 222);
            this.yesNoBuilderRegistered.Name = "yesNoBuilderRegistered";
            this.yesNoBuilderRegistered.NoChecked = false;
            this.yesNoBuilderRegistered.Size = new System.Drawing.Size(88, 24);
            this.yesNoBuilderRegistered.TabIndex = 11;
            this.yesNoBuilderRegistered.YesChecked = false;
            // 
            // lblBuilderRegistered
            // 
            this.lblBuilderRegistered.Location = new System.Drawing.Point(8, 220);
            this.lblBuilderRegistered.Name = "lblBuilderRegistered";
            this.lblBuilderRegistered.Size = new System.Drawing.Size(272, 30);
            this.lblBuilderRegistered.TabIndex = 10;
            this.lblBuilderRegistered.Text = "If the property is under 10 years old is there a valid NHBC, Architect’s Certific" +
                "ate or Zurich Guarantee?";
            // 
            // FafPropertyThree
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.dfDateOfPurchase);
            this.Controls.Add(this.lblDateOfPurchase);
            this.Controls.Add(this.yesNoPropertyFormerMODOrHA);
            this.Controls.Add(this.lblPropertyFormerMODOrHA);
            this.Controls.Add(this.txtOriginalDiscount);
            this.Controls.Add(this.lblTypeOfCertificate);
            this.Controls.Add(this.lblOriginalDiscount);
            this.Controls.Add(this.cmbTypeOfCertificate);
            this.Controls.Add(this.lblContructedByLocalAuthority);
            this.Controls.Add(this.yesNoContructedByLocalAuthority);
            this.Controls.Add(this.yesNoWithinPreEmption);
            this.Controls.Add(this.lblWithinPreEmption);
            this.Controls.Add(this.yesNoBuilderRegistered);
            this.Controls.Add(this.lblBuilderRegistered);
            this.Name = "FafPropertyThree";
            this.SubTitle = "";
            this.Title = "PROPERTY DESCRIPTION - PROPERTY DESCRIPTION III";
            this.Controls.SetChildIndex(this.lblBuilderRegistered, 0);
            this.Controls.SetChildIndex(this.yesNoBuilderRegistered, 0);
            this.Controls.SetChildIndex(this.lblWithinPreEmption, 0);
            this.Controls.SetChildIndex(this.yesNoWithinPreEmption, 0);
            this.Controls.SetChildIndex(this.yesNoContructedByLocalAuthority, 0);
            this.Controls.SetChildIndex(this.lblContructedByLocalAuthority, 0);
            this.Controls.SetChildIndex(this.cmbTypeOfCertificate, 0);
            this.Controls.SetChildIndex(this.lblOriginalDiscount, 0);
            this.Controls.SetChildIndex(this.lblTypeOfCertificate, 0);
            this.Controls.SetChildIndex(this.txtOriginalDiscount, 0);
            this.Controls.SetChildIndex(this.lblPropertyFormerMODOrHA, 0);
            this.Controls.SetChildIndex(this.yesNoPropertyFormerMODOrHA, 0);
            this.Controls.SetChildIndex(this.lblDateOfPurchase, 0);
            this.Controls.SetChildIndex(this.dfDateOfPurchase, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

        private DorraBex.Offline.Forms.Shared.YesNo yesNoPropertyFormerMODOrHA;
		private System.Windows.Forms.Label lblPropertyFormerMODOrHA;
		private System.Windows.Forms.TextBox txtOriginalDiscount;
        private System.Windows.Forms.Label lblTypeOfCertificate;
		private System.Windows.Forms.Label lblOriginalDiscount;
		private System.Windows.Forms.ComboBox cmbTypeOfCertificate;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateOfPurchase;
		private System.Windows.Forms.Label lblDateOfPurchase;
        private DorraBex.Offline.Forms.Shared.YesNo yesNoWithinPreEmption;
		private System.Windows.Forms.Label lblWithinPreEmption;
        private DorraBex.Offline.Forms.Shared.YesNo yesNoBuilderRegistered;
		private System.Windows.Forms.Label lblBuilderRegistered;
        private DorraBex.Offline.Forms.Shared.YesNo yesNoContructedByLocalAuthority;
		private System.Windows.Forms.Label lblContructedByLocalAuthority;
	}
}
