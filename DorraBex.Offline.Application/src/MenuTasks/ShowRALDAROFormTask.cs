/*
 * Menu task that holds one form illustration, set in the constructor, and opens a form for it each
 * time Execute runs.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.Application.MenuTasks
{
    class ShowRALDAROFormTask : IMenuTask
    {
        private IFormIllustration formIllustration;

        public ShowRALDAROFormTask(IFormIllustration formIllustration)
		{
            this.formIllustration = formIllustration;
		}

		/// <summary>
		/// The opened form becomes the frame's current form whenever the frame is open.
		/// </summary>
		public void Execute(object caller, System.EventArgs args)
		{
		    // FormUtilities.OpenForm is called before the frame lookup, so it runs whether or not
		    // a frame is open; without a frame the result is simply not recorded.
		    Form targetFormMenu = FormUtilities.OpenForm(formIllustration);

			Form targetForm = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if(targetForm != null)
            {
            ((DorraBex.Offline.Application.mdiFrame) targetForm).CurrentForm = targetFormMenu;
            }

		}
        
    }
}
