using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    /// <summary>
    /// Fees tab of the illustration. The three fee boxes are read-only and filled by the hosting
    /// form; the direct valuation question and its label start hidden and are shown by the form
    /// only when the question applies.
    /// </summary>
    public class TabFeesUserControl : SubTabNamelessContainer
    {
        public GroupBox grpPaymentMethod;
        public TextBox txtValuationFee;
        public TextBox txtApplicationFee;
        public TextBox txtArrangementFee;
        public PaymentMethod paymentMethod_application;
        public PaymentMethod paymentMethod_arrange;
        public PaymentMethod paymentMethod_valuation;
        public Label lblArrangeFee;
        public Label lblAdminFee;
        public Label lblValuationFee;
        public Label lblValuationFeeNote;
        public Label lblDirectValuation;
        public YesNo ynDirectValuation;
        public Label label109;

        public TabFeesUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing to set up on load; the form fills the fees.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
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
            this.lblValuationFeeNote = new System.Windows.Forms.Label();
            this.lblDirectValuation = new System.Windows.Forms.Label();
            this.ynDirectValuation = new DorraBex.Offline.Forms.Shared.YesNo();
            this.label109 = new System.Windows.Forms.Label();
            this.grpPaymentMethod.SuspendLayout();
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
            this.grpPaymentMethod.Location = new System.Drawing.Point(36, 35);
            this.grpPaymentMethod.Name = "grpPaymentMethod";
            this.grpPaymentMethod.Size = new System.Drawing.Size(608, 112);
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
            this.txtApplicationFee.Location = new System.Drawing.Point(148, 51);
            this.txtApplicationFee.Name = "txtApplicationFee";
            this.txtApplicationFee.ReadOnly = true;
            this.txtApplicationFee.Size = new System.Drawing.Size(60, 20);
            this.txtApplicationFee.TabIndex = 645;
            this.txtApplicationFee.TabStop = false;
            // 
            // txtArrangementFee
            // 
            this.txtArrangementFee.Location = new System.Drawing.Point(148, 74);
            this.txtArrangementFee.Name = "txtArrangementFee";
            this.txtArrangementFee.ReadOnly = true;
            this.txtArrangementFee.Size = new System.Drawing.Size(60, 20);
            this.txtArrangementFee.TabIndex = 644;
            this.txtArrangementFee.TabStop = false;
            // 
            // paymentMethod_application
            // 
            this.paymentMethod_application.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_application.Location = new System.Drawing.Point(222, 53);
            this.paymentMethod_application.Name = "paymentMethod_application";
            this.paymentMethod_application.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_application.TabIndex = 2;
            // 
            // paymentMethod_arrange
            // 
            this.paymentMethod_arrange.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_arrange.Location = new System.Drawing.Point(222, 76);
            this.paymentMethod_arrange.Name = "paymentMethod_arrange";
            this.paymentMethod_arrange.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_arrange.TabIndex = 3;
            // 
            // paymentMethod_valuation
            // 
            this.paymentMethod_valuation.BackColor = System.Drawing.SystemColors.Window;
            this.paymentMethod_valuation.Location = new System.Drawing.Point(222, 30);
            this.paymentMethod_valuation.Name = "paymentMethod_valuation";
            this.paymentMethod_valuation.Size = new System.Drawing.Size(336, 21);
            this.paymentMethod_valuation.TabIndex = 1;
            // 
            // lblArrangeFee
            // 
            this.lblArrangeFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblArrangeFee.Location = new System.Drawing.Point(46, 78);
            this.lblArrangeFee.Name = "lblArrangeFee";
            this.lblArrangeFee.Size = new System.Drawing.Size(120, 18);
            this.lblArrangeFee.TabIndex = 643;
            this.lblArrangeFee.Text = "Product fee";
            // 
            // lblAdminFee
            // 
            this.lblAdminFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblAdminFee.Location = new System.Drawing.Point(46, 55);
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
            // lblValuationFeeNote
            // 
            this.lblValuationFeeNote.BackColor = System.Drawing.SystemColors.Window;
            this.lblValuationFeeNote.Location = new System.Drawing.Point(36, 152);
            this.lblValuationFeeNote.Name = "lblValuationFeeNote";
            this.lblValuationFeeNote.Size = new System.Drawing.Size(608, 15);
            this.lblValuationFeeNote.TabIndex = 647;
            this.lblValuationFeeNote.Visible = false;
            // 
            // lblDirectValuation
            // 
            this.lblDirectValuation.BackColor = System.Drawing.SystemColors.Window;
            this.lblDirectValuation.Location = new System.Drawing.Point(36, 180);
            this.lblDirectValuation.Name = "lblDirectValuation";
            this.lblDirectValuation.Size = new System.Drawing.Size(300, 28);
            this.lblDirectValuation.TabIndex = 648;
            this.lblDirectValuation.Text = "Has a direct valuation been arranged?";
            this.lblDirectValuation.Visible = false;
            // 
            // ynDirectValuation
            // 
            this.ynDirectValuation.BackColor = System.Drawing.SystemColors.Window;
            this.ynDirectValuation.ControlText = "";
            this.ynDirectValuation.Location = new System.Drawing.Point(348, 176);
            this.ynDirectValuation.Name = "ynDirectValuation";
            this.ynDirectValuation.NoChecked = false;
            this.ynDirectValuation.Size = new System.Drawing.Size(86, 24);
            this.ynDirectValuation.TabIndex = 4;
            this.ynDirectValuation.YesChecked = false;
            // 
            // label109
            // 
            this.label109.BackColor = System.Drawing.SystemColors.Window;
            this.label109.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label109.Location = new System.Drawing.Point(24, 14);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(224, 16);
            this.label109.TabIndex = 644;
            this.label109.Text = "PAYMENT METHOD";
            // 
            // TabFeesUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label109);
            this.Controls.Add(this.grpPaymentMethod);
            this.Controls.Add(this.lblValuationFeeNote);
            this.Controls.Add(this.lblDirectValuation);
            this.Controls.Add(this.ynDirectValuation);
            this.Name = "TabFeesUserControl";
            this.Size = new System.Drawing.Size(775, 335);
            this.SubTitle = "";
            this.Title = "";
            this.grpPaymentMethod.ResumeLayout(false);
            this.grpPaymentMethod.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
