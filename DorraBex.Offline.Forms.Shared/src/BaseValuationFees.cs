/*
 * Looks up the valuation report fee for a purchase price in a fee table loaded from the
 * ValuationFeeScales component. The table is parsed once into a lazily created shared instance and
 * dropped when a user logs out, so the next access reloads it. GetValuationReportFee builds an
 * XPath over the table rows, and GetFeeValue runs it and parses the fee.
 */
using System;
using System.Xml;
using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Utilities;
using DorraBex.Utilities.Events;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
    public class BaseValuationFees
    {
        private static BaseValuationFees instance;
        private static readonly object token = new object();

        private XmlDocument baseData;

        /// <summary>
        /// Double-checked locking creates the instance once. A missing or invalid component throws
        /// ComponentValidityException and leaves instance null, so a later access retries the load.
        /// </summary>
        public static BaseValuationFees Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (token)
                    {
                        if (instance == null)
                        {
                            var component = ComponentCache.GetComponent(ComponentName.ValuationFeeScales);
                            if (component == null || !component.IsValid())
                            {
                                throw new ComponentValidityException(string.Format("The component '{0}' is invalid.", ComponentName.ValuationFeeScales));
                            }

                            var xmlDoc = new XmlDocument();
                            using (var stream = component.Load())
                            {
                                xmlDoc.Load(stream);
                            }

                            instance = new BaseValuationFees(xmlDoc);

                            // Clearing instance on logout forces the next access to reload the
                            // table. A new subscription is added each time an instance is built.
                            SystemOptions.ApplicationEvents.Subscribe<UserLoggedOut>(userLoggedOut => instance = null);
                        }
                    }
                }
                return instance;
            }
        }

        private BaseValuationFees(XmlDocument table)
        {
            baseData = table;
        }

        public int GetValuationReportFee(int purchasePrice)
        {
            if (purchasePrice < 0)
            {
                throw new ArgumentException("Purchase price must be a positive integer");
            }

            // A row matches when column 1 is at most the price and column 2 is at least the price
            // or empty, so an empty upper bound makes the band open-ended; column 3 holds the fee.
            // For a price of 150000, a row with 100000 and 200000 matches. If bands overlap,
            // SelectSingleNode returns the first matching row in document order.
            var xPath =
                String.Format(
                    "/table/row[column[@id='1'][@value<={0}]][column[@id='2'][@value>={0} or @value='']]/column[@id='3']/@value",
                    purchasePrice);

            return GetFeeValue(xPath, purchasePrice);
        }


        /// <summary>
        /// Throws ArgumentOutOfRangeException when no row matches and InvalidCastException when the
        /// fee text does not parse as an integer.
        /// </summary>
        private int GetFeeValue(string xpath, int purchasePrice)
        {
            var feeNode = baseData.SelectSingleNode(xpath);
            if (feeNode == null)
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("No fee was found for purchase price of {0}", purchasePrice));
            }
            int fee = 0;

            if (!int.TryParse(feeNode.Value, out fee))
            {
                throw new InvalidCastException(string.Format("The obtained value of {0} is not an integer", feeNode.Value));
            }
            return fee;
        }
    }
}
