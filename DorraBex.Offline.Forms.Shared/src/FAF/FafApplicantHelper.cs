/*
 * Wraps one applicant node and derives that applicant's position, addresses and personal details
 * from it. CurrentAddress picks the address taken from the DIP when that address says it is
 * current, and falls back to the optional alternate address otherwise. Every property creates a
 * new wrapper on each read.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    public class FafApplicantHelper
    {
        private readonly XmlNode applicantData;

        public FafApplicantHelper(XmlNode applicantData)
        {
            this.applicantData = applicantData;
        }

        public int Position
        {
            get
            {
                // Counts every earlier applicant sibling, whether or not it is in scope, so the
                // third applicant node gives 3 even if the first is out of scope.
                return applicantData.SelectNodes("preceding-sibling::applicant").Count + 1;
            }
        }

        public IApplicantAddressInfo AddressFromDIP
        {
            get
            {
                // A wrapper is returned even when the node is missing, and its plain address parts
                // then read as null.
                var addressElement = applicantData.SelectSingleNode("address_from_dip");
                return new FafApplicantAddressInfo(addressElement);
            }
        }

        public IApplicantAddressInfo AlternateAddress
        {
            get
            {
                var addressElement = applicantData.SelectSingleNode("current_address_optional");
                bool addressIsInScope = ModelUtils.ObsoleteIsInScope(addressElement);
                if(!addressIsInScope)
                {
                    // Out of scope means there is no alternate address, so callers of
                    // CurrentAddress can receive null.
                    return null;
                }
                return new FafApplicantAddressInfo(addressElement);
            }
        }

        public IApplicantAddressInfo CurrentAddress
        {
            get
            {
                var address = AddressFromDIP;
                if (!address.IsCurrentAddress)
                {
                    // This may set address to null when the alternate is out of scope.
                    address = AlternateAddress;
                }
                return address;
            }
        }

        public IPersonalDetails PersonalDetails
        {
            get
            {
                return new FafPersonalDetails(applicantData);
            }
        }
    }
}
