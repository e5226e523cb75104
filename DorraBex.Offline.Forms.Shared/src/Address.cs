/*
 * A user control that gathers a postal address as a house name, a flat or floor number, a house
 * number, street, district, town and county in text boxes, plus a Postcode control. The ReadOnly
 * and Enabled properties each keep their own flag and copy the new value onto every input in turn,
 * leaving the labels alone. Focus sends keyboard input to the house name box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using DorraBex.Client.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Properties;

namespace DorraBex.Offline.Forms.Shared
{
    public class Address : UserControl, IRecurseScope
    {   
        private bool readOnly = false;
        public Postcode postcode1;
        protected Label lblFlatText;
        public Label lblPostcode;
        public Label lblCounty;
        public TextBox tbCounty;
        public Label lblTown;
        public TextBox tbTown;
        public Label lblDistrict;
        public TextBox tbDistrict;
        public Label lblStreet;
        public TextBox tbStreet;
        public Label lblHouseNumber;
        public TextBox tbHouseNumber;
        public Label lblFlatFloorNumber;
        public TextBox tbFlatFloorNumber;
        public Label lblHouseName;
        public TextBox tbHouseName;
        protected ErrorProvider errorProvider;
        private IContainer components;
        /// <summary>
        /// Holds the value last set through the new Enabled property below, which is kept apart
        /// from the base Control.Enabled.
        /// </summary>
        private bool enabled = true;

        public Address()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves focus to the house name box, which has the lowest TabIndex (91) and sits first in
        /// the layout. The base Focus returns a bool; this one returns nothing.
        /// </summary>
        public void Focus()
        {
            tbHouseName.Focus();
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            // Sets the flag first, then pushes the same value onto the seven text boxes and the
            // postcode control.
            set
            {
                readOnly = value;
                tbHouseName.ReadOnly = value;
                tbFlatFloorNumber.ReadOnly = value;
                tbHouseNumber.ReadOnly = value;
                tbStreet.ReadOnly = value;
                tbDistrict.ReadOnly = value;
                tbTown.ReadOnly = value;
                tbCounty.ReadOnly = value;
                postcode1.ReadOnly = value;
            }
        }

        /// <summary>
        /// Because of 'new', setting Enabled through an Address reference only toggles the inputs,
        /// and the control and its labels stay enabled. Setting it through a Control reference
        /// reaches the base property instead.
        /// </summary>
        public new bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                tbHouseName.Enabled = value;
                tbFlatFloorNumber.Enabled = value;
                tbHouseNumber.Enabled = value;
                tbStreet.Enabled = value;
                tbDistrict.Enabled = value;
                tbTown.Enabled = value;
                tbCounty.Enabled = value;
                postcode1.Enabled = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ErrorProvider, since it is built with components as its
            // container, so disposing components also releases it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.postcode1 = new DorraBex.Offline.Forms.Shared.Postcode();
            this.lblFlatText = new System.Windows.Forms.Label();
            this.lblPostcode = new System.Windows.Forms.Label();
            this.lblCounty = new System.Windows.Forms.Label();
            this.tbCounty = new System.Windows.Forms.TextBox();
            this.lblTown = new System.Windows.Forms.Label();
            this.tbTown = new System.Windows.Forms.TextBox();
            this.lblDistrict = new System.Windows.Forms.Label();
            this.tbDistrict = new System.Windows.Forms.TextBox();
            this.lblStreet = new System.Windows.Forms.Label();
            this.tbStreet = new System.Windows.Forms.TextBox();
            this.lblHouseNumber = new System.Windows.Forms.Label();
            this.tbHouseNumber = new System.Windows.Forms.TextBox();
            this.lblFlatFloorNumber = new System.Windows.Forms.Label();
            this.tbFlatFloorNumber = new System.Windows.Forms.TextBox();
            this.lblHouseName = new System.Windows.Forms.Label();
            this.tbHouseName = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // postcode1
            // 
            this.postcode1.BackColor = System.Drawing.Color.Transparent;
            this.postcode1.ControlText = "";
            this.postcode1.Location = new System.Drawing.Point(164, 184);
            this.postcode1.Name = "postcode1";
            this.postcode1.ReadOnly = false;
            this.postcode1.Size = new System.Drawing.Size(192, 20);
            this.postcode1.TabIndex = 98;
            this.postcode1.Value = "";
            // 
            // lblFlatText
            // 
            this.lblFlatText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlatText.Location = new System.Drawing.Point(164, 46);
            this.lblFlatText.Name = "lblFlatText";
            this.lblFlatText.Size = new System.Drawing.Size(194, 16);
            this.lblFlatText.TabIndex = 110;
            this.lblFlatText.Text = "Only complete this box if property is a flat";
            // 
            // lblPostcode
            // 
            this.lblPostcode.Location = new System.Drawing.Point(0, 184);
            this.lblPostcode.Name = "lblPostcode";
            this.lblPostcode.Size = new System.Drawing.Size(88, 16);
            this.lblPostcode.TabIndex = 109;
            this.lblPostcode.Text = "Postcode";
            // 
            // lblCounty
            // 
            this.lblCounty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCounty.Location = new System.Drawing.Point(0, 160);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(88, 16);
            this.lblCounty.TabIndex = 108;
            this.lblCounty.Text = "County";
            // 
            // tbCounty
            // 
            this.tbCounty.Location = new System.Drawing.Point(164, 160);
            this.tbCounty.MaxLength = 32;
            this.tbCounty.Name = "tbCounty";
            this.tbCounty.Size = new System.Drawing.Size(192, 20);
            this.tbCounty.TabIndex = 97;
            // 
            // lblTown
            // 
            this.lblTown.Location = new System.Drawing.Point(0, 138);
            this.lblTown.Name = "lblTown";
            this.lblTown.Size = new System.Drawing.Size(88, 16);
            this.lblTown.TabIndex = 107;
            this.lblTown.Text = "Town";
            // 
            // tbTown
            // 
            this.tbTown.Location = new System.Drawing.Point(164, 136);
            this.tbTown.MaxLength = 32;
            this.tbTown.Name = "tbTown";
            this.tbTown.Size = new System.Drawing.Size(192, 20);
            this.tbTown.TabIndex = 96;
            // 
            // lblDistrict
            // 
            this.lblDistrict.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDistrict.Location = new System.Drawing.Point(0, 114);
            this.lblDistrict.Name = "lblDistrict";
            this.lblDistrict.Size = new System.Drawing.Size(88, 16);
            this.lblDistrict.TabIndex = 106;
            this.lblDistrict.Text = "District";
            // 
            // tbDistrict
            // 
            this.tbDistrict.Location = new System.Drawing.Point(164, 112);
            this.tbDistrict.MaxLength = 32;
            this.tbDistrict.Name = "tbDistrict";
            this.tbDistrict.Size = new System.Drawing.Size(192, 20);
            this.tbDistrict.TabIndex = 95;
            // 
            // lblStreet
            // 
            this.lblStreet.Location = new System.Drawing.Point(0, 90);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(88, 16);
            this.lblStreet.TabIndex = 105;
            this.lblStreet.Text = "Street";
            // 
            // tbStreet
            // 
            this.tbStreet.Location = new System.Drawing.Point(164, 88);
            this.tbStreet.MaxLength = 32;
            this.tbStreet.Name = "tbStreet";
            this.tbStreet.Size = new System.Drawing.Size(192, 20);
            this.tbStreet.TabIndex = 94;
            // 
            // lblHouseNumber
            // 
            this.lblHouseNumber.Location = new System.Drawing.Point(0, 66);
            this.lblHouseNumber.Name = "lblHouseNumber";
            this.lblHouseNumber.Size = new System.Drawing.Size(88, 16);
            this.lblHouseNumber.TabIndex = 104;
            this.lblHouseNumber.Text = "House Number";
            // 
            // tbHouseNumber
            // 
            this.tbHouseNumber.Location = new System.Drawing.Point(164, 64);
            this.tbHouseNumber.MaxLength = 6;
            this.tbHouseNumber.Name = "tbHouseNumber";
            this.tbHouseNumber.Size = new System.Drawing.Size(192, 20);
            this.tbHouseNumber.TabIndex = 93;
            // 
            // lblFlatFloorNumber
            // 
            this.lblFlatFloorNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFlatFloorNumber.Location = new System.Drawing.Point(0, 24);
            this.lblFlatFloorNumber.Name = "lblFlatFloorNumber";
            this.lblFlatFloorNumber.Size = new System.Drawing.Size(96, 32);
            this.lblFlatFloorNumber.TabIndex = 103;
            this.lblFlatFloorNumber.Text = "Flat / Floor Number";
            // 
            // tbFlatFloorNumber
            // 
            this.tbFlatFloorNumber.Location = new System.Drawing.Point(164, 24);
            this.tbFlatFloorNumber.MaxLength = 12;
            this.tbFlatFloorNumber.Name = "tbFlatFloorNumber";
            this.tbFlatFloorNumber.Size = new System.Drawing.Size(192, 20);
            this.tbFlatFloorNumber.TabIndex = 92;
            // 
            // lblHouseName
            // 
            this.lblHouseName.Location = new System.Drawing.Point(0, 2);
            this.lblHouseName.Name = "lblHouseName";
            this.lblHouseName.Size = new System.Drawing.Size(80, 16);
            this.lblHouseName.TabIndex = 102;
            this.lblHouseName.Text = "House Name";
            // 
            // tbHouseName
            // 
            this.tbHouseName.Location = new System.Drawing.Point(164, 0);
            this.tbHouseName.MaxLength = 32;
            this.tbHouseName.Name = "tbHouseName";
            this.tbHouseName.Size = new System.Drawing.Size(192, 20);
            this.tbHouseName.TabIndex = 91;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // Address
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.postcode1);
            this.Controls.Add(this.lblFlatText);
            this.Controls.Add(this.lblPostcode);
            this.Controls.Add(this.lblCounty);
            this.Controls.Add(this.tbCounty);
            this.Controls.Add(this.lblTown);
            this.Controls.Add(this.tbTown);
            this.Controls.Add(this.lblDistrict);
            this.Controls.Add(this.tbDistrict);
            this.Controls.Add(this.lblStreet);
            this.Controls.Add(this.tbStreet);
            this.Controls.Add(this.lblHouseNumber);
            this.Controls.Add(this.tbHouseNumber);
            this.Controls.Add(this.lblFlatFloorNumber);
            this.Controls.Add(this.tbFlatFloorNumber);
            this.Controls.Add(this.lblHouseName);
            this.Controls.Add(this.tbHouseName);
            this.Name = "Address";
            this.Size = new System.Drawing.Size(380, 204);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
