/*
 * Brings up the change-details form, reusing an open instance or creating one inside the MDI
 * frame. A new instance gets two events wired up. A successful change shows a confirmation and
 * returns to the login form through ShowMainMenuTask. A logout request from the form runs a forced
 * LogoutTask. If there is no open instance and no MDI frame, nothing happens.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Auditing;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.UserData;
using DorraBex.Utilities;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowChangeDetailsFormTask:IMenuTask
    {
        #region IMenuTask Members

        public void Execute(object caller, System.EventArgs args)
        {
            Form changeDetails = System.Windows.Forms.Application.OpenForms["ChangeDetails"];
            // A form found by name can already be disposed, and in that case a new one is built
            // instead of focusing the dead one.
            if (changeDetails != null && !changeDetails.IsDisposed)
            {
                ((DorraBex.Offline.Forms.Registration.ChangeDetails)changeDetails).WindowState = FormWindowState.Maximized;
                changeDetails.Focus();
            }
            else
            {
                // A new form needs the MDI frame as its owner, so without the frame no form is
                // created.
                var mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                if (mdiFrame != null)
                {
                    changeDetails = new ChangeDetails((DorraBex.Offline.Application.mdiFrame)mdiFrame);
                    DorraBex.Offline.Forms.Registration.ChangeDetails castChangeDetails = (DorraBex.Offline.Forms.Registration.ChangeDetails)changeDetails;
                    castChangeDetails.DetailsChanged += new DorraBex.Offline.Forms.Registration.ChangeDetails.DetailsChangedEvent(ShowChangeDetailsFormTask_DetailsChanged);
                    // The LogoutTask is created with forceLogout true, so its save prompt gives
                    // only Yes and No and the logout can't be cancelled from here.
                    castChangeDetails.LogOutUsr += new EventHandler(new LogoutTask(true).Execute);
                    ((DorraBex.Offline.Forms.Registration.ChangeDetails)changeDetails).WindowState = FormWindowState.Maximized;
                    changeDetails.Show();
                }
            }
        }

        /// <summary>
        /// Passes this task as caller, which isn't the MDI frame. ShowMainMenuTask therefore only
        /// creates a login form when a form named mdiFrame is open.
        /// </summary>
        void ShowChangeDetailsFormTask_DetailsChanged(User user)
        {
            BriterioMessageBox.Show("Your details were successfully changed");

            IMenuTask menuTask = new Application.MenuTasks.ShowMainMenuTask();
            menuTask.Execute(this, new EventArgs());
        }

        #endregion
    }
}
