/*
 * Reacts to a "No" answer by getting the modal dialog service from the service locator and showing
 * a continue-or-cancel dialog with a warning. The dialog's callback closes the supplied form
 * unless the user chose to continue.
 */
using System.Windows.Forms;
using DorraBex.Framework.Services;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.Dialogs;

namespace DorraBex.Offline.Forms.FAF
{
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        private delegate void ProductSelectorChanged(ComboBox groupDropdown, ComboBox typeDropdown, ComboBox productDropdown);

        public partial class LegacyFormContextManager
        {
            private void YnIsLeaseBasedOnPost2010Hca_NoClicked(Form form)
            {
                ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog<ContinueOrCancelApplicationViewModel>(new ContinueOrCancelApplicationViewModel("If you answered no to this question you will be unable to continue with this application."), delegate(ContinueOrCancelApplicationViewModel viewModel)
                {
                    // The form closes only when Continue is false, so choosing to continue leaves
                    // it open.
                    if (!viewModel.Continue)
                    {
                        form.Close();
                    }
                });
            }
        }
    }
}
