using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// A stored form's submission details, as its search index entry holds them (see
    /// FormInfoManager). A FormInfo made from an id and type alone is not backed by the index:
    /// its Status is Failed.
    /// </summary>
    public class FormInfo
    {
        public FormInfo(string formId, string formType)
        {
            FormId = formId;
            FormType = formType;
            Status = RecordStatus.Failed;
            TransactionStatus = TransactionStatus.NotSubmitted;
        }

        public string FormId { get; private set; }

        /// <summary>
        /// The RALDARO form type text, e.g. "DIP" or "BTLFAF".
        /// </summary>
        public string FormType { get; private set; }

        /// <summary>
        /// The lender's application number (caseID); empty before the first submission.
        /// </summary>
        public string ApplicationId { get; set; }

        public TransactionStatus TransactionStatus { get; set; }

        public RecordStatus Status { get; set; }

        /// <summary>
        /// The id of the message the form was last sent in, to ask the server for its receipt.
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// The key the form is stored under: its type followed by its id, e.g. "FAF12".
        /// </summary>
        public string StorageKey
        {
            get { return FormType + FormId; }
        }

        public string ApplicantForename { get; set; }

        public string ApplicantSurname { get; set; }

        public override string ToString()
        {
            return StorageKey;
        }
    }
}
