/*
 * Login menu action. It does nothing itself and just runs ShowMainMenuTask, which reuses or opens
 * the login form.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class LoginTask : DorraBex.Offline.Forms.Shared.IMenuTask
    {
        public void Execute(object caller, EventArgs args)
        {
            IMenuTask task = new ShowMainMenuTask();
            task.Execute(this, new EventArgs());
        }
    }
}
