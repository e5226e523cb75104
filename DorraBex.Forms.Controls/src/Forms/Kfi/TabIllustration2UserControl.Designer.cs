using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    public class TabIllustration2UserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label lblHeadingILLUSTRATIONDETAILSII;
        public System.Windows.Forms.GroupBox grpbxLoanType;
        public System.Windows.Forms.GroupBox grpbxHowManyBtls;
        public YesNo yesNoHasMortgagedBtls;
        public System.Windows.Forms.Label lblHasMortgagedBtls;
        public System.Windows.Forms.TextBox tbHowManyBtls;
        public System.Windows.Forms.Label lblHowManyBtls;
        public System.Windows.Forms.GroupBox grpbxSharedOwnership;
        public YesNo yesNoSharedOwnership;
        public System.Windows.Forms.GroupBox grpbxCustomBuild;
        public YesNo yesNoCustomBuild;
        public System.Windows.Forms.GroupBox grpbxConsumerBuyToLet;
        public YesNo ynConsumerBuyToLet;
        private NamelessFlowLayoutPanel flwlytOptionalFields;
        public NewLoanOrRemortgage newLoanOrRemortgage;

        public TabIllustration2UserControl()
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeadingILLUSTRATIONDETAILSII = new System.Windows.Forms.Label();
            this.grpbxLoanType = new System.Windows.Forms.GroupBox();
            this.newLoanOrRemortgage = new DorraBex.Offline.Forms.Shared.NewLoanOrRemortgage();
            this.grpbxHowManyBtls = new System.Windows.Forms.GroupBox();
            this.yesNoHasMortgagedBtls = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblHasMortgagedBtls = new System.Windows.Forms.Label();
            this.tbHowManyBtls = new System.Windows.Forms.TextBox();
            this.lblHowManyBtls = new System.Windows.Forms.Label();
            this.grpbxSharedOwnership = new System.Windows.Forms.GroupBox();
            this.yesNoSharedOwnership = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxCustomBuild = new System.Windows.Forms.GroupBox();
            this.yesNoCustomBuild = new DorraBex.Offline.Forms.Shared.YesNo();
            this.grpbxConsumerBuyToLet = new System.Windows.Forms.GroupBox();
            this.ynConsumerBuyToLet = new DorraBex.Offline.Forms.Shared.YesNo();
            this.flwlytOptionalFields = new NamelessFlowLayoutPanel();
            this.grpbxLoanType.SuspendLayout();
            this.grpbxHowManyBtls.SuspendLayout();
            this.grpbxSharedOwnership.SuspendLayout();
            this.grpbxCustomBuild.SuspendLayout();
            this.grpbxConsumerBuyToLet.SuspendLayout();
            this.flwlytOptionalFields.SuspendLayout();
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
            // lblHeadingILLUSTRATIONDETAILSII
            // 
            this.lblHeadingILLUSTRATIONDETAILSII.AutoSize = true;
            this.lblHeadingILLUSTRATIONDETAILSII.BackColor = System.Drawing.SystemColors.Window;
            this.lblHeadingILLUSTRATIONDETAILSII.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingILLUSTRATIONDETAILSII.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingILLUSTRATIONDETAILSII.Name = "lblHeadingILLUSTRATIONDETAILSII";
            this.lblHeadingILLUSTRATIONDETAILSII.Size = new System.Drawing.Size(153, 13);
            this.lblHeadingILLUSTRATIONDETAILSII.TabIndex = 0;
            this.lblHeadingILLUSTRATIONDETAILSII.Text = "ILLUSTRATION DETAILS";
            // 
            // grpbxLoanType
            // 
            this.grpbxLoanType.Controls.Add(this.newLoanOrRemortgage);
            this.grpbxLoanType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpbxLoanType.Location = new System.Drawing.Point(26, 35);
            this.grpbxLoanType.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxLoanType.Name = "grpbxLoanType";
            this.grpbxLoanType.Size = new System.Drawing.Size(362, 56);
            this.grpbxLoanType.TabIndex = 629;
            this.grpbxLoanType.TabStop = false;
            this.grpbxLoanType.Text = "Please select type of loan";
            // 
            // newLoanOrRemortgage
            // 
            this.newLoanOrRemortgage.BackColor = System.Drawing.SystemColors.Window;
            this.newLoanOrRemortgage.ControlText = "";
            this.newLoanOrRemortgage.Location = new System.Drawing.Point(20, 23);
            this.newLoanOrRemortgage.Name = "newLoanOrRemortgage";
            this.newLoanOrRemortgage.NewLoanChecked = false;
            this.newLoanOrRemortgage.RemortgageChecked = false;
            this.newLoanOrRemortgage.Size = new System.Drawing.Size(164, 24);
            this.newLoanOrRemortgage.TabIndex = 11;
            // 
            // grpbxHowManyBtls
            // 
            this.grpbxHowManyBtls.Controls.Add(this.yesNoHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHasMortgagedBtls);
            this.grpbxHowManyBtls.Controls.Add(this.tbHowManyBtls);
            this.grpbxHowManyBtls.Controls.Add(this.lblHowManyBtls);
            this.grpbxHowManyBtls.Location = new System.Drawing.Point(0, 168);
            this.grpbxHowManyBtls.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxHowManyBtls.Name = "grpbxHowManyBtls";
            this.grpbxHowManyBtls.Size = new System.Drawing.Size(723, 78);
            this.grpbxHowManyBtls.TabIndex = 621;
            this.grpbxHowManyBtls.TabStop = false;
            this.grpbxHowManyBtls.Visible = false;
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
            this.lblHowManyBtls.Text = "On completion of this loan, how many buy-to-let mortgaged properties will all the" +
    " applicants have in total, either together or separately?";
            // 
            // grpbxSharedOwnership
            // 
            this.grpbxSharedOwnership.Controls.Add(this.yesNoSharedOwnership);
            this.grpbxSharedOwnership.Location = new System.Drawing.Point(0, 112);
            this.grpbxSharedOwnership.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxSharedOwnership.Name = "grpbxSharedOwnership";
            this.grpbxSharedOwnership.Size = new System.Drawing.Size(362, 56);
            this.grpbxSharedOwnership.TabIndex = 620;
            this.grpbxSharedOwnership.TabStop = false;
            this.grpbxSharedOwnership.Text = "Is this a Shared Ownership application?";
            // 
            // yesNoSharedOwnership
            // 
            this.yesNoSharedOwnership.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoSharedOwnership.ControlText = "";
            this.yesNoSharedOwnership.Location = new System.Drawing.Point(20, 23);
            this.yesNoSharedOwnership.Name = "yesNoSharedOwnership";
            this.yesNoSharedOwnership.NoChecked = false;
            this.yesNoSharedOwnership.Size = new System.Drawing.Size(96, 24);
            this.yesNoSharedOwnership.TabIndex = 2;
            this.yesNoSharedOwnership.YesChecked = false;
            // 
            // grpbxCustomBuild
            // 
            this.grpbxCustomBuild.Controls.Add(this.yesNoCustomBuild);
            this.grpbxCustomBuild.Location = new System.Drawing.Point(0, 56);
            this.grpbxCustomBuild.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxCustomBuild.Name = "grpbxCustomBuild";
            this.grpbxCustomBuild.Size = new System.Drawing.Size(362, 56);
            this.grpbxCustomBuild.TabIndex = 616;
            this.grpbxCustomBuild.TabStop = false;
            this.grpbxCustomBuild.Text = "Is this a Custom Build application?";
            // 
            // yesNoCustomBuild
            // 
            this.yesNoCustomBuild.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoCustomBuild.ControlText = "";
            this.yesNoCustomBuild.Location = new System.Drawing.Point(20, 23);
            this.yesNoCustomBuild.Name = "yesNoCustomBuild";
            this.yesNoCustomBuild.NoChecked = false;
            this.yesNoCustomBuild.Size = new System.Drawing.Size(96, 24);
            this.yesNoCustomBuild.TabIndex = 2;
            this.yesNoCustomBuild.YesChecked = false;
            // 
            // grpbxConsumerBuyToLet
            // 
            this.grpbxConsumerBuyToLet.Controls.Add(this.ynConsumerBuyToLet);
            this.grpbxConsumerBuyToLet.Location = new System.Drawing.Point(0, 0);
            this.grpbxConsumerBuyToLet.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxConsumerBuyToLet.Name = "grpbxConsumerBuyToLet";
            this.grpbxConsumerBuyToLet.Size = new System.Drawing.Size(362, 56);
            this.grpbxConsumerBuyToLet.TabIndex = 619;
            this.grpbxConsumerBuyToLet.TabStop = false;
            this.grpbxConsumerBuyToLet.Text = "Is this application a Consumer Buy to Let?";
            this.grpbxConsumerBuyToLet.Visible = false;
            // 
            // ynConsumerBuyToLet
            // 
            this.ynConsumerBuyToLet.BackColor = System.Drawing.SystemColors.Window;
            this.ynConsumerBuyToLet.ControlText = "";
            this.ynConsumerBuyToLet.Location = new System.Drawing.Point(20, 23);
            this.ynConsumerBuyToLet.Name = "ynConsumerBuyToLet";
            this.ynConsumerBuyToLet.NoChecked = false;
            this.ynConsumerBuyToLet.Size = new System.Drawing.Size(96, 24);
            this.ynConsumerBuyToLet.TabIndex = 618;
            this.ynConsumerBuyToLet.Visible = false;
            this.ynConsumerBuyToLet.YesChecked = false;
            // 
            // flwlytOptionalFields
            // 
            this.flwlytOptionalFields.Controls.Add(this.grpbxConsumerBuyToLet);
            this.flwlytOptionalFields.Controls.Add(this.grpbxCustomBuild);
            this.flwlytOptionalFields.Controls.Add(this.grpbxSharedOwnership);
            this.flwlytOptionalFields.Controls.Add(this.grpbxHowManyBtls);
            this.flwlytOptionalFields.Location = new System.Drawing.Point(26, 94);
            this.flwlytOptionalFields.Name = "flwlytOptionalFields";
            this.flwlytOptionalFields.Size = new System.Drawing.Size(723, 246);
            this.flwlytOptionalFields.TabIndex = 1029;
            // 
            // TabIllustration2UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.grpbxLoanType);
            this.Controls.Add(this.flwlytOptionalFields);
            this.Controls.Add(this.lblHeadingILLUSTRATIONDETAILSII);
            this.Name = "TabIllustration2UserControl";
            this.Size = new System.Drawing.Size(775, 362);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblHeadingILLUSTRATIONDETAILSII, 0);
            this.Controls.SetChildIndex(this.flwlytOptionalFields, 0);
            this.Controls.SetChildIndex(this.grpbxLoanType, 0);
            this.grpbxLoanType.ResumeLayout(false);
            this.grpbxHowManyBtls.ResumeLayout(false);
            this.grpbxHowManyBtls.PerformLayout();
            this.grpbxSharedOwnership.ResumeLayout(false);
            this.grpbxCustomBuild.ResumeLayout(false);
            this.grpbxConsumerBuyToLet.ResumeLayout(false);
            this.flwlytOptionalFields.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
