using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DorraBex.Views
{
    /// <summary>
    /// The WPF side of the application: the WinForms frame hosts the WPF views, so there is no WPF
    /// application of its own until Initialise makes one to hold the shared styles the views look
    /// up (the form field's label and control alignment styles).
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Callable more than once. Where the runtime has no WPF (Mono), there is nothing to set up
        /// and the WinForms application goes on without it.
        /// </summary>
        public static void Initialise()
        {
            try
            {
                InitialiseWpfApplication();
            }
            catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
            {
            }
        }

        /// <summary>
        /// Kept apart from Initialise so that the WPF assemblies are only loaded when this runs.
        /// The application shuts down only when told to, as the WinForms frame owns the lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitialiseWpfApplication()
        {
            var application = Application.Current ?? new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

            if (!application.Resources.Contains("AutoLabelStyle"))
            {
                var autoLabelStyle = new Style(typeof(System.Windows.Controls.TextBlock));
                autoLabelStyle.Setters.Add(new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center));
                autoLabelStyle.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextWrappingProperty, TextWrapping.Wrap));
                application.Resources.Add("AutoLabelStyle", autoLabelStyle);
            }

            // The views of the view models that are shown through a content presenter (the form
            // template's sub-tabs, the dialog templates, the one-of-many items): a view model
            // finds its view by its type, or by the type it derives from.
            var viewsOfViewModels = new[,]
            {
                { typeof(ViewModels.PersonalViewModel), typeof(PersonalView) },
                { typeof(ViewModels.CountriesViewModel), typeof(CountriesView) },
                { typeof(ViewModels.Applicants.OccupiersViewModel), typeof(OccupiersView) },
                { typeof(ViewModels.EmploymentDetailsViewModel), typeof(ProductTransfer.EmploymentView) },
                { typeof(ViewModels.ContractViewModel), typeof(ContractView) },
                { typeof(ViewModels.IncomeViewModel), typeof(Applicant.IncomeView) },
                { typeof(ViewModels.SelfEmploymentViewModel), typeof(ProductTransfer.SelfEmploymentView) },
                { typeof(ViewModels.PreviousEmploymentViewModel), typeof(PreviousEmploymentView) },
                { typeof(ViewModels.TaxDetailsViewModel), typeof(TaxDetailsView) },
                { typeof(ViewModels.ExistingMortgageViewModel), typeof(Applicant.ExistingMortgageView) },
                { typeof(ViewModels.MortgageViewModels.StagedPaymentsViewModel), typeof(MortgageViews.StagedPaymentsView) },
                { typeof(ViewModels.FinancialDetails.FinancialHistoryViewModel), typeof(FinancialHistoryView) },
                { typeof(ViewModels.ProductTransfer.ProductTransferFinancialHistoryViewModel), typeof(ProductTransfer.ProductTransferFinancialHistoryView) },
                { typeof(ViewModels.OtherPropertiesViewModel), typeof(FinancialDetails.OtherPropertiesView) },
                { typeof(ViewModels.CreditCommitmentsViewModel), typeof(FinancialDetails.CreditCommitmentsView) },
                { typeof(ViewModels.ArrearsViewModel), typeof(FinancialDetails.ArrearsView) },
                { typeof(ViewModels.FinancialDetails.CourtJudgementsViewModel), typeof(JudgementsView) },
                { typeof(ViewModels.RepaymentVehiclesViewModel), typeof(RepaymentVehiclesView) },
                { typeof(ViewModels.SourcesOfFundingViewModel), typeof(MortgageViews.SourcesOfFundingView) },
                { typeof(ViewModels.SourceOfFundingViewModel), typeof(MortgageViews.SourceOfFundingView) },
                { typeof(ViewModels.DirectDebit.DirectDebitInstructionViewModel), typeof(DirectDebitInstructionView) },
                { typeof(ViewModels.DirectDebit.DirectDebitConfirmationViewModel), typeof(DirectDebit.DirectDebitConfirmationView) },
                { typeof(ViewModels.DirectDebit.DirectDebitGuaranteeViewModel), typeof(DirectDebit.DirectDebitGuaranteeView) },
                { typeof(ViewModels.Dialogs.CommunicationsDialogViewModel), typeof(Dialogs.CommunicationsDialogView) },
                { typeof(ViewModels.Dialogs.ContinueOrCancelApplicationViewModel), typeof(Dialogs.ContinueOrCancelApplicationView) },
                { typeof(ViewModels.Dialogs.DipTermsOfAgreementViewModel), typeof(Dialogs.DipTermsOfAgreementView) },
                { typeof(ViewModels.Dialogs.DocumentUploadOptionsViewModel), typeof(Dialogs.DocumentUploadOptionsView) },
                { typeof(ViewModels.ProductTransfer.CustomerEnquiryViewModel), typeof(ProductTransfer.CustomerEnquiryView) },
                { typeof(ViewModels.ProductTransfer.CurrentMortgageViewModel), typeof(ProductTransfer.CurrentMortgageView) },
                { typeof(ViewModels.ProductTransfer.ValuationNotesViewModel), typeof(ProductTransfer.ValuationNotesView) },
                { typeof(ViewModels.ProductTransfer.RequiredChangesViewModel), typeof(ProductTransfer.RequiredChangesView) },
                { typeof(ViewModels.ProductTransfer.EmploymentSummaryViewModel), typeof(ProductTransfer.EmploymentSummaryView) },
                { typeof(ViewModels.ProductTransfer.ProductSelectionViewModel), typeof(ProductTransfer.ProductSelectionView) },
                { typeof(ViewModels.ProductTransfer.WithinBudgetViewModel), typeof(ProductTransfer.WithinBudgetView) },
                { typeof(ViewModels.ProductTransfer.PackagingViewModel), typeof(ProductTransfer.PackagingView) },
                { typeof(ViewModels.ProductTransfer.ProductTransferSummaryViewModel), typeof(ProductTransfer.SummaryView) },
                { typeof(ViewModels.ProductTransfer.SummaryConfirmationViewModel), typeof(ProductTransfer.SummaryConfirmationView) },
            };

            for (var i = 0; i < viewsOfViewModels.GetLength(0); i++)
            {
                var key = new DataTemplateKey(viewsOfViewModels[i, 0]);
                if (!application.Resources.Contains(key))
                {
                    application.Resources.Add(key, new DataTemplate(viewsOfViewModels[i, 0]) { VisualTree = new FrameworkElementFactory(viewsOfViewModels[i, 1]) });
                }
            }

            if (!application.Resources.Contains("DefaultControlAlignmentStyle"))
            {
                var defaultControlAlignmentStyle = new Style(typeof(FrameworkElement));
                defaultControlAlignmentStyle.Setters.Add(new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left));
                application.Resources.Add("DefaultControlAlignmentStyle", defaultControlAlignmentStyle);
            }
        }
    }
}
