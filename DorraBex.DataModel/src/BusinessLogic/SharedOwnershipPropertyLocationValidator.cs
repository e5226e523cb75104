/*
 * Checks a shared-ownership property location against allowed locations taken from configuration.
 * On construction it reads a comma-separated token and maps each entry to the member of
 * TLocationEnum whose description matches. It also builds an error message naming the allowed
 * locations, and IsValid then tests values against that fixed list. TLocationEnum must be an enum
 * type, since the lookup calls Enum.GetValues on it and casts its values to Enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessLogic
{
    public class SharedOwnershipPropertyLocationValidator<TLocationEnum>
    {
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Built once in the constructor, so configuration changes after that are not seen by this
        /// instance.
        /// </summary>
        private readonly IList<TLocationEnum> _allowedPropertyLocations;

        public SharedOwnershipPropertyLocationValidator()
        {
            IList<string> allowedLocationDescriptions = GetAllowedLocationDescriptions();

            _allowedPropertyLocations = CreateAllowedEnumValueListFromDescriptions(allowedLocationDescriptions);
            ErrorMessage = CreateErrorMessage();
        }

        public bool IsValid(TLocationEnum value)
        {
            // An empty list, which happens when no configured entry matches any enum description,
            // allows every value.
            if (!_allowedPropertyLocations.Any()) return true;
            return _allowedPropertyLocations.Contains(value);
        }

        /// <summary>
        /// Entries that match no enum member are dropped without error, and a repeated entry is
        /// added twice.
        /// </summary>
        private IList<TLocationEnum> CreateAllowedEnumValueListFromDescriptions(IEnumerable<string> descriptions)
        {
            var allowedLocations = new List<TLocationEnum>();
            foreach (string description in descriptions)
            {
                TLocationEnum locationEnum;
                if (LookupEnumByDescription(description, out locationEnum))
                {
                    allowedLocations.Add(locationEnum);
                }
            }
            return allowedLocations;
        }

        private string CreateErrorMessage()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("For Shared Ownership applications, only ");
            // Joins the items with commas and puts " and " before the last one: A, B, C gives
            // "only A, B and C are allowed", and a single A gives "only A is allowed".
            for (int i = 0; i < _allowedPropertyLocations.Count; i++)
            {
                TLocationEnum enumValue = _allowedPropertyLocations[i];
                if (i > 0)
                {
                    if (i == _allowedPropertyLocations.Count - 1)
                    {
                        builder.Append(" and ");
                    }
                    else
                    {
                        builder.Append(", ");
                    }
                }
                builder.Append(((Enum)(object) enumValue).GetEnumDescription());
            }
            builder.Append(_allowedPropertyLocations.Count > 1 ? " are allowed" : " is allowed");
            return builder.ToString();
        }

        private bool LookupEnumByDescription(string description, out TLocationEnum locationEnum)
        {
            locationEnum = default(TLocationEnum);
            IEnumerable<TLocationEnum> enumValueCollection = Enum.GetValues(typeof(TLocationEnum)).Cast<TLocationEnum>();

            foreach (TLocationEnum enumValue in enumValueCollection)
            {
                // The comparison ignores case using the invariant culture, and the first matching
                // member in declaration order wins.
                if (((Enum)(object) enumValue).GetEnumDescription().
                    Equals(description, StringComparison.InvariantCultureIgnoreCase))
                {
                    locationEnum = enumValue;
                    return true;
                }
            }
            return false;
        }

        private IList<string> GetAllowedLocationDescriptions()
        {
            var allowedDescriptions = new List<string>();

            string locationListCommaSeparated = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("SHARED_OWNERSHIP_ALLOWED_PROPERTY_LOCATIONS");

            // Entries are split on commas and trimmed, and empty ones are discarded, so "A, ,B,"
            // yields A and B.
            string[] descriptions = locationListCommaSeparated.TrimEnd().Split(new [] {","},
                                                                                StringSplitOptions.RemoveEmptyEntries);

            foreach (string description in descriptions)
            {
                string trimmedDescription = description.Trim();

                if (!string.IsNullOrEmpty(trimmedDescription))
                {
                    allowedDescriptions.Add(trimmedDescription);
                }
            }

            // With nothing configured the list falls back to England alone, which still has to
            // match an enum description to take effect.
            if (allowedDescriptions.IsEmpty())
            {
                allowedDescriptions.Add("England");
            }

            return allowedDescriptions;
        }

    }
}
