namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabValuationUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public System.Windows.Forms.Label lblDirectValuationArranged;
        public DorraBex.Offline.Forms.Shared.YesNo ynDirectValuationArranged;
        public System.Windows.Forms.Label lblInternetOn;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnValidatePropertyDescAddress;
        public System.Windows.Forms.Label lblValuationDesc;
        public DorraBex.Offline.Forms.Shared.TelephoneNumber tnValuationTelNo;
        public DorraBex.Offline.Forms.Shared.Postcode postcodeAgent;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.TextBox tbCountyAgent;
        public System.Windows.Forms.Label label29;
        public System.Windows.Forms.TextBox tbTownAgent;
        public System.Windows.Forms.Label label30;
        public System.Windows.Forms.TextBox tbDistrictAgent;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.TextBox tbStreetAgent;
        public System.Windows.Forms.Label label32;
        public System.Windows.Forms.TextBox tbHouseNumberAgent;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.TextBox tbHouseNameAgent;
        public System.Windows.Forms.Label lblHeadingValuation;
        public System.Windows.Forms.Label lblValuationTelNo;
        public System.Windows.Forms.TextBox tbValuationContactName;
        public System.Windows.Forms.Label lblValuationContactName;
        public System.Windows.Forms.Label lblValuationDetailsNote;
        public System.Windows.Forms.ComboBox cmbPropertyValuation;
        public System.Windows.Forms.Label lblPropertyValuation;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblDirectValuationArranged = new System.Windows.Forms.Label();
            this.ynDirectValuationArranged = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblInternetOn = new System.Windows.Forms.Label();
            this.btnValidatePropertyDescAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.lblValuationDesc = new System.Windows.Forms.Label();
            this.tnValuationTelNo = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
            this.postcodeAgent = new DorraBex.Offline.Forms.Shared.Postcode();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tbCountyAgent = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tbTownAgent = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tbDistrictAgent = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbStreetAgent = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbHouseNumberAgent = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbHouseNameAgent = new System.Windows.Forms.TextBox();
            this.lblHeadingValuation = new System.Windows.Forms.Label();
            this.lblValuationTelNo = new System.Windows.Forms.Label();
            this.tbValuationContactName = new System.Windows.Forms.TextBox();
            this.lblValuationContactName = new System.Windows.Forms.Label();
            this.lblValuationDetailsNote = new System.Windows.Forms.Label();
            this.cmbPropertyValuation = new System.Windows.Forms.ComboBox();
            this.lblPropertyValuation = new System.Windows.Forms.Label();
            //
            // lblDirectValuationArranged
            //
            this.lblDirectValuationArranged.Location = new System.Drawing.Point(24, 270);
            this.lblDirectValuationArranged.Name = "lblDirectValuationArranged";
            this.lblDirectValuationArranged.Size = new System.Drawing.Size(230, 23);
            this.lblDirectValuationArranged.TabIndex = 1001;
            this.lblDirectValuationArranged.Text = "Has a direct valuation been arranged?";
            //
            // ynDirectValuationArranged
            //
            this.ynDirectValuationArranged.BackColor = System.Drawing.SystemColors.Window;
            this.ynDirectValuationArranged.ControlText = "";
            this.ynDirectValuationArranged.Location = new System.Drawing.Point(272, 270);
            this.ynDirectValuationArranged.Name = "ynDirectValuationArranged";
            this.ynDirectValuationArranged.NoChecked = false;
            this.ynDirectValuationArranged.Size = new System.Drawing.Size(96, 24);
            this.ynDirectValuationArranged.TabIndex = 1000;
            this.ynDirectValuationArranged.YesChecked = false;
            //
            // lblInternetOn
            //
            this.lblInternetOn.Location = new System.Drawing.Point(252, 304);
            this.lblInternetOn.Name = "lblInternetOn";
            this.lblInternetOn.Size = new System.Drawing.Size(164, 28);
            this.lblInternetOn.TabIndex = 662;
            this.lblInternetOn.Text = "You must be connected to the internet to use this facility";
            this.lblInternetOn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // btnValidatePropertyDescAddress
            //
            this.btnValidatePropertyDescAddress.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnValidatePropertyDescAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidatePropertyDescAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidatePropertyDescAddress.Location = new System.Drawing.Point(424, 306);
            this.btnValidatePropertyDescAddress.Name = "btnValidatePropertyDescAddress";
            this.btnValidatePropertyDescAddress.Size = new System.Drawing.Size(107, 20);
            this.btnValidatePropertyDescAddress.TabIndex = 661;
            this.btnValidatePropertyDescAddress.Text = "Address Search";
            this.btnValidatePropertyDescAddress.UseVisualStyleBackColor = false;
            //
            // lblValuationDesc
            //
            this.lblValuationDesc.Location = new System.Drawing.Point(22, 82);
            this.lblValuationDesc.Name = "lblValuationDesc";
            this.lblValuationDesc.Size = new System.Drawing.Size(352, 180);
            this.lblValuationDesc.TabIndex = 660;
            this.lblValuationDesc.Text = "Valuation Description";
            //
            // tnValuationTelNo
            //
            this.tnValuationTelNo.BackColor = System.Drawing.Color.Transparent;
            this.tnValuationTelNo.ControlText = "";
            this.tnValuationTelNo.Location = new System.Drawing.Point(570, 126);
            this.tnValuationTelNo.Name = "tnValuationTelNo";
            this.tnValuationTelNo.Size = new System.Drawing.Size(192, 20);
            this.tnValuationTelNo.TabIndex = 5;
            //
            // postcodeAgent
            //
            this.postcodeAgent.BackColor = System.Drawing.Color.Transparent;
            this.postcodeAgent.ControlText = "SYST-";
            this.postcodeAgent.Location = new System.Drawing.Point(570, 280);
            this.postcodeAgent.Name = "postcodeAgent";
            this.postcodeAgent.ReadOnly = false;
            this.postcodeAgent.Size = new System.Drawing.Size(192, 20);
            this.postcodeAgent.TabIndex = 12;
            //
            // label27
            //
            this.label27.Location = new System.Drawing.Point(420, 280);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(88, 16);
            this.label27.TabIndex = 659;
            this.label27.Text = "Postcode";
            //
            // label28
            //
            this.label28.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label28.Location = new System.Drawing.Point(420, 260);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(88, 16);
            this.label28.TabIndex = 658;
            this.label28.Text = "County";
            //
            // tbCountyAgent
            //
            this.tbCountyAgent.Location = new System.Drawing.Point(570, 258);
            this.tbCountyAgent.MaxLength = 32;
            this.tbCountyAgent.Name = "tbCountyAgent";
            this.tbCountyAgent.Size = new System.Drawing.Size(192, 20);
            this.tbCountyAgent.TabIndex = 11;
            //
            // label29
            //
            this.label29.Location = new System.Drawing.Point(420, 238);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(88, 16);
            this.label29.TabIndex = 657;
            this.label29.Text = "Town";
            //
            // tbTownAgent
            //
            this.tbTownAgent.Location = new System.Drawing.Point(570, 236);
            this.tbTownAgent.MaxLength = 32;
            this.tbTownAgent.Name = "tbTownAgent";
            this.tbTownAgent.Size = new System.Drawing.Size(192, 20);
            this.tbTownAgent.TabIndex = 10;
            //
            // label30
            //
            this.label30.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label30.Location = new System.Drawing.Point(420, 216);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(88, 16);
            this.label30.TabIndex = 656;
            this.label30.Text = "District";
            //
            // tbDistrictAgent
            //
            this.tbDistrictAgent.Location = new System.Drawing.Point(570, 214);
            this.tbDistrictAgent.MaxLength = 32;
            this.tbDistrictAgent.Name = "tbDistrictAgent";
            this.tbDistrictAgent.Size = new System.Drawing.Size(192, 20);
            this.tbDistrictAgent.TabIndex = 9;
            //
            // label31
            //
            this.label31.Location = new System.Drawing.Point(420, 194);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(88, 16);
            this.label31.TabIndex = 655;
            this.label31.Text = "Street";
            //
            // tbStreetAgent
            //
            this.tbStreetAgent.Location = new System.Drawing.Point(570, 192);
            this.tbStreetAgent.MaxLength = 32;
            this.tbStreetAgent.Name = "tbStreetAgent";
            this.tbStreetAgent.Size = new System.Drawing.Size(192, 20);
            this.tbStreetAgent.TabIndex = 8;
            //
            // label32
            //
            this.label32.Location = new System.Drawing.Point(420, 172);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 16);
            this.label32.TabIndex = 654;
            this.label32.Text = "House Number";
            //
            // tbHouseNumberAgent
            //
            this.tbHouseNumberAgent.Location = new System.Drawing.Point(570, 170);
            this.tbHouseNumberAgent.MaxLength = 6;
            this.tbHouseNumberAgent.Name = "tbHouseNumberAgent";
            this.tbHouseNumberAgent.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumberAgent.TabIndex = 7;
            //
            // label33
            //
            this.label33.Location = new System.Drawing.Point(420, 150);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(88, 16);
            this.label33.TabIndex = 653;
            this.label33.Text = "House Name";
            //
            // tbHouseNameAgent
            //
            this.tbHouseNameAgent.Location = new System.Drawing.Point(570, 148);
            this.tbHouseNameAgent.MaxLength = 32;
            this.tbHouseNameAgent.Name = "tbHouseNameAgent";
            this.tbHouseNameAgent.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNameAgent.TabIndex = 6;
            //
            // lblHeadingValuation
            //
            this.lblHeadingValuation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingValuation.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingValuation.Name = "lblHeadingValuation";
            this.lblHeadingValuation.Size = new System.Drawing.Size(348, 14);
            this.lblHeadingValuation.TabIndex = 634;
            this.lblHeadingValuation.Text = "PROPERTY DESCRIPTION - VALUATION OF PROPERTY";
            //
            // lblValuationTelNo
            //
            this.lblValuationTelNo.Location = new System.Drawing.Point(420, 128);
            this.lblValuationTelNo.Name = "lblValuationTelNo";
            this.lblValuationTelNo.Size = new System.Drawing.Size(102, 16);
            this.lblValuationTelNo.TabIndex = 612;
            this.lblValuationTelNo.Text = "Telephone Number";
            //
            // tbValuationContactName
            //
            this.tbValuationContactName.Location = new System.Drawing.Point(570, 82);
            this.tbValuationContactName.Name = "tbValuationContactName";
            this.tbValuationContactName.Size = new System.Drawing.Size(192, 20);
            this.tbValuationContactName.TabIndex = 3;
            //
            // lblValuationContactName
            //
            this.lblValuationContactName.Location = new System.Drawing.Point(420, 84);
            this.lblValuationContactName.Name = "lblValuationContactName";
            this.lblValuationContactName.Size = new System.Drawing.Size(110, 16);
            this.lblValuationContactName.TabIndex = 608;
            this.lblValuationContactName.Text = "Contact Name / Firm";
            //
            // lblValuationDetailsNote
            //
            this.lblValuationDetailsNote.Location = new System.Drawing.Point(420, 38);
            this.lblValuationDetailsNote.Name = "lblValuationDetailsNote";
            this.lblValuationDetailsNote.Size = new System.Drawing.Size(342, 40);
            this.lblValuationDetailsNote.TabIndex = 606;
            this.lblValuationDetailsNote.Text = "Please give details of estate agent or person to contact to make arrangements for a valuation:";
            //
            // cmbPropertyValuation
            //
            this.cmbPropertyValuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPropertyValuation.ItemHeight = 13;
            this.cmbPropertyValuation.Location = new System.Drawing.Point(98, 40);
            this.cmbPropertyValuation.Name = "cmbPropertyValuation";
            this.cmbPropertyValuation.Size = new System.Drawing.Size(278, 21);
            this.cmbPropertyValuation.TabIndex = 2;
            //
            // lblPropertyValuation
            //
            this.lblPropertyValuation.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyValuation.Location = new System.Drawing.Point(22, 38);
            this.lblPropertyValuation.Name = "lblPropertyValuation";
            this.lblPropertyValuation.Size = new System.Drawing.Size(66, 28);
            this.lblPropertyValuation.TabIndex = 605;
            this.lblPropertyValuation.Text = "Type of Valuation";
            //
            // TabValuationUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblDirectValuationArranged);
            this.Controls.Add(this.ynDirectValuationArranged);
            this.Controls.Add(this.lblInternetOn);
            this.Controls.Add(this.btnValidatePropertyDescAddress);
            this.Controls.Add(this.lblValuationDesc);
            this.Controls.Add(this.tnValuationTelNo);
            this.Controls.Add(this.postcodeAgent);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.tbCountyAgent);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.tbTownAgent);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.tbDistrictAgent);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.tbStreetAgent);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.tbHouseNumberAgent);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.tbHouseNameAgent);
            this.Controls.Add(this.lblHeadingValuation);
            this.Controls.Add(this.lblValuationTelNo);
            this.Controls.Add(this.tbValuationContactName);
            this.Controls.Add(this.lblValuationContactName);
            this.Controls.Add(this.lblValuationDetailsNote);
            this.Controls.Add(this.cmbPropertyValuation);
            this.Controls.Add(this.lblPropertyValuation);
            this.Name = "TabValuationUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.Title = "";
            this.SubTitle = "";
            this.Controls.SetChildIndex(this.lblDirectValuationArranged, 0);
            this.Controls.SetChildIndex(this.ynDirectValuationArranged, 0);
            this.Controls.SetChildIndex(this.lblInternetOn, 0);
            this.Controls.SetChildIndex(this.btnValidatePropertyDescAddress, 0);
            this.Controls.SetChildIndex(this.lblValuationDesc, 0);
            this.Controls.SetChildIndex(this.tnValuationTelNo, 0);
            this.Controls.SetChildIndex(this.postcodeAgent, 0);
            this.Controls.SetChildIndex(this.label27, 0);
            this.Controls.SetChildIndex(this.label28, 0);
            this.Controls.SetChildIndex(this.tbCountyAgent, 0);
            this.Controls.SetChildIndex(this.label29, 0);
            this.Controls.SetChildIndex(this.tbTownAgent, 0);
            this.Controls.SetChildIndex(this.label30, 0);
            this.Controls.SetChildIndex(this.tbDistrictAgent, 0);
            this.Controls.SetChildIndex(this.label31, 0);
            this.Controls.SetChildIndex(this.tbStreetAgent, 0);
            this.Controls.SetChildIndex(this.label32, 0);
            this.Controls.SetChildIndex(this.tbHouseNumberAgent, 0);
            this.Controls.SetChildIndex(this.label33, 0);
            this.Controls.SetChildIndex(this.tbHouseNameAgent, 0);
            this.Controls.SetChildIndex(this.lblHeadingValuation, 0);
            this.Controls.SetChildIndex(this.lblValuationTelNo, 0);
            this.Controls.SetChildIndex(this.tbValuationContactName, 0);
            this.Controls.SetChildIndex(this.lblValuationContactName, 0);
            this.Controls.SetChildIndex(this.lblValuationDetailsNote, 0);
            this.Controls.SetChildIndex(this.cmbPropertyValuation, 0);
            this.Controls.SetChildIndex(this.lblPropertyValuation, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
