/*
 * Builds a fixed-layout Windows Forms panel of borrowing inputs: repayment method, mortgage amount
 * split into capital-and-interest and interest-only parts, loan terms, an unsecured loan, a
 * read-only total, the outstanding balance, an estimated completion month and year, and yes/no
 * questions. The constructor runs InitializeComponent, which creates each control, places it, sets
 * the tab order, hides a few and adds them all to Controls. Every control is a public field, so
 * other code fills and reads the values; nothing here computes totals or handles events.
 */
using System;
using System.Windows.Forms;
using DorraBex.DataModel;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
	/// <summary>
	/// This UserControl displays the borrowing details of the non-HERM form.
	/// </summary>
	public class TabBorrowingNonHERM_2UserControl : SubTabNamelessContainer
	{
		public System.Windows.Forms.Label lblFormCompletedOnLine;
		public System.Windows.Forms.Label lblEstimatedCompletionDate;
		/// <summary>
		/// Read-only and out of the tab order, so the total is shown here, never typed; whatever
		/// fills it must also set it.
		/// </summary>
		public System.Windows.Forms.TextBox txtTotalLoan;
		public System.Windows.Forms.Label lblTotalLoan;
		public System.Windows.Forms.TextBox txtUnsecuredLoanTerm;
		public System.Windows.Forms.Label lblUnsecuredLoanTerm;
		public System.Windows.Forms.TextBox txtUnsecuredLoan;
		public System.Windows.Forms.Label lblUnsecuredLoan;
		public System.Windows.Forms.TextBox txtSecuredLoanTerm;
		public System.Windows.Forms.Label lblSecuredLoanItem;
		public System.Windows.Forms.TextBox txtInterestOnly;
		public System.Windows.Forms.Label lblInterestOnly;
		public System.Windows.Forms.TextBox txtCapitalAndInterest;
		public System.Windows.Forms.Label lblCapitalAndInnterest;
		public System.Windows.Forms.TextBox txtSecuredLoanAmount;
		public System.Windows.Forms.Label lblSecuredLoanAmount;
		/// <summary>
		/// Set to DropDownList, so the user can only pick from items added elsewhere, and nothing
		/// here adds any; it comes first in the tab order at index 0.
		/// </summary>
		public System.Windows.Forms.ComboBox cboRepaymentMethod;
		public System.Windows.Forms.Label lblRepaymentMethod;
		/// <summary>
		/// Yes and No both start unchecked, so the question has no answer until one is picked; its
		/// tab index of 8 places it right after the typed loan fields.
		/// </summary>
		public DorraBex.Offline.Forms.Shared.YesNo ynCompletedOnline;
		/// <summary>
		/// Shows a bold "+" between the capital-and-interest and interest-only boxes.
		/// </summary>
		public System.Windows.Forms.Label lblPlus;
		/// <summary>
		/// Starts hidden, like lblPlus and lblTotalSecuredLoan; they appear only if other code sets
		/// Visible.
		/// </summary>
		public System.Windows.Forms.TextBox txtTotalSecuredLoan;
		public System.Windows.Forms.Label lblTotalSecuredLoan;
		/// <summary>
		/// Its tab index of 666 places it after the numbered loan fields, which run from 0 to 8.
		/// </summary>
		public System.Windows.Forms.TextBox txtOutstandingBalance;
		public System.Windows.Forms.Label lblOutstandingBalance;
		public DorraBex.Offline.Forms.Shared.MonthYear dateEstimatedCompletion;
		/// <summary>
		/// Starts hidden together with lblFreeLegalService, so its answer stays unset unless other
		/// code shows both.
		/// </summary>
		public DorraBex.Offline.Forms.Shared.YesNo ynFreeLegalService;
		public System.Windows.Forms.Label lblFreeLegalService;
		public System.Windows.Forms.Label lblHeadingBORROWINGDETAILSII;
		public System.Windows.Forms.Label lblCashbackIncentive;
		/// <summary>
		/// Unlike the other yes/no controls it has a transparent background, and it stays visible.
		/// </summary>
		public DorraBex.Offline.Forms.Shared.YesNo ynCashbackIncentive;

		public TabBorrowingNonHERM_2UserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Left empty on purpose: this panel needs no set-up on load beyond the layout built in the
		/// constructor.
		/// </summary>
		protected override void OnLoadInitialisation()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases child components; a finalizer call passes
			// false and skips them.
			if( disposing )
			{
				// Stays null unless a component container was created for this control.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called last so the base class tears down after this control's own resources.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCashbackIncentive = new System.Windows.Forms.Label();
			this.ynCashbackIncentive = new DorraBex.Offline.Forms.Shared.YesNo();
			this.ynFreeLegalService = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblFreeLegalService = new System.Windows.Forms.Label();
			this.dateEstimatedCompletion = new DorraBex.Offline.Forms.Shared.MonthYear();
			this.lblOutstandingBalance = new System.Windows.Forms.Label();
			this.txtOutstandingBalance = new System.Windows.Forms.TextBox();
			this.txtTotalSecuredLoan = new System.Windows.Forms.TextBox();
			this.lblTotalSecuredLoan = new System.Windows.Forms.Label();
			this.lblPlus = new System.Windows.Forms.Label();
			this.lblEstimatedCompletionDate = new System.Windows.Forms.Label();
			this.lblHeadingBORROWINGDETAILSII = new System.Windows.Forms.Label();
			this.ynCompletedOnline = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblFormCompletedOnLine = new System.Windows.Forms.Label();
			this.txtTotalLoan = new System.Windows.Forms.TextBox();
			this.lblTotalLoan = new System.Windows.Forms.Label();
			this.txtUnsecuredLoanTerm = new System.Windows.Forms.TextBox();
			this.lblUnsecuredLoanTerm = new System.Windows.Forms.Label();
			this.txtUnsecuredLoan = new System.Windows.Forms.TextBox();
			this.lblUnsecuredLoan = new System.Windows.Forms.Label();
			this.txtSecuredLoanTerm = new System.Windows.Forms.TextBox();
			this.lblSecuredLoanItem = new System.Windows.Forms.Label();
			this.txtInterestOnly = new System.Windows.Forms.TextBox();
			this.lblInterestOnly = new System.Windows.Forms.Label();
			this.txtCapitalAndInterest = new System.Windows.Forms.TextBox();
			this.lblCapitalAndInnterest = new System.Windows.Forms.Label();
			this.txtSecuredLoanAmount = new System.Windows.Forms.TextBox();
			this.lblSecuredLoanAmount = new System.Windows.Forms.Label();
			this.cboRepaymentMethod = new System.Windows.Forms.ComboBox();
			this.lblRepaymentMethod = new System.Windows.Forms.Label();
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
			// lblCashbackIncentive
			//
			this.lblCashbackIncentive.Location = new System.Drawing.Point(386, 225);
			this.lblCashbackIncentive.Name = "lblCashbackIncentive";
			this.lblCashbackIncentive.Size = new System.Drawing.Size(248, 25);
			this.lblCashbackIncentive.TabIndex = 672;
			this.lblCashbackIncentive.Text = "Do you wish to take a product offering a cashback incentive?";
			this.lblCashbackIncentive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// ynCashbackIncentive
			//
			this.ynCashbackIncentive.BackColor = System.Drawing.Color.Transparent;
			this.ynCashbackIncentive.ControlText = "";
			this.ynCashbackIncentive.Location = new System.Drawing.Point(636, 225);
			this.ynCashbackIncentive.Name = "ynCashbackIncentive";
			this.ynCashbackIncentive.NoChecked = false;
			this.ynCashbackIncentive.Size = new System.Drawing.Size(100, 25);
			this.ynCashbackIncentive.TabIndex = 671;
			this.ynCashbackIncentive.YesChecked = false;
			//
			// ynFreeLegalService
			//
			this.ynFreeLegalService.BackColor = System.Drawing.SystemColors.Window;
			this.ynFreeLegalService.ControlText = "";
			this.ynFreeLegalService.Location = new System.Drawing.Point(636, 255);
			this.ynFreeLegalService.Name = "ynFreeLegalService";
			this.ynFreeLegalService.NoChecked = false;
			this.ynFreeLegalService.Size = new System.Drawing.Size(100, 25);
			this.ynFreeLegalService.TabIndex = 669;
			this.ynFreeLegalService.Visible = false;
			this.ynFreeLegalService.YesChecked = false;
			//
			// lblFreeLegalService
			//
			this.lblFreeLegalService.BackColor = System.Drawing.SystemColors.Window;
			this.lblFreeLegalService.Location = new System.Drawing.Point(386, 255);
			this.lblFreeLegalService.Name = "lblFreeLegalService";
			this.lblFreeLegalService.Size = new System.Drawing.Size(248, 25);
			this.lblFreeLegalService.TabIndex = 670;
			this.lblFreeLegalService.Text = "Do you wish to take advantage of our Free Legal Service?";
			this.lblFreeLegalService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFreeLegalService.Visible = false;
			//
			// dateEstimatedCompletion
			//
			this.dateEstimatedCompletion.BackColor = System.Drawing.SystemColors.Window;
			this.dateEstimatedCompletion.ControlText = "";
			this.dateEstimatedCompletion.Location = new System.Drawing.Point(146, 238);
			this.dateEstimatedCompletion.Name = "dateEstimatedCompletion";
			this.dateEstimatedCompletion.Size = new System.Drawing.Size(104, 20);
			this.dateEstimatedCompletion.TabIndex = 668;
			//
			// lblOutstandingBalance
			//
			this.lblOutstandingBalance.BackColor = System.Drawing.SystemColors.Window;
			this.lblOutstandingBalance.Location = new System.Drawing.Point(386, 50);
			this.lblOutstandingBalance.Name = "lblOutstandingBalance";
			this.lblOutstandingBalance.Size = new System.Drawing.Size(110, 30);
			this.lblOutstandingBalance.TabIndex = 667;
			this.lblOutstandingBalance.Text = "Outstanding Balance on existing mortgage";
			//
			// txtOutstandingBalance
			//
			this.txtOutstandingBalance.Location = new System.Drawing.Point(512, 54);
			this.txtOutstandingBalance.Name = "txtOutstandingBalance";
			this.txtOutstandingBalance.Size = new System.Drawing.Size(96, 20);
			this.txtOutstandingBalance.TabIndex = 666;
			//
			// txtTotalSecuredLoan
			//
			this.txtTotalSecuredLoan.Location = new System.Drawing.Point(154, 276);
			this.txtTotalSecuredLoan.Name = "txtTotalSecuredLoan";
			this.txtTotalSecuredLoan.ReadOnly = true;
			this.txtTotalSecuredLoan.Size = new System.Drawing.Size(96, 20);
			this.txtTotalSecuredLoan.TabIndex = 664;
			this.txtTotalSecuredLoan.TabStop = false;
			this.txtTotalSecuredLoan.Visible = false;
			//
			// lblTotalSecuredLoan
			//
			this.lblTotalSecuredLoan.BackColor = System.Drawing.SystemColors.Window;
			this.lblTotalSecuredLoan.Location = new System.Drawing.Point(30, 278);
			this.lblTotalSecuredLoan.Name = "lblTotalSecuredLoan";
			this.lblTotalSecuredLoan.Size = new System.Drawing.Size(120, 18);
			this.lblTotalSecuredLoan.TabIndex = 665;
			this.lblTotalSecuredLoan.Text = "Total Secured amount";
			this.lblTotalSecuredLoan.Visible = false;
			//
			// lblPlus
			//
			this.lblPlus.BackColor = System.Drawing.SystemColors.Window;
			this.lblPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlus.Location = new System.Drawing.Point(326, 89);
			this.lblPlus.Name = "lblPlus";
			this.lblPlus.Size = new System.Drawing.Size(18, 18);
			this.lblPlus.TabIndex = 663;
			this.lblPlus.Text = "+";
			this.lblPlus.Visible = false;
			//
			// lblEstimatedCompletionDate
			//
			this.lblEstimatedCompletionDate.BackColor = System.Drawing.SystemColors.Window;
			this.lblEstimatedCompletionDate.Location = new System.Drawing.Point(30, 222);
			this.lblEstimatedCompletionDate.Name = "lblEstimatedCompletionDate";
			this.lblEstimatedCompletionDate.Size = new System.Drawing.Size(122, 46);
			this.lblEstimatedCompletionDate.TabIndex = 657;
			this.lblEstimatedCompletionDate.Text = "Estimated Completion Date (or estimated entry date for Scotland)";
			//
			// lblHeadingBORROWINGDETAILSII
			//
			this.lblHeadingBORROWINGDETAILSII.AutoSize = true;
			this.lblHeadingBORROWINGDETAILSII.BackColor = System.Drawing.SystemColors.Window;
			this.lblHeadingBORROWINGDETAILSII.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadingBORROWINGDETAILSII.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingBORROWINGDETAILSII.Name = "lblHeadingBORROWINGDETAILSII";
			this.lblHeadingBORROWINGDETAILSII.Size = new System.Drawing.Size(141, 13);
			this.lblHeadingBORROWINGDETAILSII.TabIndex = 662;
			this.lblHeadingBORROWINGDETAILSII.Text = "BORROWING DETAILS";
			//
			// ynCompletedOnline
			//
			this.ynCompletedOnline.BackColor = System.Drawing.SystemColors.Window;
			this.ynCompletedOnline.ControlText = "";
			this.ynCompletedOnline.Location = new System.Drawing.Point(636, 195);
			this.ynCompletedOnline.Name = "ynCompletedOnline";
			this.ynCompletedOnline.NoChecked = false;
			this.ynCompletedOnline.Size = new System.Drawing.Size(100, 25);
			this.ynCompletedOnline.TabIndex = 8;
			this.ynCompletedOnline.YesChecked = false;
			//
			// lblFormCompletedOnLine
			//
			this.lblFormCompletedOnLine.BackColor = System.Drawing.SystemColors.Window;
			this.lblFormCompletedOnLine.Location = new System.Drawing.Point(386, 195);
			this.lblFormCompletedOnLine.Name = "lblFormCompletedOnLine";
			this.lblFormCompletedOnLine.Size = new System.Drawing.Size(210, 25);
			this.lblFormCompletedOnLine.TabIndex = 658;
			this.lblFormCompletedOnLine.Text = "Will this application be submitted online?";
			this.lblFormCompletedOnLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// txtTotalLoan
			//
			this.txtTotalLoan.Location = new System.Drawing.Point(154, 198);
			this.txtTotalLoan.Name = "txtTotalLoan";
			this.txtTotalLoan.ReadOnly = true;
			this.txtTotalLoan.Size = new System.Drawing.Size(96, 20);
			this.txtTotalLoan.TabIndex = 20;
			this.txtTotalLoan.TabStop = false;
			//
			// lblTotalLoan
			//
			this.lblTotalLoan.BackColor = System.Drawing.SystemColors.Window;
			this.lblTotalLoan.Location = new System.Drawing.Point(30, 200);
			this.lblTotalLoan.Name = "lblTotalLoan";
			this.lblTotalLoan.Size = new System.Drawing.Size(120, 18);
			this.lblTotalLoan.TabIndex = 655;
			this.lblTotalLoan.Text = "Total loan";
			//
			// txtUnsecuredLoanTerm
			//
			this.txtUnsecuredLoanTerm.Location = new System.Drawing.Point(512, 162);
			this.txtUnsecuredLoanTerm.Name = "txtUnsecuredLoanTerm";
			this.txtUnsecuredLoanTerm.Size = new System.Drawing.Size(96, 20);
			this.txtUnsecuredLoanTerm.TabIndex = 6;
			//
			// lblUnsecuredLoanTerm
			//
			this.lblUnsecuredLoanTerm.BackColor = System.Drawing.SystemColors.Window;
			this.lblUnsecuredLoanTerm.Location = new System.Drawing.Point(386, 163);
			this.lblUnsecuredLoanTerm.Name = "lblUnsecuredLoanTerm";
			this.lblUnsecuredLoanTerm.Size = new System.Drawing.Size(120, 18);
			this.lblUnsecuredLoanTerm.TabIndex = 653;
			this.lblUnsecuredLoanTerm.Text = "Unsecured loan term";
			//
			// txtUnsecuredLoan
			//
			this.txtUnsecuredLoan.Location = new System.Drawing.Point(154, 162);
			this.txtUnsecuredLoan.Name = "txtUnsecuredLoan";
			this.txtUnsecuredLoan.Size = new System.Drawing.Size(96, 20);
			this.txtUnsecuredLoan.TabIndex = 5;
			//
			// lblUnsecuredLoan
			//
			this.lblUnsecuredLoan.BackColor = System.Drawing.SystemColors.Window;
			this.lblUnsecuredLoan.Location = new System.Drawing.Point(30, 158);
			this.lblUnsecuredLoan.Name = "lblUnsecuredLoan";
			this.lblUnsecuredLoan.Size = new System.Drawing.Size(118, 30);
			this.lblUnsecuredLoan.TabIndex = 651;
			this.lblUnsecuredLoan.Text = "Unsecured loan amount";
			//
			// txtSecuredLoanTerm
			//
			this.txtSecuredLoanTerm.Location = new System.Drawing.Point(512, 126);
			this.txtSecuredLoanTerm.Name = "txtSecuredLoanTerm";
			this.txtSecuredLoanTerm.Size = new System.Drawing.Size(96, 20);
			this.txtSecuredLoanTerm.TabIndex = 4;
			//
			// lblSecuredLoanItem
			//
			this.lblSecuredLoanItem.BackColor = System.Drawing.SystemColors.Window;
			this.lblSecuredLoanItem.Location = new System.Drawing.Point(386, 128);
			this.lblSecuredLoanItem.Name = "lblSecuredLoanItem";
			this.lblSecuredLoanItem.Size = new System.Drawing.Size(120, 18);
			this.lblSecuredLoanItem.TabIndex = 649;
			this.lblSecuredLoanItem.Text = "Term of loan (years)";
			//
			// txtInterestOnly
			//
			this.txtInterestOnly.Location = new System.Drawing.Point(512, 90);
			this.txtInterestOnly.Name = "txtInterestOnly";
			this.txtInterestOnly.Size = new System.Drawing.Size(96, 20);
			this.txtInterestOnly.TabIndex = 2;
			//
			// lblInterestOnly
			//
			this.lblInterestOnly.BackColor = System.Drawing.SystemColors.Window;
			this.lblInterestOnly.Location = new System.Drawing.Point(386, 92);
			this.lblInterestOnly.Name = "lblInterestOnly";
			this.lblInterestOnly.Size = new System.Drawing.Size(94, 16);
			this.lblInterestOnly.TabIndex = 645;
			this.lblInterestOnly.Text = "Interest Only";
			//
			// txtCapitalAndInterest
			//
			this.txtCapitalAndInterest.Location = new System.Drawing.Point(154, 90);
			this.txtCapitalAndInterest.Name = "txtCapitalAndInterest";
			this.txtCapitalAndInterest.Size = new System.Drawing.Size(96, 20);
			this.txtCapitalAndInterest.TabIndex = 1;
			//
			// lblCapitalAndInnterest
			//
			this.lblCapitalAndInnterest.BackColor = System.Drawing.SystemColors.Window;
			this.lblCapitalAndInnterest.Location = new System.Drawing.Point(30, 92);
			this.lblCapitalAndInnterest.Name = "lblCapitalAndInnterest";
			this.lblCapitalAndInnterest.Size = new System.Drawing.Size(120, 18);
			this.lblCapitalAndInnterest.TabIndex = 643;
			this.lblCapitalAndInnterest.Text = "Capital and interest";
			//
			// txtSecuredLoanAmount
			//
			this.txtSecuredLoanAmount.Location = new System.Drawing.Point(154, 126);
			this.txtSecuredLoanAmount.Name = "txtSecuredLoanAmount";
			this.txtSecuredLoanAmount.Size = new System.Drawing.Size(96, 20);
			this.txtSecuredLoanAmount.TabIndex = 3;
			//
			// lblSecuredLoanAmount
			//
			this.lblSecuredLoanAmount.BackColor = System.Drawing.SystemColors.Window;
			this.lblSecuredLoanAmount.Location = new System.Drawing.Point(30, 128);
			this.lblSecuredLoanAmount.Name = "lblSecuredLoanAmount";
			this.lblSecuredLoanAmount.Size = new System.Drawing.Size(120, 30);
			this.lblSecuredLoanAmount.TabIndex = 641;
			this.lblSecuredLoanAmount.Text = "Mortgage amount required";
			//
			// cboRepaymentMethod
			//
			this.cboRepaymentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRepaymentMethod.ItemHeight = 13;
			this.cboRepaymentMethod.Location = new System.Drawing.Point(154, 54);
			this.cboRepaymentMethod.Name = "cboRepaymentMethod";
			this.cboRepaymentMethod.Size = new System.Drawing.Size(196, 21);
			this.cboRepaymentMethod.TabIndex = 0;
			//
			// lblRepaymentMethod
			//
			this.lblRepaymentMethod.BackColor = System.Drawing.SystemColors.Window;
			this.lblRepaymentMethod.Location = new System.Drawing.Point(30, 49);
			this.lblRepaymentMethod.Name = "lblRepaymentMethod";
			this.lblRepaymentMethod.Size = new System.Drawing.Size(118, 30);
			this.lblRepaymentMethod.TabIndex = 639;
			this.lblRepaymentMethod.Text = "Repayment method (for secured loan)";
			//
			// TabBorrowingNonHERM_2UserControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblCashbackIncentive);
			this.Controls.Add(this.ynCashbackIncentive);
			this.Controls.Add(this.ynFreeLegalService);
			this.Controls.Add(this.lblFreeLegalService);
			this.Controls.Add(this.dateEstimatedCompletion);
			this.Controls.Add(this.lblOutstandingBalance);
			this.Controls.Add(this.txtOutstandingBalance);
			this.Controls.Add(this.txtTotalSecuredLoan);
			this.Controls.Add(this.lblTotalSecuredLoan);
			this.Controls.Add(this.lblPlus);
			this.Controls.Add(this.lblEstimatedCompletionDate);
			this.Controls.Add(this.lblHeadingBORROWINGDETAILSII);
			this.Controls.Add(this.ynCompletedOnline);
			this.Controls.Add(this.lblFormCompletedOnLine);
			this.Controls.Add(this.txtTotalLoan);
			this.Controls.Add(this.lblTotalLoan);
			this.Controls.Add(this.txtUnsecuredLoanTerm);
			this.Controls.Add(this.lblUnsecuredLoanTerm);
			this.Controls.Add(this.txtUnsecuredLoan);
			this.Controls.Add(this.lblUnsecuredLoan);
			this.Controls.Add(this.txtSecuredLoanTerm);
			this.Controls.Add(this.lblSecuredLoanItem);
			this.Controls.Add(this.txtInterestOnly);
			this.Controls.Add(this.lblInterestOnly);
			this.Controls.Add(this.txtCapitalAndInterest);
			this.Controls.Add(this.lblCapitalAndInnterest);
			this.Controls.Add(this.txtSecuredLoanAmount);
			this.Controls.Add(this.lblSecuredLoanAmount);
			this.Controls.Add(this.cboRepaymentMethod);
			this.Controls.Add(this.lblRepaymentMethod);
			this.Name = "TabBorrowingNonHERM_2UserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.lblRepaymentMethod, 0);
			this.Controls.SetChildIndex(this.cboRepaymentMethod, 0);
			this.Controls.SetChildIndex(this.lblSecuredLoanAmount, 0);
			this.Controls.SetChildIndex(this.txtSecuredLoanAmount, 0);
			this.Controls.SetChildIndex(this.lblCapitalAndInnterest, 0);
			this.Controls.SetChildIndex(this.txtCapitalAndInterest, 0);
			this.Controls.SetChildIndex(this.lblInterestOnly, 0);
			this.Controls.SetChildIndex(this.txtInterestOnly, 0);
			this.Controls.SetChildIndex(this.lblSecuredLoanItem, 0);
			this.Controls.SetChildIndex(this.txtSecuredLoanTerm, 0);
			this.Controls.SetChildIndex(this.lblUnsecuredLoan, 0);
			this.Controls.SetChildIndex(this.txtUnsecuredLoan, 0);
			this.Controls.SetChildIndex(this.lblUnsecuredLoanTerm, 0);
			this.Controls.SetChildIndex(this.txtUnsecuredLoanTerm, 0);
			this.Controls.SetChildIndex(this.lblTotalLoan, 0);
			this.Controls.SetChildIndex(this.txtTotalLoan, 0);
			this.Controls.SetChildIndex(this.lblFormCompletedOnLine, 0);
			this.Controls.SetChildIndex(this.ynCompletedOnline, 0);
			this.Controls.SetChildIndex(this.lblHeadingBORROWINGDETAILSII, 0);
			this.Controls.SetChildIndex(this.lblEstimatedCompletionDate, 0);
			this.Controls.SetChildIndex(this.lblPlus, 0);
			this.Controls.SetChildIndex(this.lblTotalSecuredLoan, 0);
			this.Controls.SetChildIndex(this.txtTotalSecuredLoan, 0);
			this.Controls.SetChildIndex(this.txtOutstandingBalance, 0);
			this.Controls.SetChildIndex(this.lblOutstandingBalance, 0);
			this.Controls.SetChildIndex(this.dateEstimatedCompletion, 0);
			this.Controls.SetChildIndex(this.lblFreeLegalService, 0);
			this.Controls.SetChildIndex(this.ynFreeLegalService, 0);
			this.Controls.SetChildIndex(this.ynCashbackIncentive, 0);
			this.Controls.SetChildIndex(this.lblCashbackIncentive, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
