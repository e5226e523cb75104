/*
 * One occupier entry inside a model collection, mapped for FAF under the Dependants legacy node.
 * Every property is nullable or a reference, stores through the base class SetField, and carries
 * validation attributes (mandatory, length, regular expression, date before today) that define
 * what a complete entry looks like.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    /// <summary>
    /// The Dependants base node applies only to FAF; other form types get no base node from this
    /// attribute.
    /// </summary>
    [LegacyXmlMappingModelBase("Dependants", FormType.Faf)]
    public class Occupier : ModelCollectionItem
    {
        /// <summary>
        /// The parent is passed straight to the base item, tying the occupier to the model that
        /// owns the collection.
        /// </summary>
        public Occupier(ModelBase parent) : base(parent)
        {
        }

        private string _surname;
        [Faf]
        [LegacyXmlMappingProperty("tbDependantSurname", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(2, 32)]
        [CapitaliseFirstLetter]
        [RegEx("[A-Za-z '-]+", "^[A-Za-z '-]*", "Incorrect format")]
        public string Surname
        {
            get { return _surname; }
            set { SetField(ref _surname, value, () => Surname); }
        } 
        
        private string _forename;
        [Faf]
        [LegacyXmlMappingProperty("tbDependantForename", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(2, 15)]
        [CamelCase]
        [RegEx("[A-Za-z'-]+", "^[A-Za-z'-]*", "Incorrect format")]
        public string Forename
        {
            get { return _forename; }
            set { SetField(ref _forename, value, () => Forename); }
        }

        private DateTime? _dateOfBirth;
        [Faf]
        [LegacyXmlMappingProperty("dfDependantDOB", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [DateBeforeToday("The date must be before today")]
        public DateTime? DateOfBirth
        {
            get 
            {
                return _dateOfBirth; 
            }
            set
            {
                SetField(ref _dateOfBirth, value, () => DateOfBirth);
            }
        }

        private Relationship? _relationship;
        [Faf]
        [LegacyXmlMappingProperty("cmbDependantRelationship", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public Relationship? Relationship
        {
            get { return _relationship; }
            set { SetField(ref _relationship, value, () => Relationship); }
        }

        private bool? _liveInProperty;
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("yesNoDependantLiveInProperty", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public bool? LiveInProperty
        {
            get { return _liveInProperty; }
            set { SetField(ref _liveInProperty, value, () => LiveInProperty); }
        }

        private bool? _isDependant;
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("isOccupierDependant", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public bool? IsDependant
        {
            get { return _isDependant; }
            set { SetField(ref _isDependant, value, () => IsDependant); }
        }

        private Whose? _whose;

        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("cmbWhoseDependant", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public Whose? Whose
        {
            get { return _whose; }
            set { SetField(ref _whose, value, () => Whose); }
        }
    }
}
