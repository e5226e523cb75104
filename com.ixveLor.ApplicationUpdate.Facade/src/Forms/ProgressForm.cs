/*
 * A fixed-size, topmost window with no control box, minimise or maximise buttons that shows a
 * caption and a centred one-line message.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.ixveLor.ApplicationUpdate.Facade.Forms
{
	public class ProgressForm : System.Windows.Forms.Form
	{
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblMessage;
        
		private System.ComponentModel.IContainer components;

        public delegate void CancelClickedEventHandler();


        /// <summary>
        /// Title and message are set after InitializeComponent, because that call creates the label
        /// they are written to.
        /// </summary>
        public ProgressForm(string title, string message)
		{
			InitializeComponent();
            this.Text = title;
            lblMessage.Text = message;
		}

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

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 20);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(426, 34);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(450, 124);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::com.ixveLor.ApplicationUpdate.Facade.Properties.Resources.ApplicationIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.ResumeLayout(false);

		}
	}
}
