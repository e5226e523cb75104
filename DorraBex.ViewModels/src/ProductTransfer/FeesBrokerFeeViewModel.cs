/*
 * Edits the broker fee and refunded broker fee on a Fees model inside a fixed-size modal dialog
 * titled "Broker Fee". Both properties read and write the model directly, so the dialog keeps no
 * copy of the values. Save is enabled only while the model reports no error for BrokersFee.
 * Confirming sets DialogResult to true and cancelling sets it to false, and either one then raises
 * CloseRequested for whatever hosts the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DorraBex.DataModel;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class FeesBrokerFeeViewModel : ViewModelBase, IModalDialogViewModel
    {
        private readonly Fees _dataModel;

        public DelegateCommand SaveCommand { get; set; }
        public event EventHandler CloseRequested;

        public string Title
        {
            get { return "Broker Fee"; }
        }
        public ResizeMode ResizeMode
        {
            get { return ResizeMode.NoResize; }
        }
        public bool? DialogResult { get; set; }

        public string AutomationId
        {
            get { return ViewModelUtils.CreateAutomationIdFromDialogViewModel(this); }   
        }
        public FeesBrokerFeeViewModel(Fees model)
            : base(model)
        {
            _dataModel = model;
            // The can-execute check looks only at BrokersFee, so an error on BrokersFeeRefunded
            // does not disable Save.
            SaveCommand = new DelegateCommand(a => OnConfirmed(), o =>
                                              !_dataModel.HasError(StringUtils.StringFrom.Expr(() => BrokersFee))
                                             );
        }
        public void OnConfirmed()
        {
            DialogResult = true;
            OnRequestClose();
        }
        public void OnCancelled()
        {
            DialogResult = false;
            OnRequestClose();
        }

        protected virtual void OnRequestClose()
        {
            // Copying the delegate to a local first means a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = CloseRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region PropertyBindings

        [Passthrough("")]
        public decimal? BrokersFee
        {
            get { return _dataModel.BrokersFee; }
            // The value is written straight to the model, and OnCancelled does not restore it, so
            // edits stay on the model even after cancelling.
            set { _dataModel.BrokersFee = value; }
        }

        [Passthrough("")]
        public decimal? BrokersFeeRefunded
        {
            get { return _dataModel.BrokersFeeRefunded; }
            set { _dataModel.BrokersFeeRefunded = value; }
        }

        #endregion PropertyBindings

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

            // Without this the Save button would keep the enabled state it had before the
            // BrokersFee error state changed.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => BrokersFee))
            {
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

    }
}
