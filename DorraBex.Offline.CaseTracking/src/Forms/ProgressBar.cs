/*
 * A small progress window for batch jobs: the constructor picks a caption and heading from the
 * mode, using plural wording when maximum is above 1, and sets the bar's range to maximum. Callers
 * then call Increment once per finished item and Finish at the end. Finish hides the window half a
 * second later through a one-shot timer rather than closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.CaseTracking.Forms
{
	/// <summary>
	/// Summary description for ProgressBar.
	/// </summary>
    public class ProgressBar : System.Windows.Forms.Form
    {
        #region Controls
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.ProgressBar ctrlProgressBar;
        #endregion
		
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region ProgressBarConstructor
        /// <summary>
        /// Modes not listed in the switch keep the designer's empty heading and caption;
        /// ReceiveResponses uses the same wording whatever the count.
        /// </summary>
        public ProgressBar(ProgressBarModes mode, int maximum)
		{
			InitializeComponent();
			
			switch (mode)
			{
				case(ProgressBarModes.FormSubmission):
					this.Text				= "Submission Progress";
                    if (maximum > 1)
						lblHeading.Text		= "Submitting forms...";
                    else
                        lblHeading.Text = "Submitting form...";
					break;
				case(ProgressBarModes.ReceiveResponses):
					this.Text				= "Response Progress";
					lblHeading.Text			= "Receiving responses...";
					break;
				case(ProgressBarModes.CaseTrackRequests):
					this.Text				= "Case Track Progress";
                    if(maximum>1)
					    lblHeading.Text		= "Requesting case tracks...";
                    else
                        lblHeading.Text = "Requesting case track...";
 					break;
                case (ProgressBarModes.CaseTrackUnderwriter):
                    this.Text = "Case Track Progress";
                    if (maximum > 1)
                        lblHeading.Text = "Requesting decision case tracks...";
                    else
                        lblHeading.Text = "Requesting decision case track...";
                    break;
				case(ProgressBarModes.Archiving):
					this.Text				= "Archive Progress";
                    if (maximum > 1)
						lblHeading.Text		= "Archiving cases...";
                    else
                        lblHeading.Text = "Archiving case...";
					break;
				case(ProgressBarModes.Restoring):
					this.Text				= "Restore Progress";
                    if (maximum > 1)
						lblHeading.Text		= "Restoring cases...";
                    else
                        lblHeading.Text = "Restoring case...";
					break;
			}

			m_Maximum						= maximum;
			ctrlProgressBar.Maximum			= m_Maximum;
            // With a step of 1, each PerformStep in Increment moves the bar by one item, so the
            // bar fills after maximum calls.
            ctrlProgressBar.Step = 1;
            m_Done = 0;

			lblProgress.Text				= m_Done.ToString() + " of " + m_Maximum.ToString() + " done";
		}
		#endregion
		
		public void Increment()
		{
			m_Done++;
			lblProgress.Text	= string.Format("{0} of {1} done", m_Done, m_Maximum);
			// Refresh repaints the label at once, so the count shows even while the caller keeps
			// the UI thread busy between increments.
			lblProgress.Refresh();
			ctrlProgressBar.PerformStep();
		}

		public void Finish()
		{
			// The 500 ms interval set in InitializeComponent gives the user a moment to see the
			// final count before tmrFinish_Tick hides the form.
			tmrFinish.Enabled = true;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBar));
			this.lblProgress = new System.Windows.Forms.Label();
			this.lblHeading = new System.Windows.Forms.Label();
			this.ctrlProgressBar = new System.Windows.Forms.ProgressBar();
			this.tmrFinish = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new System.Drawing.Point(8, 47);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(266, 16);
			this.lblProgress.TabIndex = 6;
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHeading
			// 
			this.lblHeading.Location = new System.Drawing.Point(5, 4);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(268, 16);
			this.lblHeading.TabIndex = 5;
			// 
			// ctrlProgressBar
			// 
			this.ctrlProgressBar.Location = new System.Drawing.Point(6, 20);
			this.ctrlProgressBar.Name = "ctrlProgressBar";
			this.ctrlProgressBar.Size = new System.Drawing.Size(268, 23);
			this.ctrlProgressBar.TabIndex = 4;
			// 
			// tmrFinish
			// 
			this.tmrFinish.Interval = 500;
			this.tmrFinish.Tick += new System.EventHandler(this.tmrFinish_Tick);
			// 
			// ProgressBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(280, 70);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.lblHeading);
			this.Controls.Add(this.ctrlProgressBar);
            this.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
			this.MaximizeBox = false;
			this.Name = "ProgressBar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
        private System.Windows.Forms.Timer tmrFinish;

		private void tmrFinish_Tick(object sender, System.EventArgs e)
		{
			// Disabling first makes the tick fire only once; Hide leaves the form undisposed.
			tmrFinish.Enabled = false;
            this.Hide();
		}
		#region Getters & Setters
		/// <summary>
		/// Returns the maximum passed to the constructor.
		/// </summary>
		public int MaxSize
		{
			get
			{
				return m_Maximum;
			}
		}
		#endregion

        private int m_Maximum;
        private int m_Done;
    }
}
