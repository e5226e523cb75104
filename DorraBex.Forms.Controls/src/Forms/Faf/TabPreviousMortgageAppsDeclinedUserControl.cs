using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    /// <summary>
    /// Previous mortgage applications declined tab of the full application. Its question is asked
    /// on the mortgage tab (yesNoAppDeclined); the hosting form scopes this tab, and shows who made
    /// the applications for joint cases only. The controls are public so the form can reach them.
    /// </summary>
    public class TabPreviousMortgageAppsDeclinedUserControl : SubTabNamelessContainer
    {
        public Label lblWhoMadeApplications;
        public App1OrApp2Checkboxes app1OrApp2CheckboxesWhoMadeApplications;
        public Label lblAppDetails;
        public TextBox tbAppDetails;

        public TabPreviousMortgageAppsDeclinedUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblWhoMadeApplications = new System.Windows.Forms.Label();
            this.app1OrApp2CheckboxesWhoMadeApplications = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
            this.lblAppDetails = new System.Windows.Forms.Label();
            this.tbAppDetails = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblWhoMadeApplications
            // 
            this.lblWhoMadeApplications.Location = new System.Drawing.Point(21, 44);
            this.lblWhoMadeApplications.Name = "lblWhoMadeApplications";
            this.lblWhoMadeApplications.Size = new System.Drawing.Size(250, 14);
            this.lblWhoMadeApplications.TabIndex = 1030;
            this.lblWhoMadeApplications.Text = "Who made the application(s)?";
            this.lblWhoMadeApplications.Visible = false;
            // 
            // app1OrApp2CheckboxesWhoMadeApplications
            // 
            this.app1OrApp2CheckboxesWhoMadeApplications.Applicant1Checked = false;
            this.app1OrApp2CheckboxesWhoMadeApplications.Applicant2Checked = false;
            this.app1OrApp2CheckboxesWhoMadeApplications.BackColor = System.Drawing.SystemColors.Window;
            this.app1OrApp2CheckboxesWhoMadeApplications.ControlText = "0";
            this.app1OrApp2CheckboxesWhoMadeApplications.Location = new System.Drawing.Point(288, 42);
            this.app1OrApp2CheckboxesWhoMadeApplications.Name = "app1OrApp2CheckboxesWhoMadeApplications";
            this.app1OrApp2CheckboxesWhoMadeApplications.Size = new System.Drawing.Size(164, 20);
            this.app1OrApp2CheckboxesWhoMadeApplications.TabIndex = 1031;
            // 
            // lblAppDetails
            // 
            this.lblAppDetails.Location = new System.Drawing.Point(21, 76);
            this.lblAppDetails.Name = "lblAppDetails";
            this.lblAppDetails.Size = new System.Drawing.Size(250, 30);
            this.lblAppDetails.TabIndex = 1032;
            this.lblAppDetails.Text = "Please give details of the declined application(s)";
            // 
            // tbAppDetails
            // 
            this.tbAppDetails.Location = new System.Drawing.Point(288, 76);
            this.tbAppDetails.MaxLength = 255;
            this.tbAppDetails.Multiline = true;
            this.tbAppDetails.Name = "tbAppDetails";
            this.tbAppDetails.Size = new System.Drawing.Size(400, 80);
            this.tbAppDetails.TabIndex = 1033;
            // 
            // TabPreviousMortgageAppsDeclinedUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblWhoMadeApplications);
            this.Controls.Add(this.app1OrApp2CheckboxesWhoMadeApplications);
            this.Controls.Add(this.lblAppDetails);
            this.Controls.Add(this.tbAppDetails);
            this.Name = "TabPreviousMortgageAppsDeclinedUserControl";
            this.SubTitle = "";
            this.Title = "PREVIOUS MORTGAGE APPLICATIONS DECLINED";
            this.Controls.SetChildIndex(this.tbAppDetails, 0);
            this.Controls.SetChildIndex(this.lblAppDetails, 0);
            this.Controls.SetChildIndex(this.app1OrApp2CheckboxesWhoMadeApplications, 0);
            this.Controls.SetChildIndex(this.lblWhoMadeApplications, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
