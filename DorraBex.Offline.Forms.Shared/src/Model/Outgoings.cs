/*
 * Reads and writes household outgoings on a form's data node. Each category is a field element
 * whose value attribute holds an integer. Total picks one of two sums: the six fixed category
 * fields, or every detailed expenditure amount when the requireExtendedExpenditure field's text is
 * exactly "True". Reads treat out-of-scope or unparsable values as 0. Each category field must
 * exist, or reading it throws.
 */
using System;
using System.Linq;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class Outgoings : IOutgoings
    {
        private readonly XmlNode _formData;

        public Outgoings(XmlNode formData)
        {
            _formData = formData;
        }

        public bool RequiresDetailedOutgoings
        {
            get
            {
                // Compared case-sensitively, so "true" or a missing field means the simple
                // outgoings are used.
                return XmlUtils.GetInnerText(_formData, "field[@name='requireExtendedExpenditure']") == "True";
            }
        }

        public int HouseholdAndCommunications
        {
            get { return GetFieldAsInt("outsTaxUtilities"); }
            // Writes the value attribute only. The field's in_scope state is left as it is.
            set { _formData.SetInnerText("field[@name='outsTaxUtilities']/@value", value.ToString()); }
        }

        public int Housekeeping
        {
            get { return GetFieldAsInt("outsHousekeeping"); }
            set { _formData.SetInnerText("field[@name='outsHousekeeping']/@value", value.ToString()); }
        }

        public int InsurancePensionsAndInvestments
        {
            get { return GetFieldAsInt("outsInvestInsure"); }
            set { _formData.SetInnerText("field[@name='outsInvestInsure']/@value", value.ToString()); }
        }

        public int ChildcareAndEducation
        {
            get { return GetFieldAsInt("outsChildcare"); }
            set { _formData.SetInnerText("field[@name='outsChildcare']/@value", value.ToString()); }
        }

        public int CarAndTravel
        {
            get { return GetFieldAsInt("outsTravel"); }
            set { _formData.SetInnerText("field[@name='outsTravel']/@value", value.ToString()); }
        }

        public int ChildMaintenance
        {
            get { return GetFieldAsInt("outsChildMaint"); }
            set { _formData.SetInnerText("field[@name='outsChildMaint']/@value", value.ToString()); }
        }

        /// <summary>
        /// Only the five listed categories can be set here. Child maintenance is not among them,
        /// and any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetExpenditureTotal(ExpenditureType expenditureType, int total)
        {
            switch(expenditureType)
            {
                case ExpenditureType.CarAndTravel:
                    CarAndTravel = total;
                    break;
                case ExpenditureType.ChildcareAndEducation:
                    ChildcareAndEducation = total;
                    break;
                case ExpenditureType.HouseholdAndCommunications:
                    HouseholdAndCommunications = total;
                    break;
                case ExpenditureType.Housekeeping:
                    Housekeeping = total;
                    break;
                case ExpenditureType.InsurancePensionsAndInvestments:
                    InsurancePensionsAndInvestments = total;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("expenditureType");
            }
        }
        
        public int Total
        {
            get
            {
                // The flag is read on every call, so changing it in the XML switches which sum is
                // returned.
                if(!RequiresDetailedOutgoings)
                {
                    return CalculateOutgoingsTotal();
                }

                return CalculateDetailedOutgoingsTotal();
            }
        }

        private int CalculateOutgoingsTotal()
        {
            return GetFieldAsInt("outsTaxUtilities") +
                   GetFieldAsInt("outsHousekeeping")+
                   GetFieldAsInt("outsChildcare") +
                   GetFieldAsInt("outsTravel") +
                   GetFieldAsInt("outsInvestInsure") +
                   GetFieldAsInt("outsChildMaint");
        }

        private int CalculateDetailedOutgoingsTotal()
        {
            // Matches fields such as "expenditure.food.amount". Their text is summed rather than a
            // value attribute. Example: texts 200 and 650 give 850, and an out-of-scope or
            // non-numeric amount adds 0.
            var nodes =
                _formData.SelectNodes(
                    "field[starts-with(@name, 'expenditure.') and contains(@name, '.amount')]");

            return nodes.Cast<XmlNode>().Sum(node => GetNodeTextAsInt(node));
        }

        private int GetFieldAsInt(string fieldName)
        {
            // The field must exist. A missing node is passed on as null, and the scope check on it
            // then fails.
            return GetNodeValueAsInt(_formData.SelectSingleNode(string.Format("field[@name='{0}']", fieldName)));
        }

        private static int GetNodeValueAsInt(XmlNode fieldNode)
        {
            bool isInScope = fieldNode.ObsoleteIsInScope();
            int iVal = 0;

            if (isInScope)
            {
                // Read only when in scope, and then the value attribute must exist. A failed parse
                // leaves 0.
                int.TryParse(fieldNode.Attributes["value"].Value, out iVal);
            }

            return iVal;
        }

        private static int GetNodeTextAsInt(XmlNode fieldNode)
        {
            bool isInScope = fieldNode.ObsoleteIsInScope();
            int iVal = 0;

            if (isInScope)
            {
                // Uses the element text, unlike GetNodeValueAsInt, for the detailed expenditure
                // fields.
                int.TryParse(fieldNode.InnerText, out iVal);
            }

            return iVal;
        }
    }
}
