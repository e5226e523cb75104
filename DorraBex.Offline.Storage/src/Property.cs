/*
 * Extends CaseInfo with a property record's number, master flag, address parts, status and the
 * online offers tied to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Offline.Storage
{
    public class Property : CaseInfo
    {
        public int PropertyRecordNumber { get; set; }

        public bool IsMasterProperty { get; set; }

        public string Applicant1DisplayName { get; set; }

        public string HouseNumber { get; set; }

        public string HouseName { get; set; }

        public string FlatOrFloorNumber { get; set; }

        public string PropertyStreet { get; set; }

        public string Status { get; set; }

        public DateTime StatusDate { get; set; }

        public string PropertyAddress
        {
            // For HouseName "", FlatOrFloorNumber "2" and HouseNumber "10", the result is "2 10".
            // PropertyStreet is not included.
            get { return (HouseName + " " + FlatOrFloorNumber + " " + HouseNumber).Trim().Replace("  ", " "); }
        }

        /// <summary>
        /// The list is created once with no setter, so callers add offers to this same instance.
        /// </summary>
        private readonly IList<OnlineOffer> _associatedOnlineOffers = new List<OnlineOffer>();

        public IList<OnlineOffer> AssociatedOnlineOffers
        {
            get { return _associatedOnlineOffers; }
        }
    }
}
