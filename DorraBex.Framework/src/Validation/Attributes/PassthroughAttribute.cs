using System;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Specifies that a method provides passthrough confidence input and should have it's Relevance &amp; Error results placed in the Relevance &amp; Confidence Result objects
    /// </summary>
    public class PassthroughAttribute : Attribute
    {
        /// <summary>
        /// Allows the model from which the model data resides to be overridden if another alternate path is appropriate (i.e. Eligibility is another alternate model for obtaining detailed question results)
        /// </summary>
        public string DataModelName { get; private set; }

        /// <summary>
        /// Constructs a passthrough attribute for a confidence method
        /// </summary>
        /// <param name="dataModelName">Provide the name of the data model from which results and question data can be obtained (for passthrough confidence operations)</param>
        public PassthroughAttribute(string dataModelName = "")
        {
            DataModelName = dataModelName;
        }

        /// <summary>
        /// Instructs whether the relevance results should be skipped (as these may not always apply in all cases)
        /// </summary>
        public bool SkipRelevance { get; set; }

        /// <summary>
        /// Instructs whether the error results should be skipped (as these may not always apply in all cases)
        /// </summary>
        public bool SkipErrors { get; set; }
    }
}
