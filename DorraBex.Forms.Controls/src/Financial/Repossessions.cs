/*
 * Shows the repossession question panel: a yes/no answer, applicant 1 or 2 checkboxes, a date
 * field, and a pager placed below them at y 305. InitializeComponent builds and positions the
 * controls, and the constructor then labels the pager. No answers are read or checked here.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Framework;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Utilities;

namespace DorraBex.Forms.Controls.Financial
{
	/// <summary>
	/// Repossession panel with a yes/no question, whose record it is (applicant 1 or 2), the date,
	/// and a pager over repossession entries.
	/// </summary>
	public class Repossessions : SubTabNamelessContainer
	{
		private System.Windows.Forms.Label lblWhoseRepossession;
		private System.Windows.Forms.Label lblEverRepossessed;
		private DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes app1OrApp2CheckboxesWhoseRepossession;
		/// <summary>
		/// Tab order runs through this control (TabIndex 1018), then the date field (1019), then
		/// the applicant checkboxes (1020).
		/// </summary>
		private DorraBex.Offline.Forms.Shared.YesNo yesNoEverRepossessed;
		private System.Windows.Forms.Label lblDateOfRepossession;

        private DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsRepossession;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateOfRepossession;

		public Repossessions()
		{
			InitializeComponent();
			// This must run after InitializeComponent, because the pager only exists from then on.
			// Its final 2 matches the innerCeiling of 2 set there.
			this.oneOfXItemsRepossession.SetItems("Repossession", "Repossessions", 1, 2);
		}

	    protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Releases the components container only on the disposing path, then always calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblDateOfRepossession = new System.Windows.Forms.Label();
            this.lblWhoseRepossession = new System.Windows.Forms.Label();
            this.lblEverRepossessed = new System.Windows.Forms.Label();
            this.app1OrApp2CheckboxesWhoseRepossession = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
            this.yesNoEverRepossessed = new DorraBex.Offline.Forms.Shared.YesNo();
            this.dfDateOfRepossession = new DorraBex.Offline.Forms.Shared.DateFields();
            this.oneOfXItemsRepossession = new DorraBex.Offline.Forms.Shared.OneOfXItems();
            this.SuspendLayout();
            // 
            // lblDateOfRepossession
            // 
            this.lblDateOfRepossession.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateOfRepossession.Location = new System.Drawing.Point(20, 120);
            this.lblDateOfRepossession.Name = "lblDateOfRepossession";
            this.lblDateOfRepossession.Size = new System.Drawing.Size(136, 16);
            this.lblDateOfRepossession.TabIndex = 1012;
            this.lblDateOfRepossession.Text = "Date of Repossession";
            // 
            // lblWhoseRepossession
            // 
            this.lblWhoseRepossession.Location = new System.Drawing.Point(20, 88);
            this.lblWhoseRepossession.Name = "lblWhoseRepossession";
            this.lblWhoseRepossession.Size = new System.Drawing.Size(168, 28);
            this.lblWhoseRepossession.TabIndex = 1011;
            this.lblWhoseRepossession.Text = "Whose repossession details are these?";
            // 
            // lblEverRepossessed
            // 
            this.lblEverRepossessed.Location = new System.Drawing.Point(20, 48);
            this.lblEverRepossessed.Name = "lblEverRepossessed";
            this.lblEverRepossessed.Size = new System.Drawing.Size(192, 32);
            this.lblEverRepossessed.TabIndex = 1010;
            this.lblEverRepossessed.Text = "Have you had a property repossessed within the last 6 years?";
            // 
            // app1OrApp2CheckboxesWhoseRepossession
            // 
            this.app1OrApp2CheckboxesWhoseRepossession.Applicant1Checked = false;
            this.app1OrApp2CheckboxesWhoseRepossession.Applicant2Checked = false;
            this.app1OrApp2CheckboxesWhoseRepossession.BackColor = System.Drawing.SystemColors.Window;
            this.app1OrApp2CheckboxesWhoseRepossession.ControlText = "0";
            this.app1OrApp2CheckboxesWhoseRepossession.Location = new System.Drawing.Point(210, 88);
            this.app1OrApp2CheckboxesWhoseRepossession.Name = "app1OrApp2CheckboxesWhoseRepossession";
            this.app1OrApp2CheckboxesWhoseRepossession.Size = new System.Drawing.Size(164, 20);
            this.app1OrApp2CheckboxesWhoseRepossession.TabIndex = 1020;
            // 
            // yesNoEverRepossessed
            // 
            this.yesNoEverRepossessed.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoEverRepossessed.ControlText = "";
            this.yesNoEverRepossessed.Location = new System.Drawing.Point(288, 50);
            this.yesNoEverRepossessed.Name = "yesNoEverRepossessed";
            this.yesNoEverRepossessed.NoChecked = false;
            this.yesNoEverRepossessed.Size = new System.Drawing.Size(86, 24);
            this.yesNoEverRepossessed.TabIndex = 1018;
            this.yesNoEverRepossessed.YesChecked = false;
            // 
            // dfDateOfRepossession
            // 
            this.dfDateOfRepossession.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateOfRepossession.ControlText = "";
            this.dfDateOfRepossession.Location = new System.Drawing.Point(186, 120);
            this.dfDateOfRepossession.Name = "dfDateOfRepossession";
            this.dfDateOfRepossession.Size = new System.Drawing.Size(188, 20);
            this.dfDateOfRepossession.TabIndex = 1019;
            // 
            // oneOfXItemsRepossession
            // 
            this.oneOfXItemsRepossession.BackColor = System.Drawing.SystemColors.Window;
            this.oneOfXItemsRepossession.innerCeiling = 2;
            this.oneOfXItemsRepossession.Location = new System.Drawing.Point(30, 305);
            this.oneOfXItemsRepossession.Name = "oneOfXItemsRepossession";
            this.oneOfXItemsRepossession.Setup = false;
            this.oneOfXItemsRepossession.Size = new System.Drawing.Size(336, 24);
            this.oneOfXItemsRepossession.SkipRefresh = false;
            this.oneOfXItemsRepossession.TabIndex = 1041;
            // 
            // Repossessions
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.oneOfXItemsRepossession);
            this.Controls.Add(this.lblDateOfRepossession);
            this.Controls.Add(this.lblWhoseRepossession);
            this.Controls.Add(this.lblEverRepossessed);
            this.Controls.Add(this.app1OrApp2CheckboxesWhoseRepossession);
            this.Controls.Add(this.yesNoEverRepossessed);
            this.Controls.Add(this.dfDateOfRepossession);
            this.Name = "Repossessions";
            this.SubTitle = "";
            this.Title = "FINANCIAL DETAILS – REPOSSESSION DETAILS";
            this.Controls.SetChildIndex(this.dfDateOfRepossession, 0);
            this.Controls.SetChildIndex(this.yesNoEverRepossessed, 0);
            this.Controls.SetChildIndex(this.app1OrApp2CheckboxesWhoseRepossession, 0);
            this.Controls.SetChildIndex(this.lblEverRepossessed, 0);
            this.Controls.SetChildIndex(this.lblWhoseRepossession, 0);
            this.Controls.SetChildIndex(this.lblDateOfRepossession, 0);
            this.Controls.SetChildIndex(this.oneOfXItemsRepossession, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
