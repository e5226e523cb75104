/*
 * Shows product information in one of two ways, depending on a system option. With brochureware
 * off, it lists the PDFs in a product-info folder in a modal file list. With it on, it reuses an
 * open brochure form or creates one as an MDI child. The brochure form is shown only if its index
 * file exists, and otherwise it is closed and the user is told to update online.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowProductInformationTask : DorraBex.Offline.Forms.Shared.IMenuTask
    {
        #region IMenuTask Members

        public void Execute(object caller, EventArgs args)
        {
            // The brochureware option chooses between the file list and the brochure form, and the
            // two paths share nothing.
            if (!SystemOptions.IsBrochurewareEnabled)
            {
                // The folder comes from the process's current working directory joined with
                // backslash separators, so it depends on where the process was started.
                FileListing fileListing = new FileListing("Product Info", Directory.GetCurrentDirectory() + @"\PDFs\Product Info");
                fileListing.ShowDialog();
            }
            else
            {
                Form brochureWareForm = System.Windows.Forms.Application.OpenForms["BrochureWareForm"];
                if (brochureWareForm != null && !brochureWareForm.IsDisposed)
                {
                    brochureWareForm.WindowState = FormWindowState.Maximized;
                    brochureWareForm.Focus();
                }
                else
                {
                    Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                    if (mdiFrame != null)
                    {
                        // MdiParent is set when the form is built, before any file check, so the
                        // catch below must close it.
                        brochureWareForm = new BrochureWareForm { MdiParent = mdiFrame };
                        try
                        {
                            // The file check is placed inside the try, so a missing index and any
                            // exception from Show both end in the same close-and-message branch.
                            if (!File.Exists(Path.Combine(StorageLocator.BrochureWare, "Content.html")))
                                throw new FileNotFoundException("The product brochure index is missing.");
                            brochureWareForm.Show();
                        }
                        catch (Exception)
                        {
                            brochureWareForm.Close();
                            BriterioMessageBox.Show("The system could not find the product brochure index file, please login online to update to the latest version.");
                        }
                    }
                }
            }
        }

        #endregion
    }
}
