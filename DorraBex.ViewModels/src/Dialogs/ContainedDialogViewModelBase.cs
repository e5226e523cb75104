/*
 * Base for dialog view models that raise a close request and property-change notifications;
 * subclasses call OnCloseRequested and OnPropertyChanged, and handlers run synchronously on the
 * calling thread.
 */
using System;
using System.ComponentModel;
using DorraBex.Framework.Services;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Dialogs
{
    public abstract class ContainedDialogViewModelBase : IDialogViewModel, INotifyPropertyChanged
    {
        public string AutomationId => ViewModelUtils.CreateAutomationIdFromDialogViewModel(this);

        public virtual event EventHandler CloseRequested;

        /// <summary>
        /// Null until something assigns it; this class never sets it.
        /// </summary>
        public bool? DialogResult { get; set; }

        protected virtual void OnCloseRequested()
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the delegate between
            // check and call.
            EventHandler closeRequestedHandler = this.CloseRequested;
            if(closeRequestedHandler != null)
            {
                closeRequestedHandler(this, EventArgs.Empty);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null name, the default, means all properties may have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChangedEventHandler propertyChangedHandler = this.PropertyChanged;
            if(propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
