/*
 * Exposes a FAF form's financial answers from the data element: three yes/no questions, plus new
 * Outgoings and FafAffordability wrappers built over the same node on every read.
 */
using DorraBex.DataModel.Enums;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public class FinancialDetails : IFafFinancialDetails
    {
        private readonly FormType _formType;
        private readonly XmlNode _formData;

        public FinancialDetails(FormType formType, XmlNode formData)
        {
            _formType = formType;
            _formData = formData;
        }

        #region IFinancialDetails Members

        public bool ExpenditureWillIncrease
        {
            // Each yes/no property is true only for the value "1". The field and its value
            // attribute must exist, since Value is read from the lookup directly.
            get { return _formData.SelectSingleNode("field[@name='ynIncreaseExpenditure']/@value").Value == "1"; }
        }

        public bool IncomeWillDecrease
        {
            get { return _formData.SelectSingleNode("field[@name='ynDecreaseIncome']/@value").Value == "1"; }
        }

        public bool HasFutureCredit
        {
            get { return _formData.SelectSingleNode("field[@name='ynFutureCredit']/@value").Value == "1"; }
        }

        public IOutgoings Outgoings
        {
            get { return new Outgoings(_formData); }
        }

        public IAffordability Affordability
        {
            get { return new FafAffordability(_formData); }
        }

        #endregion
    }
}
