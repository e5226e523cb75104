using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A month and year entry, stored as the first day of that month in "dd/MM/yyyy" text so the
	/// date validators can read it.
	/// </summary>
	public class MonthYear : System.Windows.Forms.UserControl, ITextControl
	{
		public TextBox tbMonth;
		public TextBox tbYear;
		private Label label1;

		public MonthYear()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.tbMonth = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbYear = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbMonth
			// 
			this.tbMonth.Location = new System.Drawing.Point(0, 0);
			this.tbMonth.MaxLength = 2;
			this.tbMonth.Name = "tbMonth";
			this.tbMonth.Size = new System.Drawing.Size(26, 20);
			this.tbMonth.TabIndex = 0;
			this.tbMonth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMonth_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(28, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 16);
			this.label1.Text = "/";
			// 
			// tbYear
			// 
			this.tbYear.Location = new System.Drawing.Point(40, 0);
			this.tbYear.MaxLength = 4;
			this.tbYear.Name = "tbYear";
			this.tbYear.Size = new System.Drawing.Size(40, 20);
			this.tbYear.TabIndex = 1;
			this.tbYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbYear_KeyPress);
			// 
			// MonthYear
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbYear);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbMonth);
			this.Name = "MonthYear";
			this.Size = new System.Drawing.Size(104, 20);
			this.ResumeLayout(false);
		}

		private void tbMonth_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The second accepted digit moves focus on to the year.
			if (KeyHandler.HandleNumericOnlyKeyPress(sender, e) && tbMonth.Text.Length == 1)
				tbYear.Focus();
		}

		private void tbYear_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyHandler.HandleNumericOnlyKeyPress(sender, e);
		}

		public void Clear()
		{
			tbMonth.Text = tbYear.Text = "";
		}

		#region ITextControl Members

		/// <summary>
		/// "01/MM/yyyy", or an empty string while both boxes are empty. Set accepts "dd/MM/yyyy"
		/// (the day is dropped) or "MM/yyyy".
		/// </summary>
		public string ControlText
		{
			get
			{
				if (tbMonth.Text.Length == 0 && tbYear.Text.Length == 0)
					return string.Empty;
				return "01/" + tbMonth.Text.PadLeft(2, '0') + "/" + tbYear.Text;
			}
			set
			{
				string[] parts = (value ?? string.Empty).Split('/');
				if (parts.Length == 3)
					parts = new[] { parts[1], parts[2] };
				tbMonth.Text = parts.Length == 2 ? parts[0] : "";
				tbYear.Text = parts.Length == 2 ? parts[1] : "";
			}
		}

		public bool DisplayOnly
		{
			set
			{
				tbMonth.Enabled = !value;
				tbYear.Enabled = !value;
			}
		}

		public int SetTabIndex(int tabIndex)
		{
			this.TabIndex = tabIndex++;
			this.tbMonth.TabIndex = tabIndex++;
			this.tbYear.TabIndex = tabIndex++;
			return tabIndex;
		}

		#endregion
	}
}
