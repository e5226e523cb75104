/*
 * Decides whether one form field's value satisfies the rules held in its ValidationAttributes. The
 * public IsFieldValid returns true at once when legacy validation is disabled. Otherwise it reads
 * the controller's value and runs the private overload: the required checks first, then a
 * leading-or-doubled-space check, then one format rule, or the length limits when no format rule
 * is set. The controls table supplies three product combo boxes for the porting rule, and
 * reference data captured in the constructor backs the list-membership checks. Some failures write
 * an error code or message back into the attributes object.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Validation.ValidationStrategy
{
    internal class DefaultFieldValidationStrategy : FieldValidationStrategy
    {
        /// <summary>
        /// Holds the node ReferenceDataManager.ReferenceData returned at construction;
        /// oneof_ref_data lookups search this node. A later reassignment of that property does not
        /// reach this instance.
        /// </summary>
        private readonly XmlNode m_refData;
        /// <summary>
        /// Consulted only for mandatory_if_not_porting, and then the three groupScheme combo box
        /// keys must be present. A missing key yields null, whose Enabled access throws, and a
        /// value of any other type fails the ComboBox cast.
        /// </summary>
        private readonly Hashtable controls;

        public DefaultFieldValidationStrategy(Hashtable controls)
        {
            this.controls = controls;
            m_refData = ReferenceDataManager.ReferenceData;
        }

        /// <summary>
        /// With the legacy flag set, the field passes without its value being read. Otherwise the
        /// result depends only on the value and the attributes.
        /// </summary>
        public override bool IsFieldValid(ValidationController controller)
        {
            if (controller.Attributes.IsLegacyValdidationDisabled)
            {
                return true;
            }

            return IsFieldValid(controller.GetValue(), controller.Attributes);
        }

        /// <summary>
        /// Returns at the first failing rule. An empty value still reaches the later rules whenever
        /// required holds none of the three recognised words.
        /// </summary>
        private bool IsFieldValid(string theValue, ValidationAttributes attributes)
        {
            //if an optional field is empty return true
            if (attributes["required"] == "optional" && theValue.IsNullOrEmpty())
            {
                return true;
            }

            //if mandatory and empty return false
            if (attributes["required"] == "mandatory" && theValue.IsNullOrEmpty())
            {
                return false;
            }

            // We actually have a value in the field
            // if mandatory if not porting and empty return false
            if (attributes["required"] == "mandatory_if_not_porting" &&
                ((ComboBox)controls["groupScheme.cboProduct"]).Enabled && ((ComboBox)controls["groupScheme.cboProductGroup"]).Enabled && ((ComboBox)controls["groupScheme.cboProductType"]).Enabled && theValue.IsNullOrEmpty())
            {
                // Reached only when all three product combo boxes are enabled and the value is
                // empty. If any box is disabled, the empty value carries on to the later checks.
                return false;
            }

            // We actually have a value in the field
            // if the field contains 2 or more contigious spaces or a leading space return false
            if (theValue.StartsWith(" ") || theValue.IndexOf("  ", 0) > -1)
            {
                // This check runs before any format rule and overwrites error_message_ref with
                // E0064. Example: " 12" and "1  2" fail here, while "1 2 " passes, since a single
                // trailing space is neither leading nor doubled.
                attributes["error_message_ref"] = "E0064";
                return false;
            }

            // We actually have a value in the field

            // if a mask is present check for match
            if (attributes["mask"] != null && attributes["mask"] != String.Empty)
            {
                // The format rules form one else-if chain in the order mask, match,
                // number_between, date_is, date_between, aged_between, oneof_ref_data, so only the
                // first one set is applied. With both mask and match set, match is ignored, and
                // the length limits apply only when none is set.
                if (!ValidateAgainstMask(theValue, attributes["mask"]))
                {
                    return false;
                }
            }
                // if a match pattern is present check for match
            else if (attributes["match"] != null && attributes["match"] != String.Empty)
            {
                try
                {
                    // The pattern is built on every call. IsMatch succeeds on a match anywhere in
                    // the value unless the pattern is anchored with ^ and $.
                    Regex matchExpression = new Regex(attributes["match"]);
                    if (!matchExpression.IsMatch(theValue))
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // A pattern the Regex constructor rejects is logged and skipped, and the field
                    // then passes.
                    Logging.Log.Error(ex.Message, ex);
                }
            }
                // if a number between range is present get results from values table
            else if (attributes["number_between"] != null && attributes["number_between"] != String.Empty)
            {
                // Expects "low-high", split at the first '-'. Example: "1-99" gives inclusive
                // bounds 1 and 99, so "150" fails and "99" passes. If the value or either bound
                // will not convert, no range test runs and the field passes.
                if (attributes["number_between"].IndexOf("-") > -1)
                {
                    int value, lowest, highest;
                    // Convert the theValue and both limits to integer
                    if (Utils.ConvertToInt(theValue, out value) &&
                        Utils.ConvertToInt(attributes["number_between"].Substring(0, attributes["number_between"].IndexOf("-")), out lowest) &&
                        Utils.ConvertToInt(attributes["number_between"].Substring(attributes["number_between"].IndexOf("-") + 1), out highest))
                    {
                        // checks to see that the value is within the range
                        if (value < lowest || value > highest)
                        {
                            if (attributes["error_message_ref"] == null)
                            {
                                // The message is set only when no error_message_ref exists, so a
                                // configured code takes precedence over it.
                                attributes["error_message"] = "A number between " + lowest + " and " + highest + " must be entered!";
                            }

                            return false;
                        }
                    }
                }
                else
                {
                    // A number_between value with no '-' cannot be split into bounds, so every
                    // value fails.
                    return false;
                }
            }
                // if a date is present convert to date and get results from values tables
            else if (attributes["date_is"] != null && attributes["date_is"] != String.Empty)
            {
                DateTime valueDate;
                if (Utils.ConvertToDate(theValue, out valueDate))
                {
                    DateTime dateToTest;
                    if (attributes["date_is"] == "today")
                    {
                        // Only day, month and year are compared below, so the time of day in
                        // DateTime.Now does not matter.
                        dateToTest = DateTime.Now;
                    }
                    else
                    {
                        // If the date_is text does not convert, the comparison uses whatever the
                        // conversion left in dateToTest.
                        Utils.ConvertToDate(attributes["date_is"], out dateToTest);
                    }
                    if (valueDate.Day != dateToTest.Day || valueDate.Month != dateToTest.Month || valueDate.Year != dateToTest.Year)
                    {
                        return false;
                    }
                }
                else
                {
                    // A value that Utils.ConvertToDate cannot read fails the date_is rule.
                    return false;
                }
            }
                // if dates are present convert to dates and get results from values table
            else if (attributes["date_between"] != null && attributes["date_between"] != String.Empty)
            {
                DateTime valueDate;
                if (attributes["date_between"].IndexOf("-") > -1 && Utils.ConvertToDate(theValue, out valueDate))
                {
                    DateTime lowest;
                    DateTime highest;

                    // The text is split at the first '-', so neither bound may contain '-' itself,
                    // and a literal date bound needs another separator. Example:
                    // "oneYearAgo-today" gives the texts oneYearAgo and today.
                    string lowestText = attributes["date_between"].Substring(0, attributes["date_between"].IndexOf("-"));
                    string highestText = attributes["date_between"].Substring(attributes["date_between"].IndexOf("-") + 1);

                    // Keywords become dd/MM/yyyy text for the current date shifted as named, which
                    // drops the time of day. Utils.ConvertToDate then reads them back like any
                    // literal bound.
                    lowestText = ReplaceDate(lowestText);
                    highestText = ReplaceDate(highestText);

                    //check to see that the value is within the range
                    if (Utils.ConvertToDate(lowestText, out lowest) && Utils.ConvertToDate(highestText, out highest) &&
                        (valueDate > highest || valueDate < lowest))
                    {
                        // Both bounds are inclusive. When the value is not a date, there is no
                        // '-', or either bound will not convert, nothing fails and the field
                        // passes.
                        return false;
                    }
                }
            }
                // if dates are present in the field convert to dates and get results from values table
            else if (attributes["aged_between"] != null && attributes["aged_between"] != String.Empty)
            {
                DateTime dateOfBirth;
                int lowest, highest;
                // Expects whole-year bounds as "low-high". If there is no '-', or the date of
                // birth or either bound will not convert, the field passes.
                if (attributes["aged_between"].IndexOf("-") > -1 && Utils.ConvertToDate(theValue, out dateOfBirth) && Utils.ConvertToInt(attributes["aged_between"].Substring(0, attributes["aged_between"].IndexOf("-")), out lowest) && Utils.ConvertToInt(attributes["aged_between"].Substring(attributes["aged_between"].IndexOf("-") + 1), out highest))
                {
                    // Age comes from Utils.CalculateAge against now. With "18-75", an age of 17 or
                    // 76 fails, while 18 and 75 pass.
                    int age = Utils.CalculateAge(dateOfBirth, DateTime.Now);
                    if (age < lowest || age > highest)
                    {
                        return false;
                    }
                }
            }
                // if an 'oneof' clause is present get values from values tables
            else if (attributes["oneof_ref_data"] != null && attributes["oneof_ref_data"] != String.Empty)
            {
                // Membership is tested against the lists/<name> nodes of the stored reference
                // data.
                if (!ValidateAgainstm_refDataList(theValue, attributes["oneof_ref_data"]))
                {
                    return false;
                }
                if (attributes["match"] != null && attributes["match"] != String.Empty)
                {
                    Regex matchExpression = new Regex(attributes["match"]);
                    if (!matchExpression.IsMatch(theValue))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // if a valid lengths is present check the theValue length for max or min length overrun
                if (attributes["max_length"] != String.Empty && StringIs.Integer(attributes["max_length"]))
                {
                    // Length limits run only here, when no format rule is set. A max_length or
                    // min_length that is empty, or that StringIs.Integer rejects, is ignored.
                    int maxlength = 0;

                    Utils.ConvertToInt(attributes["max_length"], out maxlength);

                    // Trailing spaces are trimmed before counting, and leading ones were already
                    // rejected. With max_length 5, "abcde " passes and "abcdef" fails.
                    if (theValue.Trim().Length > maxlength)
                    {
                        return false;
                    }
                }

                if (attributes["min_length"] != String.Empty && StringIs.Integer(attributes["min_length"]))
                {
                    int minlength = 0;

                    Utils.ConvertToInt(attributes["min_length"], out minlength);

                    // The value is trimmed as above, so an empty value reaching here fails any
                    // min_length of 1 or more.
                    if (theValue.Trim().Length < minlength)
                    {
                        return false;
                    }
                }
            }
            // Reached when no rule failed, including the cases above where a bound or pattern
            // could not be read and its check was skipped.
            return true;
        }

        // calculates date from current date + any additionals
        private string ReplaceDate(string date)
        {
            // Maps the six keywords, matched case-sensitively, to the current date shifted as
            // named and formatted dd/MM/yyyy. An empty string or any other text, such as a literal
            // date, comes back unchanged.
            if (date != string.Empty)
            {
                switch (date)
                {
                    case "today":
                        DateTime today = DateTime.Now;
                        date = today.ToString("dd/MM/yyyy");
                        break;
                    case "tomorrow":
                        DateTime tomorrow = DateTime.Now;
                        tomorrow = tomorrow.AddDays(1);
                        date = tomorrow.ToString("dd/MM/yyyy");
                        break;
                    case "yesterday":
                        DateTime yesterday = DateTime.Now;
                        yesterday = yesterday.AddDays(-1);
                        date = yesterday.ToString("dd/MM/yyyy");
                        break;
                    case "oneYearAgo":
                        DateTime oneYearAgo = DateTime.Now;
                        oneYearAgo = oneYearAgo.AddYears(-1);
                        date = oneYearAgo.ToString("dd/MM/yyyy");
                        break;
                    case "threeMonthsAgo":
                        DateTime threeMonthsAgo = DateTime.Now;
                        threeMonthsAgo = threeMonthsAgo.AddMonths(-3);
                        date = threeMonthsAgo.ToString("dd/MM/yyyy");
                        break;
                    case "sixYearsAgo":
                        DateTime sixYearsAgo = DateTime.Now;
                        sixYearsAgo = sixYearsAgo.AddYears(-6);
                        date = sixYearsAgo.ToString("dd/MM/yyyy");
                        break;
                    default:
                        break;
                }
            }

            return date;
        }

        private bool ValidateAgainstm_refDataList(string theValue, string m_refDataList)
        {
            // The list name is appended to the XPath as it stands, so it must form a valid path
            // step under lists. An XPath error from SelectNodes is not caught here.
            XmlNodeList xList = m_refData.SelectNodes("lists/" + m_refDataList);
            if (xList != null)
            {
                foreach (XmlNode xNode in xList)
                {
                    // A value is valid only when it equals some node's ixvelor_id attribute exactly,
                    // with case counting.
                    if (xNode.Attributes["ixvelor_id"] != null && xNode.Attributes["ixvelor_id"].Value == theValue)
                    {
                        return true;
                    }
                }
            }

            // No matching node, or no nodes at all, means the value is not in the list.
            return false;
        }

        private bool ValidateAgainstMask(string theValue, string mask)
        {
            // The value must match the mask's length exactly and is checked one position at a
            // time. Example: mask "AAXX" accepts "ab12" but rejects "ab1c" at the fourth position
            // and "ab123" on length.
            if (theValue.Length == mask.Length)
            {
                for (int i = 0; i < theValue.Length; i++)
                {
                    string maskElem = mask.Substring(i, 1);
                    string elem = theValue.Substring(i, 1);

                    // Despite its name, maskChar holds the value's character at this position; the
                    // mask's character is maskElem.
                    char maskChar = elem.ToCharArray()[0];

                    switch (maskElem)
                    {
                        case "A":
                            // Passes any character whose code lies from 'A' through 'z' in ordinal
                            // order.
                            if ((maskChar >= 'A' && maskChar <= 'z'))
                            {
                                continue;
                            }
                            break;
                        case "X":
                            // Passes only the digits 0 to 9.
                            if (elem != " " && (maskChar >= '0' && maskChar <= '9'))
                            {
                                continue;
                            }
                            break;
                        default:
                            // Any mask character other than uppercase A or X, including a
                            // separator such as '-', accepts whatever character the value has
                            // there.
                            continue;
                    }

                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
