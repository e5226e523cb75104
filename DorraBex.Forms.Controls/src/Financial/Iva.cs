/*
 * Lays out a single question on individual voluntary arrangements beside a combo box in
 * drop-down-list style, so the user can pick only from its items and cannot type text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;

namespace DorraBex.Forms.Controls.Financial
{
	public class Iva : SubTabNamelessContainer
	{
		private System.Windows.Forms.Label lblEnteredIva;
		private System.Windows.Forms.ComboBox cmbEnteredIva;
		
		public Iva()
		{
			InitializeComponent();
		}

		protected override void OnLoadInitialisation()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container only on an explicit dispose, and skips it
			// when it was never created.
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
			this.lblEnteredIva = new System.Windows.Forms.Label();
			this.cmbEnteredIva = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Text = "FINANCIAL DETAILS – INDIVIDUAL VOLUNTARY ARRANGEMENT";
			//
			// lblSubHeading
			//
			this.lblSubHeading.Text = "";
			//
			// lblEnteredIva
			// 
			this.lblEnteredIva.Location = new System.Drawing.Point(20, 40);
			this.lblEnteredIva.Name = "lblEnteredIva";
			this.lblEnteredIva.Size = new System.Drawing.Size(188, 40);
			this.lblEnteredIva.TabIndex = 1010;
			this.lblEnteredIva.Text = "Have any applicants entered into an Individual Voluntary Arrangement within the l" +
				"ast 6 years?";
			// 
			// cmbEnteredIva
			// 
			this.cmbEnteredIva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEnteredIva.Location = new System.Drawing.Point(223, 48);
			this.cmbEnteredIva.Name = "cmbEnteredIva";
			this.cmbEnteredIva.Size = new System.Drawing.Size(144, 21);
			this.cmbEnteredIva.TabIndex = 1039;
			// 
			// Iva
			// 
			BackColor = System.Drawing.SystemColors.Window;

			this.Controls.Add(this.cmbEnteredIva);
			this.Controls.Add(this.lblEnteredIva);
			this.Name = "Iva";
			this.SubTitle = "";	
			this.Title = "FINANCIAL DETAILS – INDIVIDUAL VOLUNTARY ARRANGEMENT";
			this.Controls.SetChildIndex(lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.lblEnteredIva, 0);
			this.Controls.SetChildIndex(this.cmbEnteredIva, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
