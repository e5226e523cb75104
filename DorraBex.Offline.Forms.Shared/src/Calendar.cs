/*
 * Runs a modal-style date picker whose result reaches callers in two ways: it raises DateSelected,
 * and it can write the date into a named DateFields control found among the owner form's controls.
 * The month grid and the year combo box are kept in step. Picking a day updates selectedDate, the
 * read-only text box and the selected year. Choosing or typing a year moves the grid to that year,
 * keeping the same month and day. initDates rebuilds the year list whenever the minimum or maximum
 * date changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	public class Calendar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox grpbxCalendar;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.ComboBox cmbYear;
		private System.Windows.Forms.TextBox tbDate;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		/// <summary>
		/// Name of the DateFields control in the owner to fill on OK; when null or empty, only the
		/// event is raised.
		/// </summary>
		private string controlName;
		/// <summary>
		/// Set by the grid handlers and by Calendar_Activated; this is the value that OK hands out.
		/// </summary>
		private DateTime selectedDate;

		public event EventHandler<DateSelectedEventArgs> DateSelected;
		protected virtual void OnDateSelected(DateSelectedEventArgs e)
		{
			// Copying the delegate first means an unsubscribe between the null check and the call
			// cannot leave a null to invoke.
			EventHandler<DateSelectedEventArgs> tmp = DateSelected;
			if (tmp != null)
				tmp(this, e);
		}
		
		public Calendar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			initDates();
		}
		public Calendar(string _controlName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			controlName = _controlName;
			initDates();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new BriterioButton();
			this.btnCancel = new BriterioButton();
			this.grpbxCalendar = new System.Windows.Forms.GroupBox();
			this.lblYear = new System.Windows.Forms.Label();
			this.cmbYear = new System.Windows.Forms.ComboBox();
			this.tbDate = new System.Windows.Forms.TextBox();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.grpbxCalendar.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(40, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(120, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpbxCalendar
			// 
			this.grpbxCalendar.Controls.Add(this.lblYear);
			this.grpbxCalendar.Controls.Add(this.cmbYear);
			this.grpbxCalendar.Controls.Add(this.tbDate);
			this.grpbxCalendar.Controls.Add(this.monthCalendar1);
			this.grpbxCalendar.Location = new System.Drawing.Point(8, 8);
			this.grpbxCalendar.Name = "grpbxCalendar";
			this.grpbxCalendar.Size = new System.Drawing.Size(243, 240);
			this.grpbxCalendar.TabIndex = 7;
			this.grpbxCalendar.TabStop = false;
			// 
			// lblYear
			// 
			this.lblYear.Location = new System.Drawing.Point(112, 18);
			this.lblYear.Name = "lblYear";
			this.lblYear.Size = new System.Drawing.Size(30, 16);
			this.lblYear.TabIndex = 10;
			this.lblYear.Text = "Year";
			// 
			// cmbYear
			// 
			this.cmbYear.ItemHeight = 13;
			this.cmbYear.Location = new System.Drawing.Point(144, 14);
			this.cmbYear.Name = "cmbYear";
			this.cmbYear.Size = new System.Drawing.Size(64, 21);
			this.cmbYear.TabIndex = 1;
			this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.cmbYear_SelectedIndexChanged);
			this.cmbYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbYear_KeyDown);
			this.cmbYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbYear_KeyPress);
			this.cmbYear.TextChanged += new System.EventHandler(this.cmbYear_TextChanged);
			this.cmbYear.MaxLength = 4;
			// 
			// tbDate
			// 
			this.tbDate.Location = new System.Drawing.Point(32, 206);
			this.tbDate.Name = "tbDate";
			this.tbDate.ReadOnly = true;
			this.tbDate.Size = new System.Drawing.Size(152, 20);
			this.tbDate.TabIndex = 8;
			this.tbDate.Text = "Please pick a date";
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(8, 38);
			this.monthCalendar1.MinDate = new System.DateTime(1799, 12, 31, 0, 0, 0, 0);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 7;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);				
			this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
			// 
			// Calendar
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(261, 288);
			this.Controls.Add(this.grpbxCalendar);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Calendar";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calendar";
			this.Activated += new System.EventHandler(this.Calendar_Activated);
			this.grpbxCalendar.ResumeLayout(false);
			this.grpbxCalendar.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists every year from MinDate.Year to MaxDate.Year inclusive, so a range from 1799 to
		/// 2099 gives 301 entries. The list must be filled before SelectedItem is set.
		/// </summary>
		private void initDates(){
			cmbYear.Items.Clear();
			for(int i = monthCalendar1.MinDate.Year;i <= monthCalendar1.MaxDate.Year; i++){
				cmbYear.Items.Add(i.ToString());
			}
				
			// The comparisons are strict, so a today equal to either bound takes the else branch
			// and shows MaxDate.
			if (monthCalendar1.TodayDate > monthCalendar1.MinDate && monthCalendar1.TodayDate < monthCalendar1.MaxDate)
			{			
				cmbYear.SelectedItem = monthCalendar1.TodayDate.Year.ToString();
				tbDate.Text = monthCalendar1.TodayDate.ToString("dd/MM/yyyy");
			}
			else
			{
				cmbYear.SelectedItem = monthCalendar1.MaxDate.Year.ToString();
				tbDate.Text = monthCalendar1.MaxDate.ToString("dd/MM/yyyy");
			}
						
		}
		/// <summary>
		/// A non-empty controlName needs Owner to be set, because the search starts from
		/// Owner.Controls.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!String.IsNullOrEmpty(controlName)) 
			{
				searchControls(this.Owner.Controls, controlName);
			}
			OnDateSelected(new DateSelectedEventArgs(selectedDate));

			this.Close();
		}
		/// <summary>
		/// Looks for an exact DateFields type, so subclasses do not match. Direct children are
		/// checked first, then the method recurses into any child that has children.
		/// </summary>
		private bool searchControls(Control.ControlCollection _controls, string _controlName){
			foreach (Control control in _controls)
				if (control.Name == _controlName && control.GetType() == typeof(DateFields)){
					string day,month,year;
					day = selectedDate.Day.ToString();
					month = selectedDate.Month.ToString();							
					year = selectedDate.Year.ToString();
					// Pads day and month to two digits, so day 5 and month 3 become "05" and "03";
					// the year is written unpadded.
					if (selectedDate.Day < 10){
						day = "0" + day.ToString();
					}
					if (selectedDate.Month < 10){
						month = "0" + month.ToString();
					}
					((DateFields)control).tbDay.Text = day;
					((DateFields)control).tbMonth.Text = month;
					((DateFields)control).tbYear.Text = year;
					return true;
				}

			foreach(Control control in _controls){
				if (control.Controls.Count > 0)
				{
					searchControls(control.Controls, _controlName);
				}
			}		
			return false;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{			
			this.Close();
		}

		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{		
			selectedDate = e.Start;		
			tbDate.Text = e.Start.ToString("dd/MM/yyyy");
			cmbYear.SelectedItem = e.Start.Year.ToString();
		}
	
		
		/// <summary>
		/// Also fires when SelectionStart is set from the year handlers, which keeps selectedDate
		/// and the text box current.
		/// </summary>
		private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			selectedDate = e.Start;		
			tbDate.Text = e.Start.ToString("dd/MM/yyyy");
			cmbYear.SelectedItem = e.Start.Year.ToString();
		}

		private void cmbYear_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Calendar.HandleNumericOnlyKeyPress(sender, e);
		}

		/// <summary>
		/// Returns true when the key is let through: the listed control characters and digits
		/// '0'–'9'. Any other key is suppressed by setting Handled and returns false.
		/// </summary>
		public static bool HandleNumericOnlyKeyPress(object sender, KeyPressEventArgs e)
		{
			if (!CommonKeyStrokes(sender, e))
			{
				if (e.KeyChar >= '0' && e.KeyChar <= '9')
				{
					e.Handled = false;
					return true;
				}
				else
				{
					e.Handled = true;
					return false;
				}
			}
			return true;
		}

		private static bool CommonKeyStrokes(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(8)
				|| e.KeyChar == Convert.ToChar(3)
				|| e.KeyChar == Convert.ToChar(22)
				|| e.KeyChar == Convert.ToChar(24)
				|| e.KeyChar == Convert.ToChar(26))
			{
				e.Handled = false;
				return true;
			}
			return false;
		}

		private void cmbYear_TextChanged(object sender, System.EventArgs e)
		{
			int index = -1;

			// Acts only on an exact match against a listed year. Selecting it raises
			// SelectedIndexChanged, which moves the grid, and SelectAll lets the next typed year
			// replace the text.
			index = this.cmbYear.FindStringExact(cmbYear.Text);

			if(index > -1)
			{
				cmbYear.SelectedItem = cmbYear.Text;
				cmbYear.SelectAll();
			}
		}

		private void cmbYear_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				try
				{
					// Keeps the current month and day with the new year. Day 29 of month 2 with a
					// non-leap year, a year outside MinDate–MaxDate, or non-numeric text throws,
					// and the catch reports "Invalid date".
					monthCalendar1.SelectionStart = new DateTime(int.Parse(cmbYear.Text), monthCalendar1.SelectionStart.Month, monthCalendar1.SelectionStart.Day);
					// Collapsing the selection to one day keeps SelectionStart the only date in
					// play.
					monthCalendar1.SelectionEnd = monthCalendar1.SelectionStart;
				}
				catch
				{
					BriterioMessageBox.Show("Invalid date", this.Text);
				}
			}
		}

		private void cmbYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				monthCalendar1.SelectionStart = new DateTime(int.Parse(cmbYear.Text), monthCalendar1.SelectionStart.Month, monthCalendar1.SelectionStart.Day);
				monthCalendar1.SelectionEnd = monthCalendar1.SelectionStart;
			}
			catch
			{
				BriterioMessageBox.Show("Invalid date", this.Text);
			}
		}

		private void Calendar_Activated(object sender, System.EventArgs e)
		{
			this.cmbYear.SelectAll();
			this.cmbYear.Focus();
			// Rebuilds selectedDate from the displayed text, so OK works even when no day was
			// clicked; empty text falls back to now.
			string tempDate = this.tbDate.Text;
			if (String.IsNullOrEmpty(tempDate))
				selectedDate = DateTime.Now;			
			else
				selectedDate = Utils.ConvertToDate(this.tbDate.Text);
		}
							
	public DateTime GetMinDate()
		{
			return monthCalendar1.MinDate;
		}
	public void SetMinDate(DateTime minDate) 
		{	
				// Only years 1800–2098 are applied and trigger a rebuild of the year list; any
				// other year sets a fixed minimum without rebuilding the list.
				if (minDate.Year > 1799 && minDate.Year < 2099){
					monthCalendar1.MinDate = minDate;					
					initDates();						
				}else{
					monthCalendar1.MinDate = System.DateTime.Parse("01/01/1799");							
				}						
		}
	
	public DateTime GetMaxDate()
		{
			return monthCalendar1.MaxDate;
		}
	public void SetMaxDate(DateTime maxDate) 
		{			
				// Only years 1799–2198 are applied with a rebuild; outside that range a fixed
				// maximum is set and the year list is left unchanged.
				if (maxDate.Year >= 1799 && maxDate.Year < 2199){
					monthCalendar1.MaxDate = maxDate;
					initDates();					
				}else{
					monthCalendar1.MaxDate = System.DateTime.Parse("31/12/2199");
				}			
		}
	
	}
}
