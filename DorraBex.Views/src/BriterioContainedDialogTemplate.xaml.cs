namespace DorraBex.Views {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using DorraBex.Framework.Services;
    using DorraBex.ViewModels;
    using System.CodeDom.Compiler;
    using System.Windows.Automation;

    /// <summary>
    /// Interaction logic for BriterioContainedDialogTemplate.xaml
    /// </summary>
    public partial class BriterioContainedDialogTemplate : Window {
        public BriterioContainedDialogTemplate() {
            InitializeComponent();

            ConfigureEvents();
        }

        /// <summary>
        /// Closing is always cancelled until the view model requests a close, so this window
        /// outlives every normal close attempt.
        /// </summary>
        protected void ConfigureEvents() {
            DataContextChanged += OnDataContextChanged;

            Closing += BriterioContainedDialogTemplate_Closing;
        }

        private void BriterioContainedDialogTemplate_Closing(object sender,
                                                        System.ComponentModel.CancelEventArgs e) {
            // We want this window to stay open for ever and the primary reason for doing this is that
            // when other dialogs opened during it's life cancel the close event, the view holding
            // the content for the dialog was disconnected temporarily so when other dialogs toggled between
            // contained and not this window had no content and other windows would be left hanging around 
            // after the app is closed.
            e.Cancel = true;
        }

        void OnDataContextChanged(object sender,
                                  DependencyPropertyChangedEventArgs e) {
            // A null context happens while the window is torn down or reset; it is ignored rather
            // than treated as an error.
            if (e.NewValue == null)
                return;

            var dialogViewModel = e.NewValue as IDialogViewModel;

            // Any non-null context must be a dialog view model, otherwise there is no way to ever
            // close the window.
            if (dialogViewModel == null)
                throw new InvalidOperationException("The type " + e.NewValue?.ToString() + " must implement " +
                                                    typeof(IDialogViewModel).Name);

            // This doesn't care about Modeless or Modal: the cancelling handler is removed
            // and the window closes when the view model asks for it.
            dialogViewModel.CloseRequested += (s,
                                               args) => {
                // The handler must be detached before Close, or the close request would be
                // cancelled like any other.
                Closing -= BriterioContainedDialogTemplate_Closing;
                Close();
            };
        }
    }
}
