namespace DorraBex.Offline.Forms.Shared
{
    partial class App1OrApp2OrBoth
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rbApp2 = new System.Windows.Forms.RadioButton();
            this.rbApp1 = new System.Windows.Forms.RadioButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.rbBoth = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rbApp2
            // 
            this.rbApp2.BackColor = System.Drawing.Color.Transparent;
            this.rbApp2.Location = new System.Drawing.Point(92, 0);
            this.rbApp2.Name = "rbApp2";
            this.rbApp2.Size = new System.Drawing.Size(82, 17);
            this.rbApp2.TabIndex = 3;
            this.rbApp2.Text = "Applicant 2";
            this.rbApp2.UseVisualStyleBackColor = false;
            this.rbApp2.Click += new System.EventHandler(this.rbApp2_Click);
            // 
            // rbApp1
            // 
            this.rbApp1.BackColor = System.Drawing.Color.Transparent;
            this.rbApp1.Location = new System.Drawing.Point(6, 0);
            this.rbApp1.Name = "rbApp1";
            this.rbApp1.Size = new System.Drawing.Size(82, 17);
            this.rbApp1.TabIndex = 4;
            this.rbApp1.Text = "Applicant 1";
            this.rbApp1.UseVisualStyleBackColor = false;
            this.rbApp1.Click += new System.EventHandler(this.rbApp1_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // rbBoth
            // 
            this.rbBoth.BackColor = System.Drawing.Color.Transparent;
            this.rbBoth.Location = new System.Drawing.Point(178, 0);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(82, 17);
            this.rbBoth.TabIndex = 5;
            this.rbBoth.Text = "Both";
            this.rbBoth.UseVisualStyleBackColor = false;
            this.rbBoth.Click += new System.EventHandler(this.rbBoth_Click);
            // 
            // App1OrApp2OrBoth
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rbBoth);
            this.Controls.Add(this.rbApp2);
            this.Controls.Add(this.rbApp1);
            this.Name = "App1OrApp2OrBoth";
            this.Size = new System.Drawing.Size(244, 22);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.RadioButton rbApp2;
        public System.Windows.Forms.RadioButton rbApp1;
        private System.Windows.Forms.ErrorProvider errorProvider;
        public System.Windows.Forms.RadioButton rbBoth;
    }
}
