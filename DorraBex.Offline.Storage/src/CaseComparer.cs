/*
 * Orders Case objects for non-generic sorts such as ArrayList.Sort, choosing the compared property
 * and the direction once in the constructor. Null cases come first in an ascending sort and last
 * in a descending one. The decision and status-date columns are compared directly, while string
 * columns go through a helper that treats null as empty and reverses the result for a descending
 * sort.
 */
using System.Collections;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Storage
{
    public class CaseComparer : IComparer
    {
        private readonly SortDirection _sortDirection;

        private readonly SortBy _sortByProperty;

        public CaseComparer(SortBy sortByProperty, SortDirection direction)
        {
            _sortByProperty = sortByProperty;
            _sortDirection = direction;
        }


        /// <summary>
        /// Each argument is cast to Case, so an argument of another type throws
        /// InvalidCastException, while null passes the cast and is handled below.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            var firstCase = (Case) x;
            var secondCase = (Case) y;
            if (firstCase == null && secondCase == null)
            {
                return 0;
            }
            // Null is treated as the smallest value, so a null case sorts first ascending and last
            // descending.
            if (firstCase == null)
            {
                if (_sortDirection == SortDirection.Descending)
                {
                    return 1;
                }
                return -1;
            }
            if (secondCase == null)
            {
                if (_sortDirection == SortDirection.Descending)
                {
                    return -1;
                }
                return 1;
            }
            switch (_sortByProperty)
            {
                case SortBy.DECISION:
                    if (_sortDirection == SortDirection.Descending)
                        return secondCase.Decision.CompareTo(firstCase.Decision);
                    else
                        return firstCase.Decision.CompareTo(secondCase.Decision);
                case SortBy.CASE_ID:
                    // Every string column passes Ascending as the reference direction. The helper
                    // compares it with the field, so a descending comparer flips the sign: for "A"
                    // and "B", ascending gives a negative result and descending a positive one.
                    return StringComparison(firstCase.CaseID, secondCase.CaseID, SortDirection.Ascending);
                case SortBy.CLUB:
                    return StringComparison(firstCase.Club, secondCase.Club, SortDirection.Ascending);
                case SortBy.APP1_SURNAME:
                    return StringComparison(firstCase.Applicant1Surname, secondCase.Applicant1Surname,
                                            SortDirection.Ascending);
                case SortBy.TYPE:
                    return StringComparison(firstCase.DisplayType, secondCase.DisplayType, SortDirection.Ascending);
                case SortBy.STATUS:
                    return StringComparison(firstCase.Status, secondCase.Status, SortDirection.Ascending);
                case SortBy.STATUS_DATE:
                    if (_sortDirection == SortDirection.Descending)
                        return secondCase.StatusDate.CompareTo(firstCase.StatusDate);
                    else
                        return firstCase.StatusDate.CompareTo(secondCase.StatusDate);
                case SortBy.TRANS_STATUS:
                    return StringComparison(firstCase.TransactionStatus, secondCase.TransactionStatus,
                                            SortDirection.Ascending);
                // Any SortBy value not listed above falls back to ordering by CaseID.
                default:
                    return StringComparison(firstCase.CaseID, secondCase.CaseID, SortDirection.Ascending);
            }
        }

        /// <summary>
        /// Null strings become empty strings, so a case with no value sorts before any non-empty
        /// value when ascending. The comparison uses string.CompareTo, which follows the current
        /// culture's rules.
        /// </summary>
        private int StringComparison(string firstString, string secondString, SortDirection sortDirection)
        {
            var firstStr = firstString ?? string.Empty;
            var secondStr = secondString ?? string.Empty;
            if (_sortDirection == sortDirection)
                return firstStr.CompareTo(secondStr);
            else
                return secondStr.CompareTo(firstStr);
        }
    }
}
