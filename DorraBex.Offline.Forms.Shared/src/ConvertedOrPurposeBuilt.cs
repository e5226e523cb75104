/*
 * Provides a strip of radio buttons for the building type: Converted, Purpose Built, and a third
 * option that stays hidden until IsFourInBlock is set. Each button's click is passed on through
 * its own parameterless event. When the control is validated with nothing checked, it raises
 * NothingClicked instead. Value and ControlText report the checked option's caption, and IsValid
 * tells whether any option is checked. The interface members for focus, errors and tab order are
 * partly empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DorraBex.Offline.Forms.TabControlLib;

namespace DorraBex.Offline.Forms.Shared
{
	public class ConvertedOrPurposeBuilt : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		public delegate void Clicked();
		public event Clicked ConvertedClicked;
		public event Clicked PurposeBuiltClicked;
		public event Clicked FourInBlockClicked;

		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.RadioButton rbPurposeBuilt;
		private System.Windows.Forms.RadioButton rbConverted;
		private System.Windows.Forms.RadioButton rbFourInBlock;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// All options start unchecked, and the third is hidden until IsFourInBlock turns it on.
		/// </summary>
		public ConvertedOrPurposeBuilt()
		{
			InitializeComponent();
			
			rbConverted.Checked = false;
			rbPurposeBuilt.Checked = false;
			rbFourInBlock.Checked = false;
			
			rbFourInBlock.Visible = false;
		}

		public void Clear()
		{
			rbConverted.Checked = false;                                             
			rbPurposeBuilt.Checked = false;
			rbFourInBlock.Checked = false;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rbPurposeBuilt = new System.Windows.Forms.RadioButton();
			this.rbConverted = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.rbFourInBlock = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rbPurposeBuilt
			// 
			this.rbPurposeBuilt.BackColor = System.Drawing.Color.Transparent;
			this.rbPurposeBuilt.Location = new System.Drawing.Point(82, 2);
			this.rbPurposeBuilt.Name = "rbPurposeBuilt";
			this.rbPurposeBuilt.Size = new System.Drawing.Size(90, 16);
			this.rbPurposeBuilt.TabIndex = 3;
			this.rbPurposeBuilt.Text = "Purpose Built";
			this.rbPurposeBuilt.UseVisualStyleBackColor = false;
			this.rbPurposeBuilt.Click += new System.EventHandler(this.rbPurposeBuilt_Click);
			// 
			// rbConverted
			// 
			this.rbConverted.BackColor = System.Drawing.Color.Transparent;
			this.rbConverted.Location = new System.Drawing.Point(6, 2);
			this.rbConverted.Name = "rbConverted";
			this.rbConverted.Size = new System.Drawing.Size(74, 16);
			this.rbConverted.TabIndex = 4;
			this.rbConverted.Text = "Converted";
			this.rbConverted.UseVisualStyleBackColor = false;
			this.rbConverted.Click += new System.EventHandler(this.rbConverted_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// rbFourInBlock
			// 
			this.rbFourInBlock.BackColor = System.Drawing.Color.Transparent;
			this.rbFourInBlock.Location = new System.Drawing.Point(174, 2);
			this.rbFourInBlock.Name = "rbFourInBlock";
			this.rbFourInBlock.Size = new System.Drawing.Size(132, 16);
			this.rbFourInBlock.TabIndex = 3;
			this.rbFourInBlock.Text = "4 in a block (Scottish)";
			this.rbFourInBlock.UseVisualStyleBackColor = false;
			this.rbFourInBlock.Click += new System.EventHandler(this.rbFourInBlock_Click);
			// 
			// ConvertedOrPurposeBuilt
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbPurposeBuilt);
			this.Controls.Add(this.rbConverted);
			this.Controls.Add(this.rbFourInBlock);
			this.Name = "ConvertedOrPurposeBuilt";
			this.Size = new System.Drawing.Size(300, 20);
			this.Validated += new System.EventHandler(this.ConvertedOrPurposeBuilt_Validated);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Callers need this check, because Value still returns the Converted caption when nothing
		/// is checked.
		/// </summary>
		public bool IsValid()
		{
			return ConvertedChecked || PurposeBuiltChecked || FourInBlockChecked;
		}

			/// <summary>
			/// Priority when reading is the third option, then Purpose Built, then Converted as the
			/// fallback.
			/// </summary>
			public string Value
			{
				get 
				{ 
					if (FourInBlockChecked)
					{
						return this.rbFourInBlock.Text;
					}
					else if (PurposeBuiltChecked)
					{
						return this.rbPurposeBuilt.Text;
					}
					else
					{
						return this.rbConverted.Text;
					}
				}
			}

		private void rbConverted_Click(object sender, System.EventArgs e)
		{
			if (ConvertedClicked != null)
				ConvertedClicked();
		}

		private void rbPurposeBuilt_Click(object sender, System.EventArgs e)
		{
			if (PurposeBuiltClicked != null)
				PurposeBuiltClicked();
		}

		private void rbFourInBlock_Click(object sender, System.EventArgs e)
		{
			if (FourInBlockClicked != null)
				FourInBlockClicked();
		}

		public bool ConvertedChecked
		{
			get	{ return rbConverted.Checked; }
			set	{ rbConverted.Checked = value; }
		}

		public bool PurposeBuiltChecked
		{
			get	{ return rbPurposeBuilt.Checked; }
			set	{ rbPurposeBuilt.Checked = value; }
		}

		public bool FourInBlockChecked
		{
			get	{ return rbFourInBlock.Checked; }
			set { rbFourInBlock.Checked = value; }
		}

		public bool IsFourInBlock
		{
			get { return rbFourInBlock.Visible; }
			set { rbFourInBlock.Visible = value; }
		}

        /// <summary>
        /// Raised only from the Validated handler, when all three buttons are unchecked.
        /// </summary>
        public event DorraBex.Offline.Forms.Shared.Clicked NothingClicked;

		public void setFocus()
		{
		}

		public void loseFocus()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// Read-only in effect, because the setter discards its value.
		/// </summary>
		public string ControlText
		{
			get{return Value;} 
			set{}
		}

		/// <summary>
		/// Write-only; true disables all three buttons so the choice can be shown but not changed.
		/// </summary>
		public bool DisplayOnly
		{
			set
			{
				rbConverted.Enabled = !value;
				rbPurposeBuilt.Enabled = !value;
				rbFourInBlock.Enabled = !value;
			}
		}

		public void SetErrorHandler(System.Windows.Forms.ErrorProvider errorProvider, System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string errorMessage)
		{}

		/// <summary>
		/// Numbers the control, then its buttons, in sequence and returns the next free index.
		/// Starting at 10 gives 10, 11 and 12, plus 13 for the third option when it is shown, and
		/// returns 14, or 13 when it is hidden.
		/// </summary>
		public int SetTabIndex(int tabIndex)
		{
			this.TabIndex = tabIndex++;
			rbConverted.TabIndex = tabIndex++;
			rbPurposeBuilt.TabIndex = tabIndex++;
			if (IsFourInBlock)
			{
				rbFourInBlock.TabIndex = tabIndex++;
			}
			return tabIndex;
		}

		private void ConvertedOrPurposeBuilt_Validated(object sender, System.EventArgs e)
		{
			if (!rbConverted.Checked && !rbPurposeBuilt.Checked && !rbFourInBlock.Checked)
				if (NothingClicked != null)
					NothingClicked();
		}
	}
}
