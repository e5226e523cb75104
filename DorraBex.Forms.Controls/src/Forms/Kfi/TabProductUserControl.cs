/*
 * Builds a product-selection tab page. The groupScheme panel holds three sorted drop-down lists
 * for group, type and product, and the Product details group holds a read-only scrolling
 * description box. A hidden scheme-code box sits on the page itself. Every control is a public
 * field, and nothing in this class fills the lists or reacts to a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Client.Utilities;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    public class TabProductUserControl : SubTabNamelessContainer
    {
        public Panel groupScheme;
        /// <summary>
        /// This box is hidden and skipped by Tab, and takes at most 4 characters.
        /// </summary>
        public TextBox txtSchemeCode;
        /// <summary>
        /// Group, type and product take TabIndex 1, 2 and 3, matching their top-to-bottom order in
        /// groupScheme.
        /// </summary>
        public ComboBox cboProduct;
        public ComboBox cboProductType;
        public Label lblProductType;
        public Label lblProductGroup;
        public ComboBox cboProductGroup;
        /// <summary>
        /// Read-only and borderless, so it shows as plain text; its initial Text stays until
        /// something replaces it.
        /// </summary>
        public TextBox txtProductDescription;
        public Label lblProductIntro;
        public Label lblHeadingPRODUCT;
        public Label lblProduct;
        public GroupBox grpbxProductDetails;

        public TabProductUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group, type and product lists are sorted drop-down lists, so entries show
        /// alphabetically and free text can't be typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpbxProductDetails = new System.Windows.Forms.GroupBox();
            this.txtProductDescription = new System.Windows.Forms.TextBox();
            this.lblProductIntro = new System.Windows.Forms.Label();
            this.groupScheme = new System.Windows.Forms.Panel();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cboProduct = new System.Windows.Forms.ComboBox();
            this.cboProductType = new System.Windows.Forms.ComboBox();
            this.lblProductType = new System.Windows.Forms.Label();
            this.lblProductGroup = new System.Windows.Forms.Label();
            this.cboProductGroup = new System.Windows.Forms.ComboBox();
            this.txtSchemeCode = new System.Windows.Forms.TextBox();
            this.lblHeadingPRODUCT = new System.Windows.Forms.Label();
            this.grpbxProductDetails.SuspendLayout();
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
            // grpbxProductDetails
            // 
            this.grpbxProductDetails.Controls.Add(this.txtProductDescription);
            this.grpbxProductDetails.Location = new System.Drawing.Point(15, 133);
            this.grpbxProductDetails.Name = "grpbxProductDetails";
            this.grpbxProductDetails.Size = new System.Drawing.Size(740, 162);
            this.grpbxProductDetails.TabIndex = 1004;
            this.grpbxProductDetails.TabStop = false;
            this.grpbxProductDetails.Text = "Product details";
            // 
            // txtProductDescription
            // 
            this.txtProductDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtProductDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductDescription.Location = new System.Drawing.Point(9, 20);
            this.txtProductDescription.Multiline = true;
            this.txtProductDescription.Name = "txtProductDescription";
            this.txtProductDescription.ReadOnly = true;
            this.txtProductDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProductDescription.Size = new System.Drawing.Size(725, 133);
            this.txtProductDescription.TabIndex = 539;
            this.txtProductDescription.Text = "8FVL 5 Yr Everyday Fix...\r\n* Bullet 1\r\n* Bullet 2\r\n* Bullet 3\r\n* Bullet 4\r\n* B" +
    "ullet 5\r\n* Bullet 6\r\n* Bullet 7\r\n* Bullet 8\r\n* Bullet 9 yg";
            // 
            // lblProductIntro
            // 
            this.lblProductIntro.AutoSize = true;
            this.lblProductIntro.Location = new System.Drawing.Point(22, 33);
            this.lblProductIntro.Name = "lblProductIntro";
            this.lblProductIntro.Size = new System.Drawing.Size(590, 13);
            this.lblProductIntro.TabIndex = 660;
            this.lblProductIntro.Text = "Please provide details of the required mortgage product.  Use the drop down boxes" +
    " to select the product you are looking for.";
            // 
            // groupScheme
            // 
            this.groupScheme.BackColor = System.Drawing.SystemColors.Window;
            this.groupScheme.Controls.Add(this.lblProduct);
            this.groupScheme.Controls.Add(this.cboProduct);
            this.groupScheme.Controls.Add(this.cboProductType);
            this.groupScheme.Controls.Add(this.lblProductType);
            this.groupScheme.Controls.Add(this.lblProductGroup);
            this.groupScheme.Controls.Add(this.cboProductGroup);
            this.groupScheme.Location = new System.Drawing.Point(15, 46);
            this.groupScheme.Name = "groupScheme";
            this.groupScheme.Size = new System.Drawing.Size(740, 82);
            this.groupScheme.TabIndex = 537;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(7, 60);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 535;
            this.lblProduct.Text = "Product";
            // 
            // cboProduct
            // 
            this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct.ItemHeight = 13;
            this.cboProduct.Location = new System.Drawing.Point(89, 58);
            this.cboProduct.Name = "cboProduct";
            this.cboProduct.Size = new System.Drawing.Size(349, 21);
            this.cboProduct.Sorted = true;
            this.cboProduct.TabIndex = 3;
            // 
            // cboProductType
            // 
            this.cboProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProductType.ItemHeight = 13;
            this.cboProductType.Location = new System.Drawing.Point(89, 34);
            this.cboProductType.Name = "cboProductType";
            this.cboProductType.Size = new System.Drawing.Size(349, 21);
            this.cboProductType.Sorted = true;
            this.cboProductType.TabIndex = 2;
            // 
            // lblProductType
            // 
            this.lblProductType.AutoSize = true;
            this.lblProductType.Location = new System.Drawing.Point(7, 36);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(71, 13);
            this.lblProductType.TabIndex = 532;
            this.lblProductType.Text = "Product Type";
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.Location = new System.Drawing.Point(7, 12);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new System.Drawing.Size(76, 13);
            this.lblProductGroup.TabIndex = 531;
            this.lblProductGroup.Text = "Product Group";
            // 
            // cboProductGroup
            // 
            this.cboProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProductGroup.ItemHeight = 13;
            this.cboProductGroup.Location = new System.Drawing.Point(89, 10);
            this.cboProductGroup.Name = "cboProductGroup";
            this.cboProductGroup.Size = new System.Drawing.Size(349, 21);
            this.cboProductGroup.Sorted = true;
            this.cboProductGroup.TabIndex = 1;
            // 
            // txtSchemeCode
            // 
            this.txtSchemeCode.Location = new System.Drawing.Point(392, 10);
            this.txtSchemeCode.MaxLength = 4;
            this.txtSchemeCode.Name = "txtSchemeCode";
            this.txtSchemeCode.Size = new System.Drawing.Size(26, 20);
            this.txtSchemeCode.TabIndex = 0;
            this.txtSchemeCode.TabStop = false;
            this.txtSchemeCode.Text = "{null}";
            this.txtSchemeCode.Visible = false;
            // 
            // lblHeadingPRODUCT
            // 
            this.lblHeadingPRODUCT.BackColor = System.Drawing.SystemColors.Window;
            this.lblHeadingPRODUCT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPRODUCT.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingPRODUCT.Name = "lblHeadingPRODUCT";
            this.lblHeadingPRODUCT.Size = new System.Drawing.Size(224, 16);
            this.lblHeadingPRODUCT.TabIndex = 532;
            this.lblHeadingPRODUCT.Text = "PRODUCT";
            // 
            // TabProductUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.grpbxProductDetails);
            this.Controls.Add(this.lblProductIntro);
            this.Controls.Add(this.groupScheme);
            this.Controls.Add(this.txtSchemeCode);
            this.Controls.Add(this.lblHeadingPRODUCT);
            this.Name = "TabProductUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblHeadingPRODUCT, 0);
            this.Controls.SetChildIndex(this.txtSchemeCode, 0);
            this.Controls.SetChildIndex(this.groupScheme, 0);
            this.Controls.SetChildIndex(this.lblProductIntro, 0);
            this.Controls.SetChildIndex(this.grpbxProductDetails, 0);
            this.grpbxProductDetails.ResumeLayout(false);
            this.grpbxProductDetails.PerformLayout();
            this.groupScheme.ResumeLayout(false);
            this.groupScheme.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
