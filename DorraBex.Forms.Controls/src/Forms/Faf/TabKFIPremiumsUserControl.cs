/*
 * Builds an insurance premiums tab: six PoundsPence amount fields in two columns, each beside a
 * Label, under a bold heading and two notes. The fields are public, created in InitializeComponent
 * and given no handlers, so other code reads and fills them. Each SetChildIndex call brings its
 * control to the front, so label121, moved last, ends front-most.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Faf
{
	/// <summary>
	/// Premiums tab. Every amount field starts with empty text, although the on-screen note asks
	/// users to enter "0" where a field does not apply.
	/// </summary>
	public class TabKFIPremiumsUserControl : SubTabNamelessContainer
	{
		public Label label124;
		public PoundsPence txtProcurationFee;
		public Label label14;
		/// <summary>
		/// Paired with the label reading "Monthly Contents Insurance premium".
		/// </summary>
		public PoundsPence txtAnnualContents;
		/// <summary>
		/// Paired with the label reading "Monthly Buildings Insurance premium".
		/// </summary>
		public PoundsPence txtAnnualBuildings;
		public PoundsPence txtBrokerFeeRefund;
		public PoundsPence txtBrokersFees;
		/// <summary>
		/// First in tab order at 684. Focus runs down the left column (this, txtBrokersFees,
		/// txtProcurationFee), then down the right column (txtBrokerFeeRefund, txtAnnualBuildings,
		/// txtAnnualContents at 689).
		/// </summary>
		public PoundsPence txtPaymentProtection;
		public Label label2;
		public Label label7;
		public Label label62;
		public Label label81;
		public Label label120;
		public Label lblPaymentProtection;
		public Label label121;
			
		public TabKFIPremiumsUserControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		#region UserControl overrides

		protected override void OnLoadInitialisation()
		{
		}

		/// <summary>
		/// Disposes the designer container only on an explicit Dispose, then always lets the base
		/// class clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			this.label124 = new System.Windows.Forms.Label();
			this.txtProcurationFee = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.label14 = new System.Windows.Forms.Label();
			this.txtAnnualContents = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.txtAnnualBuildings = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.txtBrokerFeeRefund = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.txtBrokersFees = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.txtPaymentProtection = new DorraBex.Offline.Forms.Shared.PoundsPence();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.label120 = new System.Windows.Forms.Label();
			this.lblPaymentProtection = new System.Windows.Forms.Label();
			this.label121 = new System.Windows.Forms.Label();
			// 
			// label124
			// 
			this.label124.Location = new System.Drawing.Point(22, 64);
			this.label124.Name = "label124";
			this.label124.Size = new System.Drawing.Size(548, 14);
			this.label124.TabIndex = 691;
			this.label124.Text = "Please note, if any of these questions are not applicable, input \"0\" to each fiel" +
				"d";
			// 
			// txtProcurationFee
			// 
			this.txtProcurationFee.BackColor = System.Drawing.SystemColors.Window;
			this.txtProcurationFee.ControlText = "";
			this.txtProcurationFee.Location = new System.Drawing.Point(188, 180);
			this.txtProcurationFee.Name = "txtProcurationFee";
			this.txtProcurationFee.Size = new System.Drawing.Size(104, 20);
			this.txtProcurationFee.TabIndex = 686;
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.SystemColors.Window;
			this.label14.Location = new System.Drawing.Point(40, 174);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(147, 30);
			this.label14.TabIndex = 689;
			this.label14.Text = "Amount of Procuration Fee passed on to Customer";
			// 
			// txtAnnualContents
			// 
			this.txtAnnualContents.BackColor = System.Drawing.SystemColors.Window;
			this.txtAnnualContents.ControlText = "";
			this.txtAnnualContents.Location = new System.Drawing.Point(534, 180);
			this.txtAnnualContents.Name = "txtAnnualContents";
			this.txtAnnualContents.Size = new System.Drawing.Size(104, 20);
			this.txtAnnualContents.TabIndex = 689;
			// 
			// txtAnnualBuildings
			// 
			this.txtAnnualBuildings.BackColor = System.Drawing.SystemColors.Window;
			this.txtAnnualBuildings.ControlText = "";
			this.txtAnnualBuildings.Location = new System.Drawing.Point(534, 146);
			this.txtAnnualBuildings.Name = "txtAnnualBuildings";
			this.txtAnnualBuildings.Size = new System.Drawing.Size(104, 20);
			this.txtAnnualBuildings.TabIndex = 688;
			// 
			// txtBrokerFeeRefund
			// 
			this.txtBrokerFeeRefund.BackColor = System.Drawing.SystemColors.Window;
			this.txtBrokerFeeRefund.ControlText = "";
			this.txtBrokerFeeRefund.Location = new System.Drawing.Point(534, 110);
			this.txtBrokerFeeRefund.Name = "txtBrokerFeeRefund";
			this.txtBrokerFeeRefund.Size = new System.Drawing.Size(104, 20);
			this.txtBrokerFeeRefund.TabIndex = 687;
			// 
			// txtBrokersFees
			// 
			this.txtBrokersFees.BackColor = System.Drawing.SystemColors.Window;
			this.txtBrokersFees.ControlText = "";
			this.txtBrokersFees.Location = new System.Drawing.Point(188, 146);
			this.txtBrokersFees.Name = "txtBrokersFees";
			this.txtBrokersFees.Size = new System.Drawing.Size(104, 20);
			this.txtBrokersFees.TabIndex = 685;
			// 
			// txtPaymentProtection
			// 
			this.txtPaymentProtection.BackColor = System.Drawing.SystemColors.Window;
			this.txtPaymentProtection.ControlText = "";
			this.txtPaymentProtection.Location = new System.Drawing.Point(188, 110);
			this.txtPaymentProtection.Name = "txtPaymentProtection";
			this.txtPaymentProtection.Size = new System.Drawing.Size(104, 20);
			this.txtPaymentProtection.TabIndex = 684;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(22, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(228, 16);
			this.label2.TabIndex = 683;
			this.label2.Text = "INSURANCE PREMIUMS";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.SystemColors.Window;
			this.label7.Location = new System.Drawing.Point(384, 174);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(147, 30);
			this.label7.TabIndex = 682;
			this.label7.Text = "Monthly Contents Insurance premium";
			// 
			// label62
			// 
			this.label62.BackColor = System.Drawing.SystemColors.Window;
			this.label62.Location = new System.Drawing.Point(384, 140);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(147, 30);
			this.label62.TabIndex = 681;
			this.label62.Text = "Monthly Buildings Insurance premium";
			// 
			// label81
			// 
			this.label81.BackColor = System.Drawing.SystemColors.Window;
			this.label81.Location = new System.Drawing.Point(384, 104);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(147, 30);
			this.label81.TabIndex = 680;
			this.label81.Text = "Amount of Broker\'s Fee being refunded";
			// 
			// label120
			// 
			this.label120.BackColor = System.Drawing.SystemColors.Window;
			this.label120.Location = new System.Drawing.Point(40, 149);
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size(147, 14);
			this.label120.TabIndex = 679;
			this.label120.Text = "Broker\'s Fees";
			// 
			// lblPaymentProtection
			// 
			this.lblPaymentProtection.BackColor = System.Drawing.SystemColors.Window;
			this.lblPaymentProtection.Location = new System.Drawing.Point(40, 100);
			this.lblPaymentProtection.Name = "lblPaymentProtection";
			this.lblPaymentProtection.Size = new System.Drawing.Size(112, 40);
			this.lblPaymentProtection.TabIndex = 678;
			this.lblPaymentProtection.Text = "Monthly Payment Protection Insurance Premium";
			// 
			// label121
			// 
			this.label121.Location = new System.Drawing.Point(22, 40);
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size(608, 16);
			this.label121.TabIndex = 677;
			this.label121.Text = "If you have sold insurance with the mortgage, you may input premiums here and the" +
				"y will appear on the illustration";
			// 
			// TabKFIPremiumsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.label124);
			this.Controls.Add(this.txtProcurationFee);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.txtAnnualContents);
			this.Controls.Add(this.txtAnnualBuildings);
			this.Controls.Add(this.txtBrokerFeeRefund);
			this.Controls.Add(this.txtBrokersFees);
			this.Controls.Add(this.txtPaymentProtection);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label62);
			this.Controls.Add(this.label81);
			this.Controls.Add(this.label120);
			this.Controls.Add(this.lblPaymentProtection);
			this.Controls.Add(this.label121);
			this.Name = "TabKFIPremiumsUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.label124, 0);
			this.Controls.SetChildIndex(this.txtProcurationFee, 0);
			this.Controls.SetChildIndex(this.label14, 0);
			this.Controls.SetChildIndex(this.txtAnnualContents, 0);
			this.Controls.SetChildIndex(this.txtAnnualBuildings, 0);
			this.Controls.SetChildIndex(this.txtBrokerFeeRefund, 0);
			this.Controls.SetChildIndex(this.txtBrokersFees, 0);
			this.Controls.SetChildIndex(this.txtPaymentProtection, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.Controls.SetChildIndex(this.label62, 0);
			this.Controls.SetChildIndex(this.label81, 0);
			this.Controls.SetChildIndex(this.label120, 0);
			this.Controls.SetChildIndex(this.lblPaymentProtection, 0);
			this.Controls.SetChildIndex(this.label121, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
