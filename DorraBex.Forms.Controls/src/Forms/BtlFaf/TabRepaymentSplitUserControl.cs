/*
 * A Windows Forms panel for a mortgage repayment split. It shows a bold heading, text boxes for
 * interest-only and capital-and-interest amounts, and labels for a total secured loan amount. The
 * constructor builds the layout, and nothing in this class fills or reads the values.
 */
namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    public class TabRepaymentSplitUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label lblHeadingRepaymentSplit;
        /// <summary>
        /// Both split text boxes accept at most seven characters. Nothing here checks that they are
        /// numeric or adds them up.
        /// </summary>
        public System.Windows.Forms.TextBox tbCapitalAndInterest;
        public System.Windows.Forms.Label lblCapitalAndInterest;
        /// <summary>
        /// TabIndex 1 puts this box ahead of capital and interest (2), matching its higher position
        /// (y 48 against 74).
        /// </summary>
        public System.Windows.Forms.TextBox tbInterestOnly;
        public System.Windows.Forms.Label lblInterestOnly;
        /// <summary>
        /// Hidden, and placed two pixels below the total label (y 104 against 102) with the same x
        /// and width, so the two would overlap if it were shown.
        /// </summary>
        public System.Windows.Forms.Label lblDisplayUnsecuredLoanAmount;
        /// <summary>
        /// The designer gives this label no text, so it stays blank until other code writes the
        /// total into it.
        /// </summary>
        public System.Windows.Forms.Label lblDisplayTotalSecuredLoanAmount;
        public System.Windows.Forms.Label lblTotalSecuredLoanAmountRepayment;

        public TabRepaymentSplitUserControl()
            : base()
        {
            // The public controls are created only here, so they stay null until this call runs.
            InitializeComponent();
        }

        /// <summary>
        /// Nothing runs at load time, so the total is not worked out in this class.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.lblDisplayTotalSecuredLoanAmount = new System.Windows.Forms.Label();
            this.lblTotalSecuredLoanAmountRepayment = new System.Windows.Forms.Label();
            this.lblDisplayUnsecuredLoanAmount = new System.Windows.Forms.Label();
            this.tbCapitalAndInterest = new System.Windows.Forms.TextBox();
            this.lblCapitalAndInterest = new System.Windows.Forms.Label();
            this.tbInterestOnly = new System.Windows.Forms.TextBox();
            this.lblInterestOnly = new System.Windows.Forms.Label();
            this.lblHeadingRepaymentSplit = new System.Windows.Forms.Label();
            // 
            // lblDisplayTotalSecuredLoanAmount
            // 
            this.lblDisplayTotalSecuredLoanAmount.Location = new System.Drawing.Point(186, 102);
            this.lblDisplayTotalSecuredLoanAmount.Name = "lblDisplayTotalSecuredLoanAmount";
            this.lblDisplayTotalSecuredLoanAmount.Size = new System.Drawing.Size(190, 16);
            this.lblDisplayTotalSecuredLoanAmount.TabIndex = 617;
            // 
            // lblTotalSecuredLoanAmountRepayment
            // 
            this.lblTotalSecuredLoanAmountRepayment.Location = new System.Drawing.Point(22, 102);
            this.lblTotalSecuredLoanAmountRepayment.Name = "lblTotalSecuredLoanAmountRepayment";
            this.lblTotalSecuredLoanAmountRepayment.Size = new System.Drawing.Size(146, 16);
            this.lblTotalSecuredLoanAmountRepayment.TabIndex = 616;
            this.lblTotalSecuredLoanAmountRepayment.Text = "Total Secured Loan Amount";
            // 
            // lblDisplayUnsecuredLoanAmount
            // 
            this.lblDisplayUnsecuredLoanAmount.Location = new System.Drawing.Point(186, 104);
            this.lblDisplayUnsecuredLoanAmount.Name = "lblDisplayUnsecuredLoanAmount";
            this.lblDisplayUnsecuredLoanAmount.Size = new System.Drawing.Size(190, 16);
            this.lblDisplayUnsecuredLoanAmount.TabIndex = 615;
            this.lblDisplayUnsecuredLoanAmount.Visible = false;
            // 
            // tbCapitalAndInterest
            // 
            this.tbCapitalAndInterest.Location = new System.Drawing.Point(184, 74);
            this.tbCapitalAndInterest.MaxLength = 7;
            this.tbCapitalAndInterest.Name = "tbCapitalAndInterest";
            this.tbCapitalAndInterest.Size = new System.Drawing.Size(192, 20);
            this.tbCapitalAndInterest.TabIndex = 2;
            // 
            // lblCapitalAndInterest
            // 
            this.lblCapitalAndInterest.Location = new System.Drawing.Point(22, 76);
            this.lblCapitalAndInterest.Name = "lblCapitalAndInterest";
            this.lblCapitalAndInterest.Size = new System.Drawing.Size(129, 16);
            this.lblCapitalAndInterest.TabIndex = 613;
            this.lblCapitalAndInterest.Text = "Capital and Interest";
            // 
            // tbInterestOnly
            // 
            this.tbInterestOnly.Location = new System.Drawing.Point(184, 48);
            this.tbInterestOnly.MaxLength = 7;
            this.tbInterestOnly.Name = "tbInterestOnly";
            this.tbInterestOnly.Size = new System.Drawing.Size(192, 20);
            this.tbInterestOnly.TabIndex = 1;
            // 
            // lblInterestOnly
            // 
            this.lblInterestOnly.Location = new System.Drawing.Point(22, 48);
            this.lblInterestOnly.Name = "lblInterestOnly";
            this.lblInterestOnly.Size = new System.Drawing.Size(129, 16);
            this.lblInterestOnly.TabIndex = 612;
            this.lblInterestOnly.Text = "Interest Only";
            // 
            // lblHeadingRepaymentSplit
            // 
            this.lblHeadingRepaymentSplit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingRepaymentSplit.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingRepaymentSplit.Name = "lblHeadingRepaymentSplit";
            this.lblHeadingRepaymentSplit.Size = new System.Drawing.Size(720, 16);
            this.lblHeadingRepaymentSplit.TabIndex = 609;
            this.lblHeadingRepaymentSplit.Text = "MORTGAGE REQUIRED - REPAYMENT SPLIT";
            // 
            // TabRepaymentSplitUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblDisplayTotalSecuredLoanAmount);
            this.Controls.Add(this.lblTotalSecuredLoanAmountRepayment);
            this.Controls.Add(this.lblDisplayUnsecuredLoanAmount);
            this.Controls.Add(this.tbCapitalAndInterest);
            this.Controls.Add(this.lblCapitalAndInterest);
            this.Controls.Add(this.tbInterestOnly);
            this.Controls.Add(this.lblInterestOnly);
            this.Controls.Add(this.lblHeadingRepaymentSplit);
            this.Name = "TabRepaymentSplitUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblDisplayTotalSecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.lblTotalSecuredLoanAmountRepayment, 0);
            this.Controls.SetChildIndex(this.lblDisplayUnsecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.tbCapitalAndInterest, 0);
            this.Controls.SetChildIndex(this.lblCapitalAndInterest, 0);
            this.Controls.SetChildIndex(this.tbInterestOnly, 0);
            this.Controls.SetChildIndex(this.lblInterestOnly, 0);
            this.Controls.SetChildIndex(this.lblHeadingRepaymentSplit, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
