/*
 * Reads the form's yes/no answers on rising expenditure, falling income and future credit straight
 * from its XML data node, and wraps that same node in an Outgoings view.
 */
using System.Xml;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    public partial class FinancialDetails : IFinancialDetails
    {
        private readonly FormType _formType;
        private readonly XmlNode _formData;

        public FinancialDetails(FormType formType, XmlNode formData)
        {
            _formType = formType;
            _formData = formData;
        }

        public bool ExpenditureWillIncrease
        {
            // Exactly "1" is true; a missing field or value attribute makes SelectSingleNode
            // return null, so reading Value throws.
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
    }
}
