/*
 * Prompts shown when an answer on the DIP form rules the application out. Each handler resolves
 * the modal dialog service through the service locator and shows a continue-or-cancel dialog with
 * a fixed message. In the dialog's callback, the handler closes the form it was given unless the
 * user chose to continue.
 */
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.TabControl;

using DorraBex.Shared.Utilities;
using DorraBex.Client.Utilities;
using DorraBex.Forms.Controls;
using DorraBex.ViewModels;
using DorraBex.ViewModels.Dialogs;

using DorraBex.Framework.Services;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Offline.Forms.AIP
{
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {

        /// <summary>
        /// Delegate for handlers that receive the XML data node of a field whose value changed.
        /// </summary>
        public delegate void onFieldChanged(XmlNode dataNode);

        public partial class LegacyFormContextManager
        {
            /// <summary>
            /// Runs on a No answer to the lease question; the form passed in is the one that gets
            /// closed if the user cancels.
            /// </summary>
            private void YnIsLeaseBasedOnPost2010HcaControl_NoClicked(Form form)
            {
                ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog(new ContinueOrCancelApplicationViewModel("If you answered no to this question you will be unable to continue with this DIP."), (ContinueOrCancelApplicationViewModel viewModel) =>
                {
                    // Continue being false means the user cancelled, so the form is closed and the
                    // DIP ends; if the user continues, the callback does nothing.
                    if (!viewModel.Continue)
                    {
                        form.Close();
                    }
                });
            }

            /// <summary>
            /// Same prompt pattern as above, raised when a Yes answer says an applicant is a
            /// guarantor.
            /// </summary>
            private void YesNoEitherAppIsGuarantor_YesClicked(Form form)
            {
                ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog(new ContinueOrCancelApplicationViewModel("You will be unable to proceed with this DIP if the application contains a guarantor."), (ContinueOrCancelApplicationViewModel viewModel) =>
                {
                    if (!viewModel.Continue)
                    {
                        form.Close();
                    }
                });
            }

            /// <summary>
            /// Same prompt pattern, raised on a No answer to whether the property will be the
            /// applicants' main residence.
            /// </summary>
            private void YesNoUpfrontPrimaryResidence_NoClicked(Form form)
            {
                ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog(new ContinueOrCancelApplicationViewModel("You will be unable to proceed with this DIP if the property will not be the applicants' main residence."), (ContinueOrCancelApplicationViewModel viewModel) =>
                {
                    if (!viewModel.Continue)
                    {
                        form.Close();
                    }
                });
            }
        }
    }
}
