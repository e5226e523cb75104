/*
 * Builds the declined-applications tab from six designer controls: the question label and yes/no
 * at the top, then the who-made label and applicant checkboxes, then the details label and a
 * multiline box of up to 255 characters. Both lower labels start hidden.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Declined mortgage applications tab of the buy-to-let full application: the yes/no question
    /// starts visible; the hosting form shows and scopes who made the applications (joint cases
    /// only) and the details. The controls are public so the form can reach them.
    /// </summary>
    public class TabDeclinedMortgageUserControl : SubTabNamelessContainer
    {
        public Label lblAppDeclined;
        public YesNo yesNoAppDeclined;
        public Label lblWhoMadeApplications;
        public App1OrApp2Checkboxes app1OrApp2CheckboxesWhoMadeApplications;
        public Label lblDeclinedMortgageDetails;
        public TextBox tbAppDetails;

        public TabDeclinedMortgageUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblAppDeclined = new System.Windows.Forms.Label();
            this.yesNoAppDeclined = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblWhoMadeApplications = new System.Windows.Forms.Label();
            this.app1OrApp2CheckboxesWhoMadeApplications = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
            this.lblDeclinedMortgageDetails = new System.Windows.Forms.Label();
            this.tbAppDetails = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblAppDeclined
            // 
            this.lblAppDeclined.Location = new System.Drawing.Point(21, 44);
            this.lblAppDeclined.Name = "lblAppDeclined";
            this.lblAppDeclined.Size = new System.Drawing.Size(250, 30);
            this.lblAppDeclined.TabIndex = 1030;
            this.lblAppDeclined.Text = "Have the applicant(s) had a mortgage application declined?";
            // 
            // yesNoAppDeclined
            // 
            this.yesNoAppDeclined.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoAppDeclined.ControlText = "";
            this.yesNoAppDeclined.Location = new System.Drawing.Point(288, 44);
            this.yesNoAppDeclined.Name = "yesNoAppDeclined";
            this.yesNoAppDeclined.NoChecked = false;
            this.yesNoAppDeclined.Size = new System.Drawing.Size(86, 24);
            this.yesNoAppDeclined.TabIndex = 1031;
            this.yesNoAppDeclined.YesChecked = false;
            // 
            // lblWhoMadeApplications
            // 
            this.lblWhoMadeApplications.Location = new System.Drawing.Point(21, 84);
            this.lblWhoMadeApplications.Name = "lblWhoMadeApplications";
            this.lblWhoMadeApplications.Size = new System.Drawing.Size(250, 14);
            this.lblWhoMadeApplications.TabIndex = 1032;
            this.lblWhoMadeApplications.Text = "Who made the application(s)?";
            this.lblWhoMadeApplications.Visible = false;
            // 
            // app1OrApp2CheckboxesWhoMadeApplications
            // 
            this.app1OrApp2CheckboxesWhoMadeApplications.Applicant1Checked = false;
            this.app1OrApp2CheckboxesWhoMadeApplications.Applicant2Checked = false;
            this.app1OrApp2CheckboxesWhoMadeApplications.BackColor = System.Drawing.SystemColors.Window;
            this.app1OrApp2CheckboxesWhoMadeApplications.ControlText = "0";
            this.app1OrApp2CheckboxesWhoMadeApplications.Location = new System.Drawing.Point(288, 82);
            this.app1OrApp2CheckboxesWhoMadeApplications.Name = "app1OrApp2CheckboxesWhoMadeApplications";
            this.app1OrApp2CheckboxesWhoMadeApplications.Size = new System.Drawing.Size(164, 20);
            this.app1OrApp2CheckboxesWhoMadeApplications.TabIndex = 1033;
            // 
            // lblDeclinedMortgageDetails
            // 
            this.lblDeclinedMortgageDetails.Location = new System.Drawing.Point(21, 116);
            this.lblDeclinedMortgageDetails.Name = "lblDeclinedMortgageDetails";
            this.lblDeclinedMortgageDetails.Size = new System.Drawing.Size(250, 14);
            this.lblDeclinedMortgageDetails.TabIndex = 1034;
            this.lblDeclinedMortgageDetails.Text = "Please give details";
            this.lblDeclinedMortgageDetails.Visible = false;
            // 
            // tbAppDetails
            // 
            this.tbAppDetails.Location = new System.Drawing.Point(288, 116);
            this.tbAppDetails.MaxLength = 255;
            this.tbAppDetails.Multiline = true;
            this.tbAppDetails.Name = "tbAppDetails";
            this.tbAppDetails.Size = new System.Drawing.Size(400, 80);
            this.tbAppDetails.TabIndex = 1035;
            // 
            // TabDeclinedMortgageUserControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblAppDeclined);
            this.Controls.Add(this.yesNoAppDeclined);
            this.Controls.Add(this.lblWhoMadeApplications);
            this.Controls.Add(this.app1OrApp2CheckboxesWhoMadeApplications);
            this.Controls.Add(this.lblDeclinedMortgageDetails);
            this.Controls.Add(this.tbAppDetails);
            this.Name = "TabDeclinedMortgageUserControl";
            this.SubTitle = "";
            this.Title = "DECLINED MORTGAGE APPLICATIONS";
            this.Controls.SetChildIndex(this.tbAppDetails, 0);
            this.Controls.SetChildIndex(this.lblDeclinedMortgageDetails, 0);
            this.Controls.SetChildIndex(this.app1OrApp2CheckboxesWhoMadeApplications, 0);
            this.Controls.SetChildIndex(this.lblWhoMadeApplications, 0);
            this.Controls.SetChildIndex(this.yesNoAppDeclined, 0);
            this.Controls.SetChildIndex(this.lblAppDeclined, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
