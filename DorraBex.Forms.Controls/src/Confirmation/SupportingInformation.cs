/*
 * A confirmation-step panel for free-text supporting information. Its designer code sets the
 * inherited heading and subheading, adds a label and a multiline text box limited to 255
 * characters, and brings all four controls to the front in turn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Confirmation
{
    /// <summary>
    /// Summary description for SupportingInformation.
    /// </summary>
    public class SupportingInformation : DorraBex.Forms.Controls.SubTabNamelessContainer
    {
        private System.Windows.Forms.Label lblSupportingInformation;
        /// <summary>
        /// The user's free text; nothing in this class reads it back.
        /// </summary>
        private System.Windows.Forms.TextBox tbSupportingInformation;

        public SupportingInformation()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is not declared here, so it comes from the base class and may be
                // null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs for both disposing values so the base class always cleans up.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSupportingInformation = new System.Windows.Forms.Label();
            this.tbSupportingInformation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Text = "SUPPORTING INFORMATION";
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "Please provide any supporting information  that you feel DorraBex should be aware of.";
            // 
            // lblSupportingInformation
            // 
            this.lblSupportingInformation.AutoSize = true;
            this.lblSupportingInformation.Location = new System.Drawing.Point(8, 129);
            this.lblSupportingInformation.Name = "lblSupportingInformation";
            this.lblSupportingInformation.Size = new System.Drawing.Size(112, 13);
            this.lblSupportingInformation.TabIndex = 1029;
            this.lblSupportingInformation.Text = "Supporting information";
            // 
            // tbSupportingInformation
            // 
            this.tbSupportingInformation.Location = new System.Drawing.Point(165, 88);
            this.tbSupportingInformation.MaxLength = 255;
            this.tbSupportingInformation.Multiline = true;
            this.tbSupportingInformation.Name = "tbSupportingInformation";
            this.tbSupportingInformation.Size = new System.Drawing.Size(313, 106);
            this.tbSupportingInformation.TabIndex = 1030;
            // 
            // SupportingInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.Controls.Add(this.tbSupportingInformation);
            this.Controls.Add(this.lblSupportingInformation);
            this.Name = "SupportingInformation";            
            this.SubTitle = "Please provide any supporting information  that you feel DorraBex should be aware of.";
            this.Title = "SUPPORTING INFORMATION";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblSupportingInformation, 0);
            this.Controls.SetChildIndex(this.tbSupportingInformation, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
