/*
 * Lays out a sub-tab panel for a landlord's name and address: a name box, seven address text boxes
 * and a Postcode control, an Address Search button with a note that it needs the internet, and a
 * hidden question on whose tenancy it is. InitializeComponent creates and places every control and
 * numbers the inputs 1 to 10 in tab order, from the tenancy checkboxes through the name and
 * address boxes to the postcode.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    public class TabLandlordUserControl : SubTabNamelessContainer
    {
        public TextBox tbLandlordName;
        public Label lblLandlordName;
        public Postcode postcodeLandlord;
        public Label label9;
        public Label lblPostcodeLandlord;
        public Label lblCountyLandlord;
        public TextBox tbCountyLandlord;
        public Label lblTownLandlord;
        public TextBox tbTownLandlord;
        public Label lblDistrictLandlord;
        public TextBox tbDistrictLandlord;
        public Label lblStreetLandlord;
        public TextBox tbStreetLandlord;
        public Label lblHouseNumberLandlord;
        /// <summary>
        /// Capped at 6 characters; flat/floor takes 12, the other address boxes 32 and the name 45.
        /// </summary>
        public TextBox tbHouseNumberLandlord;
        public Label lblFlatFloorNumberLandlord;
        public TextBox tbFlatFloorNumberLandlord;
        public Label lblHouseNameLandlord;
        public TextBox tbHouseNameLandlord;
        public Label lblTenancy;
        /// <summary>
        /// Starts hidden with lblTenancy, neither applicant checked and ControlText "0".
        /// </summary>
        public App1OrApp2Checkboxes app1OrApp2CheckboxesTenancy;
        public Label lblHeadingLandlord;
        public BriterioButton btnValidateLandlordAddress;
        public Label label111;

        public TabLandlordUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty override: all setup happens in the constructor.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.label111 = new System.Windows.Forms.Label();
            this.btnValidateLandlordAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.app1OrApp2CheckboxesTenancy = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
            this.lblTenancy = new System.Windows.Forms.Label();
            this.postcodeLandlord = new DorraBex.Offline.Forms.Shared.Postcode();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPostcodeLandlord = new System.Windows.Forms.Label();
            this.lblCountyLandlord = new System.Windows.Forms.Label();
            this.tbCountyLandlord = new System.Windows.Forms.TextBox();
            this.lblTownLandlord = new System.Windows.Forms.Label();
            this.tbTownLandlord = new System.Windows.Forms.TextBox();
            this.lblDistrictLandlord = new System.Windows.Forms.Label();
            this.tbDistrictLandlord = new System.Windows.Forms.TextBox();
            this.lblStreetLandlord = new System.Windows.Forms.Label();
            this.tbStreetLandlord = new System.Windows.Forms.TextBox();
            this.lblHouseNumberLandlord = new System.Windows.Forms.Label();
            this.tbHouseNumberLandlord = new System.Windows.Forms.TextBox();
            this.lblFlatFloorNumberLandlord = new System.Windows.Forms.Label();
            this.tbFlatFloorNumberLandlord = new System.Windows.Forms.TextBox();
            this.lblHouseNameLandlord = new System.Windows.Forms.Label();
            this.tbHouseNameLandlord = new System.Windows.Forms.TextBox();
            this.lblHeadingLandlord = new System.Windows.Forms.Label();
            this.tbLandlordName = new System.Windows.Forms.TextBox();
            this.lblLandlordName = new System.Windows.Forms.Label();
            // 
            // label111
            // 
            this.label111.Location = new System.Drawing.Point(224, 304);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(190, 28);
            this.label111.TabIndex = 655;
            this.label111.Text = "You must be connected to the internet to use this facility";
            this.label111.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnValidateLandlordAddress
            // 
            this.btnValidateLandlordAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnValidateLandlordAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidateLandlordAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidateLandlordAddress.Location = new System.Drawing.Point(422, 306);
            this.btnValidateLandlordAddress.Name = "btnValidateLandlordAddress";
            this.btnValidateLandlordAddress.Size = new System.Drawing.Size(107, 20);
            this.btnValidateLandlordAddress.TabIndex = 654;
            this.btnValidateLandlordAddress.Text = "Address Search";
            this.btnValidateLandlordAddress.UseVisualStyleBackColor = false;
            // 
            // app1OrApp2CheckboxesTenancy
            // 
            this.app1OrApp2CheckboxesTenancy.Applicant1Checked = false;
            this.app1OrApp2CheckboxesTenancy.Applicant2Checked = false;
            this.app1OrApp2CheckboxesTenancy.BackColor = System.Drawing.SystemColors.Window;
            this.app1OrApp2CheckboxesTenancy.ControlText = "0";
            this.app1OrApp2CheckboxesTenancy.Location = new System.Drawing.Point(218, 46);
            this.app1OrApp2CheckboxesTenancy.Name = "app1OrApp2CheckboxesTenancy";
            this.app1OrApp2CheckboxesTenancy.Size = new System.Drawing.Size(158, 20);
            this.app1OrApp2CheckboxesTenancy.TabIndex = 1;
            this.app1OrApp2CheckboxesTenancy.Visible = false;
            // 
            // lblTenancy
            // 
            this.lblTenancy.Location = new System.Drawing.Point(22, 48);
            this.lblTenancy.Name = "lblTenancy";
            this.lblTenancy.Size = new System.Drawing.Size(132, 16);
            this.lblTenancy.TabIndex = 653;
            this.lblTenancy.Text = "Whose tenancy is this?";
            this.lblTenancy.Visible = false;
            // 
            // postcodeLandlord
            // 
            this.postcodeLandlord.BackColor = System.Drawing.Color.Transparent;
            this.postcodeLandlord.ControlText = "";
            this.postcodeLandlord.Location = new System.Drawing.Point(566, 274);
            this.postcodeLandlord.Name = "postcodeLandlord";
            this.postcodeLandlord.ReadOnly = false;
            this.postcodeLandlord.Size = new System.Drawing.Size(192, 20);
            this.postcodeLandlord.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(566, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(194, 16);
            this.label9.TabIndex = 652;
            this.label9.Text = "Only complete this box if property is a flat";
            // 
            // lblPostcodeLandlord
            // 
            this.lblPostcodeLandlord.Location = new System.Drawing.Point(422, 276);
            this.lblPostcodeLandlord.Name = "lblPostcodeLandlord";
            this.lblPostcodeLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblPostcodeLandlord.TabIndex = 651;
            this.lblPostcodeLandlord.Text = "Postcode";
            // 
            // lblCountyLandlord
            // 
            this.lblCountyLandlord.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCountyLandlord.Location = new System.Drawing.Point(422, 250);
            this.lblCountyLandlord.Name = "lblCountyLandlord";
            this.lblCountyLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblCountyLandlord.TabIndex = 650;
            this.lblCountyLandlord.Text = "County";
            // 
            // tbCountyLandlord
            // 
            this.tbCountyLandlord.Location = new System.Drawing.Point(566, 248);
            this.tbCountyLandlord.MaxLength = 32;
            this.tbCountyLandlord.Name = "tbCountyLandlord";
            this.tbCountyLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbCountyLandlord.TabIndex = 9;
            // 
            // lblTownLandlord
            // 
            this.lblTownLandlord.Location = new System.Drawing.Point(422, 224);
            this.lblTownLandlord.Name = "lblTownLandlord";
            this.lblTownLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblTownLandlord.TabIndex = 649;
            this.lblTownLandlord.Text = "Town";
            // 
            // tbTownLandlord
            // 
            this.tbTownLandlord.Location = new System.Drawing.Point(566, 222);
            this.tbTownLandlord.MaxLength = 32;
            this.tbTownLandlord.Name = "tbTownLandlord";
            this.tbTownLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbTownLandlord.TabIndex = 8;
            // 
            // lblDistrictLandlord
            // 
            this.lblDistrictLandlord.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDistrictLandlord.Location = new System.Drawing.Point(422, 198);
            this.lblDistrictLandlord.Name = "lblDistrictLandlord";
            this.lblDistrictLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblDistrictLandlord.TabIndex = 648;
            this.lblDistrictLandlord.Text = "District";
            // 
            // tbDistrictLandlord
            // 
            this.tbDistrictLandlord.Location = new System.Drawing.Point(566, 196);
            this.tbDistrictLandlord.MaxLength = 32;
            this.tbDistrictLandlord.Name = "tbDistrictLandlord";
            this.tbDistrictLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbDistrictLandlord.TabIndex = 7;
            // 
            // lblStreetLandlord
            // 
            this.lblStreetLandlord.Location = new System.Drawing.Point(422, 172);
            this.lblStreetLandlord.Name = "lblStreetLandlord";
            this.lblStreetLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblStreetLandlord.TabIndex = 647;
            this.lblStreetLandlord.Text = "Street";
            // 
            // tbStreetLandlord
            // 
            this.tbStreetLandlord.Location = new System.Drawing.Point(566, 170);
            this.tbStreetLandlord.MaxLength = 32;
            this.tbStreetLandlord.Name = "tbStreetLandlord";
            this.tbStreetLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbStreetLandlord.TabIndex = 6;
            // 
            // lblHouseNumberLandlord
            // 
            this.lblHouseNumberLandlord.Location = new System.Drawing.Point(422, 146);
            this.lblHouseNumberLandlord.Name = "lblHouseNumberLandlord";
            this.lblHouseNumberLandlord.Size = new System.Drawing.Size(88, 16);
            this.lblHouseNumberLandlord.TabIndex = 646;
            this.lblHouseNumberLandlord.Text = "House Number";
            // 
            // tbHouseNumberLandlord
            // 
            this.tbHouseNumberLandlord.Location = new System.Drawing.Point(566, 144);
            this.tbHouseNumberLandlord.MaxLength = 6;
            this.tbHouseNumberLandlord.Name = "tbHouseNumberLandlord";
            this.tbHouseNumberLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumberLandlord.TabIndex = 5;
            // 
            // lblFlatFloorNumberLandlord
            // 
            this.lblFlatFloorNumberLandlord.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFlatFloorNumberLandlord.Location = new System.Drawing.Point(422, 102);
            this.lblFlatFloorNumberLandlord.Name = "lblFlatFloorNumberLandlord";
            this.lblFlatFloorNumberLandlord.Size = new System.Drawing.Size(108, 16);
            this.lblFlatFloorNumberLandlord.TabIndex = 645;
            this.lblFlatFloorNumberLandlord.Text = "Flat/Floor Number";
            // 
            // tbFlatFloorNumberLandlord
            // 
            this.tbFlatFloorNumberLandlord.Location = new System.Drawing.Point(566, 100);
            this.tbFlatFloorNumberLandlord.MaxLength = 12;
            this.tbFlatFloorNumberLandlord.Name = "tbFlatFloorNumberLandlord";
            this.tbFlatFloorNumberLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbFlatFloorNumberLandlord.TabIndex = 4;
            // 
            // lblHouseNameLandlord
            // 
            this.lblHouseNameLandlord.Location = new System.Drawing.Point(422, 76);
            this.lblHouseNameLandlord.Name = "lblHouseNameLandlord";
            this.lblHouseNameLandlord.Size = new System.Drawing.Size(80, 16);
            this.lblHouseNameLandlord.TabIndex = 644;
            this.lblHouseNameLandlord.Text = "House Name";
            // 
            // tbHouseNameLandlord
            // 
            this.tbHouseNameLandlord.Location = new System.Drawing.Point(566, 74);
            this.tbHouseNameLandlord.MaxLength = 32;
            this.tbHouseNameLandlord.Name = "tbHouseNameLandlord";
            this.tbHouseNameLandlord.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNameLandlord.TabIndex = 3;
            // 
            // lblHeadingLandlord
            // 
            this.lblHeadingLandlord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingLandlord.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingLandlord.Name = "lblHeadingLandlord";
            this.lblHeadingLandlord.Size = new System.Drawing.Size(740, 16);
            this.lblHeadingLandlord.TabIndex = 611;
            this.lblHeadingLandlord.Text = "1ST APPLICANT - LANDLORD DETAILS";
            // 
            // tbLandlordName
            // 
            this.tbLandlordName.Location = new System.Drawing.Point(184, 74);
            this.tbLandlordName.MaxLength = 45;
            this.tbLandlordName.Name = "tbLandlordName";
            this.tbLandlordName.Size = new System.Drawing.Size(192, 20);
            this.tbLandlordName.TabIndex = 2;
            // 
            // lblLandlordName
            // 
            this.lblLandlordName.BackColor = System.Drawing.SystemColors.Window;
            this.lblLandlordName.Location = new System.Drawing.Point(22, 76);
            this.lblLandlordName.Name = "lblLandlordName";
            this.lblLandlordName.Size = new System.Drawing.Size(92, 16);
            this.lblLandlordName.TabIndex = 515;
            this.lblLandlordName.Text = "Landlord\'s name";
            // 
            // TabLandlordUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label111);
            this.Controls.Add(this.btnValidateLandlordAddress);
            this.Controls.Add(this.app1OrApp2CheckboxesTenancy);
            this.Controls.Add(this.lblTenancy);
            this.Controls.Add(this.postcodeLandlord);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblPostcodeLandlord);
            this.Controls.Add(this.lblCountyLandlord);
            this.Controls.Add(this.tbCountyLandlord);
            this.Controls.Add(this.lblTownLandlord);
            this.Controls.Add(this.tbTownLandlord);
            this.Controls.Add(this.lblDistrictLandlord);
            this.Controls.Add(this.tbDistrictLandlord);
            this.Controls.Add(this.lblStreetLandlord);
            this.Controls.Add(this.tbStreetLandlord);
            this.Controls.Add(this.lblHouseNumberLandlord);
            this.Controls.Add(this.tbHouseNumberLandlord);
            this.Controls.Add(this.lblFlatFloorNumberLandlord);
            this.Controls.Add(this.tbFlatFloorNumberLandlord);
            this.Controls.Add(this.lblHouseNameLandlord);
            this.Controls.Add(this.tbHouseNameLandlord);
            this.Controls.Add(this.lblHeadingLandlord);
            this.Controls.Add(this.tbLandlordName);
            this.Controls.Add(this.lblLandlordName);
            this.Name = "TabLandlordUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.label111, 0);
            this.Controls.SetChildIndex(this.btnValidateLandlordAddress, 0);
            this.Controls.SetChildIndex(this.app1OrApp2CheckboxesTenancy, 0);
            this.Controls.SetChildIndex(this.lblTenancy, 0);
            this.Controls.SetChildIndex(this.postcodeLandlord, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.lblPostcodeLandlord, 0);
            this.Controls.SetChildIndex(this.lblCountyLandlord, 0);
            this.Controls.SetChildIndex(this.tbCountyLandlord, 0);
            this.Controls.SetChildIndex(this.lblTownLandlord, 0);
            this.Controls.SetChildIndex(this.tbTownLandlord, 0);
            this.Controls.SetChildIndex(this.lblDistrictLandlord, 0);
            this.Controls.SetChildIndex(this.tbDistrictLandlord, 0);
            this.Controls.SetChildIndex(this.lblStreetLandlord, 0);
            this.Controls.SetChildIndex(this.tbStreetLandlord, 0);
            this.Controls.SetChildIndex(this.lblHouseNumberLandlord, 0);
            this.Controls.SetChildIndex(this.tbHouseNumberLandlord, 0);
            this.Controls.SetChildIndex(this.lblFlatFloorNumberLandlord, 0);
            this.Controls.SetChildIndex(this.tbFlatFloorNumberLandlord, 0);
            this.Controls.SetChildIndex(this.lblHouseNameLandlord, 0);
            this.Controls.SetChildIndex(this.tbHouseNameLandlord, 0);
            this.Controls.SetChildIndex(this.lblHeadingLandlord, 0);
            this.Controls.SetChildIndex(this.tbLandlordName, 0);
            this.Controls.SetChildIndex(this.lblLandlordName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
