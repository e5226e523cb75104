/*
 * Looks up the maximum loan-to-value figure for a purchase price from one of two XML tables,
 * chosen by mortgage type through GetScale. Each table is loaded from a component on its first
 * request and kept in a static cache that all threads share under one lock. The logout
 * subscription empties that cache, so the next request reloads the table. GetMaximumLTV picks a
 * value column from the repayment method and porting flag and finds the price band row by XPath.
 * For new builds it then caps the result with a dwelling-type column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.Events;

namespace DorraBex.Offline.Forms.Shared
{
    public class LtvScale
    {
        // Statics
        private static readonly Object Token = new Object();

        /// <summary>
        /// Reads, writes and the Clear run from the logout event all happen inside the lock.
        /// </summary>
        private static readonly Dictionary<ScaleTypes, LtvScale> CachedScales = new Dictionary<ScaleTypes, LtvScale>();

        /// <summary>
        /// Runs once before the class is first used, so the logout handler is registered before any
        /// table can be cached.
        /// </summary>
        static LtvScale()
        {
            // Subscribe to logout event to clear cache
            SystemOptions.ApplicationEvents.Subscribe< UserLoggedOut>(userLoggedOut => { lock (Token) { CachedScales.Clear(); } });
        }

        private enum ScaleTypes
        {
            ResidentialNewLoan,
            ResidentialRemortgage
        }

        private static LtvScale ResidentialNewLoan => GetTable(ScaleTypes.ResidentialNewLoan, ComponentName.ResiNewLoanLTVScale);

        private static LtvScale ResidentialRemortgage => GetTable(ScaleTypes.ResidentialRemortgage, ComponentName.ResiRemtgLTVScale);

        private static LtvScale GetTable(ScaleTypes type, ComponentName componentName)
        {
            // All access to the cache is under the lock, which stops two threads loading and
            // adding the same key, since Add throws on duplicates.
            lock (Token)
            {
                // Load on first request for this type.
                if (!CachedScales.ContainsKey(type))
                {
                    Component scale = ComponentCache.GetComponent(componentName);

                    // A missing or invalid component throws before Add is reached, so nothing is
                    // cached for that type and a later call tries the load again.
                    if (scale == null || !scale.IsValid())
                        throw new ComponentValidityException(string.Format("The component '{0}' is invalid.", componentName));

                    // Load scale from resource.
                    XmlDocument table = new XmlDocument();

                    using (Stream stream = scale.Load())
                    {
                        table.Load(stream);
                    }

                    CachedScales.Add(type, new LtvScale(table));
                }

                return CachedScales[type];
            }
        }

        private XmlDocument baseData;

        private LtvScale(XmlDocument table)
        {
            // Keep a reference to this table.
            baseData = table;
        }

        public int GetMaximumLTV(LtvScaleDeterminants determinants, int purchasePrice)
        {
            if (purchasePrice < 0)
            {
                throw new ArgumentException("Purchase price must be a positive integer");
            }

            // Default column for non-repayment methods.
            int ltvValueColumn = 3;

            // Columns 4 and 5 apply only to capital and interest, with 5 used when porting; every
            // other repayment method reads column 3.
            if (DorraBex.DataModel.Enums.RepaymentMethod.CapitalAndInterest.Equals(determinants.RepaymentMethod))
            {
                ltvValueColumn = determinants.IsPorting ? 5 : 4;
            }

            int ltv = ConvertToInt(GetLTVValueNodeFromColumn(ltvValueColumn, purchasePrice));

            if (determinants.IsNewBuild)
            {
                // Example: if the repayment column gives 90 and the dwelling column gives 85, the
                // result is 85; a dwelling value of 95 would leave it at 90.
                int maxLtvForDwellingType = GetMaxLTVForDwellingType(determinants.PropertyType, purchasePrice);

                // Find lower of new build / dwelling type LTV.
                if (maxLtvForDwellingType < ltv)
                {
                    ltv = maxLtvForDwellingType;
                }
            }

            return ltv;
        }

        private int GetMaxLTVForDwellingType(PropertyType propertyType, int purchasePrice)
        {
            bool isTwoPlusWithPointFive = PropertyType.TwoPlusWithPointFive.Equals(propertyType) || PropertyType.FourPlusWithPointFive.Equals(propertyType) || PropertyType.OtherPlusWithPointFive.Equals(propertyType);

            // The three point-five property types read column 6; every other property type reads
            // column 7.
            int ltvValueColumn = isTwoPlusWithPointFive ? 6 : 7;

            int ltv = ConvertToInt(GetLTVValueNodeFromColumn(ltvValueColumn, purchasePrice));

            return ltv;
        }

        private XmlNode GetLTVValueNodeFromColumn(int valueColumn, int purchasePrice)
        {
            // Selects the row whose column 1 is at most the price and whose column 2 is at least
            // the price or empty, so an empty upper bound makes an open top band. For a price of
            // 250000, a row running from 200000 to a blank upper bound matches. If bands overlap,
            // SelectSingleNode returns the first matching row in document order.
            string xpath = string.Format("/table/row[column[@id='1'][@value<={0}]][column[@id='2'][@value>={0} or @value='']]/column[@id='{1}']/@value", purchasePrice, valueColumn);

            XmlNode node = baseData.SelectSingleNode(xpath);

            if (node == null)
            {
                // No LTV found... Should be due to extreme property price input.
                throw new ArgumentOutOfRangeException(string.Format("No maximum LTV was found for purchase price of {0}", purchasePrice));
            }

            return node;
        }

        private static int ConvertToInt(XmlNode value)
        {
            int intVal = 0;

            // An empty value or a decimal such as 85.5 fails the parse and throws, rather than
            // coming back as 0.
            if (!int.TryParse(value.Value, out intVal))
            {
                throw new InvalidCastException(string.Format("The obtained value of {0} is not an integer", value.Value));
            }

            return intVal;
        }

        public static LtvScale GetScale(MortgageType mortgageType)
        {
            // Every mortgage type other than NewLoan gets the remortgage table.
            if (MortgageType.NewLoan.Equals(mortgageType))
                return ResidentialNewLoan;
            else
                return ResidentialRemortgage;
        }
    }
}
