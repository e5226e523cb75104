using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
	public class TabIntIntroUserControl : SubTabNamelessContainer
	{
		public System.Windows.Forms.GroupBox grpbxIdentityVerified;
		public DorraBex.Offline.Forms.Shared.FaceToFaceOrNot faceToFaceOrNot;
		public System.Windows.Forms.Label lblKFINotFound;
		public DorraBex.Offline.Forms.Shared.AssociatedKFI kfiRef;
		public System.Windows.Forms.Label lblHeadingGeneralInfo;
		public System.Windows.Forms.TextBox tbAIPReference;
		public System.Windows.Forms.Label lblKFIRef;
		public System.Windows.Forms.Label lblAIPReference;
		public System.Windows.Forms.GroupBox grpbxLoanType;
		public DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage newLoanOrRemortgage;
		public System.Windows.Forms.GroupBox grpbxJointApplication;
		public DorraBex.Offline.Forms.Shared.YesNo yesNoJointApplication;
		public System.Windows.Forms.GroupBox grpbxSharedOwnership;
		public DorraBex.Offline.Forms.Shared.YesNo yesNoSharedOwnership;
		public DorraBex.Client.Utilities.NamelessFlowLayoutPanel pnlGeneralInformationQuestionFlow;
		public GroupBox grpbxCustomBuild;
		#region Constructor

		public TabIntIntroUserControl()
		{
			//The InitializeComponent method is the code that the Windows Forms Designer writes to set the properties 
			//for the UserControl and any child controls. Do not add code in there because you might end up deleting it, e.g. 
			//if someone else does some work in the designer. If you have code that needs to run after the property setting business, create a custom OnLoad method.
			InitializeComponent();
		}

		#endregion

		#region OnLoadInitialisation 

		/// <summary>
		/// Called at the end of the OnLoad event handler, use to do anything that needs to run after the UI has appeared
		/// </summary>
		protected override void OnLoadInitialisation()
		{
		}

		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private GroupBox grpbxIntermediary;
		public ComboBox cboIntermediary;
		public Label lblIntermediary;
		public Label lblNetwork;
        public ComboBox cboNetwork;
        public DorraBex.Offline.Forms.Shared.YesNo yesNoCustomBuild;

        /// <summary>
        /// This method is required for Designer support. Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.pnlGeneralInformationQuestionFlow = new DorraBex.Client.Utilities.NamelessFlowLayoutPanel();
            this.grpbxSharedOwnership = new System.Windows.Forms.GroupBox();
            this.yesNoSharedOwnership = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxCustomBuild = new System.Windows.Forms.GroupBox();
            this.yesNoCustomBuild = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxIdentityVerified = new System.Windows.Forms.GroupBox();
            this.faceToFaceOrNot = new DorraBex.Offline.Forms.Shared.FaceToFaceOrNot();
            this.lblKFINotFound = new System.Windows.Forms.Label();
            this.kfiRef = new DorraBex.Offline.Forms.Shared.AssociatedKFI();
            this.lblHeadingGeneralInfo = new System.Windows.Forms.Label();
            this.tbAIPReference = new System.Windows.Forms.TextBox();
            this.lblKFIRef = new System.Windows.Forms.Label();
            this.lblAIPReference = new System.Windows.Forms.Label();
            this.grpbxLoanType = new System.Windows.Forms.GroupBox();
            this.newLoanOrRemortgage = new DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage();
            this.grpbxJointApplication = new System.Windows.Forms.GroupBox();
            this.yesNoJointApplication = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxIntermediary = new System.Windows.Forms.GroupBox();
            this.cboIntermediary = new System.Windows.Forms.ComboBox();
            this.lblIntermediary = new System.Windows.Forms.Label();
            this.cboNetwork = new System.Windows.Forms.ComboBox();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.pnlGeneralInformationQuestionFlow.SuspendLayout();
            this.grpbxSharedOwnership.SuspendLayout();
            this.grpbxCustomBuild.SuspendLayout();
            this.grpbxIdentityVerified.SuspendLayout();
            this.grpbxLoanType.SuspendLayout();
            this.grpbxJointApplication.SuspendLayout();
            this.grpbxIntermediary.SuspendLayout();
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
            // pnlGeneralInformationQuestionFlow
            // 
            this.pnlGeneralInformationQuestionFlow.Controls.Add(this.grpbxSharedOwnership);
            this.pnlGeneralInformationQuestionFlow.Controls.Add(this.grpbxCustomBuild);
            this.pnlGeneralInformationQuestionFlow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlGeneralInformationQuestionFlow.Location = new System.Drawing.Point(21, 201);
            this.pnlGeneralInformationQuestionFlow.Name = "pnlGeneralInformationQuestionFlow";
            this.pnlGeneralInformationQuestionFlow.Size = new System.Drawing.Size(414, 150);
            this.pnlGeneralInformationQuestionFlow.TabIndex = 1001;
            this.pnlGeneralInformationQuestionFlow.WrapContents = false;
            // 
            // grpbxSharedOwnership
            // 
            this.grpbxSharedOwnership.Controls.Add(this.yesNoSharedOwnership);
            this.grpbxSharedOwnership.Location = new System.Drawing.Point(3, 3);
            this.grpbxSharedOwnership.Name = "grpbxSharedOwnership";
            this.grpbxSharedOwnership.Size = new System.Drawing.Size(408, 55);
            this.grpbxSharedOwnership.TabIndex = 562;
            this.grpbxSharedOwnership.TabStop = false;
            this.grpbxSharedOwnership.Text = "Is this a Shared Ownership application?";
            // 
            // yesNoSharedOwnership
            // 
            this.yesNoSharedOwnership.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoSharedOwnership.ControlText = "";
            this.yesNoSharedOwnership.Enabled = false;
            this.yesNoSharedOwnership.Location = new System.Drawing.Point(28, 20);
            this.yesNoSharedOwnership.Name = "yesNoSharedOwnership";
            this.yesNoSharedOwnership.NoChecked = false;
            this.yesNoSharedOwnership.Size = new System.Drawing.Size(96, 24);
            this.yesNoSharedOwnership.TabIndex = 2;
            this.yesNoSharedOwnership.YesChecked = false;
            // 
            // grpbxCustomBuild
            // 
            this.grpbxCustomBuild.Controls.Add(this.yesNoCustomBuild);
            this.grpbxCustomBuild.Location = new System.Drawing.Point(3, 64);
            this.grpbxCustomBuild.Name = "grpbxCustomBuild";
            this.grpbxCustomBuild.Size = new System.Drawing.Size(408, 55);
            this.grpbxCustomBuild.TabIndex = 564;
            this.grpbxCustomBuild.TabStop = false;
            this.grpbxCustomBuild.Text = "Is this a Custom Build application?";
            // 
            // yesNoCustomBuild
            // 
            this.yesNoCustomBuild.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoCustomBuild.ControlText = "";
            this.yesNoCustomBuild.Enabled = false;
            this.yesNoCustomBuild.Location = new System.Drawing.Point(28, 20);
            this.yesNoCustomBuild.Name = "yesNoCustomBuild";
            this.yesNoCustomBuild.NoChecked = false;
            this.yesNoCustomBuild.Size = new System.Drawing.Size(96, 24);
            this.yesNoCustomBuild.TabIndex = 2;
            this.yesNoCustomBuild.YesChecked = false;

            // 
            // grpbxIdentityVerified
            // 
            this.grpbxIdentityVerified.BackColor = System.Drawing.SystemColors.Window;
            this.grpbxIdentityVerified.Controls.Add(this.faceToFaceOrNot);
            this.grpbxIdentityVerified.Location = new System.Drawing.Point(449, 137);
            this.grpbxIdentityVerified.Name = "grpbxIdentityVerified";
            this.grpbxIdentityVerified.Size = new System.Drawing.Size(305, 55);
            this.grpbxIdentityVerified.TabIndex = 1000;
            this.grpbxIdentityVerified.TabStop = false;
            this.grpbxIdentityVerified.Text = "Please confirm how you verified the Applicant(s) identity?";
            // 
            // faceToFaceOrNot
            // 
            this.faceToFaceOrNot.BackColor = System.Drawing.SystemColors.Window;
            this.faceToFaceOrNot.ControlText = "";
            this.faceToFaceOrNot.FaceToFaceChecked = false;
            this.faceToFaceOrNot.Location = new System.Drawing.Point(28, 20);
            this.faceToFaceOrNot.Name = "faceToFaceOrNot";
            this.faceToFaceOrNot.NonFaceToFaceChecked = false;
            this.faceToFaceOrNot.Size = new System.Drawing.Size(209, 24);
            this.faceToFaceOrNot.TabIndex = 0;
            // 
            // lblKFINotFound
            // 
            this.lblKFINotFound.ForeColor = Color.Black;
            this.lblKFINotFound.Location = new System.Drawing.Point(236, 98);
            this.lblKFINotFound.Name = "lblKFINotFound";
            this.lblKFINotFound.Size = new System.Drawing.Size(200, 26);
            this.lblKFINotFound.TabIndex = 566;
            this.lblKFINotFound.Text = "The Illustration associated with this application could not be found.";
            this.lblKFINotFound.Visible = false;
            // 
            // kfiRef
            // 
            this.kfiRef.BackColor = System.Drawing.Color.Transparent;
            this.kfiRef.ControlText = "";
            this.kfiRef.Location = new System.Drawing.Point(236, 71);
            this.kfiRef.Name = "kfiRef";
            this.kfiRef.Size = new System.Drawing.Size(160, 26);
            this.kfiRef.TabIndex = 565;
            // 
            // lblHeadingGeneralInfo
            // 
            this.lblHeadingGeneralInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingGeneralInfo.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingGeneralInfo.Name = "lblHeadingGeneralInfo";
            this.lblHeadingGeneralInfo.Size = new System.Drawing.Size(154, 14);
            this.lblHeadingGeneralInfo.TabIndex = 564;
            this.lblHeadingGeneralInfo.Text = "GENERAL INFORMATION";
            // 
            // tbAIPReference
            // 
            this.tbAIPReference.Location = new System.Drawing.Point(238, 39);
            this.tbAIPReference.MaxLength = 8;
            this.tbAIPReference.Name = "tbAIPReference";
            this.tbAIPReference.ReadOnly = true;
            this.tbAIPReference.Size = new System.Drawing.Size(163, 20);
            this.tbAIPReference.TabIndex = 1;
            // 
            // lblKFIRef
            // 
            this.lblKFIRef.BackColor = System.Drawing.SystemColors.Window;
            this.lblKFIRef.Location = new System.Drawing.Point(22, 65);
            this.lblKFIRef.Name = "lblKFIRef";
            this.lblKFIRef.Size = new System.Drawing.Size(212, 40);
            this.lblKFIRef.TabIndex = 552;
            this.lblKFIRef.Text = "If you have a DorraBex Illustration you wish to use with this application ins" +
    "ert the ref number here";
            // 
            // lblAIPReference
            // 
            this.lblAIPReference.BackColor = System.Drawing.SystemColors.Window;
            this.lblAIPReference.Location = new System.Drawing.Point(22, 41);
            this.lblAIPReference.Name = "lblAIPReference";
            this.lblAIPReference.Size = new System.Drawing.Size(158, 16);
            this.lblAIPReference.TabIndex = 551;
            this.lblAIPReference.Text = "Application Reference Number";
            // 
            // grpbxLoanType
            // 
            this.grpbxLoanType.BackColor = System.Drawing.SystemColors.Window;
            this.grpbxLoanType.Controls.Add(this.newLoanOrRemortgage);
            this.grpbxLoanType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpbxLoanType.Location = new System.Drawing.Point(189, 137);
            this.grpbxLoanType.Name = "grpbxLoanType";
            this.grpbxLoanType.Size = new System.Drawing.Size(243, 55);
            this.grpbxLoanType.TabIndex = 546;
            this.grpbxLoanType.TabStop = false;
            this.grpbxLoanType.Text = "Please select type of loan";
            // 
            // newLoanOrRemortgage
            // 
            this.newLoanOrRemortgage.BackColor = System.Drawing.SystemColors.Window;
            this.newLoanOrRemortgage.ControlText = "";
            this.newLoanOrRemortgage.Enabled = false;
            this.newLoanOrRemortgage.Location = new System.Drawing.Point(28, 20);
            this.newLoanOrRemortgage.Name = "newLoanOrRemortgage";
            this.newLoanOrRemortgage.NewLoanChecked = false;
            this.newLoanOrRemortgage.RemortgageChecked = false;
            this.newLoanOrRemortgage.Size = new System.Drawing.Size(172, 24);
            this.newLoanOrRemortgage.TabIndex = 4;
            // 
            // grpbxJointApplication
            // 
            this.grpbxJointApplication.BackColor = System.Drawing.SystemColors.Window;
            this.grpbxJointApplication.Controls.Add(this.yesNoJointApplication);
            this.grpbxJointApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpbxJointApplication.Location = new System.Drawing.Point(22, 137);
            this.grpbxJointApplication.Name = "grpbxJointApplication";
            this.grpbxJointApplication.Size = new System.Drawing.Size(154, 55);
            this.grpbxJointApplication.TabIndex = 545;
            this.grpbxJointApplication.TabStop = false;
            this.grpbxJointApplication.Text = "Is this a joint application?";
            // 
            // yesNoJointApplication
            // 
            this.yesNoJointApplication.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoJointApplication.ControlText = "";
            this.yesNoJointApplication.Enabled = false;
            this.yesNoJointApplication.Location = new System.Drawing.Point(28, 20);
            this.yesNoJointApplication.Name = "yesNoJointApplication";
            this.yesNoJointApplication.NoChecked = false;
            this.yesNoJointApplication.Size = new System.Drawing.Size(96, 24);
            this.yesNoJointApplication.TabIndex = 3;
            this.yesNoJointApplication.YesChecked = false;
            // 
            // grpbxIntermediary
            // 
            this.grpbxIntermediary.Controls.Add(this.cboIntermediary);
            this.grpbxIntermediary.Controls.Add(this.lblIntermediary);

			this.grpbxIntermediary.Controls.Add(this.cboNetwork);
			this.grpbxIntermediary.Controls.Add(this.lblNetwork);
			this.grpbxIntermediary.Location = new System.Drawing.Point(452, 13);
            this.grpbxIntermediary.Name = "grpbxIntermediary";
            this.grpbxIntermediary.Size = new System.Drawing.Size(302, 111);
            this.grpbxIntermediary.TabIndex = 1029;
            this.grpbxIntermediary.TabStop = false;
            // 
            // cboIntermediary
            // 
            this.cboIntermediary.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboIntermediary.ItemHeight = 13;
            this.cboIntermediary.Location = new System.Drawing.Point(11, 30);
            this.cboIntermediary.Name = "cboIntermediary";
            this.cboIntermediary.Size = new System.Drawing.Size(163, 21);
            this.cboIntermediary.TabIndex = 4;
			// 
			// lblIntermediary
			// 
			this.lblIntermediary.BackColor = System.Drawing.SystemColors.Window;
			this.lblIntermediary.Location = new System.Drawing.Point(9, 14);
			this.lblIntermediary.Name = "lblIntermediary";
			this.lblIntermediary.Size = new System.Drawing.Size(149, 14);
			this.lblIntermediary.TabIndex = 670;
			this.lblIntermediary.Text = "Please select Intermediary";
			// 
			// cboNetwork
			// 
			this.cboNetwork.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNetwork.ItemHeight = 13;
            this.cboNetwork.Location = new System.Drawing.Point(11, 75);
            this.cboNetwork.Name = "cboNetwork";
            this.cboNetwork.Size = new System.Drawing.Size(278, 21);
            this.cboNetwork.TabIndex = 669;
			// 
			// lblNetwork
			// 
			this.lblNetwork.BackColor = System.Drawing.SystemColors.Window;
			this.lblNetwork.Location = new System.Drawing.Point(9, 57);
			this.lblNetwork.Name = "lblNetwork";
			this.lblNetwork.Size = new System.Drawing.Size(292, 16);
			this.lblNetwork.TabIndex = 671;
			this.lblNetwork.Text = "Which Club or Network are you using for this application?";
			// 
			// TabIntIntroUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.grpbxIntermediary);
			this.Controls.Add(this.grpbxJointApplication);
            this.Controls.Add(this.grpbxLoanType);
            this.Controls.Add(this.lblAIPReference);
            this.Controls.Add(this.lblKFIRef);
            this.Controls.Add(this.tbAIPReference);
            this.Controls.Add(this.lblHeadingGeneralInfo);
            this.Controls.Add(this.kfiRef);
            this.Controls.Add(this.lblKFINotFound);
            this.Controls.Add(this.grpbxIdentityVerified);
            this.Controls.Add(this.pnlGeneralInformationQuestionFlow);
            this.Name = "TabIntIntroUserControl";
			this.Size = new System.Drawing.Size(775, 350);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.pnlGeneralInformationQuestionFlow, 0);
            this.Controls.SetChildIndex(this.grpbxIdentityVerified, 0);
            this.Controls.SetChildIndex(this.lblKFINotFound, 0);
            this.Controls.SetChildIndex(this.kfiRef, 0);
            this.Controls.SetChildIndex(this.lblHeadingGeneralInfo, 0);
            this.Controls.SetChildIndex(this.tbAIPReference, 0);
            this.Controls.SetChildIndex(this.lblKFIRef, 0);
            this.Controls.SetChildIndex(this.lblAIPReference, 0);
            this.Controls.SetChildIndex(this.grpbxLoanType, 0);
            this.Controls.SetChildIndex(this.grpbxJointApplication, 0);
            this.Controls.SetChildIndex(this.grpbxIntermediary, 0);
            this.pnlGeneralInformationQuestionFlow.ResumeLayout(false);
            this.grpbxSharedOwnership.ResumeLayout(false);
            this.grpbxCustomBuild.ResumeLayout(false);
            this.grpbxIdentityVerified.ResumeLayout(false);
            this.grpbxLoanType.ResumeLayout(false);
            this.grpbxJointApplication.ResumeLayout(false);
            this.grpbxIntermediary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion
	}
}
