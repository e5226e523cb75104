using System.Windows.Forms;
using BriterioElementHost = DorraBex.Views.CustomControls.BriterioElementHost;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    public class TabResidentialSummaryUserControl : SubTabNamelessContainer
    {
        public Label lblSummary;
        public Label lblSummaryTitle;
        public Label lblSummarySecLoan;
        public Label lblSummaryPurPrice;
        public Label lblSummaryPurPriceTitle;
        public Label lblSummarySecLoanTitle;
        public Label lblSummaryClub;
        public Label lblSummaryProdTitle;
        public Label lblSummaryClubTitle;
        public Label lblSummaryCorrAddr2;
        public Label lblSummaryCorrAddr3;
        public Label lblSummaryCorrAddr4;
        public Label lblSummaryCorrAddr5;
        public Label lblSummaryCorrAddr6;
        public Label lblSummaryCorrAddr1;
        public Label lblSummaryAppDetails;
        public Label lblSummaryAppDetailsTitle;
        public Label lblSummaryTerm;
        public Label lblSummaryTermTitle;
        public Label lblSummaryPropAddr2;
        public Label lblSummaryPropAddr3;
        public Label lblSummaryPropAddr4;
        public Label lblSummaryPropAddr5;
        public Label lblSummaryPropAddr6;
        public Label lblSummaryPropAddr1;
        public Label lblSummaryPropAddrTitle;
        public BriterioElementHost elementHostRepaymentVehiclesSummaryView;
        public DorraBex.Views.RepaymentVehiclesSummaryView repaymentVehiclesSummaryView;

        public TabResidentialSummaryUserControl()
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

        private void InitializeComponent()
        {
            this.elementHostRepaymentVehiclesSummaryView = new BriterioElementHost();
            this.repaymentVehiclesSummaryView = new DorraBex.Views.RepaymentVehiclesSummaryView();
            this.lblSummaryPropAddr2 = new Label();
            this.lblSummaryPropAddr3 = new Label();
            this.lblSummaryPropAddr4 = new Label();
            this.lblSummaryPropAddr5 = new Label();
            this.lblSummaryPropAddr6 = new Label();
            this.lblSummaryPropAddr1 = new Label();
            this.lblSummaryPropAddrTitle = new Label();
            this.lblSummaryTerm = new Label();
            this.lblSummarySecLoan = new Label();
            this.lblSummaryPurPrice = new Label();
            this.lblSummaryPurPriceTitle = new Label();
            this.lblSummarySecLoanTitle = new Label();
            this.lblSummaryTermTitle = new Label();
            this.lblSummaryClub = new Label();
            this.lblSummaryProdTitle = new Label();
            this.lblSummaryClubTitle = new Label();
            this.lblSummaryCorrAddr2 = new Label();
            this.lblSummaryCorrAddr3 = new Label();
            this.lblSummaryCorrAddr4 = new Label();
            this.lblSummaryCorrAddr5 = new Label();
            this.lblSummaryCorrAddr6 = new Label();
            this.lblSummaryCorrAddr1 = new Label();
            this.lblSummaryAppDetails = new Label();
            this.lblSummaryAppDetailsTitle = new Label();
            this.lblSummary = new Label();
            this.lblSummaryTitle = new Label();
            this.SuspendLayout();
            //
            // lblHeading
            //
            this.lblHeading.Text = "";
            //
            // lblSubHeading
            //
            this.lblSubHeading.Text = "";
            //
            // elementHostRepaymentVehiclesSummaryView
            //
            this.elementHostRepaymentVehiclesSummaryView.Location = new System.Drawing.Point(347, 208);
            this.elementHostRepaymentVehiclesSummaryView.Name = "elementHostRepaymentVehiclesSummaryView";
            this.elementHostRepaymentVehiclesSummaryView.Size = new System.Drawing.Size(222, 68);
            this.elementHostRepaymentVehiclesSummaryView.TabIndex = 1080;
            this.elementHostRepaymentVehiclesSummaryView.Text = "repaymentVehicleSummaryElementHost";
            this.elementHostRepaymentVehiclesSummaryView.UseWaitCursor = true;
            this.elementHostRepaymentVehiclesSummaryView.Child = this.repaymentVehiclesSummaryView;
            // 
            // lblSummaryPropAddr2
            // 
            this.lblSummaryPropAddr2.Location = new System.Drawing.Point(344, 128);
            this.lblSummaryPropAddr2.Name = "lblSummaryPropAddr2";
            this.lblSummaryPropAddr2.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr2.TabIndex = 1078;
            this.lblSummaryPropAddr2.Text = "Property Address Line Two";
            this.lblSummaryPropAddr2.UseMnemonic = false;
            // 
            // lblSummaryPropAddr3
            // 
            this.lblSummaryPropAddr3.Location = new System.Drawing.Point(344, 144);
            this.lblSummaryPropAddr3.Name = "lblSummaryPropAddr3";
            this.lblSummaryPropAddr3.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr3.TabIndex = 1077;
            this.lblSummaryPropAddr3.Text = "Property Address Line Three";
            this.lblSummaryPropAddr3.UseMnemonic = false;
            // 
            // lblSummaryPropAddr4
            // 
            this.lblSummaryPropAddr4.Location = new System.Drawing.Point(344, 160);
            this.lblSummaryPropAddr4.Name = "lblSummaryPropAddr4";
            this.lblSummaryPropAddr4.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr4.TabIndex = 1076;
            this.lblSummaryPropAddr4.Text = "Property Address Line Four";
            this.lblSummaryPropAddr4.UseMnemonic = false;
            // 
            // lblSummaryPropAddr5
            // 
            this.lblSummaryPropAddr5.Location = new System.Drawing.Point(344, 176);
            this.lblSummaryPropAddr5.Name = "lblSummaryPropAddr5";
            this.lblSummaryPropAddr5.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr5.TabIndex = 1075;
            this.lblSummaryPropAddr5.Text = "Property Address Line Five";
            this.lblSummaryPropAddr5.UseMnemonic = false;
            // 
            // lblSummaryPropAddr6
            // 
            this.lblSummaryPropAddr6.Location = new System.Drawing.Point(344, 192);
            this.lblSummaryPropAddr6.Name = "lblSummaryPropAddr6";
            this.lblSummaryPropAddr6.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr6.TabIndex = 1074;
            this.lblSummaryPropAddr6.Text = "Property Address Line Six";
            this.lblSummaryPropAddr6.UseMnemonic = false;
            // 
            // lblSummaryPropAddr1
            // 
            this.lblSummaryPropAddr1.Location = new System.Drawing.Point(344, 112);
            this.lblSummaryPropAddr1.Name = "lblSummaryPropAddr1";
            this.lblSummaryPropAddr1.Size = new System.Drawing.Size(416, 15);
            this.lblSummaryPropAddr1.TabIndex = 1073;
            this.lblSummaryPropAddr1.Text = "Property Address Line One";
            this.lblSummaryPropAddr1.UseMnemonic = false;
            // 
            // lblSummaryPropAddrTitle
            // 
            this.lblSummaryPropAddrTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryPropAddrTitle.Location = new System.Drawing.Point(344, 96);
            this.lblSummaryPropAddrTitle.Name = "lblSummaryPropAddrTitle";
            this.lblSummaryPropAddrTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryPropAddrTitle.TabIndex = 1072;
            this.lblSummaryPropAddrTitle.Text = "Property Address";
            this.lblSummaryPropAddrTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryTerm
            // 
            this.lblSummaryTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryTerm.Location = new System.Drawing.Point(94, 176);
            this.lblSummaryTerm.Name = "lblSummaryTerm";
            this.lblSummaryTerm.Size = new System.Drawing.Size(116, 14);
            this.lblSummaryTerm.TabIndex = 1071;
            this.lblSummaryTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummarySecLoan
            // 
            this.lblSummarySecLoan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummarySecLoan.Location = new System.Drawing.Point(120, 144);
            this.lblSummarySecLoan.Name = "lblSummarySecLoan";
            this.lblSummarySecLoan.Size = new System.Drawing.Size(116, 14);
            this.lblSummarySecLoan.TabIndex = 1069;
            this.lblSummarySecLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryPurPrice
            // 
            this.lblSummaryPurPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryPurPrice.Location = new System.Drawing.Point(128, 128);
            this.lblSummaryPurPrice.Name = "lblSummaryPurPrice";
            this.lblSummaryPurPrice.Size = new System.Drawing.Size(116, 14);
            this.lblSummaryPurPrice.TabIndex = 1068;
            this.lblSummaryPurPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryPurPriceTitle
            // 
            this.lblSummaryPurPriceTitle.Location = new System.Drawing.Point(32, 128);
            this.lblSummaryPurPriceTitle.Name = "lblSummaryPurPriceTitle";
            this.lblSummaryPurPriceTitle.Size = new System.Drawing.Size(94, 15);
            this.lblSummaryPurPriceTitle.TabIndex = 1067;
            this.lblSummaryPurPriceTitle.Text = "Purchase Price: £";
            // 
            // lblSummarySecLoanTitle
            // 
            this.lblSummarySecLoanTitle.Location = new System.Drawing.Point(32, 144);
            this.lblSummarySecLoanTitle.Name = "lblSummarySecLoanTitle";
            this.lblSummarySecLoanTitle.Size = new System.Drawing.Size(88, 15);
            this.lblSummarySecLoanTitle.TabIndex = 1066;
            this.lblSummarySecLoanTitle.Text = "Secured Loan: £";
            // 
            // lblSummaryTermTitle
            // 
            this.lblSummaryTermTitle.Location = new System.Drawing.Point(32, 176);
            this.lblSummaryTermTitle.Name = "lblSummaryTermTitle";
            this.lblSummaryTermTitle.Size = new System.Drawing.Size(62, 15);
            this.lblSummaryTermTitle.TabIndex = 1064;
            this.lblSummaryTermTitle.Text = "Loan Term:";
            // 
            // lblSummaryClub
            // 
            this.lblSummaryClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryClub.Location = new System.Drawing.Point(112, 72);
            this.lblSummaryClub.Name = "lblSummaryClub";
            this.lblSummaryClub.Size = new System.Drawing.Size(360, 14);
            this.lblSummaryClub.TabIndex = 1062;
            this.lblSummaryClub.Text = "Club or Network Name";
            this.lblSummaryClub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryProdTitle
            // 
            this.lblSummaryProdTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryProdTitle.Location = new System.Drawing.Point(32, 96);
            this.lblSummaryProdTitle.Name = "lblSummaryProdTitle";
            this.lblSummaryProdTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryProdTitle.TabIndex = 1061;
            this.lblSummaryProdTitle.Text = "Product/Loan Details:";
            this.lblSummaryProdTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryClubTitle
            // 
            this.lblSummaryClubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryClubTitle.Location = new System.Drawing.Point(32, 72);
            this.lblSummaryClubTitle.Name = "lblSummaryClubTitle";
            this.lblSummaryClubTitle.Size = new System.Drawing.Size(84, 14);
            this.lblSummaryClubTitle.TabIndex = 1060;
            this.lblSummaryClubTitle.Text = "Club/Network:";
            this.lblSummaryClubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryCorrAddr2
            // 
            this.lblSummaryCorrAddr2.Location = new System.Drawing.Point(32, 256);
            this.lblSummaryCorrAddr2.Name = "lblSummaryCorrAddr2";
            this.lblSummaryCorrAddr2.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr2.TabIndex = 1059;
            this.lblSummaryCorrAddr2.Text = "Correspondence Address Line Two";
            this.lblSummaryCorrAddr2.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr3
            // 
            this.lblSummaryCorrAddr3.Location = new System.Drawing.Point(32, 272);
            this.lblSummaryCorrAddr3.Name = "lblSummaryCorrAddr3";
            this.lblSummaryCorrAddr3.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr3.TabIndex = 1058;
            this.lblSummaryCorrAddr3.Text = "Correspondence Address Line Three";
            this.lblSummaryCorrAddr3.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr4
            // 
            this.lblSummaryCorrAddr4.Location = new System.Drawing.Point(32, 288);
            this.lblSummaryCorrAddr4.Name = "lblSummaryCorrAddr4";
            this.lblSummaryCorrAddr4.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr4.TabIndex = 1057;
            this.lblSummaryCorrAddr4.Text = "Correspondence Address Line Four";
            this.lblSummaryCorrAddr4.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr5
            // 
            this.lblSummaryCorrAddr5.Location = new System.Drawing.Point(32, 304);
            this.lblSummaryCorrAddr5.Name = "lblSummaryCorrAddr5";
            this.lblSummaryCorrAddr5.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr5.TabIndex = 1056;
            this.lblSummaryCorrAddr5.Text = "Correspondence Address Line Five";
            this.lblSummaryCorrAddr5.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr6
            // 
            this.lblSummaryCorrAddr6.Location = new System.Drawing.Point(32, 320);
            this.lblSummaryCorrAddr6.Name = "lblSummaryCorrAddr6";
            this.lblSummaryCorrAddr6.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr6.TabIndex = 1055;
            this.lblSummaryCorrAddr6.Text = "Correspondence Address Line Six";
            this.lblSummaryCorrAddr6.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr1
            // 
            this.lblSummaryCorrAddr1.Location = new System.Drawing.Point(32, 240);
            this.lblSummaryCorrAddr1.Name = "lblSummaryCorrAddr1";
            this.lblSummaryCorrAddr1.Size = new System.Drawing.Size(310, 15);
            this.lblSummaryCorrAddr1.TabIndex = 1054;
            this.lblSummaryCorrAddr1.Text = "Correspondence Address Line One";
            this.lblSummaryCorrAddr1.UseMnemonic = false;
            // 
            // lblSummaryAppDetails
            // 
            this.lblSummaryAppDetails.AutoEllipsis = true;
            this.lblSummaryAppDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppDetails.Location = new System.Drawing.Point(32, 224);
            this.lblSummaryAppDetails.Name = "lblSummaryAppDetails";
            this.lblSummaryAppDetails.Size = new System.Drawing.Size(310, 14);
            this.lblSummaryAppDetails.TabIndex = 1052;
            this.lblSummaryAppDetails.Text = "Mr John Sample-Person && Miss Jane Example-Applicant";
            this.lblSummaryAppDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryAppDetailsTitle
            // 
            this.lblSummaryAppDetailsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppDetailsTitle.Location = new System.Drawing.Point(32, 208);
            this.lblSummaryAppDetailsTitle.Name = "lblSummaryAppDetailsTitle";
            this.lblSummaryAppDetailsTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryAppDetailsTitle.TabIndex = 1051;
            this.lblSummaryAppDetailsTitle.Text = "Application Details:";
            this.lblSummaryAppDetailsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummary
            // 
            this.lblSummary.Location = new System.Drawing.Point(24, 32);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(738, 28);
            this.lblSummary.TabIndex = 1043;
            this.lblSummary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSummaryTitle
            // 
            this.lblSummaryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryTitle.Location = new System.Drawing.Point(24, 14);
            this.lblSummaryTitle.Name = "lblSummaryTitle";
            this.lblSummaryTitle.Size = new System.Drawing.Size(738, 14);
            this.lblSummaryTitle.TabIndex = 1042;
            this.lblSummaryTitle.Text = "This is a Summary of your Requirements";
            this.lblSummaryTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TabResidentialSummaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblSummaryClub);
            this.Controls.Add(this.lblSummaryTitle);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblSummaryAppDetailsTitle);
            this.Controls.Add(this.lblSummaryAppDetails);
            this.Controls.Add(this.lblSummaryCorrAddr1);
            this.Controls.Add(this.lblSummaryCorrAddr6);
            this.Controls.Add(this.lblSummaryCorrAddr5);
            this.Controls.Add(this.lblSummaryCorrAddr4);
            this.Controls.Add(this.lblSummaryCorrAddr3);
            this.Controls.Add(this.lblSummaryCorrAddr2);
            this.Controls.Add(this.lblSummaryClubTitle);
            this.Controls.Add(this.lblSummaryProdTitle);
            this.Controls.Add(this.lblSummaryTermTitle);
            this.Controls.Add(this.lblSummarySecLoanTitle);
            this.Controls.Add(this.lblSummaryPurPriceTitle);
            this.Controls.Add(this.lblSummaryPurPrice);
            this.Controls.Add(this.lblSummarySecLoan);
            this.Controls.Add(this.lblSummaryTerm);
            this.Controls.Add(this.lblSummaryPropAddrTitle);
            this.Controls.Add(this.lblSummaryPropAddr1);
            this.Controls.Add(this.lblSummaryPropAddr6);
            this.Controls.Add(this.lblSummaryPropAddr5);
            this.Controls.Add(this.lblSummaryPropAddr4);
            this.Controls.Add(this.lblSummaryPropAddr3);
            this.Controls.Add(this.lblSummaryPropAddr2);
            this.Controls.Add(this.elementHostRepaymentVehiclesSummaryView);
            this.Name = "TabResidentialSummaryUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.elementHostRepaymentVehiclesSummaryView, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr2, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr3, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr4, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr5, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr6, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr1, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddrTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryTerm, 0);
            this.Controls.SetChildIndex(this.lblSummarySecLoan, 0);
            this.Controls.SetChildIndex(this.lblSummaryPurPrice, 0);
            this.Controls.SetChildIndex(this.lblSummaryPurPriceTitle, 0);
            this.Controls.SetChildIndex(this.lblSummarySecLoanTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryTermTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryProdTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryClubTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr2, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr3, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr4, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr5, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr6, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr1, 0);
            this.Controls.SetChildIndex(this.lblSummaryAppDetails, 0);
            this.Controls.SetChildIndex(this.lblSummaryAppDetailsTitle, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.lblSummaryTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryClub, 0);
            this.ResumeLayout(false);

        }
    }
}
