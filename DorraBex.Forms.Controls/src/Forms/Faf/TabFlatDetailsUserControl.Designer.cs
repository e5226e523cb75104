namespace DorraBex.Forms.Controls.Forms.Faf
{
    partial class TabFlatDetailsUserControl
    {
        protected override void Dispose(bool disposing)
        {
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
            this.yesNoFlatIsStudio = new DorraBex.Offline.Forms.Shared.YesNo();
            this.convertedOrPurposeBuilt = new DorraBex.Offline.Forms.Shared.ConvertedOrPurposeBuilt();
            this.tbNumStoreys = new System.Windows.Forms.TextBox();
            this.lblHowManyStoreys = new System.Windows.Forms.Label();
            this.lblHeadingFlatDetails = new System.Windows.Forms.Label();
            this.yesNoFlatHasDeckAccess = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblFlatHasDeckAccess = new System.Windows.Forms.Label();
            this.yesNoFlatHasLiftInBuilding = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblFlatHasLiftInBuilding = new System.Windows.Forms.Label();
            this.lblFlatIsStudio = new System.Windows.Forms.Label();
            this.lblFlatType = new System.Windows.Forms.Label();
            this.tbFlatsInBlockCount = new System.Windows.Forms.TextBox();
            this.lblFlatsInBlockCount = new System.Windows.Forms.Label();

            // 
            // yesNoFlatIsStudio
            // 
            this.yesNoFlatIsStudio.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoFlatIsStudio.ControlText = "";
            this.yesNoFlatIsStudio.Location = new System.Drawing.Point(288, 134);
            this.yesNoFlatIsStudio.Name = "yesNoFlatIsStudio";
            this.yesNoFlatIsStudio.NoChecked = false;
            this.yesNoFlatIsStudio.Size = new System.Drawing.Size(90, 24);
            this.yesNoFlatIsStudio.TabIndex = 1000;
            this.yesNoFlatIsStudio.YesChecked = false;
            // 
            // convertedOrPurposeBuilt
            // 
            this.convertedOrPurposeBuilt.BackColor = System.Drawing.SystemColors.Window;
            this.convertedOrPurposeBuilt.ControlText = "Converted";
            this.convertedOrPurposeBuilt.ConvertedChecked = true;
            this.convertedOrPurposeBuilt.FourInBlockChecked = false;
            this.convertedOrPurposeBuilt.IsFourInBlock = false;
            this.convertedOrPurposeBuilt.Location = new System.Drawing.Point(206, 106);
            this.convertedOrPurposeBuilt.Name = "convertedOrPurposeBuilt";
            this.convertedOrPurposeBuilt.PurposeBuiltChecked = false;
            this.convertedOrPurposeBuilt.Size = new System.Drawing.Size(166, 20);
            this.convertedOrPurposeBuilt.TabIndex = 3;
            // 
            // tbNumStoreys
            // 
            this.tbNumStoreys.Location = new System.Drawing.Point(316, 74);
            this.tbNumStoreys.MaxLength = 2;
            this.tbNumStoreys.Name = "tbNumStoreys";
            this.tbNumStoreys.Size = new System.Drawing.Size(60, 20);
            this.tbNumStoreys.TabIndex = 2;
            // 
            // lblHowManyStoreys
            // 
            this.lblHowManyStoreys.Location = new System.Drawing.Point(22, 76);
            this.lblHowManyStoreys.Name = "lblHowManyStoreys";
            this.lblHowManyStoreys.Size = new System.Drawing.Size(170, 16);
            this.lblHowManyStoreys.TabIndex = 633;
            this.lblHowManyStoreys.Text = "How many storeys/levels?";
            // 
            // lblHeadingFlatDetails
            // 
            this.lblHeadingFlatDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingFlatDetails.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingFlatDetails.Name = "lblHeadingFlatDetails";
            this.lblHeadingFlatDetails.Size = new System.Drawing.Size(348, 14);
            this.lblHeadingFlatDetails.TabIndex = 631;
            this.lblHeadingFlatDetails.Text = "PROPERTY DESCRIPTION - FLAT / MAISONETTE DETAILS";
            // 
            // yesNoFlatHasDeckAccess
            // 
            this.yesNoFlatHasDeckAccess.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoFlatHasDeckAccess.ControlText = "";
            this.yesNoFlatHasDeckAccess.Location = new System.Drawing.Point(288, 197);
            this.yesNoFlatHasDeckAccess.Name = "yesNoFlatHasDeckAccess";
            this.yesNoFlatHasDeckAccess.NoChecked = false;
            this.yesNoFlatHasDeckAccess.Size = new System.Drawing.Size(90, 24);
            this.yesNoFlatHasDeckAccess.TabIndex = 6;
            this.yesNoFlatHasDeckAccess.YesChecked = false;
            // 
            // lblFlatHasDeckAccess
            // 
            this.lblFlatHasDeckAccess.AutoSize = true;
            this.lblFlatHasDeckAccess.BackColor = System.Drawing.SystemColors.Window;
            this.lblFlatHasDeckAccess.Location = new System.Drawing.Point(22, 188);
            this.lblFlatHasDeckAccess.Name = "lblFlatHasDeckAccess";
            this.lblFlatHasDeckAccess.Size = new System.Drawing.Size(222, 39);
            this.lblFlatHasDeckAccess.TabIndex = 609;
            this.lblFlatHasDeckAccess.Text = "Is there Deck Access?\r\n(Access to the flat is via a communal external \r\nopen deck/" +
    "balcony)";
            // 
            // yesNoFlatHasLiftInBuilding
            // 
            this.yesNoFlatHasLiftInBuilding.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoFlatHasLiftInBuilding.ControlText = "";
            this.yesNoFlatHasLiftInBuilding.Location = new System.Drawing.Point(288, 166);
            this.yesNoFlatHasLiftInBuilding.Name = "yesNoFlatHasLiftInBuilding";
            this.yesNoFlatHasLiftInBuilding.NoChecked = false;
            this.yesNoFlatHasLiftInBuilding.Size = new System.Drawing.Size(90, 24);
            this.yesNoFlatHasLiftInBuilding.TabIndex = 5;
            this.yesNoFlatHasLiftInBuilding.YesChecked = false;
            // 
            // lblFlatHasLiftInBuilding
            // 
            this.lblFlatHasLiftInBuilding.BackColor = System.Drawing.SystemColors.Window;
            this.lblFlatHasLiftInBuilding.Location = new System.Drawing.Point(22, 170);
            this.lblFlatHasLiftInBuilding.Name = "lblFlatHasLiftInBuilding";
            this.lblFlatHasLiftInBuilding.Size = new System.Drawing.Size(150, 16);
            this.lblFlatHasLiftInBuilding.TabIndex = 607;
            this.lblFlatHasLiftInBuilding.Text = "Is there a lift in the building?";
            // 
            // lblFlatIsStudio
            // 
            this.lblFlatIsStudio.AutoSize = true;
            this.lblFlatIsStudio.BackColor = System.Drawing.SystemColors.Window;
            this.lblFlatIsStudio.Location = new System.Drawing.Point(22, 127);
            this.lblFlatIsStudio.Name = "lblFlatIsStudio";
            this.lblFlatIsStudio.Size = new System.Drawing.Size(188, 39);
            this.lblFlatIsStudio.TabIndex = 605;
            this.lblFlatIsStudio.Text = "Is the property a studio?\r\n(A flat which has no separate bedroom\r\naccommodation)";
            // 
            // lblFlatType
            // 
            this.lblFlatType.BackColor = System.Drawing.SystemColors.Window;
            this.lblFlatType.Location = new System.Drawing.Point(22, 108);
            this.lblFlatType.Name = "lblFlatType";
            this.lblFlatType.Size = new System.Drawing.Size(132, 16);
            this.lblFlatType.TabIndex = 602;
            this.lblFlatType.Text = "Is the Flat / Maisonette...";
            // 
            // tbFlatsInBlockCount
            // 
            this.tbFlatsInBlockCount.Location = new System.Drawing.Point(316, 46);
            this.tbFlatsInBlockCount.MaxLength = 2;
            this.tbFlatsInBlockCount.Name = "tbFlatsInBlockCount";
            this.tbFlatsInBlockCount.Size = new System.Drawing.Size(60, 20);
            this.tbFlatsInBlockCount.TabIndex = 1;
            // 
            // lblFlatsInBlockCount
            // 
            this.lblFlatsInBlockCount.BackColor = System.Drawing.SystemColors.Window;
            this.lblFlatsInBlockCount.Location = new System.Drawing.Point(22, 48);
            this.lblFlatsInBlockCount.Name = "lblFlatsInBlockCount";
            this.lblFlatsInBlockCount.Size = new System.Drawing.Size(252, 16);
            this.lblFlatsInBlockCount.TabIndex = 601;
            this.lblFlatsInBlockCount.Text = "How many flats or maisonettes are in the block?";

            // 
            // TabFlatDetailsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.yesNoFlatIsStudio);
            this.Controls.Add(this.convertedOrPurposeBuilt);
            this.Controls.Add(this.tbNumStoreys);
            this.Controls.Add(this.lblHowManyStoreys);
            this.Controls.Add(this.lblHeadingFlatDetails);
            this.Controls.Add(this.yesNoFlatHasDeckAccess);
            this.Controls.Add(this.lblFlatHasDeckAccess);
            this.Controls.Add(this.yesNoFlatHasLiftInBuilding);
            this.Controls.Add(this.lblFlatHasLiftInBuilding);
            this.Controls.Add(this.lblFlatIsStudio);
            this.Controls.Add(this.lblFlatType);
            this.Controls.Add(this.tbFlatsInBlockCount);
            this.Controls.Add(this.lblFlatsInBlockCount);
            this.Name = "TabFlatDetailsUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.yesNoFlatIsStudio, 0);
            this.Controls.SetChildIndex(this.convertedOrPurposeBuilt, 0);
            this.Controls.SetChildIndex(this.tbNumStoreys, 0);
            this.Controls.SetChildIndex(this.lblHowManyStoreys, 0);
            this.Controls.SetChildIndex(this.lblHeadingFlatDetails, 0);
            this.Controls.SetChildIndex(this.yesNoFlatHasDeckAccess, 0);
            this.Controls.SetChildIndex(this.lblFlatHasDeckAccess, 0);
            this.Controls.SetChildIndex(this.yesNoFlatHasLiftInBuilding, 0);
            this.Controls.SetChildIndex(this.lblFlatHasLiftInBuilding, 0);
            this.Controls.SetChildIndex(this.lblFlatIsStudio, 0);
            this.Controls.SetChildIndex(this.lblFlatType, 0);
            this.Controls.SetChildIndex(this.tbFlatsInBlockCount, 0);
            this.Controls.SetChildIndex(this.lblFlatsInBlockCount, 0);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public DorraBex.Offline.Forms.Shared.YesNo yesNoFlatIsStudio;
        public DorraBex.Offline.Forms.Shared.ConvertedOrPurposeBuilt convertedOrPurposeBuilt;
        public System.Windows.Forms.TextBox tbNumStoreys;
        public System.Windows.Forms.Label lblHowManyStoreys;
        public System.Windows.Forms.Label lblHeadingFlatDetails;
        public DorraBex.Offline.Forms.Shared.YesNo yesNoFlatHasDeckAccess;
        public System.Windows.Forms.Label lblFlatHasDeckAccess;
        public DorraBex.Offline.Forms.Shared.YesNo yesNoFlatHasLiftInBuilding;
        public System.Windows.Forms.Label lblFlatHasLiftInBuilding;
        public System.Windows.Forms.Label lblFlatIsStudio;
        public System.Windows.Forms.Label lblFlatType;
        public System.Windows.Forms.TextBox tbFlatsInBlockCount;
        public System.Windows.Forms.Label lblFlatsInBlockCount;
    }
}
