namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    using System.Drawing;

    using DorraBex.Offline.Forms.Shared;

    /// <summary>
    /// The tab for the general application information.
    /// </summary>
    public class TabIntIntroUserControl : SubTabNamelessContainer
    {
        #region Private members

        #region Controls - Declares

        /// <summary>
        /// The current date data warning label.
        /// </summary>
        public System.Windows.Forms.Label lblCurrentDateWarning;

        /// <summary>
        /// The AIP Reference text box.
        /// </summary>
        public System.Windows.Forms.TextBox tbAIPReference;

        /// <summary>
        /// The KFI Ref Label.
        /// </summary>
        public System.Windows.Forms.Label lblKFIRef;

        /// <summary>
        /// The AIP Reference Label.
        /// </summary>
        public System.Windows.Forms.Label lblAIPReference;

        /// <summary>
        /// The joint application group box.
        /// </summary>
        public System.Windows.Forms.GroupBox grpbxJointApplication;

        /// <summary>
        /// The joint application yes no.
        /// </summary>
        public YesNo yesNoJointApplication;

        /// <summary>
        /// The current date label.
        /// </summary>
        public System.Windows.Forms.Label lblCurrentDate;

        /// <summary>
        /// The current date.
        /// </summary>
        public DateFields dfCurrentDate;

        /// <summary>
        /// The heading general info label.
        /// </summary>
        public System.Windows.Forms.Label lblHeadingGeneralInfo;

        /// <summary>
        /// The KFI reference.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.AssociatedKFI kfiRef;

        /// <summary>
        /// The lbl KFI not found.
        /// </summary>
        public System.Windows.Forms.Label lblKFINotFound;

        /// <summary>
        /// The Network combo.
        /// </summary>
        public System.Windows.Forms.ComboBox cboNetwork;

        /// <summary>
        /// The Network label.
        /// </summary>
        public System.Windows.Forms.Label lblNetwork;

        /// <summary>
        /// The Intermediary Label.
        /// </summary>
        public System.Windows.Forms.Label lblIntermediary;

        /// <summary>
        /// The Intermediary combo.
        /// </summary>
        public System.Windows.Forms.ComboBox cboIntermediary;

        /// <summary>
        /// The Identity Verified group box.
        /// </summary>
        public System.Windows.Forms.GroupBox grpbxIdentityVerified;

        /// <summary>
        /// The Face To Face Or Not.
        /// </summary>
        public FaceToFaceOrNot faceToFaceOrNot;

        /// <summary>
        /// The How Many BTLs group box.
        /// </summary>
        public System.Windows.Forms.GroupBox grpbxHowManyBtls;

        /// <summary>
        /// The How Many BTLs text box.
        /// </summary>
        public System.Windows.Forms.TextBox tbHowManyBtls;
        
        /// <summary>
        /// The How Many BTLs label.
        /// </summary>
        public System.Windows.Forms.Label lblHowManyBtls;

        /// <summary>
        /// The Has Mortgaged BTLs yes or no.
        /// </summary>
        public YesNo yesNoHasMortgagedBtls;

        /// <summary>
        /// The Has Mortgaged BTLs label.
        /// </summary>
        public System.Windows.Forms.Label lblHasMortgagedBtls;

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="TabIntIntroUserControl"/> class.
        /// </summary>
        public TabIntIntroUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// The on load initialisation.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// Dispose of the "native" and any managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpbxHowManyBtls = new System.Windows.Forms.GroupBox();
            this.yesNoHasMortgagedBtls = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblHasMortgagedBtls = new System.Windows.Forms.Label();
            this.tbHowManyBtls = new System.Windows.Forms.TextBox();
            this.lblHowManyBtls = new System.Windows.Forms.Label();
            this.grpbxIdentityVerified = new System.Windows.Forms.GroupBox();
            this.faceToFaceOrNot = new DorraBex.Offline.Forms.Shared.FaceToFaceOrNot();
            this.cboNetwork = new System.Windows.Forms.ComboBox();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.lblIntermediary = new System.Windows.Forms.Label();
            this.cboIntermediary = new System.Windows.Forms.ComboBox();
            this.lblKFINotFound = new System.Windows.Forms.Label();
            this.kfiRef = new DorraBex.Offline.Forms.Shared.AssociatedKFI();
            this.lblHeadingGeneralInfo = new System.Windows.Forms.Label();
            this.lblCurrentDate = new System.Windows.Forms.Label();
            this.lblCurrentDateWarning = new System.Windows.Forms.Label();
            this.tbAIPReference = new System.Windows.Forms.TextBox();
            this.dfCurrentDate = new DorraBex.Offline.Forms.Shared.DateFields();
            this.grpbxJointApplication = new System.Windows.Forms.GroupBox();
            this.yesNoJointApplication = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblKFIRef = new System.Windows.Forms.Label();
            this.lblAIPReference = new System.Windows.Forms.Label();
            this.grpbxHowManyBtls.SuspendLayout();
            this.grpbxIdentityVerified.SuspendLayout();
            this.grpbxJointApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxHowManyBtls
            // 
            this.grpbxHowManyBtls.Controls.Add(this.yesNoHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.tbHowManyBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHowManyBtls);
            this.grpbxHowManyBtls.Location = new System.Drawing.Point(20, 130);
            this.grpbxHowManyBtls.Name = "grpbxHowManyBtls";
            this.grpbxHowManyBtls.Size = new System.Drawing.Size(730, 78);
            this.grpbxHowManyBtls.TabIndex = 566;
            this.grpbxHowManyBtls.TabStop = false;
            // 
            // yesNoHasMortgagedBtls
            // 
            this.yesNoHasMortgagedBtls.BackColor = System.Drawing.Color.Transparent;
            this.yesNoHasMortgagedBtls.ControlText = "";
            this.yesNoHasMortgagedBtls.Location = new System.Drawing.Point(586, 12);
            this.yesNoHasMortgagedBtls.Name = "yesNoHasMortgagedBtls";
            this.yesNoHasMortgagedBtls.NoChecked = false;
            this.yesNoHasMortgagedBtls.Size = new System.Drawing.Size(96, 24);
            this.yesNoHasMortgagedBtls.TabIndex = 563;
            this.yesNoHasMortgagedBtls.YesChecked = false;
            // 
            // lblHasMortgagedBtls
            // 
            this.lblHasMortgagedBtls.Location = new System.Drawing.Point(13, 16);
            this.lblHasMortgagedBtls.Name = "lblHasMortgagedBtls";
            this.lblHasMortgagedBtls.Size = new System.Drawing.Size(510, 20);
            this.lblHasMortgagedBtls.TabIndex = 562;
            this.lblHasMortgagedBtls.Text = "Do any of the applicants have buy-to-let mortgaged properties?";
            // 
            // tbHowManyBtls
            // 
            this.tbHowManyBtls.Location = new System.Drawing.Point(586, 40);
            this.tbHowManyBtls.Name = "tbHowManyBtls";
            this.tbHowManyBtls.Size = new System.Drawing.Size(29, 20);
            this.tbHowManyBtls.TabIndex = 561;
            // 
            // lblHowManyBtls
            // 
            this.lblHowManyBtls.Location = new System.Drawing.Point(13, 39);
            this.lblHowManyBtls.Name = "lblHowManyBtls";
            this.lblHowManyBtls.Size = new System.Drawing.Size(565, 29);
            this.lblHowManyBtls.TabIndex = 560;
            this.lblHowManyBtls.Text = "On completion of this loan, how many buy-to-let mortgaged properties will all the " +
                "applicants have in total, either together or separately?";
            // 
            // grpbxIdentityVerified
            // 
            this.grpbxIdentityVerified.BackColor = System.Drawing.SystemColors.Window;
            this.grpbxIdentityVerified.Controls.Add(this.faceToFaceOrNot);
            this.grpbxIdentityVerified.Location = new System.Drawing.Point(488, 38);
            this.grpbxIdentityVerified.Name = "grpbxIdentityVerified";
            this.grpbxIdentityVerified.Size = new System.Drawing.Size(262, 76);
            this.grpbxIdentityVerified.TabIndex = 1019;
            this.grpbxIdentityVerified.TabStop = false;
            this.grpbxIdentityVerified.Text = "Please confirm how you verified the Applicant(s) identity?";
            // 
            // faceToFaceOrNot
            // 
            this.faceToFaceOrNot.BackColor = System.Drawing.SystemColors.Window;
            this.faceToFaceOrNot.ControlText = "";
            this.faceToFaceOrNot.FaceToFaceChecked = false;
            this.faceToFaceOrNot.Location = new System.Drawing.Point(20, 38);
            this.faceToFaceOrNot.Name = "faceToFaceOrNot";
            this.faceToFaceOrNot.NonFaceToFaceChecked = false;
            this.faceToFaceOrNot.Size = new System.Drawing.Size(209, 24);
            this.faceToFaceOrNot.TabIndex = 0;
            // 
            // cboNetwork
            // 
            this.cboNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetwork.ItemHeight = 13;
            this.cboNetwork.Location = new System.Drawing.Point(238, 300);
            this.cboNetwork.Name = "cboNetwork";
            this.cboNetwork.Size = new System.Drawing.Size(282, 21);
            this.cboNetwork.TabIndex = 1016;
            // 
            // lblNetwork
            // 
            this.lblNetwork.BackColor = System.Drawing.SystemColors.Window;
            this.lblNetwork.Location = new System.Drawing.Point(22, 296);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(194, 34);
            this.lblNetwork.TabIndex = 1018;
            this.lblNetwork.Text = "Which Club or Network are you using for this application?";
            // 
            // lblIntermediary
            // 
            this.lblIntermediary.BackColor = System.Drawing.SystemColors.Window;
            this.lblIntermediary.Location = new System.Drawing.Point(22, 270);
            this.lblIntermediary.Name = "lblIntermediary";
            this.lblIntermediary.Size = new System.Drawing.Size(138, 14);
            this.lblIntermediary.TabIndex = 1017;
            this.lblIntermediary.Text = "Please select Intermediary";
            // 
            // cboIntermediary
            // 
            this.cboIntermediary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntermediary.ItemHeight = 13;
            this.cboIntermediary.Location = new System.Drawing.Point(238, 266);
            this.cboIntermediary.Name = "cboIntermediary";
            this.cboIntermediary.Size = new System.Drawing.Size(165, 21);
            this.cboIntermediary.TabIndex = 1015;
            // 
            // lblKFINotFound
            // 
            this.lblKFINotFound.ForeColor = System.Drawing.Color.Black;
            this.lblKFINotFound.Location = new System.Drawing.Point(240, 117);
            this.lblKFINotFound.Name = "lblKFINotFound";
            this.lblKFINotFound.Size = new System.Drawing.Size(340, 16);
            this.lblKFINotFound.TabIndex = 566;
            this.lblKFINotFound.Text = "The Illustration associated with this application could not be found.";
            this.lblKFINotFound.Visible = false;
            // 
            // kfiRef
            // 
            this.kfiRef.BackColor = System.Drawing.Color.Transparent;
            this.kfiRef.ControlText = "";
            this.kfiRef.Location = new System.Drawing.Point(238, 84);
            this.kfiRef.Name = "kfiRef";
            this.kfiRef.Size = new System.Drawing.Size(160, 26);
            this.kfiRef.TabIndex = 565;
            // 
            // lblHeadingGeneralInfo
            // 
            this.lblHeadingGeneralInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingGeneralInfo.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingGeneralInfo.Name = "lblHeadingGeneralInfo";
            this.lblHeadingGeneralInfo.Size = new System.Drawing.Size(154, 14);
            this.lblHeadingGeneralInfo.TabIndex = 564;
            this.lblHeadingGeneralInfo.Text = "GENERAL INFORMATION";
            // 
            // lblCurrentDate
            // 
            this.lblCurrentDate.BackColor = System.Drawing.SystemColors.Window;
            this.lblCurrentDate.Location = new System.Drawing.Point(22, 234);
            this.lblCurrentDate.Name = "lblCurrentDate";
            this.lblCurrentDate.Size = new System.Drawing.Size(88, 16);
            this.lblCurrentDate.TabIndex = 563;
            this.lblCurrentDate.Text = "Current Date";
            // 
            // lblCurrentDateWarning
            // 
            this.lblCurrentDateWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentDateWarning.Location = new System.Drawing.Point(429, 232);
            this.lblCurrentDateWarning.Name = "lblCurrentDateWarning";
            this.lblCurrentDateWarning.Size = new System.Drawing.Size(190, 65);
            this.lblCurrentDateWarning.TabIndex = 562;
            // 
            // tbAIPReference
            // 
            this.tbAIPReference.Location = new System.Drawing.Point(238, 46);
            this.tbAIPReference.MaxLength = 8;
            this.tbAIPReference.Name = "tbAIPReference";
            this.tbAIPReference.ReadOnly = true;
            this.tbAIPReference.Size = new System.Drawing.Size(216, 20);
            this.tbAIPReference.TabIndex = 1;
            // 
            // dfCurrentDate
            // 
            this.dfCurrentDate.BackColor = System.Drawing.SystemColors.Window;
            this.dfCurrentDate.ControlText = "";
            this.dfCurrentDate.Location = new System.Drawing.Point(218, 230);
            this.dfCurrentDate.Name = "dfCurrentDate";
            this.dfCurrentDate.Size = new System.Drawing.Size(190, 20);
            this.dfCurrentDate.TabIndex = 6;
            // 
            // grpbxJointApplication
            // 
            this.grpbxJointApplication.BackColor = System.Drawing.SystemColors.Window;
            this.grpbxJointApplication.Controls.Add(this.yesNoJointApplication);
            this.grpbxJointApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpbxJointApplication.Location = new System.Drawing.Point(647, 312);
            this.grpbxJointApplication.Name = "grpbxJointApplication";
            this.grpbxJointApplication.Size = new System.Drawing.Size(154, 56);
            this.grpbxJointApplication.TabIndex = 545;
            this.grpbxJointApplication.TabStop = false;
            this.grpbxJointApplication.Text = "Is this a joint application?";
            this.grpbxJointApplication.Visible = false;
            // 
            // yesNoJointApplication
            // 
            this.yesNoJointApplication.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoJointApplication.ControlText = "";
            this.yesNoJointApplication.Enabled = false;
            this.yesNoJointApplication.Location = new System.Drawing.Point(32, 20);
            this.yesNoJointApplication.Name = "yesNoJointApplication";
            this.yesNoJointApplication.NoChecked = false;
            this.yesNoJointApplication.Size = new System.Drawing.Size(96, 24);
            this.yesNoJointApplication.TabIndex = 3;
            this.yesNoJointApplication.Visible = false;
            this.yesNoJointApplication.YesChecked = false;
            // 
            // lblKFIRef
            // 
            this.lblKFIRef.BackColor = System.Drawing.SystemColors.Window;
            this.lblKFIRef.Location = new System.Drawing.Point(22, 88);
            this.lblKFIRef.Name = "lblKFIRef";
            this.lblKFIRef.Size = new System.Drawing.Size(217, 20);
            this.lblKFIRef.TabIndex = 552;
            this.lblKFIRef.Text = "DorraBex Illustration reference number";
            // 
            // lblAIPReference
            // 
            this.lblAIPReference.BackColor = System.Drawing.SystemColors.Window;
            this.lblAIPReference.Location = new System.Drawing.Point(22, 48);
            this.lblAIPReference.Name = "lblAIPReference";
            this.lblAIPReference.Size = new System.Drawing.Size(158, 16);
            this.lblAIPReference.TabIndex = 551;
            this.lblAIPReference.Text = "Application Number";
            // 
            // TabIntIntroUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.grpbxHowManyBtls);
            this.Controls.Add(this.grpbxIdentityVerified);
            this.Controls.Add(this.cboNetwork);
            this.Controls.Add(this.lblNetwork);
            this.Controls.Add(this.lblIntermediary);
            this.Controls.Add(this.cboIntermediary);
            this.Controls.Add(this.lblKFINotFound);
            this.Controls.Add(this.kfiRef);
            this.Controls.Add(this.lblHeadingGeneralInfo);
            this.Controls.Add(this.lblCurrentDate);
            this.Controls.Add(this.lblCurrentDateWarning);
            this.Controls.Add(this.tbAIPReference);
            this.Controls.Add(this.dfCurrentDate);
            this.Controls.Add(this.grpbxJointApplication);
            this.Controls.Add(this.lblKFIRef);
            this.Controls.Add(this.lblAIPReference);
            this.Name = "TabIntIntroUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.grpbxHowManyBtls, 0);
            this.Controls.SetChildIndex(this.grpbxIdentityVerified, 0);
            this.Controls.SetChildIndex(this.cboNetwork, 0);
            this.Controls.SetChildIndex(this.lblNetwork, 0);
            this.Controls.SetChildIndex(this.lblIntermediary, 0);
            this.Controls.SetChildIndex(this.cboIntermediary, 0);
            this.Controls.SetChildIndex(this.lblKFINotFound, 0);
            this.Controls.SetChildIndex(this.kfiRef, 0);
            this.Controls.SetChildIndex(this.lblHeadingGeneralInfo, 0);
            this.Controls.SetChildIndex(this.lblCurrentDate, 0);
            this.Controls.SetChildIndex(this.lblCurrentDateWarning, 0);
            this.Controls.SetChildIndex(this.tbAIPReference, 0);
            this.Controls.SetChildIndex(this.dfCurrentDate, 0);
            this.Controls.SetChildIndex(this.grpbxJointApplication, 0);
            this.Controls.SetChildIndex(this.lblKFIRef, 0);
            this.Controls.SetChildIndex(this.lblAIPReference, 0);
            this.grpbxHowManyBtls.ResumeLayout(false);
            this.grpbxIdentityVerified.ResumeLayout(false);
            this.grpbxJointApplication.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
