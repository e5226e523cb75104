/*
 * Builds a guarantor sub-tab with a drop-down list for the guarantor's relation to the applicant,
 * plus a description prompt and text box that both start hidden. All layout, text limits and tab
 * order come from InitializeComponent, and the Load event is wired to Guarantor_Load.
 */
#region

using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

#endregion

namespace DorraBex.Forms.Controls.Applicant
{
    public class Guarantor : SubTabNamelessContainer
    {
        private TextBox txtGuarRelationDesc;
        private Label lblGuarRelationDesc;
        private Label lblGuarRelation;
        private ComboBox cmbGuarRelation;

        public Guarantor()
        {
            // Must run before any field control is used, since it creates all four controls and
            // adds them to this container.
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Disposes the designer components container only on explicit disposal, then lets the base
        /// class release its own resources.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtGuarRelationDesc = new System.Windows.Forms.TextBox();
            this.lblGuarRelationDesc = new System.Windows.Forms.Label();
            this.lblGuarRelation = new System.Windows.Forms.Label();
            this.cmbGuarRelation = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtGuarRelationDesc
            // 
            this.txtGuarRelationDesc.Location = new System.Drawing.Point(192, 72);
            this.txtGuarRelationDesc.MaxLength = 30;
            this.txtGuarRelationDesc.Name = "txtGuarRelationDesc";
            this.txtGuarRelationDesc.Size = new System.Drawing.Size(234, 20);
            this.txtGuarRelationDesc.TabIndex = 1011;
            this.txtGuarRelationDesc.Visible = false;
            // 
            // lblGuarRelationDesc
            // 
            this.lblGuarRelationDesc.Location = new System.Drawing.Point(16, 72);
            this.lblGuarRelationDesc.Name = "lblGuarRelationDesc";
            this.lblGuarRelationDesc.Size = new System.Drawing.Size(168, 28);
            this.lblGuarRelationDesc.TabIndex = 1013;
            this.lblGuarRelationDesc.Text = "Please describe the relationship you have with the applicant";
            this.lblGuarRelationDesc.Visible = false;
            // 
            // lblGuarRelation
            // 
            this.lblGuarRelation.Location = new System.Drawing.Point(16, 40);
            this.lblGuarRelation.Name = "lblGuarRelation";
            this.lblGuarRelation.Size = new System.Drawing.Size(112, 16);
            this.lblGuarRelation.TabIndex = 1012;
            this.lblGuarRelation.Text = "Relation to Applicant";
            // 
            // cmbGuarRelation
            // 
            this.cmbGuarRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGuarRelation.Location = new System.Drawing.Point(192, 40);
            this.cmbGuarRelation.Name = "cmbGuarRelation";
            this.cmbGuarRelation.Size = new System.Drawing.Size(234, 21);
            this.cmbGuarRelation.TabIndex = 1010;
            // 
            // Guarantor
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtGuarRelationDesc);
            this.Controls.Add(this.lblGuarRelationDesc);
            this.Controls.Add(this.lblGuarRelation);
            this.Controls.Add(this.cmbGuarRelation);
            this.Name = "Guarantor";
            this.Load += new System.EventHandler(this.Guarantor_Load);
            this.Controls.SetChildIndex(this.cmbGuarRelation, 0);
            this.Controls.SetChildIndex(this.lblGuarRelation, 0);
            this.Controls.SetChildIndex(this.lblGuarRelationDesc, 0);
            this.Controls.SetChildIndex(this.txtGuarRelationDesc, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void Guarantor_Load(object sender, EventArgs e)
        {
        }
    }

} // end namespace
