/*
 * Lays out one borderless, read-only rich text box on a tab titled PORTING FEES; nothing here
 * fills it.
 */
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    /// <summary>
    /// Porting fees tab of the full application: a read-only rich text box the hosting form fills
    /// with the porting message. The box is public so the form can reach it.
    /// </summary>
    public class TabPortingFeesUserControl : SubTabNamelessContainer
    {
        public RaldaroRichTextBox rtfPortingTab;

        public TabPortingFeesUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so loading the tab adds no content and the box stays blank until the form
        /// sets it.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.rtfPortingTab = new DorraBex.Offline.Forms.Shared.RaldaroRichTextBox();
            this.SuspendLayout();
            // 
            // rtfPortingTab
            // 
            this.rtfPortingTab.BackColor = System.Drawing.SystemColors.Window;
            this.rtfPortingTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfPortingTab.Location = new System.Drawing.Point(21, 44);
            this.rtfPortingTab.Name = "rtfPortingTab";
            this.rtfPortingTab.ReadOnly = true;
            this.rtfPortingTab.Size = new System.Drawing.Size(730, 280);
            this.rtfPortingTab.TabIndex = 1030;
            this.rtfPortingTab.TabStop = false;
            this.rtfPortingTab.Text = "";
            // 
            // TabPortingFeesUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rtfPortingTab);
            this.Name = "TabPortingFeesUserControl";
            this.SubTitle = "";
            this.Title = "PORTING FEES";
            this.Controls.SetChildIndex(this.rtfPortingTab, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
