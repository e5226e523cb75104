namespace DorraBex.Forms.Controls.Forms.Faf
{
    using Offline.Forms.Shared;
    
    partial class TabBankDetailsUserControl
    {
		public System.Windows.Forms.Label lblBankIntro;
		public System.Windows.Forms.Label label116;
		public BriterioButton btnValidateBankAddress;
		public Postcode postcodeBank;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label label6;
		public System.Windows.Forms.TextBox tbBankCounty;
		public System.Windows.Forms.Label label8;
		public System.Windows.Forms.TextBox tbBankTown;
		public System.Windows.Forms.Label label10;
		public System.Windows.Forms.TextBox tbBankDistrict;
		public System.Windows.Forms.Label label11;
		public System.Windows.Forms.TextBox tbBankStreet;
		public System.Windows.Forms.Label label12;
		public System.Windows.Forms.TextBox tbBankHouseNumber;
		public System.Windows.Forms.Label label13;
		public System.Windows.Forms.TextBox tbBankHouseName;
		public System.Windows.Forms.Label lblHeadingBankDetails;
		public System.Windows.Forms.TextBox tbAccountHolderName;
		public System.Windows.Forms.Label label86;
		public SortCode sortCode;
		public System.Windows.Forms.Label label85;
		public System.Windows.Forms.TextBox tbAccountNumber;
		public System.Windows.Forms.Label label84;
		public System.Windows.Forms.TextBox tbBankName;
		public System.Windows.Forms.Label label83;

		#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.lblBankIntro = new System.Windows.Forms.Label();
			this.label116 = new System.Windows.Forms.Label();
			this.btnValidateBankAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.postcodeBank = new DorraBex.Offline.Forms.Shared.Postcode();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tbBankCounty = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tbBankTown = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tbBankDistrict = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tbBankStreet = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tbBankHouseNumber = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tbBankHouseName = new System.Windows.Forms.TextBox();
			this.lblHeadingBankDetails = new System.Windows.Forms.Label();
			this.tbAccountHolderName = new System.Windows.Forms.TextBox();
			this.label86 = new System.Windows.Forms.Label();
			this.sortCode = new DorraBex.Offline.Forms.Shared.SortCode();
			this.label85 = new System.Windows.Forms.Label();
			this.tbAccountNumber = new System.Windows.Forms.TextBox();
			this.label84 = new System.Windows.Forms.Label();
			this.tbBankName = new System.Windows.Forms.TextBox();
			this.label83 = new System.Windows.Forms.Label();
			// 
			// lblBankIntro
			// 
			this.lblBankIntro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBankIntro.Location = new System.Drawing.Point(22, 42);
			this.lblBankIntro.Name = "lblBankIntro";
			this.lblBankIntro.Size = new System.Drawing.Size(722, 18);
			this.lblBankIntro.TabIndex = 648;
			this.lblBankIntro.Text = "Please supply details of the bank account you have nominated to receive all unsec" +
    "ured credit facility amounts requested after the initial release.";
			// 
			// label116
			// 
			this.label116.Location = new System.Drawing.Point(454, 260);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(190, 28);
			this.label116.TabIndex = 647;
			this.label116.Text = "You must be connected to the internet to use this facility";
			this.label116.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnValidateBankAddress
			// 
			this.btnValidateBankAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnValidateBankAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnValidateBankAddress.ForeColor = System.Drawing.Color.White;
			this.btnValidateBankAddress.Location = new System.Drawing.Point(654, 260);
			this.btnValidateBankAddress.Name = "btnValidateBankAddress";
			this.btnValidateBankAddress.Size = new System.Drawing.Size(104, 20);
			this.btnValidateBankAddress.TabIndex = 646;
			this.btnValidateBankAddress.Text = "Address Search";
			this.btnValidateBankAddress.UseVisualStyleBackColor = false;
			// 
			// postcodeBank
			// 
			this.postcodeBank.BackColor = System.Drawing.Color.Transparent;
			this.postcodeBank.ControlText = "SYST-";
			this.postcodeBank.Location = new System.Drawing.Point(568, 232);
			this.postcodeBank.Name = "postcodeBank";
			this.postcodeBank.ReadOnly = false;
			this.postcodeBank.Size = new System.Drawing.Size(192, 20);
			this.postcodeBank.TabIndex = 11;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(420, 230);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 645;
			this.label4.Text = "Postcode";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label6.Location = new System.Drawing.Point(420, 206);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 644;
			this.label6.Text = "County";
			// 
			// tbBankCounty
			// 
			this.tbBankCounty.Location = new System.Drawing.Point(568, 206);
			this.tbBankCounty.MaxLength = 32;
			this.tbBankCounty.Name = "tbBankCounty";
			this.tbBankCounty.Size = new System.Drawing.Size(192, 20);
			this.tbBankCounty.TabIndex = 10;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(420, 180);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 16);
			this.label8.TabIndex = 643;
			this.label8.Text = "Town";
			// 
			// tbBankTown
			// 
			this.tbBankTown.Location = new System.Drawing.Point(568, 180);
			this.tbBankTown.MaxLength = 32;
			this.tbBankTown.Name = "tbBankTown";
			this.tbBankTown.Size = new System.Drawing.Size(192, 20);
			this.tbBankTown.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label10.Location = new System.Drawing.Point(420, 154);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 642;
			this.label10.Text = "District";
			// 
			// tbBankDistrict
			// 
			this.tbBankDistrict.Location = new System.Drawing.Point(568, 154);
			this.tbBankDistrict.MaxLength = 32;
			this.tbBankDistrict.Name = "tbBankDistrict";
			this.tbBankDistrict.Size = new System.Drawing.Size(192, 20);
			this.tbBankDistrict.TabIndex = 8;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(420, 128);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(88, 16);
			this.label11.TabIndex = 641;
			this.label11.Text = "Street";
			// 
			// tbBankStreet
			// 
			this.tbBankStreet.Location = new System.Drawing.Point(568, 128);
			this.tbBankStreet.MaxLength = 32;
			this.tbBankStreet.Name = "tbBankStreet";
			this.tbBankStreet.Size = new System.Drawing.Size(192, 20);
			this.tbBankStreet.TabIndex = 7;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(420, 102);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(88, 16);
			this.label12.TabIndex = 640;
			this.label12.Text = "House Number";
			// 
			// tbBankHouseNumber
			// 
			this.tbBankHouseNumber.Location = new System.Drawing.Point(568, 102);
			this.tbBankHouseNumber.MaxLength = 6;
			this.tbBankHouseNumber.Name = "tbBankHouseNumber";
			this.tbBankHouseNumber.Size = new System.Drawing.Size(192, 20);
			this.tbBankHouseNumber.TabIndex = 6;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(420, 78);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.TabIndex = 639;
			this.label13.Text = "House Name";
			// 
			// tbBankHouseName
			// 
			this.tbBankHouseName.Location = new System.Drawing.Point(568, 76);
			this.tbBankHouseName.MaxLength = 32;
			this.tbBankHouseName.Name = "tbBankHouseName";
			this.tbBankHouseName.Size = new System.Drawing.Size(192, 20);
			this.tbBankHouseName.TabIndex = 5;
			// 
			// lblHeadingBankDetails
			// 
			this.lblHeadingBankDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadingBankDetails.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingBankDetails.Name = "lblHeadingBankDetails";
			this.lblHeadingBankDetails.Size = new System.Drawing.Size(252, 16);
			this.lblHeadingBankDetails.TabIndex = 608;
			this.lblHeadingBankDetails.Text = "MORTGAGE REQUIRED - BANK DETAILS";
			// 
			// tbAccountHolderName
			// 
			this.tbAccountHolderName.Location = new System.Drawing.Point(184, 154);
			this.tbAccountHolderName.MaxLength = 25;
			this.tbAccountHolderName.Name = "tbAccountHolderName";
			this.tbAccountHolderName.Size = new System.Drawing.Size(192, 20);
			this.tbAccountHolderName.TabIndex = 4;
			// 
			// label86
			// 
			this.label86.Location = new System.Drawing.Point(22, 156);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(96, 28);
			this.label86.TabIndex = 160;
			this.label86.Text = "Name(s) of Account Holder(s)";
			// 
			// sortCode
			// 
			this.sortCode.BackColor = System.Drawing.SystemColors.Window;
			this.sortCode.ControlText = "";
			this.sortCode.Location = new System.Drawing.Point(262, 128);
			this.sortCode.Name = "sortCode";
			this.sortCode.Size = new System.Drawing.Size(114, 20);
			this.sortCode.TabIndex = 3;
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(22, 130);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(88, 16);
			this.label85.TabIndex = 157;
			this.label85.Text = "Sort Code";
			// 
			// tbAccountNumber
			// 
			this.tbAccountNumber.Location = new System.Drawing.Point(184, 102);
			this.tbAccountNumber.MaxLength = 8;
			this.tbAccountNumber.Name = "tbAccountNumber";
			this.tbAccountNumber.Size = new System.Drawing.Size(192, 20);
			this.tbAccountNumber.TabIndex = 2;
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(22, 102);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(88, 16);
			this.label84.TabIndex = 155;
			this.label84.Text = "Account Number";
			// 
			// tbBankName
			// 
			this.tbBankName.Location = new System.Drawing.Point(184, 76);
			this.tbBankName.MaxLength = 40;
			this.tbBankName.Name = "tbBankName";
			this.tbBankName.Size = new System.Drawing.Size(192, 20);
			this.tbBankName.TabIndex = 1;
			// 
			// label83
			// 
			this.label83.Location = new System.Drawing.Point(22, 78);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(88, 16);
			this.label83.TabIndex = 153;
			this.label83.Text = "Bank Name";
			// 
			// TabBankDetailsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblBankIntro);
			this.Controls.Add(this.label116);
			this.Controls.Add(this.btnValidateBankAddress);
			this.Controls.Add(this.postcodeBank);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.tbBankCounty);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.tbBankTown);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.tbBankDistrict);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.tbBankStreet);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.tbBankHouseNumber);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.tbBankHouseName);
			this.Controls.Add(this.lblHeadingBankDetails);
			this.Controls.Add(this.tbAccountHolderName);
			this.Controls.Add(this.label86);
			this.Controls.Add(this.sortCode);
			this.Controls.Add(this.label85);
			this.Controls.Add(this.tbAccountNumber);
			this.Controls.Add(this.label84);
			this.Controls.Add(this.tbBankName);
			this.Controls.Add(this.label83);
			this.Name = "TabBankDetailsUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.lblBankIntro, 0);
			this.Controls.SetChildIndex(this.label116, 0);
			this.Controls.SetChildIndex(this.btnValidateBankAddress, 0);
			this.Controls.SetChildIndex(this.postcodeBank, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.tbBankCounty, 0);
			this.Controls.SetChildIndex(this.label8, 0);
			this.Controls.SetChildIndex(this.tbBankTown, 0);
			this.Controls.SetChildIndex(this.label10, 0);
			this.Controls.SetChildIndex(this.tbBankDistrict, 0);
			this.Controls.SetChildIndex(this.label11, 0);
			this.Controls.SetChildIndex(this.tbBankStreet, 0);
			this.Controls.SetChildIndex(this.label12, 0);
			this.Controls.SetChildIndex(this.tbBankHouseNumber, 0);
			this.Controls.SetChildIndex(this.label13, 0);
			this.Controls.SetChildIndex(this.tbBankHouseName, 0);
			this.Controls.SetChildIndex(this.lblHeadingBankDetails, 0);
			this.Controls.SetChildIndex(this.tbAccountHolderName, 0);
			this.Controls.SetChildIndex(this.label86, 0);
			this.Controls.SetChildIndex(this.sortCode, 0);
			this.Controls.SetChildIndex(this.label85, 0);
			this.Controls.SetChildIndex(this.tbAccountNumber, 0);
			this.Controls.SetChildIndex(this.label84, 0);
			this.Controls.SetChildIndex(this.tbBankName, 0);
			this.Controls.SetChildIndex(this.label83, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
	}
}
