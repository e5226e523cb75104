/*
 * Checks that an applicant's address history covers an occupancy period, adding error codes to the
 * results table under prefixed field keys, and then runs the base applicant checks. The period
 * comes from a system parameter, using the buy-to-let set when IsBtl is true and the residential
 * set otherwise. The history is walked from the current address's move-in date (or, failing that,
 * the existing account completion date) back through PreviousAddresses in list order, with each
 * entry's move-in date becoming the reference date for the next entry.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Validation.Generic;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.AIPValidation
{
    [Serializable]
    public class AIPApplicantValidator : ApplicantValidator
    {
        public string Guarantor { get; set; }
        public string ReceiveInformation { get; set; }
        public bool IsBtl { get; set; }
        public string ExistingAccountCompletionDate { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Set once in the constructor to the system parameter minus one; used only as an argument
        /// of the AIP0041 message.
        /// </summary>
        private readonly int _maxResiAddresses;
        private readonly int _maxBtlAddresses;

        public AIPApplicantValidator()
        {
            ReceiveInformation = "2";
            Guarantor = "2";
            _maxResiAddresses = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_ADDRESSES") - 1;
            _maxBtlAddresses = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_ADDRESSES") - 1;
        }

        [CustomValidation]
        public void Validate(Hashtable results, XmlNode refData, string prefix)
        {
            var occupancyPeriod = ReferenceDataManager
                .ObsoleteGetSystemParameterAsInt(IsBtl ? "BTL_OCCUPANCY_PERIOD" : "RESI_OCCUPANCY_PERIOD");

            DateTime date;
            // If the current move-in date doesn't convert, the completion date is tried instead;
            // if neither converts, the history check is skipped and only base.Validate runs.
            if (Utils.ConvertToDate(CurrentAddress.DateMovedIn, out date) ||
                Utils.ConvertToDate(ExistingAccountCompletionDate, out date))
            {
                // True when the reference date lies within the last occupancyPeriod years. For
                // example, with a period of 3 and a move-in one year ago, earlier addresses are
                // needed.
                if (date > DateTime.Now.AddYears(0 - occupancyPeriod))
                {
                    if (PreviousAddresses.Count > 0)
                    {
                        var additionalAddressRequired = false;
                        var maxPeriodOfYearsReached = false;
                        var i = 0;

                        foreach (AddressValidator address in PreviousAddresses)
                        {
                            var previousAddressDateMovedIn = Utils.ConvertToDate(address.DateMovedIn);
                            // Each previous address must have moved in strictly before the
                            // reference date. A failure on the last entry sets the flag that
                            // suppresses AIP0041 below.
                            if (date <= previousAddressDateMovedIn)
                            {
                                var errorMessage = i == 0 ? "AIP0002" : "AIP0040";
                                Utils.AddToHash(results, prefix + "PreviousAddresses[" + i + "].DateMovedIn", errorMessage);
                                if (i == PreviousAddresses.Count - 1)
                                {
                                    additionalAddressRequired = true;
                                }
                            }

                            if (previousAddressDateMovedIn != DateTime.MinValue)
                            {
                                if (previousAddressDateMovedIn < DateTime.Now.AddYears(0 - occupancyPeriod))
                                {
                                    // Once any address reaches back past the period, this flag
                                    // stays true for the rest of the loop and the history counts
                                    // as long enough.
                                    maxPeriodOfYearsReached = true;
                                }
                            }
                            // Chains the comparison, so move-in dates must descend down the list.
                            date = previousAddressDateMovedIn;

                            i++;
                        }

                        // For example, take a period of 3, a current move-in one year ago and one
                        // previous address from two years ago. The loop adds no errors and sets
                        // neither flag, so AIP0041 is added on PreviousAddresses[0].
                        if (!maxPeriodOfYearsReached && !additionalAddressRequired)
                        {
                            var maxAddresses = (IsBtl ? _maxBtlAddresses : _maxResiAddresses).ToString();
                            Utils.AddToHash(results, prefix + "PreviousAddresses[" + (PreviousAddresses.Count - 1) + "].DateMovedIn",
                                new string[] { "AIP0041", occupancyPeriod.ToString(), maxAddresses });
                        }
                    }
                    else
                    {
                        Utils.AddToHash(results, prefix + "DateMovedIn", "AIP0003");
                    }
                }
            }
            base.Validate(results, refData, prefix);
        }
    }
}
