using System;
using System.Reflection;
using DorraBex.Framework.Model;
using DorraBex.Framework.Utility;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;

namespace DorraBex.DataModel.LegacyIntegration
{
    /// <summary>
    /// Converts framework values to legacy strings and passes on the metadata's FormType and
    /// IllustrationType when they are ones the legacy forms have.
    /// </summary>
    public class LegacyModelBindingHelpers
    {
        /// <summary>
        /// Gets the model value for legacy.
        /// </summary>
        /// <param name="i">The propertyInfo.</param>
        /// <param name="t">The model base type.</param>
        /// <param name="legacyXmlPath">Legacy Xml Path</param>
        /// <returns>The model value for legacy.</returns>
        /// <exception cref="System.InvalidOperationException">Unknown property type '" + i.PropertyType.Name + "' in mapping function for legacy xpath '" + legacyXmlPath + "'</exception>
        public static string GetModelValueForLegacy(PropertyInfo i, ModelBase t, string legacyXmlPath)
        {
            // The value is read from the instance passed in, not from the event sender.
            var value = i.GetValue(t, null);

            // If the xml isn't being bound and the framework model is null, assume xpath was {null}
            if (value == null)
            {
                // "{null}" is returned for a null value of any type, even an unsupported one,
                // before the type checks below.
                return "{null}";
            }

            if (i.PropertyType == typeof(bool?))
            {
                return xmlData.ToLegacyFormat((bool?)value);
            }

            if (i.PropertyType == typeof(int?))
            {
                return xmlData.ToLegacyFormat((int?)value);
            }

            if (i.PropertyType == typeof(uint?))
            {
                return xmlData.ToLegacyFormat((uint?)value);
            }

            if (i.PropertyType == typeof(decimal?))
            {
                return xmlData.ToLegacyFormat((decimal?)value);
            }

            if (i.PropertyType == typeof(DateTime?))
            {
                return xmlData.ToLegacyFormat((DateTime?)value);
            }

            if (i.PropertyType == typeof(string))
            {
                return xmlData.ToLegacyFormat((string)value);
            }

            // Enums are written as their integer value, for example an enum member with value 2 is
            // written as "2".
            if (i.PropertyType.IsNullableEnum())
            {
                // Export the integer value of the enum to legacy.
                // The subsequent call to SyncFrameworkEnumMetadataToLegacyXml will make sure that
                // the legacy XML is also updated with the corresponding enum name and description.
                return ((int)value).ToString();
            }

            // Only the nullable types listed above and string are supported; any other property
            // type throws here.
            throw new InvalidOperationException("Unknown property type '" + i.PropertyType.Name + "' in mapping function for legacy xpath '" + legacyXmlPath + "'");
        }

        /// <summary>
        /// Get an Illustration type from a FormMetadata item
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Unsupported illustration type</exception>
        public static IllustrationType GetIllustrationType(FormMetadata model)
        {
            // A missing illustration type maps to Unknown rather than throwing.
            if (!model.IllustrationType.HasValue)
            {
                return IllustrationType.Unknown;
            }

            switch (model.IllustrationType.Value)
            {
                case DataModel.Enums.IllustrationType.BuyToLet:
                    return IllustrationType.BuyToLet;

                case DataModel.Enums.IllustrationType.Residential:
                    return IllustrationType.Residential;

                case DataModel.Enums.IllustrationType.Unknown:
                    return IllustrationType.Unknown;

                default:
                    // Any framework value added later without a case here fails at runtime.
                    throw new InvalidOperationException("Unsupported illustration type '" + model.IllustrationType.Value + "' passed to model mapping adaptor");
            }
        }

        /// <summary>
        /// Get a FormType from a FormModel
        /// </summary>
        /// <param name="model"> The <see cref="FormMetadata"/> model</param>
        /// <returns>The <see cref="FormType"/></returns>
        /// <exception cref="System.InvalidOperationException">Unsupported form type</exception>
        public static FormType GetFormType(FormMetadata model)
        {
            // FormType has no null check, unlike IllustrationType, so a missing value throws from
            // .Value.
            switch (model.FormType.Value)
            {
                case DataModel.Enums.FormType.Kfi:
                    return FormType.Kfi;

                case DataModel.Enums.FormType.Dip:
                    return FormType.Dip;

                case DataModel.Enums.FormType.Faf:
                    return FormType.Faf;

                default:
                    throw new InvalidOperationException("Unsupported form type '" + model.FormType.Value + "' passed to model mapping adaptor");
            }
        }
    }
}
