/*
 * Three radio buttons ask who holds the fee card. The choice is exposed as three boolean
 * properties and, through ITextControl, as a code string: "1", "2" or "3", or "0" when nothing is
 * checked. HaveApplicant2 hides the Applicant 2 choice and clears it when there is no second
 * applicant.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Asks who the fee cardholder is: Applicant 1, Applicant 2 or neither of them.
	/// </summary>
	public class CardholderQuestion : UserControl, ITextControl
	{
		public RadioButton rbApp1;
		public RadioButton rbApp2;
		public RadioButton rbNeither;

		/// <summary>
		/// These values are the codes that ControlText reads and writes.
		/// </summary>
		private enum SelectedValues
		{
			APP1 = 1,
			APP2 = 2,
			NEITHER = 3
		}

		public CardholderQuestion()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rbApp1 = new RadioButton();
			this.rbApp2 = new RadioButton();
			this.rbNeither = new RadioButton();
			this.SuspendLayout();
			// 
			// rbApp1
			// 
			this.rbApp1.BackColor = System.Drawing.Color.Transparent;
			this.rbApp1.Location = new System.Drawing.Point(6, 2);
			this.rbApp1.Name = "rbApp1";
			this.rbApp1.Size = new System.Drawing.Size(78, 16);
			this.rbApp1.TabIndex = 1;
			this.rbApp1.Text = "Applicant 1";
			this.rbApp1.UseVisualStyleBackColor = false;
			// 
			// rbApp2
			// 
			this.rbApp2.BackColor = System.Drawing.Color.Transparent;
			this.rbApp2.Location = new System.Drawing.Point(86, 2);
			this.rbApp2.Name = "rbApp2";
			this.rbApp2.Size = new System.Drawing.Size(78, 16);
			this.rbApp2.TabIndex = 2;
			this.rbApp2.Text = "Applicant 2";
			this.rbApp2.UseVisualStyleBackColor = false;
			// 
			// rbNeither
			// 
			this.rbNeither.BackColor = System.Drawing.Color.Transparent;
			this.rbNeither.Location = new System.Drawing.Point(166, 2);
			this.rbNeither.Name = "rbNeither";
			this.rbNeither.Size = new System.Drawing.Size(68, 16);
			this.rbNeither.TabIndex = 3;
			this.rbNeither.Text = "Neither";
			this.rbNeither.UseVisualStyleBackColor = false;
			// 
			// CardholderQuestion
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbNeither);
			this.Controls.Add(this.rbApp2);
			this.Controls.Add(this.rbApp1);
			this.Name = "CardholderQuestion";
			this.Size = new System.Drawing.Size(240, 20);
			this.ResumeLayout(false);
		}

		public bool Applicant1Checked
		{
			get { return rbApp1.Checked; }
			set { rbApp1.Checked = value; }
		}

		public bool Applicant2Checked
		{
			get { return rbApp2.Checked; }
			set { rbApp2.Checked = value; }
		}

		public bool NeitherChecked
		{
			get { return rbNeither.Checked; }
			set { rbNeither.Checked = value; }
		}

		/// <summary>
		/// Applicant 2 can only be chosen when the case has a second applicant.
		/// </summary>
		public bool HaveApplicant2
		{
			get { return rbApp2.Visible; }
			set
			{
				rbApp2.Visible = value;
				// Clearing the hidden button stops ControlText from still reporting "2" when no
				// second applicant is shown.
				if (!value)
					rbApp2.Checked = false;
			}
		}

		#region ITextControl Members
		public string ControlText
		{
			get
			{
				int intState = 0;
				// Later checks override earlier ones, so if several were checked, Neither wins
				// over Applicant 2, and Applicant 2 wins over Applicant 1.
				if (rbApp1.Checked)
					intState = (int)SelectedValues.APP1;
				if (rbApp2.Checked)
					intState = (int)SelectedValues.APP2;
				if (rbNeither.Checked)
					intState = (int)SelectedValues.NEITHER;
				return intState.ToString();
			}
			set
			{
				int intState = 0;
				// An empty string, or a number outside 1–3, clears all three buttons; any other
				// non-numeric text makes int.Parse throw.
				if (value != "")
					intState = int.Parse(value);
				rbApp1.Checked = intState == (int)SelectedValues.APP1;
				rbApp2.Checked = intState == (int)SelectedValues.APP2;
				rbNeither.Checked = intState == (int)SelectedValues.NEITHER;
			}
		}

		public bool DisplayOnly
		{
			set
			{
				rbApp1.Enabled = !value;
				rbApp2.Enabled = !value;
				rbNeither.Enabled = !value;
			}
		}

		public int SetTabIndex(int tabIndex)
		{
			// Example: 10 gives the control 10 and its buttons 11, 12 and 13, and returns 14, the
			// next free index.
			this.TabIndex = tabIndex++;
			rbApp1.TabIndex = tabIndex++;
			rbApp2.TabIndex = tabIndex++;
			rbNeither.TabIndex = tabIndex++;
			return tabIndex;
		}
		#endregion
	}
}
