/*
 * Wraps one occupier node and reports whether that occupier is a dependant.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public class Occupier : IOccupier

    {
        private readonly XmlNode _occupierNode;

        public Occupier(XmlNode occupierNode)
        {
            _occupierNode = occupierNode; 
        }

        #region IOccupier Members

        public bool? IsDependant
        {
            get
            {
                // Three outcomes: null when the isOccupierDependant field is missing, out of scope
                // by ModelUtils.ObsoleteIsInScope, or has an empty value; true for "1"; false for
                // any other value such as "0".
                bool? isDependant = null;

                XmlNode isDependantNode = _occupierNode.SelectSingleNode("field[@name='isOccupierDependant']");
                if (isDependantNode != null && ModelUtils.ObsoleteIsInScope(isDependantNode))
                {
                    string isDependantValue = isDependantNode.Attributes["value"].Value;
                    if (!xmlData.IsNullOrEmpty(isDependantValue))
                    {
                        isDependant = "1".Equals(isDependantValue);
                    }
                }

                return isDependant;
            }
        }

        #endregion
    }
}
