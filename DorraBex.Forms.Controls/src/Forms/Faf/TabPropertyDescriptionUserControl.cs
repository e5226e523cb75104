 /*
  * Builds a fixed property-description form as a sub-tab. Dropdown lists for type, description,
  * structure, roof, land and parking sit on the left. Yes/no questions sit on the right, with
  * small room-count boxes below them. InitializeComponent creates and places every child control,
  * then moves each one to z-order 0, so the last one moved, cbSelfBuild, ends up in front. The
  * garage-location dropdown and the business-details box start hidden, and nothing in this class
  * makes them visible. All controls are public fields so that outside code can read and fill them
  * directly.
  */
 using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
	/// <summary>
	/// Property Description panel control
	/// </summary>
	public class TabPropertyDescriptionUserControl : SubTabNamelessContainer
	{
		public CheckBox cbSelfBuild;
		public Label lblSelfBuild;
		public CheckBox cbPrivateSale;
		public Label lblPrivateSale;
		/// <summary>
		/// TabIndex 1000 puts this question after every other field in tab order, although it is
		/// drawn at the top right.
		/// </summary>
		public Offline.Forms.Shared.YesNo yesNoPropertyMainResidence;
		public Label lblPropertyMainResidence;
		public Label lblHeadingPropertyDescription;
		public TextBox tbPropertyNumOutbuildings;
		public Label lblPropertyNumOutbuildings;
		/// <summary>
		/// Each room-count box accepts at most two characters.
		/// </summary>
		public TextBox tbPropertyNumKitchens;
		public Label lblPropertyNumKitchens;
		public TextBox tbPropertyNumBathrooms;
		public Label lblPropertyNumBathrooms;
		public TextBox tbPropertyNumToilets;
		public Label lblPropertyNumToilets;
		public TextBox tbPropertyNumLivingRooms;
		public Label lblPropertyNumLivingRooms;
		public TextBox tbPropertyNumBedrooms;
		public Label lblPropertyNumBedrooms;
		public Offline.Forms.Shared.YesNo yesNoPropertyFormerMODOrHA;
		public Offline.Forms.Shared.YesNo yesNoPropertyUseOnlyForResidential;
		/// <summary>
		/// A multiline box capped at 180 characters that starts hidden together with its label.
		/// </summary>
		public TextBox tbPropertyOverAdjacentBusinesDetails;
		public Label lblPropertyOverAdjacentBusinesDetails;
		public Offline.Forms.Shared.YesNo yesNoPropertyOverAdjacentBusines;
		public Label lblPropertyOverAdjacentBusiness;
		public ComboBox cmbPropertyGarageLocation;
		public Label lblPropertyGarageLocation;
		public ComboBox cmbPropertyParking;
		public Label lblPropertyParking;
		public ComboBox cmbPropertyTotalLand;
		public Label lblPropertyTotalLand;
		public ComboBox cmbPropertyRoof;
		public Label lblPropertyRoof;
		public ComboBox cmbPropertyStructure;
		public Label lblPropertyStructure;
		public TextBox tbPropertyYearBuilt;
		public Label lblPropertyYearBuilt;
		public ComboBox cmbPropertyDescription;
		public Label lblPropertyDescription;
		public ComboBox cmbPropertyType;
		public Label lblPropertyType;
		public Label lblPropertyUseOnlyForResidential;
		public Label lblPropertyFormerMODOrHA;

		/// <summary>
		/// Constructor
		/// </summary>
		public TabPropertyDescriptionUserControl()
		{
			// The fields stay null until this call creates them.
			InitializeComponent();
		}
       
		/// <summary>
		/// Load
		/// </summary>
		protected override void OnLoadInitialisation() { }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// A disposing value of false means the call came from finalization, so managed members
			// are left alone.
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
			this.cbSelfBuild = new System.Windows.Forms.CheckBox();
			this.lblSelfBuild = new System.Windows.Forms.Label();
			this.cbPrivateSale = new System.Windows.Forms.CheckBox();
			this.lblPrivateSale = new System.Windows.Forms.Label();
			this.yesNoPropertyMainResidence = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblPropertyMainResidence = new System.Windows.Forms.Label();
			this.lblHeadingPropertyDescription = new System.Windows.Forms.Label();
			this.tbPropertyNumOutbuildings = new System.Windows.Forms.TextBox();
			this.lblPropertyNumOutbuildings = new System.Windows.Forms.Label();
			this.tbPropertyNumKitchens = new System.Windows.Forms.TextBox();
			this.lblPropertyNumKitchens = new System.Windows.Forms.Label();
			this.tbPropertyNumBathrooms = new System.Windows.Forms.TextBox();
			this.lblPropertyNumBathrooms = new System.Windows.Forms.Label();
			this.tbPropertyNumToilets = new System.Windows.Forms.TextBox();
			this.lblPropertyNumToilets = new System.Windows.Forms.Label();
			this.tbPropertyNumLivingRooms = new System.Windows.Forms.TextBox();
			this.lblPropertyNumLivingRooms = new System.Windows.Forms.Label();
			this.tbPropertyNumBedrooms = new System.Windows.Forms.TextBox();
			this.lblPropertyNumBedrooms = new System.Windows.Forms.Label();
			this.yesNoPropertyFormerMODOrHA = new DorraBex.Offline.Forms.Shared.YesNo();
			this.yesNoPropertyUseOnlyForResidential = new DorraBex.Offline.Forms.Shared.YesNo();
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
			this.lblPropertyUseOnlyForResidential = new System.Windows.Forms.Label();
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
			// cbSelfBuild
			// 
			this.cbSelfBuild.Location = new System.Drawing.Point(96, 310);
			this.cbSelfBuild.Name = "cbSelfBuild";
			this.cbSelfBuild.Size = new System.Drawing.Size(14, 24);
			this.cbSelfBuild.TabIndex = 2;
			// 
			// lblSelfBuild
			// 
			this.lblSelfBuild.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSelfBuild.Location = new System.Drawing.Point(22, 314);
			this.lblSelfBuild.Name = "lblSelfBuild";
			this.lblSelfBuild.Size = new System.Drawing.Size(66, 16);
			this.lblSelfBuild.TabIndex = 3;
			this.lblSelfBuild.Text = "Self Build";
			// 
			// cbPrivateSale
			// 
			this.cbPrivateSale.Location = new System.Drawing.Point(96, 292);
			this.cbPrivateSale.Name = "cbPrivateSale";
			this.cbPrivateSale.Size = new System.Drawing.Size(14, 24);
			this.cbPrivateSale.TabIndex = 4;
			// 
			// lblPrivateSale
			// 
			this.lblPrivateSale.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblPrivateSale.Location = new System.Drawing.Point(22, 294);
			this.lblPrivateSale.Name = "lblPrivateSale";
			this.lblPrivateSale.Size = new System.Drawing.Size(66, 16);
			this.lblPrivateSale.TabIndex = 5;
			this.lblPrivateSale.Text = "Private Sale";
			// 
			// yesNoPropertyMainResidence
			// 
			this.yesNoPropertyMainResidence.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoPropertyMainResidence.ControlText = "";
			this.yesNoPropertyMainResidence.Location = new System.Drawing.Point(672, 12);
			this.yesNoPropertyMainResidence.Name = "yesNoPropertyMainResidence";
			this.yesNoPropertyMainResidence.NoChecked = false;
			this.yesNoPropertyMainResidence.Size = new System.Drawing.Size(88, 24);
			this.yesNoPropertyMainResidence.TabIndex = 1000;
			this.yesNoPropertyMainResidence.YesChecked = false;
			// 
			// lblPropertyMainResidence
			// 
			this.lblPropertyMainResidence.BackColor = System.Drawing.SystemColors.Window;
			this.lblPropertyMainResidence.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblPropertyMainResidence.Location = new System.Drawing.Point(418, 8);
			this.lblPropertyMainResidence.Name = "lblPropertyMainResidence";
			this.lblPropertyMainResidence.Size = new System.Drawing.Size(232, 26);
			this.lblPropertyMainResidence.TabIndex = 1001;
			this.lblPropertyMainResidence.Text = "Will this property be the primary residence for all applicants?";
			// 
			// lblHeadingPropertyDescription
			// 
			this.lblHeadingPropertyDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadingPropertyDescription.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingPropertyDescription.Name = "lblHeadingPropertyDescription";
			this.lblHeadingPropertyDescription.Size = new System.Drawing.Size(326, 14);
			this.lblHeadingPropertyDescription.TabIndex = 630;
			this.lblHeadingPropertyDescription.Text = "PROPERTY DESCRIPTION - PROPERTY DESCRIPTION";
			// 
			// tbPropertyNumOutbuildings
			// 
			this.tbPropertyNumOutbuildings.Location = new System.Drawing.Point(728, 280);
			this.tbPropertyNumOutbuildings.MaxLength = 2;
			this.tbPropertyNumOutbuildings.Name = "tbPropertyNumOutbuildings";
			this.tbPropertyNumOutbuildings.Size = new System.Drawing.Size(32, 20);
			this.tbPropertyNumOutbuildings.TabIndex = 18;
			// 
			// lblPropertyNumOutbuildings
			// 
			this.lblPropertyNumOutbuildings.BackColor = System.Drawing.SystemColors.Window;
			this.lblPropertyNumOutbuildings.Location = new System.Drawing.Point(608, 282);
			this.lblPropertyNumOutbuildings.Name = "lblPropertyNumOutbuildings";
			this.lblPropertyNumOutbuildings.Size = new System.Drawing.Size(118, 16);
			this.lblPropertyNumOutbuildings.TabIndex = 629;
			this.lblPropertyNumOutbuildings.Text = "Outbuildings";
			// 
			// tbPropertyNumKitchens
			// 
			this.tbPropertyNumKitchens.Location = new System.Drawing.Point(728, 260);
			this.tbPropertyNumKitchens.MaxLength = 2;
			this.tbPropertyNumKitchens.Name = "tbPropertyNumKitchens";
			this.tbPropertyNumKitchens.Size = new System.Drawing.Size(32, 20);
			this.tbPropertyNumKitchens.TabIndex = 17;
			// 
			// lblPropertyNumKitchens
			// 
			this.lblPropertyNumKitchens.BackColor = System.Drawing.SystemColors.Window;
			this.lblPropertyNumKitchens.Location = new System.Drawing.Point(608, 262);
			this.lblPropertyNumKitchens.Name = "lblPropertyNumKitchens";
			this.lblPropertyNumKitchens.Size = new System.Drawing.Size(118, 16);
			this.lblPropertyNumKitchens.TabIndex = 627;
			this.lblPropertyNumKitchens.Text = "Kitchens";
			// 
			// tbPropertyNumBathrooms
			// 
			this.tbPropertyNumBathrooms.Location = new System.Drawing.Point(540, 280);
			this.tbPropertyNumBathrooms.MaxLength = 2;
			this.tbPropertyNumBathrooms.Name = "tbPropertyNumBathrooms";
			this.tbPropertyNumBathrooms.Size = new System.Drawing.Size(32, 20);
			this.tbPropertyNumBathrooms.TabIndex = 15;
			// 
			// lblPropertyNumBathrooms
			// 
			this.lblPropertyNumBathrooms.BackColor = System.Drawing.SystemColors.Window;
			this.lblPropertyNumBathrooms.Location = new System.Drawing.Point(420, 282);
			this.lblPropertyNumBathrooms.Name = "lblPropertyNumBathrooms";
			this.lblPropertyNumBathrooms.Size = new System.Drawing.Size(118, 16);
			this.lblPropertyNumBathrooms.TabIndex = 625;
			this.lblPropertyNumBathrooms.Text = "Bathrooms";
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
			this.lblPropertyNumLivingRooms.Location = new System.Drawing.Point(420, 242);
			this.lblPropertyNumLivingRooms.Name = "lblPropertyNumLivingRooms";
			this.lblPropertyNumLivingRooms.Size = new System.Drawing.Size(118, 16);
			this.lblPropertyNumLivingRooms.TabIndex = 621;
			this.lblPropertyNumLivingRooms.Text = "Living Rooms";
			// 
			// tbPropertyNumBedrooms
			// 
			this.tbPropertyNumBedrooms.Location = new System.Drawing.Point(540, 260);
			this.tbPropertyNumBedrooms.MaxLength = 2;
			this.tbPropertyNumBedrooms.Name = "tbPropertyNumBedrooms";
			this.tbPropertyNumBedrooms.Size = new System.Drawing.Size(32, 20);
			this.tbPropertyNumBedrooms.TabIndex = 14;
			// 
			// lblPropertyNumBedrooms
			// 
			this.lblPropertyNumBedrooms.BackColor = System.Drawing.SystemColors.Window;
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
			this.yesNoPropertyFormerMODOrHA.Location = new System.Drawing.Point(672, 194);
			this.yesNoPropertyFormerMODOrHA.Name = "yesNoPropertyFormerMODOrHA";
			this.yesNoPropertyFormerMODOrHA.NoChecked = false;
			this.yesNoPropertyFormerMODOrHA.Size = new System.Drawing.Size(88, 24);
			this.yesNoPropertyFormerMODOrHA.TabIndex = 12;
			this.yesNoPropertyFormerMODOrHA.YesChecked = false;
			// 
			// yesNoPropertyUseOnlyForResidential
			// 
			this.yesNoPropertyUseOnlyForResidential.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoPropertyUseOnlyForResidential.ControlText = "";
			this.yesNoPropertyUseOnlyForResidential.Location = new System.Drawing.Point(672, 150);
			this.yesNoPropertyUseOnlyForResidential.Name = "yesNoPropertyUseOnlyForResidential";
			this.yesNoPropertyUseOnlyForResidential.NoChecked = false;
			this.yesNoPropertyUseOnlyForResidential.Size = new System.Drawing.Size(88, 24);
			this.yesNoPropertyUseOnlyForResidential.TabIndex = 11;
			this.yesNoPropertyUseOnlyForResidential.YesChecked = false;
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
			this.lblPropertyType.Location = new System.Drawing.Point(22, 40);
			this.lblPropertyType.Name = "lblPropertyType";
			this.lblPropertyType.Size = new System.Drawing.Size(118, 16);
			this.lblPropertyType.TabIndex = 555;
			this.lblPropertyType.Text = "Type of Property";
			// 
			// lblPropertyUseOnlyForResidential
			// 
			this.lblPropertyUseOnlyForResidential.Location = new System.Drawing.Point(420, 142);
			this.lblPropertyUseOnlyForResidential.Name = "lblPropertyUseOnlyForResidential";
			this.lblPropertyUseOnlyForResidential.Size = new System.Drawing.Size(164, 40);
			this.lblPropertyUseOnlyForResidential.TabIndex = 615;
			this.lblPropertyUseOnlyForResidential.Text = "Will your customer or their dependants use the property wholly for residential pu" +
    "rposes?";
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
			this.Controls.Add(this.lblPropertyUseOnlyForResidential);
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
			this.Controls.Add(this.yesNoPropertyUseOnlyForResidential);
			this.Controls.Add(this.yesNoPropertyFormerMODOrHA);
			this.Controls.Add(this.lblPropertyNumBedrooms);
			this.Controls.Add(this.tbPropertyNumBedrooms);
			this.Controls.Add(this.lblPropertyNumLivingRooms);
			this.Controls.Add(this.tbPropertyNumLivingRooms);
			this.Controls.Add(this.lblPropertyNumToilets);
			this.Controls.Add(this.tbPropertyNumToilets);
			this.Controls.Add(this.lblPropertyNumBathrooms);
			this.Controls.Add(this.tbPropertyNumBathrooms);
			this.Controls.Add(this.lblPropertyNumKitchens);
			this.Controls.Add(this.tbPropertyNumKitchens);
			this.Controls.Add(this.lblPropertyNumOutbuildings);
			this.Controls.Add(this.tbPropertyNumOutbuildings);
			this.Controls.Add(this.lblHeadingPropertyDescription);
			this.Controls.Add(this.lblPropertyMainResidence);
			this.Controls.Add(this.yesNoPropertyMainResidence);
			this.Controls.Add(this.lblPrivateSale);
			this.Controls.Add(this.cbPrivateSale);
			this.Controls.Add(this.lblSelfBuild);
			this.Controls.Add(this.lblPropertyType);
			this.Controls.Add(this.lblPropertyDescription);
			this.Controls.Add(this.lblPropertyYearBuilt);
			this.Controls.Add(this.lblPropertyStructure);
			this.Controls.Add(this.lblPropertyRoof);
			this.Controls.Add(this.lblPropertyTotalLand);
			this.Controls.Add(this.lblPropertyParking);
			this.Name = "TabPropertyDescriptionUserControl";
			this.Size = new System.Drawing.Size(775, 300);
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
			this.Controls.SetChildIndex(this.lblSelfBuild, 0);
			this.Controls.SetChildIndex(this.cbPrivateSale, 0);
			this.Controls.SetChildIndex(this.lblPrivateSale, 0);
			this.Controls.SetChildIndex(this.yesNoPropertyMainResidence, 0);
			this.Controls.SetChildIndex(this.lblPropertyMainResidence, 0);
			this.Controls.SetChildIndex(this.lblHeadingPropertyDescription, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumOutbuildings, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumOutbuildings, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumKitchens, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumKitchens, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumBathrooms, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumBathrooms, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumToilets, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumToilets, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumLivingRooms, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumLivingRooms, 0);
			this.Controls.SetChildIndex(this.tbPropertyNumBedrooms, 0);
			this.Controls.SetChildIndex(this.lblPropertyNumBedrooms, 0);
			this.Controls.SetChildIndex(this.yesNoPropertyFormerMODOrHA, 0);
			this.Controls.SetChildIndex(this.yesNoPropertyUseOnlyForResidential, 0);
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
			this.Controls.SetChildIndex(this.lblPropertyUseOnlyForResidential, 0);
			this.Controls.SetChildIndex(this.lblPropertyFormerMODOrHA, 0);
			this.Controls.SetChildIndex(this.cbSelfBuild, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
