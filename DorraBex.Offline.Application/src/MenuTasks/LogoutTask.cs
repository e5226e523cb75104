/*
 * Logs the user out, first dealing with any open savable application form. If a save is allowed,
 * the user is asked whether to save, and the answer decides how all application forms are closed.
 * Cancel aborts the logout, but a forced logout offers no Cancel button. After that, the MDI frame
 * is switched to its logged-out state and ShowMainMenuTask brings up the login form. If no
 * application form is open, or the open one can't be saved, the code skips straight to the logout
 * steps.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class LogoutTask : IMenuTask
    {
        readonly string AEDESC_LOGOUT = "User logout";
        readonly string LogoutSaveMessage = "There is an Open Mortgage Application Form, would you like to save it?";

        /// <summary>
        /// True when the logout must not be cancellable, for example when it comes from the
        /// change-details form. It only changes which buttons the prompt shows.
        /// </summary>
        private bool forceLogout = false;

        public LogoutTask(bool forceLogout)
        {
            this.forceLogout = forceLogout;
        }

        public void Execute(object caller, System.EventArgs args)
        {
            // With YesNo the prompt can't return Cancel, so a forced logout always goes on to the
            // logout steps below.
            MessageBoxButtons messageBoxButtons = (forceLogout) ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel;
            if(FormUtilities.ApplicationFormsAreOpen())
            {
                INROForm openApplicationForm = FormUtilities.GetOpenApplicationForm();
                // A form that doesn't implement IFormSavable is closed by none of this code, and
                // the logout carries on as if nothing were open.
                if(typeof(IFormSavable).IsAssignableFrom(openApplicationForm.GetType()))
                {
                    IFormSavable openSavableForm = openApplicationForm as IFormSavable;
                    if(openSavableForm.CheckIfSaveAllowed())
                    {
                        DialogResult result = BriterioMessageBox.Show(LogoutSaveMessage, AEDESC_LOGOUT, messageBoxButtons, MessageBoxIcon.Exclamation);
                        switch (result)
                        {
                            case DialogResult.Yes:
                                {
                                    // Setting Logout stops the form raising its own close
                                    // prompt after this one has been answered.
                                    if(openSavableForm is IDisplayCloseMessage)
                                    {
                                        (openSavableForm as IDisplayCloseMessage).DisplayCloseMessageState = CloseMessageState.Logout;
                                    }
                                    FormUtilities.CloseAllApplicationForms(true);
                                    break;
                                }
                            // No still closes every application form, passing false where Yes
                            // passed true, and it sets the same Logout state so the form adds no
                            // prompt of its own.
                            case DialogResult.No:
                                {
                                    if(openSavableForm is IDisplayCloseMessage)
                                    {
                                        (openSavableForm as IDisplayCloseMessage).DisplayCloseMessageState = CloseMessageState.Logout;
                                    }
                                    FormUtilities.CloseAllApplicationForms(false);
                                    break;
                                }
                            // Cancel is the only answer that stops the logout. Any other result
                            // not handled here falls through to the logout steps.
                            case DialogResult.Cancel:
                                {
                                    return;
                                }
                        }
                    }
                }
            }

            // The frame is found by its form name. If it isn't open, the login state is left
            // alone, but the main menu task still runs.
            Form mdiFrame= System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mdiFrame != null)
            {
                ((DorraBex.Offline.Application.mdiFrame)mdiFrame).LoginState(false);
            }

            ShowMainMenuTask menuTask = new ShowMainMenuTask();
            menuTask.Execute(this, new EventArgs());
        }
    }
}
