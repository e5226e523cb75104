using System;
using System.Linq;
using System.Xml;
using DorraBex.Utilities.StringUtils;
using System.Xml.XPath;

namespace DorraBex.Shared.Utilities
{
    public static class xmlData
    {
        /// <summary>
        /// This is the legacy text for a missing value; every ToLegacyFormat overload writes it for
        /// null.
        /// </summary>
        private const string NULLVAL = "{null}";

        /// <summary>
        /// Gets the NULLVal constant.
        /// </summary>
        /// <value>The value of the NULLVal constant</value>
        public static string NullValue
        {
            get { return NULLVAL; }
        }

        /// <summary>
        /// check if input string represents a null value
        /// </summary>
        /// <param name="theValue">input string</param>
        /// <returns>true if input is a null value</returns>
        public static bool isNull(this string theValue)
        {
            // Ordinal, case-sensitive match against the marker only; null and empty strings return
            // false.
            return theValue == NULLVAL;
        }

        public static bool IsNullOrEmpty(string theValue)
        {
            // Null, empty and the {null} marker all count as empty.
            return String.IsNullOrEmpty(theValue) || theValue == NULLVAL;
        }

        public static bool IsNotNullOrEmpty(this string theValue)
        {
            return !IsNullOrEmpty(theValue);
        }

        /// <summary>
        /// removes pound signs from input string
        /// </summary>
        /// <param name="withPound">input string</param>
        /// <returns>string with no pound signs</returns>
        public static string EscapeString(string withPound)
        {
            if (withPound == null || withPound.Length == 0)
            {
                return String.Empty;
            }
            // Only the pound sign is removed, so "£1,000" becomes "1,000".
            return withPound.Replace("£", "");
        }


        /// <summary>
        /// return the value of a xml node using its xpath
        /// </summary>
        /// <param name="xmlSearchNode">xml search node</param>
        /// <param name="xPath">xmlnode's xpath</param>
        /// <returns>string representing the node value or null if the node does not exist</returns>
        public static string ReadNodeValueAsStringOrNull(XmlNode xmlSearchNode, string xPath)
        {
            string value = null;
            // xmlSearchNode must not be null. A missing node and a node whose text is the {null}
            // marker both give null.
            XmlNode selectedNode = xmlSearchNode.SelectSingleNode(xPath);
            // If the node is null then return null
            if (selectedNode != null
                && !isNull(selectedNode.InnerText))
            {
                value = selectedNode.InnerText;
            }
            return value;
        }

       

        /// <summary>
        /// Converts the specified target to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The enum to convert.</param>
        /// <returns>An ASCII string representing teh converted enum.</returns>
        /// <example>
        /// <code>
        /// Enum x = MyEnum.Value;
        /// string legacy = x.ToLegacyFormat();
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this Enum target)
        {
            // Writes the underlying number, never the member name: FormType.MortgageReview gives
            // "16", and Dip | Faf gives "6".
            return target == null ? NULLVAL : Convert.ToInt32(target).ToString();
        }

        /// <summary>
        /// Converts the specified string to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The string to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        public static string ToLegacyFormat(this string target)
        {
            return target ?? NULLVAL;
        }

        /// <summary>
        /// Converts the specified Nullable&lt;bool&gt; to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The Nullable&lt;bool&gt; to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        /// <example>
        /// <code>
        /// bool? x = null;
        /// string legacy = x.ToLegacyFormat(); // {null}
        /// 
        /// x = true;
        /// legacy = x.ToLegacyFormat(); // true
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this bool? target)
        {
            return StringFrom.Bool(target);
        }

        /// <summary>
        /// Converts the specified int? to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The int? to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        /// <example>
        /// <code>
        /// int? x = null;
        /// string legacy = x.ToLegacyFormat(); // {null}
        /// 
        /// x = 1000;
        /// legacy = x.ToLegacyFormat(); // 1000
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this int? target)
        {
            // Null becomes the {null} marker, not an empty string.
            return target.HasValue ? target.Value.ToString() : NULLVAL;
        }

        /// <summary>
        /// Converts the specified uint? to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The uint? to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        /// <example>
        /// <code>
        /// uint? x = null;
        /// string legacy = x.ToLegacyFormat(); // {null}
        /// 
        /// x = 1000;
        /// legacy = x.ToLegacyFormat(); // 1000
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this uint? target)
        {
            return target.HasValue ? target.Value.ToString() : NULLVAL;
        }

        /// <summary>
        /// Converts the specified decimal? to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The decimal? to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        /// <example>
        /// <code>
        /// decimal? x = null;
        /// string legacy = x.ToLegacyFormat(); // {null}
        /// 
        /// x = 100.000;
        /// legacy = x.ToLegacyFormat(); // 100.000
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this decimal? target)
        {
            // Formatted with the current culture, so the decimal separator can differ from the
            // example.
            return target.HasValue ? target.Value.ToString() : NULLVAL;
        }

        /// <summary>
        /// Converts the specified DateTime? to a legacy-compatible format.
        /// </summary>
        /// <param name="target">The DateTime? to convert to legacy format.</param>
        /// <returns>A legacy-safe string.</returns>
        /// <example>
        /// <code>
        /// DateTime? x = null;
        /// string legacy = x.ToLegacyFormat(); // {null}
        /// 
        /// x = new DateTime(2008, 6, 1);
        /// legacy = x.ToLegacyFormat(); // 01/06/2008
        /// </code>
        /// </example>
        public static string ToLegacyFormat(this DateTime? target)
        {
            // "/" in a custom format stands for the culture's date separator, so the output can
            // differ where that separator is not "/".
            return target.HasValue ? target.Value.ToString("dd/MM/yyyy") : NULLVAL;
        }
    }
}
