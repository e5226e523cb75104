/*
 * Builds the second applicant's current-address panel. On the left are an address block and two
 * buttons, one to copy from the first applicant and one for address search. On the right, a
 * top-down flow panel stacks labelled rows for date moved in, residential status and details,
 * tenure, ground rent, service charges, shared residence and monthly rent. The constructor builds
 * and places every control, and the public fields let owning code read and fill them. No event
 * handlers are attached here.
 */
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Applicant
{
    public class CurrentAddressOptional : SubTabNamelessContainer
    {
        public Label lblAddressSearchNote;
        public BriterioButton btnValidateAddress;
        /// <summary>
        /// Created hidden, so it shows only if other code sets Visible.
        /// </summary>
        public BriterioButton btnCopy;
        public Address addressOptional;
        /// <summary>
        /// Rows flow in the order they are added, so reordering Controls.Add calls reorders the
        /// column.
        /// </summary>
        private NamelessFlowLayoutPanel flowLayout;
        public DateFields dfDateMovedInOptional;
        public Label lblDateMovedIntoAddress;
        public NamelessPanel pnlResidentialStatus;
        public ComboBox cmbNatureOfOccupancyOptional;
        public Label lblNatureOfOccupancyOptional;
        public NamelessPanel pnlTenure;
        public ComboBox cmbExistingMortgageTenureOptional;
        public Label lblExistingMortgageTenure;
        public NamelessPanel pnlAnnualGroundRent;
        /// <summary>
        /// The rent and charge boxes are capped at 32 characters, and the multiline detail box at
        /// 40.
        /// </summary>
        public TextBox tbExistingMortgageAnnualGroundRentOptional;
        public Label lblExistingMortgageAnnualGroundRent;
        public NamelessPanel pnlAnnualServiceCharge;
        public TextBox tbExistingMortgageAnnualServiceChargesOptional;
        public Label lblExistingMortgageAnnualServiceCharges;
        public NamelessPanel pnlResidenceSharedWithApplicant2;
        /// <summary>
        /// Starts with neither Yes nor No checked, so no answer is preselected.
        /// </summary>
        public YesNo yesNoResidenceSharedWithApplicant2Optional;
        public Label lblResidenceSharedWithApplicant2;
        public NamelessPanel pnlMonthlyRent;
        public Label lblExistingMortgageMonthlyRent;
        public TextBox tbExistingMortgageMonthlyRentOptional;
        public NamelessPanel pnlResidentialStatusDetail;
        public Label lblResidentialStatusDetail;
        public TextBox tbResidentialStatusDetailOptional;

        public NamelessPanel pnlDateMovedIn;

        public CurrentAddressOptional()
        {
            // Every public field stays null until this call has run.
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called with disposing true and the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs last, after the owned components are released.
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddressSearchNote = new System.Windows.Forms.Label();
            this.btnValidateAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCopy = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.addressOptional = new DorraBex.Offline.Forms.Shared.Address();
            this.flowLayout = new DorraBex.Client.Utilities.NamelessFlowLayoutPanel();
            this.pnlDateMovedIn = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblDateMovedIntoAddress = new System.Windows.Forms.Label();
            this.dfDateMovedInOptional = new DorraBex.Offline.Forms.Shared.DateFields();
            this.pnlResidentialStatus = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbNatureOfOccupancyOptional = new System.Windows.Forms.ComboBox();
            this.lblNatureOfOccupancyOptional = new System.Windows.Forms.Label();
            this.pnlResidentialStatusDetail = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblResidentialStatusDetail = new System.Windows.Forms.Label();
            this.tbResidentialStatusDetailOptional = new System.Windows.Forms.TextBox();
            this.pnlTenure = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbExistingMortgageTenureOptional = new System.Windows.Forms.ComboBox();
            this.lblExistingMortgageTenure = new System.Windows.Forms.Label();
            this.pnlAnnualGroundRent = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbExistingMortgageAnnualGroundRentOptional = new System.Windows.Forms.TextBox();
            this.lblExistingMortgageAnnualGroundRent = new System.Windows.Forms.Label();
            this.pnlAnnualServiceCharge = new DorraBex.Client.Utilities.NamelessPanel();
            this.tbExistingMortgageAnnualServiceChargesOptional = new System.Windows.Forms.TextBox();
            this.lblExistingMortgageAnnualServiceCharges = new System.Windows.Forms.Label();
            this.pnlResidenceSharedWithApplicant2 = new DorraBex.Client.Utilities.NamelessPanel();
            this.yesNoResidenceSharedWithApplicant2Optional = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblResidenceSharedWithApplicant2 = new System.Windows.Forms.Label();
            this.pnlMonthlyRent = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblExistingMortgageMonthlyRent = new System.Windows.Forms.Label();
            this.tbExistingMortgageMonthlyRentOptional = new System.Windows.Forms.TextBox();
            this.flowLayout.SuspendLayout();
            this.pnlDateMovedIn.SuspendLayout();
            this.pnlResidentialStatus.SuspendLayout();
            this.pnlResidentialStatusDetail.SuspendLayout();
            this.pnlTenure.SuspendLayout();
            this.pnlAnnualGroundRent.SuspendLayout();
            this.pnlAnnualServiceCharge.SuspendLayout();
            this.pnlResidenceSharedWithApplicant2.SuspendLayout();
            this.pnlMonthlyRent.SuspendLayout();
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
            // addressOptional
            // 
            this.addressOptional.BackColor = System.Drawing.Color.Transparent;
            this.addressOptional.Location = new System.Drawing.Point(17, 53);
            this.addressOptional.Name = "addressOptional";
            this.addressOptional.ReadOnly = false;
            this.addressOptional.Size = new System.Drawing.Size(380, 204);
            this.addressOptional.TabIndex = 1065;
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
            this.flowLayout.Controls.Add(this.pnlMonthlyRent);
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
            this.pnlDateMovedIn.Controls.Add(this.dfDateMovedInOptional);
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
            // dfDateMovedInOptional
            // 
            this.dfDateMovedInOptional.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMovedInOptional.ControlText = "";
            this.dfDateMovedInOptional.Location = new System.Drawing.Point(146, 3);
            this.dfDateMovedInOptional.Name = "dfDateMovedInOptional";
            this.dfDateMovedInOptional.Size = new System.Drawing.Size(188, 20);
            this.dfDateMovedInOptional.TabIndex = 1048;
            // 
            // pnlResidentialStatus
            // 
            this.pnlResidentialStatus.BackColor = System.Drawing.Color.Transparent;
            this.pnlResidentialStatus.Controls.Add(this.cmbNatureOfOccupancyOptional);
            this.pnlResidentialStatus.Controls.Add(this.lblNatureOfOccupancyOptional);
            this.pnlResidentialStatus.Location = new System.Drawing.Point(0, 27);
            this.pnlResidentialStatus.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidentialStatus.Name = "pnlResidentialStatus";
            this.pnlResidentialStatus.Size = new System.Drawing.Size(380, 27);
            this.pnlResidentialStatus.TabIndex = 1;
            this.pnlResidentialStatus.Tag = "disable_legacy_scope";
            // 
            // cmbNatureOfOccupancyOptional
            // 
            this.cmbNatureOfOccupancyOptional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNatureOfOccupancyOptional.Location = new System.Drawing.Point(141, 3);
            this.cmbNatureOfOccupancyOptional.Name = "cmbNatureOfOccupancyOptional";
            this.cmbNatureOfOccupancyOptional.Size = new System.Drawing.Size(192, 21);
            this.cmbNatureOfOccupancyOptional.TabIndex = 1057;
            this.cmbNatureOfOccupancyOptional.Tag = "disable_legacy_scope";
            // 
            // lblNatureOfOccupancyOptional
            // 
            this.lblNatureOfOccupancyOptional.Location = new System.Drawing.Point(0, 5);
            this.lblNatureOfOccupancyOptional.Margin = new System.Windows.Forms.Padding(0);
            this.lblNatureOfOccupancyOptional.Name = "lblNatureOfOccupancyOptional";
            this.lblNatureOfOccupancyOptional.Size = new System.Drawing.Size(142, 16);
            this.lblNatureOfOccupancyOptional.TabIndex = 1058;
            this.lblNatureOfOccupancyOptional.Tag = "disable_legacy_scope";
            this.lblNatureOfOccupancyOptional.Text = "Residential Status";
            // 
            // pnlResidentialStatusDetail
            // 
            this.pnlResidentialStatusDetail.Controls.Add(this.lblResidentialStatusDetail);
            this.pnlResidentialStatusDetail.Controls.Add(this.tbResidentialStatusDetailOptional);
            this.pnlResidentialStatusDetail.Location = new System.Drawing.Point(0, 54);
            this.pnlResidentialStatusDetail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidentialStatusDetail.Name = "pnlResidentialStatusDetail";
            this.pnlResidentialStatusDetail.Size = new System.Drawing.Size(380, 40);
            this.pnlResidentialStatusDetail.TabIndex = 12;
            this.pnlResidentialStatusDetail.Tag = "disable_legacy_scope";
            // 
            // lblResidentialStatusDetail
            // 
            this.lblResidentialStatusDetail.Location = new System.Drawing.Point(0, 5);
            this.lblResidentialStatusDetail.Margin = new System.Windows.Forms.Padding(0);
            this.lblResidentialStatusDetail.Name = "lblResidentialStatusDetail";
            this.lblResidentialStatusDetail.Size = new System.Drawing.Size(141, 16);
            this.lblResidentialStatusDetail.TabIndex = 1064;
            this.lblResidentialStatusDetail.Tag = "disable_legacy_scope";
            this.lblResidentialStatusDetail.Text = "Please give details";
            // 
            // tbResidentialStatusDetailOptional
            // 
            this.tbResidentialStatusDetailOptional.Location = new System.Drawing.Point(141, 0);
            this.tbResidentialStatusDetailOptional.MaxLength = 40;
            this.tbResidentialStatusDetailOptional.Multiline = true;
            this.tbResidentialStatusDetailOptional.Name = "tbResidentialStatusDetailOptional";
            this.tbResidentialStatusDetailOptional.Size = new System.Drawing.Size(192, 40);
            this.tbResidentialStatusDetailOptional.TabIndex = 1065;
            this.tbResidentialStatusDetailOptional.Tag = "disable_legacy_scope";
            // 
            // pnlTenure
            // 
            this.pnlTenure.BackColor = System.Drawing.Color.Transparent;
            this.pnlTenure.Controls.Add(this.cmbExistingMortgageTenureOptional);
            this.pnlTenure.Controls.Add(this.lblExistingMortgageTenure);
            this.pnlTenure.Location = new System.Drawing.Point(0, 94);
            this.pnlTenure.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTenure.Name = "pnlTenure";
            this.pnlTenure.Size = new System.Drawing.Size(380, 27);
            this.pnlTenure.TabIndex = 2;
            this.pnlTenure.Tag = "disable_legacy_scope";
            // 
            // cmbExistingMortgageTenureOptional
            // 
            this.cmbExistingMortgageTenureOptional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExistingMortgageTenureOptional.Location = new System.Drawing.Point(141, 3);
            this.cmbExistingMortgageTenureOptional.Name = "cmbExistingMortgageTenureOptional";
            this.cmbExistingMortgageTenureOptional.Size = new System.Drawing.Size(192, 21);
            this.cmbExistingMortgageTenureOptional.TabIndex = 1059;
            this.cmbExistingMortgageTenureOptional.Tag = "disable_legacy_scope";
            // 
            // lblExistingMortgageTenure
            // 
            this.lblExistingMortgageTenure.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageTenure.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageTenure.Name = "lblExistingMortgageTenure";
            this.lblExistingMortgageTenure.Size = new System.Drawing.Size(140, 16);
            this.lblExistingMortgageTenure.TabIndex = 1060;
            this.lblExistingMortgageTenure.Tag = "disable_legacy_scope";
            this.lblExistingMortgageTenure.Text = "Please indicate tenure";
            // 
            // pnlAnnualGroundRent
            // 
            this.pnlAnnualGroundRent.BackColor = System.Drawing.Color.Transparent;
            this.pnlAnnualGroundRent.Controls.Add(this.tbExistingMortgageAnnualGroundRentOptional);
            this.pnlAnnualGroundRent.Controls.Add(this.lblExistingMortgageAnnualGroundRent);
            this.pnlAnnualGroundRent.Location = new System.Drawing.Point(0, 121);
            this.pnlAnnualGroundRent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnnualGroundRent.Name = "pnlAnnualGroundRent";
            this.pnlAnnualGroundRent.Size = new System.Drawing.Size(380, 27);
            this.pnlAnnualGroundRent.TabIndex = 3;
            this.pnlAnnualGroundRent.Tag = "disable_legacy_scope";
            // 
            // tbExistingMortgageAnnualGroundRentOptional
            // 
            this.tbExistingMortgageAnnualGroundRentOptional.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageAnnualGroundRentOptional.MaxLength = 32;
            this.tbExistingMortgageAnnualGroundRentOptional.Name = "tbExistingMortgageAnnualGroundRentOptional";
            this.tbExistingMortgageAnnualGroundRentOptional.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageAnnualGroundRentOptional.TabIndex = 1061;
            this.tbExistingMortgageAnnualGroundRentOptional.Tag = "disable_legacy_scope";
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
            this.pnlAnnualServiceCharge.Controls.Add(this.tbExistingMortgageAnnualServiceChargesOptional);
            this.pnlAnnualServiceCharge.Controls.Add(this.lblExistingMortgageAnnualServiceCharges);
            this.pnlAnnualServiceCharge.Location = new System.Drawing.Point(0, 148);
            this.pnlAnnualServiceCharge.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnnualServiceCharge.Name = "pnlAnnualServiceCharge";
            this.pnlAnnualServiceCharge.Size = new System.Drawing.Size(380, 27);
            this.pnlAnnualServiceCharge.TabIndex = 4;
            this.pnlAnnualServiceCharge.Tag = "disable_legacy_scope";
            // 
            // tbExistingMortgageAnnualServiceChargesOptional
            // 
            this.tbExistingMortgageAnnualServiceChargesOptional.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageAnnualServiceChargesOptional.MaxLength = 32;
            this.tbExistingMortgageAnnualServiceChargesOptional.Name = "tbExistingMortgageAnnualServiceChargesOptional";
            this.tbExistingMortgageAnnualServiceChargesOptional.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageAnnualServiceChargesOptional.TabIndex = 1063;
            this.tbExistingMortgageAnnualServiceChargesOptional.Tag = "disable_legacy_scope";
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
            this.pnlResidenceSharedWithApplicant2.Controls.Add(this.yesNoResidenceSharedWithApplicant2Optional);
            this.pnlResidenceSharedWithApplicant2.Controls.Add(this.lblResidenceSharedWithApplicant2);
            this.pnlResidenceSharedWithApplicant2.Location = new System.Drawing.Point(0, 175);
            this.pnlResidenceSharedWithApplicant2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResidenceSharedWithApplicant2.Name = "pnlResidenceSharedWithApplicant2";
            this.pnlResidenceSharedWithApplicant2.Size = new System.Drawing.Size(380, 27);
            this.pnlResidenceSharedWithApplicant2.TabIndex = 5;
            // 
            // yesNoResidenceSharedWithApplicant2Optional
            // 
            this.yesNoResidenceSharedWithApplicant2Optional.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoResidenceSharedWithApplicant2Optional.ControlText = "";
            this.yesNoResidenceSharedWithApplicant2Optional.Location = new System.Drawing.Point(245, 2);
            this.yesNoResidenceSharedWithApplicant2Optional.Name = "yesNoResidenceSharedWithApplicant2Optional";
            this.yesNoResidenceSharedWithApplicant2Optional.NoChecked = false;
            this.yesNoResidenceSharedWithApplicant2Optional.Size = new System.Drawing.Size(88, 24);
            this.yesNoResidenceSharedWithApplicant2Optional.TabIndex = 1065;
            this.yesNoResidenceSharedWithApplicant2Optional.YesChecked = false;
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
            // pnlMonthlyRent
            // 
            this.pnlMonthlyRent.BackColor = System.Drawing.Color.Transparent;
            this.pnlMonthlyRent.Controls.Add(this.lblExistingMortgageMonthlyRent);
            this.pnlMonthlyRent.Controls.Add(this.tbExistingMortgageMonthlyRentOptional);
            this.pnlMonthlyRent.Location = new System.Drawing.Point(0, 202);
            this.pnlMonthlyRent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMonthlyRent.Name = "pnlMonthlyRent";
            this.pnlMonthlyRent.Size = new System.Drawing.Size(380, 27);
            this.pnlMonthlyRent.TabIndex = 7;
            this.pnlMonthlyRent.Tag = "disable_legacy_scope";
            // 
            // lblExistingMortgageMonthlyRent
            // 
            this.lblExistingMortgageMonthlyRent.Location = new System.Drawing.Point(0, 5);
            this.lblExistingMortgageMonthlyRent.Margin = new System.Windows.Forms.Padding(0);
            this.lblExistingMortgageMonthlyRent.Name = "lblExistingMortgageMonthlyRent";
            this.lblExistingMortgageMonthlyRent.Size = new System.Drawing.Size(140, 16);
            this.lblExistingMortgageMonthlyRent.TabIndex = 1056;
            this.lblExistingMortgageMonthlyRent.Tag = "disable_legacy_scope";
            this.lblExistingMortgageMonthlyRent.Text = "Monthly rent                      £";
            // 
            // tbExistingMortgageMonthlyRentOptional
            // 
            this.tbExistingMortgageMonthlyRentOptional.Location = new System.Drawing.Point(141, 3);
            this.tbExistingMortgageMonthlyRentOptional.MaxLength = 32;
            this.tbExistingMortgageMonthlyRentOptional.Name = "tbExistingMortgageMonthlyRentOptional";
            this.tbExistingMortgageMonthlyRentOptional.Size = new System.Drawing.Size(192, 20);
            this.tbExistingMortgageMonthlyRentOptional.TabIndex = 1055;
            this.tbExistingMortgageMonthlyRentOptional.Tag = "disable_legacy_scope";
            // 
            // CurrentAddressOptional
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayout);
            this.Controls.Add(this.addressOptional);
            this.Controls.Add(this.lblAddressSearchNote);
            this.Controls.Add(this.btnValidateAddress);
            this.Controls.Add(this.btnCopy);
            this.Name = "CurrentAddressOptional";
            this.Size = new System.Drawing.Size(775, 493);
            this.SubTitle = "Please use Address Search by entering House/Flat name or Number and the Postcode " +
    "then click \'Address Search\'";
            this.Title = "2ND APPLICANT - CURRENT ADDRESS";
            this.Controls.SetChildIndex(this.btnCopy, 0);
            this.Controls.SetChildIndex(this.btnValidateAddress, 0);
            this.Controls.SetChildIndex(this.lblAddressSearchNote, 0);
            this.Controls.SetChildIndex(this.addressOptional, 0);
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
            this.pnlMonthlyRent.ResumeLayout(false);
            this.pnlMonthlyRent.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
