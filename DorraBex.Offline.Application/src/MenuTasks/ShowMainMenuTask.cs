/*
 * Shows the login form. If one is open and not disposed, it is maximised and focused. Otherwise a
 * new one is built inside the MDI frame, given its menu buttons and hooked so that a completed
 * login switches the frame to its logged-in state. Both the reuse and the creation path find forms
 * by their form name.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    class ShowMainMenuTask : DorraBex.Offline.Forms.Shared.IMenuTask
    {
        public void Execute(object caller, System.EventArgs args)
        {
            Form loginForm = System.Windows.Forms.Application.OpenForms["LoginForm"];
            if (loginForm != null && !loginForm.IsDisposed)
            {
                loginForm.WindowState = FormWindowState.Maximized;
                loginForm.Focus();
            }
            else
            {
                Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                // The caller is used as the frame only when no form named mdiFrame is open and the
                // caller is itself an mdiFrame. Callers of any other type give no fallback, and
                // then no login form is shown.
                if(mdiFrame == null && caller is DorraBex.Offline.Application.mdiFrame)
                {
                    mdiFrame = (DorraBex.Offline.Application.mdiFrame)caller;
                }

                if (mdiFrame != null)
                {
                    loginForm = new LoginForm((DorraBex.Offline.Application.mdiFrame)mdiFrame);
                    // Menu buttons are built before Show, so the form appears with them already in
                    // place.
                    if (typeof(IMenuForm).IsAssignableFrom(loginForm.GetType()))
                    {
                        MenuBuilder.Instance.BuildMenuButtons((IMenuForm)loginForm, MenuBuilder.MenuType.FormMenu);
                    }

                    LoginForm castLoginForm = (LoginForm)loginForm;
                    // The handler is attached to each new login form, and reused forms keep the
                    // one they were given when they were created.
                    castLoginForm.LoginComplete += new System.EventHandler(ShowMainMenuTask_LoginComplete);
                    loginForm.Show();
                }
            }
        }

        /// <summary>
        /// Looks the frame up by name again when the event fires. This means a caller-supplied
        /// frame is not reused here and must be open under that name by then.
        /// </summary>
        void ShowMainMenuTask_LoginComplete(object sender, System.EventArgs e)
        {
            Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mdiFrame != null)
            {
                ((DorraBex.Offline.Application.mdiFrame)mdiFrame).LoginState(true);
            }
        }

    }
}
