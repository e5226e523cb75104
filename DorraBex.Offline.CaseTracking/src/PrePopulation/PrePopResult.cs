using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The outcome of a pre-population: the result, and the new form's type and id, or a message
    /// saying why none was made.
    /// </summary>
    public class PrePopResult
    {
        public PrePopResult(formLoadResult formLoadResult, string formType, string formId, string message)
        {
            FormLoadResult = formLoadResult;
            FormType = formType;
            FormId = formId;
            Message = message;
        }

        public formLoadResult FormLoadResult { get; private set; }

        public string FormType { get; private set; }

        public string FormId { get; private set; }

        public string Message { get; private set; }
    }
}
