/*
 * Opens the help file for the help component in the requested view. The file is the first
 * constituent file of that component in ComponentCache. Nothing happens if the component isn't
 * cached, the file is missing or no MDI frame is open.
 */
using System;
using System.Windows.Forms;
using DorraBex.Components;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application.MenuTasks
{
    class ShowHelpTopicsTask : IMenuTask
    {
        /// <summary>
        /// This default is always replaced, because the only constructor assigns the navigator
        /// passed in.
        /// </summary>
        private HelpNavigator navigator = HelpNavigator.TableOfContents;

        public ShowHelpTopicsTask(HelpNavigator navigator)
        {
            this.navigator = navigator;
        }

        public void Execute(object caller, System.EventArgs args)
        {
            Component helpFileComponent = ComponentCache.GetComponent(Components.Core.ComponentName.RALDAROHelp);
            if(helpFileComponent != null)
            {
                // Only the first constituent file is used, and the component is expected to list
                // at least one.
                string helpFilePath = helpFileComponent.ConstituentFiles[0].FullName;
                System.IO.FileInfo  helpFileFileInfo = new System.IO.FileInfo (helpFilePath);

                Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                // Both the frame and the file must exist. The frame is the owner window passed to
                // Help.ShowHelp.
                if (mdiFrame != null && helpFileFileInfo.Exists)
                {
                    // Mono's Help.ShowHelp does nothing, so on Unix the help file is opened with the
                    // system's handler (without the navigator, which only the Windows help viewer takes).
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                        FileUtils.ProcessStartFile(helpFileFileInfo.FullName);
                    else
                        Help.ShowHelp(mdiFrame, helpFileFileInfo.FullName, this.navigator);
                }
            }
        }

    }
}
