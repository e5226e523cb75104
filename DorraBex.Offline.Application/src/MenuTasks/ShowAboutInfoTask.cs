/*
 * Shows the About dialog modally, so the menu action returns only once it is closed.
 */
using System;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowAboutInfoTask : IMenuTask
    {
        public void Execute(object caller, EventArgs args)
        {
            About aboutDialog = new About();
            aboutDialog.ShowDialog();
        }
    }
}
