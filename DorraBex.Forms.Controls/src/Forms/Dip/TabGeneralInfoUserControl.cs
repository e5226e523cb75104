/*
 * A Windows Forms tab panel derived from SubTabNamelessContainer that shows a bold "GENERAL
 * INFORMATION" heading above a labelled text box for the number of properties; the constructor
 * builds this layout through InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DorraBex.Forms.Controls.Forms.Dip
{
	public class TabGeneralInfoUserControl : SubTabNamelessContainer
	{
        public System.Windows.Forms.Label lblHeadingGeneralInfo;
        /// <summary>
        /// MaxLength caps input at 20 characters, and this class does not parse or check the text.
        /// </summary>
        public System.Windows.Forms.TextBox tbNumberOfProperties;
        public System.Windows.Forms.Label lblNumberOfProperties;
		public TabGeneralInfoUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        #region Class Overrides
        /// <summary>
        /// The override is empty, so this tab adds no load-time setup of its own.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
        #endregion Class Overrides
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not during
            // finalization.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base class cleanup runs after this control's own container has been released.
            base.Dispose(disposing);
        }

        #endregion

		#region Designer generated code
        
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblHeadingGeneralInfo = new System.Windows.Forms.Label();
            this.tbNumberOfProperties = new System.Windows.Forms.TextBox();
            this.lblNumberOfProperties = new System.Windows.Forms.Label();
            // 
            // lblHeadingGeneralInfo
            // 
            this.lblHeadingGeneralInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHeadingGeneralInfo.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingGeneralInfo.Name = "lblHeadingGeneralInfo";
            this.lblHeadingGeneralInfo.Size = new System.Drawing.Size(742, 16);
            this.lblHeadingGeneralInfo.TabIndex = 1004;
            this.lblHeadingGeneralInfo.Text = "GENERAL INFORMATION";
            // 
            // tbNumberOfProperties
            // 
            this.tbNumberOfProperties.Location = new System.Drawing.Point(200, 48);
            this.tbNumberOfProperties.MaxLength = 20;
            this.tbNumberOfProperties.Name = "tbNumberOfProperties";
            this.tbNumberOfProperties.Size = new System.Drawing.Size(88, 20);
            this.tbNumberOfProperties.TabIndex = 1002;
            // 
            // lblNumberOfProperties
            // 
            this.lblNumberOfProperties.AutoSize = true;
            this.lblNumberOfProperties.Location = new System.Drawing.Point(24, 48);
            this.lblNumberOfProperties.Name = "lblNumberOfProperties";
            this.lblNumberOfProperties.Size = new System.Drawing.Size(106, 13);
            this.lblNumberOfProperties.TabIndex = 1003;
            this.lblNumberOfProperties.Text = "Number of Properties";
            // 
            // TabGeneralInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblHeadingGeneralInfo);
            this.Controls.Add(this.tbNumberOfProperties);
            this.Controls.Add(this.lblNumberOfProperties);
            this.Name = "TabGeneralInfoUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeadingGeneralInfo, 0);
            this.Controls.SetChildIndex(this.tbNumberOfProperties, 0);
            this.Controls.SetChildIndex(this.lblNumberOfProperties, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
