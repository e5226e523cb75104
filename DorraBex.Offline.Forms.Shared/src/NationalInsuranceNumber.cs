namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for NationalInsuranceNumber.
	/// </summary>
	public class NationalInsuranceNumber : System.Windows.Forms.UserControl
	{
		private DorraBex.Offline.Forms.Shared.CustomTextBox ctbNationalInsuranceNum;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NationalInsuranceNumber()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The format string is applied after InitializeComponent, because the text box only
			// exists once the designer code has created it. Its meaning is defined by
			// CustomTextBox.SetFormat.
			ctbNationalInsuranceNum.SetFormat("AAXXXXXXA", true);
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
			this.ctbNationalInsuranceNum = new CustomTextBox();
			this.SuspendLayout();
			// 
			// ctbNationalInsuranceNum
			// 
			this.ctbNationalInsuranceNum.Location = new System.Drawing.Point(0, 0);
			this.ctbNationalInsuranceNum.Name = "ctbNationalInsuranceNum";
			this.ctbNationalInsuranceNum.Size = new System.Drawing.Size(232, 20);
			this.ctbNationalInsuranceNum.TabIndex = 0;
			this.ctbNationalInsuranceNum.Text = "";
			// 
			// NationalInsuranceNumber
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.ctbNationalInsuranceNum);
			this.Name = "NationalInsuranceNumber";
			this.Size = new System.Drawing.Size(232, 20);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
