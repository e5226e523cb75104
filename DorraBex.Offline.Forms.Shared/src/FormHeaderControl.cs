/*
 * Header strip for forms with a large text label at the left, a disabled support telephone number
 * control in the middle and a logo anchored top right; only the label text is exposed, through
 * HeaderText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class FormHeaderControl : UserControl
	{
		private PictureBox logoImage;
		private SupportTelephoneNumber supportTelephoneNumber;
		private Label headerLabel;
		private System.ComponentModel.Container components;

		public FormHeaderControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		public string HeaderText
		{
			get
			{
				return headerLabel.Text;
			}
			set
			{
				headerLabel.Text = value;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHeaderControl));
			this.logoImage = new System.Windows.Forms.PictureBox();
			this.supportTelephoneNumber = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
			this.headerLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.logoImage)).BeginInit();
			this.SuspendLayout();
			// 
			// logoImage
			// 
			this.logoImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.logoImage.Image = ((System.Drawing.Image)(DorraBex.Utilities.Properties.Resources.HorizontalLogo));
			this.logoImage.Location = new System.Drawing.Point(596, 10);
			this.logoImage.Name = "logoImage";
			this.logoImage.Size = new System.Drawing.Size(180, 75);
			this.logoImage.TabIndex = 610;
			this.logoImage.TabStop = false;
			// 
			// supportTelephoneNumber
			// 
			this.supportTelephoneNumber.BackColor = System.Drawing.Color.Transparent;
			this.supportTelephoneNumber.CausesValidation = false;
			this.supportTelephoneNumber.Enabled = false;
			this.supportTelephoneNumber.ForeColor = System.Drawing.SystemColors.WindowText;
			this.supportTelephoneNumber.Location = new System.Drawing.Point(300, 20);
			this.supportTelephoneNumber.Name = "supportTelephoneNumber";
			this.supportTelephoneNumber.Size = new System.Drawing.Size(280, 32);
			this.supportTelephoneNumber.TabIndex = 612;
			// 
			// headerLabel
			// 
			this.headerLabel.BackColor = System.Drawing.Color.Transparent;
			this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerLabel.Location = new System.Drawing.Point(4, 10);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(392, 40);
			this.headerLabel.TabIndex = 613;
			this.headerLabel.Text = "Header";
			// 
			// FormHeaderControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.supportTelephoneNumber);
			this.Controls.Add(this.headerLabel);
			this.Controls.Add(this.logoImage);
			this.Name = "FormHeaderControl";
			this.Size = new System.Drawing.Size(788, 104);
			((System.ComponentModel.ISupportInitialize)(this.logoImage)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
