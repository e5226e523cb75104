namespace DorraBex.Forms.Controls.Forms.Kfi
{
    public class TabBorrowingNonHERM_1UserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label lblFirstTimeBuyer;
        public System.Windows.Forms.ComboBox cboValuationType;
        public System.Windows.Forms.Label lblValuationType;
        public System.Windows.Forms.Label lblPropertyCountry;
        public System.Windows.Forms.ComboBox cboCountryOfProperty;
        public DorraBex.Offline.Forms.Shared.YesNo ynFirstTimeBuyer;
        public System.Windows.Forms.Label lblBurrowingMessage;
        public System.Windows.Forms.Label lblHeadingBORROWINGDETAILSI;
        public System.Windows.Forms.Label lblFeeFreeValuation;
        public System.Windows.Forms.Label lblPurchasePercentage;
        public System.Windows.Forms.Label lblPercentage;
        public System.Windows.Forms.TextBox txtPurchasePricePortion;
        public System.Windows.Forms.TextBox txtPurchasePercentage;
        public System.Windows.Forms.Label lblPurchasePricePortion;
        public System.Windows.Forms.TextBox txtPurchasePrice;
        public System.Windows.Forms.Label lblPurchasePrice;

        #region constructor
        public TabBorrowingNonHERM_1UserControl()
        {
            //****************************************************************************************************************
            // IMPORTANT:	The InitializeComponent() method and the code surrounding it may need to be updated if a new
            //				control is added.  The InitializeComponent() method will be updated if a control is added in
            //				Visual Studio under Factory(Client).  There are other parts of the code surrounding this that
            //				will not be updated and these must be updated to reflect the chages to InitializeComponent().
            //				This method must also be updated if an Offline XML Manager control is not added by the Visual
            //				Studio designer.  This can happen if the control is placed under a label such as LabelTextBox.
            //				
            //				if you are using this control to generate your form, you do not have to do this.
            //*****************************************************************************************************************
            InitializeComponent();
        }

        #endregion

        protected override void OnLoadInitialisation()
        {

        }

        #region Dispose(bool disposing)

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose(bool disposing)

        #region InitializeComponent

        private void InitializeComponent()
        {
            lblFeeFreeValuation = new System.Windows.Forms.Label();
            lblBurrowingMessage = new System.Windows.Forms.Label();
            ynFirstTimeBuyer = new DorraBex.Offline.Forms.Shared.YesNo();
            lblFirstTimeBuyer = new System.Windows.Forms.Label();
            cboValuationType = new System.Windows.Forms.ComboBox();
            lblValuationType = new System.Windows.Forms.Label();
            lblPropertyCountry = new System.Windows.Forms.Label();
            lblHeadingBORROWINGDETAILSI = new System.Windows.Forms.Label();
            cboCountryOfProperty = new System.Windows.Forms.ComboBox();
            lblPercentage = new System.Windows.Forms.Label();
            txtPurchasePricePortion = new System.Windows.Forms.TextBox();
            txtPurchasePercentage = new System.Windows.Forms.TextBox();
            lblPurchasePricePortion = new System.Windows.Forms.Label();
            lblPurchasePercentage = new System.Windows.Forms.Label();
            txtPurchasePrice = new System.Windows.Forms.TextBox();
            lblPurchasePrice = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblHeading
            // 
            lblHeading.Text = "";
            // 
            // lblSubHeading
            // 
            lblSubHeading.Text = "";
            // 
            // lblFeeFreeValuation
            // 
            lblFeeFreeValuation.AutoSize = true;
            lblFeeFreeValuation.Location = new System.Drawing.Point(201, 276);
            lblFeeFreeValuation.Name = "lblFeeFreeValuation";
            lblFeeFreeValuation.Size = new System.Drawing.Size(455, 13);
            lblFeeFreeValuation.TabIndex = 631;
            lblFeeFreeValuation.Text = "A \'Mortgage Valuation Report\' is the only valuation that can be selected for a Fee Free product.";
            // 
            // lblBurrowingMessage
            // 
            lblBurrowingMessage.BackColor = System.Drawing.SystemColors.Window;
            lblBurrowingMessage.Location = new System.Drawing.Point(22, 36);
            lblBurrowingMessage.Name = "lblBurrowingMessage";
            lblBurrowingMessage.Size = new System.Drawing.Size(408, 24);
            lblBurrowingMessage.TabIndex = 630;
            lblBurrowingMessage.Text = "Please provide the following details to help choose a suitable mortgage product.";
            // 
            // ynFirstTimeBuyer
            // 
            ynFirstTimeBuyer.BackColor = System.Drawing.SystemColors.Window;
            ynFirstTimeBuyer.ControlText = "";
            ynFirstTimeBuyer.Location = new System.Drawing.Point(204, 222);
            ynFirstTimeBuyer.Name = "ynFirstTimeBuyer";
            ynFirstTimeBuyer.NoChecked = false;
            ynFirstTimeBuyer.Size = new System.Drawing.Size(100, 22);
            ynFirstTimeBuyer.TabIndex = 6;
            ynFirstTimeBuyer.YesChecked = false;
            // 
            // lblFirstTimeBuyer
            // 
            lblFirstTimeBuyer.BackColor = System.Drawing.SystemColors.Window;
            lblFirstTimeBuyer.Location = new System.Drawing.Point(22, 220);
            lblFirstTimeBuyer.Name = "lblFirstTimeBuyer";
            lblFirstTimeBuyer.Size = new System.Drawing.Size(170, 26);
            lblFirstTimeBuyer.TabIndex = 613;
            lblFirstTimeBuyer.Text = "Are any applicants first time buyers?";
            // 
            // cboValuationType
            // 
            cboValuationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboValuationType.ItemHeight = 13;
            cboValuationType.Location = new System.Drawing.Point(202, 252);
            cboValuationType.Name = "cboValuationType";
            cboValuationType.Size = new System.Drawing.Size(332, 21);
            cboValuationType.TabIndex = 5;
            // 
            // lblValuationType
            // 
            lblValuationType.BackColor = System.Drawing.SystemColors.Window;
            lblValuationType.Location = new System.Drawing.Point(22, 254);
            lblValuationType.Name = "lblValuationType";
            lblValuationType.Size = new System.Drawing.Size(120, 18);
            lblValuationType.TabIndex = 610;
            lblValuationType.Text = "Valuation Type";
            // 
            // lblPropertyCountry
            // 
            lblPropertyCountry.BackColor = System.Drawing.SystemColors.Window;
            lblPropertyCountry.Location = new System.Drawing.Point(22, 78);
            lblPropertyCountry.Name = "lblPropertyCountry";
            lblPropertyCountry.Size = new System.Drawing.Size(169, 30);
            lblPropertyCountry.TabIndex = 606;
            lblPropertyCountry.Text = "Which country is the property to be purchased/re-mortgaged in?";
            // 
            // lblHeadingBORROWINGDETAILSI
            // 
            lblHeadingBORROWINGDETAILSI.AutoSize = true;
            lblHeadingBORROWINGDETAILSI.BackColor = System.Drawing.SystemColors.Window;
            lblHeadingBORROWINGDETAILSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHeadingBORROWINGDETAILSI.Location = new System.Drawing.Point(22, 14);
            lblHeadingBORROWINGDETAILSI.Name = "lblHeadingBORROWINGDETAILSI";
            lblHeadingBORROWINGDETAILSI.Size = new System.Drawing.Size(141, 13);
            lblHeadingBORROWINGDETAILSI.TabIndex = 0;
            lblHeadingBORROWINGDETAILSI.Text = "BORROWING DETAILS";
            // 
            // cboCountryOfProperty
            // 
            cboCountryOfProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCountryOfProperty.ItemHeight = 13;
            cboCountryOfProperty.Location = new System.Drawing.Point(202, 82);
            cboCountryOfProperty.Name = "cboCountryOfProperty";
            cboCountryOfProperty.Size = new System.Drawing.Size(196, 21);
            cboCountryOfProperty.TabIndex = 1;
            // 
            // lblPercentage
            // 
            lblPercentage.Location = new System.Drawing.Point(288, 135);
            lblPercentage.Name = "lblPercentage";
            lblPercentage.Size = new System.Drawing.Size(44, 26);
            lblPercentage.TabIndex = 650;
            lblPercentage.Text = "%";
            lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPurchasePricePortion
            // 
            txtPurchasePricePortion.Location = new System.Drawing.Point(202, 161);
            txtPurchasePricePortion.Name = "txtPurchasePricePortion";
            txtPurchasePricePortion.ReadOnly = true;
            txtPurchasePricePortion.Size = new System.Drawing.Size(130, 20);
            txtPurchasePricePortion.TabIndex = 649;
            txtPurchasePricePortion.TabStop = false;
            // 
            // txtPurchasePercentage
            // 
            txtPurchasePercentage.Location = new System.Drawing.Point(202, 135);
            txtPurchasePercentage.Name = "txtPurchasePercentage";
            txtPurchasePercentage.Size = new System.Drawing.Size(70, 20);
            txtPurchasePercentage.TabIndex = 648;
            
            // 
            // lblPurchasePricePortion
            // 
            lblPurchasePricePortion.Location = new System.Drawing.Point(22, 158);
            lblPurchasePricePortion.Name = "lblPurchasePricePortion";
            lblPurchasePricePortion.Size = new System.Drawing.Size(166, 26);
            lblPurchasePricePortion.TabIndex = 647;
            lblPurchasePricePortion.Text = "Purchase price";
            lblPurchasePricePortion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurchasePercentage
            // 
            lblPurchasePercentage.Location = new System.Drawing.Point(22, 131);
            lblPurchasePercentage.Name = "lblPurchasePercentage";
            lblPurchasePercentage.Size = new System.Drawing.Size(166, 26);
            lblPurchasePercentage.TabIndex = 646;
            lblPurchasePercentage.Text = "% of the property the applicant(s) is purchasing";
            lblPurchasePercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPurchasePrice
            // 
            txtPurchasePrice.Location = new System.Drawing.Point(202, 109);
            txtPurchasePrice.Name = "txtPurchasePrice";
            txtPurchasePrice.Size = new System.Drawing.Size(96, 20);
            txtPurchasePrice.TabIndex = 644;
            
            // 
            // lblPurchasePrice
            // 
            lblPurchasePrice.BackColor = System.Drawing.Color.Transparent;
            lblPurchasePrice.Location = new System.Drawing.Point(22, 103);
            lblPurchasePrice.Name = "lblPurchasePrice";
            lblPurchasePrice.Size = new System.Drawing.Size(169, 30);
            lblPurchasePrice.TabIndex = 645;
            lblPurchasePrice.Text = "Purchase price or estimated value";
            lblPurchasePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabBorrowingNonHERM_1UserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(lblPurchasePercentage);
            Controls.Add(lblPercentage);
            Controls.Add(txtPurchasePricePortion);
            Controls.Add(txtPurchasePercentage);
            Controls.Add(lblPurchasePricePortion);
            Controls.Add(txtPurchasePrice);
            Controls.Add(lblPurchasePrice);
            Controls.Add(lblFeeFreeValuation);
            Controls.Add(lblBurrowingMessage);
            Controls.Add(ynFirstTimeBuyer);
            Controls.Add(lblFirstTimeBuyer);
            Controls.Add(cboValuationType);
            Controls.Add(lblValuationType);
            Controls.Add(lblPropertyCountry);
            Controls.Add(lblHeadingBORROWINGDETAILSI);
            Controls.Add(cboCountryOfProperty);
            Name = "TabBorrowingNonHERM_1UserControl";
            Size = new System.Drawing.Size(775, 300);
            SubTitle = "";
            Title = "";
            Controls.SetChildIndex(this.lblHeading, 0);
            Controls.SetChildIndex(this.lblSubHeading, 0);
            Controls.SetChildIndex(cboCountryOfProperty, 0);
            Controls.SetChildIndex(lblHeadingBORROWINGDETAILSI, 0);
            Controls.SetChildIndex(lblPropertyCountry, 0);
            Controls.SetChildIndex(lblValuationType, 0);
            Controls.SetChildIndex(cboValuationType, 0);
            Controls.SetChildIndex(lblFirstTimeBuyer, 0);
            Controls.SetChildIndex(ynFirstTimeBuyer, 0);
            Controls.SetChildIndex(lblBurrowingMessage, 0);
            Controls.SetChildIndex(lblFeeFreeValuation, 0);
            Controls.SetChildIndex(lblPurchasePrice, 0);
            Controls.SetChildIndex(txtPurchasePrice, 0);
            Controls.SetChildIndex(lblPurchasePricePortion, 0);
            Controls.SetChildIndex(txtPurchasePercentage, 0);
            Controls.SetChildIndex(txtPurchasePricePortion, 0);
            Controls.SetChildIndex(lblPercentage, 0);
            Controls.SetChildIndex(lblPurchasePercentage, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion InitializeComponent
    }


}
