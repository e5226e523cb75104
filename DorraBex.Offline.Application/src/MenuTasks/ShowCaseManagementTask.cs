/*
 * Menu task that moves the user to the case tracker by calling GoToCaseTracker on the open frame.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.CaseTracking;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowCaseManagementTask : IMenuTask
    {
        #region IMenuTask Members

        /// <summary>
        /// Does nothing when no form named mdiFrame is open.
        /// </summary>
        public void Execute(object caller, System.EventArgs args)
        {
            // The frame is found by form name, and the cast assumes a form with that name is the
            // mdiFrame class.
            var mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mdiFrame != null)
            {
                ((DorraBex.Offline.Application.mdiFrame)mdiFrame).GoToCaseTracker();
            }
        }

        #endregion
    }
}
