/*
 * Refreshes the stored system parameters. It reads the LastUpdated attribute from the saved XML
 * document, asks the registration client for anything newer than that, and when a document comes
 * back, stores it under the same key and reloads the system token data. Progress goes 25, 50, 75
 * and 100, and the 75 step is reported only when a new document arrives.
 */
using System;
using com.ixveLor.Tasks;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application
{
    class DownloadSystemParametersTask : TaskBase
    {
        #region Properties
        public override string Description
        {
            get { return "System Parameters Download Task"; }
        }

        public override bool ReportsProgress
        {
            get { return true; }
        }
        #endregion

        #region Methods
        protected override void PerformExecute()
        {
            ReportProgress(new ProgressChangedEventArgs("Loading current version", 25));

            StorageManager storageManager = new StorageManager();

            string lastUpdated = string.Empty;

            // With no stored parameters, lastUpdated stays empty and the server is asked for the
            // full set.
            if (storageManager.Contains(StorageManager.SYSTEM_PARAMS_KEY))
            {
                // The "as" cast turns a stored value that is not an XmlDocument into null, which
                // is handled the same as having no stored parameters.
                System.Xml.XmlDocument doc = storageManager.GetData(StorageManager.SYSTEM_PARAMS_KEY) as System.Xml.XmlDocument;

                if (doc != null)
                {
                    lastUpdated = XmlUtils.GetAttribute(doc, "LastUpdated");
                }
            }
            ReportProgress(new ProgressChangedEventArgs("Checking for updates", 50));
            ClientRegistration registration = new ClientRegistration();

            // A null result means nothing new came back, and the stored copy is left as it is.
            System.Xml.XmlDocument newDoc = registration.DownloadSystemParams(lastUpdated);
            if (newDoc != null)
            {
                ReportProgress(new ProgressChangedEventArgs("Saving update", 75));
                storageManager.Add(StorageManager.SYSTEM_PARAMS_KEY, newDoc);
                // The reload comes after Add, so the token store is rebuilt from the newly saved
                // parameters.
                ReferenceDataManager.GetReferenceDataManager().ReloadSystemTokenStoreData();
            }
            ReportProgress(new ProgressChangedEventArgs("Update Complete", 100));
        }
        #endregion
    }
}
