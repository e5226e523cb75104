/*
 * Shows a read-only, borderless declaration text with vertical scrolling under a bold heading,
 * beside a checkbox and a Declaration button. This class attaches no handlers, so outside code
 * fills the text and reacts through the public fields.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public class TabDeclarationUserControl : SubTabNamelessContainer
    {
        public TabDeclarationUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDeclaration = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.tbReadDeclaration = new System.Windows.Forms.TextBox();
            this.yesNoDeclaration = new System.Windows.Forms.CheckBox();
            this.rtbDeclaration = new DorraBex.Offline.Forms.Shared.RaldaroRichTextBox();
            this.lblHeadingDeclaration = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Text = "";
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "";
            // 
            // btnDeclaration
            // 
            this.btnDeclaration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnDeclaration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclaration.ForeColor = System.Drawing.Color.White;
            this.btnDeclaration.Location = new System.Drawing.Point(47, 218);
            this.btnDeclaration.Name = "btnDeclaration";
            this.btnDeclaration.Size = new System.Drawing.Size(110, 20);
            this.btnDeclaration.TabIndex = 595;
            this.btnDeclaration.Text = "Declaration";
            this.btnDeclaration.UseVisualStyleBackColor = false;
            // 
            // tbReadDeclaration
            // 
            this.tbReadDeclaration.Font = new System.Drawing.Font("Microsoft Sans Serif", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReadDeclaration.Location = new System.Drawing.Point(96, 222);
            this.tbReadDeclaration.Name = "tbReadDeclaration";
            this.tbReadDeclaration.Size = new System.Drawing.Size(60, 11);
            this.tbReadDeclaration.TabIndex = 1001;
            this.tbReadDeclaration.TabStop = false;
            this.tbReadDeclaration.Text = "tbReadDeclaration";
            // 
            // yesNoDeclaration
            // 
            this.yesNoDeclaration.Location = new System.Drawing.Point(634, 46);
            this.yesNoDeclaration.Name = "yesNoDeclaration";
            this.yesNoDeclaration.Size = new System.Drawing.Size(18, 24);
            this.yesNoDeclaration.TabIndex = 995;
            // 
            // rtbDeclaration
            // 
            this.rtbDeclaration.AutoHeight = false;
            this.rtbDeclaration.BackColor = System.Drawing.SystemColors.Window;
            this.rtbDeclaration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbDeclaration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rtbDeclaration.Location = new System.Drawing.Point(22, 36);
            this.rtbDeclaration.Name = "rtbDeclaration";
            this.rtbDeclaration.ReadOnly = true;
            this.rtbDeclaration.ReplacementFocusControl = null;
            this.rtbDeclaration.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbDeclaration.Size = new System.Drawing.Size(738, 262);
            this.rtbDeclaration.TabIndex = 611;
            this.rtbDeclaration.TabStop = false;
            this.rtbDeclaration.Text = "";
            // 
            // lblHeadingDeclaration
            // 
            this.lblHeadingDeclaration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingDeclaration.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingDeclaration.Name = "lblHeadingDeclaration";
            this.lblHeadingDeclaration.Size = new System.Drawing.Size(210, 16);
            this.lblHeadingDeclaration.TabIndex = 610;
            this.lblHeadingDeclaration.Text = "DECLARATION";
            // 
            // TabDeclarationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblHeadingDeclaration);
            this.Controls.Add(this.yesNoDeclaration);
            this.Controls.Add(this.btnDeclaration);
            this.Controls.Add(this.tbReadDeclaration);
            this.Controls.Add(this.rtbDeclaration);
            this.Name = "TabDeclarationUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.rtbDeclaration, 0);
            this.Controls.SetChildIndex(this.tbReadDeclaration, 0);
            this.Controls.SetChildIndex(this.btnDeclaration, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.yesNoDeclaration, 0);
            this.Controls.SetChildIndex(this.lblHeadingDeclaration, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public Offline.Forms.Shared.BriterioButton btnDeclaration;
        /// <summary>
        /// At 96,222 and 60x11 it lies inside btnDeclaration (47–157, 218–238). It is set to child
        /// index 0 before the button is, so the button covers it.
        /// </summary>
        public System.Windows.Forms.TextBox tbReadDeclaration;
        public System.Windows.Forms.CheckBox yesNoDeclaration;
        public Offline.Forms.Shared.RaldaroRichTextBox rtbDeclaration;
        public System.Windows.Forms.Label lblHeadingDeclaration;

    }
}
