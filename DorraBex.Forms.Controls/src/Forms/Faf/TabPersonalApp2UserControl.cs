/*
 * Lays out a second applicant's personal details for a hosting form. The constructor runs
 * InitializeComponent, which builds the name, title, sex, date of birth, marital status, contact,
 * guarantor and middle-name confirmation inputs, and nests the other-name fields in one panel.
 * Nothing here handles events, so nothing here ties the previous-name answer to that panel or
 * fills in the age text.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using DorraBex.Offline.Forms.Shared;



#endregion

namespace DorraBex.Forms.Controls.Forms.Faf
{
	/// <summary>
	/// Panel for the second applicant's personal details. Controls are public fields so the owning
	/// form can read and fill them. lblHeading and lblSubHeading come from the base class and are
	/// blanked here.
	/// </summary>
	public class TabPersonalApp2UserControl : SubTabNamelessContainer
	{
        public CheckBox cbConfirmMiddleNames;
        /// <summary>
        /// The three forename boxes take at most 32 characters and both surname boxes take 20, as
        /// set by MaxLength in InitializeComponent.
        /// </summary>
        public TextBox tbForename3App2;
        public Label lblForename3App2;
        /// <summary>
        /// Its three label-and-input pairs sit at positions relative to the panel, so moving or
        /// hiding the panel moves or hides all of them together.
        /// </summary>
        public Panel pnlOtherName2;
        public TextBox tbOtherForenameApp2;
        public Label lblOtherForenameApp2;
        public TextBox tbOtherSurnameApp2;
        public Label lblOtherSurnameApp2;
        public Label lblOtherTitleApp2;
        public ComboBox cmbOtherTitleApp2;
        public YesNo yesNoPreviousOtherName2;
        public Label lblOtherName2;
        public Label lblHeadingPersonal;
        /// <summary>
        /// No text is set here, so it stays blank until something sets it.
        /// </summary>
        public Label lblAgeTextApp2;
        public Label lblAgeApp2;
        public TelephoneNumber tbWorkTelNoApp2;
        public TelephoneNumber tbHomeTelNoApp2;
        public DateFields dfDOBApp2;
        public TextBox tbEmailApp2;
        public Label lblEmailApp2;
        public Label lblWorkTelNoApp2;
        public TextBox tbMobileTelNoApp2;
        public Label lblMobileTelNoApp2;
        public Label lblHomeTelNoApp2;
        public ComboBox cmbGender;
        public Label lblGender;
        public ComboBox cmbMaritalStatusApp2;
        public Label lblMaritalStatusApp2;
        public Label lblDOBApp2;
        public TextBox tbForename2App2;
        public TextBox tbForenameApp2;
        public Label lblForename2App2;
        public Label lblForenameApp2;
        public TextBox tbSurnameApp2;
        public Label lblSurnameApp2;
        public Label lblTitleApp2;
        public ComboBox cmbTitleApp2;
        /// <summary>
        /// TabIndex 1 puts it first in tab order, followed by title, surname, forenames 1 to 3,
        /// date of birth, marital status and sex, then the controls on the right.
        /// </summary>
        public YesNo yesNoGuarantor;
        public Label lblGuarantor;

		public TabPersonalApp2UserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Nothing to prepare on load; kept empty to satisfy the base class override.
		/// </summary>
		protected override void OnLoadInitialisation(){	}

		/// <summary>
		/// Frees the designer component container only when disposing explicitly; the base class
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Each control is brought to the front in turn with SetChildIndex, so the last one added
		/// ends up on top. The other-name panel starts hidden and its yes/no starts disabled.
		/// </summary>
		private void InitializeComponent() 
		{ 
			this.cbConfirmMiddleNames = new System.Windows.Forms.CheckBox();
			this.tbForename3App2 = new System.Windows.Forms.TextBox();
			this.lblForename3App2 = new System.Windows.Forms.Label();
			this.pnlOtherName2 = new System.Windows.Forms.Panel();
			this.tbOtherForenameApp2 = new System.Windows.Forms.TextBox();
			this.lblOtherForenameApp2 = new System.Windows.Forms.Label();
			this.tbOtherSurnameApp2 = new System.Windows.Forms.TextBox();
			this.lblOtherSurnameApp2 = new System.Windows.Forms.Label();
			this.lblOtherTitleApp2 = new System.Windows.Forms.Label();
			this.cmbOtherTitleApp2 = new System.Windows.Forms.ComboBox();
			this.yesNoPreviousOtherName2 = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblOtherName2 = new System.Windows.Forms.Label();
			this.lblHeadingPersonal = new System.Windows.Forms.Label();
			this.lblAgeTextApp2 = new System.Windows.Forms.Label();
			this.lblAgeApp2 = new System.Windows.Forms.Label();
			this.tbWorkTelNoApp2 = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
			this.tbHomeTelNoApp2 = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
			this.dfDOBApp2 = new DorraBex.Offline.Forms.Shared.DateFields();
			this.tbEmailApp2 = new System.Windows.Forms.TextBox();
			this.lblEmailApp2 = new System.Windows.Forms.Label();
			this.lblWorkTelNoApp2 = new System.Windows.Forms.Label();
			this.tbMobileTelNoApp2 = new System.Windows.Forms.TextBox();
			this.lblMobileTelNoApp2 = new System.Windows.Forms.Label();
			this.lblHomeTelNoApp2 = new System.Windows.Forms.Label();
			this.cmbGender = new System.Windows.Forms.ComboBox();
			this.lblGender = new System.Windows.Forms.Label();
			this.cmbMaritalStatusApp2 = new System.Windows.Forms.ComboBox();
			this.lblMaritalStatusApp2 = new System.Windows.Forms.Label();
			this.lblDOBApp2 = new System.Windows.Forms.Label();
			this.tbForename2App2 = new System.Windows.Forms.TextBox();
			this.tbForenameApp2 = new System.Windows.Forms.TextBox();
			this.lblForename2App2 = new System.Windows.Forms.Label();
			this.lblForenameApp2 = new System.Windows.Forms.Label();
			this.tbSurnameApp2 = new System.Windows.Forms.TextBox();
			this.lblSurnameApp2 = new System.Windows.Forms.Label();
			this.lblTitleApp2 = new System.Windows.Forms.Label();
			this.cmbTitleApp2 = new System.Windows.Forms.ComboBox();
			this.yesNoGuarantor = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblGuarantor = new System.Windows.Forms.Label();
			this.pnlOtherName2.SuspendLayout();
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
			// cbConfirmMiddleNames
			// 
			this.cbConfirmMiddleNames.Location = new System.Drawing.Point(420, 276);
			this.cbConfirmMiddleNames.Name = "cbConfirmMiddleNames";
			this.cbConfirmMiddleNames.Size = new System.Drawing.Size(338, 30);
			this.cbConfirmMiddleNames.TabIndex = 1002;
			this.cbConfirmMiddleNames.Text = "I confirm I have obtained and entered middle names and previous surname/maiden na" +
                "mes where applicable";
			this.cbConfirmMiddleNames.UseVisualStyleBackColor = true;
			// 
			// tbForename3App2
			// 
			this.tbForename3App2.Location = new System.Drawing.Point(184, 147);
			this.tbForename3App2.MaxLength = 32;
			this.tbForename3App2.Name = "tbForename3App2";
			this.tbForename3App2.Size = new System.Drawing.Size(192, 20);
			this.tbForename3App2.TabIndex = 6;
			// 
			// lblForename3App2
			// 
			this.lblForename3App2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblForename3App2.Location = new System.Drawing.Point(22, 147);
			this.lblForename3App2.Name = "lblForename3App2";
			this.lblForename3App2.Size = new System.Drawing.Size(88, 20);
			this.lblForename3App2.TabIndex = 1001;
			this.lblForename3App2.Text = "Forename 3";
			this.lblForename3App2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlOtherName2
			// 
			this.pnlOtherName2.Controls.Add(this.tbOtherForenameApp2);
			this.pnlOtherName2.Controls.Add(this.lblOtherForenameApp2);
			this.pnlOtherName2.Controls.Add(this.tbOtherSurnameApp2);
			this.pnlOtherName2.Controls.Add(this.lblOtherSurnameApp2);
			this.pnlOtherName2.Controls.Add(this.lblOtherTitleApp2);
			this.pnlOtherName2.Controls.Add(this.cmbOtherTitleApp2);
			this.pnlOtherName2.Location = new System.Drawing.Point(420, 102);
			this.pnlOtherName2.Name = "pnlOtherName2";
			this.pnlOtherName2.Size = new System.Drawing.Size(360, 70);
			this.pnlOtherName2.TabIndex = 21;
			this.pnlOtherName2.Visible = false;
			// 
			// tbOtherForenameApp2
			// 
			this.tbOtherForenameApp2.Location = new System.Drawing.Point(148, 25);
			this.tbOtherForenameApp2.MaxLength = 32;
			this.tbOtherForenameApp2.Name = "tbOtherForenameApp2";
			this.tbOtherForenameApp2.Size = new System.Drawing.Size(192, 20);
			this.tbOtherForenameApp2.TabIndex = 15;
			// 
			// lblOtherForenameApp2
			// 
			this.lblOtherForenameApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOtherForenameApp2.Location = new System.Drawing.Point(0, 25);
			this.lblOtherForenameApp2.Name = "lblOtherForenameApp2";
			this.lblOtherForenameApp2.Size = new System.Drawing.Size(136, 20);
			this.lblOtherForenameApp2.TabIndex = 161;
			this.lblOtherForenameApp2.Text = "Other Forename";
			this.lblOtherForenameApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbOtherSurnameApp2
			// 
			this.tbOtherSurnameApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbOtherSurnameApp2.Location = new System.Drawing.Point(148, 50);
			this.tbOtherSurnameApp2.MaxLength = 20;
			this.tbOtherSurnameApp2.Name = "tbOtherSurnameApp2";
			this.tbOtherSurnameApp2.Size = new System.Drawing.Size(192, 20);
			this.tbOtherSurnameApp2.TabIndex = 14;
			// 
			// lblOtherSurnameApp2
			// 
			this.lblOtherSurnameApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOtherSurnameApp2.Location = new System.Drawing.Point(0, 50);
			this.lblOtherSurnameApp2.Name = "lblOtherSurnameApp2";
			this.lblOtherSurnameApp2.Size = new System.Drawing.Size(136, 20);
			this.lblOtherSurnameApp2.TabIndex = 160;
			this.lblOtherSurnameApp2.Text = "Other Surname";
			this.lblOtherSurnameApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOtherTitleApp2
			// 
			this.lblOtherTitleApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOtherTitleApp2.Location = new System.Drawing.Point(0, 0);
			this.lblOtherTitleApp2.Name = "lblOtherTitleApp2";
			this.lblOtherTitleApp2.Size = new System.Drawing.Size(136, 20);
			this.lblOtherTitleApp2.TabIndex = 159;
			this.lblOtherTitleApp2.Text = "Other Title";
			this.lblOtherTitleApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbOtherTitleApp2
			// 
			this.cmbOtherTitleApp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOtherTitleApp2.Location = new System.Drawing.Point(148, 0);
			this.cmbOtherTitleApp2.Name = "cmbOtherTitleApp2";
			this.cmbOtherTitleApp2.Size = new System.Drawing.Size(192, 21);
			this.cmbOtherTitleApp2.TabIndex = 13;
			// 
			// yesNoPreviousOtherName2
			// 
			this.yesNoPreviousOtherName2.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoPreviousOtherName2.ControlText = "";
			this.yesNoPreviousOtherName2.Enabled = false;
			this.yesNoPreviousOtherName2.Location = new System.Drawing.Point(674, 72);
			this.yesNoPreviousOtherName2.Name = "yesNoPreviousOtherName2";
			this.yesNoPreviousOtherName2.NoChecked = false;
			this.yesNoPreviousOtherName2.Size = new System.Drawing.Size(86, 25);
			this.yesNoPreviousOtherName2.TabIndex = 11;
			this.yesNoPreviousOtherName2.YesChecked = false;
			// 
			// lblOtherName2
			// 
			this.lblOtherName2.Location = new System.Drawing.Point(420, 72);
			this.lblOtherName2.Name = "lblOtherName2";
			this.lblOtherName2.Size = new System.Drawing.Size(250, 25);
			this.lblOtherName2.TabIndex = 617;
			this.lblOtherName2.Text = "Does your customer have a previous surname/maiden name?";
			this.lblOtherName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHeadingPersonal
			// 
			this.lblHeadingPersonal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadingPersonal.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingPersonal.Name = "lblHeadingPersonal";
			this.lblHeadingPersonal.Size = new System.Drawing.Size(746, 16);
			this.lblHeadingPersonal.TabIndex = 616;
			this.lblHeadingPersonal.Text = "1ST APPLICANT - PERSONAL DETAILS";
			// 
			// lblAgeTextApp2
			// 
			this.lblAgeTextApp2.Location = new System.Drawing.Point(210, 220);
			this.lblAgeTextApp2.Name = "lblAgeTextApp2";
			this.lblAgeTextApp2.Size = new System.Drawing.Size(166, 20);
			this.lblAgeTextApp2.TabIndex = 7;
			this.lblAgeTextApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAgeApp2
			// 
			this.lblAgeApp2.Location = new System.Drawing.Point(22, 220);
			this.lblAgeApp2.Name = "lblAgeApp2";
			this.lblAgeApp2.Size = new System.Drawing.Size(86, 20);
			this.lblAgeApp2.TabIndex = 164;
			this.lblAgeApp2.Text = "Age";
			this.lblAgeApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbWorkTelNoApp2
			// 
			this.tbWorkTelNoApp2.BackColor = System.Drawing.Color.Transparent;
			this.tbWorkTelNoApp2.ControlText = "";
			this.tbWorkTelNoApp2.Location = new System.Drawing.Point(568, 226);
			this.tbWorkTelNoApp2.Name = "tbWorkTelNoApp2";
			this.tbWorkTelNoApp2.Size = new System.Drawing.Size(192, 20);
			this.tbWorkTelNoApp2.TabIndex = 18;
			// 
			// tbHomeTelNoApp2
			// 
			this.tbHomeTelNoApp2.BackColor = System.Drawing.Color.Transparent;
			this.tbHomeTelNoApp2.ControlText = "";
			this.tbHomeTelNoApp2.Location = new System.Drawing.Point(568, 176);
			this.tbHomeTelNoApp2.Name = "tbHomeTelNoApp2";
			this.tbHomeTelNoApp2.Size = new System.Drawing.Size(192, 20);
			this.tbHomeTelNoApp2.TabIndex = 16;
			// 
			// dfDOBApp2
			// 
			this.dfDOBApp2.BackColor = System.Drawing.SystemColors.Window;
			this.dfDOBApp2.ControlText = "";
			this.dfDOBApp2.Location = new System.Drawing.Point(188, 197);
			this.dfDOBApp2.Name = "dfDOBApp2";
			this.dfDOBApp2.Size = new System.Drawing.Size(188, 20);
			this.dfDOBApp2.TabIndex = 7;
			// 
			// tbEmailApp2
			// 
			this.tbEmailApp2.Location = new System.Drawing.Point(568, 251);
			this.tbEmailApp2.MaxLength = 80;
			this.tbEmailApp2.Name = "tbEmailApp2";
			this.tbEmailApp2.Size = new System.Drawing.Size(192, 20);
			this.tbEmailApp2.TabIndex = 19;
			// 
			// lblEmailApp2
			// 
			this.lblEmailApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblEmailApp2.Location = new System.Drawing.Point(420, 251);
			this.lblEmailApp2.Name = "lblEmailApp2";
			this.lblEmailApp2.Size = new System.Drawing.Size(138, 20);
			this.lblEmailApp2.TabIndex = 163;
			this.lblEmailApp2.Text = "E-Mail Address";
			this.lblEmailApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblWorkTelNoApp2
			// 
			this.lblWorkTelNoApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblWorkTelNoApp2.Location = new System.Drawing.Point(420, 226);
			this.lblWorkTelNoApp2.Name = "lblWorkTelNoApp2";
			this.lblWorkTelNoApp2.Size = new System.Drawing.Size(138, 20);
			this.lblWorkTelNoApp2.TabIndex = 162;
			this.lblWorkTelNoApp2.Text = "Work Telephone Number";
			this.lblWorkTelNoApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbMobileTelNoApp2
			// 
			this.tbMobileTelNoApp2.Location = new System.Drawing.Point(568, 201);
			this.tbMobileTelNoApp2.MaxLength = 18;
			this.tbMobileTelNoApp2.Name = "tbMobileTelNoApp2";
			this.tbMobileTelNoApp2.Size = new System.Drawing.Size(192, 20);
			this.tbMobileTelNoApp2.TabIndex = 17;
			// 
			// lblMobileTelNoApp2
			// 
			this.lblMobileTelNoApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblMobileTelNoApp2.Location = new System.Drawing.Point(420, 201);
			this.lblMobileTelNoApp2.Name = "lblMobileTelNoApp2";
			this.lblMobileTelNoApp2.Size = new System.Drawing.Size(138, 20);
			this.lblMobileTelNoApp2.TabIndex = 161;
			this.lblMobileTelNoApp2.Text = "Mobile Telephone Number";
			this.lblMobileTelNoApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHomeTelNoApp2
			// 
			this.lblHomeTelNoApp2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblHomeTelNoApp2.Location = new System.Drawing.Point(420, 176);
			this.lblHomeTelNoApp2.Name = "lblHomeTelNoApp2";
			this.lblHomeTelNoApp2.Size = new System.Drawing.Size(140, 20);
			this.lblHomeTelNoApp2.TabIndex = 160;
			this.lblHomeTelNoApp2.Text = "Home Telephone Number";
			this.lblHomeTelNoApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbGender
			// 
			this.cmbGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGender.Location = new System.Drawing.Point(184, 72);
			this.cmbGender.Name = "cmbGender";
			this.cmbGender.Size = new System.Drawing.Size(192, 21);
			this.cmbGender.TabIndex = 9;
			// 
			// lblGender
			// 
			this.lblGender.Location = new System.Drawing.Point(22, 72);
			this.lblGender.Name = "lblGender";
			this.lblGender.Size = new System.Drawing.Size(88, 20);
			this.lblGender.TabIndex = 158;
			this.lblGender.Text = "Sex";
			this.lblGender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbMaritalStatusApp2
			// 
			this.cmbMaritalStatusApp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMaritalStatusApp2.Location = new System.Drawing.Point(184, 245);
			this.cmbMaritalStatusApp2.Name = "cmbMaritalStatusApp2";
			this.cmbMaritalStatusApp2.Size = new System.Drawing.Size(192, 21);
			this.cmbMaritalStatusApp2.TabIndex = 8;
			// 
			// lblMaritalStatusApp2
			// 
			this.lblMaritalStatusApp2.Location = new System.Drawing.Point(22, 245);
			this.lblMaritalStatusApp2.Name = "lblMaritalStatusApp2";
			this.lblMaritalStatusApp2.Size = new System.Drawing.Size(88, 20);
			this.lblMaritalStatusApp2.TabIndex = 157;
			this.lblMaritalStatusApp2.Text = "Marital Status";
			this.lblMaritalStatusApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDOBApp2
			// 
			this.lblDOBApp2.Location = new System.Drawing.Point(22, 197);
			this.lblDOBApp2.Name = "lblDOBApp2";
			this.lblDOBApp2.Size = new System.Drawing.Size(88, 20);
			this.lblDOBApp2.TabIndex = 156;
			this.lblDOBApp2.Text = "Date of Birth";
			this.lblDOBApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbForename2App2
			// 
			this.tbForename2App2.Location = new System.Drawing.Point(184, 122);
			this.tbForename2App2.MaxLength = 32;
			this.tbForename2App2.Name = "tbForename2App2";
			this.tbForename2App2.Size = new System.Drawing.Size(192, 20);
			this.tbForename2App2.TabIndex = 5;
			// 
			// tbForenameApp2
			// 
			this.tbForenameApp2.Location = new System.Drawing.Point(184, 97);
			this.tbForenameApp2.MaxLength = 32;
			this.tbForenameApp2.Name = "tbForenameApp2";
			this.tbForenameApp2.Size = new System.Drawing.Size(192, 20);
			this.tbForenameApp2.TabIndex = 4;
			// 
			// lblForename2App2
			// 
			this.lblForename2App2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblForename2App2.Location = new System.Drawing.Point(22, 122);
			this.lblForename2App2.Name = "lblForename2App2";
			this.lblForename2App2.Size = new System.Drawing.Size(88, 20);
			this.lblForename2App2.TabIndex = 154;
			this.lblForename2App2.Text = "Forename 2";
			this.lblForename2App2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblForenameApp2
			// 
			this.lblForenameApp2.Location = new System.Drawing.Point(22, 97);
			this.lblForenameApp2.Name = "lblForenameApp2";
			this.lblForenameApp2.Size = new System.Drawing.Size(88, 20);
			this.lblForenameApp2.TabIndex = 153;
			this.lblForenameApp2.Text = "Forename 1";
			this.lblForenameApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbSurnameApp2
			// 
			this.tbSurnameApp2.Location = new System.Drawing.Point(184, 172);
			this.tbSurnameApp2.MaxLength = 20;
			this.tbSurnameApp2.Name = "tbSurnameApp2";
			this.tbSurnameApp2.Size = new System.Drawing.Size(192, 20);
			this.tbSurnameApp2.TabIndex = 3;
			// 
			// lblSurnameApp2
			// 
			this.lblSurnameApp2.Location = new System.Drawing.Point(22, 172);
			this.lblSurnameApp2.Name = "lblSurnameApp2";
			this.lblSurnameApp2.Size = new System.Drawing.Size(88, 20);
			this.lblSurnameApp2.TabIndex = 151;
			this.lblSurnameApp2.Text = "Surname";
			this.lblSurnameApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleApp2
			// 
			this.lblTitleApp2.Location = new System.Drawing.Point(22, 47);
			this.lblTitleApp2.Name = "lblTitleApp2";
			this.lblTitleApp2.Size = new System.Drawing.Size(88, 20);
			this.lblTitleApp2.TabIndex = 149;
			this.lblTitleApp2.Text = "Title";
			this.lblTitleApp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTitleApp2
			// 
			this.cmbTitleApp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTitleApp2.Location = new System.Drawing.Point(184, 47);
			this.cmbTitleApp2.Name = "cmbTitleApp2";
			this.cmbTitleApp2.Size = new System.Drawing.Size(192, 21);
			this.cmbTitleApp2.TabIndex = 2;
			// 
			// yesNoGuarantor
			// 
			this.yesNoGuarantor.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoGuarantor.ControlText = "";
			this.yesNoGuarantor.Location = new System.Drawing.Point(674, 47);
			this.yesNoGuarantor.Name = "yesNoGuarantor";
			this.yesNoGuarantor.NoChecked = false;
			this.yesNoGuarantor.Size = new System.Drawing.Size(86, 24);
			this.yesNoGuarantor.TabIndex = 1;
			this.yesNoGuarantor.YesChecked = false;
			// 
			// lblGuarantor
			// 
			this.lblGuarantor.Location = new System.Drawing.Point(420, 47);
			this.lblGuarantor.Name = "lblGuarantor";
			this.lblGuarantor.Size = new System.Drawing.Size(100, 20);
			this.lblGuarantor.TabIndex = 132;
			this.lblGuarantor.Text = "Guarantor";
			this.lblGuarantor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TabPersonalApp2UserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblGuarantor);
			this.Controls.Add(this.yesNoGuarantor);
			this.Controls.Add(this.cmbTitleApp2);
			this.Controls.Add(this.lblTitleApp2);
			this.Controls.Add(this.lblSurnameApp2);
			this.Controls.Add(this.tbSurnameApp2);
			this.Controls.Add(this.lblForenameApp2);
			this.Controls.Add(this.lblForename2App2);
			this.Controls.Add(this.tbForenameApp2);
			this.Controls.Add(this.tbForename2App2);
			this.Controls.Add(this.lblDOBApp2);
			this.Controls.Add(this.lblMaritalStatusApp2);
			this.Controls.Add(this.cmbMaritalStatusApp2);
			this.Controls.Add(this.lblGender);
			this.Controls.Add(this.cmbGender);
			this.Controls.Add(this.lblHomeTelNoApp2);
			this.Controls.Add(this.lblMobileTelNoApp2);
			this.Controls.Add(this.tbMobileTelNoApp2);
			this.Controls.Add(this.lblWorkTelNoApp2);
			this.Controls.Add(this.lblEmailApp2);
			this.Controls.Add(this.tbEmailApp2);
			this.Controls.Add(this.dfDOBApp2);
			this.Controls.Add(this.tbHomeTelNoApp2);
			this.Controls.Add(this.tbWorkTelNoApp2);
			this.Controls.Add(this.lblAgeApp2);
			this.Controls.Add(this.lblAgeTextApp2);
			this.Controls.Add(this.lblHeadingPersonal);
			this.Controls.Add(this.lblOtherName2);
			this.Controls.Add(this.yesNoPreviousOtherName2);
			this.Controls.Add(this.pnlOtherName2);
			this.Controls.Add(this.lblForename3App2);
			this.Controls.Add(this.tbForename3App2);
			this.Controls.Add(this.cbConfirmMiddleNames);
			this.Name = "TabPersonalApp2UserControl";
			this.Size = new System.Drawing.Size(775, 300);
            SubTitle = "";
            Title = "";
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.cbConfirmMiddleNames, 0);
			this.Controls.SetChildIndex(this.tbForename3App2, 0);
			this.Controls.SetChildIndex(this.lblForename3App2, 0);
			this.Controls.SetChildIndex(this.pnlOtherName2, 0);
			this.Controls.SetChildIndex(this.yesNoPreviousOtherName2, 0);
			this.Controls.SetChildIndex(this.lblOtherName2, 0);
			this.Controls.SetChildIndex(this.lblHeadingPersonal, 0);
			this.Controls.SetChildIndex(this.lblAgeTextApp2, 0);
			this.Controls.SetChildIndex(this.lblAgeApp2, 0);
			this.Controls.SetChildIndex(this.tbWorkTelNoApp2, 0);
			this.Controls.SetChildIndex(this.tbHomeTelNoApp2, 0);
			this.Controls.SetChildIndex(this.dfDOBApp2, 0);
			this.Controls.SetChildIndex(this.tbEmailApp2, 0);
			this.Controls.SetChildIndex(this.lblEmailApp2, 0);
			this.Controls.SetChildIndex(this.lblWorkTelNoApp2, 0);
			this.Controls.SetChildIndex(this.tbMobileTelNoApp2, 0);
			this.Controls.SetChildIndex(this.lblMobileTelNoApp2, 0);
			this.Controls.SetChildIndex(this.lblHomeTelNoApp2, 0);
			this.Controls.SetChildIndex(this.cmbGender, 0);
			this.Controls.SetChildIndex(this.lblGender, 0);
			this.Controls.SetChildIndex(this.cmbMaritalStatusApp2, 0);
			this.Controls.SetChildIndex(this.lblMaritalStatusApp2, 0);
			this.Controls.SetChildIndex(this.lblDOBApp2, 0);
			this.Controls.SetChildIndex(this.tbForename2App2, 0);
			this.Controls.SetChildIndex(this.tbForenameApp2, 0);
			this.Controls.SetChildIndex(this.lblForename2App2, 0);
			this.Controls.SetChildIndex(this.lblForenameApp2, 0);
			this.Controls.SetChildIndex(this.tbSurnameApp2, 0);
			this.Controls.SetChildIndex(this.lblSurnameApp2, 0);
			this.Controls.SetChildIndex(this.lblTitleApp2, 0);
			this.Controls.SetChildIndex(this.cmbTitleApp2, 0);
			this.Controls.SetChildIndex(this.yesNoGuarantor, 0);
			this.Controls.SetChildIndex(this.lblGuarantor, 0);
			this.pnlOtherName2.ResumeLayout(false);
			this.pnlOtherName2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
