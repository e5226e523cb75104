/*
 * Holds one repossession entry and, during validation, records error AIP0012 under the given key
 * prefix when its repossession date is later than today.
 */
using System.Xml;
using DorraBex.Offline.Validation;
using DorraBex.Shared.Utilities;
using System;
using System.Collections;

namespace DorraBex.Offline.Validation.Generic
{
    [Serializable]
    public class RepossessionValidator
    {
        private string whoseRepossession;
        private string repossessionDate;

        [CustomValidation]
        public void Validate(Hashtable results, XmlNode refData, string prefix)
        {
            var repossessionDateTime = Utils.ConvertToDate(repossessionDate);

            // The comparison is with today's date at midnight, so a date of today passes and only
            // a future date fails; the prefix keeps the keys of separate entries distinct.
            if (repossessionDateTime > DateTime.Today)
            {
                 Utils.AddToHash(results, prefix+"RepossessionDate", "AIP0012");
            }
        }

        public string WhoseRepossession { get => whoseRepossession; set => whoseRepossession = value; }
        public string RepossessionDate { get => repossessionDate; set => repossessionDate = value; }
    }
}
