/*
 * Wraps a Yes and a No radio button into one answer that is yes, no or not yet given. Checking
 * either button first raises Changing, whose handlers can cancel the switch or mark it handled;
 * otherwise YesClicked or NoClicked follows. NothingClicked fires on validation when neither
 * button is checked. ControlText maps the state to "1", "2" or an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class YesNo : System.Windows.Forms.UserControl, ITextControl
	{
		public delegate void Clicked();

		public event Clicked YesClicked;
		public event Clicked NoClicked;
		public event Clicked NothingClicked;

		public delegate void YesNoEventHandler(object sender, YesNoEventArgs e);

		public event YesNoEventHandler Changing;

		private System.Windows.Forms.RadioButton rbAgreeNo;
		private System.Windows.Forms.RadioButton rbAgreeYes;
		private System.Windows.Forms.ErrorProvider errorProvider;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only while a cancelled change is being reverted, so the revert's own CheckedChanged
		/// events raise nothing.
		/// </summary>
		private bool _SuppressEvent;

		public YesNo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			rbAgreeYes.Checked = false;
			rbAgreeNo.Checked = false;

			// Only this constructor subscribes, so focus is forwarded to a button only in controls
			// built this way.
			this.GotFocus += new EventHandler(OnGotFocus);
		}

		public YesNo(bool initialValue)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			if(initialValue)
			{
				rbAgreeYes.Checked = true;
				rbAgreeNo.Checked = false;
			}
			else
			{
				rbAgreeYes.Checked = false;
				rbAgreeNo.Checked = true;
			}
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rbAgreeNo = new System.Windows.Forms.RadioButton();
			this.rbAgreeYes = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rbAgreeNo
			// 
			this.rbAgreeNo.Location = new System.Drawing.Point(54, 0);
			this.rbAgreeNo.Name = "rbAgreeNo";
			this.rbAgreeNo.Size = new System.Drawing.Size(38, 24);
			this.rbAgreeNo.TabIndex = 1;
			this.rbAgreeNo.Text = "No";
			this.rbAgreeNo.CheckedChanged += new System.EventHandler(this.rbAgreeNo_CheckedChanged);
			// 
			// rbAgreeYes
			// 
			this.rbAgreeYes.Location = new System.Drawing.Point(0, 0);
			this.rbAgreeYes.Name = "rbAgreeYes";
			this.rbAgreeYes.Size = new System.Drawing.Size(42, 24);
			this.rbAgreeYes.TabIndex = 0;
			this.rbAgreeYes.Text = "Yes";
			this.rbAgreeYes.CheckedChanged += new System.EventHandler(this.rbAgreeYes_CheckedChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// YesNo
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbAgreeNo);
			this.Controls.Add(this.rbAgreeYes);
			this.Name = "YesNo";
			this.Size = new System.Drawing.Size(96, 24);
			this.Validated += new System.EventHandler(this.YesNo_Validated);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Clear()
		{
			// Unchecking raises CheckedChanged, but the handlers ignore a button that ends up
			// unchecked, so clearing raises no events.
			rbAgreeNo.Checked = false;
			rbAgreeYes.Checked = false;
		}

		public bool YesChecked
		{
			get
			{
				return rbAgreeYes.Checked;
			}
			set
			{
				rbAgreeYes.Checked = value;
			}
		}

		public bool NoChecked
		{
			get
			{
				return rbAgreeNo.Checked;
			}
			set
			{
				rbAgreeNo.Checked = value;
			}
		}

		private void rbAgreeYes_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_SuppressEvent)
				return;
			// CheckedChanged fires both for the button losing the check and for the one gaining
			// it; acting only on the gainer gives one Changing per switch.
			if(!((RadioButton)sender).Checked)
				return;

			YesNoEventArgs a = new YesNoEventArgs();
			if(Changing != null)
				Changing(this, a);
			if(a.Cancel)
			{
				// On cancel, No is checked again, which also unchecks Yes through the radio
				// grouping.
				_SuppressEvent = true;
				rbAgreeNo.Checked = true;
				rbAgreeYes.Checked = false;
				_SuppressEvent = false;
				return;
			}
			if(a.Handled)
				return;

			if(YesClicked != null)
				YesClicked();
		}

		private void YesNo_Validated(object sender, System.EventArgs e)
		{
			if(!rbAgreeYes.Checked && !rbAgreeNo.Checked)
			{
				if(NothingClicked != null)
					NothingClicked();
			}
		}

		private void rbAgreeNo_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_SuppressEvent)
				return;
			if(!((RadioButton)sender).Checked)
				return;

			YesNoEventArgs a = new YesNoEventArgs();
			if(Changing != null)
				Changing(this, a);
			if(a.Cancel)
			{
				_SuppressEvent = true;
				rbAgreeNo.Checked = false;
				rbAgreeYes.Checked = true;
				_SuppressEvent = false;
				return;
			}
			if(a.Handled)
				return;

			if(NoClicked != null)
				NoClicked();
		}

		private void OnGotFocus(Object sender, EventArgs args)
		{
			// Sends focus to No when it is checked, and otherwise to Yes.
			if(NoChecked)
				rbAgreeNo.Focus();
			else rbAgreeYes.Focus();
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				if(rbAgreeYes.Checked || rbAgreeNo.Checked)
				{
					// Yes checked gives "1", and No checked gives "2".
					return rbAgreeYes.Checked ? "1" : "2";
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				if(value == "1")
				{
					rbAgreeYes.Checked = true;
					rbAgreeNo.Checked = false;
				}
				else if(value == "2")
				{
					rbAgreeYes.Checked = false;
					rbAgreeNo.Checked = true;
				}
				else
				{
					// Any other value, including null or empty, leaves both buttons unchecked.
					rbAgreeYes.Checked = false;
					rbAgreeNo.Checked = false;
				}
			}
		}

		public bool DisplayOnly
		{
			set
			{
				rbAgreeYes.Enabled = !value;
				rbAgreeNo.Enabled = !value;
			}
		}

		/// <summary>
		/// A valid state clears the error and shows the message on the mandatory provider only when
		/// mandatory is set. An invalid state shows the message as an error and clears the
		/// mandatory mark. The errorProvider parameter hides the field of the same name.
		/// </summary>
		public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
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

		public int SetTabIndex(int tabIndex)
		{
			// Numbers the control, then Yes, then No: starting at 5 gives 5, 6 and 7, and returns
			// 8 as the next free index.
			TabIndex = tabIndex++;
			rbAgreeYes.TabIndex = tabIndex++;
			rbAgreeNo.TabIndex = tabIndex++;

			return tabIndex;
		}

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion
	}
}
