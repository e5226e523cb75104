/*
 * Menu task that brings up the registration form. An open, undisposed registration form is
 * maximized and focused; otherwise a new one is built for the open mdiFrame and shown maximized.
 * Nothing happens when neither form is open.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowRegistrationFormTask : IMenuTask
    {
        public void Execute(object caller, EventArgs args)
        {
            Form registrationForm = System.Windows.Forms.Application.OpenForms["RegistrationForm"];
            if (registrationForm != null && !registrationForm.IsDisposed)
            {
                registrationForm.WindowState = FormWindowState.Maximized;
                registrationForm.Focus();
            }
            else
            {
                Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                if (mdiFrame != null)
                {
                    // The frame is passed to the constructor, and the cast assumes the form named
                    // mdiFrame is the application's mdiFrame class.
                    registrationForm = new RegistrationForm((DorraBex.Offline.Application.mdiFrame)mdiFrame);
                    RegistrationForm castRegistrationForm = (RegistrationForm)registrationForm;
                    // Once registration completes, the login form is shown.
                    castRegistrationForm.Registered += new EventHandler(new ShowMainMenuTask().Execute);
                    registrationForm.WindowState = FormWindowState.Maximized;

                    registrationForm.Show();
                }
            }
        }
    }
}
