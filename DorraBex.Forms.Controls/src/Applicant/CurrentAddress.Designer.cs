namespace DorraBex.Forms.Controls.Applicant
{
    using System.Windows.Forms;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Client.Utilities;
    
    
    public partial class CurrentAddress : SubTabNamelessContainer
    {
        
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
            this.lblAddressSearchNote = new System.Windows.Forms.Label();
            this.btnValidateAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCopy = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.address = new DorraBex.Offline.Forms.Shared.Address();
            this.flowLayout = new DorraBex.Client.Utilities.NamelessFlowLayoutPanel();
            this.pnlDateMovedIn = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblDateMovedIntoAddress = new System.Windows.Forms.Label();
            this.dfDateMovedIn = new DorraBex.Offline.Forms.Shared.DateFields();
            this.pnlResidentialStatus = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbNatureOfOccupancy = new System.Windows.Forms.ComboBox();
            this.lblNatureOfOccupancy = new System.Windows.Forms.Label();
            this.pnlResidentialStatusDetail = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblResidentialStatusDetail = new System.Windows.Forms.Label();
            this.tbResidentialStatusDetail = new System.Windows.Forms.TextBox();
            this.pnlTenure = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbExistingMortgageTenure = new System.Windows.Forms.ComboBox();
            this.lblExistingMortgageTenure = new System.Windows.Forms.Label();
            this.pnlAnnualGroundRent = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbExistingMortgageAnnualGroundRent = new System.Windows.Forms.TextBox();
            this.lblExistingMortgageAnnualGroundRent = new System.Windows.Forms.Label();
            this.pnlAnnualServiceCharge = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbExistingMortgageAnnualServiceCharges = new System.Windows.Forms.TextBox();
            this.lblExistingMortgageAnnualServiceCharges = new System.Windows.Forms.Label();
            this.pnlResidenceSharedWithApplicant2 = new DorraBex.Client.Utilities.NamelessPanel();
            this.yesNoResidenceSharedWithApplicant2 = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblResidenceSharedWithApplicant2 = new System.Windows.Forms.Label();
            this.pnlHaveExistingMortgage = new DorraBex.Client.Utilities.NamelessPanel();
            this.yesNoHaveExistingMortgage = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblHaveMortgageOnProperty = new System.Windows.Forms.Label();
            this.pnlMonthlyRent = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblExistingMortgageMonthlyRent = new System.Windows.Forms.Label();
            this.tbExistingMortgageMonthlyRent = new System.Windows.Forms.TextBox();
            this.pnlCurrentAddress = new DorraBex.Client.Utilities.NamelessPanel();
            this.yesNoCurrentAddress = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblCurrentAddress = new System.Windows.Forms.Label();
            this.pnlDateMovedOut = new DorraBex.Client.Utilities.NamelessPanel();
            this.dfDateMovedOut = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDateMovedOut = new System.Windows.Forms.Label();
            this.flowLayout.SuspendLayout();
            this.pnlDateMovedIn.SuspendLayout();
            this.pnlResidentialStatus.SuspendLayout();
            this.pnlResidentialStatusDetail.SuspendLayout();
            this.pnlTenure.SuspendLayout();
            this.pnlAnnualGroundRent.SuspendLayout();
            this.pnlAnnualServiceCharge.SuspendLayout();
            this.pnlResidenceSharedWithApplicant2.SuspendLayout();
            this.pnlHaveExistingMortgage.SuspendLayout();
            this.pnlMonthlyRent.SuspendLayout();
            this.pnlCurrentAddress.SuspendLayout();
            this.pnlDateMovedOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Text = "2ND APPLICANT - CURRENT ADDRESS";
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "Please use Address Search by entering House/Flat name or Number and the Postcode " +
    "then click \'Address Search\'";
            // 
            // lblAddressSearchNote
            // 
            this.lblAddressSearchNote.Location = new System.Drawing.Point(174, 300);
            this.lblAddressSearchNote.Name = "lblAddressSearchNote";
            this.lblAddressSearchNote.Size = new System.Drawing.Size(200, 28);
            this.lblAddressSearchNote.TabIndex = 1050;
            this.lblAddressSearchNote.Text = "You must be connected to the internet to use this facility";
            this.lblAddressSearchNote.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnValidateAddress
            // 
            this.btnValidateAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnValidateAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidateAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidateAddress.Location = new System.Drawing.Point(264, 274);
            this.btnValidateAddress.Name = "btnValidateAddress";
            this.btnValidateAddress.Size = new System.Drawing.Size(107, 20);
            this.btnValidateAddress.TabIndex = 1049;
            this.btnValidateAddress.Text = "Address Search";
            this.btnValidateAddress.UseVisualStyleBackColor = false;
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.ForeColor = System.Drawing.Color.White;
            this.btnCopy.Location = new System.Drawing.Point(18, 274);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(150, 20);
            this.btnCopy.TabIndex = 1048;
            this.btnCopy.Text = "Copy from 1st Applicant";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Visible = false;
            // 
            // address
            // 
            this.address.BackColor = System.Drawing.Color.Transparent;
            this.address.Location = new System.Drawing.Point(17, 53);
            this.address.Name = "address";
            this.address.ReadOnly = false;
            this.address.Size = new System.Drawing.Size(380, 204);
            this.address.TabIndex = 1065;
            // 
            // flowLayout
            // 
            this.flowLayout.Controls.Add(this.pnlDateMovedIn);
            this.flowLayout.Controls.Add(this.pnlResidentialStatus);
            this.flowLayout.Controls.Add(this.pnlResidentialStatusDetail);
            this.flowLayout.Controls.Add(this.pnlTenure);
            this.flowLayout.Controls.Add(this.pnlAnnualGroundRent);
            this.flowLayout.Controls.Add(this.pnlAnnualServiceCharge);
            this.flowLayout.Controls.Add(this.pnlResidenceSharedWithApplicant2);
            this.flowLayout.Controls.Add(this.pnlHaveExistingMortgage);
            this.flowLayout.Controls.Add(this.pnlMonthlyRent);
            this.flowLayout.Controls.Add(this.pnlCurrentAddress);
            this.flowLayout.Controls.Add(this.pnlDateMovedOut);
            this.flowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayout.Location = new System.Drawing.Point(412, 53);
            this.flowLayout.Name = "flowLayout";
            this.flowLayout.Size = new System.Drawing.Size(380, 421);
            this.flowLayout.TabIndex = 1066;
            // 
            // pnlDateMovedIn
            // 
            this.pnlDateMovedIn.BackColor = System.Drawing.Color.Transparent;
            this.pnlDateMovedIn.Controls.Add(this.lblDateMovedIntoAddress);
            this.pnlDateMovedIn.Controls.Add(this.dfDateMovedIn);
            this.pnlDateMovedIn.Location = new System.Drawing.Point(0, 0);
            this.pnlDateMovedIn.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDateMovedIn.Name = "pnlDateMovedIn";
            this.pnlDateMovedIn.Size = new System.Drawing.Size(380, 27);
            this.pnlDateMovedIn.TabIndex = 0;
            // 
            // lblDateMovedIntoAddress
            // 
            this.lblDateMovedIntoAddress.Location = new System.Drawing.Point(0, 0);
            this.lblDateMovedIntoAddress.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateMovedIntoAddress.Name = "lblDateMovedIntoAddress";
            this.lblDateMovedIntoAddress.Size = new System.Drawing.Size(160, 27);
            this.lblDateMovedIntoAddress.TabIndex = 1049;
            this.lblDateMovedIntoAddress.Text = "Date moved into current address";
            // 
            // dfDateMovedIn
            // 
            this.dfDateMovedIn.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMovedIn.ControlText = "";
            this.dfDateMovedIn.Location = new System.Drawing.Point(146, 3);
            this.dfDateMovedIn.Name = "dfDateMovedIn";
            this.dfDateMovedIn.Size = new System.Drawing.Size(188, 20);
            this.dfDateMovedIn.TabIndex = 1048;
            // 
            // pnlResidentialStatus
            // 
            this.pnlResidentialStatus.BackColor = System.Drawing.Color.Transparent;
            this.pnlResidentialStatus.Controls.Add(this.cmbNatureOfOccupancy);
            this.pnlResidentialStatus.Controls.Add(this.lblNatureOfOccupancy);
            this.pnlResidentialStatus.Location = new System.Drawing.Point(0, 27);
            this.pnlResidentialStatus.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidentialStatus.Name = "pnlResidentialStatus";
            this.pnlResidentialStatus.Size = new System.Drawing.Size(380, 27);
            this.pnlResidentialStatus.TabIndex = 1;
            // 
            // cmbNatureOfOccupancy
            // 
            this.cmbNatureOfOccupancy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNatureOfOccupancy.Location = new System.Drawing.Point(141, 3);
            this.cmbNatureOfOccupancy.Name = "cmbNatureOfOccupancy";
            this.cmbNatureOfOccupancy.Size = new System.Drawing.Size(192, 21);
            this.cmbNatureOfOccupancy.TabIndex = 1057;
            // 
            // lblNatureOfOccupancy
            // 
            this.lblNatureOfOccupancy.Location = new System.Drawing.Point(0, 5);
            this.lblNatureOfOccupancy.Margin = new System.Windows.Forms.Padding(0);
            this.lblNatureOfOccupancy.Name = "lblNatureOfOccupancy";
            this.lblNatureOfOccupancy.Size = new System.Drawing.Size(142, 16);
            this.lblNatureOfOccupancy.TabIndex = 1058;
            this.lblNatureOfOccupancy.Text = "Residential Status";
            // 
            // pnlResidentialStatusDetail
            // 
            this.pnlResidentialStatusDetail.Controls.Add(this.lblResidentialStatusDetail);
            this.pnlResidentialStatusDetail.Controls.Add(this.tbResidentialStatusDetail);
            this.pnlResidentialStatusDetail.Location = new System.Drawing.Point(0, 54);
            this.pnlResidentialStatusDetail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidentialStatusDetail.Name = "pnlResidentialStatusDetail";
            this.pnlResidentialStatusDetail.Size = new System.Drawing.Size(380, 40);
            this.pnlResidentialStatusDetail.TabIndex = 12;
            // 
            // lblResidentialStatusDetail
            // 
            this.lblResidentialStatusDetail.Location = new System.Drawing.Point(0, 5);
            this.lblResidentialStatusDetail.Margin = new System.Windows.Forms.Padding(0);
            this.lblResidentialStatusDetail.Name = "lblResidentialStatusDetail";
            this.lblResidentialStatusDetail.Size = new System.Drawing.Size(141, 16);
            this.lblResidentialStatusDetail.TabIndex = 1064;
            this.lblResidentialStatusDetail.Text = "Please give details";
            // 
            // tbResidentialStatusDetail
            // 
            this.tbResidentialStatusDetail.Location = new System.Drawing.Point(141, 0);
            this.tbResidentialStatusDetail.MaxLength = 40;
            this.tbResidentialStatusDetail.Multiline = true;
            this.tbResidentialStatusDetail.Name = "tbResidentialStatusDetail";
            this.tbResidentialStatusDetail.Size = new System.Drawing.Size(192, 40);
            this.tbResidentialStatusDetail.TabIndex = 1065;
            // 
            // pnlTenure
            // 
            this.pnlTenure.BackColor = System.Drawing.Color.Transparent;
            this.pnlTenure.Controls.Add(this.cmbExistingMortgageTenure);
            this.pnlTenure.Controls.Add(this.lblExistingMortgageTenure);
            this.pnlTenure.Location = new System.Drawing.Point(0, 94);
            this.pnlTenure.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTenure.Name = "pnlTenure";
            this.pnlTenure.Size = new System.Drawing.Size(380, 27);
            this.pnlTenure.TabIndex = 2;
            // 
            // cmbExistingMortgageTenure
            // 
            this.cmbExistingMortgageTenure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExistingMortgageTenure.Location = new System.Drawing.Point(141, 3);
            this.cmbExistingMortgageTenure.Name = "cmbExistingMortgageTenure";
            this.cmbExistingMortgageTenure.Size = new System.Drawing.Size(192, 21);
            this.cmbExistingMortgageTenure.TabIndex = 1059;
            this.cmbExistingMortgageTenure.Tag = "disable_legacy_scope";
            // 
            // lblExistingMortgageTenure
            // 
            this.lblExistingMortgageTenure.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageTenure.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageTenure.Name = "lblExistingMortgageTenure";
            this.lblExistingMortgageTenure.Size = new System.Drawing.Size(140, 16);
            this.lblExistingMortgageTenure.TabIndex = 1060;
            this.lblExistingMortgageTenure.Text = "Please indicate tenure";
            // 
            // pnlAnnualGroundRent
            // 
            this.pnlAnnualGroundRent.BackColor = System.Drawing.Color.Transparent;
            this.pnlAnnualGroundRent.Controls.Add(this.tbExistingMortgageAnnualGroundRent);
            this.pnlAnnualGroundRent.Controls.Add(this.lblExistingMortgageAnnualGroundRent);
            this.pnlAnnualGroundRent.Location = new System.Drawing.Point(0, 121);
            this.pnlAnnualGroundRent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnnualGroundRent.Name = "pnlAnnualGroundRent";
            this.pnlAnnualGroundRent.Size = new System.Drawing.Size(380, 27);
            this.pnlAnnualGroundRent.TabIndex = 3;
            // 
            // tbExistingMortgageAnnualGroundRent
            // 
            this.tbExistingMortgageAnnualGroundRent.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageAnnualGroundRent.MaxLength = 32;
            this.tbExistingMortgageAnnualGroundRent.Name = "tbExistingMortgageAnnualGroundRent";
            this.tbExistingMortgageAnnualGroundRent.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageAnnualGroundRent.TabIndex = 1061;
            this.tbExistingMortgageAnnualGroundRent.Tag = "disable_legacy_scope";
            // 
            // lblExistingMortgageAnnualGroundRent
            // 
            this.lblExistingMortgageAnnualGroundRent.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageAnnualGroundRent.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageAnnualGroundRent.Name = "lblExistingMortgageAnnualGroundRent";
            this.lblExistingMortgageAnnualGroundRent.Size = new System.Drawing.Size(145, 16);
            this.lblExistingMortgageAnnualGroundRent.TabIndex = 1062;
            this.lblExistingMortgageAnnualGroundRent.Text = "Annual Ground Rent          £";
            // 
            // pnlAnnualServiceCharge
            // 
            this.pnlAnnualServiceCharge.BackColor = System.Drawing.Color.Transparent;
            this.pnlAnnualServiceCharge.Controls.Add(this.tbExistingMortgageAnnualServiceCharges);
            this.pnlAnnualServiceCharge.Controls.Add(this.lblExistingMortgageAnnualServiceCharges);
            this.pnlAnnualServiceCharge.Location = new System.Drawing.Point(0, 148);
            this.pnlAnnualServiceCharge.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnnualServiceCharge.Name = "pnlAnnualServiceCharge";
            this.pnlAnnualServiceCharge.Size = new System.Drawing.Size(380, 27);
            this.pnlAnnualServiceCharge.TabIndex = 4;
            // 
            // tbExistingMortgageAnnualServiceCharges
            // 
            this.tbExistingMortgageAnnualServiceCharges.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageAnnualServiceCharges.MaxLength = 32;
            this.tbExistingMortgageAnnualServiceCharges.Name = "tbExistingMortgageAnnualServiceCharges";
            this.tbExistingMortgageAnnualServiceCharges.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageAnnualServiceCharges.TabIndex = 1063;
            this.tbExistingMortgageAnnualServiceCharges.Tag = "disable_legacy_scope";
            // 
            // lblExistingMortgageAnnualServiceCharges
            // 
            this.lblExistingMortgageAnnualServiceCharges.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageAnnualServiceCharges.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageAnnualServiceCharges.Name = "lblExistingMortgageAnnualServiceCharges";
            this.lblExistingMortgageAnnualServiceCharges.Size = new System.Drawing.Size(145, 16);
            this.lblExistingMortgageAnnualServiceCharges.TabIndex = 1064;
            this.lblExistingMortgageAnnualServiceCharges.Text = "Annual Service Charges   £";
            // 
            // pnlResidenceSharedWithApplicant2
            // 
            this.pnlResidenceSharedWithApplicant2.BackColor = System.Drawing.Color.Transparent;
            this.pnlResidenceSharedWithApplicant2.Controls.Add(this.yesNoResidenceSharedWithApplicant2);
            this.pnlResidenceSharedWithApplicant2.Controls.Add(this.lblResidenceSharedWithApplicant2);
            this.pnlResidenceSharedWithApplicant2.Location = new System.Drawing.Point(0, 175);
            this.pnlResidenceSharedWithApplicant2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidenceSharedWithApplicant2.Name = "pnlResidenceSharedWithApplicant2";
            this.pnlResidenceSharedWithApplicant2.Size = new System.Drawing.Size(380, 27);
            this.pnlResidenceSharedWithApplicant2.TabIndex = 5;
            // 
            // yesNoResidenceSharedWithApplicant2
            // 
            this.yesNoResidenceSharedWithApplicant2.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoResidenceSharedWithApplicant2.ControlText = "";
            this.yesNoResidenceSharedWithApplicant2.Location = new System.Drawing.Point(245, 2);
            this.yesNoResidenceSharedWithApplicant2.Name = "yesNoResidenceSharedWithApplicant2";
            this.yesNoResidenceSharedWithApplicant2.NoChecked = false;
            this.yesNoResidenceSharedWithApplicant2.Size = new System.Drawing.Size(88, 24);
            this.yesNoResidenceSharedWithApplicant2.TabIndex = 1065;
            this.yesNoResidenceSharedWithApplicant2.YesChecked = false;
            // 
            // lblResidenceSharedWithApplicant2
            // 
            this.lblResidenceSharedWithApplicant2.BackColor = System.Drawing.Color.Transparent;
            this.lblResidenceSharedWithApplicant2.Location = new System.Drawing.Point(0, 5);
            this.lblResidenceSharedWithApplicant2.Margin = new System.Windows.Forms.Padding(0);
            this.lblResidenceSharedWithApplicant2.Name = "lblResidenceSharedWithApplicant2";
            this.lblResidenceSharedWithApplicant2.Size = new System.Drawing.Size(240, 16);
            this.lblResidenceSharedWithApplicant2.TabIndex = 1066;
            this.lblResidenceSharedWithApplicant2.Text = "Is applicant 2 also resident in this address?";
            this.lblResidenceSharedWithApplicant2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHaveExistingMortgage
            // 
            this.pnlHaveExistingMortgage.BackColor = System.Drawing.Color.Transparent;
            this.pnlHaveExistingMortgage.Controls.Add(this.yesNoHaveExistingMortgage);
            this.pnlHaveExistingMortgage.Controls.Add(this.lblHaveMortgageOnProperty);
            this.pnlHaveExistingMortgage.Location = new System.Drawing.Point(0, 202);
            this.pnlHaveExistingMortgage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHaveExistingMortgage.Name = "pnlHaveExistingMortgage";
            this.pnlHaveExistingMortgage.Size = new System.Drawing.Size(380, 27);
            this.pnlHaveExistingMortgage.TabIndex = 6;
            // 
            // yesNoHaveExistingMortgage
            // 
            this.yesNoHaveExistingMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoHaveExistingMortgage.ControlText = "";
            this.yesNoHaveExistingMortgage.Location = new System.Drawing.Point(245, 1);
            this.yesNoHaveExistingMortgage.Name = "yesNoHaveExistingMortgage";
            this.yesNoHaveExistingMortgage.NoChecked = false;
            this.yesNoHaveExistingMortgage.Size = new System.Drawing.Size(88, 24);
            this.yesNoHaveExistingMortgage.TabIndex = 1053;
            this.yesNoHaveExistingMortgage.YesChecked = false;
            // 
            // lblHaveMortgageOnProperty
            // 
            this.lblHaveMortgageOnProperty.BackColor = System.Drawing.Color.Transparent;
            this.lblHaveMortgageOnProperty.Location = new System.Drawing.Point(0, 0);
            this.lblHaveMortgageOnProperty.Margin = new System.Windows.Forms.Padding(0);
            this.lblHaveMortgageOnProperty.Name = "lblHaveMortgageOnProperty";
            this.lblHaveMortgageOnProperty.Size = new System.Drawing.Size(237, 27);
            this.lblHaveMortgageOnProperty.TabIndex = 1054;
            this.lblHaveMortgageOnProperty.Text = "Do you have a mortgage on your current property?";
            // 
            // pnlMonthlyRent
            // 
            this.pnlMonthlyRent.BackColor = System.Drawing.Color.Transparent;
            this.pnlMonthlyRent.Controls.Add(this.lblExistingMortgageMonthlyRent);
            this.pnlMonthlyRent.Controls.Add(this.tbExistingMortgageMonthlyRent);
            this.pnlMonthlyRent.Location = new System.Drawing.Point(0, 229);
            this.pnlMonthlyRent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMonthlyRent.Name = "pnlMonthlyRent";
            this.pnlMonthlyRent.Size = new System.Drawing.Size(380, 27);
            this.pnlMonthlyRent.TabIndex = 7;
            // 
            // lblExistingMortgageMonthlyRent
            // 
            this.lblExistingMortgageMonthlyRent.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageMonthlyRent.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageMonthlyRent.Name = "lblExistingMortgageMonthlyRent";
            this.lblExistingMortgageMonthlyRent.Size = new System.Drawing.Size(140, 16);
            this.lblExistingMortgageMonthlyRent.TabIndex = 1056;
            this.lblExistingMortgageMonthlyRent.Text = "Monthly rent                      £";
            // 
            // tbExistingMortgageMonthlyRent
            // 
            this.tbExistingMortgageMonthlyRent.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageMonthlyRent.MaxLength = 32;
            this.tbExistingMortgageMonthlyRent.Name = "tbExistingMortgageMonthlyRent";
            this.tbExistingMortgageMonthlyRent.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageMonthlyRent.TabIndex = 1055;
            // 
            // pnlCurrentAddress
            // 
            this.pnlCurrentAddress.Controls.Add(this.yesNoCurrentAddress);
            this.pnlCurrentAddress.Controls.Add(this.lblCurrentAddress);
            this.pnlCurrentAddress.Location = new System.Drawing.Point(0, 256);
            this.pnlCurrentAddress.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCurrentAddress.Name = "pnlCurrentAddress";
            this.pnlCurrentAddress.Size = new System.Drawing.Size(380, 27);
            this.pnlCurrentAddress.TabIndex = 8;
            // 
            // yesNoCurrentAddress
            // 
            this.yesNoCurrentAddress.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoCurrentAddress.ControlText = "";
            this.yesNoCurrentAddress.Location = new System.Drawing.Point(245, 1);
            this.yesNoCurrentAddress.Name = "yesNoCurrentAddress";
            this.yesNoCurrentAddress.NoChecked = false;
            this.yesNoCurrentAddress.Size = new System.Drawing.Size(86, 24);
            this.yesNoCurrentAddress.TabIndex = 1036;
            this.yesNoCurrentAddress.YesChecked = false;
            // 
            // lblCurrentAddress
            // 
            this.lblCurrentAddress.Location = new System.Drawing.Point(0, 5);
            this.lblCurrentAddress.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrentAddress.Name = "lblCurrentAddress";
            this.lblCurrentAddress.Size = new System.Drawing.Size(176, 16);
            this.lblCurrentAddress.TabIndex = 1037;
            this.lblCurrentAddress.Text = "Is this still your current address?";
            // 
            // pnlDateMovedOut
            // 
            this.pnlDateMovedOut.Controls.Add(this.dfDateMovedOut);
            this.pnlDateMovedOut.Controls.Add(this.lblDateMovedOut);
            this.pnlDateMovedOut.Location = new System.Drawing.Point(0, 283);
            this.pnlDateMovedOut.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDateMovedOut.Name = "pnlDateMovedOut";
            this.pnlDateMovedOut.Size = new System.Drawing.Size(380, 27);
            this.pnlDateMovedOut.TabIndex = 9;
            // 
            // dfDateMovedOut
            // 
            this.dfDateMovedOut.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMovedOut.ControlText = "";
            this.dfDateMovedOut.Location = new System.Drawing.Point(146, 3);
            this.dfDateMovedOut.Name = "dfDateMovedOut";
            this.dfDateMovedOut.Size = new System.Drawing.Size(188, 20);
            this.dfDateMovedOut.TabIndex = 1037;
            this.dfDateMovedOut.Visible = false;
            // 
            // lblDateMovedOut
            // 
            this.lblDateMovedOut.Location = new System.Drawing.Point(0, 0);
            this.lblDateMovedOut.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateMovedOut.Name = "lblDateMovedOut";
            this.lblDateMovedOut.Size = new System.Drawing.Size(124, 27);
            this.lblDateMovedOut.TabIndex = 1038;
            this.lblDateMovedOut.Text = "Date moved out of this address";
            this.lblDateMovedOut.Visible = false;
            // 
            // CurrentAddress
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayout);
            this.Controls.Add(this.address);
            this.Controls.Add(this.lblAddressSearchNote);
            this.Controls.Add(this.btnValidateAddress);
            this.Controls.Add(this.btnCopy);
            this.Name = "CurrentAddress";
            this.Size = new System.Drawing.Size(775, 493);
            this.SubTitle = "Please use Address Search by entering House/Flat name or Number and the Postcode t" +
    "hen click \'Address Search\'";
            this.Title = "2ND APPLICANT - CURRENT ADDRESS";
            this.Controls.SetChildIndex(this.btnCopy, 0);
            this.Controls.SetChildIndex(this.btnValidateAddress, 0);
            this.Controls.SetChildIndex(this.lblAddressSearchNote, 0);
            this.Controls.SetChildIndex(this.address, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.flowLayout, 0);
            this.flowLayout.ResumeLayout(false);
            this.pnlDateMovedIn.ResumeLayout(false);
            this.pnlResidentialStatus.ResumeLayout(false);
            this.pnlResidentialStatusDetail.ResumeLayout(false);
            this.pnlResidentialStatusDetail.PerformLayout();
            this.pnlTenure.ResumeLayout(false);
            this.pnlAnnualGroundRent.ResumeLayout(false);
            this.pnlAnnualGroundRent.PerformLayout();
            this.pnlAnnualServiceCharge.ResumeLayout(false);
            this.pnlAnnualServiceCharge.PerformLayout();
            this.pnlResidenceSharedWithApplicant2.ResumeLayout(false);
            this.pnlHaveExistingMortgage.ResumeLayout(false);
            this.pnlMonthlyRent.ResumeLayout(false);
            this.pnlMonthlyRent.PerformLayout();
            this.pnlCurrentAddress.ResumeLayout(false);
            this.pnlDateMovedOut.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        public System.Windows.Forms.Label lblAddressSearchNote;
        
        public DorraBex.Offline.Forms.Shared.BriterioButton btnValidateAddress;
        
        public DorraBex.Offline.Forms.Shared.BriterioButton btnCopy;
        
        public DorraBex.Offline.Forms.Shared.Address address;
        
        private NamelessFlowLayoutPanel flowLayout;
        
        public DorraBex.Offline.Forms.Shared.DateFields dfDateMovedIn;
        
        public System.Windows.Forms.Label lblDateMovedIntoAddress;
        
        public NamelessPanel pnlResidentialStatus;
        
        public System.Windows.Forms.ComboBox cmbNatureOfOccupancy;
        
        public System.Windows.Forms.Label lblNatureOfOccupancy;
        
        public NamelessPanel pnlTenure;
        
        public System.Windows.Forms.ComboBox cmbExistingMortgageTenure;
        
        public System.Windows.Forms.Label lblExistingMortgageTenure;
        
        public NamelessPanel pnlAnnualGroundRent;
        
        public System.Windows.Forms.TextBox tbExistingMortgageAnnualGroundRent;
        
        public System.Windows.Forms.Label lblExistingMortgageAnnualGroundRent;
        
        public NamelessPanel pnlAnnualServiceCharge;
        
        public System.Windows.Forms.TextBox tbExistingMortgageAnnualServiceCharges;
        
        public System.Windows.Forms.Label lblExistingMortgageAnnualServiceCharges;
        
        public NamelessPanel pnlResidenceSharedWithApplicant2;
        
        public YesNo yesNoResidenceSharedWithApplicant2;
        
        public System.Windows.Forms.Label lblResidenceSharedWithApplicant2;
        
        public NamelessPanel pnlHaveExistingMortgage;
        
        public YesNo yesNoHaveExistingMortgage;
        
        public System.Windows.Forms.Label lblHaveMortgageOnProperty;
        
        public NamelessPanel pnlMonthlyRent;
        
        public System.Windows.Forms.Label lblExistingMortgageMonthlyRent;
        
        public System.Windows.Forms.TextBox tbExistingMortgageMonthlyRent;
        
        public NamelessPanel pnlCurrentAddress;
        
        public YesNo yesNoCurrentAddress;
        
        public System.Windows.Forms.Label lblCurrentAddress;
        
        public System.Windows.Forms.Label lblDateMovedOut;
        
        public NamelessPanel pnlResidentialStatusDetail;
        
        public NamelessPanel pnlDateMovedIn;
             
        public System.Windows.Forms.TextBox tbResidentialStatusDetail;
        
        public System.Windows.Forms.Label lblResidentialStatusDetail;
        
        public NamelessPanel pnlDateMovedOut;

        public DorraBex.Offline.Forms.Shared.DateFields dfDateMovedOut;
    }
}
