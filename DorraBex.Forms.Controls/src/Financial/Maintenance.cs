/*
 * Lays out a yes/no question about maintenance outgoings, with an amount box and heading for each
 * of two applicants. The amount boxes, which accept at most five characters, start hidden together
 * with their labels and the instruction line. No code in this class shows them, and the page has
 * no model or coordinator wiring.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;

namespace DorraBex.Forms.Controls.Financial
{
	public class Maintenance : SubTabNamelessContainer
	{
		private System.Windows.Forms.Label lblHasMaintenance;
		private System.Windows.Forms.Label lblMaintenancePayment;
		private System.Windows.Forms.Label lblMaintenanceComments;
		private System.Windows.Forms.TextBox tbOutgoingsMaintenanceApp1;
		private System.Windows.Forms.TextBox tbOutgoingsMaintenanceApp2;
		private System.Windows.Forms.Label lblOutgoingsMaintenanceApp1;
		private System.Windows.Forms.Label lblOutgoingsMaintenanceApp2;
		private DorraBex.Offline.Forms.Shared.YesNo yesNoHasMaintenance;
				
		public Maintenance()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Overridden with no body, so this panel adds no step to that initialisation.
		/// </summary>
		protected override void OnLoadInitialisation()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.yesNoHasMaintenance = new DorraBex.Offline.Forms.Shared.YesNo();
			this.tbOutgoingsMaintenanceApp1 = new System.Windows.Forms.TextBox();
			this.lblMaintenancePayment = new System.Windows.Forms.Label();
			this.lblHasMaintenance = new System.Windows.Forms.Label();
			this.tbOutgoingsMaintenanceApp2 = new System.Windows.Forms.TextBox();
			this.lblMaintenanceComments = new System.Windows.Forms.Label();
			this.lblOutgoingsMaintenanceApp1 = new System.Windows.Forms.Label();
			this.lblOutgoingsMaintenanceApp2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// yesNoHasMaintenance
			// 
			this.yesNoHasMaintenance.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoHasMaintenance.ControlText = "";
			this.yesNoHasMaintenance.Location = new System.Drawing.Point(304, 50);
			this.yesNoHasMaintenance.Name = "yesNoHasMaintenance";
			this.yesNoHasMaintenance.NoChecked = false;
			this.yesNoHasMaintenance.Size = new System.Drawing.Size(88, 24);
			this.yesNoHasMaintenance.TabIndex = 1029;
			this.yesNoHasMaintenance.YesChecked = false;
			// 
			// tbOutgoingsMaintenanceApp1
			// 
			this.tbOutgoingsMaintenanceApp1.Location = new System.Drawing.Point(200, 163);
			this.tbOutgoingsMaintenanceApp1.MaxLength = 5;
			this.tbOutgoingsMaintenanceApp1.Name = "tbOutgoingsMaintenanceApp1";
			this.tbOutgoingsMaintenanceApp1.Size = new System.Drawing.Size(192, 20);
			this.tbOutgoingsMaintenanceApp1.TabIndex = 1031;
			this.tbOutgoingsMaintenanceApp1.Visible = false;
			// 
			// lblMaintenancePayment
			// 
			this.lblMaintenancePayment.Location = new System.Drawing.Point(20, 164);
			this.lblMaintenancePayment.Name = "lblMaintenancePayment";
			this.lblMaintenancePayment.Size = new System.Drawing.Size(146, 21);
			this.lblMaintenancePayment.TabIndex = 1038;
			this.lblMaintenancePayment.Text = "Maintenance / child support";
			this.lblMaintenancePayment.Visible = false;
			// 
			// lblHasMaintenance
			// 
			this.lblHasMaintenance.Location = new System.Drawing.Point(20, 47);
			this.lblHasMaintenance.Name = "lblHasMaintenance";
			this.lblHasMaintenance.Size = new System.Drawing.Size(236, 33);
			this.lblHasMaintenance.TabIndex = 1035;
			this.lblHasMaintenance.Text = "Do any applicants for this mortgage have any Maintenance / child support outgoing" +
				"s?";
			// 
			// tbOutgoingsMaintenanceApp2
			// 
			this.tbOutgoingsMaintenanceApp2.Location = new System.Drawing.Point(464, 163);
			this.tbOutgoingsMaintenanceApp2.MaxLength = 5;
			this.tbOutgoingsMaintenanceApp2.Name = "tbOutgoingsMaintenanceApp2";
			this.tbOutgoingsMaintenanceApp2.Size = new System.Drawing.Size(192, 20);
			this.tbOutgoingsMaintenanceApp2.TabIndex = 1039;
			this.tbOutgoingsMaintenanceApp2.Visible = false;
			// 
			// lblMaintenanceComments
			// 
			this.lblMaintenanceComments.Location = new System.Drawing.Point(20, 128);
			this.lblMaintenanceComments.Name = "lblMaintenanceComments";
			this.lblMaintenanceComments.Size = new System.Drawing.Size(628, 21);
			this.lblMaintenanceComments.TabIndex = 1040;
			this.lblMaintenanceComments.Text = "Please enter the total maintenance per applicant, where not applicable enter \'0\' " +
				"into the field.";
			this.lblMaintenanceComments.Visible = false;
			// 
			// lblOutgoingsMaintenanceApp1
			// 
			this.lblOutgoingsMaintenanceApp1.Location = new System.Drawing.Point(261, 96);
			this.lblOutgoingsMaintenanceApp1.Name = "lblOutgoingsMaintenanceApp1";
			this.lblOutgoingsMaintenanceApp1.Size = new System.Drawing.Size(64, 21);
			this.lblOutgoingsMaintenanceApp1.TabIndex = 1041;
			this.lblOutgoingsMaintenanceApp1.Text = "Applicant 1";
			this.lblOutgoingsMaintenanceApp1.Visible = false;
			// 
			// lblOutgoingsMaintenanceApp2
			// 
			this.lblOutgoingsMaintenanceApp2.Location = new System.Drawing.Point(527, 96);
			this.lblOutgoingsMaintenanceApp2.Name = "lblOutgoingsMaintenanceApp2";
			this.lblOutgoingsMaintenanceApp2.Size = new System.Drawing.Size(64, 21);
			this.lblOutgoingsMaintenanceApp2.TabIndex = 1042;
			this.lblOutgoingsMaintenanceApp2.Text = "Applicant 2";
			this.lblOutgoingsMaintenanceApp2.Visible = false;
			// 
			// Maintenance
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblOutgoingsMaintenanceApp2);
			this.Controls.Add(this.lblOutgoingsMaintenanceApp1);
			this.Controls.Add(this.lblMaintenanceComments);
			this.Controls.Add(this.tbOutgoingsMaintenanceApp2);
			this.Controls.Add(this.yesNoHasMaintenance);
			this.Controls.Add(this.tbOutgoingsMaintenanceApp1);
			this.Controls.Add(this.lblMaintenancePayment);
			this.Controls.Add(this.lblHasMaintenance);
			this.Name = "Maintenance";
			this.Title = "FINANCIAL DETAILS - MAINTENANCE";
			this.Controls.SetChildIndex(this.lblHasMaintenance, 0);
			this.Controls.SetChildIndex(this.lblMaintenancePayment, 0);
			this.Controls.SetChildIndex(this.tbOutgoingsMaintenanceApp1, 0);
			this.Controls.SetChildIndex(this.yesNoHasMaintenance, 0);
			this.Controls.SetChildIndex(this.tbOutgoingsMaintenanceApp2, 0);
			this.Controls.SetChildIndex(this.lblMaintenanceComments, 0);
			this.Controls.SetChildIndex(this.lblOutgoingsMaintenanceApp1, 0);
			this.Controls.SetChildIndex(this.lblOutgoingsMaintenanceApp2, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
