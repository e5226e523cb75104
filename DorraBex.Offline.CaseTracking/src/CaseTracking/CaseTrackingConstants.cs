namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// The private constructor prevents instances. The fields are static readonly rather than
    /// const, so other assemblies read the values at run time instead of compiling them in.
    /// </summary>
    public class CaseTrackingConstants
    {
        private CaseTrackingConstants()
        {
        }

        #region Decision constants
        /// <summary>
        /// Application Decision value that loads off the database for the case
        /// </summary>
        public static readonly int DECISION_NO_DECISION = 0;

        /// <summary>
        /// Application Decision value that loads off the database for the case
        /// </summary>
        public static readonly int DECISION_DECLINED = 1;

        /// <summary>
        /// Application Decision value that loads off the database for the case
        /// </summary>
        public static readonly int DECISION_REFERRED = 2;

        /// <summary>
        /// Application Decision value that loads off the database for the case
        /// </summary>
        public static readonly int DECISION_ACCEPTED = 3;

        /// <summary>
        /// Form type for the database form type ID for a DIP
        /// </summary>
        public static readonly string DIP_FORM = "DIP";

        /// <summary>
        /// Form type for the database form type ID for a FAF
        /// </summary>
        public static readonly string FAF_FORM = "FAF";

        /// <summary>
        /// Form type for the database form type ID for a BTLDIP
        /// </summary>
        public static readonly string BTL_DIP_FORM = "BTLDIP";
        #endregion
    }
}
