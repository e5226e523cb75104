/*
 * Lays out one applicant's personal-details form and exposes its controls as fields. The code here
 * wires no events and holds no data logic, so filling, reading and toggling the controls is left
 * to the code holding those fields. The constructor runs InitializeComponent, which creates each
 * control and sets its position, size, tab order and starting state. It nests the address boxes
 * and postcode control inside the guarantor panel. The age box, the address search button and its
 * note start hidden, and Delete Applicant starts disabled.
 */
using DorraBex.Framework.Extensions;
using DorraBex.Offline.Forms.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Utilities;
using System.Collections.Generic;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    /// <summary>
    /// Personal-details sub-tab for one applicant: title, names, date of birth, a read-only age
    /// box, the guarantor question and a guarantor address panel.
    /// </summary>
    public class TabPersonalUserControl : SubTabNamelessContainer
    {
        #region Designer Variables

        /// <summary>
        /// Designer-created fields are public so the owning form can read and bind them directly.
        /// </summary>
        public DateFields dteDOB;
        public Label lblDOB;
        /// <summary>
        /// MaxLength limits only what the user types (15 here, 20 for surname); text assigned from
        /// code is not cut.
        /// </summary>
        public TextBox txtForename;
        public Label lblForename;
        public TextBox txtSurname;
        public Label lblSurname;
        public Label lblTitle;
        /// <summary>
        /// DropDownList style allows only the listed titles, with nothing selected at first.
        /// </summary>
        public ComboBox cboTitle;
        public BriterioButton btnAddApplicant;
        public BriterioButton btnDeleteApplicant;
        /// <summary>
        /// Starts with neither YesChecked nor NoChecked set.
        /// </summary>
        public YesNo ynApplicantIsGuarantor;
        public Label lblApplicantIsGuarantor;
        /// <summary>
        /// The address boxes and postcode1 are children of this panel, not of this control's own
        /// Controls collection.
        /// </summary>
        public Panel pnlGuarantorAddress;
        public Postcode postcode1;
        protected Label lblFlatText;
        protected Label lblPostcode;
        protected Label lblCounty;
        public TextBox tbCounty;
        protected Label lblTown;
        public TextBox tbTown;
        protected Label lblDistrict;
        public TextBox tbDistrict;
        protected Label lblStreet;
        public TextBox tbStreet;
        protected Label lblHouseNumber;
        public TextBox tbHouseNumber;
        protected Label lblFlatFloorNumber;
        public TextBox tbFlatFloorNumber;
        protected Label lblHouseName;
        public TextBox tbHouseName;
        public BriterioButton btnValidateHomeAddress;
        public Label lblAddressSearchNote;
        public Label lblTooManyGuarantors;
        /// <summary>
        /// Read-only, hidden and left out of tab order, while lblAge stays visible.
        /// </summary>
        public TextBox txtAge;
        public Label lblAge;
        public Label lblHeadingPERSONAL;
        #endregion

        public TabPersonalUserControl()
        {
            // Every control field stays null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Nothing extra is done at load.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Disposes the designer component container only when disposing is true and it exists,
        /// then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control is added to this control's collection and then moved to child index 0 in
        /// turn, so the last one moved ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAge = new System.Windows.Forms.TextBox();
            this.lblAge = new System.Windows.Forms.Label();
            this.lblAddressSearchNote = new System.Windows.Forms.Label();
            this.btnValidateHomeAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.pnlGuarantorAddress = new System.Windows.Forms.Panel();
            this.lblFlatText = new System.Windows.Forms.Label();
            this.lblPostcode = new System.Windows.Forms.Label();
            this.lblCounty = new System.Windows.Forms.Label();
            this.tbCounty = new System.Windows.Forms.TextBox();
            this.lblTown = new System.Windows.Forms.Label();
            this.tbTown = new System.Windows.Forms.TextBox();
            this.lblDistrict = new System.Windows.Forms.Label();
            this.tbDistrict = new System.Windows.Forms.TextBox();
            this.lblStreet = new System.Windows.Forms.Label();
            this.tbStreet = new System.Windows.Forms.TextBox();
            this.lblHouseNumber = new System.Windows.Forms.Label();
            this.tbHouseNumber = new System.Windows.Forms.TextBox();
            this.lblFlatFloorNumber = new System.Windows.Forms.Label();
            this.tbFlatFloorNumber = new System.Windows.Forms.TextBox();
            this.lblHouseName = new System.Windows.Forms.Label();
            this.tbHouseName = new System.Windows.Forms.TextBox();
            this.postcode1 = new DorraBex.Offline.Forms.Shared.Postcode();
            this.ynApplicantIsGuarantor = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblApplicantIsGuarantor = new System.Windows.Forms.Label();
            this.btnDeleteApplicant = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnAddApplicant = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.lblHeadingPERSONAL = new System.Windows.Forms.Label();
            this.dteDOB = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDOB = new System.Windows.Forms.Label();
            this.txtForename = new System.Windows.Forms.TextBox();
            this.lblForename = new System.Windows.Forms.Label();
            this.txtSurname = new System.Windows.Forms.TextBox();
            this.lblSurname = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cboTitle = new System.Windows.Forms.ComboBox();
            this.lblTooManyGuarantors = new System.Windows.Forms.Label();
            this.pnlGuarantorAddress.SuspendLayout();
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
            // txtAge
            // 
            this.txtAge.Location = new System.Drawing.Point(184, 234);
            this.txtAge.MaxLength = 20;
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = true;
            this.txtAge.Size = new System.Drawing.Size(56, 20);
            this.txtAge.TabIndex = 1000;
            this.txtAge.TabStop = false;
            this.txtAge.Visible = false;
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.BackColor = System.Drawing.SystemColors.Window;
            this.lblAge.Location = new System.Drawing.Point(44, 236);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(26, 13);
            this.lblAge.TabIndex = 593;
            this.lblAge.Text = "Age";
            // 
            // lblAddressSearchNote
            // 
            this.lblAddressSearchNote.Location = new System.Drawing.Point(460, 278);
            this.lblAddressSearchNote.Name = "lblAddressSearchNote";
            this.lblAddressSearchNote.Size = new System.Drawing.Size(190, 28);
            this.lblAddressSearchNote.TabIndex = 640;
            this.lblAddressSearchNote.Text = "You must be connected to the internet to use this facility";
            this.lblAddressSearchNote.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAddressSearchNote.Visible = false;
            // 
            // btnValidateHomeAddress
            // 
            this.btnValidateHomeAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnValidateHomeAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidateHomeAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidateHomeAddress.Location = new System.Drawing.Point(654, 278);
            this.btnValidateHomeAddress.Name = "btnValidateHomeAddress";
            this.btnValidateHomeAddress.Size = new System.Drawing.Size(104, 20);
            this.btnValidateHomeAddress.TabIndex = 639;
            this.btnValidateHomeAddress.Text = "Address Search";
            this.btnValidateHomeAddress.UseVisualStyleBackColor = false;
            this.btnValidateHomeAddress.Visible = false;
            // 
            // pnlGuarantorAddress
            // 
            this.pnlGuarantorAddress.Controls.Add(this.lblFlatText);
            this.pnlGuarantorAddress.Controls.Add(this.lblPostcode);
            this.pnlGuarantorAddress.Controls.Add(this.lblCounty);
            this.pnlGuarantorAddress.Controls.Add(this.tbCounty);
            this.pnlGuarantorAddress.Controls.Add(this.lblTown);
            this.pnlGuarantorAddress.Controls.Add(this.tbTown);
            this.pnlGuarantorAddress.Controls.Add(this.lblDistrict);
            this.pnlGuarantorAddress.Controls.Add(this.tbDistrict);
            this.pnlGuarantorAddress.Controls.Add(this.lblStreet);
            this.pnlGuarantorAddress.Controls.Add(this.tbStreet);
            this.pnlGuarantorAddress.Controls.Add(this.lblHouseNumber);
            this.pnlGuarantorAddress.Controls.Add(this.tbHouseNumber);
            this.pnlGuarantorAddress.Controls.Add(this.lblFlatFloorNumber);
            this.pnlGuarantorAddress.Controls.Add(this.tbFlatFloorNumber);
            this.pnlGuarantorAddress.Controls.Add(this.lblHouseName);
            this.pnlGuarantorAddress.Controls.Add(this.tbHouseName);
            this.pnlGuarantorAddress.Controls.Add(this.postcode1);
            this.pnlGuarantorAddress.Location = new System.Drawing.Point(426, 54);
            this.pnlGuarantorAddress.Name = "pnlGuarantorAddress";
            this.pnlGuarantorAddress.Size = new System.Drawing.Size(358, 222);
            this.pnlGuarantorAddress.TabIndex = 623;
            // 
            // lblFlatText
            // 
            this.lblFlatText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlatText.Location = new System.Drawing.Point(118, 46);
            this.lblFlatText.Name = "lblFlatText";
            this.lblFlatText.Size = new System.Drawing.Size(194, 16);
            this.lblFlatText.TabIndex = 127;
            this.lblFlatText.Text = "Only complete this box if property is a flat";
            // 
            // lblPostcode
            // 
            this.lblPostcode.Location = new System.Drawing.Point(-2, 186);
            this.lblPostcode.Name = "lblPostcode";
            this.lblPostcode.Size = new System.Drawing.Size(88, 16);
            this.lblPostcode.TabIndex = 126;
            this.lblPostcode.Text = "Postcode";
            // 
            // lblCounty
            // 
            this.lblCounty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCounty.Location = new System.Drawing.Point(-2, 162);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(88, 16);
            this.lblCounty.TabIndex = 125;
            this.lblCounty.Text = "County";
            // 
            // tbCounty
            // 
            this.tbCounty.Location = new System.Drawing.Point(118, 162);
            this.tbCounty.MaxLength = 32;
            this.tbCounty.Name = "tbCounty";
            this.tbCounty.Size = new System.Drawing.Size(192, 20);
            this.tbCounty.TabIndex = 117;
            // 
            // lblTown
            // 
            this.lblTown.Location = new System.Drawing.Point(-2, 140);
            this.lblTown.Name = "lblTown";
            this.lblTown.Size = new System.Drawing.Size(88, 16);
            this.lblTown.TabIndex = 124;
            this.lblTown.Text = "Town";
            // 
            // tbTown
            // 
            this.tbTown.Location = new System.Drawing.Point(118, 138);
            this.tbTown.MaxLength = 32;
            this.tbTown.Name = "tbTown";
            this.tbTown.Size = new System.Drawing.Size(192, 20);
            this.tbTown.TabIndex = 116;
            // 
            // lblDistrict
            // 
            this.lblDistrict.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDistrict.Location = new System.Drawing.Point(-2, 116);
            this.lblDistrict.Name = "lblDistrict";
            this.lblDistrict.Size = new System.Drawing.Size(88, 16);
            this.lblDistrict.TabIndex = 123;
            this.lblDistrict.Text = "District";
            // 
            // tbDistrict
            // 
            this.tbDistrict.Location = new System.Drawing.Point(118, 114);
            this.tbDistrict.MaxLength = 32;
            this.tbDistrict.Name = "tbDistrict";
            this.tbDistrict.Size = new System.Drawing.Size(192, 20);
            this.tbDistrict.TabIndex = 115;
            // 
            // lblStreet
            // 
            this.lblStreet.Location = new System.Drawing.Point(-2, 92);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(88, 16);
            this.lblStreet.TabIndex = 122;
            this.lblStreet.Text = "Street";
            // 
            // tbStreet
            // 
            this.tbStreet.Location = new System.Drawing.Point(118, 90);
            this.tbStreet.MaxLength = 32;
            this.tbStreet.Name = "tbStreet";
            this.tbStreet.Size = new System.Drawing.Size(192, 20);
            this.tbStreet.TabIndex = 114;
            // 
            // lblHouseNumber
            // 
            this.lblHouseNumber.Location = new System.Drawing.Point(-2, 68);
            this.lblHouseNumber.Name = "lblHouseNumber";
            this.lblHouseNumber.Size = new System.Drawing.Size(88, 16);
            this.lblHouseNumber.TabIndex = 121;
            this.lblHouseNumber.Text = "House Number";
            // 
            // tbHouseNumber
            // 
            this.tbHouseNumber.Location = new System.Drawing.Point(118, 66);
            this.tbHouseNumber.MaxLength = 6;
            this.tbHouseNumber.Name = "tbHouseNumber";
            this.tbHouseNumber.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumber.TabIndex = 113;
            // 
            // lblFlatFloorNumber
            // 
            this.lblFlatFloorNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFlatFloorNumber.Location = new System.Drawing.Point(-2, 26);
            this.lblFlatFloorNumber.Name = "lblFlatFloorNumber";
            this.lblFlatFloorNumber.Size = new System.Drawing.Size(96, 32);
            this.lblFlatFloorNumber.TabIndex = 120;
            this.lblFlatFloorNumber.Text = "Flat / Floor Number";
            // 
            // tbFlatFloorNumber
            // 
            this.tbFlatFloorNumber.Location = new System.Drawing.Point(118, 26);
            this.tbFlatFloorNumber.MaxLength = 12;
            this.tbFlatFloorNumber.Name = "tbFlatFloorNumber";
            this.tbFlatFloorNumber.Size = new System.Drawing.Size(192, 20);
            this.tbFlatFloorNumber.TabIndex = 112;
            // 
            // lblHouseName
            // 
            this.lblHouseName.Location = new System.Drawing.Point(-2, 4);
            this.lblHouseName.Name = "lblHouseName";
            this.lblHouseName.Size = new System.Drawing.Size(80, 16);
            this.lblHouseName.TabIndex = 119;
            this.lblHouseName.Text = "House Name";
            // 
            // tbHouseName
            // 
            this.tbHouseName.Location = new System.Drawing.Point(118, 2);
            this.tbHouseName.MaxLength = 32;
            this.tbHouseName.Name = "tbHouseName";
            this.tbHouseName.Size = new System.Drawing.Size(192, 20);
            this.tbHouseName.TabIndex = 111;
            // 
            // postcode1
            // 
            this.postcode1.BackColor = System.Drawing.Color.Transparent;
            this.postcode1.ControlText = "";
            this.postcode1.Location = new System.Drawing.Point(118, 186);
            this.postcode1.Name = "postcode1";
            this.postcode1.ReadOnly = false;
            this.postcode1.Size = new System.Drawing.Size(192, 20);
            this.postcode1.TabIndex = 118;
            // 
            // ynApplicantIsGuarantor
            // 
            this.ynApplicantIsGuarantor.BackColor = System.Drawing.SystemColors.Window;
            this.ynApplicantIsGuarantor.ControlText = "";
            this.ynApplicantIsGuarantor.Location = new System.Drawing.Point(188, 238);
            this.ynApplicantIsGuarantor.Name = "ynApplicantIsGuarantor";
            this.ynApplicantIsGuarantor.NoChecked = false;
            this.ynApplicantIsGuarantor.Size = new System.Drawing.Size(100, 22);
            this.ynApplicantIsGuarantor.TabIndex = 621;
            this.ynApplicantIsGuarantor.YesChecked = false;
            // 
            // lblApplicantIsGuarantor
            // 
            this.lblApplicantIsGuarantor.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicantIsGuarantor.Location = new System.Drawing.Point(46, 240);
            this.lblApplicantIsGuarantor.Name = "lblApplicantIsGuarantor";
            this.lblApplicantIsGuarantor.Size = new System.Drawing.Size(126, 38);
            this.lblApplicantIsGuarantor.TabIndex = 622;
            this.lblApplicantIsGuarantor.Text = "Is this applicant a guarantor";
            // 
            // btnDeleteApplicant
            // 
            this.btnDeleteApplicant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnDeleteApplicant.Enabled = false;
            this.btnDeleteApplicant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteApplicant.ForeColor = System.Drawing.Color.White;
            this.btnDeleteApplicant.Location = new System.Drawing.Point(158, 306);
            this.btnDeleteApplicant.Name = "btnDeleteApplicant";
            this.btnDeleteApplicant.Size = new System.Drawing.Size(104, 20);
            this.btnDeleteApplicant.TabIndex = 620;
            this.btnDeleteApplicant.Text = "Delete Applicant";
            this.btnDeleteApplicant.UseVisualStyleBackColor = false;
            // 
            // btnAddApplicant
            // 
            this.btnAddApplicant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnAddApplicant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddApplicant.ForeColor = System.Drawing.Color.White;
            this.btnAddApplicant.Location = new System.Drawing.Point(44, 306);
            this.btnAddApplicant.Name = "btnAddApplicant";
            this.btnAddApplicant.Size = new System.Drawing.Size(104, 20);
            this.btnAddApplicant.TabIndex = 618;
            this.btnAddApplicant.Text = "Add Applicant";
            this.btnAddApplicant.UseVisualStyleBackColor = false;
            // 
            // lblHeadingPERSONAL
            // 
            this.lblHeadingPERSONAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPERSONAL.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingPERSONAL.Name = "lblHeadingPERSONAL";
            this.lblHeadingPERSONAL.Size = new System.Drawing.Size(704, 16);
            this.lblHeadingPERSONAL.TabIndex = 617;
            this.lblHeadingPERSONAL.Text = "1ST APPLICANT - PERSONAL DETAILS";
            // 
            // dteDOB
            // 
            this.dteDOB.BackColor = System.Drawing.SystemColors.Window;
            this.dteDOB.ControlText = "";
            this.dteDOB.Location = new System.Drawing.Point(164, 200);
            this.dteDOB.Name = "dteDOB";
            this.dteDOB.Size = new System.Drawing.Size(190, 20);
            this.dteDOB.TabIndex = 3;
            // 
            // lblDOB
            // 
            this.lblDOB.BackColor = System.Drawing.SystemColors.Window;
            this.lblDOB.Location = new System.Drawing.Point(44, 204);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(120, 16);
            this.lblDOB.TabIndex = 593;
            this.lblDOB.Text = "Date of Birth";
            // 
            // txtForename
            // 
            this.txtForename.Location = new System.Drawing.Point(182, 164);
            this.txtForename.MaxLength = 15;
            this.txtForename.Name = "txtForename";
            this.txtForename.Size = new System.Drawing.Size(192, 20);
            this.txtForename.TabIndex = 2;
            // 
            // lblForename
            // 
            this.lblForename.BackColor = System.Drawing.SystemColors.Window;
            this.lblForename.Location = new System.Drawing.Point(44, 164);
            this.lblForename.Name = "lblForename";
            this.lblForename.Size = new System.Drawing.Size(120, 16);
            this.lblForename.TabIndex = 592;
            this.lblForename.Text = "Forename";
            // 
            // txtSurname
            // 
            this.txtSurname.Location = new System.Drawing.Point(182, 130);
            this.txtSurname.MaxLength = 20;
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.Size = new System.Drawing.Size(192, 20);
            this.txtSurname.TabIndex = 1;
            // 
            // lblSurname
            // 
            this.lblSurname.BackColor = System.Drawing.SystemColors.Window;
            this.lblSurname.Location = new System.Drawing.Point(44, 130);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(120, 16);
            this.lblSurname.TabIndex = 591;
            this.lblSurname.Text = "Surname";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle.Location = new System.Drawing.Point(44, 94);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(120, 16);
            this.lblTitle.TabIndex = 590;
            this.lblTitle.Text = "Title";
            // 
            // cboTitle
            // 
            this.cboTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTitle.ItemHeight = 13;
            this.cboTitle.Items.AddRange(new object[] {
            "Mr",
            "Mrs",
            "Miss",
            "Ms",
            "Bish",
            "Brig",
            "Capt",
            "Cllr",
            "Col",
            "Comm",
            "Dr",
            "Flt",
            "Gen",
            "Jdge",
            "Lady",
            "Lord",
            "Mstr",
            "Prof",
            "Rev",
            "Sgt",
            "Sir",
            "Vis"});
            this.cboTitle.Location = new System.Drawing.Point(182, 94);
            this.cboTitle.Name = "cboTitle";
            this.cboTitle.Size = new System.Drawing.Size(192, 21);
            this.cboTitle.TabIndex = 0;
            // 
            // lblTooManyGuarantors
            // 
            this.lblTooManyGuarantors.BackColor = System.Drawing.SystemColors.Window;
            this.lblTooManyGuarantors.Location = new System.Drawing.Point(44, 276);
            this.lblTooManyGuarantors.Name = "lblTooManyGuarantors";
            this.lblTooManyGuarantors.Size = new System.Drawing.Size(348, 22);
            this.lblTooManyGuarantors.TabIndex = 622;
            this.lblTooManyGuarantors.Text = "Note: only one guarantor is allowed";
            // 
            // TabPersonalUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblAddressSearchNote);
            this.Controls.Add(this.btnValidateHomeAddress);
            this.Controls.Add(this.pnlGuarantorAddress);
            this.Controls.Add(this.ynApplicantIsGuarantor);
            this.Controls.Add(this.lblApplicantIsGuarantor);
            this.Controls.Add(this.btnDeleteApplicant);
            this.Controls.Add(this.btnAddApplicant);
            this.Controls.Add(this.lblHeadingPERSONAL);
            this.Controls.Add(this.dteDOB);
            this.Controls.Add(this.lblDOB);
            this.Controls.Add(this.txtForename);
            this.Controls.Add(this.lblForename);
            this.Controls.Add(this.txtSurname);
            this.Controls.Add(this.lblSurname);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cboTitle);
            this.Controls.Add(this.lblTooManyGuarantors);
            this.Name = "TabPersonalUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblTooManyGuarantors, 0);
            this.Controls.SetChildIndex(this.cboTitle, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.lblSurname, 0);
            this.Controls.SetChildIndex(this.txtSurname, 0);
            this.Controls.SetChildIndex(this.lblForename, 0);
            this.Controls.SetChildIndex(this.txtForename, 0);
            this.Controls.SetChildIndex(this.lblDOB, 0);
            this.Controls.SetChildIndex(this.dteDOB, 0);
            this.Controls.SetChildIndex(this.lblHeadingPERSONAL, 0);
            this.Controls.SetChildIndex(this.btnAddApplicant, 0);
            this.Controls.SetChildIndex(this.btnDeleteApplicant, 0);
            this.Controls.SetChildIndex(this.lblApplicantIsGuarantor, 0);
            this.Controls.SetChildIndex(this.ynApplicantIsGuarantor, 0);
            this.Controls.SetChildIndex(this.pnlGuarantorAddress, 0);
            this.Controls.SetChildIndex(this.btnValidateHomeAddress, 0);
            this.Controls.SetChildIndex(this.lblAddressSearchNote, 0);
            this.Controls.SetChildIndex(this.lblAge, 0);
            this.Controls.SetChildIndex(this.txtAge, 0);
            this.pnlGuarantorAddress.ResumeLayout(false);
            this.pnlGuarantorAddress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
