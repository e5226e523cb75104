/*
 * Ties a window to an IModalDialogViewModel held as its data context. A CloseRequested from the
 * view model closes the window, and any close that ends without a true DialogResult calls the view
 * model's OnCancelled. The _isClosing flag links the two paths: once closing has begun, a
 * CloseRequested raised during it does not call Close a second time. Data contexts of any other
 * type are ignored by both handlers.
 */
namespace DorraBex.Views {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using DorraBex.Framework.Services;
    using DorraBex.ViewModels;
    using System.CodeDom.Compiler;
    using System.Windows.Automation;

    /// <summary>
    /// Interaction logic for BriterioDialogTemplate.xaml
    /// </summary>
    public partial class BriterioDialogTemplate : Window {
        private bool _isClosing = false;

        public BriterioDialogTemplate() {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;

            Closing += BriterioDialogTemplate_Closing;
        }

        void BriterioDialogTemplate_Closing(object sender,
                                       System.ComponentModel.CancelEventArgs e) {
            // Set before the data context check, so the guard in the CloseRequested handler holds
            // even when no modal view model is attached.
            _isClosing = true;

            var modalDialogViewModel = DataContext as IModalDialogViewModel;

            if (modalDialogViewModel == null)
                return;

            // A null DialogResult counts as false here, so closing through the title bar with no
            // result set (null) still calls OnCancelled.
            if (!modalDialogViewModel.DialogResult.GetValueOrDefault(false)) {
                modalDialogViewModel.OnCancelled();
            }
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            var modalDialogViewModel = e.NewValue as IModalDialogViewModel;

            if (modalDialogViewModel == null)
                return;

            modalDialogViewModel.CloseRequested += (s,
                                                    args) => {
                if (!_isClosing)
                    Close();
            };
        }
    }
}
