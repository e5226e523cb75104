/*
 * Shows two yes/no answers from NewLoanDataModel: shared ownership and custom build. Each answer
 * has a Visible flag, taken from the model's relevance rule. It also has a Show flag that
 * additionally needs the answer to be true. Since the Show flags are computed,
 * HandleLocalPropertyChanged turns a change to either answer into a change notice for its Show
 * flag.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.StringUtils;
using System.Linq.Expressions;

namespace DorraBex.ViewModels
{
    public class GeneralInformationViewModel : SubTabViewModelBase
    {
        public GeneralInformationViewModel(NewLoanDataModel newLoanDataModel)
        {
            _newLoanDataModel = newLoanDataModel;
            // Registered under the empty key that both Passthrough attributes name. The field
            // above is kept so the properties can read the model directly.
            RegisterDataModel("", newLoanDataModel);
        }

        #region private properties
        private readonly NewLoanDataModel _newLoanDataModel;

        #endregion

        #region public properties
        [Passthrough("")]        
        public bool? IsSharedOwnership 
        { 
            get => _newLoanDataModel.IsSharedOwnership;
            set => _newLoanDataModel.IsSharedOwnership = value;
        }

        /// <summary>
        /// True whenever the question applies, whatever the current answer, so the question can be
        /// asked.
        /// </summary>
        public bool IsSharedOwnershipVisible => _newLoanDataModel.IsRelevant(StringFrom.Expr(() => _newLoanDataModel.IsSharedOwnership));

        /// <summary>
        /// True only when the question applies and the answer is true; a null or false answer gives
        /// false.
        /// </summary>
        public bool ShowSharedOwnership => _newLoanDataModel.IsRelevant(StringFrom.Expr(() => _newLoanDataModel.IsSharedOwnership)) && IsSharedOwnership == true;

        [Passthrough("")]        
        public bool? IsCustomBuild
        {
            get => _newLoanDataModel.IsCustomBuild;
            set => _newLoanDataModel.IsCustomBuild = value;
        }

        public bool IsCustomBuildVisible => _newLoanDataModel.IsRelevant(StringFrom.Expr(() => _newLoanDataModel.IsCustomBuild));

        public bool ShowCustomBuild => _newLoanDataModel.IsRelevant(StringFrom.Expr(() => _newLoanDataModel.IsCustomBuild)) && IsCustomBuild == true;
        #endregion end region

        /// <summary>
        /// Only the Show flags are re-announced here. The Visible flags depend on model relevance,
        /// not on these answers.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // ShowSharedOwnership has no setter, so without this notice a bound view would keep
            // its old value after the answer changes.
            if (args.PropertyName == StringFrom.Expr(() => IsSharedOwnership))
            {
                OnPropertyChanged(StringFrom.Expr(() => ShowSharedOwnership));
                // Returning stops the custom-build check; one property name can match at most one
                // of the two branches.
                return;
            }

            if (args.PropertyName == StringFrom.Expr(() => IsCustomBuild))
            {
                // Same as the shared ownership branch, for the custom-build answer and its Show
                // flag.
                OnPropertyChanged(StringFrom.Expr(() => ShowCustomBuild));
                return;
            }
        }
    }
}
