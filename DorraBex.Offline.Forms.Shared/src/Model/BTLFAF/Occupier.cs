/*
 * Wraps one Dependants node and gives a three-state answer to whether that occupier is a
 * dependant. The answer is null when the field is out of scope or has no value, true for "1", and
 * false for any other value, so "2" gives false.
 */
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    internal class Occupier : IOccupier
    {
        private readonly XmlNode _occupierNode;

        public Occupier(XmlNode occupierNode)
        {
            _occupierNode = occupierNode;
        }

        public bool? IsDependant
        {
            get
            {
                bool? isDependant = null;
                XmlNode occupierElement = _occupierNode.SelectSingleNode("field[@name='isOccupierDependant']");
                string isDependantValue = occupierElement.Attributes["value"].Value;
                if (ModelUtils.ObsoleteIsInScope(occupierElement) && !DorraBex.Shared.Utilities.xmlData.IsNullOrEmpty(isDependantValue))
                {
                    isDependant = "1".Equals(isDependantValue);
                }
                return isDependant;
            }
        }
    }
}
