/*
 * Reads mortgage figures and choices from a property data node and builds fees,
 * additional-borrowing, advice, loan and product wrappers over that same node. Amounts are parsed
 * from field inner text and count only when the field is in scope; the nullable getters use -1
 * internally to mean no value. Some fields have alternative names tried in a fixed order, and the
 * mortgage type depends on the illustration and form type found through
 * ModelUtils.GetFormIllustration.
 */
using System;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class MortgageDetails : IMortgageDetails
    {
        private readonly XmlNode _propertyData;

        public MortgageDetails(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public int SecuredLoanAmount
        {
            get
            {
                var amount = 0;
                var data = _propertyData.SelectSingleNode("field[@name='tbSecuredLoanAmount']");
                var amountValue = data.InnerText;
                if (data.IsInScope() && !string.IsNullOrEmpty(amountValue))
                {
                    // Text such as '12,000' fails TryParse, which sets amount to 0, so the result
                    // is 0.
                    int.TryParse(amountValue, out amount);
                }
                return amount;
            }
        }

        public Nullable<int> ExistingMortgageBalance
        {
            get
            {
                //get on the text of the node since this may contain empty results for an out of scope form data node 
                XmlNode data = _propertyData.SelectSingleNode("field[@name='tbOutstandingMortgageBalance']") ??
                              _propertyData.SelectSingleNode("field[@name='tbExistingMortgageBalance']");


                // With neither balance field present the result is null, whereas TotalLoan throws
                // in the matching case.
                if (data == null)
                {
                    return default(Nullable<int>);
                }


                //Get the amount.
                var amount = -1;
                // The -1 set above is the no-value marker: an out-of-scope or empty field leaves
                // it untouched and the getter returns null.
                var amountValue = data.InnerText;

                //If the field is in scope and is not empty, try and parse an amount from it
                if (data.IsInScope() && !string.IsNullOrEmpty(amountValue))
                {
                    // A failed TryParse sets amount to 0, so it is reset to -1 here or unparsable
                    // text would come back as a balance of 0.
                    if (!int.TryParse(amountValue, out amount))
                    {
                        amount = -1;
                    }
                }

                //If able to parse a valid amount then return the amount. otherwise return no value. 
                return amount > -1
                    ? new Nullable<int>(amount)
                    : default(Nullable<int>);
            }
        }

        public Nullable<int> TotalLoan
        {
            get
            {
                //get on the text of the node since this may contain empty results for an out of scope form data node 
                var data = _propertyData.SelectSingleNode("field[@name='tbTotalLoan']");

                // A missing tbTotalLoan is treated as a form configuration error and throws, while
                // a present but out-of-scope field gives null.
                if (data == null)
                {
                    throw new InvalidOperationException("'tbTotalLoan' does not exist in the property data.");
                }

                //Get the amount.
                var amount = -1;
                var amountValue = data.InnerText;

                //If the field is in scope and is not empty, try and parse an amount from it
                if (data.IsInScope() && !string.IsNullOrEmpty(amountValue))
                {
                    // Same reset as for the balance; a parsed negative such as '-5' also fails the
                    // > -1 test below, so only 0 and above are returned.
                    if (!int.TryParse(amountValue, out amount))
                    {
                        amount = -1;
                    }
                }

                //If able to parse a valid amount then return the amount. otherwise return no value. 
                return amount > -1
                    ? new Nullable<int>(amount)
                    : default(Nullable<int>);
            }
        }

        public int Term
        {
            get
            {
                // Names are tried as tbTermOfLoan, then tbSecuredTerm, then txtSecuredTerm; the
                // first field present wins and its text is read with 0 passed as the default, with
                // no scope check and no fallback to a later name.
                if (_propertyData.SelectSingleNode("field[@name='tbTermOfLoan']") != null)
                {
                    return _propertyData.SelectSingleNodeAsInt("field[@name='tbTermOfLoan']/text()", 0);
                }

                if (_propertyData.SelectSingleNode("field[@name='tbSecuredTerm']") != null)
                {
                    return _propertyData.SelectSingleNodeAsInt("field[@name='tbSecuredTerm']/text()", 0);
                }

                if (_propertyData.SelectSingleNode("field[@name='txtSecuredTerm']") != null)
                {
                    return _propertyData.SelectSingleNodeAsInt("field[@name='txtSecuredTerm']/text()", 0);
                }

                throw new InvalidOperationException("The term cannot be found in the form config.");
            }
        }

        public Nullable<MortgageType> TypeOfMortgage
        {
            get
            {
                XmlNode mortgageTypeNode = null;
                // A combination not listed here, such as residential with a form type other than
                // Faf or Dip, leaves the node null and the result null.
                IFormIllustration form = ModelUtils.GetFormIllustration(_propertyData);

                if (form.IllustrationType == IllustrationType.BuyToLet)
                {
                    mortgageTypeNode = _propertyData.SelectSingleNode("field[@name='newLoanOrRemortgageBtl']/@value");
                }
                else if (form.IllustrationType == IllustrationType.Residential && form.FormType == FormType.Faf)
                {
                    // ancestor-or-self::data climbs to the enclosing data element, so residential
                    // forms read the loan type from form-level data rather than the property node.
                    mortgageTypeNode = _propertyData.SelectSingleNode("ancestor-or-self::data/field[@name='grpbxLoanType.newLoanOrRemortgage']/@value");
                }
                else if (form.IllustrationType == IllustrationType.Residential && form.FormType == FormType.Dip)
                {
                    mortgageTypeNode = _propertyData.SelectSingleNode("ancestor-or-self::data/field[@name='grpbxLoanType.newLoanOrRemortgage1']/@value");
                }

                var mortgageType = default(Nullable<MortgageType>);

                // Any non-empty value other than '1' maps to NewLoan, so both '2' and an
                // unexpected '3' give NewLoan.
                if (mortgageTypeNode != null && !string.IsNullOrEmpty(mortgageTypeNode.InnerText))
                {
                    //(1=Remortgage, 2=New Loan)
                    mortgageType = ("1".Equals(mortgageTypeNode.InnerText)) ? MortgageType.Remortgage : MortgageType.NewLoan;
                }

                return mortgageType;
            }
        }

        public Nullable<RepaymentMethod> RepaymentMethod
        {
            get
            {
                XmlNode repaymentMethodNode = _propertyData.SelectSingleNode("field[@name='cmbRepaymentMethod']/@value");

                if (repaymentMethodNode == null)
                {
                    return default(Nullable<RepaymentMethod>);
                }

                // 1 = interest, 2= repayment, 3=part+part
                switch (repaymentMethodNode.Value)
                {
                    case "1":
                        return DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.InterestOnly;
                    case "2":
                        return DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.CapitalAndInterest;
                    case "3":
                        return DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.PartAndPart;
                }

                // Any value outside '1' to '3', including an empty attribute, falls through to
                // null.
                return default(Nullable<RepaymentMethod>);
            }
        }

        public IFees Fees
        {
            get
            {
                // Each wrapper accessor builds a fresh object over the same property node, so
                // writes through one are seen by the others.
                return new Fees(_propertyData);
            }
        }

        public AdditionalBorrowing AdditionalBorrowing
        {
            get
            {
                return new AdditionalBorrowing(_propertyData);
            }
        }

        public Advice Advice
        {
            get
            {
                return new Advice(_propertyData);
            }
        }

        public IProductParameters Loan
        {
            get { return new ProductParameters(_propertyData); }
        }

        /// <summary>
        /// Gets a wrapper around product form data.
        /// </summary>
        public IProductDataModel Product
        {
            get
            {
                return new ProductDataModel(_propertyData);
            }
        }
    }
}
