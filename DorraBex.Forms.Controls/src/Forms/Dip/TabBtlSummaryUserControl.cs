using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    /// <summary>
    /// Summary tab of the buy-to-let DIP. Every value shown here is written by the hosting form
    /// when the tab is opened: the information message, club, applicants, correspondence address
    /// (lblSumBtlAddr1 to 6), the property grid and the totals. All boxes are read-only.
    /// </summary>
    public class TabBtlSummaryUserControl : SubTabNamelessContainer
    {
        public Label lblSummaryBtl;
        public Label lblSummaryBtlClubTitle;
        public Label lblSummaryBtlClub;
        public Label lblApplicantSummaryTitle;
        public TextBox tbApplicantSummary;
        public Label lblSumBtlAddrTitle;
        public Label lblSumBtlAddr1;
        public Label lblSumBtlAddr2;
        public Label lblSumBtlAddr3;
        public Label lblSumBtlAddr4;
        public Label lblSumBtlAddr5;
        public Label lblSumBtlAddr6;
        public DataGrid dataGrid1;
        public Label lblTotalPurchase;
        public TextBox tbTotalPurchase;
        public Label lblTotalLoanAmount;
        public TextBox tbTotalLoanAmount;
        public Label lblCombinedLTV;
        public TextBox tbCombinedLTV;

        public TabBtlSummaryUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblSummaryBtl = new System.Windows.Forms.Label();
            this.lblSummaryBtlClubTitle = new System.Windows.Forms.Label();
            this.lblSummaryBtlClub = new System.Windows.Forms.Label();
            this.lblApplicantSummaryTitle = new System.Windows.Forms.Label();
            this.tbApplicantSummary = new System.Windows.Forms.TextBox();
            this.lblSumBtlAddrTitle = new System.Windows.Forms.Label();
            this.lblSumBtlAddr1 = new System.Windows.Forms.Label();
            this.lblSumBtlAddr2 = new System.Windows.Forms.Label();
            this.lblSumBtlAddr3 = new System.Windows.Forms.Label();
            this.lblSumBtlAddr4 = new System.Windows.Forms.Label();
            this.lblSumBtlAddr5 = new System.Windows.Forms.Label();
            this.lblSumBtlAddr6 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.lblTotalPurchase = new System.Windows.Forms.Label();
            this.tbTotalPurchase = new System.Windows.Forms.TextBox();
            this.lblTotalLoanAmount = new System.Windows.Forms.Label();
            this.tbTotalLoanAmount = new System.Windows.Forms.TextBox();
            this.lblCombinedLTV = new System.Windows.Forms.Label();
            this.tbCombinedLTV = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSummaryBtl
            // 
            this.lblSummaryBtl.Location = new System.Drawing.Point(20, 40);
            this.lblSummaryBtl.Name = "lblSummaryBtl";
            this.lblSummaryBtl.Size = new System.Drawing.Size(735, 28);
            this.lblSummaryBtl.TabIndex = 1;
            // 
            // lblSummaryBtlClubTitle
            // 
            this.lblSummaryBtlClubTitle.Location = new System.Drawing.Point(20, 72);
            this.lblSummaryBtlClubTitle.Name = "lblSummaryBtlClubTitle";
            this.lblSummaryBtlClubTitle.Size = new System.Drawing.Size(120, 16);
            this.lblSummaryBtlClubTitle.TabIndex = 2;
            this.lblSummaryBtlClubTitle.Text = "Club / Network:";
            // 
            // lblSummaryBtlClub
            // 
            this.lblSummaryBtlClub.Location = new System.Drawing.Point(144, 72);
            this.lblSummaryBtlClub.Name = "lblSummaryBtlClub";
            this.lblSummaryBtlClub.Size = new System.Drawing.Size(240, 16);
            this.lblSummaryBtlClub.TabIndex = 3;
            // 
            // lblApplicantSummaryTitle
            // 
            this.lblApplicantSummaryTitle.Location = new System.Drawing.Point(20, 94);
            this.lblApplicantSummaryTitle.Name = "lblApplicantSummaryTitle";
            this.lblApplicantSummaryTitle.Size = new System.Drawing.Size(120, 16);
            this.lblApplicantSummaryTitle.TabIndex = 4;
            this.lblApplicantSummaryTitle.Text = "Applicant(s):";
            // 
            // tbApplicantSummary
            // 
            this.tbApplicantSummary.Location = new System.Drawing.Point(144, 92);
            this.tbApplicantSummary.Multiline = true;
            this.tbApplicantSummary.Name = "tbApplicantSummary";
            this.tbApplicantSummary.ReadOnly = true;
            this.tbApplicantSummary.Size = new System.Drawing.Size(240, 48);
            this.tbApplicantSummary.TabIndex = 5;
            this.tbApplicantSummary.TabStop = false;
            // 
            // lblSumBtlAddrTitle
            // 
            this.lblSumBtlAddrTitle.Location = new System.Drawing.Point(400, 72);
            this.lblSumBtlAddrTitle.Name = "lblSumBtlAddrTitle";
            this.lblSumBtlAddrTitle.Size = new System.Drawing.Size(140, 16);
            this.lblSumBtlAddrTitle.TabIndex = 6;
            this.lblSumBtlAddrTitle.Text = "Correspondence Address:";
            // 
            // lblSumBtlAddr1
            // 
            this.lblSumBtlAddr1.Location = new System.Drawing.Point(544, 72);
            this.lblSumBtlAddr1.Name = "lblSumBtlAddr1";
            this.lblSumBtlAddr1.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr1.TabIndex = 7;
            // 
            // lblSumBtlAddr2
            // 
            this.lblSumBtlAddr2.Location = new System.Drawing.Point(544, 86);
            this.lblSumBtlAddr2.Name = "lblSumBtlAddr2";
            this.lblSumBtlAddr2.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr2.TabIndex = 8;
            // 
            // lblSumBtlAddr3
            // 
            this.lblSumBtlAddr3.Location = new System.Drawing.Point(544, 100);
            this.lblSumBtlAddr3.Name = "lblSumBtlAddr3";
            this.lblSumBtlAddr3.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr3.TabIndex = 9;
            // 
            // lblSumBtlAddr4
            // 
            this.lblSumBtlAddr4.Location = new System.Drawing.Point(544, 114);
            this.lblSumBtlAddr4.Name = "lblSumBtlAddr4";
            this.lblSumBtlAddr4.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr4.TabIndex = 10;
            // 
            // lblSumBtlAddr5
            // 
            this.lblSumBtlAddr5.Location = new System.Drawing.Point(544, 128);
            this.lblSumBtlAddr5.Name = "lblSumBtlAddr5";
            this.lblSumBtlAddr5.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr5.TabIndex = 11;
            // 
            // lblSumBtlAddr6
            // 
            this.lblSumBtlAddr6.Location = new System.Drawing.Point(544, 142);
            this.lblSumBtlAddr6.Name = "lblSumBtlAddr6";
            this.lblSumBtlAddr6.Size = new System.Drawing.Size(210, 14);
            this.lblSumBtlAddr6.TabIndex = 12;
            // 
            // dataGrid1
            // 
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Location = new System.Drawing.Point(20, 162);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(735, 120);
            this.dataGrid1.TabIndex = 13;
            this.dataGrid1.TabStop = false;
            // 
            // lblTotalPurchase
            // 
            this.lblTotalPurchase.Location = new System.Drawing.Point(20, 292);
            this.lblTotalPurchase.Name = "lblTotalPurchase";
            this.lblTotalPurchase.Size = new System.Drawing.Size(120, 16);
            this.lblTotalPurchase.TabIndex = 14;
            this.lblTotalPurchase.Text = "Total Purchase Price £";
            // 
            // tbTotalPurchase
            // 
            this.tbTotalPurchase.Location = new System.Drawing.Point(144, 290);
            this.tbTotalPurchase.Name = "tbTotalPurchase";
            this.tbTotalPurchase.ReadOnly = true;
            this.tbTotalPurchase.Size = new System.Drawing.Size(90, 20);
            this.tbTotalPurchase.TabIndex = 15;
            this.tbTotalPurchase.TabStop = false;
            // 
            // lblTotalLoanAmount
            // 
            this.lblTotalLoanAmount.Location = new System.Drawing.Point(260, 292);
            this.lblTotalLoanAmount.Name = "lblTotalLoanAmount";
            this.lblTotalLoanAmount.Size = new System.Drawing.Size(110, 16);
            this.lblTotalLoanAmount.TabIndex = 16;
            this.lblTotalLoanAmount.Text = "Total Loan Amount £";
            // 
            // tbTotalLoanAmount
            // 
            this.tbTotalLoanAmount.Location = new System.Drawing.Point(374, 290);
            this.tbTotalLoanAmount.Name = "tbTotalLoanAmount";
            this.tbTotalLoanAmount.ReadOnly = true;
            this.tbTotalLoanAmount.Size = new System.Drawing.Size(90, 20);
            this.tbTotalLoanAmount.TabIndex = 17;
            this.tbTotalLoanAmount.TabStop = false;
            // 
            // lblCombinedLTV
            // 
            this.lblCombinedLTV.Location = new System.Drawing.Point(490, 292);
            this.lblCombinedLTV.Name = "lblCombinedLTV";
            this.lblCombinedLTV.Size = new System.Drawing.Size(100, 16);
            this.lblCombinedLTV.TabIndex = 18;
            this.lblCombinedLTV.Text = "Combined LTV %";
            // 
            // tbCombinedLTV
            // 
            this.tbCombinedLTV.Location = new System.Drawing.Point(594, 290);
            this.tbCombinedLTV.Name = "tbCombinedLTV";
            this.tbCombinedLTV.ReadOnly = true;
            this.tbCombinedLTV.Size = new System.Drawing.Size(60, 20);
            this.tbCombinedLTV.TabIndex = 19;
            this.tbCombinedLTV.TabStop = false;
            // 
            // TabBtlSummaryUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblSummaryBtl);
            this.Controls.Add(this.lblSummaryBtlClubTitle);
            this.Controls.Add(this.lblSummaryBtlClub);
            this.Controls.Add(this.lblApplicantSummaryTitle);
            this.Controls.Add(this.tbApplicantSummary);
            this.Controls.Add(this.lblSumBtlAddrTitle);
            this.Controls.Add(this.lblSumBtlAddr1);
            this.Controls.Add(this.lblSumBtlAddr2);
            this.Controls.Add(this.lblSumBtlAddr3);
            this.Controls.Add(this.lblSumBtlAddr4);
            this.Controls.Add(this.lblSumBtlAddr5);
            this.Controls.Add(this.lblSumBtlAddr6);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.lblTotalPurchase);
            this.Controls.Add(this.tbTotalPurchase);
            this.Controls.Add(this.lblTotalLoanAmount);
            this.Controls.Add(this.tbTotalLoanAmount);
            this.Controls.Add(this.lblCombinedLTV);
            this.Controls.Add(this.tbCombinedLTV);
            this.Name = "TabBtlSummaryUserControl";
            this.Size = new System.Drawing.Size(775, 335);
            this.SubTitle = "";
            this.Title = "SUMMARY";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
