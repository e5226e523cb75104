/*
 * Handles the illustration form's responses to edits on the borrowing, fees, personal and
 * illustration tabs, and also covers submission, direct valuation and the link to the newer data
 * model. Handlers read values from controls or from the form's XML store through kfiMgr. They
 * write changed values back to field nodes and report each node to
 * validationManager.formDataChange, so validation and listeners see the change. Many handlers do
 * nothing, or less, until m_loaded is set, so restoring saved data does not clear products or
 * raise changes. Edits that alter which products fit call ClearProducts. InstallNewFrameworkModel
 * builds the model, adaptor, rule engine and view model that handlers such as
 * cboIntermediary_SelectedIndexChanged later use.
 */
namespace DorraBex.Offline.Forms.KFI
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using System.Xml;
    using DorraBex.DataModel;
    using DorraBex.DataModel.Enums;
    using DorraBex.DataModel.LegacyIntegration;
    using DorraBex.Forms.Controls;
    using DorraBex.Forms.Controls.Forms.Kfi;
    using DorraBex.Forms.Controls.Summary;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Relevance.Rules;
    using DorraBex.Framework.RuleEngine;
    using DorraBex.Offline.CaseTracking;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Forms.Shared.Model.KFI;
    using DorraBex.Offline.Forms.Shared.Popup;
    using DorraBex.Offline.Registration;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.Storage.StorageProviders;
    using DorraBex.Offline.TabControl;
    using DorraBex.Offline.UserData;
    using DorraBex.Offline.XmlManager;
    using DorraBex.Offline.XmlManager.DataModelHook;
    using DorraBex.Offline.XmlManager.Extensions;
    using DorraBex.Offline.XmlManager.Products;
    using DorraBex.Offline.XmlManager.Routes;
    using DorraBex.Products;
    using DorraBex.Registration.Core;
    using DorraBex.Shared.Utilities;
    using DorraBex.Shared.Utilities.DataModel;
    using DorraBex.Utilities;
    using DorraBex.ViewModels;
    using Utils = DorraBex.Shared.Utilities.Utils;
    using StringUtils = DorraBex.Utilities.StringUtils;
    using IllustrationType = DorraBex.DataModel.Enums.IllustrationType;

    public partial class KFIForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Shows either the single secured loan amount field or the total plus its split fields,
        /// chosen by the repayment method code, and sets each field's validation scope to match its
        /// visibility. A null sender means the call did not come from the combo, so the stored XML
        /// value is used instead of the on-screen selection.
        /// </summary>
        private void RefreshRepaymentMethodVisibility(object sender, EventArgs e)
        {
            string value = string.Empty;
            if (sender == null)
            {
                value = kfiMgr.getNodeString("field[@name='cboRepaymentMethod']/@value");
            }
            else
            {
                // With no selection the value stays empty, which falls into the single amount
                // layout.
                if (tabBorrowingNonHERM_2UserControl.cboRepaymentMethod.SelectedIndex > -1)
                {
                    value = ((displayData)tabBorrowingNonHERM_2UserControl.cboRepaymentMethod.SelectedItem).ValueText;
                }
            }

            // A code other than those listed matches no case, so the current visibility and scope
            // stay as they were.
            switch (value)
            {
                // An empty string, the literal "{null}", "1" and "2" all show only the single
                // secured loan amount. They also take the total, capital and interest, and
                // interest only fields out of validation.
                case "":
                case "{null}":
                case "1":
                case "2":
                {
                    tabBorrowingNonHERM_2UserControl.lblTotalSecuredLoan.Visible = false;
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan, false);
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtCapitalAndInterest, false);
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtInterestOnly, false);
                    tabBorrowingNonHERM_2UserControl.lblCapitalAndInnterest.Visible = false;
                    tabBorrowingNonHERM_2UserControl.lblInterestOnly.Visible = false;
                    tabBorrowingNonHERM_2UserControl.lblPlus.Visible = false;
                    tabBorrowingNonHERM_2UserControl.lblSecuredLoanAmount.Visible = true;
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount, true);
                    break;
                }

                // "3" swaps the layout: the single amount leaves validation, and the total, its
                // two component fields and the plus label come in.
                case "3":
                {
                    tabBorrowingNonHERM_2UserControl.lblSecuredLoanAmount.Visible = false;
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount, false);
                    tabBorrowingNonHERM_2UserControl.lblTotalSecuredLoan.Visible = true;
                    tabBorrowingNonHERM_2UserControl.lblPlus.Visible = true;
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan, true);
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtCapitalAndInterest, true);
                    validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtInterestOnly, true);
                    tabBorrowingNonHERM_2UserControl.lblCapitalAndInnterest.Visible = true;
                    tabBorrowingNonHERM_2UserControl.lblInterestOnly.Visible = true;
                    break;
                }
            }

            // Recalculates after the layout change so the loan figure reflects the fields now in
            // scope.
            calculateLoan();
        }

        /// <summary>
        /// After loading, a new repayment method refreshes the layout, recalculates both loan
        /// figures and clears chosen products. While loading, only the layout is refreshed, and
        /// only when an item after the first is selected, so restoring saved data clears nothing.
        /// </summary>
        private void cboRepaymentMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_loaded)
            {
                RefreshRepaymentMethodVisibility(sender, e);
                calculateLoan();
                calculateSecuredLoan();
                ClearProducts();
            }
            else
            {
                if (tabBorrowingNonHERM_2UserControl.cboRepaymentMethod.SelectedIndex > 0)
                {
                    RefreshRepaymentMethodVisibility(sender, e);
                }
            }
        }

        /// <summary>
        /// Either online answer goes to one of the two applicant-count methods below, which enable
        /// or disable adding applicants.
        /// </summary>
        private void ynCompletedOnline_YesClicked()
        {
            ApplicationSubmittedOnline(tabBorrowingNonHERM_2UserControl.ynCompletedOnline);
        }

        private void ynCompletedOnline_NoClicked()
        {
            ApplicationNotSubmittedOnline();
        }

        /// <summary>
        /// Online submission allows at most two applicants. With three or four, the user must
        /// confirm deleting the extras, and declining flips the radio back to No. For example, with
        /// four applicants the message names "applicants 3 and 4" and the loop runs for i = 4 and
        /// 3.
        /// </summary>
        private void ApplicationSubmittedOnline(YesNo radioButton)
        {
            // more than 2 applicants. Check if user is ok with deleteing app 3 and 4
            if (_applicantCount > 2)
            {
                string applicants = _applicantCount == 3 ? "applicant 3" : "applicants 3 and 4";
                string message = string.Format("If this Illustration is to be submitted online, a maximum of two applicants are permitted. Will this application be submitted online? "
                                 + "Warning: if you select 'Yes' the details of {0} will be removed.", applicants);
                if (BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The loop runs the applicant count minus two times, calling
                    // DeleteApplicant(false) once per extra applicant.
                    for (int i = _applicantCount; i > 2; i--)
                    {
                        DeleteApplicant(false);
                    }
                }
                else
                {
                    radioButton.NoChecked = true;
                }
            }
            // If Yes still holds, adding is allowed only with one applicant, so the total cannot
            // pass two. If the user declined, the Add button is left as it was.
            if (radioButton.YesChecked)
            {
                tabPersonalUserControl.btnAddApplicant.Enabled = (_applicantCount == 1);
            }
        }

        /// <summary>
        /// Residential and buy-to-let illustrations allow up to four applicants whatever
        /// the online answer. Other illustration types allow at most two, and any third or fourth
        /// applicant is deleted here without a prompt.
        /// </summary>
        private void ApplicationNotSubmittedOnline()
        {
            if (IllustrationType == IllustrationType.BuyToLet ||
                IllustrationType == IllustrationType.Residential)
            {
                // allow up to 4 applicants (even if ONLINE is set to true)
                if (_applicantCount < 4)
                {
                    tabPersonalUserControl.btnAddApplicant.Enabled = true;
                }
                else
                {
                    tabPersonalUserControl.btnAddApplicant.Enabled = false;
                }
            }
            else
            {
                // A lone applicant may add one more. For example, with three applicants the loop
                // makes a single pass, and Add is then disabled so the count stays at two.
                if (_applicantCount == 1)
                {
                    tabPersonalUserControl.btnAddApplicant.Enabled = true;
                }
                else
                {
                    for (int i = _applicantCount; i > 2; i--)
                    {
                        DeleteApplicant(false);
                    }
                    tabPersonalUserControl.btnAddApplicant.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Copies the payment method chosen by a fee radio button into the matching fee's XML
        /// field. The Name of the radio's parent PaymentMethod control picks one of three stored
        /// nodes, and any other name throws ArgumentOutOfRangeException. Nothing happens before
        /// loading, or when the sender is not a radio button inside a PaymentMethod.
        /// </summary>
        private void feeRepaymentChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (!m_loaded || radioButton == null)
            {
                return;
            }

            PaymentMethod paymentControl = radioButton.Parent as PaymentMethod;
            if (paymentControl == null)
            {
                return;
            }
            XmlNode nodeField = null;
            switch (paymentControl.Name)
            {
                case "paymentMethod_application":
                    nodeField = _nodeApplicationMethod;
                    break;

                case "paymentMethod_arrange":
                    nodeField = _nodeArrangeMethod;
                    break;

                case "paymentMethod_valuation":
                    nodeField = _nodeValuationMethod;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("sender", paymentControl.Name, "Parent is not known for payment radio selected");
            }

            // Writes only on a real change, so selecting the same radio again does not trigger
            // validation again.
            if (nodeField.Attributes.GetNamedItem("value").Value != paymentControl.ControlText)
            {
                nodeField.Attributes.GetNamedItem("value").Value = paymentControl.ControlText;
                // The change is reported to validation only while the Fees tab is selected. With
                // another tab showing, the node is updated without a report.
                if (tabControl != null && tabControl.SelectedTab != null && tabControl.SelectedTab.Name == "tabFees")
                {
                    validationManager.formDataChange(nodeField);
                }
            }
        }

        /// <summary>
        /// Returns tabManager typed as object, so callers must cast it themselves.
        /// </summary>
        public object GetTabManager()
        {
            return tabManager;
        }

        /// <summary>
        /// Forwards validation data changes to the form's own DataChanged event, only after loading
        /// and only when it has subscribers.
        /// </summary>
        private void validationManager_DataChanged(XmlNode dataNode)
        {
            if (m_loaded)
            {
                if (DataChanged != null)
                {
                    DataChanged(dataNode);
                }
            }
        }

        /// <summary>
        /// Either answer to the free legal service question clears chosen products.
        /// </summary>
        private void ynFreeLegalService_YesClicked()
        {
            ClearProducts();
        }

        private void ynFreeLegalService_NoClicked()
        {
            ClearProducts();
        }

        /// <summary>
        /// Submission requires the whole form's data, taken from the root node, to pass the storage
        /// manager's validity check; otherwise a warning is shown and nothing is saved. After a
        /// successful submission the close message state becomes Silent before FormClosing is
        /// raised.
        /// </summary>
        private void btnGenerateKFI_Click(object sender, EventArgs e)
        {
            if (!m_storageManager.IsFormDataValid(kfiMgr.getNode(".")))
            {
                BriterioMessageBox.Show("This form has not been completed and cannot be submitted.", "Submission Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SubmitForm())
            {
                m_displayCloseMessage = CloseMessageState.Silent;
                if (this.FormClosing != null)
                {
                    this.FormClosing(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, saves, submits the stored form through the case manager, then
        /// opens the generated PDF. Returns true only when the user answered Yes and the submission
        /// call succeeded.
        /// </summary>
        private bool SubmitForm()
        {
            bool success = false;
            DialogResult res = BriterioMessageBox.Show(@"Are you sure you would like to generate this form now?", "Illustration Generation Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (res == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                // Saving before submission lets the form info fetched for m_formID reflect the
                // latest data.
                Save(false);
                DorraBex.Offline.CaseTracking.FormServices.FormInfo finfo = DorraBex.Offline.CaseTracking.FormServices.FormInfoManager.GetFormInfo(m_formID);
                if (CaseManager.SubmitForm(finfo, m_user))
                {
                    BriterioMessageBox.Show(@"Thank you for submitting your request for an Illustration, please wait a moment while this is generated.", "Submission Status", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The case ID is found in the search index under a read lock by matching
                    // formID. The PDF path is the PDFs folder plus the case ID and ".pdf", so case
                    // ID 123 gives "123.pdf" in that folder.
                    using (XmlReadLock readLock = SearchIndex.Instance.Read())
                    {
                        XmlNode nodeCase = readLock.Data.SelectSingleNode("/index/document[formID='" + m_formID + "']");
                        string caseID = XmlUtils.GetInnerText(nodeCase, "caseID");
                        string formPath = System.IO.Path.Combine(StorageLocator.PDFsFolder, caseID + ".pdf");

                        Utilities.OpenPDF(formPath);
                        Cursor = Cursors.Default;
                        success = true;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// After the date of birth is edited, products are cleared unless some entry in the
        /// applicant list has the same age as the entered date gives. Both ages are measured
        /// against the form's current date.
        /// </summary>
        private void dteDOB_Validated(object sender, EventArgs e)
        {
            // Uses the form's stored current date, and falls back to today's date when that parses
            // to DateTime.MinValue.
            DateTime currentDate = Utils.GetDateFromString(_nodeCurrentDate.InnerText).Date;
            if (currentDate == DateTime.MinValue)
            {
                currentDate = DateTime.Now;
            }
            DateTime dob = DateTime.MinValue;
            try
            {
                // Builds the date from the year, month and day boxes. Non-numeric text or an
                // impossible date such as 31 February throws, and the handler then returns without
                // clearing products.
                dob = new DateTime(int.Parse(tabPersonalUserControl.dteDOB.tbYear.Text), int.Parse(tabPersonalUserControl.dteDOB.tbMonth.Text), int.Parse(tabPersonalUserControl.dteDOB.tbDay.Text));
            }
            catch (Exception)
            {
                //If invalid date is entered, the validation manager will pick that up
                return;
            }

            int mainCustomerAge = Utils.CalculateAge(dob, currentDate);

            // This local shadows the kfiMgr field and fetches the "kfiForm" manager from the
            // dictionary.
            xmlDataManager kfiMgr = mgrDictionary.getXmlManager("kfiForm");

            XmlNode nodeApplicantList = kfiMgr.getNode("applicant_list");

            //now check to see if any of the applicants are the same age as the main application
            String temp;
            DateTime dobTemp;
            int appAge;
            bool found = false;
            // Every applicant node is checked, and once any one matches, found stays true whatever
            // later nodes give.
            foreach (XmlNode node in nodeApplicantList.ChildNodes)
            {
                temp = node.SelectSingleNode("field[@name='dteDOB']").InnerText;
                dobTemp = Utils.GetDateFromString(temp);
                appAge = Utils.CalculateAge(dobTemp, currentDate);
                if (appAge == mainCustomerAge)
                {
                    found = true;
                }
            }

            if (!found)
            {
                //customer doesnt have any sameagedapplicants
                ClearProducts();
            }
        }

        /// <summary>
        /// Ignored while loading. Stores the newly chosen intermediary and reloads the route list
        /// for it. When the ID actually changed, it also clears the stored route and the nature of
        /// advice filter.
        /// </summary>
        private void cboIntermediary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
            {
                return;
            }

            // The old ID must be read before SetIntermediaryNode overwrites the same attribute;
            // otherwise the comparison below would always see equal values.
            string oldIntermediaryId = kfiMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
            string newIntermediaryId = Utilities.GetValueFromListControl(tabIllustration1UserControl.cboIntermediary);

            SetIntermediaryNode(newIntermediaryId);
            m_RouteFilter.GetRoutes(tabIllustration1UserControl.cboNetwork, FormType, IllustrationType, newIntermediaryId);

            if (oldIntermediaryId != newIntermediaryId)
            {
                SetRouteNode(string.Empty);
                natureOfAdvice.FilterNatureOfAdvice(string.Empty);
            }

            if (this._frameworkModel != null)
            {
                var metaData = _frameworkModel.Metadata;
                // The model holds the intermediary as a nullable unsigned number: empty becomes
                // null and "42" becomes 42, while non-numeric text makes uint.Parse throw.
                metaData.Intermediary = string.IsNullOrEmpty(newIntermediaryId) ? null : (uint?)uint.Parse(newIntermediaryId);
            }

            validationManager.formDataChange(m_nodeIntermediary);
        }

        #region IDisplayCloseMessage Members

        /// <summary>
        /// The setter accepts only CloseMessageState.Logout and throws ArgumentException for any
        /// other value, so other states are set only inside the class.
        /// </summary>
        public CloseMessageState DisplayCloseMessageState
        {
            get { return m_displayCloseMessage; }
            set
            {
                if (value != CloseMessageState.Logout)
                {
                    throw new ArgumentException("DisplayCloseMessage", "May only be set to CloseMessageState.Logout");
                }
                m_displayCloseMessage = value;
            }
        }

        #endregion

        /// <summary>
        /// A route change both updates the direct valuation controls and stores the route's direct
        /// valuation permission. Valuation type and loan amount changes only update the controls.
        /// </summary>
        private void cboNetwork_DirectValuation(object sender, EventArgs e)
        {
            SetDirectValuationControls();
            GetDirectValuation();
        }

        private void cboValuationType_DirectValuation(object sender, EventArgs e)
        {
            SetDirectValuationControls();
        }

        private void txtSecuredLoanAmount_DirectValuation(object sender, EventArgs e)
        {
            SetDirectValuationControls();
        }

        /// <summary>
        /// Shows the direct valuation label and puts its yes/no control in validation scope
        /// together, so the answer is validated only while the question is visible.
        /// </summary>
        private void SetDirectValuationControls()
        {
            bool visible = ShouldShowDirectValuation();
            tabFeesUserControl.lblDirectValuation.Visible = visible;
            validationManager.ObsoleteSetFieldScope(tabFeesUserControl.ynDirectValuation, visible);
        }

        /// <summary>
        /// Returns false before loading and when the system parameter turns direct valuation off.
        /// Otherwise it returns kfimw.IsDirectValuationQuestionVisible, given the intermediary and
        /// route text, the valuation type code, the secured loan text and the illustration type.
        /// </summary>
        private bool ShouldShowDirectValuation()
        {
            if (!m_loaded)
                return false;

            if (ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_IS_DIRECT_VALUATION_DISABLED"))
                return false;

            bool show = false;

            string secLoanValue = tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Text;

            ComboBox cboValuationType = tabBorrowingNonHERM_1UserControl.cboValuationType;
            int index = cboValuationType.SelectedIndex;
            // With no valuation type selected, the first list item's code is used.
            if (index == -1)
                index = 0;

            displayData valType = cboValuationType.Items[index] as displayData;

            show = kfimw.IsDirectValuationQuestionVisible(tabIllustration1UserControl.cboIntermediary.Text, tabIllustration1UserControl.cboNetwork.Text, valType.ValueText, secLoanValue, IllustrationType);

            return show;
        }

        #region Direct Valuation logic
        /// <summary>
        /// Gets the direct valuation permission value from the ImpiRoutes
        /// static property and populates the direcValuationType node
        /// </summary>
        private void GetDirectValuation()
        {

            // Stays None when the user has no routes, nothing is selected, or no route has the
            // selected ID.
            DirectValPermission permission = DirectValPermission.None;

            ImpiRoutes routes = UserManager.ObsoleteCurrentUser.ImpiRoutes;

            if (routes != null)
            {
                ListItem item = tabIllustration1UserControl.cboNetwork.SelectedItem as ListItem;
                if (item != null)
                {
                    int itemValue = 0;

                    // A non-numeric route value leaves itemValue at 0, which is then looked up
                    // like any other ID.
                    Int32.TryParse(item.Value, out itemValue);
                    ImpiRoute route = routes.GetImpiRouteById(itemValue);

                    if (route != null)
                    {
                        permission = route.DirectValPermission;
                    }
                }
            }

            XmlNode directValuationType = kfiManager.getDataNode("field[@name='kfiDirectValuationType']");
            // The permission is stored in the form data as its enum's integer value.
            directValuationType.InnerText = ((int)permission).ToString();
        }

        /// <summary>
        /// Gets the loan value from the reference data or sets it to a
        /// sensible default
        /// </summary>
        private void LoadMaxLoanValue()
        {
            // Starts from 500000 and is replaced only when the reference data node exists, its
            // text passes the numeric check, and it parses as an int.
            int loanValue = 500000;

            ReferenceDataManager refData = ReferenceDataManager.GetReferenceDataManager();
            XmlNode loanNode = refData.GetData("DirectValuation/MaxSecuredLoan");

            if (loanNode != null)
            {
                String strLoanValue = loanNode.InnerText;

                if (StringUtils.StringIs.Numeric(strLoanValue))
                {
                    // A string that passes the numeric check can still fail int.Parse, for example
                    // when it is too large for an int, so the parse is guarded and failures are
                    // only traced.
                    try
                    {
                        loanValue = int.Parse(strLoanValue);
                    }
                    catch
                    {
                        Trace.WriteLine(string.Format("KFIForm.LoadMaxLoanValue: Error converting {0} to integer for direct_valuation", strLoanValue));
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("KFIForm.LoadMaxLoanValue: Error converting {0} to integer for direct_valuation", strLoanValue));
                }
            }
            
        }

        /// <summary>
        /// Either answer to the direct valuation question refreshes the fees.
        /// </summary>
        private void ynDirectValuation_YesClick()
        {
            this.RefreshFees();
        }

        private void ynDirectValuation_NoClick()
        {
            this.RefreshFees();
        }

        #endregion Direct Valuation logic

        /// <summary>
        /// Restricts the repayment list to entries for the current illustration type, passed as a
        /// name and value pair using the type's integer value, then redisplays the list.
        /// </summary>
        private void RefreshRepaymentMethodFilter()
        {
            var method = (xmlFilteredListManager)mgrDictionary.getXmlManager("repayment");
            method.setFilterContext(new string[] { "illustrationType", ((int)IllustrationType).ToString() });
            method.showData();
        }

        /// <summary>
        /// Adjusts list filters, visibility and layout for the current illustration type.
        /// m_changingIllustration is true only while this runs.
        /// </summary>
        private void SetControlScope()
        {
            m_changingIllustration = true;

            // The "country" list is filtered by illustration type the same way as the repayment
            // list.
            xmlFilteredListManager formType = (xmlFilteredListManager)mgrDictionary.getXmlManager("country");
            formType.setFilterContext(new string[] { "illustrationType", ((int)IllustrationType).ToString() });
            formType.showData();

            tabBorrowingNonHERM_2UserControl.lblUnsecuredLoan.Visible = false;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan, false);

            // The free legal service question applies only when the new loan option is not
            // checked, and its validation scope follows its visibility.
            var scopeFreeLegals = !tabIllustration2UserControl.newLoanOrRemortgage.NewLoanChecked;
            tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Visible = scopeFreeLegals;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.ynFreeLegalService, scopeFreeLegals);

            // Places the valuation fee label two pixels below the top of its text box, and sets
            // the payment method control level with the text box.
            tabFeesUserControl.lblValuationFee.Location = new Point(tabFeesUserControl.lblValuationFee.Location.X, tabFeesUserControl.txtValuationFee.Location.Y + 2);
            tabFeesUserControl.paymentMethod_valuation.Location = new Point(tabFeesUserControl.paymentMethod_valuation.Location.X, tabFeesUserControl.txtValuationFee.Location.Y);

            m_changingIllustration = false;
        }

        /// <summary>
        /// Rebuilds the intermediary and route lists for the current form and illustration type,
        /// keeping the previous selections where they still exist. It then filters nature of advice
        /// by the resulting route.
        /// </summary>
        private void FilterRoutes()
        {
            ShowIllustrationDependentControls(true);

            string oldIntermediaryId = kfiMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
            string oldRouteId = kfiMgr.getNode("field[@name='cboNetwork']/@value").InnerText;

            m_RouteFilter.GetIntermediaries(tabIllustration1UserControl.cboIntermediary, FormType, IllustrationType);

            // Reselects the saved intermediary. The route list is then loaded for whatever ended
            // up selected, which may differ from the saved one.
            Utilities.SetSelectedValueOnComboBox(tabIllustration1UserControl.cboIntermediary, oldIntermediaryId);

            string newIntermediaryId = Utilities.GetValueFromListControl(tabIllustration1UserControl.cboIntermediary);

            m_RouteFilter.GetRoutes(tabIllustration1UserControl.cboNetwork, FormType, IllustrationType, newIntermediaryId);

            Utilities.SetSelectedValueOnComboBox(tabIllustration1UserControl.cboNetwork, oldRouteId);

            string newRouteId = Utilities.GetValueFromListControl(tabIllustration1UserControl.cboNetwork);

            // Route node handling and the warning run only when an intermediary had been saved. A
            // saved route that survives the reload is written back; otherwise the stored route is
            // cleared. For example, if saved route "7" is still listed the node keeps "7", but if
            // it is missing the combo's value differs and the node becomes empty.
            if (!xmlData.IsNullOrEmpty(oldIntermediaryId))
            {
                if (oldRouteId == newRouteId)
                {
                    SetRouteNode(newRouteId);
                }
                else
                {
                    SetRouteNode(string.Empty);
                }

                // When each list holds exactly one item, the code treats it as no intermediaries
                // or routes existing. The warning text comes from reference data by message ID,
                // with a built-in fallback text when that is absent.
                if (tabIllustration1UserControl.cboIntermediary.Items.Count == 1 &&
                    tabIllustration1UserControl.cboNetwork.Items.Count == 1)
                {
                    // No Intermediaries or Networks exist for this user.
                    ReferenceDataManager refData = ReferenceDataManager.GetReferenceDataManager();
                    string id = "FSA_NO_ROUTES_EXIST";
                    XmlNode noRoutesWarning = refData.GetData(string.Format("fsa_permissions/warning_messages/message[@ixvelor_id='{0}']", id));

                    String warningMsg = "Warning message not found. Please contact DorraBex.";

                    if (noRoutesWarning != null)
                    {
                        warningMsg = noRoutesWarning.InnerText;

                    }
                    BriterioMessageBox.Show(warningMsg, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }

            natureOfAdvice.FilterNatureOfAdvice(newRouteId);
        }

        /// <summary>
        /// Does nothing while kfiMgr is unset. Otherwise it writes the ID to the intermediary
        /// field's value attribute and reports the change; SetRouteNode does the same for the route
        /// field.
        /// </summary>
        private void SetIntermediaryNode(string intermediaryId)
        {
            if (null == kfiMgr)
            {
                return;
            }

            XmlNode nodeIntermediary = kfiMgr.getNode("field[@name='cboIntermediary']");
            nodeIntermediary.Attributes.GetNamedItem("value").InnerText = intermediaryId;
            validationManager.formDataChange(nodeIntermediary);
        }

        private void SetRouteNode(string routeId)
        {
            if (null == kfiMgr)
            {
                return;
            }

            XmlNode nodeRoute = kfiMgr.getNode("field[@name='cboNetwork']");
            nodeRoute.Attributes.GetNamedItem("value").InnerText = routeId;
            validationManager.formDataChange(nodeRoute);
        }

        /// <summary>
        /// Creates the product filter once, and later calls keep the existing one. Only buy-to-let
        /// and residential choose a rule set here; other types use whatever m_ProductRuleSet
        /// already holds.
        /// </summary>
        private void CreateProductFilter()
        {
            if (m_ProductFilter == null)
            {
                switch (IllustrationType)
                {
                    case IllustrationType.BuyToLet:
                        m_ProductRuleSet = Offline.XmlManager.Products.ProductRuleSet.BuyToLet;
                        break;
                    case IllustrationType.Residential:
                        m_ProductRuleSet = Offline.XmlManager.Products.ProductRuleSet.Residential;
                        break;
                }

                m_ProductFilter = new ProductFilter(m_ProductRuleSet);
            }
        }

        /// <summary>
        /// Undoes what InstallNewFrameworkModel registered: it detaches contextual info, clears the
        /// static current form instance and disposes the rule engine if present.
        /// </summary>
        private void KFIForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _contextualInfo.Detach();
            NewLoanDataModel.ClearCurrentFormInstance();

            if (RuleEngine != null)
                RuleEngine.Dispose();

            Trace.Write(string.Format("KFI{0} Closed", m_formID));
        }

        /// <summary>
        /// The form type name "KFI" is shown to the user as "Illustration"; other names appear as
        /// given.
        /// </summary>
        private void ShowBaseOnInvalidFormTypeError(string formType)
        {
            string message = string.Format("You are unable to base an Illustration on this {0}. The form is no longer valid.",
                    formType == "KFI" ? "Illustration" : formType);
            BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only residential and buy-to-let illustrations ask about cashback, and only when
        /// the matching product view has active products.
        /// </summary>
        private bool ShouldAskAboutCashbackIncentives()
        {
            if (this.IllustrationType != IllustrationType.Residential && this.IllustrationType != IllustrationType.BuyToLet)
                return false;

            // Buy-to-let checks the PopAsst product view and residential checks the
            // CustomerServices view. Cashback is asked about only when that view holds at least
            // one product.
            ProductViews productView = (this.IllustrationType == IllustrationType.BuyToLet)
                                                    ? ProductViews.PopAsst
                                                    : ProductViews.CustomerServices;

            var activeProductsLinkedToPA = ProductManager.Instance.GetProductView(productView);
            return activeProductsLinkedToPA.Count > 0;
        }

        private void CashbackIncentiveChanged(XmlNode nodedata)
        {
            // Cashback and free legal service answers are kept exclusive through the shared rule.
            // Only the cashback change also clears products.
            SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(this._dataModel.Loan, this.ShouldAskAboutCashbackIncentives(), this.tabBorrowingNonHERM_2UserControl.ynCashbackIncentive, this.tabBorrowingNonHERM_2UserControl.lblCashbackIncentive, this.tabBorrowingNonHERM_2UserControl.ynFreeLegalService, this.kfiMgr, this.validationManager, this._errorBinder);
            ClearProducts();
        }

        private void FreeLegalsIncentiveChanged(XmlNode nodedata)
        {
            SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(this._dataModel.Loan, this.ShouldAskAboutCashbackIncentives(), this.tabBorrowingNonHERM_2UserControl.ynCashbackIncentive, this.tabBorrowingNonHERM_2UserControl.lblCashbackIncentive, this.tabBorrowingNonHERM_2UserControl.ynFreeLegalService, this.kfiMgr, this.validationManager, this._errorBinder);
        }

        /// <summary>
        /// Null until kfiMgr exists; after that, the manager's form data document.
        /// </summary>
        public XmlDocument FormData
        {
            get
            {
                if (this.kfiMgr == null)
                {
                    return null;
                }
                else
                {
                    return kfiMgr.GetFormData();
                }
            }
        }

        #region Framework Integration
        /// <summary>
        /// Creates the new data model, makes it the current form instance, and links it to the
        /// form's XML "/data" node through a LegacyFrameworkAdaptor. The adaptor's change callback
        /// feeds validationManager.formDataChange. The steps then build the view model on the
        /// model, bind the rule engine, and attach the context manager that drives tab colouring.
        /// </summary>
        private void InstallNewFrameworkModel()
        {
            this._frameworkModel = new NewLoanDataModel();

            // Starts as Residential. This code does not set the form's actual illustration type on
            // the model.
            this._frameworkModel.Metadata.IllustrationType = DataModel.Enums.IllustrationType.Residential;
            this._frameworkModel.Metadata.FormType = FormType.Kfi;

            NewLoanDataModel.SetCurrentFormInstance(this._frameworkModel);

            var adapter = new LegacyFrameworkAdaptor(this._frameworkModel,
                                                     this._frameworkModel.Metadata,
                                                     this.mgrDictionary.getXmlManager("kfiForm").DomDataStore.SelectSingleNode("/data"),
                                                     dataNode => validationManager.formDataChange(dataNode),
                                                     false);

            validationManager.SetModelAdaptor(adapter);
            FormMetadata.Initialise(_frameworkModel);

            tabManager.FrameworkAdaptor = adapter;

            // Sends legacy data change notifications to the adaptor so the model follows edits
            // made through the XML store.
            LegacyDataChangeConduit.Instance.SetSubscriber(adapter.LegacyModelChanged);

            //-------------------------------
            _kfiViewModel = new KfiFormViewModel(this._frameworkModel, () => { }, () => { });

            // The rule engine monitors the model with relevance and business rules merged into one
            // set, and validation rules passed separately.
            _ruleEngine = RuleEngine.BindAndMonitor(_frameworkModel, 
                                                            _kfiViewModel.RelevanceRules.Union<IRelevanceRule>(_kfiViewModel.BusinessRules), 
                                                            _kfiViewModel.ValidationRules);

            tabManager.MainTabViewModel = _kfiViewModel.LegacyMainTabs;

            // ApplyTabColouring is passed as the callback that repaints the tabs' validation
            // state.
            _legacyFormContextManager = new LegacyFormContextManager(this, this.ApplyTabColouring);
            _legacyFormContextManager.DataContext = _kfiViewModel;

            ((ModelBase)_frameworkModel).PropertyChanged += (sender, args) =>
                {
                    // Property names are compared against strings built from expressions, so
                    // renaming either property keeps the comparison in step. A custom build change
                    // clears products and refilters valuation types; a shared ownership change
                    // only clears products.
                    var customBuildActiveProp = StringUtils.StringFrom.Expr<bool?>(() => _frameworkModel.IsCustomBuildActive);
                    var sharedOwnershipProp = StringUtils.StringFrom.Expr<bool?>(() => _frameworkModel.IsSharedOwnershipActive);

                    if (args.PropertyName == customBuildActiveProp)
                    {
                        this.ClearProducts();
                        this.filterValuationTypeDropdown();
                    }
                    if (args.PropertyName == sharedOwnershipProp)
                    {
                        this.ClearProducts();
                    }
                };

            var financialHistory = this._frameworkModel.FinancialHistory;

            ((ModelBase)financialHistory).PropertyChanged += (sender, args) =>
            {
                // A change to the portfolio landlord flag clears products, in the same way as the
                // model-level changes above.
                var fH = StringUtils.StringFrom.Expr<bool?>(() => financialHistory.IsPortfolioLandlord);

                if (args.PropertyName == fH)
                {
                    this.ClearProducts();
                }
            };
        }

        private void ApplyTabColouring()
        {
            tabManager.displayValidationResults(m_config, kfiMgr.getNode("."), -1, mgrDictionary.GetManagerDictionary());
        }
        #endregion Framework Integration
    }

}
