using System;
using System.ComponentModel;
using DorraBex.Offline.TabControl;

namespace DorraBex.Forms.Controls
{
    /// <summary>
    /// Mixed tab: WinForms keeps ownership of the caption and visibility, and only error changes
    /// are forwarded.
    /// </summary>
    public class LegacyMixedSubTabView : LegacySubTabView
    {
        private readonly Action _applyTabColouringCallback;

        public LegacyMixedSubTabView(BriterioTabControl formTabControl, string name, Action applyTabColouringCallback) : base(formTabControl, name)
        {
           _applyTabColouringCallback = applyTabColouringCallback;
        }

        protected override void SetText(INotifyPropertyChanged propertyChanged)
        {
            // this should not be set by a view model
        }
        protected override void SetVisibility(INotifyPropertyChanged propertyChanged)
        {
            // this should not be set by a view model
        }
        /// <summary>
        /// Delegates completion to the WinForms colouring pass instead of using HasErrors directly.
        /// </summary>
        protected override void SetErrors(INotifyDataErrorInfo sender)
        {
            // this will ensure the winforms computation for when tabs are completed is performed, on INotifyDataErrorInfo only 
            _applyTabColouringCallback.Invoke();
        }
    }
}
