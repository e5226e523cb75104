using System;

namespace DorraBex.ViewModels.Shared
{
    public static class ViewModelUtils
    {
        /// <summary>
        /// A dialog's automation id is its view model's type name less a "ViewModel" ending, e.g.
        /// "FeesBrokerFee" for FeesBrokerFeeViewModel.
        /// </summary>
        public static string CreateAutomationIdFromDialogViewModel(object dialogViewModel)
        {
            if (dialogViewModel == null)
            {
                throw new ArgumentNullException("dialogViewModel");
            }

            const string suffix = "ViewModel";
            var name = dialogViewModel.GetType().Name;
            return name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length
                ? name.Substring(0, name.Length - suffix.Length)
                : name;
        }
    }
}
