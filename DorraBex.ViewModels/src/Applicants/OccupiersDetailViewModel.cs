/*
 * Exposes one Occupier to the view as pass-through properties, so every getter and setter reads or
 * writes the wrapped occupier directly. Each field has a paired Visible flag that asks the
 * occupier whether that field is relevant. The field is named by a lambda expression, and the flag
 * is computed afresh on each read. OccupiersViewModel's list factory builds one instance per
 * occupier.
 */
using System;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Applicants
{
    public class OccupiersDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the instance that RegisterDataModel hands back, and every property below reads and
        /// writes through it.
        /// </summary>
        private readonly Occupier _occupier;
        public OccupiersDetailViewModel(Occupier occupier)
        {
            // Registered under the empty key, as the only data model this view model holds.
            _occupier = RegisterDataModel("", occupier);
        }
        [Passthrough]
        [Label("Surname")]
        public string Surname
        {
            get { return _occupier.Surname; }
            set { _occupier.Surname = value; }
        }

        [CollapseWhenInvisible]
        public bool SurnameVisible
        {
            // The property name comes from a lambda rather than a literal, so renaming
            // Occupier.Surname keeps this lookup in step. The same pattern holds for every Visible
            // getter below.
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.Surname));  }
        }


        [Passthrough]
        [Label("Forename")]
        public string Forename
        {
            get { return _occupier.Forename; }
            set { _occupier.Forename = value; }
        }

        [CollapseWhenInvisible]
        public bool ForenameVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.Forename)); }
        }

        [Passthrough]
        [Label("Date of Birth")]
        public DateTime? DateOfBirth
        {
            get { return _occupier.DateOfBirth; }
            set { _occupier.DateOfBirth = value; }
        }

        [CollapseWhenInvisible]
        public bool DateOfBirthVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.DateOfBirth)); }
        }

        /// <summary>
        /// Nullable, so an unanswered relationship stays null instead of taking the enum's default
        /// member.
        /// </summary>
        [Passthrough]
        [Label("Relationship")]
        public Relationship? Relationship
        {
            get
            { return _occupier.Relationship; }
            set
            { _occupier.Relationship = value; }
        }

        [CollapseWhenInvisible]
        public bool RelationshipVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.Relationship)); }
        }

        [Passthrough]
        [Label("Is this person going to live in the property to be mortgaged?")]
        public bool? LiveInProperty
        {
            get { return _occupier.LiveInProperty; }
            set { _occupier.LiveInProperty = value; }
        }

        [CollapseWhenInvisible]
        public bool LiveInPropertyVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.LiveInProperty)); }
        }

        [Passthrough]
        [Label("Is this person a dependant?")]
        public bool? IsDependant
        {
            get
            { return _occupier.IsDependant; }
            set
            { _occupier.IsDependant = value; }
        }

        [CollapseWhenInvisible]
        public bool IsDependantVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.IsDependant)); }
        }

        [Passthrough]
        [Label("Whose dependant is this?")]
        public Whose? Whose
        {
            get
            { return _occupier.Whose; }
            set
            { _occupier.Whose = value; }
        }

        /// <summary>
        /// Relevance is decided by Occupier.IsRelevant, so any rule tying this question to
        /// IsDependant lives there and not in this class.
        /// </summary>
        [CollapseWhenInvisible]
        public bool WhoseVisible
        {
            get { return _occupier.IsRelevant(StringUtils.StringFrom.Expr(() => _occupier.Whose)); }
        }

        /// <summary>
        /// Does nothing, because the Visible getters recompute on each read and no field here needs
        /// a follow-up on change.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            return;
        }
    }
}
