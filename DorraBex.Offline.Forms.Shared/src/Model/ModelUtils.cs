/*
 * Helpers over form XML. They test whether a field is in scope, check for buy-to-let, pick the
 * form illustration type from the data element's mgr_name, and test for the "{null}" marker.
 */
using System;
using System.Xml;

using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public static class ModelUtils
    {
        public const string NullString = "{null}";

        public static bool ObsoleteIsInScope(this XmlNode nodeToTest)
        {
            XmlAttribute inScopeAttr = nodeToTest.Attributes["in_scope"];
            // A field is in scope when it has no in_scope attribute or its value is exactly "1".
            // Values such as "0" or "true" count as out of scope.
            return (inScopeAttr == null || inScopeAttr.Value.Equals("1"));
        }

        public static bool IsBTLDIP(XmlNode dipNode)
        { 
            // The yesNoBuyToLet field and its value attribute must exist under the ancestor data
            // element, or this throws. Only "1" means buy-to-let.
            var hasBTLNode = dipNode.SelectSingleNode("ancestor::data/field[@name='yesNoBuyToLet']");
            bool isBTL = hasBTLNode.Attributes["value"].Value == "1";
            return isBTL;

        }


        public static IFormIllustration GetFormIllustration(XmlNode dataNode)
        {
            // mgr_name is read from the data element itself or its nearest data ancestor, and it
            // must be present.
            string formName = dataNode.SelectSingleNode("ancestor-or-self::data/@mgr_name").Value;

            switch (formName)
            {
                case "aipForm":
                    {
                        // One form name covers both decision types, split by the buy-to-let
                        // answer.
                        return IsBTLDIP(dataNode) ? (IFormIllustration)new BtlDip() : new ResiDip();
                    }
                case "btlfafForm":
                    {
                        return new BtlFaf();
                    }
                case "fafForm":
                    {
                        return new ResiFaf();
                    }
                case "kfiForm":
                    {
                        return new Kfi();
                    }
                // Any other form name gets UnknownFormIllustration rather than an exception.
                default:
                    {
                        return new UnknownFormIllustration();
                    }
            }
        }

        /// <summary>
        /// Treats both a real null and the literal "{null}" marker as null. An empty string does
        /// not count.
        /// </summary>
        public static bool IsNull(string valueToTest)
        {
            return (valueToTest == null || NullString.Equals(valueToTest));
        }
    }
}
