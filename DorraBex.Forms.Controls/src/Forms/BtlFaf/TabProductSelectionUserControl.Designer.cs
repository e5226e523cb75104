namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
	public class TabProductSelectionUserControl : SubTabNamelessContainer
	{
		public System.Windows.Forms.GroupBox groupScheme;
		public System.Windows.Forms.Label lblProductSearchInstructions;
		public System.Windows.Forms.TextBox txtSchemeCode;
		public System.Windows.Forms.Label lblPrduct;
		public System.Windows.Forms.ComboBox cboProduct;
		public System.Windows.Forms.ComboBox cboProductType;
		public System.Windows.Forms.Label lblProductType;
		public System.Windows.Forms.Label lblProductGroup;
		public System.Windows.Forms.ComboBox cboProductGroup;
		public System.Windows.Forms.Label lblNoProducts;
		public System.Windows.Forms.TextBox txtProductDescription;
		public System.Windows.Forms.Label lblMortgageProductSelection;

		public TabProductSelectionUserControl()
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
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupScheme = new System.Windows.Forms.GroupBox();
			this.txtProductDescription = new System.Windows.Forms.TextBox();
			this.lblProductSearchInstructions = new System.Windows.Forms.Label();
			this.lblPrduct = new System.Windows.Forms.Label();
			this.cboProduct = new System.Windows.Forms.ComboBox();
			this.cboProductType = new System.Windows.Forms.ComboBox();
			this.lblProductType = new System.Windows.Forms.Label();
			this.lblProductGroup = new System.Windows.Forms.Label();
			this.cboProductGroup = new System.Windows.Forms.ComboBox();
			this.txtSchemeCode = new System.Windows.Forms.TextBox();
			this.lblNoProducts = new System.Windows.Forms.Label();
			this.lblMortgageProductSelection = new System.Windows.Forms.Label();
			this.groupScheme.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Text = "";
			// 
			// lblSubHeading
			// 
			this.lblSubHeading.Text = "";
			// 
			// groupScheme
			// 
			this.groupScheme.BackColor = System.Drawing.SystemColors.Window;
			this.groupScheme.Controls.Add(this.cboProduct);
			this.groupScheme.Controls.Add(this.cboProductType);
			this.groupScheme.Controls.Add(this.cboProductGroup);
			this.groupScheme.Controls.Add(this.txtProductDescription);
			this.groupScheme.Controls.Add(this.lblProductSearchInstructions);
			this.groupScheme.Controls.Add(this.lblPrduct);
			this.groupScheme.Controls.Add(this.lblProductType);
			this.groupScheme.Controls.Add(this.lblProductGroup);
			this.groupScheme.Controls.Add(this.txtSchemeCode);
			this.groupScheme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupScheme.Location = new System.Drawing.Point(22, 42);
			this.groupScheme.Name = "groupScheme";
			this.groupScheme.Size = new System.Drawing.Size(728, 266);
			this.groupScheme.TabIndex = 666;
			this.groupScheme.TabStop = false;
			this.groupScheme.Text = "Scheme";
			// 
			// txtProductDescription
			// 
			this.txtProductDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtProductDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtProductDescription.Location = new System.Drawing.Point(18, 126);
			this.txtProductDescription.Multiline = true;
			this.txtProductDescription.Name = "txtProductDescription";
			this.txtProductDescription.ReadOnly = true;
			this.txtProductDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProductDescription.Size = new System.Drawing.Size(690, 128);
			this.txtProductDescription.TabIndex = 542;
			this.txtProductDescription.TabStop = false;
			// 
			// lblProductSearchInstructions
			// 
			this.lblProductSearchInstructions.Location = new System.Drawing.Point(10, 16);
			this.lblProductSearchInstructions.Name = "lblProductSearchInstructions";
			this.lblProductSearchInstructions.Size = new System.Drawing.Size(344, 20);
			this.lblProductSearchInstructions.TabIndex = 538;
			this.lblProductSearchInstructions.Text = "Use the drop down boxes to select the product you are looking for.";
			// 
			// lblPrduct
			// 
			this.lblPrduct.Location = new System.Drawing.Point(10, 87);
			this.lblPrduct.Name = "lblPrduct";
			this.lblPrduct.Size = new System.Drawing.Size(120, 18);
			this.lblPrduct.TabIndex = 535;
			this.lblPrduct.Text = "Product";
			// 
			// cboProduct
			// 
			this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProduct.ItemHeight = 13;
			this.cboProduct.Location = new System.Drawing.Point(95, 86);
			this.cboProduct.Name = "cboProduct";
			this.cboProduct.Size = new System.Drawing.Size(328, 21);
			this.cboProduct.Sorted = true;
			this.cboProduct.TabIndex = 4;
			// 
			// cboProductType
			// 
			this.cboProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProductType.ItemHeight = 13;
			this.cboProductType.Location = new System.Drawing.Point(95, 62);
			this.cboProductType.Name = "cboProductType";
			this.cboProductType.Size = new System.Drawing.Size(328, 21);
			this.cboProductType.Sorted = true;
			this.cboProductType.TabIndex = 3;
			// 
			// lblProductType
			// 
			this.lblProductType.Location = new System.Drawing.Point(10, 63);
			this.lblProductType.Name = "lblProductType";
			this.lblProductType.Size = new System.Drawing.Size(120, 18);
			this.lblProductType.TabIndex = 532;
			this.lblProductType.Text = "Product Type";
			// 
			// lblProductGroup
			// 
			this.lblProductGroup.Location = new System.Drawing.Point(10, 39);
			this.lblProductGroup.Name = "lblProductGroup";
			this.lblProductGroup.Size = new System.Drawing.Size(120, 18);
			this.lblProductGroup.TabIndex = 531;
			this.lblProductGroup.Text = "Product Group";
			// 
			// cboProductGroup
			// 
			this.cboProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProductGroup.ItemHeight = 13;
			this.cboProductGroup.Location = new System.Drawing.Point(95, 38);
			this.cboProductGroup.Name = "cboProductGroup";
			this.cboProductGroup.Size = new System.Drawing.Size(328, 21);
			this.cboProductGroup.Sorted = true;
			this.cboProductGroup.TabIndex = 2;
			// 
			// txtSchemeCode
			// 
			this.txtSchemeCode.Location = new System.Drawing.Point(110, 38);
			this.txtSchemeCode.MaxLength = 4;
			this.txtSchemeCode.Name = "txtSchemeCode";
			this.txtSchemeCode.Size = new System.Drawing.Size(64, 20);
			this.txtSchemeCode.TabIndex = 0;
			// 
			// lblNoProducts
			// 
			this.lblNoProducts.Location = new System.Drawing.Point(458, 80);
			this.lblNoProducts.Name = "lblNoProducts";
			this.lblNoProducts.Size = new System.Drawing.Size(274, 46);
			this.lblNoProducts.TabIndex = 532;
			this.lblNoProducts.Text = "WARNING! No Products";
			// 
			// lblMortgageProductSelection
			// 
			this.lblMortgageProductSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMortgageProductSelection.Location = new System.Drawing.Point(22, 14);
			this.lblMortgageProductSelection.Name = "lblMortgageProductSelection";
			this.lblMortgageProductSelection.Size = new System.Drawing.Size(728, 16);
			this.lblMortgageProductSelection.TabIndex = 611;
			this.lblMortgageProductSelection.Text = "MORTGAGE - PRODUCT SELECTION";
			// 
			// TabProductSelectionUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblNoProducts);
			this.Controls.Add(this.lblMortgageProductSelection);
			this.Controls.Add(this.groupScheme);
			this.Name = "TabProductSelectionUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.groupScheme, 0);
			this.Controls.SetChildIndex(this.lblMortgageProductSelection, 0);
			this.Controls.SetChildIndex(this.lblNoProducts, 0);
			this.groupScheme.ResumeLayout(false);
			this.groupScheme.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
