using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    public class TabPropertyDescriptionUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.TextBox tbPropertyNumOutbuildings;
        public System.Windows.Forms.Label lblPropertyNumOutbuildings;
        public System.Windows.Forms.TextBox tbPropertyNumToilets;
        public System.Windows.Forms.Label lblPropertyNumToilets;
        public System.Windows.Forms.TextBox tbPropertyNumLivingRooms;
        public System.Windows.Forms.Label lblPropertyNumLivingRooms;
        public System.Windows.Forms.TextBox tbPropertyNumBedrooms;
        public System.Windows.Forms.Label lblPropertyNumBedrooms;

        public System.Windows.Forms.Label lblPropertyFormerMODOrHA;
        public YesNo yesNoPropertyFormerMODOrHA;
        public System.Windows.Forms.TextBox tbPropertyOverAdjacentBusinesDetails;
        public System.Windows.Forms.Label lblPropertyOverAdjacentBusinesDetails;
        public YesNo yesNoPropertyOverAdjacentBusines;
        public System.Windows.Forms.Label lblPropertyOverAdjacentBusiness;
        public System.Windows.Forms.ComboBox cmbPropertyGarageLocation;
        public System.Windows.Forms.Label lblPropertyGarageLocation;
        public System.Windows.Forms.ComboBox cmbPropertyParking;
        public System.Windows.Forms.Label lblPropertyParking;
        public System.Windows.Forms.ComboBox cmbPropertyTotalLand;
        public System.Windows.Forms.Label lblPropertyTotalLand;
        public System.Windows.Forms.ComboBox cmbPropertyRoof;
        public System.Windows.Forms.Label lblPropertyRoof;
        public System.Windows.Forms.ComboBox cmbPropertyStructure;
        public System.Windows.Forms.Label lblPropertyStructure;
        public System.Windows.Forms.TextBox tbPropertyYearBuilt;
        public System.Windows.Forms.Label lblPropertyYearBuilt;
        public System.Windows.Forms.ComboBox cmbPropertyDescription;
        public System.Windows.Forms.Label lblPropertyDescription;
        public System.Windows.Forms.ComboBox cmbPropertyType;
        public System.Windows.Forms.Label lblPropertyType;
        public System.Windows.Forms.Label lblHeadingPropertyDescription;
        public System.Windows.Forms.CheckBox cbSharedOwnership;
        public System.Windows.Forms.Label lblSharedOwnership;
        public System.Windows.Forms.CheckBox cbSelfBuild;
        public System.Windows.Forms.Label lblSelfBuild;
        public System.Windows.Forms.CheckBox cbPrivateSale;
        public System.Windows.Forms.Label lblPrivateSale;
        public YesNo yesNoRelativeOccupy;
        public System.Windows.Forms.Label lblRelativeOccupy;
        public TabPropertyDescriptionUserControl()
        {
            InitializeComponent();
        }
        protected override void OnLoadInitialisation()
        {
        }
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
            this.yesNoRelativeOccupy = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblRelativeOccupy = new System.Windows.Forms.Label();
            this.cbSharedOwnership = new System.Windows.Forms.CheckBox();
            this.lblSharedOwnership = new System.Windows.Forms.Label();
            this.cbSelfBuild = new System.Windows.Forms.CheckBox();
            this.lblSelfBuild = new System.Windows.Forms.Label();
            this.cbPrivateSale = new System.Windows.Forms.CheckBox();
            this.lblPrivateSale = new System.Windows.Forms.Label();
            this.lblHeadingPropertyDescription = new System.Windows.Forms.Label();
            this.tbPropertyNumOutbuildings = new System.Windows.Forms.TextBox();
            this.lblPropertyNumOutbuildings = new System.Windows.Forms.Label();
            this.tbPropertyNumToilets = new System.Windows.Forms.TextBox();
            this.lblPropertyNumToilets = new System.Windows.Forms.Label();
            this.tbPropertyNumLivingRooms = new System.Windows.Forms.TextBox();
            this.lblPropertyNumLivingRooms = new System.Windows.Forms.Label();
            this.tbPropertyNumBedrooms = new System.Windows.Forms.TextBox();
            this.lblPropertyNumBedrooms = new System.Windows.Forms.Label();
            this.yesNoPropertyFormerMODOrHA = new DorraBex.Offline.Forms.Shared.YesNo();
            this.tbPropertyOverAdjacentBusinesDetails = new System.Windows.Forms.TextBox();
            this.lblPropertyOverAdjacentBusinesDetails = new System.Windows.Forms.Label();
            this.yesNoPropertyOverAdjacentBusines = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPropertyOverAdjacentBusiness = new System.Windows.Forms.Label();
            this.cmbPropertyGarageLocation = new System.Windows.Forms.ComboBox();
            this.lblPropertyGarageLocation = new System.Windows.Forms.Label();
            this.cmbPropertyParking = new System.Windows.Forms.ComboBox();
            this.lblPropertyParking = new System.Windows.Forms.Label();
            this.cmbPropertyTotalLand = new System.Windows.Forms.ComboBox();
            this.lblPropertyTotalLand = new System.Windows.Forms.Label();
            this.cmbPropertyRoof = new System.Windows.Forms.ComboBox();
            this.lblPropertyRoof = new System.Windows.Forms.Label();
            this.cmbPropertyStructure = new System.Windows.Forms.ComboBox();
            this.lblPropertyStructure = new System.Windows.Forms.Label();
            this.tbPropertyYearBuilt = new System.Windows.Forms.TextBox();
            this.lblPropertyYearBuilt = new System.Windows.Forms.Label();
            this.cmbPropertyDescription = new System.Windows.Forms.ComboBox();
            this.lblPropertyDescription = new System.Windows.Forms.Label();
            this.cmbPropertyType = new System.Windows.Forms.ComboBox();
            this.lblPropertyType = new System.Windows.Forms.Label();
            this.lblPropertyFormerMODOrHA = new System.Windows.Forms.Label();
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
            // yesNoRelativeOccupy
            // 
            this.yesNoRelativeOccupy.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoRelativeOccupy.ControlText = "";
            this.yesNoRelativeOccupy.Location = new System.Drawing.Point(406, 295);
            this.yesNoRelativeOccupy.Name = "yesNoRelativeOccupy";
            this.yesNoRelativeOccupy.NoChecked = false;
            this.yesNoRelativeOccupy.Size = new System.Drawing.Size(96, 24);
            this.yesNoRelativeOccupy.TabIndex = 1023;
            this.yesNoRelativeOccupy.YesChecked = false;
            // 
            // lblRelativeOccupy
            // 
            this.lblRelativeOccupy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblRelativeOccupy.Location = new System.Drawing.Point(280, 277);
            this.lblRelativeOccupy.Name = "lblRelativeOccupy";
            this.lblRelativeOccupy.Size = new System.Drawing.Size(125, 57);
            this.lblRelativeOccupy.TabIndex = 1022;
            this.lblRelativeOccupy.Text = "Is the applicant or a related person to reside in this property during the mortga" +
    "ge term?";
            // 
            // cbSharedOwnership
            // 
            this.cbSharedOwnership.Location = new System.Drawing.Point(231, 309);
            this.cbSharedOwnership.Name = "cbSharedOwnership";
            this.cbSharedOwnership.Size = new System.Drawing.Size(14, 24);
            this.cbSharedOwnership.TabIndex = 0;
            // 
            // lblSharedOwnership
            // 
            this.lblSharedOwnership.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSharedOwnership.Location = new System.Drawing.Point(133, 313);
            this.lblSharedOwnership.Name = "lblSharedOwnership";
            this.lblSharedOwnership.Size = new System.Drawing.Size(98, 16);
            this.lblSharedOwnership.TabIndex = 1;
            this.lblSharedOwnership.Text = "Shared Ownership";
            // 
            // cbSelfBuild
            // 
            this.cbSelfBuild.Location = new System.Drawing.Point(96, 309);
            this.cbSelfBuild.Name = "cbSelfBuild";
            this.cbSelfBuild.Size = new System.Drawing.Size(14, 24);
            this.cbSelfBuild.TabIndex = 2;
            // 
            // lblSelfBuild
            // 
            this.lblSelfBuild.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSelfBuild.Location = new System.Drawing.Point(22, 313);
            this.lblSelfBuild.Name = "lblSelfBuild";
            this.lblSelfBuild.Size = new System.Drawing.Size(66, 16);
            this.lblSelfBuild.TabIndex = 3;
            this.lblSelfBuild.Text = "Self Build";
            // 
            // cbPrivateSale
            // 
            this.cbPrivateSale.Location = new System.Drawing.Point(96, 291);
            this.cbPrivateSale.Name = "cbPrivateSale";
            this.cbPrivateSale.Size = new System.Drawing.Size(14, 24);
            this.cbPrivateSale.TabIndex = 4;
            // 
            // lblPrivateSale
            // 
            this.lblPrivateSale.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPrivateSale.Location = new System.Drawing.Point(22, 293);
            this.lblPrivateSale.Name = "lblPrivateSale";
            this.lblPrivateSale.Size = new System.Drawing.Size(66, 16);
            this.lblPrivateSale.TabIndex = 5;
            this.lblPrivateSale.Text = "Private Sale";
            // 
            // lblHeadingPropertyDescription
            // 
            this.lblHeadingPropertyDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPropertyDescription.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingPropertyDescription.Name = "lblHeadingPropertyDescription";
            this.lblHeadingPropertyDescription.Size = new System.Drawing.Size(732, 14);
            this.lblHeadingPropertyDescription.TabIndex = 630;
            this.lblHeadingPropertyDescription.Text = "PROPERTY DESCRIPTION - PROPERTY DESCRIPTION";
            // 
            // tbPropertyNumOutbuildings
            // 
            this.tbPropertyNumOutbuildings.Location = new System.Drawing.Point(728, 262);
            this.tbPropertyNumOutbuildings.MaxLength = 2;
            this.tbPropertyNumOutbuildings.Name = "tbPropertyNumOutbuildings";
            this.tbPropertyNumOutbuildings.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumOutbuildings.TabIndex = 18;
            // 
            // lblPropertyNumOutbuildings
            // 
            this.lblPropertyNumOutbuildings.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumOutbuildings.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyNumOutbuildings.Location = new System.Drawing.Point(608, 264);
            this.lblPropertyNumOutbuildings.Name = "lblPropertyNumOutbuildings";
            this.lblPropertyNumOutbuildings.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumOutbuildings.TabIndex = 629;
            this.lblPropertyNumOutbuildings.Text = "Outbuildings";
            // 
            // tbPropertyNumToilets
            // 
            this.tbPropertyNumToilets.Location = new System.Drawing.Point(728, 240);
            this.tbPropertyNumToilets.MaxLength = 2;
            this.tbPropertyNumToilets.Name = "tbPropertyNumToilets";
            this.tbPropertyNumToilets.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumToilets.TabIndex = 16;
            // 
            // lblPropertyNumToilets
            // 
            this.lblPropertyNumToilets.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumToilets.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyNumToilets.Location = new System.Drawing.Point(608, 242);
            this.lblPropertyNumToilets.Name = "lblPropertyNumToilets";
            this.lblPropertyNumToilets.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumToilets.TabIndex = 623;
            this.lblPropertyNumToilets.Text = "Toilets";
            // 
            // tbPropertyNumLivingRooms
            // 
            this.tbPropertyNumLivingRooms.Location = new System.Drawing.Point(540, 240);
            this.tbPropertyNumLivingRooms.MaxLength = 2;
            this.tbPropertyNumLivingRooms.Name = "tbPropertyNumLivingRooms";
            this.tbPropertyNumLivingRooms.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumLivingRooms.TabIndex = 13;
            // 
            // lblPropertyNumLivingRooms
            // 
            this.lblPropertyNumLivingRooms.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumLivingRooms.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyNumLivingRooms.Location = new System.Drawing.Point(420, 242);
            this.lblPropertyNumLivingRooms.Name = "lblPropertyNumLivingRooms";
            this.lblPropertyNumLivingRooms.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumLivingRooms.TabIndex = 621;
            this.lblPropertyNumLivingRooms.Text = "Living Rooms";
            // 
            // tbPropertyNumBedrooms
            // 
            this.tbPropertyNumBedrooms.Location = new System.Drawing.Point(540, 262);
            this.tbPropertyNumBedrooms.MaxLength = 2;
            this.tbPropertyNumBedrooms.Name = "tbPropertyNumBedrooms";
            this.tbPropertyNumBedrooms.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumBedrooms.TabIndex = 14;
            // 
            // lblPropertyNumBedrooms
            // 
            this.lblPropertyNumBedrooms.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumBedrooms.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyNumBedrooms.Location = new System.Drawing.Point(420, 262);
            this.lblPropertyNumBedrooms.Name = "lblPropertyNumBedrooms";
            this.lblPropertyNumBedrooms.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumBedrooms.TabIndex = 619;
            this.lblPropertyNumBedrooms.Text = "Number of Bedrooms";
            // 
            // yesNoPropertyFormerMODOrHA
            // 
            this.yesNoPropertyFormerMODOrHA.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropertyFormerMODOrHA.ControlText = "";
            this.yesNoPropertyFormerMODOrHA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.yesNoPropertyFormerMODOrHA.Location = new System.Drawing.Point(672, 194);
            this.yesNoPropertyFormerMODOrHA.Name = "yesNoPropertyFormerMODOrHA";
            this.yesNoPropertyFormerMODOrHA.NoChecked = false;
            this.yesNoPropertyFormerMODOrHA.Size = new System.Drawing.Size(88, 24);
            this.yesNoPropertyFormerMODOrHA.TabIndex = 12;
            this.yesNoPropertyFormerMODOrHA.YesChecked = false;
            // 
            // tbPropertyOverAdjacentBusinesDetails
            // 
            this.tbPropertyOverAdjacentBusinesDetails.Location = new System.Drawing.Point(572, 80);
            this.tbPropertyOverAdjacentBusinesDetails.MaxLength = 180;
            this.tbPropertyOverAdjacentBusinesDetails.Multiline = true;
            this.tbPropertyOverAdjacentBusinesDetails.Name = "tbPropertyOverAdjacentBusinesDetails";
            this.tbPropertyOverAdjacentBusinesDetails.Size = new System.Drawing.Size(192, 58);
            this.tbPropertyOverAdjacentBusinesDetails.TabIndex = 10;
            this.tbPropertyOverAdjacentBusinesDetails.Visible = false;
            // 
            // lblPropertyOverAdjacentBusinesDetails
            // 
            this.lblPropertyOverAdjacentBusinesDetails.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyOverAdjacentBusinesDetails.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyOverAdjacentBusinesDetails.Location = new System.Drawing.Point(418, 80);
            this.lblPropertyOverAdjacentBusinesDetails.Name = "lblPropertyOverAdjacentBusinesDetails";
            this.lblPropertyOverAdjacentBusinesDetails.Size = new System.Drawing.Size(150, 16);
            this.lblPropertyOverAdjacentBusinesDetails.TabIndex = 613;
            this.lblPropertyOverAdjacentBusinesDetails.Text = "Please give brief details";
            this.lblPropertyOverAdjacentBusinesDetails.Visible = false;
            // 
            // yesNoPropertyOverAdjacentBusines
            // 
            this.yesNoPropertyOverAdjacentBusines.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropertyOverAdjacentBusines.ControlText = "";
            this.yesNoPropertyOverAdjacentBusines.ForeColor = System.Drawing.SystemColors.WindowText;
            this.yesNoPropertyOverAdjacentBusines.Location = new System.Drawing.Point(672, 42);
            this.yesNoPropertyOverAdjacentBusines.Name = "yesNoPropertyOverAdjacentBusines";
            this.yesNoPropertyOverAdjacentBusines.NoChecked = false;
            this.yesNoPropertyOverAdjacentBusines.Size = new System.Drawing.Size(88, 24);
            this.yesNoPropertyOverAdjacentBusines.TabIndex = 9;
            this.yesNoPropertyOverAdjacentBusines.YesChecked = false;
            // 
            // lblPropertyOverAdjacentBusiness
            // 
            this.lblPropertyOverAdjacentBusiness.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyOverAdjacentBusiness.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyOverAdjacentBusiness.Location = new System.Drawing.Point(418, 36);
            this.lblPropertyOverAdjacentBusiness.Name = "lblPropertyOverAdjacentBusiness";
            this.lblPropertyOverAdjacentBusiness.Size = new System.Drawing.Size(150, 40);
            this.lblPropertyOverAdjacentBusiness.TabIndex = 610;
            this.lblPropertyOverAdjacentBusiness.Text = "Is the property over or adjacent to retail or business premises?";
            // 
            // cmbPropertyGarageLocation
            // 
            this.cmbPropertyGarageLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyGarageLocation.ItemHeight = 13;
            this.cmbPropertyGarageLocation.Location = new System.Drawing.Point(134, 248);
            this.cmbPropertyGarageLocation.Name = "cmbPropertyGarageLocation";
            this.cmbPropertyGarageLocation.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyGarageLocation.TabIndex = 8;
            this.cmbPropertyGarageLocation.Visible = false;
            // 
            // lblPropertyGarageLocation
            // 
            this.lblPropertyGarageLocation.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyGarageLocation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyGarageLocation.Location = new System.Drawing.Point(22, 252);
            this.lblPropertyGarageLocation.Name = "lblPropertyGarageLocation";
            this.lblPropertyGarageLocation.Size = new System.Drawing.Size(105, 16);
            this.lblPropertyGarageLocation.TabIndex = 609;
            this.lblPropertyGarageLocation.Text = "Location of Garage";
            this.lblPropertyGarageLocation.Visible = false;
            // 
            // cmbPropertyParking
            // 
            this.cmbPropertyParking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyParking.ItemHeight = 13;
            this.cmbPropertyParking.Location = new System.Drawing.Point(134, 218);
            this.cmbPropertyParking.Name = "cmbPropertyParking";
            this.cmbPropertyParking.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyParking.TabIndex = 7;
            // 
            // lblPropertyParking
            // 
            this.lblPropertyParking.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyParking.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyParking.Location = new System.Drawing.Point(22, 222);
            this.lblPropertyParking.Name = "lblPropertyParking";
            this.lblPropertyParking.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyParking.TabIndex = 607;
            this.lblPropertyParking.Text = "Parking Arrangements";
            // 
            // cmbPropertyTotalLand
            // 
            this.cmbPropertyTotalLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyTotalLand.ItemHeight = 13;
            this.cmbPropertyTotalLand.Location = new System.Drawing.Point(134, 188);
            this.cmbPropertyTotalLand.Name = "cmbPropertyTotalLand";
            this.cmbPropertyTotalLand.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyTotalLand.TabIndex = 6;
            // 
            // lblPropertyTotalLand
            // 
            this.lblPropertyTotalLand.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyTotalLand.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyTotalLand.Location = new System.Drawing.Point(22, 192);
            this.lblPropertyTotalLand.Name = "lblPropertyTotalLand";
            this.lblPropertyTotalLand.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyTotalLand.TabIndex = 605;
            this.lblPropertyTotalLand.Text = "Total Land";
            // 
            // cmbPropertyRoof
            // 
            this.cmbPropertyRoof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyRoof.ItemHeight = 13;
            this.cmbPropertyRoof.Location = new System.Drawing.Point(134, 158);
            this.cmbPropertyRoof.Name = "cmbPropertyRoof";
            this.cmbPropertyRoof.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyRoof.TabIndex = 5;
            // 
            // lblPropertyRoof
            // 
            this.lblPropertyRoof.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyRoof.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyRoof.Location = new System.Drawing.Point(22, 162);
            this.lblPropertyRoof.Name = "lblPropertyRoof";
            this.lblPropertyRoof.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyRoof.TabIndex = 603;
            this.lblPropertyRoof.Text = "Roof";
            // 
            // cmbPropertyStructure
            // 
            this.cmbPropertyStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyStructure.ItemHeight = 13;
            this.cmbPropertyStructure.Location = new System.Drawing.Point(134, 126);
            this.cmbPropertyStructure.Name = "cmbPropertyStructure";
            this.cmbPropertyStructure.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyStructure.TabIndex = 4;
            // 
            // lblPropertyStructure
            // 
            this.lblPropertyStructure.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyStructure.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyStructure.Location = new System.Drawing.Point(22, 130);
            this.lblPropertyStructure.Name = "lblPropertyStructure";
            this.lblPropertyStructure.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyStructure.TabIndex = 601;
            this.lblPropertyStructure.Text = "Structure";
            // 
            // tbPropertyYearBuilt
            // 
            this.tbPropertyYearBuilt.Location = new System.Drawing.Point(134, 98);
            this.tbPropertyYearBuilt.MaxLength = 4;
            this.tbPropertyYearBuilt.Name = "tbPropertyYearBuilt";
            this.tbPropertyYearBuilt.Size = new System.Drawing.Size(240, 20);
            this.tbPropertyYearBuilt.TabIndex = 3;
            // 
            // lblPropertyYearBuilt
            // 
            this.lblPropertyYearBuilt.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyYearBuilt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyYearBuilt.Location = new System.Drawing.Point(22, 102);
            this.lblPropertyYearBuilt.Name = "lblPropertyYearBuilt";
            this.lblPropertyYearBuilt.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyYearBuilt.TabIndex = 599;
            this.lblPropertyYearBuilt.Text = "Year Built";
            // 
            // cmbPropertyDescription
            // 
            this.cmbPropertyDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyDescription.ItemHeight = 13;
            this.cmbPropertyDescription.Location = new System.Drawing.Point(134, 68);
            this.cmbPropertyDescription.Name = "cmbPropertyDescription";
            this.cmbPropertyDescription.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyDescription.TabIndex = 2;
            // 
            // lblPropertyDescription
            // 
            this.lblPropertyDescription.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyDescription.Location = new System.Drawing.Point(22, 72);
            this.lblPropertyDescription.Name = "lblPropertyDescription";
            this.lblPropertyDescription.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyDescription.TabIndex = 557;
            this.lblPropertyDescription.Text = "Property Description";
            // 
            // cmbPropertyType
            // 
            this.cmbPropertyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyType.ItemHeight = 13;
            this.cmbPropertyType.Location = new System.Drawing.Point(134, 38);
            this.cmbPropertyType.Name = "cmbPropertyType";
            this.cmbPropertyType.Size = new System.Drawing.Size(242, 21);
            this.cmbPropertyType.TabIndex = 1;
            // 
            // lblPropertyType
            // 
            this.lblPropertyType.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyType.Location = new System.Drawing.Point(22, 40);
            this.lblPropertyType.Name = "lblPropertyType";
            this.lblPropertyType.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyType.TabIndex = 555;
            this.lblPropertyType.Text = "Type of Property";
            // 
            // lblPropertyFormerMODOrHA
            // 
            this.lblPropertyFormerMODOrHA.Location = new System.Drawing.Point(420, 184);
            this.lblPropertyFormerMODOrHA.Name = "lblPropertyFormerMODOrHA";
            this.lblPropertyFormerMODOrHA.Size = new System.Drawing.Size(220, 52);
            this.lblPropertyFormerMODOrHA.TabIndex = 617;
            this.lblPropertyFormerMODOrHA.Text = "Is the property a former or current Local Authority, Northern Ireland Housing Exe" +
    "cutive, Ministry of Defence or Housing Association property?";
            // 
            // TabPropertyDescriptionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cbSelfBuild);
            this.Controls.Add(this.lblPropertyFormerMODOrHA);
            this.Controls.Add(this.cmbPropertyType);
            this.Controls.Add(this.cmbPropertyDescription);
            this.Controls.Add(this.tbPropertyYearBuilt);
            this.Controls.Add(this.cmbPropertyStructure);
            this.Controls.Add(this.cmbPropertyRoof);
            this.Controls.Add(this.cmbPropertyTotalLand);
            this.Controls.Add(this.cmbPropertyParking);
            this.Controls.Add(this.lblPropertyGarageLocation);
            this.Controls.Add(this.cmbPropertyGarageLocation);
            this.Controls.Add(this.lblPropertyOverAdjacentBusiness);
            this.Controls.Add(this.yesNoPropertyOverAdjacentBusines);
            this.Controls.Add(this.lblPropertyOverAdjacentBusinesDetails);
            this.Controls.Add(this.tbPropertyOverAdjacentBusinesDetails);
            this.Controls.Add(this.yesNoPropertyFormerMODOrHA);
            this.Controls.Add(this.lblPropertyNumBedrooms);
            this.Controls.Add(this.tbPropertyNumBedrooms);
            this.Controls.Add(this.lblPropertyNumLivingRooms);
            this.Controls.Add(this.tbPropertyNumLivingRooms);
            this.Controls.Add(this.lblPropertyNumToilets);
            this.Controls.Add(this.tbPropertyNumToilets);
            this.Controls.Add(this.lblPropertyNumOutbuildings);
            this.Controls.Add(this.tbPropertyNumOutbuildings);
            this.Controls.Add(this.lblHeadingPropertyDescription);
            this.Controls.Add(this.lblPrivateSale);
            this.Controls.Add(this.cbPrivateSale);
            this.Controls.Add(this.lblSelfBuild);
            this.Controls.Add(this.lblSharedOwnership);
            this.Controls.Add(this.cbSharedOwnership);
            this.Controls.Add(this.lblRelativeOccupy);
            this.Controls.Add(this.yesNoRelativeOccupy);
            this.Controls.Add(this.lblPropertyType);
            this.Controls.Add(this.lblPropertyDescription);
            this.Controls.Add(this.lblPropertyYearBuilt);
            this.Controls.Add(this.lblPropertyStructure);
            this.Controls.Add(this.lblPropertyRoof);
            this.Controls.Add(this.lblPropertyTotalLand);
            this.Controls.Add(this.lblPropertyParking);
            this.Name = "TabPropertyDescriptionUserControl";
            this.Size = new System.Drawing.Size(775, 350);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblPropertyParking, 0);
            this.Controls.SetChildIndex(this.lblPropertyTotalLand, 0);
            this.Controls.SetChildIndex(this.lblPropertyRoof, 0);
            this.Controls.SetChildIndex(this.lblPropertyStructure, 0);
            this.Controls.SetChildIndex(this.lblPropertyYearBuilt, 0);
            this.Controls.SetChildIndex(this.lblPropertyDescription, 0);
            this.Controls.SetChildIndex(this.lblPropertyType, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.yesNoRelativeOccupy, 0);
            this.Controls.SetChildIndex(this.lblRelativeOccupy, 0);
            this.Controls.SetChildIndex(this.cbSharedOwnership, 0);
            this.Controls.SetChildIndex(this.lblSharedOwnership, 0);
            this.Controls.SetChildIndex(this.lblSelfBuild, 0);
            this.Controls.SetChildIndex(this.cbPrivateSale, 0);
            this.Controls.SetChildIndex(this.lblPrivateSale, 0);
            this.Controls.SetChildIndex(this.lblHeadingPropertyDescription, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumOutbuildings, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumOutbuildings, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumToilets, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumToilets, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumLivingRooms, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumLivingRooms, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumBedrooms, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumBedrooms, 0);
            this.Controls.SetChildIndex(this.yesNoPropertyFormerMODOrHA, 0);
            this.Controls.SetChildIndex(this.tbPropertyOverAdjacentBusinesDetails, 0);
            this.Controls.SetChildIndex(this.lblPropertyOverAdjacentBusinesDetails, 0);
            this.Controls.SetChildIndex(this.yesNoPropertyOverAdjacentBusines, 0);
            this.Controls.SetChildIndex(this.lblPropertyOverAdjacentBusiness, 0);
            this.Controls.SetChildIndex(this.cmbPropertyGarageLocation, 0);
            this.Controls.SetChildIndex(this.lblPropertyGarageLocation, 0);
            this.Controls.SetChildIndex(this.cmbPropertyParking, 0);
            this.Controls.SetChildIndex(this.cmbPropertyTotalLand, 0);
            this.Controls.SetChildIndex(this.cmbPropertyRoof, 0);
            this.Controls.SetChildIndex(this.cmbPropertyStructure, 0);
            this.Controls.SetChildIndex(this.tbPropertyYearBuilt, 0);
            this.Controls.SetChildIndex(this.cmbPropertyDescription, 0);
            this.Controls.SetChildIndex(this.cmbPropertyType, 0);
            this.Controls.SetChildIndex(this.lblPropertyFormerMODOrHA, 0);
            this.Controls.SetChildIndex(this.cbSelfBuild, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
