/*
 * Offers a male/female choice that may also be left empty, and reports it as events and as a code
 * string. Each button's CheckedChanged handler raises MaleSelected or FemaleSelected, and
 * NothingSelected once neither is checked. Leaving the control empty raises NothingClicked on
 * validation. ControlText maps the choice to "2", "1" or "", and the IRadioControl members set tab
 * order and error display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class Gender : UserControl, IRadioControl, ITextControl
	{
		private RadioButton rbMale;
		private RadioButton rbFemale;
		private System.ComponentModel.Container components = null;
		public event Clicked MaleSelected;
		public event Clicked FemaleSelected;
		public event Clicked NothingSelected;

		public Gender()
		{
			InitializeComponent();
			// Both buttons start unchecked, so IsValid returns false until the user picks one.
			rbMale.Checked = false;
			rbFemale.Checked = false;
		}

		public Gender ( bool male ) : base()
		{
			InitializeComponent();
			// This runs inside the constructor before any handler can subscribe, so no selection
			// event is raised for the initial choice.
			if ( male )
			{
				rbMale.Checked = true;
				rbFemale.Checked = false;
			}
			else
			{
				rbMale.Checked = false;
				rbFemale.Checked = true;
			}
		}

		/// <summary>
		/// If one button was checked, unchecking it runs its handler while both are clear, so Clear
		/// raises NothingSelected.
		/// </summary>
		public void Clear()
		{
			rbMale.Checked = false;
			rbFemale.Checked = false;
		}

		public bool IsValid()
		{
			if( MaleChecked || FemaleChecked )
				return true;
			else
				return false;
		}

		#region Visual designer directives
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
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
			this.rbFemale = new System.Windows.Forms.RadioButton();
			this.rbMale = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbFemale
			// 
			this.rbFemale.Location = new System.Drawing.Point(74, 0);
			this.rbFemale.Name = "rbFemale";
			this.rbFemale.Size = new System.Drawing.Size(74, 24);
			this.rbFemale.TabIndex = 1;
			this.rbFemale.Text = "Female";
			this.rbFemale.CheckedChanged += new System.EventHandler(this.rbFemale_CheckedChanged);
			// 
			// rbMale
			// 
			this.rbMale.Location = new System.Drawing.Point(0, 0);
			this.rbMale.Name = "rbMale";
			this.rbMale.Size = new System.Drawing.Size(74, 24);
			this.rbMale.TabIndex = 0;
			this.rbMale.Text = "Male";
			this.rbMale.CheckedChanged += new System.EventHandler(this.rbMale_CheckedChanged);
			// 
			// Gender
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.rbFemale,
				this.rbMale});
			this.Name = "Gender";
			this.Size = new System.Drawing.Size(172, 24);
			this.Validated += new System.EventHandler(this.Gender_Validated);
			this.ResumeLayout(false);

		}
		#endregion

		private void rbMale_CheckedChanged(object sender, EventArgs e)
		{
			if( rbMale.Checked == true && MaleSelected != null )
				MaleSelected();

			if( NothingSelected != null && rbMale.Checked == false && rbFemale.Checked == false )
				NothingSelected();
		}

		private void rbFemale_CheckedChanged(object sender, EventArgs e)
		{
			if( rbFemale.Checked == true && FemaleSelected != null )
				FemaleSelected();

			if( NothingSelected != null && rbMale.Checked == false && rbFemale.Checked == false )
				NothingSelected();
		}

		#region Properties
		public bool MaleChecked
		{
			get
			{
				return rbMale.Checked;
			}
			set
			{
				rbMale.Checked = value;
			}
		}

		public bool FemaleChecked
		{
			get
			{
				return rbFemale.Checked;
			}
			set
			{
				rbFemale.Checked = value;
			}
		}

		public string ControlText
		{
			get
			{
				if( MaleChecked || FemaleChecked )
				{
					if( MaleChecked )
						return "2"; //Male   
					else
						return "1"; //Female 
				} 
				else
				{
					return "";
				}
			}
			set
			{
				// "" resets to no choice; any other value than "2" selects female.
				if( value == "" )
				{
					Clear();
					return;
				}
				if( value == "2" ) 
				{
					rbMale.Checked = true;
					rbFemale.Checked = false;
				} 
				else 
				{
					rbMale.Checked = false;
					rbFemale.Checked = true;
				}
			}
		}

		/// <summary>
		/// Write-only; disabling the buttons keeps their checked state, so ControlText still
		/// reports the choice.
		/// </summary>
		public bool DisplayOnly
		{
			set
			{
				rbMale.Enabled = !value;
				rbFemale.Enabled = !value;
			}
		}
		#endregion
		#region IRadioControl

		public void SetErrorHandler( ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message )
		{
			// At most one provider gets the message and the other is cleared. When valid, the
			// message is shown as a mandatory hint, for a mandatory control only, instead of an
			// error.
			if( valid == true )
			{
				errorProvider.SetError( this, "" );
				mandatoryProvider.SetError( this, mandatory ? message : "" );
			} 
			else 
			{
				errorProvider.SetError( this, message );
				mandatoryProvider.SetError( this, "" );
			}
		}

		public int SetTabIndex( int tabIndex )
		{
			// A group box holding only this control takes the first index, so tabbing reaches the
			// box before the buttons. Example: with 10 passed in, the box gets 10, the control 11,
			// Male 12 and Female 13, and 14 is returned; without such a box the result is 13.
			if ( this.Parent is GroupBox && this.Parent.Controls.Count == 1 )
			{
				this.Parent.TabIndex = tabIndex++;
			}
			this.TabIndex = tabIndex++;
			rbMale.TabIndex = tabIndex++;
			rbFemale.TabIndex = tabIndex++;
			return tabIndex;
		}

		public event Clicked NothingClicked;

		#endregion

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			this.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Validation reports an empty choice through NothingClicked, apart from NothingSelected,
		/// which follows button changes.
		/// </summary>
		private void Gender_Validated( object sender, EventArgs e )
		{
			if( rbMale.Checked == false && rbFemale.Checked == false )
			{
				if( NothingClicked != null )
				{
					NothingClicked();
				}
			}
		}


	}
}
