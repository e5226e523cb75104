using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// UK postcode as two boxes, outward and inward code, stored as "outward-inward", e.g.
	/// "SW1A-1AA".
	/// </summary>
	public class Postcode : System.Windows.Forms.UserControl, ITextControl
	{
		public TextBox tbPartOne;
		public TextBox tbPartTwo;

		/// <summary>
		/// Raised when either box's text changes.
		/// </summary>
		public event EventHandler ControlTextChanged;

		public Postcode()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.tbPartOne = new System.Windows.Forms.TextBox();
			this.tbPartTwo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbPartOne
			// 
			this.tbPartOne.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbPartOne.Location = new System.Drawing.Point(0, 0);
			this.tbPartOne.MaxLength = 4;
			this.tbPartOne.Name = "tbPartOne";
			this.tbPartOne.Size = new System.Drawing.Size(48, 20);
			this.tbPartOne.TabIndex = 0;
			this.tbPartOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartOne_KeyPress);
			this.tbPartOne.TextChanged += new System.EventHandler(this.part_TextChanged);
			// 
			// tbPartTwo
			// 
			this.tbPartTwo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbPartTwo.Location = new System.Drawing.Point(52, 0);
			this.tbPartTwo.MaxLength = 3;
			this.tbPartTwo.Name = "tbPartTwo";
			this.tbPartTwo.Size = new System.Drawing.Size(40, 20);
			this.tbPartTwo.TabIndex = 1;
			this.tbPartTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartTwo_KeyPress);
			this.tbPartTwo.TextChanged += new System.EventHandler(this.part_TextChanged);
			// 
			// Postcode
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbPartTwo);
			this.Controls.Add(this.tbPartOne);
			this.Name = "Postcode";
			this.Size = new System.Drawing.Size(192, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void tbPartOne_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A space ends the outward code, so typing "SW1A 1AA" fills both boxes.
			if (e.KeyChar == ' ')
			{
				e.Handled = true;
				tbPartTwo.Focus();
				return;
			}
			KeyHandler.HandleAlphaNumericsKeyPress(sender, e);
		}

		private void tbPartTwo_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyHandler.HandleAlphaNumericsKeyPress(sender, e);
		}

		private void part_TextChanged(object sender, EventArgs e)
		{
			KeyHandler.HandleTextChanged("", true, true, sender, e);
			if (ControlTextChanged != null)
				ControlTextChanged(this, e);
		}

		public void Clear()
		{
			tbPartOne.Text = tbPartTwo.Text = "";
		}

		/// <summary>
		/// True when either part is empty.
		/// </summary>
		public bool ContainsEmptyEntry
		{
			get { return tbPartOne.Text.Trim().Length == 0 || tbPartTwo.Text.Trim().Length == 0; }
		}

		public bool ReadOnly
		{
			get { return tbPartOne.ReadOnly; }
			set
			{
				tbPartOne.ReadOnly = value;
				tbPartTwo.ReadOnly = value;
			}
		}

		/// <summary>
		/// The same text as ControlText.
		/// </summary>
		public string Value
		{
			get { return ControlText; }
			set { ControlText = value; }
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				// Two empty boxes are no value.
				if (tbPartOne.Text.Length == 0 && tbPartTwo.Text.Length == 0)
					return string.Empty;
				return tbPartOne.Text + "-" + tbPartTwo.Text;
			}
			set
			{
				// A space separates the parts as well as the dash, e.g. "SW1A 1AA".
				string[] parts = (value ?? string.Empty).Trim().Split(new[] { '-', ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				tbPartOne.Text = parts.Length > 0 ? parts[0].Trim() : "";
				tbPartTwo.Text = parts.Length > 1 ? parts[1].Trim() : "";
			}
		}

		public bool DisplayOnly
		{
			set
			{
				tbPartOne.Enabled = !value;
				tbPartTwo.Enabled = !value;
			}
		}

		public int SetTabIndex(int tabIndex)
		{
			// Takes three consecutive indexes, the control's own and one per box, and returns the
			// next free one.
			this.TabIndex = tabIndex++;
			this.tbPartOne.TabIndex = tabIndex++;
			this.tbPartTwo.TabIndex = tabIndex++;
			return tabIndex;
		}

		#endregion
	}
}
