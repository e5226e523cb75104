/*
 * Builds a Windows Forms tab that asks whether the customer will use a DorraBex solicitor. It also
 * holds a hidden panel of firm, acting-solicitor, address and telephone fields, plus copy and
 * address-search buttons that start hidden. Only the designer layout runs here, and no event
 * handlers are attached. Every control is a public field, so other code can read the entries and
 * change what is visible.
 */
using System.Drawing;
using System.Windows.Forms;

using DorraBex.Framework;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Tab for the customer's solicitor choice and, when not using the lender's solicitor, the
    /// firm's name, acting solicitor, address and telephone. The detail fields sit inside
    /// pnlSolicitor, which starts hidden, so toggling that one panel shows or hides them together.
    /// </summary>
    public class TabSolicitorUserControl : SubTabNamelessContainer
    {
        /// <summary>
        /// The designer setup runs once, so each control starts with the values and visibility set
        /// in InitializeComponent.
        /// </summary>
        public TabSolicitorUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves that control to the front, so the last one listed ends on
        /// top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCopySolicitor = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.label119 = new System.Windows.Forms.Label();
            this.btnValidateSolicitorAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.pnlSolicitor = new System.Windows.Forms.Panel();
            this.tbSolicitorTelephone = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
            this.tbSolicitorPostcode = new DorraBex.Offline.Forms.Shared.Postcode();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tbSolicitorCounty = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbSolicitorTown = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tbSolicitorDistrict = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tbSolicitorStreet = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbSolicitorHouseNumber = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tbSolicitorHouseName = new System.Windows.Forms.TextBox();
            this.lblSolicitorTelNum = new System.Windows.Forms.Label();
            this.tbSolicitorActingSolicitor = new System.Windows.Forms.TextBox();
            this.lblSolicitorActingSolicitor = new System.Windows.Forms.Label();
            this.tbSolicitorFirmName = new System.Windows.Forms.TextBox();
            this.lblSolicitorFirmName = new System.Windows.Forms.Label();
            this.lblSolicitorDetails = new System.Windows.Forms.Label();
            this.yesNoUseNRSolicitor = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblUseNRSolicitor = new System.Windows.Forms.Label();
            this.btnCopyFirstSolicitor = new DorraBex.Offline.Forms.Shared.BriterioButton();
            // 
            // btnCopySolicitor
            // 
            this.btnCopySolicitor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCopySolicitor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopySolicitor.ForeColor = System.Drawing.Color.White;
            this.btnCopySolicitor.Location = new System.Drawing.Point(592, 198);
            this.btnCopySolicitor.Name = "btnCopySolicitor";
            this.btnCopySolicitor.Size = new System.Drawing.Size(164, 20);
            this.btnCopySolicitor.TabIndex = 640;
            this.btnCopySolicitor.Text = "Copy from previous property";
            this.btnCopySolicitor.UseVisualStyleBackColor = false;
            this.btnCopySolicitor.Visible = false;
            // 
            // label119
            // 
            this.label119.Location = new System.Drawing.Point(568, 260);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(190, 28);
            this.label119.TabIndex = 639;
            this.label119.Text = "You must be connected to the internet to use this facility";
            this.label119.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label119.Visible = false;
            // 
            // btnValidateSolicitorAddress
            // 
            this.btnValidateSolicitorAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnValidateSolicitorAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidateSolicitorAddress.ForeColor = System.Drawing.Color.White;
            this.btnValidateSolicitorAddress.Location = new System.Drawing.Point(654, 234);
            this.btnValidateSolicitorAddress.Name = "btnValidateSolicitorAddress";
            this.btnValidateSolicitorAddress.Size = new System.Drawing.Size(104, 20);
            this.btnValidateSolicitorAddress.TabIndex = 638;
            this.btnValidateSolicitorAddress.Text = "Address Search";
            this.btnValidateSolicitorAddress.UseVisualStyleBackColor = false;
            this.btnValidateSolicitorAddress.Visible = false;
            // 
            // pnlSolicitor
            // 
            this.pnlSolicitor.Controls.Add(this.tbSolicitorTelephone);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorPostcode);
            this.pnlSolicitor.Controls.Add(this.label34);
            this.pnlSolicitor.Controls.Add(this.label35);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorCounty);
            this.pnlSolicitor.Controls.Add(this.label36);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorTown);
            this.pnlSolicitor.Controls.Add(this.label37);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorDistrict);
            this.pnlSolicitor.Controls.Add(this.label38);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorStreet);
            this.pnlSolicitor.Controls.Add(this.label39);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorHouseNumber);
            this.pnlSolicitor.Controls.Add(this.label40);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorHouseName);
            this.pnlSolicitor.Controls.Add(this.lblSolicitorTelNum);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorActingSolicitor);
            this.pnlSolicitor.Controls.Add(this.lblSolicitorActingSolicitor);
            this.pnlSolicitor.Controls.Add(this.tbSolicitorFirmName);
            this.pnlSolicitor.Controls.Add(this.lblSolicitorFirmName);
            this.pnlSolicitor.Location = new System.Drawing.Point(22, 92);
            this.pnlSolicitor.Name = "pnlSolicitor";
            this.pnlSolicitor.Size = new System.Drawing.Size(378, 240);
            this.pnlSolicitor.TabIndex = 637;
            this.pnlSolicitor.Visible = false;
            // 
            // tbSolicitorTelephone
            // 
            this.tbSolicitorTelephone.BackColor = System.Drawing.Color.Transparent;
            this.tbSolicitorTelephone.ControlText = "";
            this.tbSolicitorTelephone.Location = new System.Drawing.Point(152, 216);
            this.tbSolicitorTelephone.Name = "tbSolicitorTelephone";
            this.tbSolicitorTelephone.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorTelephone.TabIndex = 11;
            // 
            // tbSolicitorPostcode
            // 
            this.tbSolicitorPostcode.BackColor = System.Drawing.Color.Transparent;
            this.tbSolicitorPostcode.ControlText = "";
            this.tbSolicitorPostcode.Location = new System.Drawing.Point(152, 192);
            this.tbSolicitorPostcode.Name = "tbSolicitorPostcode";
            this.tbSolicitorPostcode.ReadOnly = false;
            this.tbSolicitorPostcode.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorPostcode.TabIndex = 10;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(0, 192);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(88, 16);
            this.label34.TabIndex = 693;
            this.label34.Text = "Postcode";
            // 
            // label35
            // 
            this.label35.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label35.Location = new System.Drawing.Point(0, 168);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(88, 16);
            this.label35.TabIndex = 692;
            this.label35.Text = "County";
            // 
            // tbSolicitorCounty
            // 
            this.tbSolicitorCounty.Location = new System.Drawing.Point(152, 168);
            this.tbSolicitorCounty.MaxLength = 32;
            this.tbSolicitorCounty.Name = "tbSolicitorCounty";
            this.tbSolicitorCounty.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorCounty.TabIndex = 9;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(0, 144);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(88, 16);
            this.label36.TabIndex = 691;
            this.label36.Text = "Town";
            // 
            // tbSolicitorTown
            // 
            this.tbSolicitorTown.Location = new System.Drawing.Point(152, 144);
            this.tbSolicitorTown.MaxLength = 32;
            this.tbSolicitorTown.Name = "tbSolicitorTown";
            this.tbSolicitorTown.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorTown.TabIndex = 8;
            // 
            // label37
            // 
            this.label37.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label37.Location = new System.Drawing.Point(0, 120);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(88, 16);
            this.label37.TabIndex = 690;
            this.label37.Text = "District";
            // 
            // tbSolicitorDistrict
            // 
            this.tbSolicitorDistrict.Location = new System.Drawing.Point(152, 120);
            this.tbSolicitorDistrict.MaxLength = 32;
            this.tbSolicitorDistrict.Name = "tbSolicitorDistrict";
            this.tbSolicitorDistrict.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorDistrict.TabIndex = 7;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(0, 96);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(88, 16);
            this.label38.TabIndex = 689;
            this.label38.Text = "Street";
            // 
            // tbSolicitorStreet
            // 
            this.tbSolicitorStreet.Location = new System.Drawing.Point(152, 96);
            this.tbSolicitorStreet.MaxLength = 32;
            this.tbSolicitorStreet.Name = "tbSolicitorStreet";
            this.tbSolicitorStreet.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorStreet.TabIndex = 6;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(0, 72);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(88, 16);
            this.label39.TabIndex = 688;
            this.label39.Text = "House Number";
            // 
            // tbSolicitorHouseNumber
            // 
            this.tbSolicitorHouseNumber.Location = new System.Drawing.Point(152, 72);
            this.tbSolicitorHouseNumber.MaxLength = 6;
            this.tbSolicitorHouseNumber.Name = "tbSolicitorHouseNumber";
            this.tbSolicitorHouseNumber.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorHouseNumber.TabIndex = 5;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(0, 48);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(88, 16);
            this.label40.TabIndex = 687;
            this.label40.Text = "House Name";
            // 
            // tbSolicitorHouseName
            // 
            this.tbSolicitorHouseName.Location = new System.Drawing.Point(152, 48);
            this.tbSolicitorHouseName.MaxLength = 32;
            this.tbSolicitorHouseName.Name = "tbSolicitorHouseName";
            this.tbSolicitorHouseName.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorHouseName.TabIndex = 4;
            // 
            // lblSolicitorTelNum
            // 
            this.lblSolicitorTelNum.Location = new System.Drawing.Point(0, 216);
            this.lblSolicitorTelNum.Name = "lblSolicitorTelNum";
            this.lblSolicitorTelNum.Size = new System.Drawing.Size(104, 14);
            this.lblSolicitorTelNum.TabIndex = 686;
            this.lblSolicitorTelNum.Text = "Telephone Number";
            // 
            // tbSolicitorActingSolicitor
            // 
            this.tbSolicitorActingSolicitor.Location = new System.Drawing.Point(152, 24);
            this.tbSolicitorActingSolicitor.MaxLength = 20;
            this.tbSolicitorActingSolicitor.Name = "tbSolicitorActingSolicitor";
            this.tbSolicitorActingSolicitor.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorActingSolicitor.TabIndex = 3;
            // 
            // lblSolicitorActingSolicitor
            // 
            this.lblSolicitorActingSolicitor.Location = new System.Drawing.Point(0, 24);
            this.lblSolicitorActingSolicitor.Name = "lblSolicitorActingSolicitor";
            this.lblSolicitorActingSolicitor.Size = new System.Drawing.Size(134, 14);
            this.lblSolicitorActingSolicitor.TabIndex = 685;
            this.lblSolicitorActingSolicitor.Text = "Name of Acting Solicitor";
            // 
            // tbSolicitorFirmName
            // 
            this.tbSolicitorFirmName.Location = new System.Drawing.Point(152, 0);
            this.tbSolicitorFirmName.MaxLength = 40;
            this.tbSolicitorFirmName.Name = "tbSolicitorFirmName";
            this.tbSolicitorFirmName.Size = new System.Drawing.Size(192, 20);
            this.tbSolicitorFirmName.TabIndex = 2;
            // 
            // lblSolicitorFirmName
            // 
            this.lblSolicitorFirmName.Location = new System.Drawing.Point(0, 0);
            this.lblSolicitorFirmName.Name = "lblSolicitorFirmName";
            this.lblSolicitorFirmName.Size = new System.Drawing.Size(100, 14);
            this.lblSolicitorFirmName.TabIndex = 684;
            this.lblSolicitorFirmName.Text = "Name of Firm";
            // 
            // lblSolicitorDetails
            // 
            this.lblSolicitorDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolicitorDetails.Location = new System.Drawing.Point(22, 14);
            this.lblSolicitorDetails.Name = "lblSolicitorDetails";
            this.lblSolicitorDetails.Size = new System.Drawing.Size(678, 14);
            this.lblSolicitorDetails.TabIndex = 636;
            this.lblSolicitorDetails.Text = "SOLICITOR DETAILS";
            // 
            // yesNoUseNRSolicitor
            // 
            this.yesNoUseNRSolicitor.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoUseNRSolicitor.ControlText = "1";
            this.yesNoUseNRSolicitor.Location = new System.Drawing.Point(280, 44);
            this.yesNoUseNRSolicitor.Name = "yesNoUseNRSolicitor";
            this.yesNoUseNRSolicitor.NoChecked = false;
            this.yesNoUseNRSolicitor.Size = new System.Drawing.Size(86, 24);
            this.yesNoUseNRSolicitor.TabIndex = 1;
            this.yesNoUseNRSolicitor.YesChecked = true;
            // 
            // lblUseNRSolicitor
            // 
            this.lblUseNRSolicitor.Location = new System.Drawing.Point(22, 42);
            this.lblUseNRSolicitor.Name = "lblUseNRSolicitor";
            this.lblUseNRSolicitor.Size = new System.Drawing.Size(132, 40);
            this.lblUseNRSolicitor.TabIndex = 553;
            this.lblUseNRSolicitor.Text = "Does your customer wish to use a DorraBex Solicitor?";
            // 
            // btnCopyFirstSolicitor
            // 
            this.btnCopyFirstSolicitor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCopyFirstSolicitor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyFirstSolicitor.ForeColor = System.Drawing.Color.White;
            this.btnCopyFirstSolicitor.Location = new System.Drawing.Point(592, 168);
            this.btnCopyFirstSolicitor.Name = "btnCopyFirstSolicitor";
            this.btnCopyFirstSolicitor.Size = new System.Drawing.Size(164, 20);
            this.btnCopyFirstSolicitor.TabIndex = 640;
            this.btnCopyFirstSolicitor.Text = "Copy from first property";
            this.btnCopyFirstSolicitor.UseVisualStyleBackColor = false;
            this.btnCopyFirstSolicitor.Visible = false;
            this.pnlSolicitor.ResumeLayout(false);
            // 
            // TabSolicitorUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnCopySolicitor);
            this.Controls.Add(this.label119);
            this.Controls.Add(this.btnValidateSolicitorAddress);
            this.Controls.Add(this.pnlSolicitor);
            this.Controls.Add(this.lblSolicitorDetails);
            this.Controls.Add(this.yesNoUseNRSolicitor);
            this.Controls.Add(this.lblUseNRSolicitor);
            this.Controls.Add(this.btnCopyFirstSolicitor);
            this.Name = "TabSolicitorUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.btnCopySolicitor, 0);
            this.Controls.SetChildIndex(this.label119, 0);
            this.Controls.SetChildIndex(this.btnValidateSolicitorAddress, 0);
            this.Controls.SetChildIndex(this.pnlSolicitor, 0);
            this.Controls.SetChildIndex(this.lblSolicitorDetails, 0);
            this.Controls.SetChildIndex(this.yesNoUseNRSolicitor, 0);
            this.Controls.SetChildIndex(this.lblUseNRSolicitor, 0);
            this.Controls.SetChildIndex(this.btnCopyFirstSolicitor, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Left empty; the yes/no answer starts on Yes and the solicitor panel starts hidden.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Disposes the designer components container when present, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on the disposing path, because during
            // finalization other managed objects may already have been collected.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Controls

        public System.Windows.Forms.Label lblUseNRSolicitor;
        /// <summary>
        /// The answer starts on Yes, with ControlText "1", which matches the solicitor panel
        /// starting hidden.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.YesNo yesNoUseNRSolicitor;
        public System.Windows.Forms.Label lblSolicitorDetails;
        /// <summary>
        /// Child locations are relative to this panel, so the firm-name label at (0,0) is drawn at
        /// (22,92) on the tab.
        /// </summary>
        public System.Windows.Forms.Panel pnlSolicitor;
        public DorraBex.Offline.Forms.Shared.TelephoneNumber tbSolicitorTelephone;
        public DorraBex.Offline.Forms.Shared.Postcode tbSolicitorPostcode;
        public System.Windows.Forms.Label label34;
        public System.Windows.Forms.Label label35;
        /// <summary>
        /// The text boxes limit input through MaxLength: 32 characters for county, town, district,
        /// street and house name, 6 for house number, 20 for acting solicitor and 40 for firm name.
        /// </summary>
        public System.Windows.Forms.TextBox tbSolicitorCounty;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.TextBox tbSolicitorTown;
        public System.Windows.Forms.Label label37;
        public System.Windows.Forms.TextBox tbSolicitorDistrict;
        public System.Windows.Forms.Label label38;
        public System.Windows.Forms.TextBox tbSolicitorStreet;
        public System.Windows.Forms.Label label39;
        public System.Windows.Forms.TextBox tbSolicitorHouseNumber;
        public System.Windows.Forms.Label label40;
        public System.Windows.Forms.TextBox tbSolicitorHouseName;
        public System.Windows.Forms.Label lblSolicitorTelNum;
        public System.Windows.Forms.TextBox tbSolicitorActingSolicitor;
        public System.Windows.Forms.Label lblSolicitorActingSolicitor;
        public System.Windows.Forms.TextBox tbSolicitorFirmName;
        public System.Windows.Forms.Label lblSolicitorFirmName;
        /// <summary>
        /// This button, the internet notice and both copy buttons start hidden and must be shown
        /// from outside this control.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.BriterioButton btnValidateSolicitorAddress;
        public System.Windows.Forms.Label label119;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnCopySolicitor;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnCopyFirstSolicitor;

        #endregion
    }

}
