/*
 * Lays out a designer-built panel for the second applicant's previous address: text boxes,
 * postcode and date-moved fields, copy and address-search buttons. The constructor runs
 * InitializeComponent to create and place every child, and no event handlers are attached here.
 */
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    public class TabPreviousAddressesApp2UserControl : SubTabNamelessContainer
    {
        public DateFields dfDateMovedPrev2;
        public DorraBex.Offline.Forms.Shared.Postcode postcodePrev2;
        public Label label11;
        public Label label12;
        public Label label13;
        public Label lblCountyPrev2;
        public TextBox tbCountyPrev2;
        public Label lblTownPrev2;
        public TextBox tbTownPrev2;
        public Label lblDistrictPrev2;
        public TextBox tbDistrictPrev2;
        public Label lblStreetPrev2;
        public TextBox tbStreetPrev2;
        public Label lblHouseNumberPrev2;
        public TextBox tbHouseNumberPrev2;
        public Label lblFlatFloorNumberPrev2;
        public TextBox tbFlatFloorNumberPrev2;
        public Label lblHouseNamePrev2;
        public Label lblHeadingPrevAdd2;
        public TextBox tbHouseNamePrev2;
        public DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsPrevAdd2;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnCopyPrevious;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnCopyPreviousAll;
        public DorraBex.Offline.Forms.Shared.BriterioButton button2;
        public Label label1;

        public TabPreviousAddressesApp2UserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The empty override replaces the base method without calling it, so nothing runs at load.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only when disposing is true and the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets tab order house name 1 through date moved 9, top-down. Each added control is then
        /// moved to child index 0 in turn, so all of them sit in front of any controls the base
        /// class holds.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCopyPreviousAll = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCopyPrevious = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.oneOfXItemsPrevAdd2 = new DorraBex.Offline.Forms.Shared.OneOfXItems();
            this.dfDateMovedPrev2 = new DorraBex.Offline.Forms.Shared.DateFields();
            this.postcodePrev2 = new DorraBex.Offline.Forms.Shared.Postcode();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblCountyPrev2 = new System.Windows.Forms.Label();
            this.tbCountyPrev2 = new System.Windows.Forms.TextBox();
            this.lblTownPrev2 = new System.Windows.Forms.Label();
            this.tbTownPrev2 = new System.Windows.Forms.TextBox();
            this.lblDistrictPrev2 = new System.Windows.Forms.Label();
            this.tbDistrictPrev2 = new System.Windows.Forms.TextBox();
            this.lblStreetPrev2 = new System.Windows.Forms.Label();
            this.tbStreetPrev2 = new System.Windows.Forms.TextBox();
            this.lblHouseNumberPrev2 = new System.Windows.Forms.Label();
            this.tbHouseNumberPrev2 = new System.Windows.Forms.TextBox();
            this.lblFlatFloorNumberPrev2 = new System.Windows.Forms.Label();
            this.tbFlatFloorNumberPrev2 = new System.Windows.Forms.TextBox();
            this.lblHouseNamePrev2 = new System.Windows.Forms.Label();
            this.lblHeadingPrevAdd2 = new System.Windows.Forms.Label();
            this.tbHouseNamePrev2 = new System.Windows.Forms.TextBox();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(534, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 28);
            this.label1.TabIndex = 552;
            this.label1.Text = "You must be connected to the internet to use this facility";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(422, 274);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(107, 20);
            this.button2.TabIndex = 551;
            this.button2.Text = "Address Search";
            this.button2.UseVisualStyleBackColor = false;
            // 
            // btnCopyPreviousAll
            // 
            this.btnCopyPreviousAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCopyPreviousAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyPreviousAll.ForeColor = System.Drawing.Color.White;
            this.btnCopyPreviousAll.Location = new System.Drawing.Point(216, 274);
            this.btnCopyPreviousAll.Name = "btnCopyPreviousAll";
            this.btnCopyPreviousAll.Size = new System.Drawing.Size(165, 20);
            this.btnCopyPreviousAll.TabIndex = 550;
            this.btnCopyPreviousAll.Text = "Copy all from 1st Applicant";
            this.btnCopyPreviousAll.UseVisualStyleBackColor = false;
            // 
            // btnCopyPrevious
            // 
            this.btnCopyPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCopyPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyPrevious.ForeColor = System.Drawing.Color.White;
            this.btnCopyPrevious.Location = new System.Drawing.Point(32, 274);
            this.btnCopyPrevious.Name = "btnCopyPrevious";
            this.btnCopyPrevious.Size = new System.Drawing.Size(150, 20);
            this.btnCopyPrevious.TabIndex = 549;
            this.btnCopyPrevious.Text = "Copy from 1st Applicant";
            this.btnCopyPrevious.UseVisualStyleBackColor = false;
            // 
            // oneOfXItemsPrevAdd2
            // 
            this.oneOfXItemsPrevAdd2.BackColor = System.Drawing.SystemColors.Window;
            this.oneOfXItemsPrevAdd2.innerCeiling = ((short)(10));
            this.oneOfXItemsPrevAdd2.Location = new System.Drawing.Point(32, 306);
            this.oneOfXItemsPrevAdd2.Name = "oneOfXItemsPrevAdd2";
            this.oneOfXItemsPrevAdd2.Setup = false;
            this.oneOfXItemsPrevAdd2.Size = new System.Drawing.Size(336, 24);
            this.oneOfXItemsPrevAdd2.SkipRefresh = false;
            this.oneOfXItemsPrevAdd2.TabIndex = 547;
            // 
            // dfDateMovedPrev2
            // 
            this.dfDateMovedPrev2.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMovedPrev2.ControlText = "";
            this.dfDateMovedPrev2.Location = new System.Drawing.Point(572, 48);
            this.dfDateMovedPrev2.Name = "dfDateMovedPrev2";
            this.dfDateMovedPrev2.Size = new System.Drawing.Size(188, 20);
            this.dfDateMovedPrev2.TabIndex = 9;
            // 
            // postcodePrev2
            // 
            this.postcodePrev2.BackColor = System.Drawing.Color.Transparent;
            this.postcodePrev2.ControlText = "";
            this.postcodePrev2.Location = new System.Drawing.Point(184, 246);
            this.postcodePrev2.Name = "postcodePrev2";
            this.postcodePrev2.ReadOnly = false;
            this.postcodePrev2.Size = new System.Drawing.Size(192, 20);
            this.postcodePrev2.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(420, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 14);
            this.label11.TabIndex = 545;
            this.label11.Text = "Date moved into this address";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(184, 94);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(194, 16);
            this.label12.TabIndex = 544;
            this.label12.Text = "Only complete this box if property is a flat";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(22, 248);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 16);
            this.label13.TabIndex = 543;
            this.label13.Text = "Postcode";
            // 
            // lblCountyPrev2
            // 
            this.lblCountyPrev2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCountyPrev2.Location = new System.Drawing.Point(22, 222);
            this.lblCountyPrev2.Name = "lblCountyPrev2";
            this.lblCountyPrev2.Size = new System.Drawing.Size(88, 16);
            this.lblCountyPrev2.TabIndex = 542;
            this.lblCountyPrev2.Text = "County";
            // 
            // tbCountyPrev2
            // 
            this.tbCountyPrev2.Location = new System.Drawing.Point(184, 220);
            this.tbCountyPrev2.MaxLength = 32;
            this.tbCountyPrev2.Name = "tbCountyPrev2";
            this.tbCountyPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbCountyPrev2.TabIndex = 7;
            // 
            // lblTownPrev2
            // 
            this.lblTownPrev2.Location = new System.Drawing.Point(22, 196);
            this.lblTownPrev2.Name = "lblTownPrev2";
            this.lblTownPrev2.Size = new System.Drawing.Size(88, 16);
            this.lblTownPrev2.TabIndex = 541;
            this.lblTownPrev2.Text = "Town";
            // 
            // tbTownPrev2
            // 
            this.tbTownPrev2.Location = new System.Drawing.Point(184, 194);
            this.tbTownPrev2.MaxLength = 32;
            this.tbTownPrev2.Name = "tbTownPrev2";
            this.tbTownPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbTownPrev2.TabIndex = 6;
            // 
            // lblDistrictPrev2
            // 
            this.lblDistrictPrev2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDistrictPrev2.Location = new System.Drawing.Point(22, 170);
            this.lblDistrictPrev2.Name = "lblDistrictPrev2";
            this.lblDistrictPrev2.Size = new System.Drawing.Size(88, 16);
            this.lblDistrictPrev2.TabIndex = 540;
            this.lblDistrictPrev2.Text = "District";
            // 
            // tbDistrictPrev2
            // 
            this.tbDistrictPrev2.Location = new System.Drawing.Point(184, 168);
            this.tbDistrictPrev2.MaxLength = 32;
            this.tbDistrictPrev2.Name = "tbDistrictPrev2";
            this.tbDistrictPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbDistrictPrev2.TabIndex = 5;
            // 
            // lblStreetPrev2
            // 
            this.lblStreetPrev2.Location = new System.Drawing.Point(22, 144);
            this.lblStreetPrev2.Name = "lblStreetPrev2";
            this.lblStreetPrev2.Size = new System.Drawing.Size(88, 16);
            this.lblStreetPrev2.TabIndex = 539;
            this.lblStreetPrev2.Text = "Street";
            // 
            // tbStreetPrev2
            // 
            this.tbStreetPrev2.Location = new System.Drawing.Point(184, 142);
            this.tbStreetPrev2.MaxLength = 32;
            this.tbStreetPrev2.Name = "tbStreetPrev2";
            this.tbStreetPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbStreetPrev2.TabIndex = 4;
            // 
            // lblHouseNumberPrev2
            // 
            this.lblHouseNumberPrev2.Location = new System.Drawing.Point(22, 118);
            this.lblHouseNumberPrev2.Name = "lblHouseNumberPrev2";
            this.lblHouseNumberPrev2.Size = new System.Drawing.Size(88, 16);
            this.lblHouseNumberPrev2.TabIndex = 538;
            this.lblHouseNumberPrev2.Text = "House Number";
            // 
            // tbHouseNumberPrev2
            // 
            this.tbHouseNumberPrev2.Location = new System.Drawing.Point(184, 116);
            this.tbHouseNumberPrev2.MaxLength = 6;
            this.tbHouseNumberPrev2.Name = "tbHouseNumberPrev2";
            this.tbHouseNumberPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumberPrev2.TabIndex = 3;
            // 
            // lblFlatFloorNumberPrev2
            // 
            this.lblFlatFloorNumberPrev2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFlatFloorNumberPrev2.Location = new System.Drawing.Point(22, 74);
            this.lblFlatFloorNumberPrev2.Name = "lblFlatFloorNumberPrev2";
            this.lblFlatFloorNumberPrev2.Size = new System.Drawing.Size(108, 16);
            this.lblFlatFloorNumberPrev2.TabIndex = 537;
            this.lblFlatFloorNumberPrev2.Text = "Flat/Floor Number";
            // 
            // tbFlatFloorNumberPrev2
            // 
            this.tbFlatFloorNumberPrev2.Location = new System.Drawing.Point(184, 72);
            this.tbFlatFloorNumberPrev2.MaxLength = 12;
            this.tbFlatFloorNumberPrev2.Name = "tbFlatFloorNumberPrev2";
            this.tbFlatFloorNumberPrev2.Size = new System.Drawing.Size(192, 20);
            this.tbFlatFloorNumberPrev2.TabIndex = 2;
            // 
            // lblHouseNamePrev2
            // 
            this.lblHouseNamePrev2.Location = new System.Drawing.Point(22, 48);
            this.lblHouseNamePrev2.Name = "lblHouseNamePrev2";
            this.lblHouseNamePrev2.Size = new System.Drawing.Size(80, 16);
            this.lblHouseNamePrev2.TabIndex = 536;
            this.lblHouseNamePrev2.Text = "House Name";
            // 
            // lblHeadingPrevAdd2
            // 
            this.lblHeadingPrevAdd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPrevAdd2.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingPrevAdd2.Name = "lblHeadingPrevAdd2";
            this.lblHeadingPrevAdd2.Size = new System.Drawing.Size(746, 16);
            this.lblHeadingPrevAdd2.TabIndex = 535;
            this.lblHeadingPrevAdd2.Text = "2ND APPLICANT - PREVIOUS ADDRESS(ES)";
            // 
            // tbHouseNamePrev2
            // 
            this.tbHouseNamePrev2.Location = new System.Drawing.Point(184, 46);
            this.tbHouseNamePrev2.MaxLength = 32;
            this.tbHouseNamePrev2.Name = "tbHouseNamePrev2";
            this.tbHouseNamePrev2.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNamePrev2.TabIndex = 1;
            // 
            // TabPreviousAddressesApp2UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnCopyPreviousAll);
            this.Controls.Add(this.btnCopyPrevious);
            this.Controls.Add(this.oneOfXItemsPrevAdd2);
            this.Controls.Add(this.dfDateMovedPrev2);
            this.Controls.Add(this.postcodePrev2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lblCountyPrev2);
            this.Controls.Add(this.tbCountyPrev2);
            this.Controls.Add(this.lblTownPrev2);
            this.Controls.Add(this.tbTownPrev2);
            this.Controls.Add(this.lblDistrictPrev2);
            this.Controls.Add(this.tbDistrictPrev2);
            this.Controls.Add(this.lblStreetPrev2);
            this.Controls.Add(this.tbStreetPrev2);
            this.Controls.Add(this.lblHouseNumberPrev2);
            this.Controls.Add(this.tbHouseNumberPrev2);
            this.Controls.Add(this.lblFlatFloorNumberPrev2);
            this.Controls.Add(this.tbFlatFloorNumberPrev2);
            this.Controls.Add(this.lblHouseNamePrev2);
            this.Controls.Add(this.lblHeadingPrevAdd2);
            this.Controls.Add(this.tbHouseNamePrev2);
            this.Name = "TabPreviousAddressesApp2UserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.btnCopyPreviousAll, 0);
            this.Controls.SetChildIndex(this.btnCopyPrevious, 0);
            this.Controls.SetChildIndex(this.oneOfXItemsPrevAdd2, 0);
            this.Controls.SetChildIndex(this.dfDateMovedPrev2, 0);
            this.Controls.SetChildIndex(this.postcodePrev2, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.label12, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.lblCountyPrev2, 0);
            this.Controls.SetChildIndex(this.tbCountyPrev2, 0);
            this.Controls.SetChildIndex(this.lblTownPrev2, 0);
            this.Controls.SetChildIndex(this.tbTownPrev2, 0);
            this.Controls.SetChildIndex(this.lblDistrictPrev2, 0);
            this.Controls.SetChildIndex(this.tbDistrictPrev2, 0);
            this.Controls.SetChildIndex(this.lblStreetPrev2, 0);
            this.Controls.SetChildIndex(this.tbStreetPrev2, 0);
            this.Controls.SetChildIndex(this.lblHouseNumberPrev2, 0);
            this.Controls.SetChildIndex(this.tbHouseNumberPrev2, 0);
            this.Controls.SetChildIndex(this.lblFlatFloorNumberPrev2, 0);
            this.Controls.SetChildIndex(this.tbFlatFloorNumberPrev2, 0);
            this.Controls.SetChildIndex(this.lblHouseNamePrev2, 0);
            this.Controls.SetChildIndex(this.lblHeadingPrevAdd2, 0);
            this.Controls.SetChildIndex(this.tbHouseNamePrev2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
