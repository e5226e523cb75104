/*
 * Fills the profile for a buy-to-let case from either MGR or KFI form XML, choosing the field
 * names from the form's mgr_name attribute. UpdateProfile first reads applicant ages from the
 * applicant list. It then reads loan, property, repayment, rate and cashback values from one
 * property node: for MGR forms, the property at the index given to the constructor; for KFI forms,
 * the data root. BtlFafRules creates one of these on each rules update and reads its values
 * straight after calling UpdateProfile.
 */
namespace DorraBex.Offline.XmlManager.Products
{
    using System;
    using System.Xml;

    using DorraBex.Shared.Utilities;
    using DorraBex.Utilities.XmlUtils;
    using DorraBex.Utilities.StringUtils;

    /// <summary>
    /// BtlProfile object, stores information about the current illustration.
    /// </summary>
	public class BtlFafProfile : BaseProfile
	{
        /// <summary>
        /// One-based XPath position of the property within data/Property_list; it is not used for
        /// KFI forms.
        /// </summary>
        private int m_currentProperty;
        private bool m_UseFreeLegalService = false;
        private decimal m_ProductInterestRate;

        public bool UseFreeLegalService
        {
            get { return m_UseFreeLegalService; }
        }

        public decimal ProductInterestRate
        { 
            get { return m_ProductInterestRate;} 
            private set { m_ProductInterestRate = value;} 
        }

        public BtlFafProfile(XmlNode formData, int currentProperty)
            : base(formData)
		{
		    m_currentProperty = currentProperty;
		}

        public override void UpdateProfile()
        {
            //
            // Check whether the form data exists.
            //
            if (this.FormData == null)
            {
                // Checked first because every later step queries FormData.
                throw new Exception("Form Data Xml is null");
            }
            
            string managerName = XmlUtils.GetInnerText(this.FormData, "data/@mgr_name").ToLower();
            // mgr_name is lower-cased before the comparison, so "KFIForm" and "kfiform" both
            // select the KFI field names.
            bool isKfi = (managerName == "kfiform");

            //
            // MGR xpath's
            //
            string dob = "dfDOBApp2";
            string remortmethod = "newLoanOrRemortgageBtl";
            string propertyValue = "tbPurchasePrice";
            string secTerm = "tbSecuredTerm";
            string secLoanAmount = "tbSecuredLoanAmount";
            string repaymentMethod = "cmbRepaymentMethod";
            string freeLegal = "ynFreeLegalService";
            string interestRate = "cmbProductInterestRate";


            //
            // KFI xpath's
            // 
            if (isKfi)
            {
                // Only the field names that differ are swapped. Repayment method, free legal
                // service and interest rate keep their MGR names.
                dob = "dteDOB";
                remortmethod = "grpbxLoanType.newLoanOrRemortgage";
                propertyValue = "txtPurchasePrice";
                secTerm = "txtSecuredLoanTerm";
                secLoanAmount = "txtSecuredLoanAmount";
            }

            //
            // We dont have the concept of a guaraantor,
            // present in products like homemover.
            //
            this.HasGuarantor = false;
            //
            // Applicant 1
            //
            XmlNode applicant1dob = FormData.SelectSingleNode(string.Format("data/applicant_list/applicant[1]/field[@name='{0}']", dob));
            // Reads the first applicant's date of birth from the field's text, not from its value
            // attribute. The node must exist, because it is dereferenced without a check.
            this.AppOneAge = Utils.CalculateAge(Utils.ConvertToDate(applicant1dob.InnerText));

            //
            // Other Applicants
            //
            this.YoungestOtherApp = 0;
            this.OldestOtherApp = 0;
            // NumberOfApps is rebuilt from zero, so the base default of one does not carry over.
            this.NumberOfApps = 0;

            
            foreach (XmlNode applicant in this.FormData.SelectNodes("data/applicant_list/applicant"))
            {
                // are we in scope?
                if (XmlUtils.ObsoleteGetInScope(applicant))
                {
                    //
                    // Calculate the relelevant ages.
                    //
                    NumberOfApps++;

                    // The first in-scope applicant is counted but its age is not used here; only
                    // later applicants set the other-applicant range. For example, in-scope ages
                    // 40, 30 and 55 give NumberOfApps 3, YoungestOtherApp 30 and OldestOtherApp
                    // 55.
                    if (NumberOfApps > 1)
                    {
                        XmlNode dobNode = applicant.SelectSingleNode(string.Format("field[@name='{0}']", dob));

                        int age = Utils.CalculateAge(Utils.ConvertToDate(dobNode.InnerText));

                        // Zero marks an end of the range as not yet set, so the first other
                        // applicant fills both ends.
                        if (this.OldestOtherApp == 0
                            || age > this.OldestOtherApp)
                        {
                            this.OldestOtherApp = age;
                        }

                        if (this.YoungestOtherApp == 0
                            || age < this.YoungestOtherApp)
                        {
                            this.YoungestOtherApp = age;
                        }
                    }
                }
            }

            XmlNode currentProperty;

            // Select the current product value from the first loan because we only have one loan in the kfi and multiple in an mgr.
            currentProperty = this.FormData.SelectSingleNode(string.Format("data/Property_list/Property[{0}]", m_currentProperty));
            if (isKfi)
            {
                // A KFI form holds one loan, so its fields sit directly under data.
                currentProperty = this.FormData.SelectSingleNode("data");
            }

            // Option "2" means remortgage; any other value counts as a new loan.
            this.IsRemortgage = (XmlUtils.GetInnerText(currentProperty, "field[@name='{0}']/@value", remortmethod) == "2");
            this.m_UseFreeLegalService = (XmlUtils.GetInnerText(currentProperty, "field[@name='{0}']/@value", freeLegal) == "1");

            this.PropertyValue = currentProperty.ObsoleteSelectSingleNodeAsIntNoScope(string.Format("field[@name='{0}']/text()", propertyValue));
            this.LoanTerm = currentProperty.SelectSingleNodeAsInt(string.Format("field[@name='{0}']/text()", secTerm), 0);
            this.SecuredLoanAmount = currentProperty.ObsoleteSelectSingleNodeAsIntNoScope(string.Format("field[@name='{0}']/text()", secLoanAmount));
            // The loanToValue value is multiplied by 100, so 0.75 becomes 75, the scale used by
            // the min and max LTV rules.
            this.SecuredLtv = currentProperty.SelectSingleNodeAsDecimal("field[@name='loanToValue']/@value") * 100;

            string repaymentID = XmlUtils.GetInScopeNodeValue(currentProperty, string.Format("field[@name='{0}']", repaymentMethod));

            SetRepaymentMethodFromString(repaymentID);

            // Defaults to 100 and stays at 100 for KFI forms or when no rate is selected.
            this.ProductInterestRate = 100.0m;

            if (isKfi == false)
            {
                string selectedInterestRate = XmlUtils.GetInnerText(currentProperty, "field[@name='{0}']/@value", interestRate);

                if (!string.IsNullOrEmpty(selectedInterestRate))
                {
                    // Convert.ToDecimal parses the value using the current culture.
                    this.ProductInterestRate = Convert.ToDecimal(selectedInterestRate);
                }
            }

            XmlNode portfolioLandlordNode = this.FormData.SelectSingleNode("data/field[@name='yesNoPortfolioLandlord']/@value");
            // Read from the top-level data node, not from the property. It counts only when the
            // node exists, is in scope and equals "1".
            this.IsPortfolioLandlord = (portfolioLandlordNode != null && portfolioLandlordNode.IsInScope() && portfolioLandlordNode.Value == "1");

            // check for a cashback incentive requirement
            bool? hasCashback = null;
            // The XPath skips the field when its in_scope attribute is "0", so an out-of-scope
            // answer leaves hasCashback null.
            XmlAttribute currentPropertyCashback = currentProperty.SelectSingleNode("field[@name='ynCashbackIncentive' and not(@in_scope='0')]/@value") as XmlAttribute;

            if (currentPropertyCashback != null)
            {
                hasCashback = StringAs.Bool(currentPropertyCashback.Value);
            }

            // A missing or out-of-scope cashback field gives false.
            RequiresCashback = hasCashback.HasValue && hasCashback.Value;
        }
	}
}
