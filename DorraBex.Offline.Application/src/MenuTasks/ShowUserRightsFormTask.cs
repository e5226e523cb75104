using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application.MenuTasks
{
    /// <summary>
    /// Menu action that opens the user rights screen once per session, reusing the open instance
    /// rather than stacking duplicates.
    /// </summary>
    public class ShowUserRightsFormTask : IMenuTask
    {

        #region IMenuTask members

        public void Execute(object caller, EventArgs args)
        {

            // Used to determine if the form is already open
            Form UserRightsForm = System.Windows.Forms.Application.OpenForms["UserRights"];

            // First scenario, if the form is already open
            if (UserRightsForm != null && !UserRightsForm.IsDisposed)
            {

                // Restores the window to full size even if the user minimized it before choosing
                // the menu item again.
                UserRightsForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                // Determines here if the system is still connected else
                // the system will throw an unhandled exception becuase 
                // it cannot reach the DB
                if (NetworkApplicationManager.IsConnected)
                {
                    UserRightsForm.Focus();
                }
                else
                {

                    // Cancels the form and notify the internet connection issue
                    ((UserRights)UserRightsForm).ShowNoInternetConnectionAlert();

                }

            }
            else
            {

                //Need a handle to the parent for the constructor
                //Won't have been set yet at this point.
                Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];

                // Without the MDI frame no form is created, so the action does nothing at all.
                if (mdiFrame != null)
                {

                    UserRightsForm = new UserRights(mdiFrame);
                    ((UserRights)UserRightsForm).RightsUpdated += ShowUserRightsFormTask_RightsUpdated;
                    UserRightsForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                    // Determines here if the system is still connected else
                    // the system will throw an unhandled exception becuase 
                    // it cannot reach the DB
                    if (NetworkApplicationManager.IsConnected)
                    {
                        // Show is only reached while connected, so an offline form is built but
                        // never displayed.
                        UserRightsForm.Show();
                    }
                    else
                    {

                        // Cancels the form and notify the internet connection issue
                        ((UserRights)UserRightsForm).ShowNoInternetConnectionAlert();

                    }

                }
            }
        }

        /// <summary>
        /// Raised by the form after rights are saved.
        /// </summary>
        private void ShowUserRightsFormTask_RightsUpdated()
        {

            BriterioMessageBox.Show("The user's rights were updated successfully");

        }

        #endregion

    }
}
