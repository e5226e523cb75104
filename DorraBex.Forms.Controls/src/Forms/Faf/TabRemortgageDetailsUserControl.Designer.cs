namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabRemortgageDetailsUserControl
    {
        #region Designer
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}
		public System.Windows.Forms.Label label92;
		public System.Windows.Forms.Label lblHeadingRemortgageDetails;
		public System.Windows.Forms.Label label91;
		public System.Windows.Forms.TextBox tbOriginalPurchasePrice;
		public DorraBex.Offline.Forms.Shared.DateFields dfDateLoanStarted;

        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.dfDateLoanStarted = new Offline.Forms.Shared.DateFields();
            this.label91 = new System.Windows.Forms.Label();
            this.tbOriginalPurchasePrice = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.lblHeadingRemortgageDetails = new System.Windows.Forms.Label();
            // 
            // dfDateLoanStarted
            // 
            this.dfDateLoanStarted.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateLoanStarted.ControlText = "";
            this.dfDateLoanStarted.Location = new System.Drawing.Point(188, 74);
            this.dfDateLoanStarted.Name = "dfDateLoanStarted";
            this.dfDateLoanStarted.Size = new System.Drawing.Size(188, 20);
            this.dfDateLoanStarted.TabIndex = 2;
            // 
            // label91
            // 
            this.label91.Location = new System.Drawing.Point(22, 78);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(129, 16);
            this.label91.TabIndex = 612;
            this.label91.Text = "Date Loan Started";
            // 
            // tbOriginalPurchasePrice
            // 
            this.tbOriginalPurchasePrice.Location = new System.Drawing.Point(184, 46);
            this.tbOriginalPurchasePrice.MaxLength = 7;
            this.tbOriginalPurchasePrice.Name = "tbOriginalPurchasePrice";
            this.tbOriginalPurchasePrice.Size = new System.Drawing.Size(192, 20);
            this.tbOriginalPurchasePrice.TabIndex = 1;
            // 
            // label92
            // 
            this.label92.Location = new System.Drawing.Point(22, 48);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(129, 16);
            this.label92.TabIndex = 611;
            this.label92.Text = "Original Purchase Price";
            // 
            // lblHeadingRemortgageDetails
            // 
            this.lblHeadingRemortgageDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingRemortgageDetails.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingRemortgageDetails.Name = "lblHeadingRemortgageDetails";
            this.lblHeadingRemortgageDetails.Size = new System.Drawing.Size(332, 16);
            this.lblHeadingRemortgageDetails.TabIndex = 608;
            this.lblHeadingRemortgageDetails.Text = "MORTGAGE REQUIRED - REMORTGAGE DETAILS";
            // 
            // TabRemortgageDetailsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.dfDateLoanStarted);
            this.Controls.Add(this.label91);
            this.Controls.Add(this.tbOriginalPurchasePrice);
            this.Controls.Add(this.label92);
            this.Controls.Add(this.lblHeadingRemortgageDetails);
            this.Name = "TabRemortgageDetailsUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.dfDateLoanStarted, 0);
            this.Controls.SetChildIndex(this.label91, 0);
            this.Controls.SetChildIndex(this.tbOriginalPurchasePrice, 0);
            this.Controls.SetChildIndex(this.label92, 0);
            this.Controls.SetChildIndex(this.lblHeadingRemortgageDetails, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
