/*
 * Builds a remortgage-details form section: a bold heading, a yes/no question and a panel of
 * inputs for lender, account number, loan start date, original purchase price and loan purpose,
 * plus a hidden applicant-choice pair. The constructor creates and positions every control once.
 * No handlers or data loading are wired here, so outside code reads and fills the public fields.
 */
using DorraBex.Registration.Core;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    public class TabRemortgageDetailsUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label label91;
        /// <summary>
        /// MaxLength is 7, so entry stops at seven characters, e.g. 9999999; no numeric check is
        /// made in this class.
        /// </summary>
        public System.Windows.Forms.TextBox tbOriginalPurchasePrice;
        public DateFields dfDateLoanStarted;
        public System.Windows.Forms.Label lblHeadingRemortgageDetails;
        public YesNo yesNoPropNRMortgage;
        public System.Windows.Forms.Label lblPropNRMortgage;
        /// <summary>
        /// Starts hidden, as does its label, and nothing in this class shows it.
        /// </summary>
        public App1OrApp2Checkboxes app1OrApp2PropWhoseMortgage;
        public System.Windows.Forms.Label lblPropWhoseMortgage;
        public System.Windows.Forms.ComboBox cmbPropLender;
        public System.Windows.Forms.Label lblPropLender;
        /// <summary>
        /// MaxLength caps the account number at 12 characters.
        /// </summary>
        public System.Windows.Forms.TextBox tbPropMortAccountNum;
        public System.Windows.Forms.Label lblPropMortAccountNum;
        public System.Windows.Forms.Label lblPropPurposeOfLoan;
        public System.Windows.Forms.Panel pnlPropRemortgageDetails;
        public System.Windows.Forms.Label lblOriginalPurchasePrice;
        public System.Windows.Forms.ComboBox cmbPurposeOfLoan;

        public TabRemortgageDetailsUserControl() : base()
        {
            // Every public field is null until this runs, since it creates them all.
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so this tab adds no load-time setup of its own.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, when disposing is true, not
            // from a finalizer; base.Dispose still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPropRemortgageDetails = new System.Windows.Forms.Panel();
            this.cmbPurposeOfLoan = new System.Windows.Forms.ComboBox();
            this.lblPropPurposeOfLoan = new System.Windows.Forms.Label();
            this.lblPropWhoseMortgage = new System.Windows.Forms.Label();
            this.app1OrApp2PropWhoseMortgage = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
            this.dfDateLoanStarted = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblPropLender = new System.Windows.Forms.Label();
            this.cmbPropLender = new System.Windows.Forms.ComboBox();
            this.label91 = new System.Windows.Forms.Label();
            this.tbOriginalPurchasePrice = new System.Windows.Forms.TextBox();
            this.lblPropMortAccountNum = new System.Windows.Forms.Label();
            this.tbPropMortAccountNum = new System.Windows.Forms.TextBox();
            this.lblOriginalPurchasePrice = new System.Windows.Forms.Label();
            this.yesNoPropNRMortgage = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPropNRMortgage = new System.Windows.Forms.Label();
            this.lblHeadingRemortgageDetails = new System.Windows.Forms.Label();
            // 
            // pnlPropRemortgageDetails
            // 
            this.pnlPropRemortgageDetails.Controls.Add(this.cmbPurposeOfLoan);
            this.pnlPropRemortgageDetails.Controls.Add(this.lblPropPurposeOfLoan);
            this.pnlPropRemortgageDetails.Controls.Add(this.lblPropWhoseMortgage);
            this.pnlPropRemortgageDetails.Controls.Add(this.app1OrApp2PropWhoseMortgage);
            this.pnlPropRemortgageDetails.Controls.Add(this.dfDateLoanStarted);
            this.pnlPropRemortgageDetails.Controls.Add(this.lblPropLender);
            this.pnlPropRemortgageDetails.Controls.Add(this.cmbPropLender);
            this.pnlPropRemortgageDetails.Controls.Add(this.label91);
            this.pnlPropRemortgageDetails.Controls.Add(this.tbOriginalPurchasePrice);
            this.pnlPropRemortgageDetails.Controls.Add(this.lblPropMortAccountNum);
            this.pnlPropRemortgageDetails.Controls.Add(this.tbPropMortAccountNum);
            this.pnlPropRemortgageDetails.Controls.Add(this.lblOriginalPurchasePrice);
            this.pnlPropRemortgageDetails.Location = new System.Drawing.Point(26, 72);
            this.pnlPropRemortgageDetails.Name = "pnlPropRemortgageDetails";
            this.pnlPropRemortgageDetails.Size = new System.Drawing.Size(458, 258);
            this.pnlPropRemortgageDetails.TabIndex = 627;
            // 
            // cmbPurposeOfLoan
            // 
            this.cmbPurposeOfLoan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurposeOfLoan.ItemHeight = 13;
            this.cmbPurposeOfLoan.Location = new System.Drawing.Point(188, 154);
            this.cmbPurposeOfLoan.Name = "cmbPurposeOfLoan";
            this.cmbPurposeOfLoan.Size = new System.Drawing.Size(230, 21);
            this.cmbPurposeOfLoan.TabIndex = 623;
            // 
            // lblPropPurposeOfLoan
            // 
            this.lblPropPurposeOfLoan.Location = new System.Drawing.Point(0, 154);
            this.lblPropPurposeOfLoan.Name = "lblPropPurposeOfLoan";
            this.lblPropPurposeOfLoan.Size = new System.Drawing.Size(134, 16);
            this.lblPropPurposeOfLoan.TabIndex = 624;
            this.lblPropPurposeOfLoan.Text = "Purpose of Loan";
            // 
            // lblPropWhoseMortgage
            // 
            this.lblPropWhoseMortgage.Location = new System.Drawing.Point(0, 4);
            this.lblPropWhoseMortgage.Name = "lblPropWhoseMortgage";
            this.lblPropWhoseMortgage.Size = new System.Drawing.Size(134, 16);
            this.lblPropWhoseMortgage.TabIndex = 616;
            this.lblPropWhoseMortgage.Text = "Whose mortgage is this?";
            this.lblPropWhoseMortgage.Visible = false;
            // 
            // app1OrApp2PropWhoseMortgage
            // 
            this.app1OrApp2PropWhoseMortgage.Applicant1Checked = false;
            this.app1OrApp2PropWhoseMortgage.Applicant2Checked = false;
            this.app1OrApp2PropWhoseMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.app1OrApp2PropWhoseMortgage.ControlText = "0";
            this.app1OrApp2PropWhoseMortgage.Location = new System.Drawing.Point(254, 2);
            this.app1OrApp2PropWhoseMortgage.Name = "app1OrApp2PropWhoseMortgage";
            this.app1OrApp2PropWhoseMortgage.Size = new System.Drawing.Size(160, 20);
            this.app1OrApp2PropWhoseMortgage.TabIndex = 615;
            this.app1OrApp2PropWhoseMortgage.Visible = false;
            // 
            // dfDateLoanStarted
            // 
            this.dfDateLoanStarted.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateLoanStarted.ControlText = "";
            this.dfDateLoanStarted.Location = new System.Drawing.Point(230, 78);
            this.dfDateLoanStarted.Name = "dfDateLoanStarted";
            this.dfDateLoanStarted.Size = new System.Drawing.Size(188, 20);
            this.dfDateLoanStarted.TabIndex = 2;
            // 
            // lblPropLender
            // 
            this.lblPropLender.Location = new System.Drawing.Point(0, 30);
            this.lblPropLender.Name = "lblPropLender";
            this.lblPropLender.Size = new System.Drawing.Size(150, 16);
            this.lblPropLender.TabIndex = 618;
            this.lblPropLender.Text = "Please provide lender name";
            // 
            // cmbPropLender
            // 
            this.cmbPropLender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropLender.ItemHeight = 13;
            this.cmbPropLender.Location = new System.Drawing.Point(188, 28);
            this.cmbPropLender.Name = "cmbPropLender";
            this.cmbPropLender.Size = new System.Drawing.Size(230, 21);
            this.cmbPropLender.TabIndex = 617;
            // 
            // label91
            // 
            this.label91.Location = new System.Drawing.Point(0, 82);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(129, 16);
            this.label91.TabIndex = 612;
            this.label91.Text = "Date Loan Started";
            // 
            // tbOriginalPurchasePrice
            // 
            this.tbOriginalPurchasePrice.Location = new System.Drawing.Point(188, 106);
            this.tbOriginalPurchasePrice.MaxLength = 7;
            this.tbOriginalPurchasePrice.Name = "tbOriginalPurchasePrice";
            this.tbOriginalPurchasePrice.Size = new System.Drawing.Size(230, 20);
            this.tbOriginalPurchasePrice.TabIndex = 1;
            // 
            // lblPropMortAccountNum
            // 
            this.lblPropMortAccountNum.Location = new System.Drawing.Point(0, 56);
            this.lblPropMortAccountNum.Name = "lblPropMortAccountNum";
            this.lblPropMortAccountNum.Size = new System.Drawing.Size(148, 16);
            this.lblPropMortAccountNum.TabIndex = 621;
            this.lblPropMortAccountNum.Text = "Mortgage Account Number";
            // 
            // tbPropMortAccountNum
            // 
            this.tbPropMortAccountNum.Location = new System.Drawing.Point(188, 56);
            this.tbPropMortAccountNum.MaxLength = 12;
            this.tbPropMortAccountNum.Name = "tbPropMortAccountNum";
            this.tbPropMortAccountNum.Size = new System.Drawing.Size(230, 20);
            this.tbPropMortAccountNum.TabIndex = 619;
            // 
            // lblOriginalPurchasePrice
            // 
            this.lblOriginalPurchasePrice.Location = new System.Drawing.Point(0, 106);
            this.lblOriginalPurchasePrice.Name = "lblOriginalPurchasePrice";
            this.lblOriginalPurchasePrice.Size = new System.Drawing.Size(129, 16);
            this.lblOriginalPurchasePrice.TabIndex = 611;
            this.lblOriginalPurchasePrice.Text = "Original Purchase Price";
            // 
            // yesNoPropNRMortgage
            // 
            this.yesNoPropNRMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropNRMortgage.ControlText = "";
            this.yesNoPropNRMortgage.Location = new System.Drawing.Point(352, 42);
            this.yesNoPropNRMortgage.Name = "yesNoPropNRMortgage";
            this.yesNoPropNRMortgage.NoChecked = false;
            this.yesNoPropNRMortgage.Size = new System.Drawing.Size(88, 24);
            this.yesNoPropNRMortgage.TabIndex = 613;
            this.yesNoPropNRMortgage.YesChecked = false;
            // 
            // lblPropNRMortgage
            // 
            this.lblPropNRMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropNRMortgage.Location = new System.Drawing.Point(24, 46);
            this.lblPropNRMortgage.Name = "lblPropNRMortgage";
            this.lblPropNRMortgage.Size = new System.Drawing.Size(196, 16);
            this.lblPropNRMortgage.TabIndex = 614;
            this.lblPropNRMortgage.Text = "Is your mortgage with Northbrook Bank?";
            // 
            // lblHeadingRemortgageDetails
            // 
            this.lblHeadingRemortgageDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingRemortgageDetails.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingRemortgageDetails.Name = "lblHeadingRemortgageDetails";
            this.lblHeadingRemortgageDetails.Size = new System.Drawing.Size(718, 16);
            this.lblHeadingRemortgageDetails.TabIndex = 608;
            this.lblHeadingRemortgageDetails.Text = "MORTGAGE REQUIRED - REMORTGAGE DETAILS";
            this.pnlPropRemortgageDetails.ResumeLayout(false);
            // 
            // TabRemortgageDetailsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlPropRemortgageDetails);
            this.Controls.Add(this.yesNoPropNRMortgage);
            this.Controls.Add(this.lblPropNRMortgage);
            this.Controls.Add(this.lblHeadingRemortgageDetails);
            this.Name = "TabRemortgageDetailsUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.pnlPropRemortgageDetails, 0);
            this.Controls.SetChildIndex(this.yesNoPropNRMortgage, 0);
            this.Controls.SetChildIndex(this.lblPropNRMortgage, 0);
            this.Controls.SetChildIndex(this.lblHeadingRemortgageDetails, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
