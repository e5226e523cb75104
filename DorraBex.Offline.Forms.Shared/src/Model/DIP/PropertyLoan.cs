/*
 * Reads the loan fields of one property node: the repayment method, the capital and interest-only
 * parts, and the secured loan amount. Part amounts are read only for the PartAndPart method, and
 * the RepaymentMethod getter runs again on each of those reads. GetAmount turns out-of-scope,
 * missing or non-numeric text into 0.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
    public class PropertyLoan : IPropertyLoan
    {
        private readonly XmlNode _loanData;

        public PropertyLoan(XmlNode loanData)
        {
            _loanData = loanData;
        }

        public RepaymentMethod? RepaymentMethod
        {
            get
            {
                // Expects the field element to be present, because its value attribute is read
                // directly.
                var repaymentMethodElement = _loanData.SelectSingleNode("field[@name='cmbRepaymentMethod']");
                bool repaymentMethodIsInScope = ModelUtils.ObsoleteIsInScope(repaymentMethodElement);

                // Repayment method
                RepaymentMethod? repaymentMethod = null;
                if (repaymentMethodIsInScope && !repaymentMethodElement.Attributes["value"].Value.IsNullOrEmpty())
                {
                    // Enum.Parse accepts the stored enum name or its numeric string.
                    repaymentMethod = (RepaymentMethod)Enum.Parse(typeof(RepaymentMethod), repaymentMethodElement.Attributes["value"].Value);
                }

                return repaymentMethod;
            }
        }

        public int CapitalRepaymentPart
        {
            get
            {
                int capPart = 0;
                // When no repayment method is set, the part amounts are 0.
                if (Model.RepaymentMethod.PartAndPart.Equals(RepaymentMethod))
                {
                    // For example, a PartAndPart loan with "60000" in this field gives 60000,
                    // while a Repayment loan gives 0 whatever the field holds.
                    capPart = GetAmount("field[@name='txtCapitalAndInterest']", "text()");
                }

                return capPart;
            }
        }

        public int InterestOnlyPart
        {
            get
            {
                int intPart = 0;
                if (Model.RepaymentMethod.PartAndPart.Equals(RepaymentMethod))
                {
                    intPart = GetAmount("field[@name='txtInterestOnly']", "text()");
                }

                return intPart;
            }
        }

        public int LoanAmount
        {
            get
            {
                return GetAmount("field[@name='tbSecuredLoanAmount']", "text()");
            }
        }

        private int GetAmount(string xPathToElement, string xPathToValue)
        {
            var amountElement = _loanData.SelectSingleNode(xPathToElement);
            var amountValueNode = amountElement.SelectSingleNode(xPathToValue);

            bool amountIsInScope = ModelUtils.ObsoleteIsInScope(amountElement);
            int loanAmount;
            string amount = amountValueNode != null ? amountValueNode.Value : null;
            // A failed parse leaves 0. For example, "150,000" fails under the default integer
            // style, and a missing text node passes null, which also fails.
            int.TryParse(amount, out loanAmount);

            // An out-of-scope field gives 0 even when its text parses.
            if(!amountIsInScope)
            {
                return 0;
            }
            return loanAmount;
        }
    }
}
