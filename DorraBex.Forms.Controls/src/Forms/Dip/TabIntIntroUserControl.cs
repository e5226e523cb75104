/*
 * Builds a Windows Forms tab of intro questions for a decision in principle. It offers
 * intermediary and route drop-downs, an illustration reference box, yes/no answers and a
 * buy-to-let count. The controls are exposed as public fields and the tab has no logic of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    public class TabIntIntroUserControl : SubTabNamelessContainer
    {
        public Label lblKFI;
        public GroupBox grpbxJoint;
        public GroupBox grpbxLoanType;
        public YesNo yesNoJoint;
        public NewLoanOrRemortgage newLoanOrRemortgage1;
        public KFI kfi;
        public ComboBox cmbRoute;
        public Label lblRoute;
        public ComboBox cmbIntermediary;
        public Label lblIntermediary;
        /// <summary>
        /// Stays hidden and starts with No checked.
        /// </summary>
        public YesNo yesNoBuyToLet;
        public Label lblIntroTitle;
        public GroupBox grpbxApplicantEver;
        public YesNo yesNoApplicantEver;
        public Label lblApplicantEver;
        public GroupBox grpbxSharedOwnership;
        public YesNo yesNoSharedOwnership;
        public GroupBox grpbxEitherAppIsGuarantor;
        public YesNo yesNoEitherAppIsGuarantor;
        public GroupBox grpbxUpfrontPrimaryResidence;
        public YesNo yesNoUpfrontPrimaryResidence;
        public GroupBox grpbxCustomBuild;
        public YesNo yesNoCustomBuild;
        public GroupBox grpbxHowManyBtls;
        public Label lblHowManyBtls;
        public TextBox tbHowManyBtls;
        public Label lblHasMortgagedBtls;
        public YesNo yesNoHasMortgagedBtls;


        public TabIntIntroUserControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Empty, so this tab adds no load-time setup.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }



        /// <summary>
        /// Components are released only on explicit disposal, then the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Layout is suspended so children lay out once. Each SetChildIndex(…, 0) puts its control
        /// on top, so yesNoBuyToLet ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpbxHowManyBtls = new System.Windows.Forms.GroupBox();
            this.yesNoHasMortgagedBtls = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblHasMortgagedBtls = new System.Windows.Forms.Label();
            this.tbHowManyBtls = new System.Windows.Forms.TextBox();
            this.lblHowManyBtls = new System.Windows.Forms.Label();
            this.grpbxCustomBuild = new System.Windows.Forms.GroupBox();
            this.yesNoCustomBuild = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxSharedOwnership = new System.Windows.Forms.GroupBox();
            this.yesNoSharedOwnership = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxEitherAppIsGuarantor = new System.Windows.Forms.GroupBox();
            this.yesNoEitherAppIsGuarantor = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxUpfrontPrimaryResidence = new System.Windows.Forms.GroupBox();
            this.yesNoUpfrontPrimaryResidence = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxApplicantEver = new System.Windows.Forms.GroupBox();
            this.yesNoApplicantEver = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblApplicantEver = new System.Windows.Forms.Label();
            this.lblIntroTitle = new System.Windows.Forms.Label();
            this.cmbRoute = new System.Windows.Forms.ComboBox();
            this.lblRoute = new System.Windows.Forms.Label();
            this.cmbIntermediary = new System.Windows.Forms.ComboBox();
            this.lblIntermediary = new System.Windows.Forms.Label();
            this.kfi = new DorraBex.Offline.Forms.Shared.KFI();
            this.grpbxLoanType = new System.Windows.Forms.GroupBox();
            this.newLoanOrRemortgage1 = new DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage();
            this.grpbxJoint = new System.Windows.Forms.GroupBox();
            this.yesNoJoint = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblKFI = new System.Windows.Forms.Label();
            this.yesNoBuyToLet = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxHowManyBtls.SuspendLayout();
            this.grpbxCustomBuild.SuspendLayout();
            this.grpbxSharedOwnership.SuspendLayout();
            this.grpbxEitherAppIsGuarantor.SuspendLayout();
            this.grpbxUpfrontPrimaryResidence.SuspendLayout();
            this.grpbxApplicantEver.SuspendLayout();
            this.grpbxLoanType.SuspendLayout();
            this.grpbxJoint.SuspendLayout();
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
            // grpbxHowManyBtls
            // 
            this.grpbxHowManyBtls.Controls.Add(this.yesNoHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.tbHowManyBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHowManyBtls);
            this.grpbxHowManyBtls.Location = new System.Drawing.Point(26, 282);
            this.grpbxHowManyBtls.Name = "grpbxHowManyBtls";
            this.grpbxHowManyBtls.Size = new System.Drawing.Size(720, 78);
            this.grpbxHowManyBtls.TabIndex = 566;
            this.grpbxHowManyBtls.TabStop = false;
            // 
            // yesNoHasMortgagedBtls
            // 
            this.yesNoHasMortgagedBtls.BackColor = System.Drawing.Color.Transparent;
            this.yesNoHasMortgagedBtls.ControlText = "";
            this.yesNoHasMortgagedBtls.Location = new System.Drawing.Point(588, 12);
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
            this.tbHowManyBtls.Location = new System.Drawing.Point(588, 40);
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
            this.lblHowManyBtls.Text = "On completion of this loan, how many buy-to-let mortgaged properties will all the" +
    " applicants have in total, either together or separately?";
            // 
            // grpbxCustomBuild
            // 
            this.grpbxCustomBuild.Controls.Add(this.yesNoCustomBuild);
            this.grpbxCustomBuild.Location = new System.Drawing.Point(535, 244);
            this.grpbxCustomBuild.Name = "grpbxCustomBuild";
            this.grpbxCustomBuild.Size = new System.Drawing.Size(211, 52);
            this.grpbxCustomBuild.TabIndex = 565;
            this.grpbxCustomBuild.TabStop = false;
            this.grpbxCustomBuild.Text = "Is this a Custom Build application?";
            // 
            // yesNoCustomBuild
            // 
            this.yesNoCustomBuild.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoCustomBuild.ControlText = "";
            this.yesNoCustomBuild.Location = new System.Drawing.Point(28, 20);
            this.yesNoCustomBuild.Name = "yesNoCustomBuild";
            this.yesNoCustomBuild.NoChecked = false;
            this.yesNoCustomBuild.Size = new System.Drawing.Size(96, 24);
            this.yesNoCustomBuild.TabIndex = 2;
            this.yesNoCustomBuild.YesChecked = false;
            // 
            // grpbxSharedOwnership
            // 
            this.grpbxSharedOwnership.Controls.Add(this.yesNoSharedOwnership);
            this.grpbxSharedOwnership.Location = new System.Drawing.Point(535, 185);
            this.grpbxSharedOwnership.Name = "grpbxSharedOwnership";
            this.grpbxSharedOwnership.Size = new System.Drawing.Size(211, 52);
            this.grpbxSharedOwnership.TabIndex = 562;
            this.grpbxSharedOwnership.TabStop = false;
            this.grpbxSharedOwnership.Text = "Is this a Shared Ownership application?";
            // 
            // yesNoSharedOwnership
            // 
            this.yesNoSharedOwnership.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoSharedOwnership.ControlText = "";
            this.yesNoSharedOwnership.Location = new System.Drawing.Point(28, 20);
            this.yesNoSharedOwnership.Name = "yesNoSharedOwnership";
            this.yesNoSharedOwnership.NoChecked = false;
            this.yesNoSharedOwnership.Size = new System.Drawing.Size(96, 24);
            this.yesNoSharedOwnership.TabIndex = 2;
            this.yesNoSharedOwnership.YesChecked = false;
            // 
            // grpbxEitherAppIsGuarantor
            // 
            this.grpbxEitherAppIsGuarantor.Controls.Add(this.yesNoEitherAppIsGuarantor);
            this.grpbxEitherAppIsGuarantor.Location = new System.Drawing.Point(26, 244);
            this.grpbxEitherAppIsGuarantor.Name = "grpbxEitherAppIsGuarantor";
            this.grpbxEitherAppIsGuarantor.Size = new System.Drawing.Size(174, 52);
            this.grpbxEitherAppIsGuarantor.TabIndex = 564;
            this.grpbxEitherAppIsGuarantor.TabStop = false;
            this.grpbxEitherAppIsGuarantor.Text = "Is either applicant a guarantor?";
            // 
            // yesNoEitherAppIsGuarantor
            // 
            this.yesNoEitherAppIsGuarantor.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoEitherAppIsGuarantor.ControlText = "";
            this.yesNoEitherAppIsGuarantor.Location = new System.Drawing.Point(28, 20);
            this.yesNoEitherAppIsGuarantor.Name = "yesNoEitherAppIsGuarantor";
            this.yesNoEitherAppIsGuarantor.NoChecked = false;
            this.yesNoEitherAppIsGuarantor.Size = new System.Drawing.Size(96, 24);
            this.yesNoEitherAppIsGuarantor.TabIndex = 2;
            this.yesNoEitherAppIsGuarantor.YesChecked = false;
            // 
            // grpbxUpfrontPrimaryResidence
            // 
            this.grpbxUpfrontPrimaryResidence.Controls.Add(this.yesNoUpfrontPrimaryResidence);
            this.grpbxUpfrontPrimaryResidence.Location = new System.Drawing.Point(216, 244);
            this.grpbxUpfrontPrimaryResidence.Name = "grpbxUpfrontPrimaryResidence";
            this.grpbxUpfrontPrimaryResidence.Size = new System.Drawing.Size(303, 52);
            this.grpbxUpfrontPrimaryResidence.TabIndex = 563;
            this.grpbxUpfrontPrimaryResidence.TabStop = false;
            this.grpbxUpfrontPrimaryResidence.Text = "Will this property be the primary residence for all applicants?";
            // 
            // yesNoUpfrontPrimaryResidence
            // 
            this.yesNoUpfrontPrimaryResidence.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoUpfrontPrimaryResidence.ControlText = "";
            this.yesNoUpfrontPrimaryResidence.Location = new System.Drawing.Point(28, 20);
            this.yesNoUpfrontPrimaryResidence.Name = "yesNoUpfrontPrimaryResidence";
            this.yesNoUpfrontPrimaryResidence.NoChecked = false;
            this.yesNoUpfrontPrimaryResidence.Size = new System.Drawing.Size(96, 24);
            this.yesNoUpfrontPrimaryResidence.TabIndex = 2;
            this.yesNoUpfrontPrimaryResidence.YesChecked = false;
            // 
            // grpbxApplicantEver
            // 
            this.grpbxApplicantEver.Controls.Add(this.yesNoApplicantEver);
            this.grpbxApplicantEver.Controls.Add(this.lblApplicantEver);
            this.grpbxApplicantEver.Location = new System.Drawing.Point(26, 121);
            this.grpbxApplicantEver.Name = "grpbxApplicantEver";
            this.grpbxApplicantEver.Size = new System.Drawing.Size(720, 60);
            this.grpbxApplicantEver.TabIndex = 561;
            this.grpbxApplicantEver.TabStop = false;
            this.grpbxApplicantEver.Text = "Has any applicant for this loan ever:";
            // 
            // yesNoApplicantEver
            // 
            this.yesNoApplicantEver.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoApplicantEver.ControlText = "";
            this.yesNoApplicantEver.Location = new System.Drawing.Point(588, 22);
            this.yesNoApplicantEver.Name = "yesNoApplicantEver";
            this.yesNoApplicantEver.NoChecked = false;
            this.yesNoApplicantEver.Size = new System.Drawing.Size(96, 26);
            this.yesNoApplicantEver.TabIndex = 561;
            this.yesNoApplicantEver.YesChecked = false;
            // 
            // lblApplicantEver
            // 
            this.lblApplicantEver.Location = new System.Drawing.Point(13, 21);
            this.lblApplicantEver.Name = "lblApplicantEver";
            this.lblApplicantEver.Size = new System.Drawing.Size(565, 29);
            this.lblApplicantEver.TabIndex = 560;
            this.lblApplicantEver.Text = "Had a property taken into possession by a lender (including voluntarily)? Been d" +
    "eclared insolvent (bankruptcy, IVA , DRO etc)?";
            // 
            // lblIntroTitle
            // 
            this.lblIntroTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntroTitle.Location = new System.Drawing.Point(12, 9);
            this.lblIntroTitle.Name = "lblIntroTitle";
            this.lblIntroTitle.Size = new System.Drawing.Size(349, 16);
            this.lblIntroTitle.TabIndex = 560;
            this.lblIntroTitle.Text = "Important information - Decision in principle";
            // 
            // cmbRoute
            // 
            this.cmbRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoute.Location = new System.Drawing.Point(226, 74);
            this.cmbRoute.Name = "cmbRoute";
            this.cmbRoute.Size = new System.Drawing.Size(246, 21);
            this.cmbRoute.TabIndex = 5;
            // 
            // lblRoute
            // 
            this.lblRoute.Location = new System.Drawing.Point(24, 76);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(192, 16);
            this.lblRoute.TabIndex = 558;
            this.lblRoute.Text = "Which club or network are you using?";
            // 
            // cmbIntermediary
            // 
            this.cmbIntermediary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntermediary.Location = new System.Drawing.Point(226, 48);
            this.cmbIntermediary.Name = "cmbIntermediary";
            this.cmbIntermediary.Size = new System.Drawing.Size(246, 21);
            this.cmbIntermediary.TabIndex = 0;
            // 
            // lblIntermediary
            // 
            this.lblIntermediary.Location = new System.Drawing.Point(24, 52);
            this.lblIntermediary.Name = "lblIntermediary";
            this.lblIntermediary.Size = new System.Drawing.Size(138, 14);
            this.lblIntermediary.TabIndex = 556;
            this.lblIntermediary.Text = "Please select Intermediary";
            // 
            // kfi
            // 
            this.kfi.BackColor = System.Drawing.Color.Transparent;
            this.kfi.ControlText = "";
            this.kfi.Location = new System.Drawing.Point(612, 71);
            this.kfi.Name = "kfi";
            this.kfi.Size = new System.Drawing.Size(139, 24);
            this.kfi.TabIndex = 1;
            this.kfi.TabStop = false;
            // 
            // grpbxLoanType
            // 
            this.grpbxLoanType.Controls.Add(this.newLoanOrRemortgage1);
            this.grpbxLoanType.Location = new System.Drawing.Point(216, 185);
            this.grpbxLoanType.Name = "grpbxLoanType";
            this.grpbxLoanType.Size = new System.Drawing.Size(303, 52);
            this.grpbxLoanType.TabIndex = 9;
            this.grpbxLoanType.TabStop = false;
            this.grpbxLoanType.Text = "Please select type of loan";
            // 
            // newLoanOrRemortgage1
            // 
            this.newLoanOrRemortgage1.BackColor = System.Drawing.SystemColors.Window;
            this.newLoanOrRemortgage1.ControlText = "";
            this.newLoanOrRemortgage1.Location = new System.Drawing.Point(28, 20);
            this.newLoanOrRemortgage1.Name = "newLoanOrRemortgage1";
            this.newLoanOrRemortgage1.NewLoanChecked = false;
            this.newLoanOrRemortgage1.RemortgageChecked = false;
            this.newLoanOrRemortgage1.Size = new System.Drawing.Size(164, 24);
            this.newLoanOrRemortgage1.TabIndex = 3;
            // 
            // grpbxJoint
            // 
            this.grpbxJoint.Controls.Add(this.yesNoJoint);
            this.grpbxJoint.Location = new System.Drawing.Point(26, 185);
            this.grpbxJoint.Name = "grpbxJoint";
            this.grpbxJoint.Size = new System.Drawing.Size(174, 52);
            this.grpbxJoint.TabIndex = 5;
            this.grpbxJoint.TabStop = false;
            this.grpbxJoint.Text = "Is this a joint application?";
            // 
            // yesNoJoint
            // 
            this.yesNoJoint.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoJoint.ControlText = "";
            this.yesNoJoint.Location = new System.Drawing.Point(28, 20);
            this.yesNoJoint.Name = "yesNoJoint";
            this.yesNoJoint.NoChecked = false;
            this.yesNoJoint.Size = new System.Drawing.Size(96, 24);
            this.yesNoJoint.TabIndex = 2;
            this.yesNoJoint.YesChecked = false;
            // 
            // lblKFI
            // 
            this.lblKFI.Location = new System.Drawing.Point(530, 42);
            this.lblKFI.Name = "lblKFI";
            this.lblKFI.Size = new System.Drawing.Size(230, 36);
            this.lblKFI.TabIndex = 55;
            this.lblKFI.Text = "If you have a DorraBex Illustration you wish to use with this DIP insert the" +
    " ref number here";
            // 
            // yesNoBuyToLet
            // 
            this.yesNoBuyToLet.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoBuyToLet.ControlText = "2";
            this.yesNoBuyToLet.Location = new System.Drawing.Point(672, 338);
            this.yesNoBuyToLet.Name = "yesNoBuyToLet";
            this.yesNoBuyToLet.NoChecked = true;
            this.yesNoBuyToLet.Size = new System.Drawing.Size(92, 24);
            this.yesNoBuyToLet.TabIndex = 0;
            this.yesNoBuyToLet.Visible = false;
            this.yesNoBuyToLet.YesChecked = false;
            // 
            // TabIntIntroUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.yesNoBuyToLet);
            this.Controls.Add(this.grpbxJoint);
            this.Controls.Add(this.grpbxLoanType);
            this.Controls.Add(this.kfi);
            this.Controls.Add(this.lblIntermediary);
            this.Controls.Add(this.cmbIntermediary);
            this.Controls.Add(this.lblRoute);
            this.Controls.Add(this.cmbRoute);
            this.Controls.Add(this.lblIntroTitle);
            this.Controls.Add(this.grpbxApplicantEver);
            this.Controls.Add(this.grpbxUpfrontPrimaryResidence);
            this.Controls.Add(this.grpbxEitherAppIsGuarantor);
            this.Controls.Add(this.grpbxSharedOwnership);
            this.Controls.Add(this.grpbxCustomBuild);
            this.Controls.Add(this.grpbxHowManyBtls);
            this.Controls.Add(this.lblKFI);
            this.Name = "TabIntIntroUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblKFI, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.grpbxHowManyBtls, 0);
            this.Controls.SetChildIndex(this.grpbxCustomBuild, 0);
            this.Controls.SetChildIndex(this.grpbxSharedOwnership, 0);
            this.Controls.SetChildIndex(this.grpbxEitherAppIsGuarantor, 0);
            this.Controls.SetChildIndex(this.grpbxUpfrontPrimaryResidence, 0);
            this.Controls.SetChildIndex(this.grpbxApplicantEver, 0);
            this.Controls.SetChildIndex(this.lblIntroTitle, 0);
            this.Controls.SetChildIndex(this.cmbRoute, 0);
            this.Controls.SetChildIndex(this.lblRoute, 0);
            this.Controls.SetChildIndex(this.cmbIntermediary, 0);
            this.Controls.SetChildIndex(this.lblIntermediary, 0);
            this.Controls.SetChildIndex(this.kfi, 0);
            this.Controls.SetChildIndex(this.grpbxLoanType, 0);
            this.Controls.SetChildIndex(this.grpbxJoint, 0);
            this.Controls.SetChildIndex(this.yesNoBuyToLet, 0);
            this.grpbxHowManyBtls.ResumeLayout(false);
            this.grpbxHowManyBtls.PerformLayout();
            this.grpbxCustomBuild.ResumeLayout(false);
            this.grpbxSharedOwnership.ResumeLayout(false);
            this.grpbxEitherAppIsGuarantor.ResumeLayout(false);
            this.grpbxUpfrontPrimaryResidence.ResumeLayout(false);
            this.grpbxApplicantEver.ResumeLayout(false);
            this.grpbxLoanType.ResumeLayout(false);
            this.grpbxJoint.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
