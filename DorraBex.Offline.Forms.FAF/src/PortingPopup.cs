/*
 * Shows a small, centred, always-on-top message window whose label text depends on the integer
 * passed to the constructor, matched against the nested message-type enum. The window closes
 * itself when its Close button is clicked.
 */
using DorraBex.Forms.Controls;
using DorraBex.Offline.Storage;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.FAF
{
    public class PortingPopup : Form
    {
        private Button btnClose;

        private Label lblInfo;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A type of 1 shows the dissociated-illustration text, with the phone number read from the
        /// FAF_PORTING_TELEPHONE_REQUEST system parameter. A type of 2 shows the one-port rule. Any
        /// other value leaves the label without text.
        /// </summary>
        public PortingPopup(int type)
        {
            InitializeComponent();

            if (type == ((int)MESSAGE_TYPE.DISSOCIATE_KFI))
            {
                lblInfo.Text = String.Format(
                    "The Illustration associated with this application is no longer valid. To request a porting Illustration please call {0}",
                    ReferenceDataManager.ObsoleteGetSystemParameter("FAF_PORTING_TELEPHONE_REQUEST"));
            }
            else if (type == ((int)MESSAGE_TYPE.ONLY_ONE_PORT))
            {
                lblInfo.Text = "We only allow a mortgage product from one existing account " +
                           "to be ported, please ensure that your applicants meet " +
                           "this criteria. For further details please refer to your BDM or DorraBex.";
            }
        }

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then calls the base
        /// form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortingPopup));
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnClose = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.SuspendLayout();
            //
            // lblInfo
            //
            this.lblInfo.Location = new System.Drawing.Point(0, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(288, 64);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnClose
            //
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(96, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // PortingPopup
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(292, 110);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblInfo);
            this.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
            this.Name = "PortingPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorraBex Online";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        enum MESSAGE_TYPE
        {
            DISSOCIATE_KFI = 1,
            /// <summary>
            /// Takes the value 2, following DISSOCIATE_KFI.
            /// </summary>
            ONLY_ONE_PORT
        }
    }
}
