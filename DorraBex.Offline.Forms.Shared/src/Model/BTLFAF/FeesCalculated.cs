/*
 * Sums the fees that are paid separately across the form's in-scope properties, and reads or
 * writes the stored fee fields under the data node. CalculateFeesToPay only returns its total, so
 * a caller that wants the total kept must assign it to FeesToPay. The three text fields are read
 * and written directly through the XML helpers.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;

    public class FeesCalculated : IFeesCalculated
    {
        private readonly XmlNode _formData;
        private readonly IPropertyList<IProperty> _propertyList;

        public FeesCalculated(XmlNode formData, IPropertyList<IProperty> propertyList)
        {
            _formData = formData;
            _propertyList = propertyList;
        }

        /// <summary>
        /// Returns the all the fees to pay
        /// </summary>
        public double CalculateFeesToPay()
        {
            // An empty property list leaves the total at 0.
            double fees = 0;
            // For example, property 1 with a 1000 arrangement fee paid separately and a 300
            // valuation fee paid some other way, plus property 2 with a 150 application fee paid
            // separately, totals 1150.
            for (int i = 0; i < _propertyList.Count; i++)
            {
                if(_propertyList[i].MortgageDetails.Fees.ArrangementFeeMethod == FeePaymentMethod.PaySeparately)
                    fees += _propertyList[i].MortgageDetails.Fees.ArrangementFee;
                if(_propertyList[i].MortgageDetails.Fees.ApplicationFeeMethod == FeePaymentMethod.PaySeparately)
                    fees += _propertyList[i].MortgageDetails.Fees.ApplicationFee;
                if(_propertyList[i].MortgageDetails.Fees.ValuationFeeMethod == FeePaymentMethod.PaySeparately)
                    fees += _propertyList[i].MortgageDetails.Fees.ValuationFee;
            }
            return fees;
        }

        public double FeesToPay
        {
            get { return _formData.SelectSingleNodeAsDouble("field[@name='txtFeesToPay']/text()"); }
            set { _formData.SetDouble("field[@name='txtFeesToPay']", value); }
        }

        public double FeesCollected
        {
            get { return _formData.SelectSingleNodeAsDouble("field[@name='txtFeesCollected']/text()"); }
            set { _formData.SetDouble("field[@name='txtFeesCollected']", value);  }
        }

        public string OverrideCode
        {
            get { return _formData.GetInnerText("field[@name='txtFeesOverrideCode']"); }
            set { _formData.SetInnerText("field[@name='txtFeesOverrideCode']", value); }
        }
    }
}
