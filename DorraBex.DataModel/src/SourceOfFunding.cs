/*
 * Describes one funding source as a collection item: a required funding type and a required short
 * description. Both are mapped to the legacy XML with FormType.Faf.
 */
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Derives from ModelCollectionItem rather than ModelBase, yet its constructor still takes a
    /// plain ModelBase parent.
    /// </summary>
    [LegacyXmlMappingModelBase("SourceOfFunding")]
    public class SourceOfFunding : ModelCollectionItem
    {
        public SourceOfFunding(ModelBase parent)
            : base(parent)
        {

        }

        /// <summary>
        /// Type of Funding
        /// </summary>
        private TypeOfFunding? _typeOfFunding;

        /// <summary>
        /// Neither property here carries a stage attribute such as [Faf]; the form type appears
        /// only in the mapping.
        /// </summary>
        [Mandatory]
        [LegacyXmlMappingProperty("cboTypeOfFunding", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public TypeOfFunding? TypeOfFunding
        {
            get { return _typeOfFunding; }
            set { SetField(ref _typeOfFunding, value, () => TypeOfFunding); }
        }

        /// <summary>
        /// Details
        /// </summary>
        private string _details;

        /// <summary>
        /// Uses the same 1–40 length and character rules as
        /// ResidenceOptional.ResidentialStatusDetail, so "Savings &amp; gift" passes while any text
        /// containing "@" fails.
        /// </summary>
        [Mandatory]
        [Length(1, 40)]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", "^[a-zA-Z0-9-' &\\.,£]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        [LegacyXmlMappingProperty("tbFundingDetails", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public string Details
        {
            get { return _details; }
            set { SetField(ref _details, value, () => Details); }
        }
    }
}
