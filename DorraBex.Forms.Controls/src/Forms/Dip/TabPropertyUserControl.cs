/*
 * Lays out a property-description panel with lists for location, type, description, tenure and
 * structure, address and count text boxes, sale-trait tick boxes, and a postcode entry with an
 * address-search button. The constructor runs InitializeComponent, which creates each control,
 * sets its position, size, tab order and length limit, adds it, then moves it to the front. The
 * lists are not filled here, and the load-time override is empty.
 */
using System;
using System.Windows.Forms;

using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using System.Drawing;

namespace DorraBex.Forms.Controls.Forms.Dip
{
	public class TabPropertyUserControl : SubTabNamelessContainer
	{
		public Offline.Forms.Shared.YesNo yesNoRelativeOccupy;

		public ComboBox cmbPropertyIn;

		public Label lblLocationOfProperty;

		public Label lblRelativeOccupy;

		public Label label2;

		public BriterioButton btnValidatePropertyAddress;

		public Postcode postcodeProp;

		public CheckBox cbExLocalAuthority;

		public Label lblExLocalAuthority;

		public CheckBox cbSharedOwnership;

		public Label lblSharedOwnership;

		public CheckBox cbSelfBuild;

		public Label lblSelfBuild;

		public CheckBox cbPrivateSale;

		public Label lblPrivateSale;

		public Label label5;

		public Label lblPostcodeProp;

		public Label lblCountyProp;

		public TextBox tbCountyProp;

		public Label lblTownProp;

		public TextBox tbTownProp;

		public Label lblDistrictProp;

		public TextBox tbDistrictProp;

		public Label lblStreetProp;

		public TextBox tbStreetProp;

		public Label lblHouseNumberProp;

		public TextBox tbHouseNumberProp;

		public Label lblFlatFloorNumberProp;

		public TextBox tbFlatFloorNumberProp;

		public Label lblHouseNameProp;

		public TextBox tbHouseNameProp;

		public ComboBox cmbStructure;

		public Label lblStructure;

		public TextBox tbNumBedrooms;

		public Label lblNumBedrooms;

		public TextBox tbRemainingTerm;

		public Label lblRemainingTerm;

		public ComboBox cmbTenure;

		public Label lblTenure;

		public CheckBox cbOverAdjacent;

		public Label lblOverAdjacent;

		public TextBox tbNumStoreys;

		public Label lblNumStoreys;

		public ComboBox cmbPropertyDescription;

		public Label lblPropertyDescription;

		public ComboBox cmbPropertyType;

		public Label lblPropertyType;

		public Label lblHeadingPropertyDescription;

		public TabPropertyUserControl()
		{
			this.InitializeComponent();
		}

		protected override void OnLoadInitialisation()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The container is released only on a disposing call, and the base call runs in both
			// cases.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex(…, 0) moves its control to the front, so the heading label ends
		/// frontmost and all these controls come before any children the base class added. The
		/// storeys and remaining-term rows start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.yesNoRelativeOccupy = new DorraBex.Offline.Forms.Shared.YesNo();
			this.cmbPropertyIn = new System.Windows.Forms.ComboBox();
			this.lblLocationOfProperty = new System.Windows.Forms.Label();
			this.lblRelativeOccupy = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnValidatePropertyAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.postcodeProp = new DorraBex.Offline.Forms.Shared.Postcode();
			this.cbExLocalAuthority = new System.Windows.Forms.CheckBox();
			this.lblExLocalAuthority = new System.Windows.Forms.Label();
			this.cbSharedOwnership = new System.Windows.Forms.CheckBox();
			this.lblSharedOwnership = new System.Windows.Forms.Label();
			this.cbSelfBuild = new System.Windows.Forms.CheckBox();
			this.lblSelfBuild = new System.Windows.Forms.Label();
			this.cbPrivateSale = new System.Windows.Forms.CheckBox();
			this.lblPrivateSale = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblPostcodeProp = new System.Windows.Forms.Label();
			this.lblCountyProp = new System.Windows.Forms.Label();
			this.tbCountyProp = new System.Windows.Forms.TextBox();
			this.lblTownProp = new System.Windows.Forms.Label();
			this.tbTownProp = new System.Windows.Forms.TextBox();
			this.lblDistrictProp = new System.Windows.Forms.Label();
			this.tbDistrictProp = new System.Windows.Forms.TextBox();
			this.lblStreetProp = new System.Windows.Forms.Label();
			this.tbStreetProp = new System.Windows.Forms.TextBox();
			this.lblHouseNumberProp = new System.Windows.Forms.Label();
			this.tbHouseNumberProp = new System.Windows.Forms.TextBox();
			this.lblFlatFloorNumberProp = new System.Windows.Forms.Label();
			this.tbFlatFloorNumberProp = new System.Windows.Forms.TextBox();
			this.lblHouseNameProp = new System.Windows.Forms.Label();
			this.tbHouseNameProp = new System.Windows.Forms.TextBox();
			this.cmbStructure = new System.Windows.Forms.ComboBox();
			this.lblStructure = new System.Windows.Forms.Label();
			this.tbNumBedrooms = new System.Windows.Forms.TextBox();
			this.lblNumBedrooms = new System.Windows.Forms.Label();
			this.tbRemainingTerm = new System.Windows.Forms.TextBox();
			this.lblRemainingTerm = new System.Windows.Forms.Label();
			this.cmbTenure = new System.Windows.Forms.ComboBox();
			this.lblTenure = new System.Windows.Forms.Label();
			this.cbOverAdjacent = new System.Windows.Forms.CheckBox();
			this.lblOverAdjacent = new System.Windows.Forms.Label();
			this.tbNumStoreys = new System.Windows.Forms.TextBox();
			this.lblNumStoreys = new System.Windows.Forms.Label();
			this.cmbPropertyDescription = new System.Windows.Forms.ComboBox();
			this.lblPropertyDescription = new System.Windows.Forms.Label();
			this.cmbPropertyType = new System.Windows.Forms.ComboBox();
			this.lblPropertyType = new System.Windows.Forms.Label();
			this.lblHeadingPropertyDescription = new System.Windows.Forms.Label();
			this.yesNoRelativeOccupy.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoRelativeOccupy.ControlText = "";
			this.yesNoRelativeOccupy.Location = new System.Drawing.Point(410, 302);
			this.yesNoRelativeOccupy.Name = "yesNoRelativeOccupy";
			this.yesNoRelativeOccupy.NoChecked = false;
			this.yesNoRelativeOccupy.Size = new System.Drawing.Size(96, 24);
			this.yesNoRelativeOccupy.TabIndex = 1013;
			this.yesNoRelativeOccupy.YesChecked = false;
			this.cmbPropertyIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPropertyIn.Location = new System.Drawing.Point(150, 42);
			this.cmbPropertyIn.Name = "cmbPropertyIn";
			this.cmbPropertyIn.Size = new System.Drawing.Size(226, 21);
			this.cmbPropertyIn.TabIndex = 1005;
			this.lblLocationOfProperty.Location = new System.Drawing.Point(24, 44);
			this.lblLocationOfProperty.Name = "lblLocationOfProperty";
			this.lblLocationOfProperty.Size = new System.Drawing.Size(116, 16);
			this.lblLocationOfProperty.TabIndex = 1006;
			this.lblLocationOfProperty.Text = "Property Location";
			this.lblRelativeOccupy.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblRelativeOccupy.Location = new System.Drawing.Point(284, 284);
			this.lblRelativeOccupy.Name = "lblRelativeOccupy";
			this.lblRelativeOccupy.Size = new System.Drawing.Size(125, 57);
			this.lblRelativeOccupy.TabIndex = 1004;
			this.lblRelativeOccupy.Text = "Is the applicant or a related person to reside in this property during the mortgage term?";
			this.label2.Location = new System.Drawing.Point(456, 272);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(190, 28);
			this.label2.TabIndex = 589;
			this.label2.Text = "You must be connected to the internet to use this facility";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.btnValidatePropertyAddress.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
			this.btnValidatePropertyAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnValidatePropertyAddress.ForeColor = System.Drawing.Color.White;
			this.btnValidatePropertyAddress.Location = new System.Drawing.Point(652, 274);
			this.btnValidatePropertyAddress.Name = "btnValidatePropertyAddress";
			this.btnValidatePropertyAddress.Size = new System.Drawing.Size(107, 20);
			this.btnValidatePropertyAddress.TabIndex = 588;
			this.btnValidatePropertyAddress.Text = "Address Search";
			this.btnValidatePropertyAddress.UseVisualStyleBackColor = false;
			this.postcodeProp.BackColor = System.Drawing.Color.Transparent;
			this.postcodeProp.ControlText = "";
			this.postcodeProp.Location = new System.Drawing.Point(568, 244);
			this.postcodeProp.Name = "postcodeProp";
			this.postcodeProp.ReadOnly = false;
			this.postcodeProp.Size = new System.Drawing.Size(192, 20);
			this.postcodeProp.TabIndex = 16;
			this.cbExLocalAuthority.Location = new System.Drawing.Point(246, 282);
			this.cbExLocalAuthority.Name = "cbExLocalAuthority";
			this.cbExLocalAuthority.Size = new System.Drawing.Size(14, 24);
			this.cbExLocalAuthority.TabIndex = 21;
			this.lblExLocalAuthority.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblExLocalAuthority.Location = new System.Drawing.Point(148, 286);
			this.lblExLocalAuthority.Name = "lblExLocalAuthority";
			this.lblExLocalAuthority.Size = new System.Drawing.Size(98, 16);
			this.lblExLocalAuthority.TabIndex = 586;
			this.lblExLocalAuthority.Text = "Ex Local Authority";
			this.cbSharedOwnership.Location = new System.Drawing.Point(246, 302);
			this.cbSharedOwnership.Name = "cbSharedOwnership";
			this.cbSharedOwnership.Size = new System.Drawing.Size(14, 24);
			this.cbSharedOwnership.TabIndex = 20;
			this.lblSharedOwnership.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSharedOwnership.Location = new System.Drawing.Point(148, 306);
			this.lblSharedOwnership.Name = "lblSharedOwnership";
			this.lblSharedOwnership.Size = new System.Drawing.Size(98, 16);
			this.lblSharedOwnership.TabIndex = 584;
			this.lblSharedOwnership.Text = "Shared Ownership";
			this.cbSelfBuild.Location = new System.Drawing.Point(96, 302);
			this.cbSelfBuild.Name = "cbSelfBuild";
			this.cbSelfBuild.Size = new System.Drawing.Size(14, 24);
			this.cbSelfBuild.TabIndex = 18;
			this.lblSelfBuild.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSelfBuild.Location = new System.Drawing.Point(22, 306);
			this.lblSelfBuild.Name = "lblSelfBuild";
			this.lblSelfBuild.Size = new System.Drawing.Size(66, 16);
			this.lblSelfBuild.TabIndex = 580;
			this.lblSelfBuild.Text = "Self Build";
			this.cbPrivateSale.Location = new System.Drawing.Point(96, 282);
			this.cbPrivateSale.Name = "cbPrivateSale";
			this.cbPrivateSale.Size = new System.Drawing.Size(14, 24);
			this.cbPrivateSale.TabIndex = 17;
			this.lblPrivateSale.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblPrivateSale.Location = new System.Drawing.Point(22, 286);
			this.lblPrivateSale.Name = "lblPrivateSale";
			this.lblPrivateSale.Size = new System.Drawing.Size(66, 16);
			this.lblPrivateSale.TabIndex = 578;
			this.lblPrivateSale.Text = "Private Sale";
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label5.Location = new System.Drawing.Point(572, 94);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 16);
			this.label5.TabIndex = 577;
			this.label5.Text = "Only complete this box if property is a flat";
			this.lblPostcodeProp.Location = new System.Drawing.Point(420, 246);
			this.lblPostcodeProp.Name = "lblPostcodeProp";
			this.lblPostcodeProp.Size = new System.Drawing.Size(88, 16);
			this.lblPostcodeProp.TabIndex = 576;
			this.lblPostcodeProp.Text = "Postcode";
			this.lblCountyProp.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblCountyProp.Location = new System.Drawing.Point(420, 220);
			this.lblCountyProp.Name = "lblCountyProp";
			this.lblCountyProp.Size = new System.Drawing.Size(88, 16);
			this.lblCountyProp.TabIndex = 575;
			this.lblCountyProp.Text = "County";
			this.tbCountyProp.Location = new System.Drawing.Point(568, 218);
			this.tbCountyProp.MaxLength = 32;
			this.tbCountyProp.Name = "tbCountyProp";
			this.tbCountyProp.Size = new System.Drawing.Size(192, 20);
			this.tbCountyProp.TabIndex = 15;
			this.lblTownProp.Location = new System.Drawing.Point(420, 194);
			this.lblTownProp.Name = "lblTownProp";
			this.lblTownProp.Size = new System.Drawing.Size(88, 16);
			this.lblTownProp.TabIndex = 574;
			this.lblTownProp.Text = "Town";
			this.tbTownProp.Location = new System.Drawing.Point(568, 192);
			this.tbTownProp.MaxLength = 32;
			this.tbTownProp.Name = "tbTownProp";
			this.tbTownProp.Size = new System.Drawing.Size(192, 20);
			this.tbTownProp.TabIndex = 14;
			this.lblDistrictProp.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblDistrictProp.Location = new System.Drawing.Point(420, 168);
			this.lblDistrictProp.Name = "lblDistrictProp";
			this.lblDistrictProp.Size = new System.Drawing.Size(88, 16);
			this.lblDistrictProp.TabIndex = 573;
			this.lblDistrictProp.Text = "District";
			this.tbDistrictProp.Location = new System.Drawing.Point(568, 166);
			this.tbDistrictProp.MaxLength = 32;
			this.tbDistrictProp.Name = "tbDistrictProp";
			this.tbDistrictProp.Size = new System.Drawing.Size(192, 20);
			this.tbDistrictProp.TabIndex = 13;
			this.lblStreetProp.Location = new System.Drawing.Point(420, 144);
			this.lblStreetProp.Name = "lblStreetProp";
			this.lblStreetProp.Size = new System.Drawing.Size(88, 16);
			this.lblStreetProp.TabIndex = 572;
			this.lblStreetProp.Text = "Street";
			this.tbStreetProp.Location = new System.Drawing.Point(568, 142);
			this.tbStreetProp.MaxLength = 32;
			this.tbStreetProp.Name = "tbStreetProp";
			this.tbStreetProp.Size = new System.Drawing.Size(192, 20);
			this.tbStreetProp.TabIndex = 12;
			this.lblHouseNumberProp.Location = new System.Drawing.Point(420, 118);
			this.lblHouseNumberProp.Name = "lblHouseNumberProp";
			this.lblHouseNumberProp.Size = new System.Drawing.Size(88, 16);
			this.lblHouseNumberProp.TabIndex = 571;
			this.lblHouseNumberProp.Text = "House Number";
			this.tbHouseNumberProp.Location = new System.Drawing.Point(568, 116);
			this.tbHouseNumberProp.MaxLength = 6;
			this.tbHouseNumberProp.Name = "tbHouseNumberProp";
			this.tbHouseNumberProp.Size = new System.Drawing.Size(192, 20);
			this.tbHouseNumberProp.TabIndex = 11;
			this.lblFlatFloorNumberProp.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFlatFloorNumberProp.Location = new System.Drawing.Point(420, 76);
			this.lblFlatFloorNumberProp.Name = "lblFlatFloorNumberProp";
			this.lblFlatFloorNumberProp.Size = new System.Drawing.Size(102, 16);
			this.lblFlatFloorNumberProp.TabIndex = 570;
			this.lblFlatFloorNumberProp.Text = "Flat/Floor Number";
			this.tbFlatFloorNumberProp.Location = new System.Drawing.Point(568, 72);
			this.tbFlatFloorNumberProp.MaxLength = 12;
			this.tbFlatFloorNumberProp.Name = "tbFlatFloorNumberProp";
			this.tbFlatFloorNumberProp.Size = new System.Drawing.Size(192, 20);
			this.tbFlatFloorNumberProp.TabIndex = 10;
			this.lblHouseNameProp.Location = new System.Drawing.Point(420, 48);
			this.lblHouseNameProp.Name = "lblHouseNameProp";
			this.lblHouseNameProp.Size = new System.Drawing.Size(80, 16);
			this.lblHouseNameProp.TabIndex = 569;
			this.lblHouseNameProp.Text = "House Name";
			this.tbHouseNameProp.Location = new System.Drawing.Point(568, 46);
			this.tbHouseNameProp.MaxLength = 32;
			this.tbHouseNameProp.Name = "tbHouseNameProp";
			this.tbHouseNameProp.Size = new System.Drawing.Size(192, 20);
			this.tbHouseNameProp.TabIndex = 9;
			this.cmbStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStructure.Location = new System.Drawing.Point(150, 256);
			this.cmbStructure.Name = "cmbStructure";
			this.cmbStructure.Size = new System.Drawing.Size(226, 21);
			this.cmbStructure.TabIndex = 8;
			this.lblStructure.Location = new System.Drawing.Point(22, 258);
			this.lblStructure.Name = "lblStructure";
			this.lblStructure.Size = new System.Drawing.Size(118, 16);
			this.lblStructure.TabIndex = 559;
			this.lblStructure.Text = "Structure";
			this.tbNumBedrooms.Location = new System.Drawing.Point(150, 230);
			this.tbNumBedrooms.MaxLength = 2;
			this.tbNumBedrooms.Name = "tbNumBedrooms";
			this.tbNumBedrooms.Size = new System.Drawing.Size(226, 20);
			this.tbNumBedrooms.TabIndex = 7;
			this.lblNumBedrooms.Location = new System.Drawing.Point(22, 232);
			this.lblNumBedrooms.Name = "lblNumBedrooms";
			this.lblNumBedrooms.Size = new System.Drawing.Size(118, 16);
			this.lblNumBedrooms.TabIndex = 557;
			this.lblNumBedrooms.Text = "Number of Bedrooms";
			this.tbRemainingTerm.Location = new System.Drawing.Point(150, 204);
			this.tbRemainingTerm.MaxLength = 3;
			this.tbRemainingTerm.Name = "tbRemainingTerm";
			this.tbRemainingTerm.Size = new System.Drawing.Size(226, 20);
			this.tbRemainingTerm.TabIndex = 6;
			this.tbRemainingTerm.Visible = false;
			this.lblRemainingTerm.Location = new System.Drawing.Point(22, 204);
			this.lblRemainingTerm.Name = "lblRemainingTerm";
			this.lblRemainingTerm.Size = new System.Drawing.Size(118, 16);
			this.lblRemainingTerm.TabIndex = 555;
			this.lblRemainingTerm.Text = "Remaining Term";
			this.lblRemainingTerm.Visible = false;
			this.cmbTenure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTenure.Location = new System.Drawing.Point(150, 176);
			this.cmbTenure.Name = "cmbTenure";
			this.cmbTenure.Size = new System.Drawing.Size(226, 21);
			this.cmbTenure.TabIndex = 5;
			this.lblTenure.Location = new System.Drawing.Point(22, 178);
			this.lblTenure.Name = "lblTenure";
			this.lblTenure.Size = new System.Drawing.Size(118, 16);
			this.lblTenure.TabIndex = 553;
			this.lblTenure.Text = "Please indicate tenure";
			this.cbOverAdjacent.Location = new System.Drawing.Point(360, 152);
			this.cbOverAdjacent.Name = "cbOverAdjacent";
			this.cbOverAdjacent.Size = new System.Drawing.Size(14, 24);
			this.cbOverAdjacent.TabIndex = 4;
			this.lblOverAdjacent.AutoSize = true;
			this.lblOverAdjacent.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOverAdjacent.Location = new System.Drawing.Point(22, 156);
			this.lblOverAdjacent.Name = "lblOverAdjacent";
			this.lblOverAdjacent.Size = new System.Drawing.Size(297, 13);
			this.lblOverAdjacent.TabIndex = 551;
			this.lblOverAdjacent.Text = "Is the property over or adjacent to retail or business premises?";
			this.tbNumStoreys.Location = new System.Drawing.Point(150, 126);
			this.tbNumStoreys.MaxLength = 2;
			this.tbNumStoreys.Name = "tbNumStoreys";
			this.tbNumStoreys.Size = new System.Drawing.Size(226, 20);
			this.tbNumStoreys.TabIndex = 3;
			this.tbNumStoreys.Visible = false;
			this.lblNumStoreys.Location = new System.Drawing.Point(22, 124);
			this.lblNumStoreys.Name = "lblNumStoreys";
			this.lblNumStoreys.Size = new System.Drawing.Size(108, 26);
			this.lblNumStoreys.TabIndex = 549;
			this.lblNumStoreys.Text = "How many storeys / levels?";
			this.lblNumStoreys.Visible = false;
			this.cmbPropertyDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPropertyDescription.Location = new System.Drawing.Point(150, 98);
			this.cmbPropertyDescription.Name = "cmbPropertyDescription";
			this.cmbPropertyDescription.Size = new System.Drawing.Size(226, 21);
			this.cmbPropertyDescription.TabIndex = 2;
			this.lblPropertyDescription.Location = new System.Drawing.Point(22, 102);
			this.lblPropertyDescription.Name = "lblPropertyDescription";
			this.lblPropertyDescription.Size = new System.Drawing.Size(112, 16);
			this.lblPropertyDescription.TabIndex = 547;
			this.lblPropertyDescription.Text = "Property Description";
			this.cmbPropertyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPropertyType.Location = new System.Drawing.Point(150, 70);
			this.cmbPropertyType.Name = "cmbPropertyType";
			this.cmbPropertyType.Size = new System.Drawing.Size(226, 21);
			this.cmbPropertyType.TabIndex = 1;
			this.lblPropertyType.Location = new System.Drawing.Point(22, 72);
			this.lblPropertyType.Name = "lblPropertyType";
			this.lblPropertyType.Size = new System.Drawing.Size(100, 16);
			this.lblPropertyType.TabIndex = 545;
			this.lblPropertyType.Text = "Type of Property";
			this.lblHeadingPropertyDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblHeadingPropertyDescription.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingPropertyDescription.Name = "lblHeadingPropertyDescription";
			this.lblHeadingPropertyDescription.Size = new System.Drawing.Size(738, 16);
			this.lblHeadingPropertyDescription.TabIndex = 544;
			this.lblHeadingPropertyDescription.Text = "PROPERTY DESCRIPTION";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			base.Controls.Add(this.yesNoRelativeOccupy);
			base.Controls.Add(this.cmbPropertyIn);
			base.Controls.Add(this.lblLocationOfProperty);
			base.Controls.Add(this.lblRelativeOccupy);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.btnValidatePropertyAddress);
			base.Controls.Add(this.postcodeProp);
			base.Controls.Add(this.cbExLocalAuthority);
			base.Controls.Add(this.lblExLocalAuthority);
			base.Controls.Add(this.cbSharedOwnership);
			base.Controls.Add(this.lblSharedOwnership);
			base.Controls.Add(this.cbSelfBuild);
			base.Controls.Add(this.lblSelfBuild);
			base.Controls.Add(this.cbPrivateSale);
			base.Controls.Add(this.lblPrivateSale);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.lblPostcodeProp);
			base.Controls.Add(this.lblCountyProp);
			base.Controls.Add(this.tbCountyProp);
			base.Controls.Add(this.lblTownProp);
			base.Controls.Add(this.tbTownProp);
			base.Controls.Add(this.lblDistrictProp);
			base.Controls.Add(this.tbDistrictProp);
			base.Controls.Add(this.lblStreetProp);
			base.Controls.Add(this.tbStreetProp);
			base.Controls.Add(this.lblHouseNumberProp);
			base.Controls.Add(this.tbHouseNumberProp);
			base.Controls.Add(this.lblFlatFloorNumberProp);
			base.Controls.Add(this.tbFlatFloorNumberProp);
			base.Controls.Add(this.lblHouseNameProp);
			base.Controls.Add(this.tbHouseNameProp);
			base.Controls.Add(this.cmbStructure);
			base.Controls.Add(this.lblStructure);
			base.Controls.Add(this.tbNumBedrooms);
			base.Controls.Add(this.lblNumBedrooms);
			base.Controls.Add(this.tbRemainingTerm);
			base.Controls.Add(this.lblRemainingTerm);
			base.Controls.Add(this.cmbTenure);
			base.Controls.Add(this.lblTenure);
			base.Controls.Add(this.cbOverAdjacent);
			base.Controls.Add(this.lblOverAdjacent);
			base.Controls.Add(this.tbNumStoreys);
			base.Controls.Add(this.lblNumStoreys);
			base.Controls.Add(this.cmbPropertyDescription);
			base.Controls.Add(this.lblPropertyDescription);
			base.Controls.Add(this.cmbPropertyType);
			base.Controls.Add(this.lblPropertyType);
			base.Controls.Add(this.lblHeadingPropertyDescription);
			base.Name = "TabPropertyUserControl";
			base.Size = new System.Drawing.Size(775, 300);
			base.SubTitle = "";
			base.Title = "";
			base.Controls.SetChildIndex(this.yesNoRelativeOccupy, 0);
			base.Controls.SetChildIndex(this.cmbPropertyIn, 0);
			base.Controls.SetChildIndex(this.lblLocationOfProperty, 0);
			base.Controls.SetChildIndex(this.lblRelativeOccupy, 0);
			base.Controls.SetChildIndex(this.label2, 0);
			base.Controls.SetChildIndex(this.btnValidatePropertyAddress, 0);
			base.Controls.SetChildIndex(this.postcodeProp, 0);
			base.Controls.SetChildIndex(this.cbExLocalAuthority, 0);
			base.Controls.SetChildIndex(this.lblExLocalAuthority, 0);
			base.Controls.SetChildIndex(this.cbSharedOwnership, 0);
			base.Controls.SetChildIndex(this.lblSharedOwnership, 0);
			base.Controls.SetChildIndex(this.cbSelfBuild, 0);
			base.Controls.SetChildIndex(this.lblSelfBuild, 0);
			base.Controls.SetChildIndex(this.cbPrivateSale, 0);
			base.Controls.SetChildIndex(this.lblPrivateSale, 0);
			base.Controls.SetChildIndex(this.label5, 0);
			base.Controls.SetChildIndex(this.lblPostcodeProp, 0);
			base.Controls.SetChildIndex(this.lblCountyProp, 0);
			base.Controls.SetChildIndex(this.tbCountyProp, 0);
			base.Controls.SetChildIndex(this.lblTownProp, 0);
			base.Controls.SetChildIndex(this.tbTownProp, 0);
			base.Controls.SetChildIndex(this.lblDistrictProp, 0);
			base.Controls.SetChildIndex(this.tbDistrictProp, 0);
			base.Controls.SetChildIndex(this.lblStreetProp, 0);
			base.Controls.SetChildIndex(this.tbStreetProp, 0);
			base.Controls.SetChildIndex(this.lblHouseNumberProp, 0);
			base.Controls.SetChildIndex(this.tbHouseNumberProp, 0);
			base.Controls.SetChildIndex(this.lblFlatFloorNumberProp, 0);
			base.Controls.SetChildIndex(this.tbFlatFloorNumberProp, 0);
			base.Controls.SetChildIndex(this.lblHouseNameProp, 0);
			base.Controls.SetChildIndex(this.tbHouseNameProp, 0);
			base.Controls.SetChildIndex(this.cmbStructure, 0);
			base.Controls.SetChildIndex(this.lblStructure, 0);
			base.Controls.SetChildIndex(this.tbNumBedrooms, 0);
			base.Controls.SetChildIndex(this.lblNumBedrooms, 0);
			base.Controls.SetChildIndex(this.tbRemainingTerm, 0);
			base.Controls.SetChildIndex(this.lblRemainingTerm, 0);
			base.Controls.SetChildIndex(this.cmbTenure, 0);
			base.Controls.SetChildIndex(this.lblTenure, 0);
			base.Controls.SetChildIndex(this.cbOverAdjacent, 0);
			base.Controls.SetChildIndex(this.lblOverAdjacent, 0);
			base.Controls.SetChildIndex(this.tbNumStoreys, 0);
			base.Controls.SetChildIndex(this.lblNumStoreys, 0);
			base.Controls.SetChildIndex(this.cmbPropertyDescription, 0);
			base.Controls.SetChildIndex(this.lblPropertyDescription, 0);
			base.Controls.SetChildIndex(this.cmbPropertyType, 0);
			base.Controls.SetChildIndex(this.lblPropertyType, 0);
			base.Controls.SetChildIndex(this.lblHeadingPropertyDescription, 0);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
