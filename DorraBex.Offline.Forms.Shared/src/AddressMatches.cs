/*
 * A modal pick list of candidate address strings. The user picks one and confirms it with Select
 * or a double-click, which sets ReturnValue to Yes and closes the form; Cancel sets No. After the
 * form closes, the caller reads ReturnValue and SelectedAddress. If the form is closed any other
 * way, ReturnValue keeps its default of DialogResult.None.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources; 

using DorraBex.Utilities;
using DorraBex.Utilities.Properties;

namespace DorraBex.Offline.Forms.Shared
{
	public class AddressMatches : System.Windows.Forms.Form
	{

		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnYes; 
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.DialogResult returnValue;
		private System.Windows.Forms.ListBox listAddresses;
		private System.Windows.Forms.Label label1;

		private const int buttonHeight = 76;

		/// <summary>
		/// Adds the entries in the order given, keeping any duplicates. A null pickList throws in
		/// the foreach.
		/// </summary>
		public AddressMatches(string[] pickList)
		{
			InitializeComponent();
			foreach(string myAddress in pickList)
				listAddresses.Items.Add(myAddress);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressMatches));
            this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnYes = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnNo = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.listAddresses = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(254, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(162, 236);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(82, 23);
            this.btnYes.TabIndex = 16;
            this.btnYes.Text = "&Select";
            this.btnYes.UseVisualStyleBackColor = false;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(254, 236);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(82, 23);
            this.btnNo.TabIndex = 17;
            this.btnNo.Text = "&Cancel";
            this.btnNo.UseVisualStyleBackColor = false;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // listAddresses
            // 
            this.listAddresses.Location = new System.Drawing.Point(40, 56);
            this.listAddresses.Name = "listAddresses";
            this.listAddresses.Size = new System.Drawing.Size(422, 160);
            this.listAddresses.TabIndex = 18;
            this.listAddresses.HorizontalScrollbar = true;
            this.listAddresses.DoubleClick += new System.EventHandler(this.listAddresses_DoubleClick);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label1.Location = new System.Drawing.Point(40, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 34);
            this.label1.TabIndex = 19;
            this.label1.Text = "The following possible addresses where found, please select one of the matches OR" +
                " return to the form and complete the full address.";
            // 
            // AddressMatches
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(510, 281);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listAddresses);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DorraBex.Utilities.Properties.Resources.ApplicationIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressMatches";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Address Matches";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// SelectedIndex is -1 when nothing is selected, so this returns string.Empty in that case,
		/// not null.
		/// </summary>
		public string SelectedAddress
		{
			get
			{
				if (listAddresses.SelectedIndex > -1)
					return (string)listAddresses.SelectedItem;
				else
					return string.Empty;
			}
		}

		public DialogResult ReturnValue
		{
			get {return returnValue;}
		}
		
		/// <summary>
		/// With no selection, the form shows a prompt and stays open, so Yes is only ever set while
		/// an item is selected.
		/// </summary>
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			if (listAddresses.SelectedIndex > -1)
			{
				returnValue = DialogResult.Yes;
				Close();
			}
			else
				BriterioMessageBox.Show("Please select an address from the list");
		}

		private void btnNo_Click(object sender, System.EventArgs e)
		{
			returnValue = DialogResult.No;
			Close();
		}

        /// <summary>
        /// A double-click while no item is selected does nothing.
        /// </summary>
        private void listAddresses_DoubleClick(object sender, System.EventArgs e)
        {
            if (listAddresses.SelectedIndex > -1)
            {
                returnValue = DialogResult.Yes;
                Close();
            }
        }
	}
}
