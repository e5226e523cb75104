/*
 * Holds the primary applicant's surname and date of birth and the mortgaged property's postcode,
 * which WorldPayPayerDetails reads to fill its primary-recipient fields. The values are set either
 * directly or taken from the forms' personal-details and property models.
 */
using System;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
    public class PrimaryRecipientDetails
    {
        public string PrimaryApplicantLastName { get; set; }
        public DateTime? PrimaryApplicantDateOfBirth { get; set; }
        public string MortgagedPropertyPostcode { get; set; }

        /// <summary>
        /// Leaves all three values null.
        /// </summary>
        public PrimaryRecipientDetails() { }

        public PrimaryRecipientDetails(string primaryApplicantLastName, DateTime? primaryApplicantDateOfBirth, string mortgagedPropertyPostcode)
        {
            PrimaryApplicantLastName = primaryApplicantLastName;
            PrimaryApplicantDateOfBirth = primaryApplicantDateOfBirth;
            MortgagedPropertyPostcode = mortgagedPropertyPostcode;
        }

        /// <summary>
        /// Either argument may be null, and the values it would supply then stay null. Only the
        /// postcode is passed through the collector's standardising helper; the surname and date of
        /// birth are copied unchanged.
        /// </summary>
        public PrimaryRecipientDetails(IPersonalDetails primaryApplicantDetails, IProperty mortgagedProperty)
        {
            if (primaryApplicantDetails != null)
            {
                PrimaryApplicantLastName = primaryApplicantDetails.Surname;
                PrimaryApplicantDateOfBirth = primaryApplicantDetails.DateOfBirth;
            }

            if (mortgagedProperty != null)
            {
                MortgagedPropertyPostcode = WorldPayPaymentCollector.StandardiseFormsSharedModelPostcode(mortgagedProperty.PropertyDescription.PostCode);
            }
        }
    }
}
