/*
 * Shows, for one property, how far a remortgage's total loan exceeds the existing mortgage
 * balance, and lets the user split that extra amount across purposes picked from a filtered list.
 * Initialise must run after construction: it stores the shared model and helpers, loads the
 * purpose list from reference data, subscribes to XML manager and selector events, and then
 * computes visibility. Visibility lives in Scope flags on the property model. UpdateControlScopes
 * writes these flags, and UpdateUserInterface reads them to show or hide the control and refresh
 * its totals. The purpose filter hides purposes already used by other items of the same property,
 * but keeps the purpose of the item currently selected.
 */
namespace DorraBex.Forms.Controls.Mortgage
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using DorraBex.Client.Utilities;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Forms.Shared.Model;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.Storage.FormIllustration;
    using DorraBex.Offline.XmlManager;

    /// <summary>
    /// Additional borrowing control for the 'Property and borrowing details' category.
    /// </summary>
    public class AdditionalBorrowing : UserControl, INamelessContainer
    {
        /// <summary>
        /// Private validation co-ordinator.
        /// </summary>
        private validationCoordinator _validationCoordinator;

        /// <summary>
        /// Property manager.
        /// </summary>
        private xmlDataManager _propertyManager;

        /// <summary>
        /// Additional borrowing manager.
        /// </summary>
        private xmlDataManager _additionalBorrowingManager;

        /// <summary>
        /// Additional borrowing purpose manager.
        /// </summary>
        private xmlDataManager _additionalBorrowingPurposeManager;

        /// <summary>
        /// Error binder has the responsibility for the 'red asterisk' error display.
        /// </summary>
        private ErrorBinder _errorBinder;

        /// <summary>
        /// List of properties for which additional borrowing must be displayed.
        /// </summary>
        private IPropertyList<IProperty> _properties;

        /// <summary>
        /// Generic illustration information.
        /// </summary>
        private IFormIllustration _formIllustration;

        /// <summary>
        /// All available borrowing purposes.
        /// Does not consider the possibility of duplicates.
        /// </summary>
        private List<string> _allAvailablePurposes;

        /// <summary>
        /// Generated controls member.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Generated header label.
        /// </summary>
        private System.Windows.Forms.Label lblHeader;

        /// <summary>
        /// Generated additional amount label.
        /// </summary>
        private System.Windows.Forms.Label lblAdditionalAmount;

        /// <summary>
        /// Generated amount explained label.
        /// </summary>
        private System.Windows.Forms.Label lblExplainedAmount;

        /// <summary>
        /// Generated textbox for the additional borrowing amount.
        /// </summary>
        private System.Windows.Forms.TextBox txtAdditionalAmount;

        /// <summary>
        /// Generated textbox for total borrowing explained amount.
        /// </summary>
        private System.Windows.Forms.TextBox txtExplainedAmount;

        /// <summary>
        /// Generated one-of-x items to scroll addition purposes.
        /// </summary>
        private DorraBex.Offline.Forms.Shared.OneOfXItems additionalBorrowingSelector;

        /// <summary>
        /// Generated group box for additional purposes.
        /// </summary>
        private System.Windows.Forms.GroupBox grpAdditionalBorrowing;

        /// <summary>
        /// Generated additional portion amount label.
        /// </summary>
        private System.Windows.Forms.Label lblAdditionalPortionAmount;

        /// <summary>
        /// Generated purpose label.
        /// </summary>
        private System.Windows.Forms.Label lblPurposeOfBorrowing;

        /// <summary>
        /// Generated amount input textbox.
        /// </summary>
        private System.Windows.Forms.TextBox txtAdditionalPortionAmount;

        /// <summary>
        /// Generated purpose input combobox.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPurposeOfBorrowing;

        /// <summary>
        /// Generated control.
        /// </summary>
        public AdditionalBorrowing()
        {
            // Only the child controls are built here; every model field stays null until
            // Initialise is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initialise the additional borrowing control.
        /// </summary>
        /// <param name="formIllustration">Generic illustration information.</param>
        /// <param name="properties">List of properties.</param>
        /// <param name="errorBinder">Error binder responsible for displaying any errors.</param>
        /// <param name="validationCoordinator">Private validation co-ordinator.</param>
        public void Initialise(IFormIllustration formIllustration, IPropertyList<IProperty> properties, ErrorBinder errorBinder, validationCoordinator validationCoordinator)
        {
            // These fields are stored before anything else, because the xpath, the manager
            // subscriptions and PropertyIndex below all read them.
            this._formIllustration = formIllustration;
            this._properties = properties;
            this._errorBinder = errorBinder;
            this._validationCoordinator = validationCoordinator;

            ReferenceDataManager referenceDataManager = ReferenceDataManager.GetReferenceDataManager();

            // Upper limit on how many purpose items the selector may offer.
            int maxItems = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.MAX_ADDITIONAL_BORROWING_PURPOSES);
            // Selects the ixvelor_id attribute of each purpose whose illustration_type is '*' (any
            // type) or equals the integer value of the current illustration type.
            string xpath = string.Format("lists/additional_borrowing_purpose/value[@illustration_type = '*' or @illustration_type = '{0}']/@ixvelor_id", ((int)this._formIllustration.IllustrationType).ToString());
            // Keeps only the attribute text and drops empty values, so purposes without an id
            // never reach the filter.
            this._allAvailablePurposes = referenceDataManager.GetDataList(xpath)
                .Cast<System.Xml.XmlAttribute>()
                .Select(o => o.Value)
                .Where(value => !string.IsNullOrEmpty(value))
                .ToList();
            // The selector runs from 1 up to the smaller of the available purpose count and the
            // limit; for example, 8 purposes and a limit of 5 gives 5 items.
            this.additionalBorrowingSelector.SetItems("Purpose", 1, Math.Min(this._allAvailablePurposes.Count, maxItems));

            // Must come before the updates below, because they read the managers that are assigned
            // during this call.
            ConfigureManagerSubscriptions(xmlManagerDictionary.getXmlManagerDictionary());

            // Every property gets its scope flags, not just the displayed one, so each property's
            // model is consistent before any user interface work.
            UpdateControlScopesAllContexts();
            UpdateCurrentContext();
            // Called explicitly because UpdateUserInterface returns early when the control is
            // hidden; without this call the purpose list would not be filtered at start-up.
            UpdateBorrowingFilter();
        }

        /// <summary>
        /// Validate the purpose selector ready for creating a new input.
        /// </summary>
        private void ValidateOnNewItem()
        {
            // Hands the purpose combo's field node in the current additional borrowing context to
            // the coordinator, so the purpose of the newly added item is validated.
            this._validationCoordinator.formDataChange(_additionalBorrowingManager.getNode(".").SelectSingleNode("field[@name='cmbPurposeOfBorrowing']"));
        }

        /// <summary>
        /// Configure XML manager change listeners
        /// </summary>
        /// <param name="mgrDictionary">Manager dictionary.</param>
        public void ConfigureManagerSubscriptions(xmlManagerDictionary mgrDictionary)
        {
            this._propertyManager = mgrDictionary.getXmlManager("property");
            this._additionalBorrowingManager = mgrDictionary.getXmlManager("additional_borrowing");
            // Moving to another purpose item changes which purpose counts as current, so the
            // filter is rebuilt before the switch.
            this._additionalBorrowingManager.contextChanging += (System.Xml.XmlNode nodeData) => this.UpdateBorrowingFilter();
            this._additionalBorrowingPurposeManager = mgrDictionary.getXmlManager("additional_borrowing_purpose");

            // A buy-to-let full application takes its loan values from the buy-to-let manager;
            // every other form takes them from the standard one. Both paths rerun
            // UpdateCurrentContext because the loan values feed the scope rule.
            if (this._formIllustration.FormType == DorraBex.DataModel.Enums.FormType.Faf
                && this._formIllustration.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet)
            {
                mgrDictionary.getXmlManager("new_loan_or_remortgage_btl").FieldValidated += (System.Xml.XmlNode data) => this.UpdateCurrentContext();
            }
            else
            {
                mgrDictionary.getXmlManager("new_loan_or_remortgage").FieldValidated += (System.Xml.XmlNode data) => this.UpdateCurrentContext();
            }

            // Changes to the outstanding mortgage or the secured loan can move the loan against
            // the balance, so the displayed property's scope is recomputed.
            mgrDictionary.getFieldManager("outstanding_mortgage").SubscribeFieldValidated(strValue => this.UpdateCurrentContext());
            mgrDictionary.getFieldManager("secured_loan").SubscribeFieldValidated(strValue => this.UpdateCurrentContext());
            // A portion amount changes only the explained total, not the scope, so the scope step
            // is skipped here.
            mgrDictionary.getFieldManager("additional_borrowing_portion").SubscribeFieldValidated(strValue => this.UpdateUserInterface());

            // Deleting an item refreshes the explained total and frees its purpose for reuse in
            // the filter.
            this.additionalBorrowingSelector.AddNewItem += (int item) => this.ValidateOnNewItem();
            this.additionalBorrowingSelector.DeleteItem += (int item) => this.UpdateUserInterface();
        }

        /// <summary>
        /// Update the filter applied to available purposes.
        /// </summary>
        private void UpdateBorrowingFilter()
        {
            // This query is lazy and is evaluated again for each available purpose inside the
            // query below.
            IEnumerable<string> usedPurposes = this._properties[this.PropertyIndex].MortgageDetails.AdditionalBorrowing.Purposes.Select(p => p.Purpose);
            // Looks up the purpose of the item at the additional borrowing manager's selected
            // index, so that the item can keep its own choice.
            string currentlySelectedPurpose = this._properties[this.PropertyIndex].MortgageDetails.AdditionalBorrowing.Purposes[this._additionalBorrowingManager.selectedIndex].Purpose;

            // Example: available A, B and C, used A and B, current item A gives A and C. The
            // aggregate below turns this into "#A#C#", and an empty result becomes "#".
            IEnumerable<string> filteredList = from availablePurpose in this._allAvailablePurposes
                                               where !usedPurposes.Contains(availablePurpose) || availablePurpose == currentlySelectedPurpose
                                               select availablePurpose;

            ((xmlFilteredListManager)this._additionalBorrowingPurposeManager).setFilterContext(new List<string> {
                "filter",           filteredList.Aggregate("", (i, j) => i + "#" + j) + "#",
                "illustrationType", ((int)this._formIllustration.IllustrationType).ToString()
            }.ToArray());
            ((xmlFilteredListManager)this._additionalBorrowingPurposeManager).showData();
        }

        /// <summary>
        /// Gets the property index.
        /// </summary>
        private int PropertyIndex
        {
            get
            {
                // A residential full application always uses the first property, whatever the property
                // manager has selected.
                if (this._formIllustration.FormType == DorraBex.DataModel.Enums.FormType.Faf
                    && this._formIllustration.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential)
                {
                    return 0;
                }

                // Other forms follow whichever property the property manager has selected.
                return this._propertyManager.selectedIndex;
            }
        }

        /// <summary>
        /// Update the current context.
        /// </summary>
        private void UpdateCurrentContext()
        {
            // The scope must be recomputed first, because UpdateUserInterface decides visibility
            // from the flags set here.
            this.UpdateControlScopes(this.PropertyIndex);
            this.UpdateUserInterface();
        }

        /// <summary>
        /// Update the additional amount borrowed in the user interface.
        /// </summary>
        private void UpdateAdditionalBorrowingAmount()
        {
            var index = this.PropertyIndex;
            int? existingMortgageBalance = this._properties[index].MortgageDetails.ExistingMortgageBalance;
            int? mortgageOrLoan = this._properties[index].MortgageDetails.TotalLoan;
            // Example: a total loan of 200000 against a balance of 150000 shows "50000". If either
            // value is missing, the box shows "0". The invariant culture keeps group separators
            // out of the text.
            this.txtAdditionalAmount.Text = (existingMortgageBalance.HasValue && mortgageOrLoan.HasValue) ? ((mortgageOrLoan - existingMortgageBalance).Value.ToString(CultureInfo.InvariantCulture)) : "0";
        }

        /// <summary>
        /// Update the amount explianed in the user interface.
        /// </summary>
        private void UpdateExplainedBorrowing()
        {
            // Adds up the Amount of every purpose item; an empty list gives 0.
            this.txtExplainedAmount.Text = this._properties[this.PropertyIndex].MortgageDetails.AdditionalBorrowing.Purposes.Sum(p => p.Amount).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Update control scopes for all contexts.
        /// </summary>
        public void UpdateControlScopesAllContexts()
        {
            // Walks every property by index, so properties that are not on screen also get correct
            // scope flags.
            for (int index = 0; index < this._properties.Count; index++)
            {
                this.UpdateControlScopes(index);
            }
        }

        /// <summary>
        /// Update control scopes for the context.
        /// </summary>
        /// <param name="index">Context index.</param>
        private void UpdateControlScopes(int index)
        {
            int? existingMortgageBalance = this._properties[index].MortgageDetails.ExistingMortgageBalance;
            int? mortgageOrLoan = this._properties[index].MortgageDetails.TotalLoan;
            MortgageType? mortgageType = this._properties[index].MortgageDetails.TypeOfMortgage;
            // Shown only for a remortgage with all three values present and the loan strictly
            // above the balance; 150000 against 150000 stays hidden.
            bool visibility = mortgageOrLoan.HasValue && existingMortgageBalance.HasValue && mortgageType.HasValue && mortgageType == MortgageType.Remortgage && mortgageOrLoan.Value > existingMortgageBalance.Value;
            this._properties[index].MortgageDetails.AdditionalBorrowing.Scope.Amount = visibility;
            this._properties[index].MortgageDetails.AdditionalBorrowing.Scope.ExplainedAmount = visibility;
            this._properties[index].MortgageDetails.AdditionalBorrowing.Scope.Purposes = visibility;

            // Each purpose item takes the same flag, so the purpose inputs are hidden or shown
            // together with the totals.
            foreach (AdditionalBorrowingPurpose purpose in this._properties[index].MortgageDetails.AdditionalBorrowing.Purposes)
            {
                purpose.Scope.Amount = visibility;
                purpose.Scope.Purpose = visibility;
            }
        }

        /// <summary>
        /// Update the user interface.
        /// </summary>
        private void UpdateUserInterface()
        {
            // Scope.Amount alone stands in for all the flags, since UpdateControlScopes always
            // sets them to the same value.
            bool visibility = this._properties[this.PropertyIndex].MortgageDetails.AdditionalBorrowing.Scope.Amount;
            this.Visible = visibility;

            // A hidden control skips the text refresh, the filter rebuild and the error binding.
            if (!visibility)
            {
                return;
            }

            // Totals, then the filter, are refreshed from the current model before the error
            // display is bound to the inputs.
            this.UpdateAdditionalBorrowingAmount();
            this.UpdateExplainedBorrowing();
            this.UpdateBorrowingFilter();

            // Binds the red asterisk error display to each of the four inputs once their values
            // are current.
            this._errorBinder.Bind(this.txtAdditionalAmount);
            this._errorBinder.Bind(this.txtExplainedAmount);
            this._errorBinder.Bind(this.cmbPurposeOfBorrowing);
            this._errorBinder.Bind(this.txtAdditionalPortionAmount);
        }

        /// <summary>
        /// Widen the drop-down list to fit the longest purpose when dropping down.
        /// </summary>
        /// <param name="sender">Event sender, should be combo box.</param>
        /// <param name="e">Empty event data.</param>
        private void cmbPurposeOfBorrowing_DropDown(object sender, EventArgs e)
        {
            var senderComboBox = (ComboBox)sender;
            int widthPurposeList = senderComboBox.Width;
            Graphics graphics = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            // Scroll bar width is added only when the items exceed MaxDropDownItems, because a
            // scroll bar then appears and takes width from the text.
            int verticalScrollBarWidth = senderComboBox.Items.Count > senderComboBox.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

            // Each item is measured by its DisplayText in the combo's own font.
            foreach (displayData item in ((ComboBox)sender).Items)
            {
                // Find which item is the widest.
                int sizeCurrentItem = (int)graphics.MeasureString(item.DisplayText, font).Width + verticalScrollBarWidth;
                // The drop-down never becomes narrower than the combo itself. Example: a 130-wide
                // combo whose widest text measures 180, with a 17-wide scroll bar, gets 197.
                if (widthPurposeList < sizeCurrentItem)
                {
                    widthPurposeList = sizeCurrentItem;
                }
            }

            senderComboBox.DropDownWidth = widthPurposeList;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblAdditionalAmount = new System.Windows.Forms.Label();
            this.lblExplainedAmount = new System.Windows.Forms.Label();
            this.txtAdditionalAmount = new System.Windows.Forms.TextBox();
            this.txtExplainedAmount = new System.Windows.Forms.TextBox();
            this.additionalBorrowingSelector = new DorraBex.Offline.Forms.Shared.OneOfXItems();
            this.grpAdditionalBorrowing = new System.Windows.Forms.GroupBox();
            this.lblAdditionalPortionAmount = new System.Windows.Forms.Label();
            this.lblPurposeOfBorrowing = new System.Windows.Forms.Label();
            this.txtAdditionalPortionAmount = new System.Windows.Forms.TextBox();
            this.cmbPurposeOfBorrowing = new System.Windows.Forms.ComboBox();
            this.grpAdditionalBorrowing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(6, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(164, 13);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "ADDITIONAL BORROWING";
            // 
            // lblAdditionalAmount
            // 
            this.lblAdditionalAmount.AutoSize = true;
            this.lblAdditionalAmount.Location = new System.Drawing.Point(6, 23);
            this.lblAdditionalAmount.Name = "lblAdditionalAmount";
            this.lblAdditionalAmount.Size = new System.Drawing.Size(102, 13);
            this.lblAdditionalAmount.TabIndex = 1;
            this.lblAdditionalAmount.Text = "Additional borrowing";
            // 
            // lblExplainedAmount
            // 
            this.lblExplainedAmount.AutoSize = true;
            this.lblExplainedAmount.Location = new System.Drawing.Point(6, 51);
            this.lblExplainedAmount.Name = "lblExplainedAmount";
            this.lblExplainedAmount.Size = new System.Drawing.Size(82, 13);
            this.lblExplainedAmount.TabIndex = 2;
            this.lblExplainedAmount.Text = "Amount entered";
            // 
            // txtAdditionalAmount
            // 
            this.txtAdditionalAmount.Location = new System.Drawing.Point(178, 20);
            this.txtAdditionalAmount.Name = "txtAdditionalAmount";
            this.txtAdditionalAmount.ReadOnly = true;
            this.txtAdditionalAmount.Size = new System.Drawing.Size(130, 20);
            this.txtAdditionalAmount.TabIndex = 3;
            // 
            // txtExplainedAmount
            // 
            this.txtExplainedAmount.Location = new System.Drawing.Point(178, 48);
            this.txtExplainedAmount.Name = "txtExplainedAmount";
            this.txtExplainedAmount.ReadOnly = true;
            this.txtExplainedAmount.Size = new System.Drawing.Size(130, 20);
            this.txtExplainedAmount.TabIndex = 4;
            // 
            // additionalBorrowingSelector
            // 
            this.additionalBorrowingSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalBorrowingSelector.BackColor = System.Drawing.Color.Transparent;
            this.additionalBorrowingSelector.innerCeiling = 10;
            this.additionalBorrowingSelector.Location = new System.Drawing.Point(6, 70);
            this.additionalBorrowingSelector.Name = "additionalBorrowingSelector";
            this.additionalBorrowingSelector.Setup = false;
            this.additionalBorrowingSelector.Size = new System.Drawing.Size(333, 24);
            this.additionalBorrowingSelector.SkipRefresh = false;
            this.additionalBorrowingSelector.TabIndex = 5;
            this.additionalBorrowingSelector.Tag = "";
            // 
            // grpAdditionalBorrowing
            // 
            this.grpAdditionalBorrowing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAdditionalBorrowing.Controls.Add(this.lblAdditionalPortionAmount);
            this.grpAdditionalBorrowing.Controls.Add(this.lblPurposeOfBorrowing);
            this.grpAdditionalBorrowing.Controls.Add(this.txtAdditionalPortionAmount);
            this.grpAdditionalBorrowing.Controls.Add(this.cmbPurposeOfBorrowing);
            this.grpAdditionalBorrowing.Controls.Add(this.additionalBorrowingSelector);
            this.grpAdditionalBorrowing.Location = new System.Drawing.Point(3, 68);
            this.grpAdditionalBorrowing.Name = "grpAdditionalBorrowing";
            this.grpAdditionalBorrowing.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.grpAdditionalBorrowing.Size = new System.Drawing.Size(339, 99);
            this.grpAdditionalBorrowing.TabIndex = 6;
            this.grpAdditionalBorrowing.TabStop = false;
            // 
            // lblAdditionalPortionAmount
            // 
            this.lblAdditionalPortionAmount.AutoSize = true;
            this.lblAdditionalPortionAmount.Location = new System.Drawing.Point(3, 46);
            this.lblAdditionalPortionAmount.Name = "lblAdditionalPortionAmount";
            this.lblAdditionalPortionAmount.Size = new System.Drawing.Size(91, 13);
            this.lblAdditionalPortionAmount.TabIndex = 9;
            this.lblAdditionalPortionAmount.Text = "Additional amount";
            // 
            // lblPurposeOfBorrowing
            // 
            this.lblPurposeOfBorrowing.AutoSize = true;
            this.lblPurposeOfBorrowing.Location = new System.Drawing.Point(3, 18);
            this.lblPurposeOfBorrowing.Name = "lblPurposeOfBorrowing";
            this.lblPurposeOfBorrowing.Size = new System.Drawing.Size(155, 13);
            this.lblPurposeOfBorrowing.TabIndex = 8;
            this.lblPurposeOfBorrowing.Text = "Purpose of additional borrowing";
            // 
            // txtAdditionalPortionAmount
            // 
            this.txtAdditionalPortionAmount.Location = new System.Drawing.Point(175, 43);
            this.txtAdditionalPortionAmount.Name = "txtAdditionalPortionAmount";
            this.txtAdditionalPortionAmount.Size = new System.Drawing.Size(130, 20);
            this.txtAdditionalPortionAmount.TabIndex = 7;
            // 
            // cmbPurposeOfBorrowing
            // 
            this.cmbPurposeOfBorrowing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurposeOfBorrowing.DropDownWidth = 170;
            this.cmbPurposeOfBorrowing.Location = new System.Drawing.Point(175, 14);
            this.cmbPurposeOfBorrowing.Name = "cmbPurposeOfBorrowing";
            this.cmbPurposeOfBorrowing.Size = new System.Drawing.Size(130, 21);
            this.cmbPurposeOfBorrowing.TabIndex = 6;
            this.cmbPurposeOfBorrowing.DropDown += new System.EventHandler(this.cmbPurposeOfBorrowing_DropDown);
            // 
            // AdditionalBorrowing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtExplainedAmount);
            this.Controls.Add(this.txtAdditionalAmount);
            this.Controls.Add(this.lblExplainedAmount);
            this.Controls.Add(this.lblAdditionalAmount);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.grpAdditionalBorrowing);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.MaximumSize = new System.Drawing.Size(345, 170);
            this.MinimumSize = new System.Drawing.Size(345, 170);
            this.Name = "AdditionalBorrowing";
            this.Size = new System.Drawing.Size(345, 170);
            this.grpAdditionalBorrowing.ResumeLayout(false);
            this.grpAdditionalBorrowing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
