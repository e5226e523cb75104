/*
 * Holds optional case search criteria and tests a case against all of them at once. Matches checks
 * each set criterion in turn and rejects the case at the first that fails, so a case passes only
 * when every set criterion holds. AreSet tells whether any criterion would filter at all, and the
 * metadata repository passes Matches as the predicate that narrows its list of cases.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// The case management search criteria; a criterion left unset does not filter.
    /// </summary>
    public class FilterOptions
    {
        public DateTime? CreatedAfter { get; set; }

        public DateTime? CreatedBefore { get; set; }

        public DateTime? SubmittedAfter { get; set; }

        public DateTime? SubmittedBefore { get; set; }

        public FormType? FormType { get; set; }

        public IllustrationType? IllustrationType { get; set; }

        public int? Intermediary { get; set; }

        public string RouteName { get; set; }

        public string Surname { get; set; }

        public string PostCode { get; set; }

        public string Reference { get; set; }

        public FormStatus? Status { get; set; }

        public bool AreSet
        {
            get
            {
                // A string criterion counts as set when it is non-empty, which is the same test
                // Matches uses; a string of only spaces counts as set.
                return CreatedAfter.HasValue || CreatedBefore.HasValue || SubmittedAfter.HasValue || SubmittedBefore.HasValue
                       || FormType.HasValue || IllustrationType.HasValue || Intermediary.HasValue || Status.HasValue
                       || !string.IsNullOrEmpty(RouteName) || !string.IsNullOrEmpty(Surname)
                       || !string.IsNullOrEmpty(PostCode) || !string.IsNullOrEmpty(Reference);
            }
        }

        /// <summary>
        /// Dates compare by day, both ends included. Surname and postcode match the start of either
        /// applicant's, ignoring case (and spaces for postcodes); the reference matches any part of
        /// the case id.
        /// </summary>
        public bool Matches(Case @case)
        {
            // Only the date parts are compared, so with CreatedBefore at 10:00 on some day, a case
            // created at 18:00 that same day still passes.
            if (CreatedAfter.HasValue && @case.CreationDate.Date < CreatedAfter.Value.Date) return false;
            if (CreatedBefore.HasValue && @case.CreationDate.Date > CreatedBefore.Value.Date) return false;
            if (SubmittedAfter.HasValue && @case.SubmittedDate.Date < SubmittedAfter.Value.Date) return false;
            if (SubmittedBefore.HasValue && @case.SubmittedDate.Date > SubmittedBefore.Value.Date) return false;
            // A case with no illustration fails any form type or illustration type criterion.
            if (FormType.HasValue && (@case.FormIllustration == null || @case.FormIllustration.FormType != FormType.Value)) return false;
            if (IllustrationType.HasValue && (@case.FormIllustration == null || @case.FormIllustration.IllustrationType != IllustrationType.Value)) return false;
            // The number is turned into text and must equal the stored user id exactly, so a
            // stored "042" does not match 42.
            if (Intermediary.HasValue && @case.RALDAROUserID != Intermediary.Value.ToString()) return false;
            // The status is compared by the enum's numeric value against the case's status id.
            if (Status.HasValue && @case.StatusId != (int)Status.Value) return false;
            if (!string.IsNullOrEmpty(RouteName) && !string.Equals(@case.Club, RouteName, StringComparison.OrdinalIgnoreCase)) return false;
            // The criterion is trimmed first, so " Smi" matches "Smith"; a missing applicant
            // surname never matches.
            if (!string.IsNullOrEmpty(Surname) && !StartsWith(@case.Applicant1Surname, Surname.Trim()) && !StartsWith(@case.Applicant2Surname, Surname.Trim())) return false;
            // Spaces are removed from both sides, so "AB1 2" matches "AB12CD".
            if (!string.IsNullOrEmpty(PostCode) && !StartsWith(Squash(@case.Applicant1Postcode), Squash(PostCode)) && !StartsWith(Squash(@case.Applicant2Postcode), Squash(PostCode))) return false;
            // A null case id is treated as empty text, so it fails any non-empty reference.
            if (!string.IsNullOrEmpty(Reference) && (@case.CaseID ?? string.Empty).IndexOf(Reference.Trim(), StringComparison.OrdinalIgnoreCase) < 0) return false;
            return true;
        }

        private static bool StartsWith(string value, string start)
        {
            // A null value never matches, even an empty start.
            return value != null && value.StartsWith(start, StringComparison.OrdinalIgnoreCase);
        }

        private static string Squash(string postcode)
        {
            // Only space characters are removed; tabs and other whitespace stay.
            return postcode == null ? null : postcode.Replace(" ", string.Empty);
        }
    }
}
