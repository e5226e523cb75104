/*
 * Lays out two labelled text boxes, ground rent above service charges, in tab order from top to
 * bottom.
 */
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Property
{
    /// <summary>
    /// Property tenure charges section: the yearly ground rent (txtAnnualGroundRent) and service
    /// charges (txtAnnualServiceCharges) of the property, in whole pounds. The form data binds the
    /// two boxes by name; the hosting form decides when the tab is shown.
    /// </summary>
    public class PropertyTenureCharges : SubTabNamelessContainer
    {
        public Label lblAnnualGroundRent;
        public TextBox txtAnnualGroundRent;
        public Label lblAnnualServiceCharges;
        public TextBox txtAnnualServiceCharges;

        public PropertyTenureCharges()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Disposes the designer component container only when called from Dispose and when one
        /// exists, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Both boxes accept at most seven characters, so the largest whole-pound figure that fits
        /// is 9999999.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAnnualGroundRent = new System.Windows.Forms.Label();
            this.txtAnnualGroundRent = new System.Windows.Forms.TextBox();
            this.lblAnnualServiceCharges = new System.Windows.Forms.Label();
            this.txtAnnualServiceCharges = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblAnnualGroundRent
            // 
            this.lblAnnualGroundRent.Location = new System.Drawing.Point(21, 48);
            this.lblAnnualGroundRent.Name = "lblAnnualGroundRent";
            this.lblAnnualGroundRent.Size = new System.Drawing.Size(200, 16);
            this.lblAnnualGroundRent.TabIndex = 1;
            this.lblAnnualGroundRent.Text = "Annual ground rent £";
            // 
            // txtAnnualGroundRent
            // 
            this.txtAnnualGroundRent.Location = new System.Drawing.Point(240, 46);
            this.txtAnnualGroundRent.MaxLength = 7;
            this.txtAnnualGroundRent.Name = "txtAnnualGroundRent";
            this.txtAnnualGroundRent.Size = new System.Drawing.Size(88, 20);
            this.txtAnnualGroundRent.TabIndex = 2;
            // 
            // lblAnnualServiceCharges
            // 
            this.lblAnnualServiceCharges.Location = new System.Drawing.Point(21, 80);
            this.lblAnnualServiceCharges.Name = "lblAnnualServiceCharges";
            this.lblAnnualServiceCharges.Size = new System.Drawing.Size(200, 16);
            this.lblAnnualServiceCharges.TabIndex = 3;
            this.lblAnnualServiceCharges.Text = "Annual service charges £";
            // 
            // txtAnnualServiceCharges
            // 
            this.txtAnnualServiceCharges.Location = new System.Drawing.Point(240, 78);
            this.txtAnnualServiceCharges.MaxLength = 7;
            this.txtAnnualServiceCharges.Name = "txtAnnualServiceCharges";
            this.txtAnnualServiceCharges.Size = new System.Drawing.Size(88, 20);
            this.txtAnnualServiceCharges.TabIndex = 4;
            // 
            // PropertyTenureCharges
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblAnnualGroundRent);
            this.Controls.Add(this.txtAnnualGroundRent);
            this.Controls.Add(this.lblAnnualServiceCharges);
            this.Controls.Add(this.txtAnnualServiceCharges);
            this.Name = "PropertyTenureCharges";
            this.Size = new System.Drawing.Size(775, 335);
            this.SubTitle = "";
            this.Title = "PROPERTY TENURE CHARGES";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
