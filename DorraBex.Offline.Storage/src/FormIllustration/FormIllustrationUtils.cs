/*
 * Reads the illustration type out of saved form XML and lists the form illustration types on
 * offer. GetAllFormIllustrations builds the six residential and buy-to-let KFI, DIP and FAF
 * instances, and GetActiveFormIllustrations filters that list by a system option.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.Offline.Storage.FormIllustration
{
    public class FormIllustrationUtils
    {
        public static IllustrationType GetIllustrationTypeFromFormData(XmlNode formData)
        {
            // get illustration type from form data; some older files don't have this data so assume residential
            short inIllustrationType = Convert.ToInt16(IllustrationType.Residential);

            XmlNode illustrationTypeNode = formData.SelectSingleNode("field[@name='grpIllustrationType']/@value");

            // Only a present, non-empty attribute replaces the default. Convert.ToInt16 throws
            // FormatException on non-numeric text and OverflowException outside -32768 to 32767.
            if ((illustrationTypeNode != null) && (!xmlData.IsNullOrEmpty(illustrationTypeNode.InnerText)))
                inIllustrationType = Convert.ToInt16(illustrationTypeNode.Value);

            IllustrationType illustrationType = IllustrationType.Residential;

            // Numbers that are not defined IllustrationType members fall back to Residential, the
            // same result as a missing attribute.
            if (Enum<IllustrationType>.IsValueDefined(inIllustrationType))
                illustrationType = (IllustrationType)inIllustrationType;
            return illustrationType;
        }

        public static IEnumerable<IFormIllustration> GetAllFormIllustrations()
        {
            // A new array of new instances is built on each call, so one caller's changes to
            // RequiredPermissions do not reach another's. Kfi, ProductTransfer and
            // UnknownFormIllustration are not included.
            IFormIllustration[] allFormsAndIllustrations = new IFormIllustration[]
            {
				new ResiKfi()
			    , new ResiDip()
			    , new ResiFaf()
			    , new BtlKfi()
			    , new BtlDip()
			    , new BtlFaf()
            };

            return allFormsAndIllustrations;
        }

        public static IFormIllustration[] GetActiveFormIllustrations()
        {
            IEnumerable<IFormIllustration> allFormIllustrationTypes = GetAllFormIllustrations();

            ArrayList activeFormIllustrationTypes = new ArrayList();

            foreach (IFormIllustration formIllustrationType in allFormIllustrationTypes)
            {
                // SystemOptions.IsBtlDipEnabled gates all three buy-to-let types, not only the
                // DIP. With it off the result is ResiKfi, ResiDip and ResiFaf; with it on, all six
                // come back in the order of GetAllFormIllustrations.
                if (formIllustrationType.IllustrationType == IllustrationType.BuyToLet)
                {
                    if (SystemOptions.IsBtlDipEnabled)
                    {
                        activeFormIllustrationTypes.Add(formIllustrationType);
                    }
                }
                else
                    activeFormIllustrationTypes.Add(formIllustrationType);
            }

            return (IFormIllustration[])activeFormIllustrationTypes.ToArray(typeof(IFormIllustration));
        }
    }
}
