using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for DischargedOrCurrent.
	/// </summary>
	public class DischargedOrCurrent : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		private System.Windows.Forms.RadioButton rbDischarged;
		private System.Windows.Forms.RadioButton rbCurrent;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public event Clicked DischargedSelected;
		public event Clicked CurrentSelected;

		/// <summary>
		/// Starts with neither option checked, so IsValid is false until the user or ControlText
		/// picks one.
		/// </summary>
		public DischargedOrCurrent()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbDischarged.Checked = false;
			rbCurrent.Checked = false;
		}

		/// <summary>
		/// Always checks exactly one button: true picks Discharged, false picks Current.
		/// </summary>
		public DischargedOrCurrent(bool isDischarged) 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbDischarged.Checked = isDischarged;
			rbCurrent.Checked = !isDischarged;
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
			this.rbCurrent = new System.Windows.Forms.RadioButton();
			this.rbDischarged = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbCurrent
			// 
			this.rbCurrent.Location = new System.Drawing.Point(98, 0);
			this.rbCurrent.Name = "rbCurrent";
			this.rbCurrent.Size = new System.Drawing.Size(130, 24);
			this.rbCurrent.TabIndex = 1;
			this.rbCurrent.Text = "Current";
			this.rbCurrent.CheckedChanged += new System.EventHandler(this.rbCurrent_CheckedChanged);
			// 
			// rbDischarged
			// 
			this.rbDischarged.Location = new System.Drawing.Point(0, 0);
			this.rbDischarged.Name = "rbDischarged";
			this.rbDischarged.Size = new System.Drawing.Size(90, 24);
			this.rbDischarged.TabIndex = 0;
			this.rbDischarged.Text = "Discharged";
			this.rbDischarged.CheckedChanged += new System.EventHandler(this.rbDischarged_CheckedChanged);
			// 
			// DischargedOrCurrent
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbCurrent);
			this.Controls.Add(this.rbDischarged);
			this.Name = "DischargedOrCurrent";
			this.Size = new System.Drawing.Size(222, 24);
			this.Validated += new System.EventHandler(this.DischargedOrCurrent_Validated);
			this.ResumeLayout(false);
		}
		#endregion

		public void Clear()
		{
			rbDischarged.Checked = false;
			rbCurrent.Checked = false;
		}

		public bool IsValid()
		{
			// Valid only when one of the two buttons is checked; the cleared state reports
			// invalid.
			if ((DischargedChecked == true) || (CurrentChecked == true))
				return true;

			return false;
		}

		public bool DischargedChecked
		{
			get {return rbDischarged.Checked;}
			set {rbDischarged.Checked = value;}
		}

		public bool CurrentChecked
		{
			get {return(rbCurrent.Checked);}
			set {rbCurrent.Checked = value;}
		}

		/// <summary>
		/// Raises DischargedSelected only when the button becomes checked, not when it is
		/// unchecked, so a switch to Current fires CurrentSelected alone.
		/// </summary>
		private void rbDischarged_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbDischarged.Checked && (DischargedSelected != null))
				DischargedSelected();
		}

		private void rbCurrent_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbCurrent.Checked && (CurrentSelected != null))
				CurrentSelected();
		}

		#region ITextControl Members

		/// <summary>
		/// Code "1" means Discharged and "2" means Current; neither checked gives an empty string.
		/// </summary>
		public string ControlText
		{
			get
			{
				if((DischargedChecked == true) || (CurrentChecked == true))
				{
					if(DischargedChecked == true)
						return("1");
					else
						return("2");
				}
				else
					return("");
			}

			// "" restores the cleared state; "1" selects Discharged and any other value, including
			// null, selects Current.
			set
			{
				if (value == "")
				{
					Clear();
					return;
				}
				if (value == "1")
				{
					rbDischarged.Checked = true;
					rbCurrent.Checked = false;
				}
				else
				{
					rbDischarged.Checked = false;
					rbCurrent.Checked = true;
				}
			}
		}

		public bool DisplayOnly
		{
			set
			{
				rbDischarged.Enabled = !value;
				rbCurrent.Enabled = !value;
			}
		}

		/// <summary>
		/// When valid, the error marker is cleared and the message moves to the mandatory provider
		/// if the control is mandatory; when invalid, the message goes to the error provider.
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
		/// Numbers the enclosing GroupBox first when this control is its only child, then this
		/// control, then Discharged before Current. Returns the next free index, e.g. 5 in a lone
		/// GroupBox gives 5, 6, 7, 8 and returns 9.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			if (this.Parent is GroupBox && this.Parent.Controls.Count == 1)
				this.Parent.TabIndex = tabIndex++;

			this.TabIndex = tabIndex++;				
			rbDischarged.TabIndex = tabIndex++;
			rbCurrent.TabIndex = tabIndex++;
			return(tabIndex);
		}

		public event Clicked NothingClicked;

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion

		/// <summary>
		/// Raises NothingClicked after validation only while neither button is checked.
		/// </summary>
		private void DischargedOrCurrent_Validated(object sender, System.EventArgs e)
		{
			if (rbDischarged.Checked == false && rbCurrent.Checked == false && (NothingClicked != null))
				NothingClicked();
		}
	}
}
