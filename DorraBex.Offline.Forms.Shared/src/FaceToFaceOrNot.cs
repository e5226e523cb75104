/*
 * Provides a two-option radio control that records whether contact was Face to Face or Non Face to
 * Face, exposed through the IRadioControl and ITextControl members. Both buttons are children of
 * this UserControl, so WinForms radio grouping keeps at most one of them checked. A form can start
 * the control blank or preselected through the bool constructor. It reads and writes the choice as
 * "1", "2" or "" via ControlText, and it reacts to FaceToFaceSelected and NonFaceToFaceSelected
 * when a button becomes checked. After validation, NothingClicked is raised if neither button is
 * checked, and IsValid reports the same condition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for FaceToFaceOrNot.
	/// </summary>
	public class FaceToFaceOrNot : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		private System.Windows.Forms.RadioButton rbNonFaceToFace;
		private System.Windows.Forms.RadioButton rbFaceToFace;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public event Clicked FaceToFaceSelected;
		public event Clicked NonFaceToFaceSelected;

		/// <summary>
		/// Leaves both buttons unchecked, so IsValid is false and ControlText is "" until a choice
		/// is made.
		/// </summary>
		public FaceToFaceOrNot()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbFaceToFace.Checked = false;
			rbNonFaceToFace.Checked = false;
		}

		/// <summary>
		/// Always preselects exactly one option: true gives Face to Face (ControlText "1") and
		/// false gives Non Face to Face (ControlText "2").
		/// </summary>
		public FaceToFaceOrNot(bool faceToFace) 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			if(faceToFace)
			{
				rbFaceToFace.Checked = true;
				rbNonFaceToFace.Checked = false;
			}
			else
			{
				rbFaceToFace.Checked = false;
				rbNonFaceToFace.Checked = true;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.rbNonFaceToFace = new System.Windows.Forms.RadioButton();
			this.rbFaceToFace = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbNonFaceToFace
			// 
			this.rbNonFaceToFace.Location = new System.Drawing.Point(98, 0);
			this.rbNonFaceToFace.Name = "rbNonFaceToFace";
			this.rbNonFaceToFace.Size = new System.Drawing.Size(130, 24);
			this.rbNonFaceToFace.TabIndex = 1;
			this.rbNonFaceToFace.Text = "Non Face to Face";
			// 
			// rbFaceToFace
			// 
			this.rbFaceToFace.Location = new System.Drawing.Point(0, 0);
			this.rbFaceToFace.Name = "rbFaceToFace";
			this.rbFaceToFace.Size = new System.Drawing.Size(90, 24);
			this.rbFaceToFace.TabIndex = 0;
			this.rbFaceToFace.Text = "Face to Face";
			// 
			// FaceToFaceOrNot
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbNonFaceToFace);
			this.Controls.Add(this.rbFaceToFace);
			this.Name = "FaceToFaceOrNot";
			this.Size = new System.Drawing.Size(222, 24);
			this.Validated += new System.EventHandler(this.FaceToFaceOrNot_Validated);
			this.rbFaceToFace.CheckedChanged += new System.EventHandler(this.rbFaceToFace_CheckedChanged);
			this.rbNonFaceToFace.CheckedChanged += new System.EventHandler(this.rbNonFaceToFace_CheckedChanged);
			this.ResumeLayout(false);
		}
		#endregion

		public void Clear()
		{
			rbFaceToFace.Checked = false;
			rbNonFaceToFace.Checked = false;
		}

		/// <summary>
		/// True as soon as either button is checked; only the blank state from Clear, the
		/// parameterless constructor or ControlText "" is invalid.
		/// </summary>
		public bool IsValid()
		{
			if( (FaceToFaceChecked == true) || (NonFaceToFaceChecked == true) )
				return true;

			return false;
		}

		public bool FaceToFaceChecked
		{
			get {return rbFaceToFace.Checked;}
			set {rbFaceToFace.Checked = value;}
		}

		public bool NonFaceToFaceChecked
		{
			get {return(rbNonFaceToFace.Checked);}
			set {rbNonFaceToFace.Checked = value;}
		}

		/// <summary>
		/// CheckedChanged also fires on the button that is being unchecked, so the Checked test
		/// keeps the event from firing for a deselection.
		/// </summary>
		private void rbFaceToFace_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbFaceToFace.Checked && (FaceToFaceSelected != null))
				FaceToFaceSelected();
		}

		private void rbNonFaceToFace_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbNonFaceToFace.Checked && (NonFaceToFaceSelected != null))
				NonFaceToFaceSelected();
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				// Face to Face maps to "1", Non Face to Face to "2", and no choice to "", which
				// round-trips through the setter.
				if((FaceToFaceChecked == true) || (NonFaceToFaceChecked == true))
				{
					if(FaceToFaceChecked == true)
						return("1");
					else
						return("2");
				}
				else
					return("");
			}

			// "" clears the control; "1" selects Face to Face and any other value, including null,
			// selects Non Face to Face.
			set
			{
				if (value == "")
				{
					Clear();
					return;
				}
				if (value == "1")
				{
					rbFaceToFace.Checked = true;
					rbNonFaceToFace.Checked = false;
				}
				else
				{
					rbFaceToFace.Checked = false;
					rbNonFaceToFace.Checked = true;
				}
			}
		}

		/// <summary>
		/// Disables both buttons rather than the UserControl, so the current choice stays visible
		/// but cannot be changed.
		/// </summary>
		public bool DisplayOnly
		{
			set
			{
				rbFaceToFace.Enabled = !value;
				rbNonFaceToFace.Enabled = !value;
			}
		}

		/// <summary>
		/// At most one provider holds the message at a time: the mandatory one when valid and
		/// mandatory, the error one when invalid; the other is cleared.
		/// </summary>
		public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
		{
			if(valid == true)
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

		/// <summary>
		/// Example: called with 10 while this control is the only child of a GroupBox, the group
		/// gets 10, this control 11, Face to Face 12 and Non Face to Face 13, and 14 is returned
		/// for the next control.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			if (this.Parent is GroupBox && this.Parent.Controls.Count == 1)
				this.Parent.TabIndex = tabIndex++;

			this.TabIndex = tabIndex++;				
			rbFaceToFace.TabIndex = tabIndex++;
			rbNonFaceToFace.TabIndex = tabIndex++;
			return(tabIndex);
		}

		public event Clicked NothingClicked;

		public void setFocus()
		{
		}

		/// <summary>
		/// Replaces the Transparent background set in InitializeComponent with the system window
		/// colour.
		/// </summary>
		public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion

		/// <summary>
		/// Runs after successful validation; NothingClicked signals that the user moved on without
		/// picking either option.
		/// </summary>
		private void FaceToFaceOrNot_Validated(object sender, System.EventArgs e)
		{
			if (rbFaceToFace.Checked == false && rbNonFaceToFace.Checked == false && (NothingClicked != null))
				NothingClicked();
		}
	}
}
