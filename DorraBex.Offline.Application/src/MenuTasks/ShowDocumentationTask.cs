/*
 * Shows the installed documentation PDFs in a modal file list. First it asks the component update
 * manager, a service client, whether the documentation component is being updated, and checks that
 * its folder exists. If either test fails, it shows an informational message taken from reference
 * data instead.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Storage.StorageProviders;
using System.Collections.Generic;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowDocumentationTask : IMenuTask
    {
        public void Execute(object caller, EventArgs args)
        {
            
            com.ixveLor.ServiceModel.ServiceClientFactory factory = com.ixveLor.ServiceModel.ServiceClientFactory.Factory;
            // An empty configuration key is passed to the factory, and the result is cast to the
            // update-manager interface.
            DorraBex.Components.IComponentUpdateManager cum = (DorraBex.Components.IComponentUpdateManager)factory.CreateServiceClient(string.Empty,typeof(DorraBex.Components.IComponentUpdateManager));

            // While the documentation is being updated, or before it was first installed, a
            // reference-data message is shown instead of the file list.
            if(cum.IsUpdateInProgress(DorraBex.Components.Core.ComponentName.Documentation) || !System.IO.Directory.Exists(StorageLocator.DocumentationPDFs))
            {
                // The message text is looked up by code in reference data, not written here, so
                // the wording can change without touching this task.
                string messageText = DorraBex.Offline.Storage.ReferenceDataManager.GetErrorMessage("E0124");
                BriterioMessageBox.Show(messageText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The filter list passed to FileListing holds only the single entry "manifest".
                List<string> manifestFilter = new List<string>();
                manifestFilter.Add("manifest");

                FileListing fileListing = new FileListing("Documents", StorageLocator.DocumentationPDFs, manifestFilter);
                fileListing.ShowDialog();
            }
        }
    }
}
