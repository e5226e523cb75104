using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Tasks
{
	/// <summary>
	/// Small modeless window shown while a background task runs; it says "Please wait..." unless
	/// the task gives its own message.
	/// </summary>
	public class PleaseWaitDialog : Form
	{
		private Label lblMessage;

		public PleaseWaitDialog()
		{
			InitializeComponent();
			// Created here so Invoke/BeginInvoke work from the task's thread before the first Show.
			CreateHandle();
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Text = "Please wait...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PleaseWaitDialog
			// 
			this.ClientSize = new System.Drawing.Size(300, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PleaseWaitDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		public void SetDisplayMessage(string message)
		{
			lblMessage.Text = message;
		}
	}
}
