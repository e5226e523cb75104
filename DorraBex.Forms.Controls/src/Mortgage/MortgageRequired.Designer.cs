namespace DorraBex.Forms.Controls.Mortgage
{
    partial class MortgageRequired
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.pnlMortgageRequiredDetails = new DorraBex.Client.Utilities.NamelessFlowLayoutPanel();
            this.pnlNewLoanOrRemortgageBtl = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblnewLoanOrRemortgageBtl = new System.Windows.Forms.Label();
            this.newLoanOrRemortgageBtl = new DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage();
            this.pnlConsumerBuyToLet = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynConsumerBuyToLet = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblConsumerBuyToLet = new System.Windows.Forms.Label();
            this.pnlLetToBuy = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynLetToBuy = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblLetToBuy = new System.Windows.Forms.Label();
            this.pnlLast6monthsPurchase = new DorraBex.Client.Utilities.NamelessPanel();
            this.yesNoLast6monthsPurchase = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblLast6monthsPurchase = new System.Windows.Forms.Label();
            this.pnlLandPurchasePrice = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbLandPurchasePrice = new System.Windows.Forms.TextBox();
            this.lblLandPurchasePrice = new System.Windows.Forms.Label();
            this.pnlBuildCost = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbBuildCost = new System.Windows.Forms.TextBox();
            this.lblBuildCost = new System.Windows.Forms.Label();
            this.pnlPurchasePrice = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbPurchasePrice = new System.Windows.Forms.TextBox();
            this.lblPurchasePrice = new System.Windows.Forms.Label();
            this.pnlOutstandingMortgageBalance = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblOutstandingMortgageBalance = new System.Windows.Forms.Label();
            this.tbOutstandingMortgageBalance = new System.Windows.Forms.TextBox();
            this.pnlRepaymentMethod = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbRepaymentMethod = new System.Windows.Forms.ComboBox();
            this.lblRepaymentMethod = new System.Windows.Forms.Label();
            this.lblCustomBuildDeferredCapitalLabel = new System.Windows.Forms.Label();
            this.pnlSecuredLoanAmount = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblSecuredLoanAmount = new System.Windows.Forms.Label();
            this.tbSecuredLoanAmount = new System.Windows.Forms.TextBox();
            this.pnlCapitalAndInterest = new DorraBex.Client.Utilities.NamelessPanel();
            this.txtCapitalAndInterest = new System.Windows.Forms.TextBox();
            this.lblCapitalAndInterest = new System.Windows.Forms.Label();
            this.txtInterestOnly = new System.Windows.Forms.TextBox();
            this.lblInterestOnly = new System.Windows.Forms.Label();
            this.lblPlus = new System.Windows.Forms.Label();
            this.pnlTotalLoan = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbTotalLoan = new System.Windows.Forms.TextBox();
            this.lblTotalLoan = new System.Windows.Forms.Label();
            this.pnlPurposeOfLoan = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbPurposeOfLoan = new System.Windows.Forms.ComboBox();
            this.lblPurposeOfLoan = new System.Windows.Forms.Label();
            this.lblPurposeOfLoanWarning = new System.Windows.Forms.Label();
            this.pnlTermOfLoan = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbTermOfLoan = new System.Windows.Forms.TextBox();
            this.lblTermOfLoan = new System.Windows.Forms.Label();
            this.pnlPrimaryResidence = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynPrimaryResidence = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPrimaryResidence = new System.Windows.Forms.Label();
            this.lblPrimaryResidenceLtv = new System.Windows.Forms.Label();
            this.pnlDateOfExchange = new DorraBex.Client.Utilities.NamelessPanel();
            this.dfDateOfExchangeCommon = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDateExchangeContracts = new System.Windows.Forms.Label();
            this.pnlLeaseBasedOnHca = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynIsLeaseBasedOnPost2010Hca = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblLeaseBasedOnHca = new System.Windows.Forms.Label();
            this.pnlCashbackIncentive = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynCashbackIncentive = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblCashbackIncentive = new System.Windows.Forms.Label();
            this.pnlFreeLegalsService = new DorraBex.Client.Utilities.NamelessPanel();
            this.ynFreeLegalService = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblFreeLegalService = new System.Windows.Forms.Label();
            this.pnlMortgageRequiredDetails.SuspendLayout();
            this.pnlNewLoanOrRemortgageBtl.SuspendLayout();
            this.pnlConsumerBuyToLet.SuspendLayout();
            this.pnlLetToBuy.SuspendLayout();
            this.pnlLast6monthsPurchase.SuspendLayout();
            this.pnlLandPurchasePrice.SuspendLayout();
            this.pnlBuildCost.SuspendLayout();
            this.pnlPurchasePrice.SuspendLayout();
            this.pnlOutstandingMortgageBalance.SuspendLayout();
            this.pnlRepaymentMethod.SuspendLayout();
            this.pnlSecuredLoanAmount.SuspendLayout();
            this.pnlCapitalAndInterest.SuspendLayout();
            this.pnlTotalLoan.SuspendLayout();
            this.pnlPurposeOfLoan.SuspendLayout();
            this.pnlTermOfLoan.SuspendLayout();
            this.pnlPrimaryResidence.SuspendLayout();
            this.pnlDateOfExchange.SuspendLayout();
            this.pnlLeaseBasedOnHca.SuspendLayout();
            this.pnlCashbackIncentive.SuspendLayout();
            this.pnlFreeLegalsService.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMortgageRequiredDetails
            // 
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlNewLoanOrRemortgageBtl);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlConsumerBuyToLet);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlLetToBuy);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlLast6monthsPurchase);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlLandPurchasePrice);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlBuildCost);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlPurchasePrice);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlOutstandingMortgageBalance);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlRepaymentMethod);
            this.pnlMortgageRequiredDetails.Controls.Add(this.lblCustomBuildDeferredCapitalLabel);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlSecuredLoanAmount);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlCapitalAndInterest);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlTotalLoan);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlPurposeOfLoan);
            this.pnlMortgageRequiredDetails.Controls.Add(this.lblPurposeOfLoanWarning);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlTermOfLoan);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlPrimaryResidence);
            this.pnlMortgageRequiredDetails.Controls.Add(this.lblPrimaryResidenceLtv);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlDateOfExchange);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlLeaseBasedOnHca);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlCashbackIncentive);
            this.pnlMortgageRequiredDetails.Controls.Add(this.pnlFreeLegalsService);
            this.pnlMortgageRequiredDetails.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlMortgageRequiredDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlMortgageRequiredDetails.Name = "pnlMortgageRequiredDetails";
            this.pnlMortgageRequiredDetails.Size = new System.Drawing.Size(380, 689);
            this.pnlMortgageRequiredDetails.TabIndex = 0;
            this.pnlMortgageRequiredDetails.WrapContents = false;
            // 
            // pnlNewLoanOrRemortgageBtl
            // 
            this.pnlNewLoanOrRemortgageBtl.Controls.Add(this.lblnewLoanOrRemortgageBtl);
            this.pnlNewLoanOrRemortgageBtl.Controls.Add(this.newLoanOrRemortgageBtl);
            this.pnlNewLoanOrRemortgageBtl.Location = new System.Drawing.Point(0, 0);
            this.pnlNewLoanOrRemortgageBtl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNewLoanOrRemortgageBtl.Name = "pnlNewLoanOrRemortgageBtl";
            this.pnlNewLoanOrRemortgageBtl.Size = new System.Drawing.Size(380, 27);
            this.pnlNewLoanOrRemortgageBtl.TabIndex = 0;
            // 
            // lblnewLoanOrRemortgageBtl
            // 
            this.lblnewLoanOrRemortgageBtl.Location = new System.Drawing.Point(0, 0);
            this.lblnewLoanOrRemortgageBtl.Margin = new System.Windows.Forms.Padding(0);
            this.lblnewLoanOrRemortgageBtl.Name = "lblnewLoanOrRemortgageBtl";
            this.lblnewLoanOrRemortgageBtl.Size = new System.Drawing.Size(134, 28);
            this.lblnewLoanOrRemortgageBtl.TabIndex = 0;
            this.lblnewLoanOrRemortgageBtl.Text = "Please select type of loan";
            this.lblnewLoanOrRemortgageBtl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // newLoanOrRemortgageBtl
            // 
            this.newLoanOrRemortgageBtl.BackColor = System.Drawing.SystemColors.Window;
            this.newLoanOrRemortgageBtl.ControlText = "";
            this.newLoanOrRemortgageBtl.Location = new System.Drawing.Point(179, 3);
            this.newLoanOrRemortgageBtl.Name = "newLoanOrRemortgageBtl";
            this.newLoanOrRemortgageBtl.NewLoanChecked = false;
            this.newLoanOrRemortgageBtl.RemortgageChecked = false;
            this.newLoanOrRemortgageBtl.Size = new System.Drawing.Size(164, 24);
            this.newLoanOrRemortgageBtl.TabIndex = 1;
            // 
            // pnlConsumerBuyToLet
            // 
            this.pnlConsumerBuyToLet.Controls.Add(this.ynConsumerBuyToLet);
            this.pnlConsumerBuyToLet.Controls.Add(this.lblConsumerBuyToLet);
            this.pnlConsumerBuyToLet.Location = new System.Drawing.Point(0, 27);
            this.pnlConsumerBuyToLet.Margin = new System.Windows.Forms.Padding(0);
            this.pnlConsumerBuyToLet.Name = "pnlConsumerBuyToLet";
            this.pnlConsumerBuyToLet.Size = new System.Drawing.Size(380, 27);
            this.pnlConsumerBuyToLet.TabIndex = 1;
            // 
            // ynConsumerBuyToLet
            // 
            this.ynConsumerBuyToLet.BackColor = System.Drawing.Color.Transparent;
            this.ynConsumerBuyToLet.ControlText = "";
            this.ynConsumerBuyToLet.Location = new System.Drawing.Point(264, 3);
            this.ynConsumerBuyToLet.Name = "ynConsumerBuyToLet";
            this.ynConsumerBuyToLet.NoChecked = false;
            this.ynConsumerBuyToLet.Size = new System.Drawing.Size(96, 24);
            this.ynConsumerBuyToLet.TabIndex = 1;
            this.ynConsumerBuyToLet.YesChecked = false;
            // 
            // lblConsumerBuyToLet
            // 
            this.lblConsumerBuyToLet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConsumerBuyToLet.Location = new System.Drawing.Point(0, 0);
            this.lblConsumerBuyToLet.Margin = new System.Windows.Forms.Padding(0);
            this.lblConsumerBuyToLet.Name = "lblConsumerBuyToLet";
            this.lblConsumerBuyToLet.Size = new System.Drawing.Size(249, 26);
            this.lblConsumerBuyToLet.TabIndex = 0;
            this.lblConsumerBuyToLet.Text = "Is this application a Consumer Buy to Let?";
            this.lblConsumerBuyToLet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLetToBuy
            // 
            this.pnlLetToBuy.Controls.Add(this.ynLetToBuy);
            this.pnlLetToBuy.Controls.Add(this.lblLetToBuy);
            this.pnlLetToBuy.Location = new System.Drawing.Point(0, 54);
            this.pnlLetToBuy.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLetToBuy.Name = "pnlLetToBuy";
            this.pnlLetToBuy.Size = new System.Drawing.Size(380, 27);
            this.pnlLetToBuy.TabIndex = 2;
            // 
            // ynLetToBuy
            // 
            this.ynLetToBuy.BackColor = System.Drawing.Color.Transparent;
            this.ynLetToBuy.ControlText = "";
            this.ynLetToBuy.Location = new System.Drawing.Point(264, 3);
            this.ynLetToBuy.Name = "ynLetToBuy";
            this.ynLetToBuy.NoChecked = false;
            this.ynLetToBuy.Size = new System.Drawing.Size(96, 24);
            this.ynLetToBuy.TabIndex = 1;
            this.ynLetToBuy.YesChecked = false;
            // 
            // lblLetToBuy
            // 
            this.lblLetToBuy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLetToBuy.Location = new System.Drawing.Point(0, 0);
            this.lblLetToBuy.Margin = new System.Windows.Forms.Padding(0);
            this.lblLetToBuy.Name = "lblLetToBuy";
            this.lblLetToBuy.Size = new System.Drawing.Size(249, 26);
            this.lblLetToBuy.TabIndex = 0;
            this.lblLetToBuy.Text = "Is this application a Let to Buy?";
            this.lblLetToBuy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLast6monthsPurchase
            // 
            this.pnlLast6monthsPurchase.Controls.Add(this.yesNoLast6monthsPurchase);
            this.pnlLast6monthsPurchase.Controls.Add(this.lblLast6monthsPurchase);
            this.pnlLast6monthsPurchase.Location = new System.Drawing.Point(0, 81);
            this.pnlLast6monthsPurchase.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLast6monthsPurchase.Name = "pnlLast6monthsPurchase";
            this.pnlLast6monthsPurchase.Size = new System.Drawing.Size(380, 27);
            this.pnlLast6monthsPurchase.TabIndex = 3;
            // 
            // yesNoLast6monthsPurchase
            // 
            this.yesNoLast6monthsPurchase.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoLast6monthsPurchase.ControlText = "";
            this.yesNoLast6monthsPurchase.Location = new System.Drawing.Point(264, 3);
            this.yesNoLast6monthsPurchase.Name = "yesNoLast6monthsPurchase";
            this.yesNoLast6monthsPurchase.NoChecked = false;
            this.yesNoLast6monthsPurchase.Size = new System.Drawing.Size(96, 24);
            this.yesNoLast6monthsPurchase.TabIndex = 1;
            this.yesNoLast6monthsPurchase.YesChecked = false;
            // 
            // lblLast6monthsPurchase
            // 
            this.lblLast6monthsPurchase.Location = new System.Drawing.Point(0, 0);
            this.lblLast6monthsPurchase.Margin = new System.Windows.Forms.Padding(0);
            this.lblLast6monthsPurchase.Name = "lblLast6monthsPurchase";
            this.lblLast6monthsPurchase.Size = new System.Drawing.Size(261, 28);
            this.lblLast6monthsPurchase.TabIndex = 0;
            this.lblLast6monthsPurchase.Text = "Was this property purchased in the last 6 months?";
            this.lblLast6monthsPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLandPurchasePrice
            // 
            this.pnlLandPurchasePrice.Controls.Add(this.tbLandPurchasePrice);
            this.pnlLandPurchasePrice.Controls.Add(this.lblLandPurchasePrice);
            this.pnlLandPurchasePrice.Location = new System.Drawing.Point(0, 108);
            this.pnlLandPurchasePrice.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLandPurchasePrice.Name = "pnlLandPurchasePrice";
            this.pnlLandPurchasePrice.Size = new System.Drawing.Size(380, 27);
            this.pnlLandPurchasePrice.TabIndex = 4;
            // 
            // tbLandPurchasePrice
            // 
            this.tbLandPurchasePrice.Location = new System.Drawing.Point(168, 5);
            this.tbLandPurchasePrice.MaxLength = 7;
            this.tbLandPurchasePrice.Name = "tbLandPurchasePrice";
            this.tbLandPurchasePrice.Size = new System.Drawing.Size(192, 20);
            this.tbLandPurchasePrice.TabIndex = 1;
            // 
            // lblLandPurchasePrice
            // 
            this.lblLandPurchasePrice.Location = new System.Drawing.Point(0, 0);
            this.lblLandPurchasePrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblLandPurchasePrice.Name = "lblLandPurchasePrice";
            this.lblLandPurchasePrice.Size = new System.Drawing.Size(168, 28);
            this.lblLandPurchasePrice.TabIndex = 0;
            this.lblLandPurchasePrice.Text = "Purchase price of land";
            this.lblLandPurchasePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBuildCost
            // 
            this.pnlBuildCost.Controls.Add(this.tbBuildCost);
            this.pnlBuildCost.Controls.Add(this.lblBuildCost);
            this.pnlBuildCost.Location = new System.Drawing.Point(0, 135);
            this.pnlBuildCost.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBuildCost.Name = "pnlBuildCost";
            this.pnlBuildCost.Size = new System.Drawing.Size(380, 27);
            this.pnlBuildCost.TabIndex = 5;
            // 
            // tbBuildCost
            // 
            this.tbBuildCost.Location = new System.Drawing.Point(168, 5);
            this.tbBuildCost.MaxLength = 7;
            this.tbBuildCost.Name = "tbBuildCost";
            this.tbBuildCost.Size = new System.Drawing.Size(192, 20);
            this.tbBuildCost.TabIndex = 1;
            // 
            // lblBuildCost
            // 
            this.lblBuildCost.Location = new System.Drawing.Point(0, 0);
            this.lblBuildCost.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuildCost.Name = "lblBuildCost";
            this.lblBuildCost.Size = new System.Drawing.Size(168, 28);
            this.lblBuildCost.TabIndex = 0;
            this.lblBuildCost.Text = "Build cost";
            this.lblBuildCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPurchasePrice
            // 
            this.pnlPurchasePrice.Controls.Add(this.tbPurchasePrice);
            this.pnlPurchasePrice.Controls.Add(this.lblPurchasePrice);
            this.pnlPurchasePrice.Location = new System.Drawing.Point(0, 162);
            this.pnlPurchasePrice.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPurchasePrice.Name = "pnlPurchasePrice";
            this.pnlPurchasePrice.Size = new System.Drawing.Size(380, 27);
            this.pnlPurchasePrice.TabIndex = 6;
            // 
            // tbPurchasePrice
            // 
            this.tbPurchasePrice.Location = new System.Drawing.Point(168, 5);
            this.tbPurchasePrice.MaxLength = 7;
            this.tbPurchasePrice.Name = "tbPurchasePrice";
            this.tbPurchasePrice.Size = new System.Drawing.Size(192, 20);
            this.tbPurchasePrice.TabIndex = 1;
            // 
            // lblPurchasePrice
            // 
            this.lblPurchasePrice.Location = new System.Drawing.Point(0, 0);
            this.lblPurchasePrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(168, 28);
            this.lblPurchasePrice.TabIndex = 0;
            this.lblPurchasePrice.Text = "Purchase price or estimated value";
            this.lblPurchasePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlOutstandingMortgageBalance
            // 
            this.pnlOutstandingMortgageBalance.Controls.Add(this.lblOutstandingMortgageBalance);
            this.pnlOutstandingMortgageBalance.Controls.Add(this.tbOutstandingMortgageBalance);
            this.pnlOutstandingMortgageBalance.Location = new System.Drawing.Point(0, 189);
            this.pnlOutstandingMortgageBalance.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOutstandingMortgageBalance.Name = "pnlOutstandingMortgageBalance";
            this.pnlOutstandingMortgageBalance.Size = new System.Drawing.Size(380, 27);
            this.pnlOutstandingMortgageBalance.TabIndex = 7;
            // 
            // lblOutstandingMortgageBalance
            // 
            this.lblOutstandingMortgageBalance.Location = new System.Drawing.Point(0, 0);
            this.lblOutstandingMortgageBalance.Margin = new System.Windows.Forms.Padding(0);
            this.lblOutstandingMortgageBalance.Name = "lblOutstandingMortgageBalance";
            this.lblOutstandingMortgageBalance.Size = new System.Drawing.Size(168, 28);
            this.lblOutstandingMortgageBalance.TabIndex = 0;
            this.lblOutstandingMortgageBalance.Text = "Outstanding Balance on Existing Mortgage";
            this.lblOutstandingMortgageBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbOutstandingMortgageBalance
            // 
            this.tbOutstandingMortgageBalance.Location = new System.Drawing.Point(168, 3);
            this.tbOutstandingMortgageBalance.MaxLength = 7;
            this.tbOutstandingMortgageBalance.Name = "tbOutstandingMortgageBalance";
            this.tbOutstandingMortgageBalance.Size = new System.Drawing.Size(192, 20);
            this.tbOutstandingMortgageBalance.TabIndex = 1;
            // 
            // pnlRepaymentMethod
            // 
            this.pnlRepaymentMethod.Controls.Add(this.cmbRepaymentMethod);
            this.pnlRepaymentMethod.Controls.Add(this.lblRepaymentMethod);
            this.pnlRepaymentMethod.Location = new System.Drawing.Point(0, 216);
            this.pnlRepaymentMethod.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRepaymentMethod.Name = "pnlRepaymentMethod";
            this.pnlRepaymentMethod.Size = new System.Drawing.Size(380, 27);
            this.pnlRepaymentMethod.TabIndex = 8;
            // 
            // cmbRepaymentMethod
            // 
            this.cmbRepaymentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRepaymentMethod.FormattingEnabled = true;
            this.cmbRepaymentMethod.Location = new System.Drawing.Point(168, 3);
            this.cmbRepaymentMethod.Name = "cmbRepaymentMethod";
            this.cmbRepaymentMethod.Size = new System.Drawing.Size(192, 21);
            this.cmbRepaymentMethod.TabIndex = 1;
            // 
            // lblRepaymentMethod
            // 
            this.lblRepaymentMethod.Location = new System.Drawing.Point(0, 0);
            this.lblRepaymentMethod.Margin = new System.Windows.Forms.Padding(0);
            this.lblRepaymentMethod.Name = "lblRepaymentMethod";
            this.lblRepaymentMethod.Size = new System.Drawing.Size(103, 28);
            this.lblRepaymentMethod.TabIndex = 0;
            this.lblRepaymentMethod.Text = "Repayment method (for secured loan)";
            this.lblRepaymentMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCustomBuildDeferredCapitalLabel
            // 
            this.lblCustomBuildDeferredCapitalLabel.Location = new System.Drawing.Point(0, 243);
            this.lblCustomBuildDeferredCapitalLabel.Margin = new System.Windows.Forms.Padding(0);
            this.lblCustomBuildDeferredCapitalLabel.Name = "lblCustomBuildDeferredCapitalLabel";
            this.lblCustomBuildDeferredCapitalLabel.Size = new System.Drawing.Size(360, 28);
            this.lblCustomBuildDeferredCapitalLabel.TabIndex = 9;
            this.lblCustomBuildDeferredCapitalLabel.Text = "This loan will be on a deferred capital basis for the first 24 months.";
            // 
            // pnlSecuredLoanAmount
            // 
            this.pnlSecuredLoanAmount.Controls.Add(this.lblSecuredLoanAmount);
            this.pnlSecuredLoanAmount.Controls.Add(this.tbSecuredLoanAmount);
            this.pnlSecuredLoanAmount.Location = new System.Drawing.Point(0, 271);
            this.pnlSecuredLoanAmount.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSecuredLoanAmount.Name = "pnlSecuredLoanAmount";
            this.pnlSecuredLoanAmount.Size = new System.Drawing.Size(380, 27);
            this.pnlSecuredLoanAmount.TabIndex = 10;
            // 
            // lblSecuredLoanAmount
            // 
            this.lblSecuredLoanAmount.Location = new System.Drawing.Point(0, 0);
            this.lblSecuredLoanAmount.Name = "lblSecuredLoanAmount";
            this.lblSecuredLoanAmount.Size = new System.Drawing.Size(168, 28);
            this.lblSecuredLoanAmount.TabIndex = 0;
            this.lblSecuredLoanAmount.Text = "Mortgage amount required";
            this.lblSecuredLoanAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSecuredLoanAmount
            // 
            this.tbSecuredLoanAmount.Location = new System.Drawing.Point(168, 3);
            this.tbSecuredLoanAmount.MaxLength = 7;
            this.tbSecuredLoanAmount.Name = "tbSecuredLoanAmount";
            this.tbSecuredLoanAmount.Size = new System.Drawing.Size(192, 20);
            this.tbSecuredLoanAmount.TabIndex = 1;
            // 
            // pnlCapitalAndInterest
            // 
            this.pnlCapitalAndInterest.Controls.Add(this.txtCapitalAndInterest);
            this.pnlCapitalAndInterest.Controls.Add(this.lblCapitalAndInterest);
            this.pnlCapitalAndInterest.Controls.Add(this.txtInterestOnly);
            this.pnlCapitalAndInterest.Controls.Add(this.lblInterestOnly);
            this.pnlCapitalAndInterest.Controls.Add(this.lblPlus);
            this.pnlCapitalAndInterest.Location = new System.Drawing.Point(0, 298);
            this.pnlCapitalAndInterest.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCapitalAndInterest.Name = "pnlCapitalAndInterest";
            this.pnlCapitalAndInterest.Size = new System.Drawing.Size(380, 27);
            this.pnlCapitalAndInterest.TabIndex = 11;
            // 
            // txtCapitalAndInterest
            // 
            this.txtCapitalAndInterest.Location = new System.Drawing.Point(168, 3);
            this.txtCapitalAndInterest.Name = "txtCapitalAndInterest";
            this.txtCapitalAndInterest.Size = new System.Drawing.Size(50, 20);
            this.txtCapitalAndInterest.TabIndex = 1;
            // 
            // lblCapitalAndInterest
            // 
            this.lblCapitalAndInterest.Location = new System.Drawing.Point(0, 0);
            this.lblCapitalAndInterest.Margin = new System.Windows.Forms.Padding(0);
            this.lblCapitalAndInterest.Name = "lblCapitalAndInterest";
            this.lblCapitalAndInterest.Size = new System.Drawing.Size(121, 28);
            this.lblCapitalAndInterest.TabIndex = 0;
            this.lblCapitalAndInterest.Text = "Capital and interest";
            this.lblCapitalAndInterest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtInterestOnly
            // 
            this.txtInterestOnly.Location = new System.Drawing.Point(310, 3);
            this.txtInterestOnly.Name = "txtInterestOnly";
            this.txtInterestOnly.Size = new System.Drawing.Size(50, 20);
            this.txtInterestOnly.TabIndex = 2;
            // 
            // lblInterestOnly
            // 
            this.lblInterestOnly.Location = new System.Drawing.Point(242, 0);
            this.lblInterestOnly.Margin = new System.Windows.Forms.Padding(0);
            this.lblInterestOnly.Name = "lblInterestOnly";
            this.lblInterestOnly.Size = new System.Drawing.Size(68, 28);
            this.lblInterestOnly.TabIndex = 3;
            this.lblInterestOnly.Text = "Interest Only";
            this.lblInterestOnly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPlus
            // 
            this.lblPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlus.Location = new System.Drawing.Point(231, 0);
            this.lblPlus.Margin = new System.Windows.Forms.Padding(0);
            this.lblPlus.Name = "lblPlus";
            this.lblPlus.Size = new System.Drawing.Size(18, 28);
            this.lblPlus.TabIndex = 2;
            this.lblPlus.Text = "+";
            this.lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTotalLoan
            // 
            this.pnlTotalLoan.Controls.Add(this.tbTotalLoan);
            this.pnlTotalLoan.Controls.Add(this.lblTotalLoan);
            this.pnlTotalLoan.Location = new System.Drawing.Point(0, 325);
            this.pnlTotalLoan.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTotalLoan.Name = "pnlTotalLoan";
            this.pnlTotalLoan.Size = new System.Drawing.Size(380, 27);
            this.pnlTotalLoan.TabIndex = 12;
            // 
            // tbTotalLoan
            // 
            this.tbTotalLoan.Location = new System.Drawing.Point(168, 3);
            this.tbTotalLoan.MaxLength = 7;
            this.tbTotalLoan.Name = "tbTotalLoan";
            this.tbTotalLoan.ReadOnly = true;
            this.tbTotalLoan.Size = new System.Drawing.Size(192, 20);
            this.tbTotalLoan.TabIndex = 1;
            this.tbTotalLoan.TabStop = false;
            // 
            // lblTotalLoan
            // 
            this.lblTotalLoan.Location = new System.Drawing.Point(0, 0);
            this.lblTotalLoan.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotalLoan.Name = "lblTotalLoan";
            this.lblTotalLoan.Size = new System.Drawing.Size(121, 28);
            this.lblTotalLoan.TabIndex = 0;
            this.lblTotalLoan.Text = "Total Loan";
            this.lblTotalLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPurposeOfLoan
            // 
            this.pnlPurposeOfLoan.Controls.Add(this.cmbPurposeOfLoan);
            this.pnlPurposeOfLoan.Controls.Add(this.lblPurposeOfLoan);
            this.pnlPurposeOfLoan.Location = new System.Drawing.Point(0, 352);
            this.pnlPurposeOfLoan.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPurposeOfLoan.Name = "pnlPurposeOfLoan";
            this.pnlPurposeOfLoan.Size = new System.Drawing.Size(380, 27);
            this.pnlPurposeOfLoan.TabIndex = 13;
            // 
            // cmbPurposeOfLoan
            // 
            this.cmbPurposeOfLoan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurposeOfLoan.Location = new System.Drawing.Point(168, 3);
            this.cmbPurposeOfLoan.Name = "cmbPurposeOfLoan";
            this.cmbPurposeOfLoan.Size = new System.Drawing.Size(192, 21);
            this.cmbPurposeOfLoan.TabIndex = 1;
            // 
            // lblPurposeOfLoan
            // 
            this.lblPurposeOfLoan.Location = new System.Drawing.Point(0, 0);
            this.lblPurposeOfLoan.Margin = new System.Windows.Forms.Padding(0);
            this.lblPurposeOfLoan.Name = "lblPurposeOfLoan";
            this.lblPurposeOfLoan.Size = new System.Drawing.Size(121, 28);
            this.lblPurposeOfLoan.TabIndex = 0;
            this.lblPurposeOfLoan.Text = "Purpose of Loan";
            this.lblPurposeOfLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurposeOfLoanWarning
            // 
            this.lblPurposeOfLoanWarning.Location = new System.Drawing.Point(0, 379);
            this.lblPurposeOfLoanWarning.Margin = new System.Windows.Forms.Padding(0);
            this.lblPurposeOfLoanWarning.Name = "lblPurposeOfLoanWarning";
            this.lblPurposeOfLoanWarning.Size = new System.Drawing.Size(360, 28);
            this.lblPurposeOfLoanWarning.TabIndex = 14;
            this.lblPurposeOfLoanWarning.Text = "Please select first time buyer if any applicants are a first time buyer";
            // 
            // pnlTermOfLoan
            // 
            this.pnlTermOfLoan.Controls.Add(this.tbTermOfLoan);
            this.pnlTermOfLoan.Controls.Add(this.lblTermOfLoan);
            this.pnlTermOfLoan.Location = new System.Drawing.Point(0, 407);
            this.pnlTermOfLoan.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTermOfLoan.Name = "pnlTermOfLoan";
            this.pnlTermOfLoan.Size = new System.Drawing.Size(380, 27);
            this.pnlTermOfLoan.TabIndex = 15;
            // 
            // tbTermOfLoan
            // 
            this.tbTermOfLoan.Location = new System.Drawing.Point(168, 3);
            this.tbTermOfLoan.MaxLength = 2;
            this.tbTermOfLoan.Name = "tbTermOfLoan";
            this.tbTermOfLoan.Size = new System.Drawing.Size(192, 20);
            this.tbTermOfLoan.TabIndex = 1;
            // 
            // lblTermOfLoan
            // 
            this.lblTermOfLoan.Location = new System.Drawing.Point(0, 0);
            this.lblTermOfLoan.Margin = new System.Windows.Forms.Padding(0);
            this.lblTermOfLoan.Name = "lblTermOfLoan";
            this.lblTermOfLoan.Size = new System.Drawing.Size(121, 28);
            this.lblTermOfLoan.TabIndex = 0;
            this.lblTermOfLoan.Text = "Term of loan (years)";
            this.lblTermOfLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPrimaryResidence
            // 
            this.pnlPrimaryResidence.Controls.Add(this.ynPrimaryResidence);
            this.pnlPrimaryResidence.Controls.Add(this.lblPrimaryResidence);
            this.pnlPrimaryResidence.Location = new System.Drawing.Point(0, 434);
            this.pnlPrimaryResidence.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrimaryResidence.Name = "pnlPrimaryResidence";
            this.pnlPrimaryResidence.Size = new System.Drawing.Size(380, 27);
            this.pnlPrimaryResidence.TabIndex = 16;
            // 
            // ynPrimaryResidence
            // 
            this.ynPrimaryResidence.BackColor = System.Drawing.Color.Transparent;
            this.ynPrimaryResidence.ControlText = "";
            this.ynPrimaryResidence.Location = new System.Drawing.Point(264, 3);
            this.ynPrimaryResidence.Name = "ynPrimaryResidence";
            this.ynPrimaryResidence.NoChecked = false;
            this.ynPrimaryResidence.Size = new System.Drawing.Size(96, 24);
            this.ynPrimaryResidence.TabIndex = 1;
            this.ynPrimaryResidence.YesChecked = false;
            // 
            // lblPrimaryResidence
            // 
            this.lblPrimaryResidence.Location = new System.Drawing.Point(0, 0);
            this.lblPrimaryResidence.Margin = new System.Windows.Forms.Padding(0);
            this.lblPrimaryResidence.Name = "lblPrimaryResidence";
            this.lblPrimaryResidence.Size = new System.Drawing.Size(168, 28);
            this.lblPrimaryResidence.TabIndex = 0;
            this.lblPrimaryResidence.Text = "Will this property be the primary residence for all applicants?";
            this.lblPrimaryResidence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrimaryResidenceLtv
            // 
            this.lblPrimaryResidenceLtv.Location = new System.Drawing.Point(0, 461);
            this.lblPrimaryResidenceLtv.Margin = new System.Windows.Forms.Padding(0);
            this.lblPrimaryResidenceLtv.Name = "lblPrimaryResidenceLtv";
            this.lblPrimaryResidenceLtv.Size = new System.Drawing.Size(360, 28);
            this.lblPrimaryResidenceLtv.TabIndex = 17;
            this.lblPrimaryResidenceLtv.Text = "The maximum borrowing allowed, subject to usual credit and affordability checks i" +
    "s 75% LTV";
            this.lblPrimaryResidenceLtv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDateOfExchange
            // 
            this.pnlDateOfExchange.Controls.Add(this.dfDateOfExchangeCommon);
            this.pnlDateOfExchange.Controls.Add(this.lblDateExchangeContracts);
            this.pnlDateOfExchange.Location = new System.Drawing.Point(0, 489);
            this.pnlDateOfExchange.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDateOfExchange.Name = "pnlDateOfExchange";
            this.pnlDateOfExchange.Size = new System.Drawing.Size(380, 27);
            this.pnlDateOfExchange.TabIndex = 18;
            // 
            // dfDateOfExchangeCommon
            // 
            this.dfDateOfExchangeCommon.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateOfExchangeCommon.ControlText = "";
            this.dfDateOfExchangeCommon.Location = new System.Drawing.Point(172, 4);
            this.dfDateOfExchangeCommon.Name = "dfDateOfExchangeCommon";
            this.dfDateOfExchangeCommon.Size = new System.Drawing.Size(188, 20);
            this.dfDateOfExchangeCommon.TabIndex = 1;
            // 
            // lblDateExchangeContracts
            // 
            this.lblDateExchangeContracts.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateExchangeContracts.Location = new System.Drawing.Point(0, 0);
            this.lblDateExchangeContracts.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateExchangeContracts.Name = "lblDateExchangeContracts";
            this.lblDateExchangeContracts.Size = new System.Drawing.Size(150, 26);
            this.lblDateExchangeContracts.TabIndex = 0;
            this.lblDateExchangeContracts.Text = "Anticipated completion date or Date of Entry (Scottish)";
            this.lblDateExchangeContracts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLeaseBasedOnHca
            // 
            this.pnlLeaseBasedOnHca.Controls.Add(this.ynIsLeaseBasedOnPost2010Hca);
            this.pnlLeaseBasedOnHca.Controls.Add(this.lblLeaseBasedOnHca);
            this.pnlLeaseBasedOnHca.Location = new System.Drawing.Point(0, 516);
            this.pnlLeaseBasedOnHca.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeaseBasedOnHca.Name = "pnlLeaseBasedOnHca";
            this.pnlLeaseBasedOnHca.Size = new System.Drawing.Size(380, 27);
            this.pnlLeaseBasedOnHca.TabIndex = 19;
            // 
            // ynIsLeaseBasedOnPost2010Hca
            // 
            this.ynIsLeaseBasedOnPost2010Hca.BackColor = System.Drawing.Color.Transparent;
            this.ynIsLeaseBasedOnPost2010Hca.ControlText = "";
            this.ynIsLeaseBasedOnPost2010Hca.Location = new System.Drawing.Point(264, 3);
            this.ynIsLeaseBasedOnPost2010Hca.Name = "ynIsLeaseBasedOnPost2010Hca";
            this.ynIsLeaseBasedOnPost2010Hca.NoChecked = false;
            this.ynIsLeaseBasedOnPost2010Hca.Size = new System.Drawing.Size(96, 24);
            this.ynIsLeaseBasedOnPost2010Hca.TabIndex = 1;
            this.ynIsLeaseBasedOnPost2010Hca.YesChecked = false;
            // 
            // lblLeaseBasedOnHca
            // 
            this.lblLeaseBasedOnHca.Location = new System.Drawing.Point(0, 0);
            this.lblLeaseBasedOnHca.Margin = new System.Windows.Forms.Padding(0);
            this.lblLeaseBasedOnHca.Name = "lblLeaseBasedOnHca";
            this.lblLeaseBasedOnHca.Size = new System.Drawing.Size(255, 28);
            this.lblLeaseBasedOnHca.TabIndex = 0;
            this.lblLeaseBasedOnHca.Text = "Is the lease based on the post 2015 HCA model lease and the landlord a Registered" +
    " Provider?";
            this.lblLeaseBasedOnHca.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCashbackIncentive
            // 
            this.pnlCashbackIncentive.Controls.Add(this.ynCashbackIncentive);
            this.pnlCashbackIncentive.Controls.Add(this.lblCashbackIncentive);
            this.pnlCashbackIncentive.Location = new System.Drawing.Point(0, 543);
            this.pnlCashbackIncentive.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCashbackIncentive.Name = "pnlCashbackIncentive";
            this.pnlCashbackIncentive.Size = new System.Drawing.Size(380, 27);
            this.pnlCashbackIncentive.TabIndex = 20;
            // 
            // ynCashbackIncentive
            // 
            this.ynCashbackIncentive.BackColor = System.Drawing.Color.Transparent;
            this.ynCashbackIncentive.ControlText = "";
            this.ynCashbackIncentive.Location = new System.Drawing.Point(264, 3);
            this.ynCashbackIncentive.Name = "ynCashbackIncentive";
            this.ynCashbackIncentive.NoChecked = false;
            this.ynCashbackIncentive.Size = new System.Drawing.Size(96, 24);
            this.ynCashbackIncentive.TabIndex = 1;
            this.ynCashbackIncentive.YesChecked = false;
            // 
            // lblCashbackIncentive
            // 
            this.lblCashbackIncentive.Location = new System.Drawing.Point(0, 0);
            this.lblCashbackIncentive.Margin = new System.Windows.Forms.Padding(0);
            this.lblCashbackIncentive.Name = "lblCashbackIncentive";
            this.lblCashbackIncentive.Size = new System.Drawing.Size(255, 28);
            this.lblCashbackIncentive.TabIndex = 0;
            this.lblCashbackIncentive.Text = "Do you wish to take a product offering a cashback incentive?";
            this.lblCashbackIncentive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFreeLegalsService
            // 
            this.pnlFreeLegalsService.Controls.Add(this.ynFreeLegalService);
            this.pnlFreeLegalsService.Controls.Add(this.lblFreeLegalService);
            this.pnlFreeLegalsService.Location = new System.Drawing.Point(0, 570);
            this.pnlFreeLegalsService.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFreeLegalsService.Name = "pnlFreeLegalsService";
            this.pnlFreeLegalsService.Size = new System.Drawing.Size(380, 27);
            this.pnlFreeLegalsService.TabIndex = 21;
            // 
            // ynFreeLegalService
            // 
            this.ynFreeLegalService.BackColor = System.Drawing.Color.Transparent;
            this.ynFreeLegalService.ControlText = "";
            this.ynFreeLegalService.Location = new System.Drawing.Point(264, 3);
            this.ynFreeLegalService.Name = "ynFreeLegalService";
            this.ynFreeLegalService.NoChecked = false;
            this.ynFreeLegalService.Size = new System.Drawing.Size(96, 24);
            this.ynFreeLegalService.TabIndex = 1;
            this.ynFreeLegalService.YesChecked = false;
            // 
            // lblFreeLegalService
            // 
            this.lblFreeLegalService.Location = new System.Drawing.Point(0, 0);
            this.lblFreeLegalService.Margin = new System.Windows.Forms.Padding(0);
            this.lblFreeLegalService.Name = "lblFreeLegalService";
            this.lblFreeLegalService.Size = new System.Drawing.Size(255, 28);
            this.lblFreeLegalService.TabIndex = 0;
            this.lblFreeLegalService.Text = "Do you wish to take advantage of our Free Legal Service?";
            this.lblFreeLegalService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MortgageRequired
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMortgageRequiredDetails);
            this.Name = "MortgageRequired";
            this.Size = new System.Drawing.Size(390, 707);
            this.pnlMortgageRequiredDetails.ResumeLayout(false);
            this.pnlNewLoanOrRemortgageBtl.ResumeLayout(false);
            this.pnlConsumerBuyToLet.ResumeLayout(false);
            this.pnlLetToBuy.ResumeLayout(false);
            this.pnlLast6monthsPurchase.ResumeLayout(false);
            this.pnlLandPurchasePrice.ResumeLayout(false);
            this.pnlLandPurchasePrice.PerformLayout();
            this.pnlBuildCost.ResumeLayout(false);
            this.pnlBuildCost.PerformLayout();
            this.pnlPurchasePrice.ResumeLayout(false);
            this.pnlPurchasePrice.PerformLayout();
            this.pnlOutstandingMortgageBalance.ResumeLayout(false);
            this.pnlOutstandingMortgageBalance.PerformLayout();
            this.pnlRepaymentMethod.ResumeLayout(false);
            this.pnlSecuredLoanAmount.ResumeLayout(false);
            this.pnlSecuredLoanAmount.PerformLayout();
            this.pnlCapitalAndInterest.ResumeLayout(false);
            this.pnlCapitalAndInterest.PerformLayout();
            this.pnlTotalLoan.ResumeLayout(false);
            this.pnlTotalLoan.PerformLayout();
            this.pnlPurposeOfLoan.ResumeLayout(false);
            this.pnlTermOfLoan.ResumeLayout(false);
            this.pnlTermOfLoan.PerformLayout();
            this.pnlPrimaryResidence.ResumeLayout(false);
            this.pnlDateOfExchange.ResumeLayout(false);
            this.pnlLeaseBasedOnHca.ResumeLayout(false);
            this.pnlCashbackIncentive.ResumeLayout(false);
            this.pnlFreeLegalsService.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DorraBex.Client.Utilities.NamelessFlowLayoutPanel pnlMortgageRequiredDetails;
        private DorraBex.Client.Utilities.NamelessPanel pnlNewLoanOrRemortgageBtl;
        private System.Windows.Forms.Label lblnewLoanOrRemortgageBtl;
        private DorraBex.Client.Utilities.NamelessPanel pnlLast6monthsPurchase;
        private DorraBex.Offline.Forms.Shared.YesNo yesNoLast6monthsPurchase;
        private System.Windows.Forms.Label lblLast6monthsPurchase;
        private DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage newLoanOrRemortgageBtl;
        private DorraBex.Client.Utilities.NamelessPanel pnlPurchasePrice;
        private System.Windows.Forms.TextBox tbPurchasePrice;
        private System.Windows.Forms.Label lblPurchasePrice;
        private DorraBex.Client.Utilities.NamelessPanel pnlOutstandingMortgageBalance;
        private System.Windows.Forms.Label lblOutstandingMortgageBalance;
        private System.Windows.Forms.TextBox tbOutstandingMortgageBalance;
        private DorraBex.Client.Utilities.NamelessPanel pnlRepaymentMethod;
        private System.Windows.Forms.ComboBox cmbRepaymentMethod;
        private System.Windows.Forms.Label lblRepaymentMethod;
        private DorraBex.Client.Utilities.NamelessPanel pnlSecuredLoanAmount;
        private System.Windows.Forms.Label lblSecuredLoanAmount;
        private System.Windows.Forms.TextBox tbSecuredLoanAmount;
        private DorraBex.Client.Utilities.NamelessPanel pnlCapitalAndInterest;
        private System.Windows.Forms.TextBox txtCapitalAndInterest;
        private System.Windows.Forms.Label lblCapitalAndInterest;
        private System.Windows.Forms.Label lblInterestOnly;
        private System.Windows.Forms.Label lblPlus;
        private System.Windows.Forms.TextBox txtInterestOnly;
        private DorraBex.Client.Utilities.NamelessPanel pnlTotalLoan;
        private System.Windows.Forms.TextBox tbTotalLoan;
        private System.Windows.Forms.Label lblTotalLoan;
        private DorraBex.Client.Utilities.NamelessPanel pnlPurposeOfLoan;
        private System.Windows.Forms.ComboBox cmbPurposeOfLoan;
        private System.Windows.Forms.Label lblPurposeOfLoan;
        private System.Windows.Forms.Label lblPurposeOfLoanWarning;
        private DorraBex.Client.Utilities.NamelessPanel pnlTermOfLoan;
        private System.Windows.Forms.TextBox tbTermOfLoan;
        private System.Windows.Forms.Label lblTermOfLoan;
        private DorraBex.Client.Utilities.NamelessPanel pnlPrimaryResidence;
        private DorraBex.Offline.Forms.Shared.YesNo ynPrimaryResidence;
        private System.Windows.Forms.Label lblPrimaryResidence;
        private System.Windows.Forms.Label lblPrimaryResidenceLtv;
        private DorraBex.Client.Utilities.NamelessPanel pnlDateOfExchange;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateOfExchangeCommon;
        private System.Windows.Forms.Label lblDateExchangeContracts;
        private DorraBex.Client.Utilities.NamelessPanel pnlLeaseBasedOnHca;
        private DorraBex.Offline.Forms.Shared.YesNo ynIsLeaseBasedOnPost2010Hca;
        private System.Windows.Forms.Label lblLeaseBasedOnHca;
        private DorraBex.Client.Utilities.NamelessPanel pnlCashbackIncentive;
        private DorraBex.Offline.Forms.Shared.YesNo ynCashbackIncentive;
        private System.Windows.Forms.Label lblCashbackIncentive;
        private DorraBex.Client.Utilities.NamelessPanel pnlConsumerBuyToLet;
        private DorraBex.Offline.Forms.Shared.YesNo ynConsumerBuyToLet;
        private System.Windows.Forms.Label lblConsumerBuyToLet;
        private DorraBex.Client.Utilities.NamelessPanel pnlFreeLegalsService;
        private DorraBex.Offline.Forms.Shared.YesNo ynFreeLegalService;
        private System.Windows.Forms.Label lblFreeLegalService;
        private DorraBex.Client.Utilities.NamelessPanel pnlLandPurchasePrice;
        private System.Windows.Forms.TextBox tbLandPurchasePrice;
        private System.Windows.Forms.Label lblLandPurchasePrice;
        private DorraBex.Client.Utilities.NamelessPanel pnlBuildCost;
        private System.Windows.Forms.TextBox tbBuildCost;
        private System.Windows.Forms.Label lblBuildCost;
        private DorraBex.Client.Utilities.NamelessPanel pnlLetToBuy;
        private DorraBex.Offline.Forms.Shared.YesNo ynLetToBuy;
        private System.Windows.Forms.Label lblLetToBuy;
        private System.Windows.Forms.Label lblCustomBuildDeferredCapitalLabel;
    }
}
