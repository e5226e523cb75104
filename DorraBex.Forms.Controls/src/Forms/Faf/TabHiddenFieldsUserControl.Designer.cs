using System.Windows.Forms;
using DorraBex.Utilities;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    public class TabHiddenFieldsUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.TextBox maxEIMUnsecuredLoanAmount;
        public System.Windows.Forms.TextBox maxEIMSecuredLoanAmount;
        public System.Windows.Forms.Label lblkfiLocationOfProperty;
        public System.Windows.Forms.TextBox kfiLocationOfProperty;
        public System.Windows.Forms.TextBox tbUnsecuredAmountAllowed;
        public System.Windows.Forms.TextBox tbSecuredAmountAllowed;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Label label108;
        public System.Windows.Forms.Label label107;
        public System.Windows.Forms.Label label106;
        public System.Windows.Forms.Label label105;
        public System.Windows.Forms.Label label104;
        public System.Windows.Forms.Label label103;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox kfiSubmissionDate;
        public System.Windows.Forms.TextBox kfiSecuredTerm;
        public System.Windows.Forms.TextBox kfiUnsecuredTerm;
        public System.Windows.Forms.TextBox kfiUnsecuredLoanAmount;
        public System.Windows.Forms.TextBox kfiMortgageProduct;
        public System.Windows.Forms.TextBox kfiPurchasePrice;
        public System.Windows.Forms.TextBox kfiIsExternal;
        public System.Windows.Forms.TextBox kfiSecuredLoanAmount;
        public System.Windows.Forms.TextBox kfiRepaymentMethod;

        public TabHiddenFieldsUserControl()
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

        private void InitializeComponent()
        {
            this.maxEIMUnsecuredLoanAmount = new System.Windows.Forms.TextBox();
            this.maxEIMSecuredLoanAmount = new System.Windows.Forms.TextBox();
            this.lblkfiLocationOfProperty = new System.Windows.Forms.Label();
            this.kfiLocationOfProperty = new System.Windows.Forms.TextBox();
            this.tbUnsecuredAmountAllowed = new System.Windows.Forms.TextBox();
            this.tbSecuredAmountAllowed = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label108 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.kfiSubmissionDate = new System.Windows.Forms.TextBox();
            this.kfiSecuredTerm = new System.Windows.Forms.TextBox();
            this.kfiUnsecuredTerm = new System.Windows.Forms.TextBox();
            this.kfiUnsecuredLoanAmount = new System.Windows.Forms.TextBox();
            this.kfiMortgageProduct = new System.Windows.Forms.TextBox();
            this.kfiPurchasePrice = new System.Windows.Forms.TextBox();
            this.kfiIsExternal = new System.Windows.Forms.TextBox();
            this.kfiSecuredLoanAmount = new System.Windows.Forms.TextBox();
            this.kfiRepaymentMethod = new System.Windows.Forms.TextBox();
            // 
            // maxEIMUnsecuredLoanAmount
            // 
            this.maxEIMUnsecuredLoanAmount.Location = new System.Drawing.Point(80, 302);
            this.maxEIMUnsecuredLoanAmount.Name = "maxEIMUnsecuredLoanAmount";
            this.maxEIMUnsecuredLoanAmount.Size = new System.Drawing.Size(158, 20);
            this.maxEIMUnsecuredLoanAmount.TabIndex = 1001;
            this.maxEIMUnsecuredLoanAmount.Text = "maxEIMUnsecuredLoanAmount";
            // 
            // maxEIMSecuredLoanAmount
            // 
            this.maxEIMSecuredLoanAmount.Location = new System.Drawing.Point(80, 278);
            this.maxEIMSecuredLoanAmount.Name = "maxEIMSecuredLoanAmount";
            this.maxEIMSecuredLoanAmount.Size = new System.Drawing.Size(158, 20);
            this.maxEIMSecuredLoanAmount.TabIndex = 1000;
            this.maxEIMSecuredLoanAmount.Text = "maxEIMSecuredLoanAmount";
            // 
            // lblkfiLocationOfProperty
            // 
            this.lblkfiLocationOfProperty.Location = new System.Drawing.Point(364, 288);
            this.lblkfiLocationOfProperty.Name = "lblkfiLocationOfProperty";
            this.lblkfiLocationOfProperty.Size = new System.Drawing.Size(138, 20);
            this.lblkfiLocationOfProperty.TabIndex = 532;
            this.lblkfiLocationOfProperty.Text = "kfiLocationOfProperty";
            this.lblkfiLocationOfProperty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // kfiLocationOfProperty
            // 
            this.kfiLocationOfProperty.Location = new System.Drawing.Point(516, 286);
            this.kfiLocationOfProperty.Name = "kfiLocationOfProperty";
            this.kfiLocationOfProperty.Size = new System.Drawing.Size(104, 20);
            this.kfiLocationOfProperty.TabIndex = 531;
            this.kfiLocationOfProperty.Text = "lblkfiLocationOfProperty";
            // 
            // tbUnsecuredAmountAllowed
            // 
            this.tbUnsecuredAmountAllowed.Location = new System.Drawing.Point(80, 238);
            this.tbUnsecuredAmountAllowed.Name = "tbUnsecuredAmountAllowed";
            this.tbUnsecuredAmountAllowed.Size = new System.Drawing.Size(142, 20);
            this.tbUnsecuredAmountAllowed.TabIndex = 530;
            this.tbUnsecuredAmountAllowed.Text = "tbUnsecuredAmountAllowed";
            // 
            // tbSecuredAmountAllowed
            // 
            this.tbSecuredAmountAllowed.Location = new System.Drawing.Point(86, 210);
            this.tbSecuredAmountAllowed.Name = "tbSecuredAmountAllowed";
            this.tbSecuredAmountAllowed.Size = new System.Drawing.Size(130, 20);
            this.tbSecuredAmountAllowed.TabIndex = 529;
            this.tbSecuredAmountAllowed.Text = "tbSecuredAmountAllowed";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(30, 94);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(294, 68);
            this.textBox1.TabIndex = 528;
            this.textBox1.Text = "These fields are needed for validation - and this is one way to get the data into t" +
    "he validator.  Ideally there would be business rule config that would stipulate " +
    "the fields it needs, but there\'s no time for that";
            // 
            // label108
            // 
            this.label108.Location = new System.Drawing.Point(364, 264);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(138, 20);
            this.label108.TabIndex = 527;
            this.label108.Text = "kfiIsExternal";
            this.label108.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label107
            // 
            this.label107.Location = new System.Drawing.Point(364, 240);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(138, 20);
            this.label107.TabIndex = 526;
            this.label107.Text = "kfiMortgageProduct";
            this.label107.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label106
            // 
            this.label106.Location = new System.Drawing.Point(364, 218);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(138, 20);
            this.label106.TabIndex = 525;
            this.label106.Text = "kfiPurchasePrice";
            this.label106.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label105
            // 
            this.label105.Location = new System.Drawing.Point(364, 194);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(138, 20);
            this.label105.TabIndex = 524;
            this.label105.Text = "kfiSubmissionDate";
            this.label105.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(364, 172);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(138, 20);
            this.label104.TabIndex = 523;
            this.label104.Text = "kfiUnsecuredTerm";
            this.label104.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(364, 148);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(138, 20);
            this.label103.TabIndex = 522;
            this.label103.Text = "kfiUnsecuredLoanAmount";
            this.label103.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(364, 126);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(138, 20);
            this.label26.TabIndex = 521;
            this.label26.Text = "kfiSecuredTerm";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(364, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 20);
            this.label1.TabIndex = 520;
            this.label1.Text = "kfiSecuredTerm";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // kfiSubmissionDate
            // 
            this.kfiSubmissionDate.Location = new System.Drawing.Point(516, 192);
            this.kfiSubmissionDate.Name = "kfiSubmissionDate";
            this.kfiSubmissionDate.Size = new System.Drawing.Size(104, 20);
            this.kfiSubmissionDate.TabIndex = 519;
            this.kfiSubmissionDate.Text = "kfiSubmissionDate";
            // 
            // kfiSecuredTerm
            // 
            this.kfiSecuredTerm.Location = new System.Drawing.Point(516, 100);
            this.kfiSecuredTerm.Name = "kfiSecuredTerm";
            this.kfiSecuredTerm.Size = new System.Drawing.Size(104, 20);
            this.kfiSecuredTerm.TabIndex = 518;
            this.kfiSecuredTerm.Text = "kfiSecuredTerm";
            // 
            // kfiUnsecuredTerm
            // 
            this.kfiUnsecuredTerm.Location = new System.Drawing.Point(516, 170);
            this.kfiUnsecuredTerm.Name = "kfiUnsecuredTerm";
            this.kfiUnsecuredTerm.Size = new System.Drawing.Size(104, 20);
            this.kfiUnsecuredTerm.TabIndex = 517;
            this.kfiUnsecuredTerm.Text = "kfiUnsecuredTerm";
            // 
            // kfiUnsecuredLoanAmount
            // 
            this.kfiUnsecuredLoanAmount.Location = new System.Drawing.Point(516, 146);
            this.kfiUnsecuredLoanAmount.Name = "kfiUnsecuredLoanAmount";
            this.kfiUnsecuredLoanAmount.Size = new System.Drawing.Size(104, 20);
            this.kfiUnsecuredLoanAmount.TabIndex = 516;
            this.kfiUnsecuredLoanAmount.Text = "kfiUnsecuredLoanAmount";
            // 
            // kfiMortgageProduct
            // 
            this.kfiMortgageProduct.Location = new System.Drawing.Point(516, 238);
            this.kfiMortgageProduct.Name = "kfiMortgageProduct";
            this.kfiMortgageProduct.Size = new System.Drawing.Size(104, 20);
            this.kfiMortgageProduct.TabIndex = 515;
            this.kfiMortgageProduct.Text = "kfiMortgageProduct";
            // 
            // kfiPurchasePrice
            // 
            this.kfiPurchasePrice.Location = new System.Drawing.Point(516, 216);
            this.kfiPurchasePrice.Name = "kfiPurchasePrice";
            this.kfiPurchasePrice.Size = new System.Drawing.Size(104, 20);
            this.kfiPurchasePrice.TabIndex = 514;
            this.kfiPurchasePrice.Text = "kfiPurchasePrice";
            // 
            // kfiIsExternal
            // 
            this.kfiIsExternal.Location = new System.Drawing.Point(516, 262);
            this.kfiIsExternal.Name = "kfiIsExternal";
            this.kfiIsExternal.Size = new System.Drawing.Size(104, 20);
            this.kfiIsExternal.TabIndex = 513;
            this.kfiIsExternal.Text = "kfiIsExternal";
            // 
            // kfiSecuredLoanAmount
            // 
            this.kfiSecuredLoanAmount.Location = new System.Drawing.Point(516, 124);
            this.kfiSecuredLoanAmount.Name = "kfiSecuredLoanAmount";
            this.kfiSecuredLoanAmount.Size = new System.Drawing.Size(104, 20);
            this.kfiSecuredLoanAmount.TabIndex = 512;
            this.kfiSecuredLoanAmount.Text = "kfiSecuredTerm";
            // 
            // kfiRepaymentMethod
            // 
            this.kfiRepaymentMethod.Location = new System.Drawing.Point(516, 80);
            this.kfiRepaymentMethod.Name = "kfiRepaymentMethod";
            this.kfiRepaymentMethod.Size = new System.Drawing.Size(104, 20);
            this.kfiRepaymentMethod.TabIndex = 512;
            this.kfiRepaymentMethod.Text = "kfiRepaymentMethod";
            // 
            // TabHiddenFieldsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.maxEIMUnsecuredLoanAmount);
            this.Controls.Add(this.maxEIMSecuredLoanAmount);
            this.Controls.Add(this.lblkfiLocationOfProperty);
            this.Controls.Add(this.kfiLocationOfProperty);
            this.Controls.Add(this.tbUnsecuredAmountAllowed);
            this.Controls.Add(this.tbSecuredAmountAllowed);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label108);
            this.Controls.Add(this.label107);
            this.Controls.Add(this.label106);
            this.Controls.Add(this.label105);
            this.Controls.Add(this.label104);
            this.Controls.Add(this.label103);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.kfiSubmissionDate);
            this.Controls.Add(this.kfiSecuredTerm);
            this.Controls.Add(this.kfiUnsecuredTerm);
            this.Controls.Add(this.kfiUnsecuredLoanAmount);
            this.Controls.Add(this.kfiMortgageProduct);
            this.Controls.Add(this.kfiPurchasePrice);
            this.Controls.Add(this.kfiIsExternal);
            this.Controls.Add(this.kfiSecuredLoanAmount);
            this.Controls.Add(this.kfiRepaymentMethod);
            this.Name = "TabHiddenFieldsUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.maxEIMUnsecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.maxEIMSecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.lblkfiLocationOfProperty, 0);
            this.Controls.SetChildIndex(this.kfiLocationOfProperty, 0);
            this.Controls.SetChildIndex(this.tbUnsecuredAmountAllowed, 0);
            this.Controls.SetChildIndex(this.tbSecuredAmountAllowed, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.label108, 0);
            this.Controls.SetChildIndex(this.label107, 0);
            this.Controls.SetChildIndex(this.label106, 0);
            this.Controls.SetChildIndex(this.label105, 0);
            this.Controls.SetChildIndex(this.label104, 0);
            this.Controls.SetChildIndex(this.label103, 0);
            this.Controls.SetChildIndex(this.label26, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.kfiSubmissionDate, 0);
            this.Controls.SetChildIndex(this.kfiSecuredTerm, 0);
            this.Controls.SetChildIndex(this.kfiUnsecuredTerm, 0);
            this.Controls.SetChildIndex(this.kfiUnsecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.kfiMortgageProduct, 0);
            this.Controls.SetChildIndex(this.kfiPurchasePrice, 0);
            this.Controls.SetChildIndex(this.kfiIsExternal, 0);
            this.Controls.SetChildIndex(this.kfiSecuredLoanAmount, 0);
            this.Controls.SetChildIndex(this.kfiRepaymentMethod, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
