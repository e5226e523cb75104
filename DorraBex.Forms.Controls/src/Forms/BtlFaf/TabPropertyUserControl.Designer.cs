using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
	public class TabPropertyUserControl : SubTabNamelessContainer
	{
        public System.Windows.Forms.ComboBox cmbTenure;
        public System.Windows.Forms.Label lblTenure;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox tbRemainingTerm;
        public System.Windows.Forms.Label lblRemainingTerm;
        public System.Windows.Forms.Label lblPropertyDiscountDetails;
        public YesNo yesNoPropertyCustomerReceiveDiscounts;
        public System.Windows.Forms.Label lblPropertyCustomerReceiveDiscounts;
        public System.Windows.Forms.TextBox tbPropertyDiscountDetails;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox tbCounty;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.TextBox tbTown;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.TextBox tbDistrict;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.TextBox tbStreet;
        public System.Windows.Forms.Label label23;
        public System.Windows.Forms.TextBox tbHouseNumber;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.TextBox tbFlatFloorNumber;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.TextBox tbHouseName;
        public System.Windows.Forms.Label lblHeadingPropertyDetails;
        public Postcode postcodeProperty;
        public YesNo yesNoBuilderRegistered;
        public YesNo yesNoBuiltWithin6Months;
        public System.Windows.Forms.ComboBox cmbPropertyIn;
        public System.Windows.Forms.Label lblBuilderRegistered;
        public BriterioButton btnValidatePropertyAddress;
        public System.Windows.Forms.TextBox tbIncentivesAmount;
        public System.Windows.Forms.Label lblIncentivesAmount;
        public System.Windows.Forms.Label lblBuiltWithin6Months;
        public System.Windows.Forms.Label lblPropertyAddressSearch;
        public System.Windows.Forms.Label lblBuilderName;
        public System.Windows.Forms.TextBox tbBuilderName;

        public TabPropertyUserControl()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.tbBuilderName = new System.Windows.Forms.TextBox();
            this.lblBuilderName = new System.Windows.Forms.Label();
            this.lblIncentivesAmount = new System.Windows.Forms.Label();
            this.tbIncentivesAmount = new System.Windows.Forms.TextBox();
            this.lblPropertyAddressSearch = new System.Windows.Forms.Label();
            this.btnValidatePropertyAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.cmbPropertyIn = new System.Windows.Forms.ComboBox();
            this.postcodeProperty = new DorraBex.Offline.Forms.Shared.Postcode();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbCounty = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbTown = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbDistrict = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbStreet = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbHouseNumber = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbFlatFloorNumber = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbHouseName = new System.Windows.Forms.TextBox();
            this.lblHeadingPropertyDetails = new System.Windows.Forms.Label();
            this.tbPropertyDiscountDetails = new System.Windows.Forms.TextBox();
            this.lblPropertyDiscountDetails = new System.Windows.Forms.Label();
            this.yesNoPropertyCustomerReceiveDiscounts = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPropertyCustomerReceiveDiscounts = new System.Windows.Forms.Label();
            this.tbRemainingTerm = new System.Windows.Forms.TextBox();
            this.lblRemainingTerm = new System.Windows.Forms.Label();
            this.yesNoBuilderRegistered = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblBuilderRegistered = new System.Windows.Forms.Label();
            this.yesNoBuiltWithin6Months = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblBuiltWithin6Months = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTenure = new System.Windows.Forms.ComboBox();
            this.lblTenure = new System.Windows.Forms.Label();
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
            // tbBuilderName
            // 
            this.tbBuilderName.Location = new System.Drawing.Point(568, 146);
            this.tbBuilderName.MaxLength = 32;
            this.tbBuilderName.Name = "tbBuilderName";
            this.tbBuilderName.Size = new System.Drawing.Size(192, 20);
            this.tbBuilderName.TabIndex = 644;
            this.tbBuilderName.TabStop = false;
            this.tbBuilderName.Visible = false;
            // 
            // lblBuilderName
            // 
            this.lblBuilderName.Location = new System.Drawing.Point(420, 142);
            this.lblBuilderName.Name = "lblBuilderName";
            this.lblBuilderName.Size = new System.Drawing.Size(140, 28);
            this.lblBuilderName.TabIndex = 643;
            this.lblBuilderName.Text = "Please name the builder / developer";
            this.lblBuilderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBuilderName.Visible = false;
            // 
            // lblIncentivesAmount
            // 
            this.lblIncentivesAmount.BackColor = System.Drawing.SystemColors.Window;
            this.lblIncentivesAmount.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblIncentivesAmount.Location = new System.Drawing.Point(420, 225);
            this.lblIncentivesAmount.Name = "lblIncentivesAmount";
            this.lblIncentivesAmount.Size = new System.Drawing.Size(146, 16);
            this.lblIncentivesAmount.TabIndex = 642;
            this.lblIncentivesAmount.Text = "Cash Incentive Amount";
            this.lblIncentivesAmount.Visible = false;
            // 
            // tbIncentivesAmount
            // 
            this.tbIncentivesAmount.Location = new System.Drawing.Point(568, 221);
            this.tbIncentivesAmount.MaxLength = 4;
            this.tbIncentivesAmount.Name = "tbIncentivesAmount";
            this.tbIncentivesAmount.Size = new System.Drawing.Size(192, 20);
            this.tbIncentivesAmount.TabIndex = 641;
            this.tbIncentivesAmount.Visible = false;
            // 
            // lblPropertyAddressSearch
            // 
            this.lblPropertyAddressSearch.Location = new System.Drawing.Point(74, 304);
            this.lblPropertyAddressSearch.Name = "lblPropertyAddressSearch";
            this.lblPropertyAddressSearch.Size = new System.Drawing.Size(190, 28);
            this.lblPropertyAddressSearch.TabIndex = 640;
            this.lblPropertyAddressSearch.Text = "You must be connected to the internet to use this facility";
            this.lblPropertyAddressSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnValidatePropertyAddress
            // 
            this.btnValidatePropertyAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnValidatePropertyAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidatePropertyAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidatePropertyAddress.Location = new System.Drawing.Point(270, 306);
            this.btnValidatePropertyAddress.Name = "btnValidatePropertyAddress";
            this.btnValidatePropertyAddress.Size = new System.Drawing.Size(104, 20);
            this.btnValidatePropertyAddress.TabIndex = 410;
            this.btnValidatePropertyAddress.Text = "Address Search";
            this.btnValidatePropertyAddress.UseVisualStyleBackColor = false;
            // 
            // cmbPropertyIn
            // 
            this.cmbPropertyIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyIn.Location = new System.Drawing.Point(184, 266);
            this.cmbPropertyIn.Name = "cmbPropertyIn";
            this.cmbPropertyIn.Size = new System.Drawing.Size(192, 21);
            this.cmbPropertyIn.TabIndex = 9;
            // 
            // postcodeProperty
            // 
            this.postcodeProperty.BackColor = System.Drawing.Color.Transparent;
            this.postcodeProperty.ControlText = "";
            this.postcodeProperty.Location = new System.Drawing.Point(184, 238);
            this.postcodeProperty.Name = "postcodeProperty";
            this.postcodeProperty.ReadOnly = true;
            this.postcodeProperty.Size = new System.Drawing.Size(192, 20);
            this.postcodeProperty.TabIndex = 8;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(184, 86);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(194, 16);
            this.label17.TabIndex = 627;
            this.label17.Text = "Only complete this box if property is a flat";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(22, 240);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 16);
            this.label18.TabIndex = 626;
            this.label18.Text = "Postcode";
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label19.Location = new System.Drawing.Point(22, 214);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 16);
            this.label19.TabIndex = 625;
            this.label19.Text = "County";
            // 
            // tbCounty
            // 
            this.tbCounty.Location = new System.Drawing.Point(184, 212);
            this.tbCounty.MaxLength = 32;
            this.tbCounty.Name = "tbCounty";
            this.tbCounty.ReadOnly = true;
            this.tbCounty.Size = new System.Drawing.Size(192, 20);
            this.tbCounty.TabIndex = 7;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(22, 188);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 16);
            this.label20.TabIndex = 624;
            this.label20.Text = "Town";
            // 
            // tbTown
            // 
            this.tbTown.Location = new System.Drawing.Point(184, 186);
            this.tbTown.MaxLength = 32;
            this.tbTown.Name = "tbTown";
            this.tbTown.ReadOnly = true;
            this.tbTown.Size = new System.Drawing.Size(192, 20);
            this.tbTown.TabIndex = 6;
            // 
            // label21
            // 
            this.label21.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label21.Location = new System.Drawing.Point(22, 162);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 16);
            this.label21.TabIndex = 623;
            this.label21.Text = "District";
            // 
            // tbDistrict
            // 
            this.tbDistrict.Location = new System.Drawing.Point(184, 160);
            this.tbDistrict.MaxLength = 32;
            this.tbDistrict.Name = "tbDistrict";
            this.tbDistrict.ReadOnly = true;
            this.tbDistrict.Size = new System.Drawing.Size(192, 20);
            this.tbDistrict.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(22, 136);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 16);
            this.label22.TabIndex = 622;
            this.label22.Text = "Street";
            // 
            // tbStreet
            // 
            this.tbStreet.Location = new System.Drawing.Point(184, 134);
            this.tbStreet.MaxLength = 32;
            this.tbStreet.Name = "tbStreet";
            this.tbStreet.ReadOnly = true;
            this.tbStreet.Size = new System.Drawing.Size(192, 20);
            this.tbStreet.TabIndex = 4;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(22, 110);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 621;
            this.label23.Text = "House Number";
            // 
            // tbHouseNumber
            // 
            this.tbHouseNumber.Location = new System.Drawing.Point(184, 108);
            this.tbHouseNumber.MaxLength = 6;
            this.tbHouseNumber.Name = "tbHouseNumber";
            this.tbHouseNumber.ReadOnly = true;
            this.tbHouseNumber.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumber.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label24.Location = new System.Drawing.Point(22, 66);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(108, 16);
            this.label24.TabIndex = 620;
            this.label24.Text = "Flat/Floor Number";
            // 
            // tbFlatFloorNumber
            // 
            this.tbFlatFloorNumber.Location = new System.Drawing.Point(184, 64);
            this.tbFlatFloorNumber.MaxLength = 12;
            this.tbFlatFloorNumber.Name = "tbFlatFloorNumber";
            this.tbFlatFloorNumber.ReadOnly = true;
            this.tbFlatFloorNumber.Size = new System.Drawing.Size(192, 20);
            this.tbFlatFloorNumber.TabIndex = 2;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(22, 40);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(80, 16);
            this.label25.TabIndex = 619;
            this.label25.Text = "House Name";
            // 
            // tbHouseName
            // 
            this.tbHouseName.Location = new System.Drawing.Point(184, 38);
            this.tbHouseName.MaxLength = 32;
            this.tbHouseName.Name = "tbHouseName";
            this.tbHouseName.ReadOnly = true;
            this.tbHouseName.Size = new System.Drawing.Size(192, 20);
            this.tbHouseName.TabIndex = 1;
            // 
            // lblHeadingPropertyDetails
            // 
            this.lblHeadingPropertyDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPropertyDetails.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingPropertyDetails.Name = "lblHeadingPropertyDetails";
            this.lblHeadingPropertyDetails.Size = new System.Drawing.Size(738, 14);
            this.lblHeadingPropertyDetails.TabIndex = 610;
            this.lblHeadingPropertyDetails.Text = "PROPERTY DESCRIPTION - PROPERTY TO BE MORTGAGED";
            // 
            // tbPropertyDiscountDetails
            // 
            this.tbPropertyDiscountDetails.Location = new System.Drawing.Point(568, 245);
            this.tbPropertyDiscountDetails.MaxLength = 180;
            this.tbPropertyDiscountDetails.Multiline = true;
            this.tbPropertyDiscountDetails.Name = "tbPropertyDiscountDetails";
            this.tbPropertyDiscountDetails.Size = new System.Drawing.Size(192, 50);
            this.tbPropertyDiscountDetails.TabIndex = 16;
            this.tbPropertyDiscountDetails.Visible = false;
            // 
            // lblPropertyDiscountDetails
            // 
            this.lblPropertyDiscountDetails.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyDiscountDetails.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyDiscountDetails.Location = new System.Drawing.Point(420, 247);
            this.lblPropertyDiscountDetails.Name = "lblPropertyDiscountDetails";
            this.lblPropertyDiscountDetails.Size = new System.Drawing.Size(142, 48);
            this.lblPropertyDiscountDetails.TabIndex = 604;
            this.lblPropertyDiscountDetails.Text = "Please itemise any cash and non-cash incentives, including value";
            this.lblPropertyDiscountDetails.Visible = false;
            // 
            // yesNoPropertyCustomerReceiveDiscounts
            // 
            this.yesNoPropertyCustomerReceiveDiscounts.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropertyCustomerReceiveDiscounts.ControlText = "";
            this.yesNoPropertyCustomerReceiveDiscounts.ForeColor = System.Drawing.SystemColors.WindowText;
            this.yesNoPropertyCustomerReceiveDiscounts.Location = new System.Drawing.Point(664, 195);
            this.yesNoPropertyCustomerReceiveDiscounts.Name = "yesNoPropertyCustomerReceiveDiscounts";
            this.yesNoPropertyCustomerReceiveDiscounts.NoChecked = false;
            this.yesNoPropertyCustomerReceiveDiscounts.Size = new System.Drawing.Size(96, 24);
            this.yesNoPropertyCustomerReceiveDiscounts.TabIndex = 15;
            this.yesNoPropertyCustomerReceiveDiscounts.Visible = false;
            this.yesNoPropertyCustomerReceiveDiscounts.YesChecked = false;
            // 
            // lblPropertyCustomerReceiveDiscounts
            // 
            this.lblPropertyCustomerReceiveDiscounts.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyCustomerReceiveDiscounts.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyCustomerReceiveDiscounts.Location = new System.Drawing.Point(420, 192);
            this.lblPropertyCustomerReceiveDiscounts.Name = "lblPropertyCustomerReceiveDiscounts";
            this.lblPropertyCustomerReceiveDiscounts.Size = new System.Drawing.Size(226, 28);
            this.lblPropertyCustomerReceiveDiscounts.TabIndex = 601;
            this.lblPropertyCustomerReceiveDiscounts.Text = "Will your customer receive any cash or non-cash incentives as part of this purchas" +
    "e?";
            this.lblPropertyCustomerReceiveDiscounts.Visible = false;
            // 
            // tbRemainingTerm
            // 
            this.tbRemainingTerm.Location = new System.Drawing.Point(568, 170);
            this.tbRemainingTerm.MaxLength = 3;
            this.tbRemainingTerm.Name = "tbRemainingTerm";
            this.tbRemainingTerm.Size = new System.Drawing.Size(192, 20);
            this.tbRemainingTerm.TabIndex = 13;
            this.tbRemainingTerm.Visible = false;
            // 
            // lblRemainingTerm
            // 
            this.lblRemainingTerm.BackColor = System.Drawing.SystemColors.Window;
            this.lblRemainingTerm.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblRemainingTerm.Location = new System.Drawing.Point(420, 172);
            this.lblRemainingTerm.Name = "lblRemainingTerm";
            this.lblRemainingTerm.Size = new System.Drawing.Size(142, 16);
            this.lblRemainingTerm.TabIndex = 597;
            this.lblRemainingTerm.Text = "Remaining Term of Lease";
            this.lblRemainingTerm.Visible = false;
            // 
            // yesNoBuilderRegistered
            // 
            this.yesNoBuilderRegistered.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoBuilderRegistered.ControlText = "";
            this.yesNoBuilderRegistered.ForeColor = System.Drawing.SystemColors.WindowText;
            this.yesNoBuilderRegistered.Location = new System.Drawing.Point(664, 108);
            this.yesNoBuilderRegistered.Name = "yesNoBuilderRegistered";
            this.yesNoBuilderRegistered.NoChecked = false;
            this.yesNoBuilderRegistered.Size = new System.Drawing.Size(96, 24);
            this.yesNoBuilderRegistered.TabIndex = 12;
            this.yesNoBuilderRegistered.Visible = false;
            this.yesNoBuilderRegistered.YesChecked = false;
            // 
            // lblBuilderRegistered
            // 
            this.lblBuilderRegistered.BackColor = System.Drawing.SystemColors.Window;
            this.lblBuilderRegistered.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblBuilderRegistered.Location = new System.Drawing.Point(420, 101);
            this.lblBuilderRegistered.Name = "lblBuilderRegistered";
            this.lblBuilderRegistered.Size = new System.Drawing.Size(250, 39);
            this.lblBuilderRegistered.TabIndex = 594;
            this.lblBuilderRegistered.Text = "Is the builder registered with a new build warranty provider / Does the property" +
    " have architect certification?";
            this.lblBuilderRegistered.Visible = false;
            // 
            // yesNoBuiltWithin6Months
            // 
            this.yesNoBuiltWithin6Months.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoBuiltWithin6Months.ControlText = "";
            this.yesNoBuiltWithin6Months.ForeColor = System.Drawing.SystemColors.WindowText;
            this.yesNoBuiltWithin6Months.Location = new System.Drawing.Point(664, 68);
            this.yesNoBuiltWithin6Months.Name = "yesNoBuiltWithin6Months";
            this.yesNoBuiltWithin6Months.NoChecked = false;
            this.yesNoBuiltWithin6Months.Size = new System.Drawing.Size(96, 24);
            this.yesNoBuiltWithin6Months.TabIndex = 11;
            this.yesNoBuiltWithin6Months.YesChecked = false;
            // 
            // lblBuiltWithin6Months
            // 
            this.lblBuiltWithin6Months.BackColor = System.Drawing.SystemColors.Window;
            this.lblBuiltWithin6Months.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblBuiltWithin6Months.Location = new System.Drawing.Point(420, 60);
            this.lblBuiltWithin6Months.Name = "lblBuiltWithin6Months";
            this.lblBuiltWithin6Months.Size = new System.Drawing.Size(240, 39);
            this.lblBuiltWithin6Months.TabIndex = 592;
            this.lblBuiltWithin6Months.Text = "Was the property built, or first occupied within the last 24 months? Or, is the p" +
    "roperty not yet built / occupied for the first time?";
            this.lblBuiltWithin6Months.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(22, 260);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 40);
            this.label5.TabIndex = 590;
            this.label5.Text = "Is the property in England, Wales, Scotland or Northern Ireland?";
            // 
            // cmbTenure
            // 
            this.cmbTenure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTenure.ItemHeight = 13;
            this.cmbTenure.Location = new System.Drawing.Point(568, 38);
            this.cmbTenure.Name = "cmbTenure";
            this.cmbTenure.Size = new System.Drawing.Size(192, 21);
            this.cmbTenure.TabIndex = 10;
            // 
            // lblTenure
            // 
            this.lblTenure.BackColor = System.Drawing.SystemColors.Window;
            this.lblTenure.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTenure.Location = new System.Drawing.Point(420, 40);
            this.lblTenure.Name = "lblTenure";
            this.lblTenure.Size = new System.Drawing.Size(142, 15);
            this.lblTenure.TabIndex = 553;
            this.lblTenure.Text = "Please indicate the tenure";
            // 
            // TabPropertyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblTenure);
            this.Controls.Add(this.cmbTenure);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.yesNoBuiltWithin6Months);
            this.Controls.Add(this.yesNoBuilderRegistered);
            this.Controls.Add(this.lblRemainingTerm);
            this.Controls.Add(this.tbRemainingTerm);
            this.Controls.Add(this.lblPropertyCustomerReceiveDiscounts);
            this.Controls.Add(this.yesNoPropertyCustomerReceiveDiscounts);
            this.Controls.Add(this.lblPropertyDiscountDetails);
            this.Controls.Add(this.tbPropertyDiscountDetails);
            this.Controls.Add(this.lblHeadingPropertyDetails);
            this.Controls.Add(this.tbHouseName);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.tbFlatFloorNumber);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.tbHouseNumber);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.tbStreet);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.tbDistrict);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tbTown);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.tbCounty);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.postcodeProperty);
            this.Controls.Add(this.cmbPropertyIn);
            this.Controls.Add(this.btnValidatePropertyAddress);
            this.Controls.Add(this.lblPropertyAddressSearch);
            this.Controls.Add(this.tbIncentivesAmount);
            this.Controls.Add(this.lblIncentivesAmount);
            this.Controls.Add(this.lblBuilderName);
            this.Controls.Add(this.tbBuilderName);
            this.Controls.Add(this.lblBuiltWithin6Months);
            this.Controls.Add(this.lblBuilderRegistered);
            this.Name = "TabPropertyUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblBuilderRegistered, 0);
            this.Controls.SetChildIndex(this.lblBuiltWithin6Months, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.tbBuilderName, 0);
            this.Controls.SetChildIndex(this.lblBuilderName, 0);
            this.Controls.SetChildIndex(this.lblIncentivesAmount, 0);
            this.Controls.SetChildIndex(this.tbIncentivesAmount, 0);
            this.Controls.SetChildIndex(this.lblPropertyAddressSearch, 0);
            this.Controls.SetChildIndex(this.btnValidatePropertyAddress, 0);
            this.Controls.SetChildIndex(this.cmbPropertyIn, 0);
            this.Controls.SetChildIndex(this.postcodeProperty, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.label18, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.tbCounty, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.tbTown, 0);
            this.Controls.SetChildIndex(this.label21, 0);
            this.Controls.SetChildIndex(this.tbDistrict, 0);
            this.Controls.SetChildIndex(this.label22, 0);
            this.Controls.SetChildIndex(this.tbStreet, 0);
            this.Controls.SetChildIndex(this.label23, 0);
            this.Controls.SetChildIndex(this.tbHouseNumber, 0);
            this.Controls.SetChildIndex(this.label24, 0);
            this.Controls.SetChildIndex(this.tbFlatFloorNumber, 0);
            this.Controls.SetChildIndex(this.label25, 0);
            this.Controls.SetChildIndex(this.tbHouseName, 0);
            this.Controls.SetChildIndex(this.lblHeadingPropertyDetails, 0);
            this.Controls.SetChildIndex(this.tbPropertyDiscountDetails, 0);
            this.Controls.SetChildIndex(this.lblPropertyDiscountDetails, 0);
            this.Controls.SetChildIndex(this.yesNoPropertyCustomerReceiveDiscounts, 0);
            this.Controls.SetChildIndex(this.lblPropertyCustomerReceiveDiscounts, 0);
            this.Controls.SetChildIndex(this.tbRemainingTerm, 0);
            this.Controls.SetChildIndex(this.lblRemainingTerm, 0);
            this.Controls.SetChildIndex(this.yesNoBuilderRegistered, 0);
            this.Controls.SetChildIndex(this.yesNoBuiltWithin6Months, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.cmbTenure, 0);
            this.Controls.SetChildIndex(this.lblTenure, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
