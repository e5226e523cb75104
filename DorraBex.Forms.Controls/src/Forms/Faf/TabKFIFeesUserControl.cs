/*
 * Builds a fees tab on SubTabNamelessContainer, with three read-only fee boxes. Each fee box sits
 * beside a PaymentMethod selector in one group box, followed by disabled totals, a cardholder
 * question and hidden buttons. Every control is a public field created in InitializeComponent with
 * no handlers attached, so other code fills and shows it. Each SetChildIndex call moves its
 * control to the front. So label109, set last, ends front-most, and txtFeesOverrideCode, set
 * first, ends behind txtFeesCollected.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.DataModel;

namespace DorraBex.Forms.Controls.Forms.Faf
{
	/// <summary>
	/// Fees tab. The total, collected amount and override code are disabled, and the pay-now and
	/// override buttons start hidden, so anything that shows or fills them must do so after
	/// construction.
	/// </summary>
	public class TabKFIFeesUserControl : SubTabNamelessContainer
	{
		public TextBox txtFeesCollected;
		/// <summary>
		/// Starts hidden, with a 4pt font, and sits over the right part of txtFeesCollected. Moving
		/// either control changes that overlap.
		/// </summary>
		public TextBox txtFeesOverrideCode;
		/// <summary>
		/// Starts hidden. Showing it depends on code outside this class.
		/// </summary>
		public BriterioButton btnFeesPayNow;		
		/// <summary>
		/// Starts hidden at the top right, at (628, 11), to the right of the payment-method group
		/// box.
		/// </summary>
		public BriterioButton btnFeesManualOverride;
		public Label lblFeesCollected;
		public TextBox txtFeesToPay;
		public Label lblFeesToPay;
		public CardholderQuestion grpFeesCardholder;
		public Label lblFeesCardholder;
		public Label lblAdditionalBorrowingFee;
		public GroupBox grpPaymentMethod;
		public TextBox txtValuationFee;
		public TextBox txtApplicationFee;
		public TextBox txtArrangementFee;
		/// <summary>
		/// Each selector starts on PaySeparately while its AddToLoan, NA and PaySeparately flags
		/// are all false. Tab order inside the group runs valuation (1), application (2), then
		/// product (3).
		/// </summary>
		public PaymentMethod paymentMethod_application;
		public PaymentMethod paymentMethod_arrange;
		public PaymentMethod paymentMethod_valuation;
		public Label lblArrangeFee;
		public Label lblAdminFee;
		public Label lblValuationFee;
		public Label label109;
			
		/// <summary>
		/// The public control fields stay null until InitializeComponent returns.
		/// </summary>
		public TabKFIFeesUserControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		#region UserControl overrides

		/// <summary>
		/// Left empty, so loading this tab adds nothing to the base class's start-up.
		/// </summary>
		protected override void OnLoadInitialisation()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit Dispose, never from the
			// finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			this.txtFeesCollected = new System.Windows.Forms.TextBox();
			this.txtFeesOverrideCode = new System.Windows.Forms.TextBox();
			this.btnFeesPayNow = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.btnFeesManualOverride = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.lblFeesCollected = new System.Windows.Forms.Label();
			this.txtFeesToPay = new System.Windows.Forms.TextBox();
			this.lblFeesToPay = new System.Windows.Forms.Label();
			this.grpFeesCardholder = new DorraBex.Offline.Forms.Shared.CardholderQuestion();
			this.lblFeesCardholder = new System.Windows.Forms.Label();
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
			// txtFeesCollected
			// 
			this.txtFeesCollected.BackColor = System.Drawing.SystemColors.Control;
			this.txtFeesCollected.Enabled = false;
			this.txtFeesCollected.Location = new System.Drawing.Point(360, 164);
			this.txtFeesCollected.Name = "txtFeesCollected";
			this.txtFeesCollected.Size = new System.Drawing.Size(60, 20);
			this.txtFeesCollected.TabIndex = 1014;
			// 
			// txtFeesOverrideCode
			// 
			this.txtFeesOverrideCode.BackColor = System.Drawing.SystemColors.Control;
			this.txtFeesOverrideCode.Enabled = false;
			this.txtFeesOverrideCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFeesOverrideCode.Location = new System.Drawing.Point(381, 167);
			this.txtFeesOverrideCode.Name = "txtFeesOverrideCode";
			this.txtFeesOverrideCode.Size = new System.Drawing.Size(39, 14);
			this.txtFeesOverrideCode.TabIndex = 1017;
			this.txtFeesOverrideCode.Visible = false;
			// 
			// btnFeesPayNow
			// 
			this.btnFeesPayNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFeesPayNow.Location = new System.Drawing.Point(20, 306);
			this.btnFeesPayNow.Name = "btnFeesPayNow";
			this.btnFeesPayNow.Size = new System.Drawing.Size(240, 20);
			this.btnFeesPayNow.TabIndex = 1016;
			this.btnFeesPayNow.Text = "Pa&y Fee Now";
			this.btnFeesPayNow.UseVisualStyleBackColor = true;
			this.btnFeesPayNow.Visible = false;
			// 
			// btnFeesManualOverride
			// 
			this.btnFeesManualOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFeesManualOverride.Location = new System.Drawing.Point(628, 11);
			this.btnFeesManualOverride.Name = "btnFeesManualOverride";
			this.btnFeesManualOverride.Size = new System.Drawing.Size(130, 20);
			this.btnFeesManualOverride.TabIndex = 1015;
			this.btnFeesManualOverride.Text = "&Manual Fee Override";
			this.btnFeesManualOverride.UseVisualStyleBackColor = true;
			this.btnFeesManualOverride.Visible = false;
			// 
			// lblFeesCollected
			// 
			this.lblFeesCollected.AutoSize = true;
			this.lblFeesCollected.Location = new System.Drawing.Point(274, 167);
			this.lblFeesCollected.Name = "lblFeesCollected";
			this.lblFeesCollected.Size = new System.Drawing.Size(77, 13);
			this.lblFeesCollected.TabIndex = 1013;
			this.lblFeesCollected.Text = "Fees Collected";
			// 
			// txtFeesToPay
			// 
			this.txtFeesToPay.BackColor = System.Drawing.SystemColors.Control;
			this.txtFeesToPay.Enabled = false;
			this.txtFeesToPay.Location = new System.Drawing.Point(184, 164);
			this.txtFeesToPay.Name = "txtFeesToPay";
			this.txtFeesToPay.Size = new System.Drawing.Size(60, 20);
			this.txtFeesToPay.TabIndex = 1012;
			// 
			// lblFeesToPay
			// 
			this.lblFeesToPay.AutoSize = true;
			this.lblFeesToPay.Location = new System.Drawing.Point(82, 167);
			this.lblFeesToPay.Name = "lblFeesToPay";
			this.lblFeesToPay.Size = new System.Drawing.Size(87, 13);
			this.lblFeesToPay.TabIndex = 1011;
			this.lblFeesToPay.Text = "Total fees to Pay";
			// 
			// grpFeesCardholder
			// 
			this.grpFeesCardholder.Applicant1Checked = false;
			this.grpFeesCardholder.Applicant2Checked = false;
			this.grpFeesCardholder.BackColor = System.Drawing.Color.Transparent;
			this.grpFeesCardholder.ControlText = "0";
			this.grpFeesCardholder.HaveApplicant2 = false;
			this.grpFeesCardholder.Location = new System.Drawing.Point(178, 202);
			this.grpFeesCardholder.Name = "grpFeesCardholder";
			this.grpFeesCardholder.NeitherChecked = false;
			this.grpFeesCardholder.Size = new System.Drawing.Size(242, 20);
			this.grpFeesCardholder.TabIndex = 1010;
			// 
			// lblFeesCardholder
			// 
			this.lblFeesCardholder.AutoSize = true;
			this.lblFeesCardholder.Location = new System.Drawing.Point(83, 203);
			this.lblFeesCardholder.Name = "lblFeesCardholder";
			this.lblFeesCardholder.Size = new System.Drawing.Size(87, 13);
			this.lblFeesCardholder.TabIndex = 1009;
			this.lblFeesCardholder.Text = "Is the Cardholder";
			// 
			// lblAdditionalBorrowingFee
			// 
			this.lblAdditionalBorrowingFee.BackColor = System.Drawing.SystemColors.Window;
			this.lblAdditionalBorrowingFee.Location = new System.Drawing.Point(82, 254);
			this.lblAdditionalBorrowingFee.Name = "lblAdditionalBorrowingFee";
			this.lblAdditionalBorrowingFee.Size = new System.Drawing.Size(300, 15);
			this.lblAdditionalBorrowingFee.TabIndex = 646;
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
			this.paymentMethod_application.AddToLoanChecked = false;
			this.paymentMethod_application.BackColor = System.Drawing.SystemColors.Window;
			this.paymentMethod_application.ControlText = "0";
			this.paymentMethod_application.Location = new System.Drawing.Point(222, 53);
			this.paymentMethod_application.NAChecked = false;
			this.paymentMethod_application.Name = "paymentMethod_application";
			this.paymentMethod_application.PaySeparatelyChecked = false;
			this.paymentMethod_application.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.PaySeparately;
			this.paymentMethod_application.Size = new System.Drawing.Size(336, 21);
			this.paymentMethod_application.TabIndex = 2;
			// 
			// paymentMethod_arrange
			// 
			this.paymentMethod_arrange.AddToLoanChecked = false;
			this.paymentMethod_arrange.BackColor = System.Drawing.SystemColors.Window;
			this.paymentMethod_arrange.ControlText = "0";
			this.paymentMethod_arrange.Location = new System.Drawing.Point(222, 76);
			this.paymentMethod_arrange.NAChecked = false;
			this.paymentMethod_arrange.Name = "paymentMethod_arrange";
			this.paymentMethod_arrange.PaySeparatelyChecked = false;
			this.paymentMethod_arrange.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.PaySeparately;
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
			this.paymentMethod_valuation.SelectedOption = DorraBex.Offline.Forms.Shared.PaymentMethods.PaySeparately;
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
			// TabKFIFeesUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.label109);
			this.Controls.Add(this.grpPaymentMethod);
			this.Controls.Add(this.lblAdditionalBorrowingFee);
			this.Controls.Add(this.lblFeesCardholder);
			this.Controls.Add(this.grpFeesCardholder);
			this.Controls.Add(this.lblFeesToPay);
			this.Controls.Add(this.txtFeesToPay);
			this.Controls.Add(this.lblFeesCollected);
			this.Controls.Add(this.btnFeesManualOverride);
			this.Controls.Add(this.btnFeesPayNow);
			this.Controls.Add(this.txtFeesCollected);
			this.Controls.Add(this.txtFeesOverrideCode);
			this.Name = "TabKFIFeesUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.txtFeesOverrideCode, 0);
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.txtFeesCollected, 0);
			this.Controls.SetChildIndex(this.btnFeesPayNow, 0);
			this.Controls.SetChildIndex(this.btnFeesManualOverride, 0);
			this.Controls.SetChildIndex(this.lblFeesCollected, 0);
			this.Controls.SetChildIndex(this.txtFeesToPay, 0);
			this.Controls.SetChildIndex(this.lblFeesToPay, 0);
			this.Controls.SetChildIndex(this.grpFeesCardholder, 0);
			this.Controls.SetChildIndex(this.lblFeesCardholder, 0);
			this.Controls.SetChildIndex(this.lblAdditionalBorrowingFee, 0);
			this.Controls.SetChildIndex(this.grpPaymentMethod, 0);
			this.Controls.SetChildIndex(this.label109, 0);
			this.grpPaymentMethod.ResumeLayout(false);
			this.grpPaymentMethod.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
