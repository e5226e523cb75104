using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model.Enums;

using System.Xml;


namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;

    /// <summary>
    /// 
    /// Represents the fees of the FAF application.
    /// 
    /// This class contains the fees that should be displayed to the broker. It allows a override fee code
    /// to be set, of which the fees to pay and collection amount can then be calculated.
    /// </summary>
    public class FeesCalculated : IFeesCalculated
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of the FeeCalculated class with the specified data 
        /// from the form session object.
        /// </summary>
        /// <param name="formData">The form data holding the fee fields.</param>
        /// <param name="fees">The fees of the application.</param>
        public FeesCalculated(XmlNode formData, IFees fees)
        {
            _formData = formData;                        
            _fees = fees;
        }
        #endregion

        /// <summary>
        /// Adds up only the fees marked PaySeparately. Example: an arrangement fee of 999 paid
        /// separately, an application fee of 200 added to the loan and a valuation fee of 300 paid
        /// separately give 1299. Nothing is written to the form.
        /// </summary>
        public double CalculateFeesToPay()
        {
            double feesToPay = 0.0;
            if (_fees.ArrangementFeeMethod == FeePaymentMethod.PaySeparately)
            {
                feesToPay += _fees.ArrangementFee;
            }
            if (_fees.ApplicationFeeMethod == FeePaymentMethod.PaySeparately)
            {
                feesToPay += _fees.ApplicationFee;
            }
            if (_fees.ValuationFeeMethod == FeePaymentMethod.PaySeparately)
            {
                feesToPay += _fees.ValuationFee;
            }

            return feesToPay;
        }

        #region Properties

        /// <summary>
        /// Fees in pounds sterling that customer pays us.
        /// </summary>
        public double FeesToPay
        {
            // The stored value is read separately and may differ from CalculateFeesToPay until a
            // caller assigns the result.
            get { return _formData.SelectSingleNodeAsDouble("field[@name='txtFeesToPay']/text()"); }
            set { XmlUtils.SetDouble(_formData, "field[@name='txtFeesToPay']", value); }
        }

        /// <summary>
        /// Fees in pounds sterling that the broker collects from the customer.
        /// </summary>
        public double FeesCollected
        {
            get { return _formData.SelectSingleNodeAsDouble("field[@name='txtFeesCollected']/text()"); }
            set { XmlUtils.SetDouble(_formData, "field[@name='txtFeesCollected']", value); }
        }

        /// <summary>
        /// The override code used to calculate the fees to pay and the fees to collect
        /// </summary>
        public string OverrideCode
        {
            // Getter and setter use the same field path, relative to the data node given to the
            // constructor.
            get { return XmlUtils.GetInnerText(_formData, "field[@name='txtFeesOverrideCode']"); }
            set { XmlUtils.SetInnerText(_formData, "field[@name='txtFeesOverrideCode']", value); }
        }

        #endregion        

        #region Private 

        private readonly XmlNode _formData;
        private readonly IFees _fees;
        #endregion
    }
}
