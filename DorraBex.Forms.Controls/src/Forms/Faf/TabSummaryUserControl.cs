/*
 * Builds a read-only summary page from labels alone. On the left, fixed positions hold a centred
 * title and notice, applicant details, two six-line address columns, and the club, valuation and
 * term rows. On the right, a top-down flow column holds the row panels. OnLoadInitialisation is
 * empty, so no code here sets a value: the hosting form writes into the public labels and can hide
 * row panels. Placeholders such as "Loan Type Text" and "0" show until they are overwritten.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.ViewModels;
using DorraBex.Forms;
using DorraBex.Views;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    /// <summary>
    /// Title, SubTitle and both base heading labels are set empty, so the page shows only its own
    /// summary title.
    /// </summary>
    public class TabSummaryUserControl : SubTabNamelessContainer
    {
        #region Constructor

        /// <summary>
        /// Each SetChildIndex(…, 0) call moves a control to the front, so summaryFlowLayout, called
        /// last, ends on top.
        /// </summary>
        public TabSummaryUserControl() : base()
        {
            // Also clears lblHeading and lblSubHeading, which the base class owns. This relies on
            // the base constructor having already created them.
            InitializeComponent();
        }

        #endregion

        #region OnLoadInitialisation

        /// <summary>
        /// OnLoadInitialisation
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path, disposing is false and managed objects must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run in both cases so the base class can release its handle and child controls.
            base.Dispose(disposing);
        }

        #endregion

        #region Generated Windows Form code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSummaryUnsecTerm = new System.Windows.Forms.Label();
            this.lblSummarySecTerm = new System.Windows.Forms.Label();
            this.lblSummaryValReq = new System.Windows.Forms.Label();
            this.lblSummaryClub = new System.Windows.Forms.Label();
            this.lblSummaryUnsecTermTitle = new System.Windows.Forms.Label();
            this.lblSummarySecTermTitle = new System.Windows.Forms.Label();
            this.lblSummaryValReqTitle = new System.Windows.Forms.Label();
            this.lblSummaryClubTitle = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr2 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr3 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr4 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr5 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr6 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddr1 = new System.Windows.Forms.Label();
            this.lblSummaryPropAddrTitle = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr2 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr3 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr4 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr5 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr6 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddr1 = new System.Windows.Forms.Label();
            this.lblSummaryCorrAddrTitle = new System.Windows.Forms.Label();
            this.lblSummaryAppDetails = new System.Windows.Forms.Label();
            this.lblSummaryAppDetailsTitle = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.lblSummaryTitle = new System.Windows.Forms.Label();
            this.summaryFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSummaryApplicationNumber = new System.Windows.Forms.Panel();
            this.lblSummaryAppNumTitle = new System.Windows.Forms.Label();
            this.lblSummaryAppNum = new System.Windows.Forms.Label();
            this.pnlSummaryLoanType = new System.Windows.Forms.Panel();
            this.lblSummaryLoanTypeTitle = new System.Windows.Forms.Label();
            this.lblSummaryLoanType = new System.Windows.Forms.Label();
            this.lblSummarySpace3 = new System.Windows.Forms.Panel();
            this.pnlSummaryProductLoanDetails = new System.Windows.Forms.Panel();
            this.lblSummaryProdTitle = new System.Windows.Forms.Label();
            this.lblSummaryProd = new System.Windows.Forms.Label();
            this.pnlSummaryPurchasePrice = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSummaryPurPriceTitle = new System.Windows.Forms.Label();
            this.lblSummaryPurPrice = new System.Windows.Forms.Label();
            this.pnlSummarySecuredLoan = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSummarySecLoanTitle = new System.Windows.Forms.Label();
            this.lblSummarySecLoan = new System.Windows.Forms.Label();
            this.pnlSummaryUnsecuredLoan = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSummaryUnsecLoanTitle = new System.Windows.Forms.Label();
            this.lblSummaryUnsecLoan = new System.Windows.Forms.Label();
            this.pnlSummaryHelpWithCosts = new System.Windows.Forms.Panel();
            this.lblSummaryHelpCostsTitle = new System.Windows.Forms.Label();
            this.lblSummaryHelpCosts = new System.Windows.Forms.Label();
            this.pnlSummaryRepaymentMethod = new System.Windows.Forms.Panel();
            this.lblSummaryRepayTitle = new System.Windows.Forms.Label();
            this.lblSummaryRepay = new System.Windows.Forms.Label();
            this.elementHostRepaymentVehicleSummaryView = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.repaymentVehiclesSummaryView = new DorraBex.Views.RepaymentVehiclesSummaryView();
            this.lblSummaryRepaymentInfo = new System.Windows.Forms.Label();
            this.summaryFlowLayout.SuspendLayout();
            this.pnlSummaryApplicationNumber.SuspendLayout();
            this.pnlSummaryLoanType.SuspendLayout();
            this.pnlSummaryProductLoanDetails.SuspendLayout();
            this.pnlSummaryPurchasePrice.SuspendLayout();
            this.pnlSummarySecuredLoan.SuspendLayout();
            this.pnlSummaryUnsecuredLoan.SuspendLayout();
            this.pnlSummaryHelpWithCosts.SuspendLayout();
            this.pnlSummaryRepaymentMethod.SuspendLayout();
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
            // lblSummaryUnsecTerm
            // 
            this.lblSummaryUnsecTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryUnsecTerm.Location = new System.Drawing.Point(129, 320);
            this.lblSummaryUnsecTerm.Name = "lblSummaryUnsecTerm";
            this.lblSummaryUnsecTerm.Size = new System.Drawing.Size(108, 14);
            this.lblSummaryUnsecTerm.TabIndex = 1038;
            this.lblSummaryUnsecTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummarySecTerm
            // 
            this.lblSummarySecTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummarySecTerm.Location = new System.Drawing.Point(116, 304);
            this.lblSummarySecTerm.Name = "lblSummarySecTerm";
            this.lblSummarySecTerm.Size = new System.Drawing.Size(116, 14);
            this.lblSummarySecTerm.TabIndex = 1037;
            this.lblSummarySecTerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryValReq
            // 
            this.lblSummaryValReq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryValReq.Location = new System.Drawing.Point(152, 270);
            this.lblSummaryValReq.Name = "lblSummaryValReq";
            this.lblSummaryValReq.Size = new System.Drawing.Size(320, 14);
            this.lblSummaryValReq.TabIndex = 1036;
            this.lblSummaryValReq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryClub
            // 
            this.lblSummaryClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryClub.Location = new System.Drawing.Point(112, 254);
            this.lblSummaryClub.Name = "lblSummaryClub";
            this.lblSummaryClub.Size = new System.Drawing.Size(360, 14);
            this.lblSummaryClub.TabIndex = 1035;
            this.lblSummaryClub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryUnsecTermTitle
            // 
            this.lblSummaryUnsecTermTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryUnsecTermTitle.Location = new System.Drawing.Point(30, 320);
            this.lblSummaryUnsecTermTitle.Name = "lblSummaryUnsecTermTitle";
            this.lblSummaryUnsecTermTitle.Size = new System.Drawing.Size(104, 14);
            this.lblSummaryUnsecTermTitle.TabIndex = 1029;
            this.lblSummaryUnsecTermTitle.Text = "Unsecured Term:";
            this.lblSummaryUnsecTermTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummarySecTermTitle
            // 
            this.lblSummarySecTermTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummarySecTermTitle.Location = new System.Drawing.Point(30, 304);
            this.lblSummarySecTermTitle.Name = "lblSummarySecTermTitle";
            this.lblSummarySecTermTitle.Size = new System.Drawing.Size(88, 14);
            this.lblSummarySecTermTitle.TabIndex = 1028;
            this.lblSummarySecTermTitle.Text = "Secured Term:";
            this.lblSummarySecTermTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryValReqTitle
            // 
            this.lblSummaryValReqTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryValReqTitle.Location = new System.Drawing.Point(30, 270);
            this.lblSummaryValReqTitle.Name = "lblSummaryValReqTitle";
            this.lblSummaryValReqTitle.Size = new System.Drawing.Size(124, 14);
            this.lblSummaryValReqTitle.TabIndex = 1027;
            this.lblSummaryValReqTitle.Text = "Valuation Requested:";
            this.lblSummaryValReqTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryClubTitle
            // 
            this.lblSummaryClubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryClubTitle.Location = new System.Drawing.Point(30, 254);
            this.lblSummaryClubTitle.Name = "lblSummaryClubTitle";
            this.lblSummaryClubTitle.Size = new System.Drawing.Size(84, 14);
            this.lblSummaryClubTitle.TabIndex = 1026;
            this.lblSummaryClubTitle.Text = "Club/Network:";
            this.lblSummaryClubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryPropAddr2
            // 
            this.lblSummaryPropAddr2.Location = new System.Drawing.Point(282, 160);
            this.lblSummaryPropAddr2.Name = "lblSummaryPropAddr2";
            this.lblSummaryPropAddr2.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryPropAddr2.TabIndex = 1025;
            this.lblSummaryPropAddr2.UseMnemonic = false;
            // 
            // lblSummaryPropAddr3
            // 
            this.lblSummaryPropAddr3.Location = new System.Drawing.Point(282, 174);
            this.lblSummaryPropAddr3.Name = "lblSummaryPropAddr3";
            this.lblSummaryPropAddr3.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryPropAddr3.TabIndex = 1024;
            this.lblSummaryPropAddr3.UseMnemonic = false;
            // 
            // lblSummaryPropAddr4
            // 
            this.lblSummaryPropAddr4.Location = new System.Drawing.Point(282, 188);
            this.lblSummaryPropAddr4.Name = "lblSummaryPropAddr4";
            this.lblSummaryPropAddr4.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryPropAddr4.TabIndex = 1023;
            this.lblSummaryPropAddr4.UseMnemonic = false;
            // 
            // lblSummaryPropAddr5
            // 
            this.lblSummaryPropAddr5.Location = new System.Drawing.Point(282, 202);
            this.lblSummaryPropAddr5.Name = "lblSummaryPropAddr5";
            this.lblSummaryPropAddr5.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryPropAddr5.TabIndex = 1022;
            // 
            // lblSummaryPropAddr6
            // 
            this.lblSummaryPropAddr6.Location = new System.Drawing.Point(282, 216);
            this.lblSummaryPropAddr6.Name = "lblSummaryPropAddr6";
            this.lblSummaryPropAddr6.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryPropAddr6.TabIndex = 1021;
            this.lblSummaryPropAddr6.UseMnemonic = false;
            // 
            // lblSummaryPropAddr1
            // 
            this.lblSummaryPropAddr1.Location = new System.Drawing.Point(282, 146);
            this.lblSummaryPropAddr1.Name = "lblSummaryPropAddr1";
            this.lblSummaryPropAddr1.Size = new System.Drawing.Size(210, 15);
            this.lblSummaryPropAddr1.TabIndex = 1020;
            this.lblSummaryPropAddr1.UseMnemonic = false;
            // 
            // lblSummaryPropAddrTitle
            // 
            this.lblSummaryPropAddrTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryPropAddrTitle.Location = new System.Drawing.Point(282, 130);
            this.lblSummaryPropAddrTitle.Name = "lblSummaryPropAddrTitle";
            this.lblSummaryPropAddrTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryPropAddrTitle.TabIndex = 1019;
            this.lblSummaryPropAddrTitle.Text = "Property Address";
            this.lblSummaryPropAddrTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryCorrAddr2
            // 
            this.lblSummaryCorrAddr2.Location = new System.Drawing.Point(30, 160);
            this.lblSummaryCorrAddr2.Name = "lblSummaryCorrAddr2";
            this.lblSummaryCorrAddr2.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryCorrAddr2.TabIndex = 1018;
            // 
            // lblSummaryCorrAddr3
            // 
            this.lblSummaryCorrAddr3.Location = new System.Drawing.Point(30, 174);
            this.lblSummaryCorrAddr3.Name = "lblSummaryCorrAddr3";
            this.lblSummaryCorrAddr3.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryCorrAddr3.TabIndex = 1017;
            this.lblSummaryCorrAddr3.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr4
            // 
            this.lblSummaryCorrAddr4.Location = new System.Drawing.Point(30, 188);
            this.lblSummaryCorrAddr4.Name = "lblSummaryCorrAddr4";
            this.lblSummaryCorrAddr4.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryCorrAddr4.TabIndex = 1016;
            this.lblSummaryCorrAddr4.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr5
            // 
            this.lblSummaryCorrAddr5.Location = new System.Drawing.Point(30, 202);
            this.lblSummaryCorrAddr5.Name = "lblSummaryCorrAddr5";
            this.lblSummaryCorrAddr5.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryCorrAddr5.TabIndex = 1015;
            this.lblSummaryCorrAddr5.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr6
            // 
            this.lblSummaryCorrAddr6.Location = new System.Drawing.Point(30, 216);
            this.lblSummaryCorrAddr6.Name = "lblSummaryCorrAddr6";
            this.lblSummaryCorrAddr6.Size = new System.Drawing.Size(188, 15);
            this.lblSummaryCorrAddr6.TabIndex = 1014;
            this.lblSummaryCorrAddr6.UseMnemonic = false;
            // 
            // lblSummaryCorrAddr1
            // 
            this.lblSummaryCorrAddr1.Location = new System.Drawing.Point(30, 146);
            this.lblSummaryCorrAddr1.Name = "lblSummaryCorrAddr1";
            this.lblSummaryCorrAddr1.Size = new System.Drawing.Size(210, 15);
            this.lblSummaryCorrAddr1.TabIndex = 1013;
            this.lblSummaryCorrAddr1.UseMnemonic = false;
            // 
            // lblSummaryCorrAddrTitle
            // 
            this.lblSummaryCorrAddrTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryCorrAddrTitle.Location = new System.Drawing.Point(30, 130);
            this.lblSummaryCorrAddrTitle.Name = "lblSummaryCorrAddrTitle";
            this.lblSummaryCorrAddrTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryCorrAddrTitle.TabIndex = 1005;
            this.lblSummaryCorrAddrTitle.Text = "Correspondence Address";
            this.lblSummaryCorrAddrTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryAppDetails
            // 
            this.lblSummaryAppDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppDetails.Location = new System.Drawing.Point(30, 98);
            this.lblSummaryAppDetails.Name = "lblSummaryAppDetails";
            this.lblSummaryAppDetails.Size = new System.Drawing.Size(452, 26);
            this.lblSummaryAppDetails.TabIndex = 1004;
            this.lblSummaryAppDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryAppDetailsTitle
            // 
            this.lblSummaryAppDetailsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppDetailsTitle.Location = new System.Drawing.Point(30, 82);
            this.lblSummaryAppDetailsTitle.Name = "lblSummaryAppDetailsTitle";
            this.lblSummaryAppDetailsTitle.Size = new System.Drawing.Size(150, 14);
            this.lblSummaryAppDetailsTitle.TabIndex = 1003;
            this.lblSummaryAppDetailsTitle.Text = "Applicant Details:";
            this.lblSummaryAppDetailsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummary
            // 
            this.lblSummary.Location = new System.Drawing.Point(24, 32);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(738, 42);
            this.lblSummary.TabIndex = 1002;
            this.lblSummary.Text = "DorraBex is committed to offering you an excellent service and these details " +
    "are critical to us issuing a correct offer and avoiding delay in completing the " +
    "mortgage. It is therefore important you carefully check these details are correc" +
    "t and complete. Please amend any incorrect details before submitting the applica" +
    "tion.";
            this.lblSummary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSummaryTitle
            // 
            this.lblSummaryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryTitle.Location = new System.Drawing.Point(24, 14);
            this.lblSummaryTitle.Name = "lblSummaryTitle";
            this.lblSummaryTitle.Size = new System.Drawing.Size(738, 14);
            this.lblSummaryTitle.TabIndex = 1001;
            this.lblSummaryTitle.Text = "This is a Summary of your Requirements";
            this.lblSummaryTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // summaryFlowLayout
            // 
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryApplicationNumber);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryLoanType);
            this.summaryFlowLayout.Controls.Add(this.lblSummarySpace3);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryProductLoanDetails);
            this.summaryFlowLayout.Controls.Add(this.lblSummaryProd);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryPurchasePrice);
            this.summaryFlowLayout.Controls.Add(this.pnlSummarySecuredLoan);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryUnsecuredLoan);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryHelpWithCosts);
            this.summaryFlowLayout.Controls.Add(this.pnlSummaryRepaymentMethod);
            this.summaryFlowLayout.Controls.Add(this.elementHostRepaymentVehicleSummaryView);
            this.summaryFlowLayout.Controls.Add(this.lblSummaryRepaymentInfo);
            this.summaryFlowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.summaryFlowLayout.Location = new System.Drawing.Point(503, 82);
            this.summaryFlowLayout.Margin = new System.Windows.Forms.Padding(0);
            this.summaryFlowLayout.Name = "summaryFlowLayout";
            this.summaryFlowLayout.Size = new System.Drawing.Size(270, 221);
            this.summaryFlowLayout.TabIndex = 1053;
            this.summaryFlowLayout.WrapContents = false;
            // 
            // pnlSummaryApplicationNumber
            // 
            this.pnlSummaryApplicationNumber.Controls.Add(this.lblSummaryAppNumTitle);
            this.pnlSummaryApplicationNumber.Controls.Add(this.lblSummaryAppNum);
            this.pnlSummaryApplicationNumber.Location = new System.Drawing.Point(0, 0);
            this.pnlSummaryApplicationNumber.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryApplicationNumber.Name = "pnlSummaryApplicationNumber";
            this.pnlSummaryApplicationNumber.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryApplicationNumber.TabIndex = 0;
            // 
            // lblSummaryAppNumTitle
            // 
            this.lblSummaryAppNumTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppNumTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryAppNumTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryAppNumTitle.Name = "lblSummaryAppNumTitle";
            this.lblSummaryAppNumTitle.Size = new System.Drawing.Size(121, 14);
            this.lblSummaryAppNumTitle.TabIndex = 1030;
            this.lblSummaryAppNumTitle.Text = "Application Number:";
            this.lblSummaryAppNumTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryAppNum
            // 
            this.lblSummaryAppNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryAppNum.Location = new System.Drawing.Point(121, 0);
            this.lblSummaryAppNum.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryAppNum.Name = "lblSummaryAppNum";
            this.lblSummaryAppNum.Size = new System.Drawing.Size(130, 14);
            this.lblSummaryAppNum.TabIndex = 1033;
            this.lblSummaryAppNum.Text = "Application Number Text";
            this.lblSummaryAppNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummaryLoanType
            // 
            this.pnlSummaryLoanType.Controls.Add(this.lblSummaryLoanTypeTitle);
            this.pnlSummaryLoanType.Controls.Add(this.lblSummaryLoanType);
            this.pnlSummaryLoanType.Location = new System.Drawing.Point(0, 16);
            this.pnlSummaryLoanType.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryLoanType.Name = "pnlSummaryLoanType";
            this.pnlSummaryLoanType.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryLoanType.TabIndex = 1;
            // 
            // lblSummaryLoanTypeTitle
            // 
            this.lblSummaryLoanTypeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryLoanTypeTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryLoanTypeTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryLoanTypeTitle.Name = "lblSummaryLoanTypeTitle";
            this.lblSummaryLoanTypeTitle.Size = new System.Drawing.Size(71, 14);
            this.lblSummaryLoanTypeTitle.TabIndex = 1031;
            this.lblSummaryLoanTypeTitle.Text = "Loan Type:";
            this.lblSummaryLoanTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryLoanType
            // 
            this.lblSummaryLoanType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryLoanType.Location = new System.Drawing.Point(71, 0);
            this.lblSummaryLoanType.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryLoanType.Name = "lblSummaryLoanType";
            this.lblSummaryLoanType.Size = new System.Drawing.Size(130, 14);
            this.lblSummaryLoanType.TabIndex = 1034;
            this.lblSummaryLoanType.Text = "Loan Type Text";
            this.lblSummaryLoanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummarySpace3
            // 
            this.lblSummarySpace3.Location = new System.Drawing.Point(0, 32);
            this.lblSummarySpace3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.lblSummarySpace3.Name = "lblSummarySpace3";
            this.lblSummarySpace3.Size = new System.Drawing.Size(92, 2);
            this.lblSummarySpace3.TabIndex = 1042;
            // 
            // pnlSummaryProductLoanDetails
            // 
            this.pnlSummaryProductLoanDetails.Controls.Add(this.lblSummaryProdTitle);
            this.pnlSummaryProductLoanDetails.Location = new System.Drawing.Point(0, 35);
            this.pnlSummaryProductLoanDetails.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryProductLoanDetails.Name = "pnlSummaryProductLoanDetails";
            this.pnlSummaryProductLoanDetails.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryProductLoanDetails.TabIndex = 2;
            // 
            // lblSummaryProdTitle
            // 
            this.lblSummaryProdTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryProdTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryProdTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryProdTitle.Name = "lblSummaryProdTitle";
            this.lblSummaryProdTitle.Size = new System.Drawing.Size(132, 14);
            this.lblSummaryProdTitle.TabIndex = 1032;
            this.lblSummaryProdTitle.Text = "Product/Loan Details:";
            this.lblSummaryProdTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryProd
            // 
            this.lblSummaryProd.AutoSize = true;
            this.lblSummaryProd.Location = new System.Drawing.Point(0, 51);
            this.lblSummaryProd.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryProd.Name = "lblSummaryProd";
            this.lblSummaryProd.Size = new System.Drawing.Size(75, 13);
            this.lblSummaryProd.TabIndex = 1039;
            this.lblSummaryProd.Text = "Product Name";
            this.lblSummaryProd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummaryPurchasePrice
            // 
            this.pnlSummaryPurchasePrice.Controls.Add(this.lblSummaryPurPriceTitle);
            this.pnlSummaryPurchasePrice.Controls.Add(this.lblSummaryPurPrice);
            this.pnlSummaryPurchasePrice.Location = new System.Drawing.Point(0, 64);
            this.pnlSummaryPurchasePrice.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryPurchasePrice.Name = "pnlSummaryPurchasePrice";
            this.pnlSummaryPurchasePrice.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryPurchasePrice.TabIndex = 1040;
            // 
            // lblSummaryPurPriceTitle
            // 
            this.lblSummaryPurPriceTitle.AutoSize = true;
            this.lblSummaryPurPriceTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryPurPriceTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryPurPriceTitle.Name = "lblSummaryPurPriceTitle";
            this.lblSummaryPurPriceTitle.Size = new System.Drawing.Size(91, 13);
            this.lblSummaryPurPriceTitle.TabIndex = 1044;
            this.lblSummaryPurPriceTitle.Text = "Purchase Price: £";
            this.lblSummaryPurPriceTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryPurPrice
            // 
            this.lblSummaryPurPrice.AutoSize = true;
            this.lblSummaryPurPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryPurPrice.Location = new System.Drawing.Point(91, 0);
            this.lblSummaryPurPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryPurPrice.Name = "lblSummaryPurPrice";
            this.lblSummaryPurPrice.Size = new System.Drawing.Size(13, 13);
            this.lblSummaryPurPrice.TabIndex = 1047;
            this.lblSummaryPurPrice.Text = "0";
            this.lblSummaryPurPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummarySecuredLoan
            // 
            this.pnlSummarySecuredLoan.Controls.Add(this.lblSummarySecLoanTitle);
            this.pnlSummarySecuredLoan.Controls.Add(this.lblSummarySecLoan);
            this.pnlSummarySecuredLoan.Location = new System.Drawing.Point(0, 80);
            this.pnlSummarySecuredLoan.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummarySecuredLoan.Name = "pnlSummarySecuredLoan";
            this.pnlSummarySecuredLoan.Size = new System.Drawing.Size(270, 16);
            this.pnlSummarySecuredLoan.TabIndex = 1041;
            // 
            // lblSummarySecLoanTitle
            // 
            this.lblSummarySecLoanTitle.AutoSize = true;
            this.lblSummarySecLoanTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummarySecLoanTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummarySecLoanTitle.Name = "lblSummarySecLoanTitle";
            this.lblSummarySecLoanTitle.Size = new System.Drawing.Size(86, 13);
            this.lblSummarySecLoanTitle.TabIndex = 1043;
            this.lblSummarySecLoanTitle.Text = "Secured Loan: £";
            this.lblSummarySecLoanTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummarySecLoan
            // 
            this.lblSummarySecLoan.AutoSize = true;
            this.lblSummarySecLoan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummarySecLoan.Location = new System.Drawing.Point(86, 0);
            this.lblSummarySecLoan.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummarySecLoan.Name = "lblSummarySecLoan";
            this.lblSummarySecLoan.Size = new System.Drawing.Size(13, 13);
            this.lblSummarySecLoan.TabIndex = 1048;
            this.lblSummarySecLoan.Text = "0";
            this.lblSummarySecLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummaryUnsecuredLoan
            // 
            this.pnlSummaryUnsecuredLoan.Controls.Add(this.lblSummaryUnsecLoanTitle);
            this.pnlSummaryUnsecuredLoan.Controls.Add(this.lblSummaryUnsecLoan);
            this.pnlSummaryUnsecuredLoan.Location = new System.Drawing.Point(0, 96);
            this.pnlSummaryUnsecuredLoan.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryUnsecuredLoan.Name = "pnlSummaryUnsecuredLoan";
            this.pnlSummaryUnsecuredLoan.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryUnsecuredLoan.TabIndex = 1043;
            // 
            // lblSummaryUnsecLoanTitle
            // 
            this.lblSummaryUnsecLoanTitle.AutoSize = true;
            this.lblSummaryUnsecLoanTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryUnsecLoanTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryUnsecLoanTitle.Name = "lblSummaryUnsecLoanTitle";
            this.lblSummaryUnsecLoanTitle.Size = new System.Drawing.Size(98, 13);
            this.lblSummaryUnsecLoanTitle.TabIndex = 1042;
            this.lblSummaryUnsecLoanTitle.Text = "Unsecured Loan: £";
            this.lblSummaryUnsecLoanTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryUnsecLoan
            // 
            this.lblSummaryUnsecLoan.AutoSize = true;
            this.lblSummaryUnsecLoan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryUnsecLoan.Location = new System.Drawing.Point(98, 0);
            this.lblSummaryUnsecLoan.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryUnsecLoan.Name = "lblSummaryUnsecLoan";
            this.lblSummaryUnsecLoan.Size = new System.Drawing.Size(13, 13);
            this.lblSummaryUnsecLoan.TabIndex = 1049;
            this.lblSummaryUnsecLoan.Text = "0";
            this.lblSummaryUnsecLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummaryHelpWithCosts
            // 
            this.pnlSummaryHelpWithCosts.Controls.Add(this.lblSummaryHelpCostsTitle);
            this.pnlSummaryHelpWithCosts.Controls.Add(this.lblSummaryHelpCosts);
            this.pnlSummaryHelpWithCosts.Location = new System.Drawing.Point(0, 112);
            this.pnlSummaryHelpWithCosts.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryHelpWithCosts.Name = "pnlSummaryHelpWithCosts";
            this.pnlSummaryHelpWithCosts.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryHelpWithCosts.TabIndex = 1045;
            // 
            // lblSummaryHelpCostsTitle
            // 
            this.lblSummaryHelpCostsTitle.AutoSize = true;
            this.lblSummaryHelpCostsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryHelpCostsTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryHelpCostsTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryHelpCostsTitle.Name = "lblSummaryHelpCostsTitle";
            this.lblSummaryHelpCostsTitle.Size = new System.Drawing.Size(99, 13);
            this.lblSummaryHelpCostsTitle.TabIndex = 1040;
            this.lblSummaryHelpCostsTitle.Text = "Help with Costs:";
            this.lblSummaryHelpCostsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryHelpCosts
            // 
            this.lblSummaryHelpCosts.AutoSize = true;
            this.lblSummaryHelpCosts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryHelpCosts.Location = new System.Drawing.Point(97, 0);
            this.lblSummaryHelpCosts.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryHelpCosts.Name = "lblSummaryHelpCosts";
            this.lblSummaryHelpCosts.Size = new System.Drawing.Size(104, 13);
            this.lblSummaryHelpCosts.TabIndex = 1051;
            this.lblSummaryHelpCosts.Text = "Help with Costs Text";
            this.lblSummaryHelpCosts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummaryRepaymentMethod
            // 
            this.pnlSummaryRepaymentMethod.Controls.Add(this.lblSummaryRepayTitle);
            this.pnlSummaryRepaymentMethod.Controls.Add(this.lblSummaryRepay);
            this.pnlSummaryRepaymentMethod.Location = new System.Drawing.Point(0, 128);
            this.pnlSummaryRepaymentMethod.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSummaryRepaymentMethod.Name = "pnlSummaryRepaymentMethod";
            this.pnlSummaryRepaymentMethod.Size = new System.Drawing.Size(270, 16);
            this.pnlSummaryRepaymentMethod.TabIndex = 1046;
            // 
            // lblSummaryRepayTitle
            // 
            this.lblSummaryRepayTitle.AutoSize = true;
            this.lblSummaryRepayTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryRepayTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSummaryRepayTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryRepayTitle.Name = "lblSummaryRepayTitle";
            this.lblSummaryRepayTitle.Size = new System.Drawing.Size(120, 13);
            this.lblSummaryRepayTitle.TabIndex = 1045;
            this.lblSummaryRepayTitle.Text = "Repayment Method:";
            this.lblSummaryRepayTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummaryRepay
            // 
            this.lblSummaryRepay.AutoSize = true;
            this.lblSummaryRepay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryRepay.Location = new System.Drawing.Point(120, 0);
            this.lblSummaryRepay.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryRepay.Name = "lblSummaryRepay";
            this.lblSummaryRepay.Size = new System.Drawing.Size(124, 13);
            this.lblSummaryRepay.TabIndex = 1046;
            this.lblSummaryRepay.Text = "Repayment Method Text";
            this.lblSummaryRepay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elementHostRepaymentVehicleSummaryView
            // 
            this.elementHostRepaymentVehicleSummaryView.Location = new System.Drawing.Point(3, 147);
            this.elementHostRepaymentVehicleSummaryView.Name = "elementHostRepaymentVehicleSummaryView";
            this.elementHostRepaymentVehicleSummaryView.Size = new System.Drawing.Size(265, 52);
            this.elementHostRepaymentVehicleSummaryView.TabIndex = 1053;
            this.elementHostRepaymentVehicleSummaryView.Text = "elementHost1";
            this.elementHostRepaymentVehicleSummaryView.Child = this.repaymentVehiclesSummaryView;
            // 
            // lblSummaryRepaymentInfo
            // 
            this.lblSummaryRepaymentInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryRepaymentInfo.Location = new System.Drawing.Point(0, 202);
            this.lblSummaryRepaymentInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummaryRepaymentInfo.Name = "lblSummaryRepaymentInfo";
            this.lblSummaryRepaymentInfo.Size = new System.Drawing.Size(270, 16);
            this.lblSummaryRepaymentInfo.TabIndex = 1052;
            this.lblSummaryRepaymentInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabSummaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.summaryFlowLayout);
            this.Controls.Add(this.lblSummaryTitle);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblSummaryAppDetailsTitle);
            this.Controls.Add(this.lblSummaryAppDetails);
            this.Controls.Add(this.lblSummaryCorrAddrTitle);
            this.Controls.Add(this.lblSummaryCorrAddr1);
            this.Controls.Add(this.lblSummaryCorrAddr6);
            this.Controls.Add(this.lblSummaryCorrAddr5);
            this.Controls.Add(this.lblSummaryCorrAddr4);
            this.Controls.Add(this.lblSummaryCorrAddr3);
            this.Controls.Add(this.lblSummaryCorrAddr2);
            this.Controls.Add(this.lblSummaryPropAddrTitle);
            this.Controls.Add(this.lblSummaryPropAddr1);
            this.Controls.Add(this.lblSummaryPropAddr6);
            this.Controls.Add(this.lblSummaryPropAddr5);
            this.Controls.Add(this.lblSummaryPropAddr4);
            this.Controls.Add(this.lblSummaryPropAddr3);
            this.Controls.Add(this.lblSummaryPropAddr2);
            this.Controls.Add(this.lblSummaryClubTitle);
            this.Controls.Add(this.lblSummaryValReqTitle);
            this.Controls.Add(this.lblSummarySecTermTitle);
            this.Controls.Add(this.lblSummaryUnsecTermTitle);
            this.Controls.Add(this.lblSummaryClub);
            this.Controls.Add(this.lblSummaryValReq);
            this.Controls.Add(this.lblSummarySecTerm);
            this.Controls.Add(this.lblSummaryUnsecTerm);
            this.Name = "TabSummaryUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblSummaryUnsecTerm, 0);
            this.Controls.SetChildIndex(this.lblSummarySecTerm, 0);
            this.Controls.SetChildIndex(this.lblSummaryValReq, 0);
            this.Controls.SetChildIndex(this.lblSummaryClub, 0);
            this.Controls.SetChildIndex(this.lblSummaryUnsecTermTitle, 0);
            this.Controls.SetChildIndex(this.lblSummarySecTermTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryValReqTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryClubTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr2, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr3, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr4, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr5, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr6, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddr1, 0);
            this.Controls.SetChildIndex(this.lblSummaryPropAddrTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr2, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr3, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr4, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr5, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr6, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddr1, 0);
            this.Controls.SetChildIndex(this.lblSummaryCorrAddrTitle, 0);
            this.Controls.SetChildIndex(this.lblSummaryAppDetails, 0);
            this.Controls.SetChildIndex(this.lblSummaryAppDetailsTitle, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.lblSummaryTitle, 0);
            this.Controls.SetChildIndex(this.summaryFlowLayout, 0);
            this.summaryFlowLayout.ResumeLayout(false);
            this.summaryFlowLayout.PerformLayout();
            this.pnlSummaryApplicationNumber.ResumeLayout(false);
            this.pnlSummaryLoanType.ResumeLayout(false);
            this.pnlSummaryProductLoanDetails.ResumeLayout(false);
            this.pnlSummaryPurchasePrice.ResumeLayout(false);
            this.pnlSummaryPurchasePrice.PerformLayout();
            this.pnlSummarySecuredLoan.ResumeLayout(false);
            this.pnlSummarySecuredLoan.PerformLayout();
            this.pnlSummaryUnsecuredLoan.ResumeLayout(false);
            this.pnlSummaryUnsecuredLoan.PerformLayout();
            this.pnlSummaryHelpWithCosts.ResumeLayout(false);
            this.pnlSummaryHelpWithCosts.PerformLayout();
            this.pnlSummaryRepaymentMethod.ResumeLayout(false);
            this.pnlSummaryRepaymentMethod.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Elements

        #region Labels

        /// <summary>
        /// Public so the owning form can fill in the summary text. Most address labels turn off
        /// UseMnemonic, so an '&amp;' in an address shows as written.
        /// </summary>
        public Label lblSummaryUnsecTerm;
        /// <summary>
        /// Title and value labels pair by Y: Club at 254, Valuation Requested at 270, Secured Term
        /// at 304 and Unsecured Term at 320.
        /// </summary>
        public Label lblSummarySecTerm;
        public Label lblSummaryValReq;
        public Label lblSummaryClub;
        public Label lblSummaryUnsecTermTitle;
        public Label lblSummarySecTermTitle;
        public Label lblSummaryValReqTitle;
        public Label lblSummaryClubTitle;
        public Label lblSummaryPropAddr2;
        public Label lblSummaryPropAddr3;
        public Label lblSummaryPropAddr4;
        public Label lblSummaryPropAddr5;
        public Label lblSummaryPropAddr6;
        public Label lblSummaryPropAddr1;
        public Label lblSummaryPropAddrTitle;
        /// <summary>
        /// Correspondence address lines repeat that layout at x 30.
        /// </summary>
        public Label lblSummaryCorrAddr2;
        public Label lblSummaryCorrAddr3;
        public Label lblSummaryCorrAddr4;
        public Label lblSummaryCorrAddr5;
        public Label lblSummaryCorrAddr6;
        public Label lblSummaryCorrAddr1;
        public Label lblSummaryCorrAddrTitle;
        /// <summary>
        /// 26 pixels high, two 13-pixel lines, so long applicant details can wrap once.
        /// </summary>
        public Label lblSummaryAppDetails;
        public Label lblSummaryAppDetailsTitle;
        public Label lblSummary;
        public Label lblSummaryTitle;

        #endregion

        #region Panels

        /// <summary>
        /// Runs top-down without wrapping, so hiding any row panel moves the rows below it up. The
        /// order of Controls.Add in InitializeComponent sets the display order.
        /// </summary>
        public System.Windows.Forms.FlowLayoutPanel summaryFlowLayout;
        /// <summary>
        /// Each row panel is 270 by 16, with a fixed-width bold title and the value placed at that
        /// width; for example, a 121-wide title puts its value at x 121.
        /// </summary>
        public System.Windows.Forms.Panel pnlSummaryApplicationNumber;
        public System.Windows.Forms.Label lblSummaryAppNumTitle;
        public System.Windows.Forms.Label lblSummaryAppNum;
        public System.Windows.Forms.Panel pnlSummaryLoanType;
        public System.Windows.Forms.Label lblSummaryLoanTypeTitle;
        public System.Windows.Forms.Label lblSummaryLoanType;
        /// <summary>
        /// Despite its name, this is a Panel. It is a 2-pixel spacer with a 1-pixel bottom margin
        /// that separates the loan type row from the product rows.
        /// </summary>
        public System.Windows.Forms.Panel lblSummarySpace3;
        /// <summary>
        /// Holds only its title; lblSummaryProd is a separate AutoSize flow item, so the product
        /// name gets its own line.
        /// </summary>
        public System.Windows.Forms.Panel pnlSummaryProductLoanDetails;
        public System.Windows.Forms.Label lblSummaryProdTitle;
        public System.Windows.Forms.Label lblSummaryProd;
        /// <summary>
        /// These three amount rows are flow panels, so each AutoSize value label sits right after
        /// its title, whatever the title's width.
        /// </summary>
        public System.Windows.Forms.FlowLayoutPanel pnlSummaryPurchasePrice;
        /// <summary>
        /// Titles end in a pound sign, so the value text is the bare amount.
        /// </summary>
        public Label lblSummaryPurPriceTitle;
        public Label lblSummaryPurPrice;
        public System.Windows.Forms.FlowLayoutPanel pnlSummarySecuredLoan;
        public Label lblSummarySecLoanTitle;
        public Label lblSummarySecLoan;
        public System.Windows.Forms.FlowLayoutPanel pnlSummaryUnsecuredLoan;
        public Label lblSummaryUnsecLoanTitle;
        public Label lblSummaryUnsecLoan;
        /// <summary>
        /// Plain Panels, so each value keeps its fixed X of 97 or 120 rather than following its
        /// title's width.
        /// </summary>
        public System.Windows.Forms.Panel pnlSummaryHelpWithCosts;
        public Label lblSummaryHelpCostsTitle;
        public Label lblSummaryHelpCosts;
        public System.Windows.Forms.Panel pnlSummaryRepaymentMethod;
        public Label lblSummaryRepayTitle;
        public Label lblSummaryRepay;
        /// <summary>
        /// Hosts the WPF repayment vehicles view inside this Windows Forms tab.
        /// </summary>
        public DorraBex.Views.CustomControls.BriterioElementHost elementHostRepaymentVehicleSummaryView;
        /// <summary>
        /// Assigned as the host's Child, so it is laid out and shown only through the element host.
        /// </summary>
        public DorraBex.Views.RepaymentVehiclesSummaryView repaymentVehiclesSummaryView;
        /// <summary>
        /// Last in the flow, so it sits under the repayment vehicles view.
        /// </summary>
        public Label lblSummaryRepaymentInfo;

        #endregion

        #endregion
    }
}
