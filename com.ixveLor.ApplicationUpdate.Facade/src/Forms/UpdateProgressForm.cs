/*
 * Displays the download progress of an update. The constructor re-stacks the designer controls,
 * and OnDownloadStarted resets the rate sample for each file. OnDownloadProgress turns byte and
 * file counts into bar values, a transfer rate, a time estimate and a file name, and
 * OnDownloadComplete fills the overall bar on the last file. The rate and the estimate carry over
 * between progress events in four fields, sampled against Environment.TickCount. The mandatory
 * flag disables cancelling, and closing goes through Close, so FormClosing handlers attached by
 * the caller decide whether the form really closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Facade.Forms
{
	/// <summary>
	/// Per-file and overall download progress, with transfer rate and time estimate. Handler
	/// methods touch controls, so they must run on the form's thread.
	/// </summary>
	public class UpdateProgressForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ProgressBar mFileProgress;
        private System.Windows.Forms.Label mTransferRateText;
        private System.Windows.Forms.Label mTransferProgressText;
        private System.Windows.Forms.ProgressBar mOverallProgress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label mTransferringFileText;
        private System.Windows.Forms.Panel mTransferringPanel;
        /// <summary>
        /// Shows the designer warning text until SetUpdateIsMandatory replaces it with the
        /// mandatory notice.
        /// </summary>
        private System.Windows.Forms.Label mWarningText;

		#region Mandatory Update Stuff

		private System.Windows.Forms.Button mCancelButton;
		/// <summary>
		/// Set by the constructor or by SetUpdateIsMandatory; nothing in this class sets it back to
		/// false once it is true.
		/// </summary>
		private bool mMandatoryUpdate;

		private const string sMandatoryNotice = "This update is a mandatory update and MUST be applied";

		#endregion

		/// <summary>
		/// Byte count at the last rate sample, stored as an int; the next rate uses the bytes added
		/// since this value.
		/// </summary>
		private int mSampleBytes;
	    /// <summary>
	    /// -1 means no sample yet; the first progress event only records the start time.
	    /// </summary>
	    private int mSampleTicks = -1;
		/// <summary>
		/// Bytes per second from the last sample; it stays on screen until the next sample, at
		/// least 500 ms later.
		/// </summary>
		private double mTransferRate;
		/// <summary>
		/// Whole seconds; it is reformatted on every progress event, including the events between
		/// rate samples.
		/// </summary>
		private int mTimeRemaining;

	    public UpdateProgressForm() 
            : this (false)
        { }

        /// <summary>
        /// Stacks the controls top-down 4 px apart (8 px above the overall bar), replacing the
        /// designer positions. The height is then fitted to the cancel button plus 4 px.
        /// </summary>
        public UpdateProgressForm(bool mandatoryUpdate)
        {
            // Must run first, because the layout below reads the designer sizes and the designer
            // ClientSize width of 456.
            InitializeComponent();

            mTransferringPanel.Location = new Point(4, 4);
            // With a client width of 456, each stacked control is 448 px wide and keeps a 4 px
            // margin on both sides.
            mTransferringPanel.Width = ClientSize.Width - 8;
            mTransferringPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            mFileProgress.Location = new Point(4, mTransferringPanel.Bottom + 4);
            mFileProgress.Width = ClientSize.Width - 8;
            mFileProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        
            mTransferProgressText.Location = new Point(4, mFileProgress.Bottom + 4);
            mTransferProgressText.Width = ClientSize.Width - 8;
            mTransferProgressText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            
            mTransferRateText.Location = new Point(4, mTransferProgressText.Bottom + 4);
            mTransferRateText.Width = ClientSize.Width - 8;
            mTransferRateText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            mOverallProgress.Location = new Point(4, mTransferRateText.Bottom + 8);
            mOverallProgress.Width = ClientSize.Width - 8;
            mOverallProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            mWarningText.Location = new Point(4, mOverallProgress.Bottom + 4);
            mWarningText.Width = ClientSize.Width - 8;
            mWarningText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			// Right-aligned with a 4 px margin: 456 - 120 - 4 puts the button at x = 332.
			mCancelButton.Location = new Point(ClientSize.Width - mCancelButton.Width - 4, mWarningText.Bottom + 4);

            ClientSize = new Size(ClientSize.Width, mCancelButton.Bottom + 4);
            // The anchor is set after the height change, so the resize does not shift the button
            // that was just placed.
            mCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			// A mandatory form is locked at construction; otherwise the caller can lock it later
			// with SetUpdateIsMandatory.
			mMandatoryUpdate = mandatoryUpdate;
			if(mMandatoryUpdate)
			{
				SetUpdateIsMandatory();
			}
		}

		public void SetUpdateIsMandatory()
		{
			Logging.Log.Info("Notifying the UpdateProgressForm the updates are mandatory.");

			// The click handler also checks this flag, so a disabled button and Escape both leave
			// the form open.
			mMandatoryUpdate = true;
			mCancelButton.Enabled = false;
			// Replaces the designer warning in the same bold red label.
			mWarningText.Text = sMandatoryNotice;
			ControlBox = false; // Stops Alt+F4!
		}
		
		/// <summary>
		/// Only the overall bar changes here. Its Maximum is whatever FilesTotal the last progress
		/// event set, and the per-file bar keeps its last value.
		/// </summary>
		public void OnDownloadComplete(object sender, DownloadProgressEventArgs args)
        {
            // For the event with which the last file is downloaded.
            if (args.FilesTransferred == args.FilesTotal)
            {
                mOverallProgress.Value = mOverallProgress.Maximum;
            }
        }

        /// <summary>
        /// Rate and remaining time restart from zero for each file.
        /// </summary>
        public void OnDownloadStarted(object sender, DownloadProgressEventArgs args)
        {
            // Setting mSampleTicks back to -1 makes the next progress event open a fresh sample,
            // so a rate is never computed across two files. The rate label keeps its old text
            // until that sample completes.
            mFileProgress.Value    = 0;
            mSampleTicks         = -1;
            mSampleBytes         = 0;
            mTransferRate        = 0;
            mTimeRemaining       = 0;
        }

        public void OnDownloadProgress(object sender, DownloadProgressEventArgs args)
        {
            // The first event of a file only stores the tick and a byte count of zero, so the
            // first rate counts every byte of the file transferred so far.
            if (mSampleTicks != -1)
            {
                // The rate is recomputed at most every 500 ms. E.g. 1,536,000 more bytes in 0.75 s
                // gives 2,048,000 B/s, shown as "2.0 MB/Sec".
                if (Environment.TickCount - mSampleTicks > 500)
                {
                    double sampleTimeInSeconds = (Environment.TickCount - mSampleTicks) / 1000.0;
                    mTransferRate        = (args.BytesTransferred - mSampleBytes) / sampleTimeInSeconds;
                    
                    // Rates below 1024 B/s get no decimal, e.g. 800 B/s shows as "800 B/Sec".
                    if (mTransferRate < 1024)
                    {
                        mTransferRateText.Text = FormatBytes(mTransferRate, 0) + "/Sec";
                    }
                    else
                    {
                        mTransferRateText.Text = FormatBytes(mTransferRate, 1) + "/Sec";
                    }

                    mSampleTicks = Environment.TickCount;
                    // The cast to int bounds the byte count this sample can hold.
                    mSampleBytes = (int) args.BytesTransferred;

                    // A zero rate keeps the previous estimate. E.g. 3,000,000 bytes left at
                    // 2,048,000 B/s rounds to 1 s.
                    if (mTransferRate > 0)
                    {
                        mTimeRemaining = (int) System.Math.Round((args.BytesTotal - args.BytesTransferred)/mTransferRate, 0);
                    }
                }
            }
            else
            {
                mSampleTicks = Environment.TickCount;
                mSampleBytes = 0;
            }
            
            // Values of 1024 bytes or less are shown as whole bytes, e.g. 1000 gives "1000 B".
            int transferredPrecision = 0;
            int totalPrecision = 0;

            // One decimal above 1024 bytes, none for plain bytes.
            if (args.BytesTransferred > 1024)
            {
                transferredPrecision = 1;
            }
            if (args.BytesTotal > 1024)
            {
                totalPrecision = 1;
            }

            mTransferProgressText.Text = string.Format("Estimated time left {0:s} ({1:s} of {2:s} copied)",
                FormatTime(mTimeRemaining), 
                FormatBytes(args.BytesTransferred, transferredPrecision), 
                FormatBytes(args.BytesTotal, totalPrecision));

            // Maximum is set before Value so Value stays inside the bar's range; the sizes are
            // cast to int.
            mFileProgress.Maximum = (int) args.BytesTotal;
            mFileProgress.Value = (int) args.BytesTransferred;

            // The overall bar counts files rather than bytes; its range is reset on every event
            // from FilesTotal.
            mOverallProgress.Maximum = args.FilesTotal;
            mOverallProgress.Value = (int)args.FilesTransferred;

            string tempFileName = string.Empty;
            // Prefers Target, falls back to Source, and uses empty text when both are missing.
            if ((args.Download.Target != null) && (args.Download.Target.Length > 0))
            {
                tempFileName = args.Download.Target;
            }
            else
            {
                tempFileName = args.Download.Source;
                if (tempFileName == null ) 
                {
                    tempFileName = string.Empty;
                }
            }

            // The label's Paint handler redraws this text, trimming long paths with an ellipsis.
            mTransferringFileText.Text = tempFileName;            
        }

        /// <summary>
        /// E.g. 3725 gives "1 hour 2 min " (seconds are dropped once hours are shown); 125 gives "2
        /// min 5 sec".
        /// </summary>
        private string FormatTime(int s)
        {
            string formatTime = string.Empty;

            int hours   = 0;
            int minutes = 0;

            // The comparisons are strict. 3600 gives "60 min 0 sec" and 60 gives "60 sec", because
            // neither value passes its threshold.
            if (s > 3600)
            {
                hours = s / 3600;
                s -= hours * 3600;
            }

            if (s > 60)
            {
                minutes = s / 60;
                s -= minutes * 60;
            }

            if (hours > 0)
            {
                formatTime += string.Format("{0:d} hour ", hours);
            }
            
            if (minutes > 0)
            {
                formatTime += string.Format("{0:d} min ", minutes);
            }
            
            // Seconds appear only when no hours are shown, so 0 gives "0 sec" and 3725 shows no
            // seconds.
            if (hours == 0)
            {
                formatTime += string.Format("{0:d} sec", s);
            }

            return formatTime;
        }
        
        private string FormatBytes(double bytes, int precision)
        {
            // Puts the precision into the format, e.g. 1 gives "{0:f1} {1}". Units step by 1024,
            // so 1536 with precision 1 gives "1.5 KB".
            string format = "{0:fp} {1}".Replace("p", precision.ToString());
            
            // The KB, MB and GB units step by 1024, e.g. 1,048,576 bytes is the first value shown
            // as "1.0 MB" at precision 1.
            const double BASE = 1024;

            // Each branch rounds after dividing, so 1023.6 at precision 0 stays in the byte branch
            // and shows "1024 B".
            if (bytes < BASE)
            {
                // B
                return string.Format(format, System.Math.Round(bytes, precision), "B");
            }
            else if (bytes < BASE * BASE)
            {
                // Kib
                return string.Format(format, System.Math.Round(bytes / (BASE), precision), "KB");
            }
            else if (bytes < BASE * BASE * BASE)
            {
                // MiB
                return string.Format(format, System.Math.Round(bytes / (BASE * BASE), precision), "MB");
            }
            else
            {
                // GiB
                return string.Format(format, System.Math.Round(bytes / (BASE * BASE * BASE), precision), "GB");
            }
        }

        /// <summary>
        /// Only forwards to the base class; this class releases nothing of its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor replaces the positions set here. The sizes, fonts, colours, texts and
        /// the client width stay as set. The cancel button is also the form's CancelButton, so
        /// Escape raises the same click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.mFileProgress = new System.Windows.Forms.ProgressBar();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mTransferProgressText = new System.Windows.Forms.Label();
            this.mTransferRateText = new System.Windows.Forms.Label();
            this.mOverallProgress = new System.Windows.Forms.ProgressBar();
            this.mTransferringPanel = new System.Windows.Forms.Panel();
            this.mTransferringFileText = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mWarningText = new System.Windows.Forms.Label();
            this.mTransferringPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mFileProgress
            // 
            this.mFileProgress.Location = new System.Drawing.Point(8, 32);
            this.mFileProgress.Name = "mFileProgress";
            this.mFileProgress.Size = new System.Drawing.Size(440, 16);
            this.mFileProgress.TabIndex = 0;
            // 
            // mCancelButton
            // 
            this.mCancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.mCancelButton.ForeColor = System.Drawing.SystemColors.Window;
            this.mCancelButton.Location = new System.Drawing.Point(328, 168);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(120, 24);
            this.mCancelButton.TabIndex = 1;
            this.mCancelButton.Text = "&Cancel";
            this.mCancelButton.UseVisualStyleBackColor = false;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mTransferProgressText
            // 
            this.mTransferProgressText.AutoSize = true;
            this.mTransferProgressText.Location = new System.Drawing.Point(8, 56);
            this.mTransferProgressText.Name = "mTransferProgressText";
            this.mTransferProgressText.Size = new System.Drawing.Size(92, 13);
            this.mTransferProgressText.TabIndex = 2;
            this.mTransferProgressText.Text = "Estimated time left";
            // 
            // mTransferRateText
            // 
            this.mTransferRateText.AutoSize = true;
            this.mTransferRateText.Location = new System.Drawing.Point(8, 80);
            this.mTransferRateText.Name = "mTransferRateText";
            this.mTransferRateText.Size = new System.Drawing.Size(70, 13);
            this.mTransferRateText.TabIndex = 3;
            this.mTransferRateText.Text = "Transfer rate:";
            // 
            // mOverallProgress
            // 
            this.mOverallProgress.Location = new System.Drawing.Point(8, 112);
            this.mOverallProgress.Name = "mOverallProgress";
            this.mOverallProgress.Size = new System.Drawing.Size(440, 16);
            this.mOverallProgress.TabIndex = 4;
            // 
            // mTransferringPanel
            // 
            this.mTransferringPanel.Controls.Add(this.mTransferringFileText);
            this.mTransferringPanel.Controls.Add(this.label1);
            this.mTransferringPanel.Location = new System.Drawing.Point(8, 8);
            this.mTransferringPanel.Name = "mTransferringPanel";
            this.mTransferringPanel.Size = new System.Drawing.Size(232, 16);
            this.mTransferringPanel.TabIndex = 7;
            // 
            // mTransferringFileText
            // 
            this.mTransferringFileText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTransferringFileText.Location = new System.Drawing.Point(66, 0);
            this.mTransferringFileText.Name = "mTransferringFileText";
            this.mTransferringFileText.Size = new System.Drawing.Size(166, 16);
            this.mTransferringFileText.TabIndex = 8;
            this.mTransferringFileText.Text = "...";
            this.mTransferringFileText.Paint += new System.Windows.Forms.PaintEventHandler(this.mTransferringFileText_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Transferring:";
            // 
            // mWarningText
            // 
            this.mWarningText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mWarningText.ForeColor = System.Drawing.Color.Red;
            this.mWarningText.Location = new System.Drawing.Point(0, 144);
            this.mWarningText.Name = "mWarningText";
            this.mWarningText.Size = new System.Drawing.Size(456, 16);
            this.mWarningText.TabIndex = 10;
            this.mWarningText.Text = "WARNING: You will not be able to submit business unless you accept this update";
            this.mWarningText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpdateProgressForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(456, 198);
            this.Controls.Add(this.mWarningText);
            this.Controls.Add(this.mTransferringPanel);
            this.Controls.Add(this.mOverallProgress);
            this.Controls.Add(this.mTransferRateText);
            this.Controls.Add(this.mTransferProgressText);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mFileProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateProgressForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Application Update...";
            this.mTransferringPanel.ResumeLayout(false);
            this.mTransferringPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Redraws the file name with path ellipsis trimming so long paths fit on one line. The
        /// background is filled first so only the trimmed text shows. Drawing errors are swallowed
        /// so painting never breaks the dialog.
        /// </summary>
        private void mTransferringFileText_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                stringFormat.Trimming = StringTrimming.EllipsisPath;
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Near;

                using (Brush foreBrush = new SolidBrush(mTransferringFileText.ForeColor))
                {
                    using (Brush backBrush = new SolidBrush(mTransferringFileText.BackColor))
                    {
                        e.Graphics.FillRectangle(backBrush, mTransferringFileText.ClientRectangle);
                        // The text is drawn with the font of mTransferProgressText and the colours
                        // of the file-name label.
                        e.Graphics.DrawString(string.Format("{0:s}", mTransferringFileText.Text), mTransferProgressText.Font, foreBrush, (RectangleF)mTransferringFileText.ClientRectangle, stringFormat);
                    }
                }
            }
            catch
            {
                // Ignore
            }
        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            // Mandatory updates ignore Cancel. Otherwise Close raises ApplicationUpdater's closing
            // prompt, since DialogResult is not OK.
            if(!mMandatoryUpdate)
            {
                // DialogResult is set to Cancel before Close, so a closing handler that checks for
                // OK treats this as a user cancel.
                DialogResult = DialogResult.Cancel;
                Close();        
            }
        }
	}
}
