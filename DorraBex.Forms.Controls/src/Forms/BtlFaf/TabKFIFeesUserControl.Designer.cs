namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    using DorraBex.Offline.Forms.Shared;

    /// <summary>
    /// The tab for the mortgage fees.
    /// </summary>
    public class TabKFIFeesUserControl : SubTabNamelessContainer
    {
        #region Private members

        #region Controls - Declares

        /// <summary>
        /// The payment methods group.
        /// </summary>
        public System.Windows.Forms.GroupBox grpPaymentMethod;

        /// <summary>
        /// The lender fee (valuation).
        /// </summary>
        public System.Windows.Forms.TextBox txtValuationFee;

        /// <summary>
        /// The lender fee (arrangement).
        /// </summary>
        public System.Windows.Forms.TextBox txtArrangementFee;

        /// <summary>
        /// The payment method for arrange fee.
        /// </summary>
        public PaymentMethod paymentMethod_arrange;

        /// <summary>
        /// The payment method for valuation fee.
        /// </summary>
        public PaymentMethod paymentMethod_valuation;

        /// <summary>
        /// The lbl arrange fee.
        /// </summary>
        public System.Windows.Forms.Label lblArrangeFee;

        /// <summary>
        /// The lbl admin fee.
        /// </summary>
        public System.Windows.Forms.Label lblAdminFee;

        /// <summary>
        /// The lbl valuation fee.
        /// </summary>
        public System.Windows.Forms.Label lblValuationFee;

        /// <summary>
        /// The admin fee.
        /// </summary>
        public System.Windows.Forms.TextBox txtApplicationFee;

        /// <summary>
        /// The payment method for admin fee.
        /// </summary>
        public PaymentMethod paymentMethod_application;

        /// <summary>
        /// The lbl fees heading.
        /// </summary>
        public System.Windows.Forms.Label lblFeesHeading;

        /// <summary>
        /// The lbl additional borrowing fee.
        /// </summary>
        public System.Windows.Forms.Label lblAdditionalBorrowingFee;

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="TabKFIFeesUserControl"/> class.
        /// </summary>
        public TabKFIFeesUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// The on load initialisation.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// Dispose of the "native" and any managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAdditionalBorrowingFee = new System.Windows.Forms.Label();
            this.grpPaymentMethod = new System.Windows.Forms.GroupBox();
            this.txtValuationFee = new System.Windows.Forms.TextBox();
            this.txtApplicationFee = new System.Windows.Forms.TextBox();
            this.txtArrangementFee = new System.Windows.Forms.TextBox();
            this.paymentMethod_application = new DorraBex.Offline.Forms.Shared.PaymentMethod();
            this.paymentMethod_arrange = new DorraBex.Offline.Forms.Shared.PaymentMethod();
            this.paymentMethod_valuation = new DorraBex.Offline.Forms.Shared.PaymentMethod();
            this.lblArrangeFee = new System.Windows.Forms.Label();
            this.lblAdminFee = new System.Windows.Forms.Label();
            this.lblValuationFee = new System.Windows.Forms.Label();
            this.lblFeesHeading = new System.Windows.Forms.Label();
            this.grpPaymentMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAdditionalBorrowingFee
            // 
            this.lblAdditionalBorrowingFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblAdditionalBorrowingFee.Location = new System.Drawing.Point(44, 302);
            this.lblAdditionalBorrowingFee.Name = "lblAdditionalBorrowingFee";
            this.lblAdditionalBorrowingFee.Size = new System.Drawing.Size(300, 15);
            this.lblAdditionalBorrowingFee.TabIndex = 650;
            this.lblAdditionalBorrowingFee.Visible = false;
            // 
            // grpPaymentMethod
            // 
            this.grpPaymentMethod.Controls.Add(this.txtValuationFee);
            this.grpPaymentMethod.Controls.Add(this.txtApplicationFee);
            this.grpPaymentMethod.Controls.Add(this.txtArrangementFee);
            this.grpPaymentMethod.Controls.Add(this.paymentMethod_application);
            this.grpPaymentMethod.Controls.Add(this.paymentMethod_arrange);
            this.grpPaymentMethod.Controls.Add(this.paymentMethod_valuation);
            this.grpPaymentMethod.Controls.Add(this.lblArrangeFee);
            this.grpPaymentMethod.Controls.Add(this.lblAdminFee);
            this.grpPaymentMethod.Controls.Add(this.lblValuationFee);
            this.grpPaymentMethod.Location = new System.Drawing.Point(44, 34);
            this.grpPaymentMethod.Name = "grpPaymentMethod";
            this.grpPaymentMethod.Size = new System.Drawing.Size(608, 150);
            this.grpPaymentMethod.TabIndex = 646;
            this.grpPaymentMethod.TabStop = false;
            this.grpPaymentMethod.Text = "How do you wish to pay for the following";
            // 
            // txtValuationFee
            // 
            this.txtValuationFee.Location = new System.Drawing.Point(148, 28);
            this.txtValuationFee.Name = "txtValuationFee";
            this.txtValuationFee.ReadOnly = true;
            this.txtValuationFee.Size = new System.Drawing.Size(60, 20);
            this.txtValuationFee.TabIndex = 646;
            this.txtValuationFee.TabStop = false;
            // 
            // txtApplicationFee
            // 
            this.txtApplicationFee.Location = new System.Drawing.Point(148, 68);
            this.txtApplicationFee.Name = "txtApplicationFee";
            this.txtApplicationFee.ReadOnly = true;
            this.txtApplicationFee.Size = new System.Drawing.Size(60, 20);
            this.txtApplicationFee.TabIndex = 645;
            this.txtApplicationFee.TabStop = false;
            // 
            // txtArrangementFee
            // 
            this.txtArrangementFee.Location = new System.Drawing.Point(148, 108);
            this.txtArrangementFee.Name = "txtArrangementFee";
            this.txtArrangementFee.ReadOnly = true;
            this.txtArrangementFee.Size = new System.Drawing.Size(60, 20);
            this.txtArrangementFee.TabIndex = 644;
            this.txtArrangementFee.TabStop = false;
            // 
            // paymentMethod_application
            // 
            this.paymentMethod_application.AddToLoanChecked = false;
            this.paymentMethod_application.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_application.ControlText = "0";
            this.paymentMethod_application.Location = new System.Drawing.Point(222, 70);
            this.paymentMethod_application.NAChecked = false;
            this.paymentMethod_application.Name = "paymentMethod_application";
            this.paymentMethod_application.PaySeparatelyChecked = false;
            this.paymentMethod_application.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.AddToLoan;
            this.paymentMethod_application.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_application.TabIndex = 2;
            // 
            // paymentMethod_arrange
            // 
            this.paymentMethod_arrange.AddToLoanChecked = false;
            this.paymentMethod_arrange.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_arrange.ControlText = "0";
            this.paymentMethod_arrange.Location = new System.Drawing.Point(222, 110);
            this.paymentMethod_arrange.NAChecked = false;
            this.paymentMethod_arrange.Name = "paymentMethod_arrange";
            this.paymentMethod_arrange.PaySeparatelyChecked = false;
            this.paymentMethod_arrange.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.AddToLoan;
            this.paymentMethod_arrange.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_arrange.TabIndex = 3;
            // 
            // paymentMethod_valuation
            // 
            this.paymentMethod_valuation.AddToLoanChecked = false;
            this.paymentMethod_valuation.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_valuation.ControlText = "0";
            this.paymentMethod_valuation.Location = new System.Drawing.Point(222, 30);
            this.paymentMethod_valuation.NAChecked = false;
            this.paymentMethod_valuation.Name = "paymentMethod_valuation";
            this.paymentMethod_valuation.PaySeparatelyChecked = false;
            this.paymentMethod_valuation.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.AddToLoan;
            this.paymentMethod_valuation.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_valuation.TabIndex = 1;
            // 
            // lblArrangeFee
            // 
            this.lblArrangeFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblArrangeFee.Location = new System.Drawing.Point(46, 112);
            this.lblArrangeFee.Name = "lblArrangeFee";
            this.lblArrangeFee.Size = new System.Drawing.Size(120, 18);
            this.lblArrangeFee.TabIndex = 643;
            this.lblArrangeFee.Text = "Product fee";
            // 
            // lblAdminFee
            // 
            this.lblAdminFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblAdminFee.Location = new System.Drawing.Point(46, 72);
            this.lblAdminFee.Name = "lblAdminFee";
            this.lblAdminFee.Size = new System.Drawing.Size(120, 18);
            this.lblAdminFee.TabIndex = 642;
            this.lblAdminFee.Text = "Application fee";
            // 
            // lblValuationFee
            // 
            this.lblValuationFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblValuationFee.Location = new System.Drawing.Point(46, 32);
            this.lblValuationFee.Name = "lblValuationFee";
            this.lblValuationFee.Size = new System.Drawing.Size(120, 18);
            this.lblValuationFee.TabIndex = 641;
            this.lblValuationFee.Text = "Valuation report";
            // 
            // lblFeesHeading
            // 
            this.lblFeesHeading.BackColor = System.Drawing.SystemColors.Window;
            this.lblFeesHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFeesHeading.Location = new System.Drawing.Point(22, 14);
            this.lblFeesHeading.Name = "lblFeesHeading";
            this.lblFeesHeading.Size = new System.Drawing.Size(728, 16);
            this.lblFeesHeading.TabIndex = 644;
            this.lblFeesHeading.Text = "MORTGAGE FEES";
            // 
            // TabKFIFeesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblAdditionalBorrowingFee);
            this.Controls.Add(this.grpPaymentMethod);
            this.Controls.Add(this.lblFeesHeading);
            this.Name = "TabKFIFeesUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblAdditionalBorrowingFee, 0);
            this.Controls.SetChildIndex(this.grpPaymentMethod, 0);
            this.Controls.SetChildIndex(this.lblFeesHeading, 0);
            this.grpPaymentMethod.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
