using System;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A date as day, month and year boxes, stored as "dd/MM/yyyy" text.
	/// </summary>
	public class DateFields : System.Windows.Forms.UserControl, ITextControl
	{
		public TextBox tbDay;
		public TextBox tbMonth;
		public TextBox tbYear;
		private Label label1;
		private Label label2;
		private Button btnCalendar;

		/// <summary>
		/// Raised when any of the three boxes changes.
		/// </summary>
		public event MethodInvoker DateChanged;

		public DateFields()
		{
			InitializeComponent();
			MinDate = DateTime.MinValue;
			MaxDate = DateTime.MaxValue;
		}

		private void InitializeComponent()
		{
			this.tbDay = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbMonth = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbYear = new System.Windows.Forms.TextBox();
			this.btnCalendar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbDay
			// 
			this.tbDay.Location = new System.Drawing.Point(0, 0);
			this.tbDay.MaxLength = 2;
			this.tbDay.Name = "tbDay";
			this.tbDay.Size = new System.Drawing.Size(26, 20);
			this.tbDay.TabIndex = 0;
			this.tbDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDay_KeyPress);
			this.tbDay.TextChanged += new System.EventHandler(this.part_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(28, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 16);
			this.label1.Text = "/";
			// 
			// tbMonth
			// 
			this.tbMonth.Location = new System.Drawing.Point(40, 0);
			this.tbMonth.MaxLength = 2;
			this.tbMonth.Name = "tbMonth";
			this.tbMonth.Size = new System.Drawing.Size(26, 20);
			this.tbMonth.TabIndex = 1;
			this.tbMonth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMonth_KeyPress);
			this.tbMonth.TextChanged += new System.EventHandler(this.part_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(68, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 16);
			this.label2.Text = "/";
			// 
			// tbYear
			// 
			this.tbYear.Location = new System.Drawing.Point(80, 0);
			this.tbYear.MaxLength = 4;
			this.tbYear.Name = "tbYear";
			this.tbYear.Size = new System.Drawing.Size(40, 20);
			this.tbYear.TabIndex = 2;
			this.tbYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbYear_KeyPress);
			this.tbYear.TextChanged += new System.EventHandler(this.part_TextChanged);
			// 
			// btnCalendar
			// 
			this.btnCalendar.Location = new System.Drawing.Point(124, 0);
			this.btnCalendar.Name = "btnCalendar";
			this.btnCalendar.Size = new System.Drawing.Size(24, 20);
			this.btnCalendar.TabIndex = 3;
			this.btnCalendar.TabStop = false;
			this.btnCalendar.Text = "...";
			this.btnCalendar.Click += new System.EventHandler(this.btnCalendar_Click);
			// 
			// DateFields
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnCalendar);
			this.Controls.Add(this.tbYear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbMonth);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbDay);
			this.Name = "DateFields";
			this.Size = new System.Drawing.Size(190, 20);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The range the calendar offers; typed dates are not checked against it.
		/// </summary>
		public DateTime MinDate { get; set; }

		public DateTime MaxDate { get; set; }

		/// <summary>
		/// Picks the date from the calendar window, which opens on the range set here.
		/// </summary>
		private void btnCalendar_Click(object sender, EventArgs e)
		{
			using (var calendar = new Calendar())
			{
				if (MinDate != DateTime.MinValue)
					calendar.SetMinDate(MinDate);
				if (MaxDate != DateTime.MaxValue)
					calendar.SetMaxDate(MaxDate);
				calendar.DateSelected += (s, args) => SetDate(args.SelectedDate);
				calendar.ShowDialog(FindForm());
			}
		}

		private void tbDay_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The second accepted digit moves focus on to the month.
			if (KeyHandler.HandleNumericOnlyKeyPress(sender, e) && tbDay.Text.Length == 1)
				tbMonth.Focus();
		}

		private void tbMonth_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (KeyHandler.HandleNumericOnlyKeyPress(sender, e) && tbMonth.Text.Length == 1)
				tbYear.Focus();
		}

		private void tbYear_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyHandler.HandleNumericOnlyKeyPress(sender, e);
		}

		private void part_TextChanged(object sender, EventArgs e)
		{
			KeyHandler.HandleTextChanged("", false, true, sender, e);
			if (DateChanged != null)
				DateChanged();
		}

		public void Clear()
		{
			tbDay.Text = tbMonth.Text = tbYear.Text = "";
		}

		/// <summary>
		/// True when all three boxes hold something; the date may still be invalid.
		/// </summary>
		public bool IsComplete()
		{
			return tbDay.Text.Length > 0 && tbMonth.Text.Length > 0 && tbYear.Text.Length > 0;
		}

		/// <summary>
		/// The date shown, or DateTime.MinValue when a box is empty or the parts make no date.
		/// </summary>
		public DateTime GetDate()
		{
			DateTime date;
			Utils.ConvertToDate(tbDay.Text, tbMonth.Text, tbYear.Text, out date);
			return date;
		}

		/// <summary>
		/// The date as "dd/MM/yyyy", or an empty string when there is no valid date.
		/// </summary>
		public string GetDateAsString()
		{
			DateTime date = GetDate();
			return date == DateTime.MinValue ? string.Empty : date.ToString("dd/MM/yyyy");
		}

		/// <summary>
		/// DateTime.MinValue clears the boxes.
		/// </summary>
		public void SetDate(DateTime date)
		{
			if (date == DateTime.MinValue)
			{
				Clear();
				return;
			}
			tbDay.Text = date.Day.ToString("00");
			tbMonth.Text = date.Month.ToString("00");
			tbYear.Text = date.Year.ToString("0000");
		}

		public void SetDate(string date)
		{
			ControlText = date;
		}

		#region ITextControl Members

		public string ControlText
		{
			get
			{
				// Three empty boxes are no value.
				if (tbDay.Text.Length == 0 && tbMonth.Text.Length == 0 && tbYear.Text.Length == 0)
					return string.Empty;
				return tbDay.Text + "/" + tbMonth.Text + "/" + tbYear.Text;
			}
			set
			{
				string[] parts = (value ?? string.Empty).Split(new[] { '/' }, 3);
				// Undelimited "DDMMYYYY" text is split by position.
				if (parts.Length == 1 && parts[0].Length == 8)
					parts = new[] { parts[0].Substring(0, 2), parts[0].Substring(2, 2), parts[0].Substring(4) };
				tbDay.Text = parts.Length > 0 ? parts[0] : "";
				tbMonth.Text = parts.Length > 1 ? parts[1] : "";
				tbYear.Text = parts.Length > 2 ? parts[2] : "";
			}
		}

		public bool DisplayOnly
		{
			set
			{
				tbDay.Enabled = !value;
				tbMonth.Enabled = !value;
				tbYear.Enabled = !value;
				btnCalendar.Enabled = !value;
			}
		}

		public int SetTabIndex(int tabIndex)
		{
			// Takes four consecutive indexes, the control's own and one per box, and returns the
			// next free one.
			this.TabIndex = tabIndex++;
			this.tbDay.TabIndex = tabIndex++;
			this.tbMonth.TabIndex = tabIndex++;
			this.tbYear.TabIndex = tabIndex++;
			return tabIndex;
		}

		#endregion
	}
}
