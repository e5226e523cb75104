using System;

namespace DorraBex.Security.Policy
{
    /// <summary>
    /// Represents the result of an otherwise successful policy check, 
    /// containing additional details such as the exact nature of a policy
    /// violation.
    /// </summary>
    public class PolicyCheckResult
    {
        private string failureDescription;
        private string failureItem;
        /// <summary>
        /// A single shared success instance; IsSuccess compares results against it by reference.
        /// </summary>
        private static readonly PolicyCheckResult success = new PolicyCheckResult(String.Empty, String.Empty);

        private PolicyCheckResult(string failureItem, string failureDescription)
        {
            this.failureItem = failureItem;
            this.failureDescription = failureDescription;
        }

        /// <summary>
        /// Gets a success result.
        /// </summary>
        public static PolicyCheckResult Success
        {
            get { return PolicyCheckResult.success; }
        }

        /// <summary>
        /// Creates a failure object.
        /// </summary>
        /// <param name="failureItem">Can usually be direclty tied to a UI control.</param>
        /// <param name="failureDescription">Reponsible for the user-friendly failure description.</param>
        /// <returns></returns>
        public static PolicyCheckResult CreateFailure(string failureItem, string failureDescription)
        {
            // Always a new instance, so even CreateFailure("", "") reports failure. Null arguments
            // become empty, so FailureItem and FailureDescription never return null.
            return new PolicyCheckResult((failureItem != null) ? failureItem : String.Empty,
                (failureDescription != null) ? failureDescription : String.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether this object represents a 
        /// policy check success or failure.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                // Uses reference identity, not field equality. Only the Success instance is a
                // success.
                return System.Object.ReferenceEquals(this, PolicyCheckResult.Success);
            }
        }

        /// <summary>
        /// Gets the failure problem item or <see cref="String.Empty"/>
        /// if this is a success result.
        /// </summary>
        public string FailureItem
        {
            get { return failureItem; }
        }

        /// <summary>
        /// Gets the failure description or <see cref="String.Empty"/> if this
        /// is a success result.
        /// </summary>
        public string FailureDescription
        {
            get { return failureDescription; }
        }
    }
}
