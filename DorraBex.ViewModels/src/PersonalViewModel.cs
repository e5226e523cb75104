/*
 * Presents one applicant's personal and contact details on a sub-tab. Each editable property reads
 * and writes the Applicant data model, except the number of occupiers, which lives on an Occupiers
 * model. Each field has a companion Visible property that asks the owning model whether that field
 * is relevant. Whether the applicant is first in the collection decides if the occupier count and
 * the solicitor-contact text are shown, and whether occupier errors count. On product-transfer
 * forms InitButtons builds add and delete commands whose events are forwarded as this view model's
 * AddApplicant and DeleteApplicant events, with button visibility following each command's
 * CanExecute.
 */
namespace DorraBex.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using DorraBex.Framework.Interfaces;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Services;
    using DorraBex.Utilities.ServiceLocation;
    using DorraBex.DataModel;
    using DorraBex.DataModel.Enums;
    using DorraBex.ViewModels.Commands;
    using DorraBex.ViewModels.Dialogs;
    using DorraBex.ViewModels.Shared;
    using DorraBex.Framework.Validation.Attributes;
    using DorraBex.ViewModels.Attributes;
    using DorraBex.Utilities;
    using StringFrom = DorraBex.Utilities.StringUtils.StringFrom;

    public class PersonalViewModel : ApplicantSubTabViewModel
    {
        /// <summary>
        /// Key the Occupiers model is registered under. The NumberOfOccupiers Passthrough attribute
        /// uses the same constant, so the two stay in step.
        /// </summary>
        private const string OccupiersModel = "Occupiers";

        /// <summary>
        /// Captured from the metadata at construction and checked by InitButtons to choose between
        /// the product-transfer buttons and the base buttons.
        /// </summary>
        private readonly FormType? _formType;
        /// <summary>
        /// Decides occupier visibility, occupier error reporting and the solicitor-contact text.
        /// </summary>
        private readonly bool _isPrimaryApplicant;

        private readonly ModelCollection<Applicant> _applicants;
        private readonly Applicant _applicant;
        private readonly Occupiers _occupiers; // number of occupiers is displayed on the main applicant only

        private List<KeyValuePair<string, string>> _numberOfOccupiersItemSource;
        /// <summary>
        /// Both command fields are assigned only by InitButtons on product-transfer forms and stay
        /// null on other form types.
        /// </summary>
        public AddApplicantCommand AddApplicantCommand;
        public DeleteApplicantCommand DeleteApplicantCommand;

        public PersonalViewModel(ModelCollection<Applicant> applicants, Applicant applicant, Occupiers occupiers, FormMetadata metadata)
            : base("PERSONAL DETAILS", applicant)
        {
            _applicants = applicants;
            // Fixed at construction. It is not recomputed if applicants are later added, removed
            // or reordered.
            _isPrimaryApplicant = applicants[0] == applicant;
            _formType = metadata.FormType;

            // Registered under the empty key, the same key used by the Passthrough("") attributes
            // on the applicant properties below.
            _applicant = this.RegisterDataModel(string.Empty, applicant);
            _occupiers = this.RegisterDataModel(OccupiersModel, occupiers);

            // Offers every count from 0 to MaxCount inclusive, with key and text both the number
            // as a string. For example, MaxCount 3 gives 0, 1, 2 and 3.
            NumberOfOccupiersItemSource = Enumerable.Range(0, occupiers.List.MaxCount + 1).Select(i => new KeyValuePair<string, string>(i.ToString(), i.ToString())).ToList();

            // Raises DateOfBirthChanged when the field loses focus, not on each change to
            // DateOfBirth.
            DateOfBirthLostFocus = new DelegateCommand(o => OnDateOfBirthChanged());

            // The dialog service is resolved each time the command runs. The dialog result
            // callback does nothing.
            this.DisplayCommunicationsCommand = new DelegateCommand(o =>
            {
                var modalDialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();
                modalDialogService.ShowContainedDialog<CommunicationsDialogViewModel>(new CommunicationsDialogViewModel(), dialogResult => { });
            });
        }

        public DelegateCommand DateOfBirthLostFocus { get; set; }
        public DelegateCommand DisplayCommunicationsCommand { get; set; }

        public event EventHandler DateOfBirthChanged;

        public event EventHandler AddApplicant;

        public event EventHandler DeleteApplicant;

        /// <summary>
        /// On product-transfer forms, builds Add and Delete Applicant buttons alongside Next and
        /// Previous. Every other form type uses the base buttons.
        /// </summary>
        public override void InitButtons()
        {
            if (this._formType == FormType.ProductTransfer)
            {
                // Both commands receive this applicant's index as it is when InitButtons runs. A
                // later change in the collection does not update the index held by the commands.
                this.AddApplicantCommand = new AddApplicantCommand(_applicants, _applicants.IndexOf(_applicant));
                this.DeleteApplicantCommand = new DeleteApplicantCommand(_applicants, _applicants.IndexOf(_applicant));
                var addButton = new ButtonGroupButton("Add Applicant", AddApplicantCommand, System.Windows.Controls.Dock.Left);
                var deleteButton = new ButtonGroupButton("Delete Applicant", DeleteApplicantCommand, System.Windows.Controls.Dock.Left);


                // The command events are re-raised from this view model so listeners only need to
                // subscribe here.
                AddApplicantCommand.AddApplicant += (sender, args) => this.OnAddApplicant();
                DeleteApplicantCommand.DeleteApplicant += (sender, args) => this.OnDeleteApplicant();

                // Visibility is set once now and again on every CanExecuteChanged, so each button
                // is shown exactly when its command can run.
                this.SetButtonVisibility(addButton, this.AddApplicantCommand);
                this.AddApplicantCommand.CanExecuteChanged += (sender, e) => this.SetButtonVisibility(addButton, this.AddApplicantCommand);

                this.SetButtonVisibility(deleteButton, this.DeleteApplicantCommand);
                this.DeleteApplicantCommand.CanExecuteChanged += (sender, args) => this.SetButtonVisibility(deleteButton, this.DeleteApplicantCommand);

                // Buttons appear in this list order: add, delete, next, previous.
                Buttons = new List<INavigationBarControl>
                {
                    addButton,
                    deleteButton,
                    new ButtonGroupButton("_Next Step >>", NextCommand),
                    new ButtonGroupButton("<< _Previous Step", PreviousCommand)
                };
            }
            else
            {
                base.InitButtons();
            }
        }

        /// <summary>
        /// Used for both the add and the delete button despite the parameter name. CanExecute is
        /// asked with a null parameter, the same as the button would pass.
        /// </summary>
        private void SetButtonVisibility(ButtonGroupButton addButton, System.Windows.Input.ICommand command)
        {
            addButton.Visible = command.CanExecute(null);
        }

        /// <summary>
        /// Example: if only the occupier count is invalid, this is true for the first applicant but
        /// false for any other applicant.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                // we need to check if there are any errors here not only for the current class but also for the subsidiary model classes.
                return base.HasErrors // and any UI validation errors too
                    || (_isPrimaryApplicant // number of occupiers is only displayed for the the primary applicant
                        && _occupiers.HasError(StringFrom.Expr(() => NumberOfOccupiers))); // note that we HAVE to do this here because this.HasError doesn't know about subsidiary models
            }
        }

        /// <summary>
        /// Returns an empty array, not null, for the hidden case. Every other property, and the
        /// primary applicant, fall through to the base lookup.
        /// </summary>
        public override IEnumerable GetErrors(string propertyName)
        {
            // if we're looking at the number of occupiers on access on a non-primary applicant then we just pretend there are no errors
            return (propertyName == StringFrom.Expr(() => NumberOfOccupiers)) && !_isPrimaryApplicant ? new string[] { } : base.GetErrors(propertyName);
        }

        #region General Properties

        /// <summary>
        /// Like the other Passthrough properties, this holds no value of its own. It reads and
        /// writes the model registered under the attribute's key.
        /// </summary>
        [Passthrough("")]
        public bool? IsGuarantor
        {
            get { return _applicant.IsGuarantor; }
            set { _applicant.IsGuarantor = value; }
        }

        /// <summary>
        /// Each Visible companion asks the model whether the named field is relevant, naming the
        /// field through StringFrom.Expr, and is marked to collapse when false.
        /// </summary>
        [CollapseWhenInvisible]
        public bool IsGuarantorVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.IsGuarantor)); }
        }


        #endregion

        #region Name Properties

        [Passthrough("")]
        public Title? Title
        {
            get { return _applicant.Title; }
            set { _applicant.Title = value; }
        }

        [CollapseWhenInvisible]
        public bool TitleVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.Title)); }
        }

        [Passthrough("")]
        public string Forename
        {
            get { return _applicant.Forename; }
            set { _applicant.Forename = value; }
        }

        [CollapseWhenInvisible]
        public bool ForenameVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.Forename)); }
        }

        [Passthrough("")]
        public string Forename2
        {
            get { return _applicant.Forename2; }
            set { _applicant.Forename2 = value; }
        }

        [CollapseWhenInvisible]
        public bool Forename2Visible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.Forename2)); }
        }

        [Passthrough("")]
        public string Forename3
        {
            get { return _applicant.Forename3; }
            set { _applicant.Forename3 = value; }
        }

        [CollapseWhenInvisible]
        public bool Forename3Visible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.Forename3)); }
        }

        [Passthrough("")]
        public string Surname
        {
            get { return _applicant.Surname; }
            set { _applicant.Surname = value; }
        }

        [CollapseWhenInvisible]
        public bool SurnameVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.Surname)); }
        }
        #endregion

        #region DOB & Personal Properties
        [Passthrough("")]
        public DateTime? DateOfBirth
        {
            get { return _applicant.DateOfBirth; }
            set { _applicant.DateOfBirth = value; }
        }

        [CollapseWhenInvisible]
        public bool DateOfBirthVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.DateOfBirth)); }
        }

        /// <summary>
        /// Unlike most neighbouring fields, Gender has no companion Visible property here.
        /// </summary>
        [Passthrough(""), Label("Sex")]
        public Gender? Gender { get { return _applicant.Gender; } set { _applicant.Gender = value; } }

        [Passthrough(""), Label("Marital Status")]
        public MaritalStatus? MaritalStatus
        {
            get { return _applicant.MaritalStatus; }
            set { _applicant.MaritalStatus = value; }
        }

        [CollapseWhenInvisible]
        public bool MaritalStatusVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.MaritalStatus)); }
        }
        #endregion

        #region Other Details
        // number of occupiers is only displayed on the primary applicant
        [Passthrough(OccupiersModel, SkipErrors = true), Label("Other Occupiers Of Property")]
        public int? NumberOfOccupiers
        {
            // Reads and writes the Occupiers model rather than the applicant. Its errors are
            // handled by hand in HasErrors and GetErrors.
            get { return _occupiers.NumberOfOccupiers; }
            set { _occupiers.NumberOfOccupiers = value; }
        }

        [CollapseWhenInvisible]
        public bool NumberOfOccupiersVisible
        {
            // Both conditions must hold. A second applicant never sees the field, even when the
            // Occupiers model marks it relevant.
            get { return _isPrimaryApplicant && _occupiers.IsRelevant(StringFrom.Expr(() => _occupiers.NumberOfOccupiers)); }
        }

        public List<KeyValuePair<string, string>> NumberOfOccupiersItemSource
        {
            get { return _numberOfOccupiersItemSource; }
            // Set once in the constructor. SetField raises the change notification for the list.
            private set { SetField(ref _numberOfOccupiersItemSource, value, () => NumberOfOccupiersItemSource); }
        }
        #endregion

        #region Previous Name Details

        [Passthrough(""), Label("Previous/Other Title")]
        public Title? PreviousTitle
        {
            get { return _applicant.PreviousTitle; }
            set { _applicant.PreviousTitle = value; } 
        }

        [CollapseWhenInvisible]
        public bool PreviousTitleVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.PreviousTitle)); }
        }

        [Passthrough(""), Label("Previous/Other Forename")]
        public string PreviousForename
        {
            get { return _applicant.PreviousForename; }
            set { _applicant.PreviousForename = value; }
        }

        [CollapseWhenInvisible]
        public bool PreviousForenameVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.PreviousForename)); }
        }

        [Passthrough(""), Label("Previous surname/maiden name")]
        public string PreviousSurname
        {
            get { return _applicant.PreviousSurname; }
            set { _applicant.PreviousSurname = value; }
        }

        [CollapseWhenInvisible]
        public bool PreviousSurnameVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.PreviousSurname)); }
        }
        #endregion

        #region Contact Details
        [Passthrough(""), Label("Home Telephone Number")]
        public string HomeTelephoneNumber
        {
            get { return _applicant.HomeTelephoneNumber; }
            set { _applicant.HomeTelephoneNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool HomeTelephoneNumberVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.HomeTelephoneNumber)); }
        }
        
        [Passthrough(""), Label("MobileTelephoneNumber")]
        public string MobileTelephoneNumber
        {
            get { return _applicant.MobileTelephoneNumber; }
            set { _applicant.MobileTelephoneNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool MobileTelephoneNumberVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.MobileTelephoneNumber)); }
        }

        [Passthrough(""), Label("Work Telephone Number")]
        public string WorkTelephoneNumber
        {
            get { return _applicant.WorkTelephoneNumber; }
            set { _applicant.WorkTelephoneNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool WorkTelephoneNumberVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.WorkTelephoneNumber)); }
        }

        [Passthrough(""), Label("E-Mail Address")]
        public string EmailAddress
        {
            get { return _applicant.EmailAddress; }
            set { _applicant.EmailAddress = value; }
        }
        

        [CollapseWhenInvisible]
        public bool EmailAddressVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.EmailAddress)); }
        }

        public string IsSolicitorContactText
        {
            // Fixed text. Its visibility below depends only on the applicant being primary, not on
            // any model relevance.
            get { return @"Please provide the customer's mobile number and email address. This will enable our panel solicitors to contact the customer."; }
        }

        [CollapseWhenInvisible]
        public bool IsSolicitorContactTextVisible
        {
            // Shown only for the first applicant in the collection as it was at construction.
            get { return _isPrimaryApplicant; }
        }

        [Passthrough(""), Label("Click this box if the applicant does not wish to receive communications from DorraBex.")]
        public bool? NoCommunications
        {
            get { return _applicant.NoCommunications; }
            set { _applicant.NoCommunications = value; }
        }

        [CollapseWhenInvisible]
        public bool NoCommunicationsVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.NoCommunications)); }
        }

        [Passthrough(""), Label("I confirm I have obtained and entered middle names and previous surname.maiden names where applicable")]
        public bool? ConfirmedMiddleName
        {
            get { return _applicant.ConfirmedMiddleName; }
            set { _applicant.ConfirmedMiddleName = value; }
        }

        [CollapseWhenInvisible]
        public bool ConfirmedMiddleNameVisible
        {
            get { return _applicant.IsRelevant(StringFrom.Expr(() => _applicant.ConfirmedMiddleName)); }
        }
        
        #endregion 

        /// <summary>
        /// No local property changes need handling on this tab.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Copies the handler into a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation. OnDeleteApplicant and
        /// OnDateOfBirthChanged do the same.
        /// </summary>
        protected virtual void OnAddApplicant()
        {
            var h = this.AddApplicant;
            if (null != h) h(this, EventArgs.Empty);
        }

        protected virtual void OnDeleteApplicant()
        {
            var h = this.DeleteApplicant;
            if (null != h) h(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised only by the DateOfBirthLostFocus command set up in the constructor.
        /// </summary>
        protected virtual void OnDateOfBirthChanged()
        {
            var h = this.DateOfBirthChanged;
            if (null != h) h(this, EventArgs.Empty);
        }
    }
}
