using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls
{
	/// <summary>
	/// Base panel for form tabs, with a heading and subheading label placed at the top.
	/// </summary>
	public class SubTab : System.Windows.Forms.UserControl
	{
		public Label lblHeading;
		public Label lblSubHeading;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		public System.ComponentModel.Container components = null;

		protected Int32 mIllustrationType;

		public SubTab()
		{
			InitializeComponent();

			// Default illustration type; it is set directly so IllustrationChanged does not run
			// during construction.
			mIllustrationType = TabIllustrationType.FAF;

			Load += delegate
			{
				//Allows for the patching of the SubTab
				InternalOnLoadInitialisation();
			};
		}

		private void InternalOnLoadInitialisation()
		{
			// Skipped in the designer so design-time loading does not hook events or run subclass
			// initialisation.
			if (DesignMode)
				return;

			VisibleChanged += delegate
			{
				// bringing to front will cause painting issues with WPF controls contained within forms
				// it maybe also a bit strange for the underlying tabs to be moved forwards
				if (Visible)
					SendToBack();
			};

			OnLoadInitialisation();
		}
		/// <summary>
		/// Runs once on Load, after the visibility handler is attached, and never in design mode.
		/// </summary>
		protected virtual void OnLoadInitialisation()
		{
			//Hook
		}

		public string Title
		{
			get
			{
				return lblHeading.Text;
			}
			set
			{
				lblHeading.Text = value;
			}
		}
		public string SubTitle
		{
			get
			{
				return lblSubHeading.Text;
			}
			set
			{
				lblSubHeading.Text = value;
			}
		}

		public Int32 IllustrationType
		{
			get
			{
				return mIllustrationType;
			}
			// Every assignment raises IllustrationChanged, even when the value is the same.
			set
			{
				mIllustrationType = value;
				IllustrationChanged();
			}
		}

		protected virtual void IllustrationChanged()
		{
			//Overridable
		}

		/// <summary>
		/// Clean up any resources being used.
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
			this.lblHeading = new System.Windows.Forms.Label();
			this.lblSubHeading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeading.Location = new System.Drawing.Point(8, 8);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(744, 16);
			this.lblHeading.TabIndex = 1009;
			this.lblHeading.Text = "[TITLE]";
			// 
			// lblSubHeading
			// 
			this.lblSubHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSubHeading.Location = new System.Drawing.Point(8, 24);
			this.lblSubHeading.Name = "lblSubHeading";
			this.lblSubHeading.Size = new System.Drawing.Size(752, 14);
			this.lblSubHeading.TabIndex = 1028;
			this.lblSubHeading.Text = "Please enter values in whole pounds, decimal points will not be recognised.";
			// 
			// SubTab
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblSubHeading);
			this.Controls.Add(this.lblHeading);
			this.Name = "SubTab";
			this.Size = new System.Drawing.Size(775, 335);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
