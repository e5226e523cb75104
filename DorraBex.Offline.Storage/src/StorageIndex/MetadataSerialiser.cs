/*
 * Converts text in search index entries into typed values for derived serialisers, and copies a
 * stored case track response into a CaseInfo. Every getter goes through GetElementInnerText, so a
 * null node or an XPath matching nothing yields empty text, which then fails the number, boolean
 * and date parses and falls back to the type's empty value. AddCaseTrackHistory builds the status
 * history in document order: each business area's header row is added before its group rows, and
 * its index is recorded so header rows can be told apart from group rows.
 */
using System;
using System.Globalization;
using System.Xml;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// Reads values out of search index entries; a missing node or text that does not convert
    /// gives the type's empty value.
    /// </summary>
    public abstract class MetadataSerialiser
    {
        /// <summary>
        /// Tried first and parsed with the invariant culture, so the day-before-month order does
        /// not depend on the machine's culture.
        /// </summary>
        private const string DateFormat = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Fallback for date text not in the exact pattern, read with the day before the month.
        /// </summary>
        private static readonly CultureInfo GbCulture = CultureInfo.CreateSpecificCulture("en-GB");

        protected static string GetElementInnerText(XmlNode node, string xpath)
        {
            // A null node is treated like a missing element instead of throwing.
            XmlNode found = node == null ? null : node.SelectSingleNode(xpath);
            return found == null ? string.Empty : found.InnerText;
        }

        protected static int GetElementInnerTextAsInt(XmlNode node, string xpath)
        {
            return GetElementInnerTextAsInt(node, xpath, 0);
        }

        protected static int GetElementInnerTextAsInt(XmlNode node, string xpath, int defaultValue)
        {
            int value;
            // NumberStyles.Integer allows surrounding whitespace and a leading sign but no
            // thousands separators, so "1,000" gives the default.
            return int.TryParse(GetElementInnerText(node, xpath), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        protected static bool GetElementInnerTextAsBool(XmlNode node, string xpath)
        {
            bool value;
            // Only "true" or "false", in any case, parse; anything else, including "1", gives
            // false.
            return bool.TryParse(GetElementInnerText(node, xpath).Trim(), out value) && value;
        }

        protected static float GetElementInnerTextAsFloat(XmlNode node, string xpath)
        {
            float value;
            // A dot is the decimal point whatever the machine culture, and no thousands separators
            // are allowed, so "1,5" gives 0.
            return float.TryParse(GetElementInnerText(node, xpath), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
        }

        /// <summary>
        /// Dates are kept as "dd/MM/yyyy HH:mm:ss"; other UK date text is accepted too.
        /// </summary>
        protected static DateTime GetElementInnerTextAsDate(XmlNode node, string xpath)
        {
            string text = GetElementInnerText(node, xpath);
            DateTime value;
            // Text exactly in the stored pattern is read first; otherwise the en-GB parse accepts
            // other day-first forms, such as a date without a time.
            if (DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                || DateTime.TryParse(text, GbCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            // Empty or unreadable text gives DateTime.MinValue.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Copies the last case track response kept on the entry: each business area becomes a
        /// stage header row in the history, followed by a row for each of its groups, and the
        /// valuation details fill the property fields.
        /// </summary>
        protected static void AddCaseTrackHistory(XmlNode indexEntry, CaseInfo caseInfo)
        {
            // Entries without a stored response are left untouched, including the term, rate and
            // property fields set below.
            XmlNode response = indexEntry.SelectSingleNode("caseTrackResponse");
            if (response == null)
            {
                return;
            }

            foreach (XmlNode businessArea in response.SelectNodes("BUSINESSAREA"))
            {
                // Header rows carry the area name and status with no date; addStatus returns the
                // new row's index, which is then recorded to mark that row as a stage header.
                int headerIndex = caseInfo.addStatus(new Status(GetElementInnerText(businessArea, "@NAME"), DateTime.MinValue,
                                                                GetElementInnerText(businessArea, "@AREASTATUS")));
                caseInfo.addStageHeaderIndex(headerIndex);

                foreach (XmlNode group in businessArea.SelectNodes("GROUP"))
                {
                    // A group without a readable COMPLETIONDATE gets DateTime.MinValue from the
                    // date reader.
                    caseInfo.addStatus(new Status(GetElementInnerText(group, "NAME"), GetElementInnerTextAsDate(group, "COMPLETIONDATE"),
                                                  GetElementInnerText(group, "TEXT")));
                }
            }

            // Missing response fields are set to empty strings, replacing any values already on
            // the CaseInfo.
            caseInfo.Term = GetElementInnerText(response, "TERMYEARS");
            caseInfo.ProductInterestRate = GetElementInnerText(response, "INTERESTRATE");
            caseInfo.RepaymentMethod = GetElementInnerText(response, "REPAYMENTMETHOD");
            caseInfo.ValuationDate = GetElementInnerText(response, "VALAPPOINTDATE");

            // Property details are read from the index entry itself, not from inside the response,
            // and only when a response exists.
            XmlNode propertyDetails = indexEntry.SelectSingleNode("propertyDetails");
            if (propertyDetails != null)
            {
                caseInfo.PropertyType = GetElementInnerText(propertyDetails, "TYPE");
                caseInfo.PropertyStyle = GetElementInnerText(propertyDetails, "STYLE");
                caseInfo.YearBuilt = GetElementInnerText(propertyDetails, "YEARBUILT");
                caseInfo.LivingRooms = GetElementInnerText(propertyDetails, "NOOFLIVINGROOMS");
                caseInfo.Bedrooms = GetElementInnerText(propertyDetails, "NOOFBEDROOMS");
                caseInfo.Tenure = GetElementInnerText(propertyDetails, "TENURE");
                caseInfo.GroundRent = GetElementInnerText(propertyDetails, "GROUNDRENT");
                caseInfo.UnexpiredTerm = GetElementInnerText(propertyDetails, "UNEXPIREDTERM");
                caseInfo.PresentMarketValue = GetElementInnerText(propertyDetails, "PRESENTVAL");
                caseInfo.ProposedMarketValue = GetElementInnerText(propertyDetails, "POSTWORKSVALUATION");
                caseInfo.Retention = GetElementInnerText(propertyDetails, "RETENTIONAMOUNT");
                caseInfo.ReinstatementCost = GetElementInnerText(propertyDetails, "REINSTATEMENTCOST");
            }
        }
    }
}
