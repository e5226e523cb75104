/*
 * Holds one previous job title, validated and mapped to the legacy XML node txtPreviousJobTitle.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    public class PreviousEmploymentDetails : ModelBase
    {
        public PreviousEmploymentDetails(ModelBase parent)
            : base(parent)
        {
        }

        private string _previousJobTitle;

        /// <summary>
        /// Allows only letters, spaces, apostrophes, ampersands and hyphens, so "Sales &amp;
        /// Marketing" passes and "Level 2 Engineer" fails on the digit.
        /// </summary>
        [Mandatory]
        [Length(1, 30)]
        [RegEx("^[A-Za-z '&-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        [LegacyXmlMappingProperty("txtPreviousJobTitle", LegacyXmlDataNodeType.Text)]
        public string PreviousJobTitle
        {
            get { return _previousJobTitle; }
            set { this.SetField(ref _previousJobTitle, value, () => this.PreviousJobTitle); }
        }

    }
}
