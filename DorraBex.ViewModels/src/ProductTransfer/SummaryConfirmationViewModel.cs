/*
 * Shows the final confirmation step of a product transfer. It is relevant only once the metadata
 * transaction status is Submitted, and it re-announces HasRelevance whenever that status changes.
 * The confirmation text comes from the system token store, chosen by whether the transfer is a
 * straight balance swap. The Exit button raises CloseRequested.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DorraBex.DataModel;
    using DorraBex.Framework.Interfaces;
    using DorraBex.Shared.Utilities.Enums;
    using DorraBex.Utilities;
    using DorraBex.ViewModels.Shared;
    using DorraBex.ViewModels.Tabs;
    using DorraBex.Offline.Storage.Configuration;
    using StringUtils = DorraBex.Utilities.StringUtils;

    public class SummaryConfirmationViewModel : SubTabViewModelBase
    {
        private readonly ProductTransferDataModel _model;

        public event Action CloseRequested;

        public DelegateCommand ExitCommand { get; private set; }

        public SummaryConfirmationViewModel(ProductTransferDataModel model)
            : base(model)
        {
            _model = model;
            // No can-execute predicate is supplied for the command.
            ExitCommand = new DelegateCommand(
                _ =>
                {
                    OnCloseRequested();
                });

            _model.Metadata.PropertyChanged +=
                (sender, args) =>
                {
                    var modelMetadata = _model.Metadata;
                    // Only TransactionStatus changes matter here, since HasRelevance reads nothing
                    // else.
                    if (args.PropertyName == StringUtils.StringFrom.Expr(() => modelMetadata.TransactionStatus))
                    {
                        OnPropertyChanged(StringUtils.StringFrom.Expr(() => HasRelevance));
                    }
                };
        }

        public override void InitButtons()
        {
            Buttons = new List<INavigationBarControl>
                      {
                          new ButtonGroupButton("E_xit", ExitCommand)
                      };
        }

        public String ConfirmationText
        {
            // A null IsStraightBalanceSwap counts as true, so the non-swap token is used only when
            // the value is explicitly false.
            get
            {
                // Generate text based on IsStraightBalanceSwap
                if (_model.IsStraightBalanceSwap.GetValueOrDefault(true))
                {
                    return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("PRODTFR_CONFIRMATION_TEXT_SBS");
                }
                return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("PRODTFR_CONFIRMATION_TEXT_NONSBS");
            }
        }

        public override bool HasRelevance
        {
            // Any status other than Submitted hides this step.
            get { return _model.Metadata.TransactionStatus == TransactionStatus.Submitted; }
        }

        private void OnCloseRequested()
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            var handler = CloseRequested;
            if (handler != null)
                handler();
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
