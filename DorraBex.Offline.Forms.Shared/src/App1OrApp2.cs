/*
 * Presents a choice between Applicant 1 and Applicant 2 as a pair of radio buttons that starts
 * with neither selected. Callers read the choice through Value, the Applicant properties or
 * ControlText, where ControlText encodes none, Applicant 1 and Applicant 2 as "0", "1" and "2".
 * User clicks raise Applicant1Clicked or Applicant2Clicked. SetErrorHandler and SetTabIndex let
 * the hosting form drive error display and tab order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for App1OrApp2.
	/// </summary>
	public class App1OrApp2 : System.Windows.Forms.UserControl, ITextControl
	{
		private System.Windows.Forms.RadioButton rbApp2;
		private System.Windows.Forms.RadioButton rbApp1;
		private ErrorProvider errorProvider;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public delegate void Clicked();
		public event Clicked Applicant1Clicked;
		public event Clicked Applicant2Clicked;

		private enum selectedValues
		{
			APP1 = 1,
			APP2 = 2,
		}

		public App1OrApp2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The designer leaves rbApp2 checked, so both buttons are cleared here to start with
			// no selection.
			rbApp1.Checked = false;
			rbApp2.Checked = false;
		}

		public void Clear()
		{
			rbApp1.Checked = false;
			rbApp2.Checked = false;
	    }

		#region Component Designer generated code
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rbApp2 = new System.Windows.Forms.RadioButton();
			this.rbApp1 = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rbApp2
			// 
			this.rbApp2.BackColor = System.Drawing.Color.Transparent;
			this.rbApp2.Checked = true;
			this.rbApp2.Location = new System.Drawing.Point(86, 2);
			this.rbApp2.Name = "rbApp2";
			this.rbApp2.Size = new System.Drawing.Size(78, 16);
			this.rbApp2.TabIndex = 3;
			this.rbApp2.TabStop = true;
			this.rbApp2.Text = "Applicant 2";
			this.rbApp2.UseVisualStyleBackColor = false;
			this.rbApp2.Click += new System.EventHandler(this.rbApp2_Click);
			// 
			// rbApp1
			// 
			this.rbApp1.BackColor = System.Drawing.Color.Transparent;
			this.rbApp1.Location = new System.Drawing.Point(6, 2);
			this.rbApp1.Name = "rbApp1";
			this.rbApp1.Size = new System.Drawing.Size(82, 16);
			this.rbApp1.TabIndex = 4;
			this.rbApp1.Text = "Applicant 1";
			this.rbApp1.UseVisualStyleBackColor = false;
			this.rbApp1.Click += new System.EventHandler(this.rbApp1_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// App1OrApp2
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbApp2);
			this.Controls.Add(this.rbApp1);
			this.Name = "App1OrApp2";
			this.Size = new System.Drawing.Size(184, 20);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsValid()
		{
			// Valid when at least one button is checked; after construction or Clear this is
			// false.
			if(this.Applicant1Checked | this.Applicant2Checked)
				return true;
			else
				return false;
		}

		#region PROPERTIES
		public string Value
		{
			get
			{
				// Any state other than Applicant 1 checked, including no selection, reads as
				// Applicant 2, so IsValid is what tells an empty choice apart.
				if(!this.Applicant1Checked)
				{
					return "Applicant 2";
				}
				else
				{
					return "Applicant 1";
				}
			}
		}
		#endregion

		// * ----------------------------------------------
		// * EVENT HANDLERS ------------------------------
		// * ----------------------------------------------
		private void rbApp1_Click(object sender, System.EventArgs e)
		{
			// The event is raised only when a handler is attached, and Click comes from the user
			// clicking, not from setting Checked in code.
			if(Applicant1Clicked != null)
			{
				Applicant1Clicked();
			}
		}
		private void rbApp2_Click(object sender, System.EventArgs e)
		{
			if(Applicant2Clicked != null)
			{
				Applicant2Clicked();
			}
		}

		// * ----------------------------------------------
		// * PROPERTIES ------------------------------
		// * ----------------------------------------------
		public bool Applicant1Checked
		{
			get
			{
				return rbApp1.Checked;
			}
			set
			{
				rbApp1.Checked = value;
			}
		}
		public bool Applicant2Checked
		{
			get
			{
				return rbApp2.Checked;
			}
			set
			{
				rbApp2.Checked = value;
			}
		}

		#region ITextControl Members
		public string ControlText
		{
			get
			{
				int intState = 0;
				if(rbApp1.Checked)
					intState = (int)selectedValues.APP1;
				// rbApp2 is tested last, so if both were checked through the properties, the
				// result is "2".
				if(rbApp2.Checked)
					intState = (int)selectedValues.APP2;

				return intState.ToString();
			}
			set
			{
				int intState = 0;
				// An empty string maps to 0 and clears both buttons; other text goes through
				// int.Parse, and any number other than 1 or 2 also leaves both unchecked.
				if(value != "")
					intState = int.Parse(value);
				rbApp1.Checked = intState == (int)selectedValues.APP1;
				rbApp2.Checked = intState == (int)selectedValues.APP2;
			}
		}
		public bool DisplayOnly
		{
			set
			{
				this.rbApp1.Enabled = !value;
				this.rbApp2.Enabled = !value;
			}
		}
		#endregion

		#region ERROR PROVIDERS
		public void SetErrorHandler(ErrorProvider errorProvider, 
			ErrorProvider mandatoryProvider, 
			bool valid, bool mandatory, string message)
		{

			if(valid)
			{
				errorProvider.SetError(this, "");
				mandatoryProvider.SetError(this, mandatory ? message : "");
			}
			else
			{
				errorProvider.SetError(this, message);
				mandatoryProvider.SetError(this, "");
			}
		}
		#endregion

		#region TAB INDEX 10xx
		// * ----------------------------------------------
		// * 1001 - 1099
		// * ----------------------------------------------
		public int SetTabIndex(int tabIndex)
		{
			// Consecutive indexes go to the control, rbApp1, then rbApp2: passing 1001 gives 1001,
			// 1002 and 1003 and returns 1004 for the next control.
			this.TabIndex = tabIndex++;
			rbApp1.TabIndex = tabIndex++;
			rbApp2.TabIndex = tabIndex++;
			return tabIndex;
		}
		#endregion
	}
}
