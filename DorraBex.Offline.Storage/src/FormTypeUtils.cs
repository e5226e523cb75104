/*
 * Maps form-type names, raldaroFormType values, Case objects and XML form data to concrete
 * IFormIllustration objects. The string overloads parse the name into the enum first. The KFI
 * paths pick a residential or buy-to-let KFI from the source form, the case flag, or the
 * illustration type read from stored form XML. The overloads differ on unmatched input: some
 * return UnknownFormIllustration and others throw ArgumentOutOfRangeException.
 */
using System;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Helper methods to identify a form's type (e.g., DIP, BTLDIP, etc.) 
    /// and return an appropriate type derived from IFormIllustration
    /// </summary>
    [Obsolete("IFormIllustration and FormIllustrationFactory should provide all functionality required to identify a form.")]
    public class FormTypeUtils
    {
        /// <summary>
        /// Fetches the stored form through StorageManager and casts it to XmlDocument, so stored
        /// data of any other type throws InvalidCastException.
        /// </summary>
        [Obsolete("IFormIllustration now tells us which type of KFI we have")]
        private static IFormIllustration GetKfiFormIllustration(string kfiFormRefId)
        {
            var storageManager = StorageManager.NewInstance;
            var kfiDocument = (XmlDocument) storageManager.GetData(kfiFormRefId);

            // retrieve path to XML form data from template
            var kfiTemplatePath = XmlUtils.GetAttribute(kfiDocument, "data_path");
            // The template's data_path attribute gives the data node's location under the root, so
            // a data_path of "data" selects "/form/data". If nothing matches, null is passed on.
            var kfiFormData = kfiDocument.SelectSingleNode(string.Concat("/form/", kfiTemplatePath));

            return GetKfiFormIllustrationFromFormData(kfiFormData);
        }

        [Obsolete("IFormIllustration now tells us which type of KFI we have")]
        private static IFormIllustration GetKfiFormIllustrationFromFormData(XmlNode formData)
        {
            // Residential gives ResiKfi, BuyToLet gives BtlKfi, and any other illustration type
            // gives the plain Kfi.
            var illustrationType = FormIllustrationUtils.GetIllustrationTypeFromFormData(formData);
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    return new ResiKfi();
                case IllustrationType.BuyToLet:
                    return new BtlKfi();
                default:
                    return new Kfi();
            }
        }

        /// <summary>
        /// Identifies if the given case is representative of a Case being created
        /// for one of the existing legacy products. 
        /// </summary>
        /// <param name="case"></param>
        /// <returns></returns>
        [Obsolete(@"This method will exist whilst we believe there are legacy products in broker storage.")]
        public static bool IsForLegacyProduct(Case @case)
        {
            // The `is` checks also match any type derived from UnknownFormIllustration or Kfi.
            return @case.FormIllustration is UnknownFormIllustration || @case.FormIllustration is Kfi;
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static IFormIllustration GetTargetFormIllustration(string sourceFormRefId, raldaroFormType sourceFormType,
                                                                  raldaroFormType targetFormType)
        {
            // AIP and DIP targets both give ResiDip. Only a KFI target looks at the source.
            switch (targetFormType)
            {
                case raldaroFormType.DIP:
                case raldaroFormType.AIP:
                    return new ResiDip();
                case raldaroFormType.FAF:
                    return new ResiFaf();
                case raldaroFormType.BTLDIP:
                    return new BtlDip();
                case raldaroFormType.BTLFAF:
                    return new BtlFaf();
                case raldaroFormType.KFI:
                    // A residential source gives ResiKfi and a buy-to-let source gives BtlKfi. A
                    // KFI source loads the stored form to learn its illustration type. Any other
                    // source, such as T2KFI or Unknown, throws.
                    switch (sourceFormType)
                    {
                        case raldaroFormType.AIP:
                        case raldaroFormType.DIP:
                        case raldaroFormType.FAF:
                            return new ResiKfi();
                        case raldaroFormType.BTLDIP:
                        case raldaroFormType.BTLFAF:
                            return new BtlKfi();
                        case raldaroFormType.KFI:
                            return GetKfiFormIllustration(sourceFormRefId);
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                default:
                    // Targets not listed above, including T2KFI and Unknown, throw rather than
                    // returning UnknownFormIllustration.
                    throw new ArgumentOutOfRangeException();
            }
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static IFormIllustration GetFormIllustration(string formType)
        {
            // An unrecognised string parses to Unknown and so yields UnknownFormIllustration
            // rather than throwing.
            var raldaroFormType = GetRaldaroFormTypeFromString(formType);
            return GetFormIllustration(raldaroFormType);
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static IFormIllustration GetTargetFormIllustration(Case sourceFormCase, raldaroFormType targetFormType)
        {
            // Unlike the overload above, this one falls through to UnknownFormIllustration for
            // unmatched targets and for a KFI whose source illustration type is neither
            // Residential nor BuyToLet.
            switch (targetFormType)
            {
                case raldaroFormType.DIP:
                case raldaroFormType.AIP:
                    return new ResiDip();
                case raldaroFormType.FAF:
                    return new ResiFaf();
                case raldaroFormType.BTLDIP:
                    return new BtlDip();
                case raldaroFormType.BTLFAF:
                    return new BtlFaf();
                case raldaroFormType.KFI:
                    // This call throws ArgumentOutOfRangeException when the source case's Type is
                    // not one of AIP, DIP, FAF, BTLDIP, BTLFAF or KFI.
                    var illustration = GetFormIllustration(sourceFormCase);
                    switch (illustration.IllustrationType)
                    {
                        case IllustrationType.Residential:
                            return new ResiKfi();
                        case IllustrationType.BuyToLet:
                            return new BtlKfi();
                    }
                    break;
            }
            return new UnknownFormIllustration();
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static raldaroFormType GetRaldaroFormTypeFromString(string raldaroFormTypeString)
        {
            // Names match case-insensitively, so "btldip" gives BTLDIP, while a name such as "xyz"
            // gives Unknown.
            if (Enum<raldaroFormType>.IsNameDefinedIgnoreCase(raldaroFormTypeString))
            {
                return Enum<raldaroFormType>.ParseNameIgnoreCase(raldaroFormTypeString);
            }
            return raldaroFormType.Unknown;
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static IFormIllustration GetFormIllustration(raldaroFormType formType)
        {
            // KFI gives the plain Kfi, not ResiKfi or BtlKfi, because no source information is
            // available here. Unmatched types give UnknownFormIllustration and never throw.
            switch (formType)
            {
                case raldaroFormType.AIP:
                case raldaroFormType.DIP:
                    return new ResiDip();
                case raldaroFormType.FAF:
                    return new ResiFaf();
                case raldaroFormType.BTLDIP:
                    return new BtlDip();
                case raldaroFormType.BTLFAF:
                    return new BtlFaf();
                case raldaroFormType.KFI:
                    return new Kfi();
                case raldaroFormType.T2KFI:
                    return new T2Kfi();
                default:
                    return new UnknownFormIllustration();
            }
        }

        [Obsolete("Use IFormIllustration .FormType and .IllustrationType properties instead")]
        public static IFormIllustration GetFormIllustration(Case sourceFormCase)
        {
            // The case's Type string goes through the same case-insensitive parse as the other
            // overloads.
            var raldaroFormType = GetRaldaroFormTypeFromString(sourceFormCase.Type);
            switch (raldaroFormType)
            {
                case raldaroFormType.AIP:
                case raldaroFormType.DIP:
                    return new ResiDip();
                case raldaroFormType.FAF:
                    return new ResiFaf();
                case raldaroFormType.BTLDIP:
                    return new BtlDip();
                case raldaroFormType.BTLFAF:
                    return new BtlFaf();
                case raldaroFormType.KFI:
                    IFormIllustration kfiIllustration;
                    // A KFI case is split by its IsBuyToLetKFI flag, not by its form type.
                    if (!sourceFormCase.IsBuyToLetKFI)
                        kfiIllustration = new ResiKfi();
                    else
                        kfiIllustration = new BtlKfi();
                    return kfiIllustration;
                default:
                    // Unlike the raldaroFormType overload, T2KFI and Unknown throw here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Case-sensitive exact match, so "btlfaf", "AIP" and "KFI" all give Unknown.
        /// </summary>
        [Obsolete("Use FormIllustration.IllustrationType instead")]
        public static IllustrationType IllustrationTypeFromFormType(string formType)
        {
            // Any string not matched below, including null, leaves the result as Unknown.
            var result = IllustrationType.Unknown;
            switch (formType)
            {
                case "BTLFAF":
                case "BTLDIP":
                    result = IllustrationType.BuyToLet;
                    break;
                case "FAF":
                case "DIP":
                    result = IllustrationType.Residential;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Since GetFormIllustration returns the plain Kfi for KFI, this is true only for
        /// raldaroFormType.KFI.
        /// </summary>
        [Obsolete("Test against FormIllustration FormType")]
        public static bool IsKFI(raldaroFormType sourceFormType)
        {
            return GetFormIllustration(sourceFormType).FormType == FormType.Kfi;
        }

        [Obsolete("Test against FormIllustration FormType")]
        public static bool IsDIP(raldaroFormType sourceFormType)
        {
            // AIP and DIP both map to ResiDip, so both give the same answer here.
            return GetFormIllustration(sourceFormType).FormType == FormType.Dip;
        }

        [Obsolete("Test against FormIllustration FormType")]
        public static bool IsFAF(raldaroFormType sourceFormType)
        {
            return GetFormIllustration(sourceFormType).FormType == FormType.Faf;
        }

        [Obsolete("Test against FormIllustration IllustrationType")]
        public static bool IsBTL(raldaroFormType formType)
        {
            // AIP is never reported as buy-to-let here, even though an aipForm can produce a
            // BtlDip from its form data.
            return formType == raldaroFormType.BTLDIP || formType == raldaroFormType.BTLFAF;
        }

        [Obsolete("Test against FormIllustration IllustrationType")]
        public static bool IsBTL(String formType)
        {
            // The parse ignores case, so "btlfaf" is true here, while IllustrationTypeFromFormType
            // gives Unknown for the same string.
            var typeEnum = GetRaldaroFormTypeFromString(formType);

            return typeEnum == raldaroFormType.BTLDIP || typeEnum == raldaroFormType.BTLFAF;
        }

        /// <summary>
        /// Create an appropriate FormIllustration by interrogating the provided
        /// XmlNode containing form data from the template. This method is a 
        /// direct derivative of the previous method that derived the type from the
        /// nroform type.
        /// This is used in place of the CreateFormIllustration method to keep functionality
        /// consistent as we are no longer promoting the prior types (and so not always present).
        /// </summary>
        public static IFormIllustration ObsoleteGetFormIllustrationFromFormData(XmlNode formData)
        {
            //This method is prone to issue as the provided formdata may be XMLDocument rosot, not the intended element.
            //Files the issue that this is a guard against, but can't ensure all input will be provided safely.
            //This method should only ever receive form data
            if (typeof(XmlDocument).IsAssignableFrom(formData.GetType()))
            {
                // Steps from the document to its first child. If that child is an XML declaration
                // or comment rather than the data element, the check below throws.
                formData = formData.FirstChild;
            }

            // Only an element named exactly "data" is accepted as form data.
            if (formData.NodeType != XmlNodeType.Element || !formData.Name.Equals("data"))
                throw new ArgumentException("Provided XmlDocument is not form data");

            // The mgr_name attribute decides the illustration. If the attribute is absent,
            // SelectSingleNode returns null and reading Value throws NullReferenceException.
            var name = formData.SelectSingleNode("@mgr_name").Value;
            switch (name)
            {
                case "aipForm":
                    //Find if we are buy to let. Added default to ResiDip as the legacy systems and backwards
                    //compatibility muddle by using raldaroFormType of AIP for both Resi and BTL formTypes (raldaroFormTypes)
                    if (formData.SelectSingleNode("field[@name='yesNoBuyToLet']/@value").InnerText == "1")
                        return new BtlDip();
                    // Any yesNoBuyToLet value other than "1", such as "0" or an empty string,
                    // gives ResiDip.
                    return new ResiDip();
                case "fafForm":
                    return new ResiFaf();
                case "btlfafForm":
                    return new BtlFaf();
                case "kfiForm":
                    // A KFI form is resolved further from its own data into ResiKfi, BtlKfi or
                    // Kfi.
                    return GetKfiFormIllustrationFromFormData(formData);
                default:
                    // Any other mgr_name, such as "btldipForm", gives UnknownFormIllustration.
                    return new UnknownFormIllustration();
            }         
        }
    }
}
