using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Holds an action back until the form's tabs that the action rests on are complete: each of
    /// those tabs that is shown and has errors gives one error. The errors belong to the action,
    /// not to a property, so every property name gets them all.
    /// </summary>
    public abstract class FormTabsValidator : INotifyDataErrorInfo
    {
        private IList<MainTabViewModel> _mainTabs = new List<MainTabViewModel>();
        private List<string> _errors = new List<string>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Starts following the form's main tabs; call once every tab has been added.
        /// </summary>
        public void SetListeners(FormViewModelBase formViewModel)
        {
            if (formViewModel == null)
            {
                throw new ArgumentNullException("formViewModel");
            }

            _mainTabs = formViewModel.MainTabs.MainTabs.ToList();
            foreach (var mainTab in _mainTabs)
            {
                mainTab.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "HasErrors" || args.PropertyName == "IsVisible")
                    {
                        Validate();
                    }
                };
            }

            Validate();
        }

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return _errors.ToList();
        }

        /// <summary>
        /// Works the errors out again from the tabs, telling listeners when they change.
        /// </summary>
        public void Validate()
        {
            var errors = _mainTabs
                .Where((tab, index) => IsRequired(_mainTabs, index) && tab.IsVisible && tab.HasErrors)
                .Select(tab => string.Format("Please complete the {0} tab", tab.Text))
                .ToList();

            if (errors.SequenceEqual(_errors))
            {
                return;
            }

            _errors = errors;
            var handler = ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(null));
            }
        }

        /// <summary>
        /// Whether the action rests on the main tab at the index.
        /// </summary>
        protected abstract bool IsRequired(IList<MainTabViewModel> mainTabs, int index);
    }
}
