/*
 * Holds one person's details: current and previous name, date of birth, gender, marital status and
 * a derived age. Attributes on each property link it to control names in legacy XML for each form
 * type and declare its validation and text rules. Each setter goes through SetField with a lambda
 * naming the property. The constructor subscribes the object to its own PropertyChanged event, so
 * a change to DateOfBirth that is announced there recomputes Age.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    /// <summary>
    /// The person belongs to a parent model passed to the constructor, as a collection item.
    /// </summary>
    public class Person : ModelCollectionItem
    {
        #region ctor

        public Person(ModelBase parent) :
            base(parent)
        {
            // Subscribing here, before any property is set, lets later DateOfBirth notifications
            // refresh Age.
            PropertyChanged += HandlePropertyChanged;
        }

        #endregion ctor

        #region Private members

        private Title? _title;
        private string _forename;
        private string _forename2;
        private string _forename3;
        private string _surname;
        private bool? _havePreviousName;
        private Title? _previousTitle;
        private string _previousForename;
        private string _previousSurname;
        private DateTime? _dateOfBirth;
        private Gender? _gender;
        private MaritalStatus? _maritalStatus;
        /// <summary>
        /// Has no attributes of its own; its value comes from HandlePropertyChanged.
        /// </summary>
        private int? _age;

        #endregion Private members

        #region Public members

        /// <summary>
        /// The same value is mapped to a different control name for each of the Kfi, Dip and Faf
        /// form types.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cboTitle", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        [LegacyXmlMappingProperty("cmbTitle2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbTitleApp2", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        public Title? Title
        {
            get => _title;
            set => SetField(ref _title, value, () => Title);
        }

        /// <summary>
        /// Forename, Surname and Title each carry Mandatory and map to all three form types; the
        /// name fields also carry Length, CapitaliseFirstLetter and a RegEx pattern pair.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("txtForename", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbForename12", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbForenameApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(2, 15)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z'-]+", @"^[A-Za-z'-]*", "Incorrect format")]
        public string Forename
        {
            get => _forename;
            set => SetField(ref _forename, value, () => Forename);
        }

        /// <summary>
        /// Unlike Forename, this has no Kfi mapping and no Mandatory attribute, and it allows a
        /// longer Length range of 2 to 30. Forename3 follows the same pattern.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbForename22", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbForename2App2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Length(2, 30)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z'-]+", @"^[A-Za-z'-]*", "Incorrect format")]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public string Forename2
        {
            get => _forename2;
            set => SetField(ref _forename2, value, () => Forename2);
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbForename32", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbForename3App2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Length(2, 30)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z'-]+", @"^[A-Za-z'-]*", "Incorrect format")]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public string Forename3
        {
            get => _forename3;
            set => SetField(ref _forename3, value, () => Forename3);
        }

        /// <summary>
        /// The Surname patterns include a space in their character class, which the forename
        /// patterns do not, so multi-word surnames can match.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("txtSurname", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbSurname2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbSurnameApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [Length(2, 32)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z '-]+", @"^[A-Za-z '-]*", "Incorrect format")]
        public string Surname
        {
            get => _surname;
            set => SetField(ref _surname, value, () => Surname);
        }

        /// <summary>
        /// Mapped only for the Faf form type, yet marked Mandatory. The previous-name fields below
        /// carry no Mandatory attribute of their own.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoPreviousOtherName2", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [Faf]
        [ProductTransfer]
        public bool? HavePreviousName
        {
            get => _havePreviousName;
            set => SetField(ref _havePreviousName, value, () => HavePreviousName);
        }

        /// <summary>
        /// For Faf, the control name has a "pnlOtherName2." prefix, unlike the Dip mapping.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbOtherTitle2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlOtherName2.cmbOtherTitleApp2", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Dip]
        [Faf]
        [ProductTransfer]
        public Title? PreviousTitle
        {
            get => _previousTitle;
            set => SetField(ref _previousTitle, value, () => PreviousTitle);
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbOtherForename2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlOtherName2.tbOtherForenameApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Length(2, 15)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z'-]+", @"^[A-Za-z'-]*", "Incorrect format")]
        [Dip]
        [Faf]
        [ProductTransfer]
        public string PreviousForename
        {
            get => _previousForename;
            set => SetField(ref _previousForename, value, () => PreviousForename);
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbOtherSurname2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("pnlOtherName2.tbOtherSurnameApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Length(2, 32)]
        [CapitaliseFirstLetter]
        [RegEx(@"[A-Za-z '-]+", @"^[A-Za-z '-]*", "Incorrect format")]
        [Dip]
        [Faf]
        [ProductTransfer]
        public string PreviousSurname
        {
            get => _previousSurname;
            set => SetField(ref _previousSurname, value, () => PreviousSurname);
        }

        /// <summary>
        /// Marked Mandatory and DateBeforeToday; any change that PropertyChanged reports also
        /// drives Age.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dteDOB", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("dfDOB2", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("dfDOBApp2", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [Mandatory]
        [DateBeforeToday(@"The date must be before today")]
        public DateTime? DateOfBirth
        {
            get => _dateOfBirth;
            set => SetField(ref _dateOfBirth, value, () => DateOfBirth);
        }

        /// <summary>
        /// Both the Dip and Faf mappings use the same control name, "cmbGender".
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbGender", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbGender", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [Dip]
        [Faf]
        [ProductTransfer]
        public Gender? Gender
        {
            get => _gender;
            set => SetField(ref _gender, value, () => Gender);
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbMaritalStatus2", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("cmbMaritalStatusApp2", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [Dip]
        [Faf]
        public MaritalStatus? MaritalStatus
        {
            get => _maritalStatus;
            set => SetField(ref _maritalStatus, value, () => MaritalStatus);
        }

        /// <summary>
        /// Has no mapping or validation attributes. A value set directly is replaced the next time
        /// DateOfBirth changes.
        /// </summary>
        public int? Age
        {
            get => _age;
            set => SetField(ref _age, value, () => Age);
        }

        #endregion Public members

        #region Private methods

        /// <summary>
        /// Runs for every property change on this object but acts only when the notification names
        /// DateOfBirth. Setting Age raises a notification for Age, which fails this check, so the
        /// handler does not recurse.
        /// </summary>
        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == Utilities.StringUtils.StringFrom.Expr(() => DateOfBirth))
            {
                Age = CalculateAge(DateOfBirth);
            }
        }

        /// <summary>
        /// Counts full years up to DateTime.Today, using the local date.
        /// </summary>
        private static int? CalculateAge(DateTime? dateOfBirth)
        {
            if (dateOfBirth == null)
            {
                // With no date of birth, the age is cleared rather than left at its old value.
                return null;
            }

            // The year difference alone overcounts when this year's birthday is still ahead. For
            // example, born on 15 June with today on 1 March twenty-four years later, this gives
            // 24.
            var age = DateTime.Today.Year - dateOfBirth.Value.Year;
            // Continuing the example, the date of birth plus 24 years falls on 15 June, which is
            // after today, so the age drops to 23. For a 29 February birth, AddYears lands on 28
            // February in non-leap years, so the birthday counts as reached that day.
            if (dateOfBirth.Value.AddYears(age) > DateTime.Today)
            {
                age--;
            }

            // A date of birth after today yields a negative result, since nothing here clamps it.
            return age;
        }

        #endregion Private methods
    }
}
