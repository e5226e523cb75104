/*
 * Resolves the root folder of the offline storage once, in the static constructor, and builds
 * every storage path from it. The root is taken from the first source that passes
 * CanCreateLogDirectory: the current user's registry value, then the BaseStorageLocation app
 * setting, then a default under the all-users data folder that depends on the OS version. If all
 * three fail, a dialog asks the user for a path, and cancelling it ends the process. The
 * Debug.SkipEncryptDecryptData setting makes DataFolder point at an unencrypted sibling folder.
 * Several getters pass their path through CludgeFileLocation, which removes a stray "\Application
 * Data" segment on Vista and later.
 */
#region References

using System;
using System.Configuration;
using System.IO;
using Microsoft.Win32;
using DorraBex.Security;
using DorraBex.Shared.Encryption;
using DorraBex.Utilities.Logging;

#endregion

namespace DorraBex.Offline.Storage.StorageProviders
{
    #region Class level summary

    // Summary: Provides the location of the Offline Storage and logic of how to form the path but does not implement the manager.

    #endregion

    public class StorageLocator
    {
        #region Private Properties

        /// <summary>
        /// Both defaults keep their environment variables unexpanded; DefaultStorageLocation
        /// expands them each time it is read.
        /// </summary>
        private static readonly string defaultXPLocation;
        private static readonly string defaultVistaLocation;
        private static readonly string rootStorageLocation;
        private static readonly string data;
        private static readonly string unecryptedData;
        private static readonly string user;
        private static readonly string pdfs;
        private static readonly string decisionCertificates;
        private static readonly string updatableComponents;
        private static readonly string updatableComponentIndexFile;
        private static readonly string documentationPDFs;
        private static readonly string legacyDocumentationPDFs;
        private static readonly string raldaroHelpFile;
        private static readonly string lifetimeCashReleaseTable;
        private static readonly string lifetimeLumpSumsTable;
        private static readonly string residentialLTVScaleTable;
        private static readonly string valuationFeeScalesTable;
        private static readonly string nviResidentialLTVScaleTable;
        private static readonly string brochureWare;
        private static readonly string legacyBrochureWare;
        private static readonly string residentialRmLTVScaleTable;
        private static readonly string residentialNlLTVScaleTable;
        private static readonly string contextualInformationTable;
        private static readonly string ltvBandsTable;
        /// <summary>
        /// Read once, in the static constructor, and consulted on every DataFolder read.
        /// </summary>
        private static bool _isSkipEncryptDecryptData;

        #endregion

        #region Constructors

        static StorageLocator()
        {
            defaultXPLocation = @"%ALLUSERSPROFILE%\Application Data\DorraBex\BRITERIO\Storage";
            defaultVistaLocation = @"%PROGRAMDATA%\DorraBex\BRITERIO\Storage";
            // Must run before the Path.Combine calls below, which all build on the root.
            rootStorageLocation = GetRootStorageLocation();

            data = Path.Combine(rootStorageLocation, "Data");
            unecryptedData = Path.Combine(rootStorageLocation, "UnencryptedData");
            user = Path.Combine(rootStorageLocation, "User");
            pdfs = Path.Combine(rootStorageLocation, "PDFs");
            decisionCertificates = Path.Combine(rootStorageLocation, "Decision Certificates");
            updatableComponents = Path.Combine(rootStorageLocation, "Components");
            updatableComponentIndexFile = Path.Combine(updatableComponents, "ComponentIndex.dat");
            // Goes through the UpdatableComponents property, which returns the field set at the
            // previous step. If this line ran before that assignment, Path.Combine would receive
            // null and throw.
            documentationPDFs = Path.Combine(UpdatableComponents, "Documentation");
            // Relative to the application's base directory, not to the storage root.
            legacyDocumentationPDFs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"PDFs\Documentation");
            raldaroHelpFile = Path.Combine(UpdatableComponents, "Help");
            lifetimeCashReleaseTable = Path.Combine(UpdatableComponents, "LifetimeCashRelease");
            lifetimeLumpSumsTable = Path.Combine(UpdatableComponents, "LifetimeLumpSums");
            residentialLTVScaleTable = Path.Combine(UpdatableComponents, "ResidentialLTVScale");
            valuationFeeScalesTable = Path.Combine(UpdatableComponents, "ValuationFeeScales");
            nviResidentialLTVScaleTable = Path.Combine(UpdatableComponents, "NVIResidentialLTVScale");
            brochureWare = Path.Combine(UpdatableComponents, "BrochureWare");
            // Sits directly under the root, whereas BrochureWare sits under Components.
            legacyBrochureWare = Path.Combine(rootStorageLocation, "BrochureWare");
            residentialRmLTVScaleTable = Path.Combine(UpdatableComponents, "ResiRemortageLTVScale");
            residentialNlLTVScaleTable = Path.Combine(UpdatableComponents, "ResiNewLoanLTVScale");
            contextualInformationTable = Path.Combine(UpdatableComponents, "ContextInformation");
            ltvBandsTable = Path.Combine(UpdatableComponents, "LTVBands");

            bool result;

            // A missing or unparseable value counts as false: "True" enables the setting, while
            // "yes" does not.
            _isSkipEncryptDecryptData = (bool.TryParse(ConfigurationManager.AppSettings["Debug.SkipEncryptDecryptData"],
                                                       out result) && result);
        }

        #endregion

        #region Public Properties

        public static string RootStorageLocation
        {
            get { return rootStorageLocation; }
        }

        public static string DataFolder
        {
            get { return _isSkipEncryptDecryptData ? unecryptedData : data; }
        }

        public static string UserFolder
        {
            get { return user; }
        }

        public static string PDFsFolder
        {
            get { return pdfs; }
        }

        public static string BrochureWare
        {
            // The adjustment is applied on every read rather than once, when the field is stored.
            get { return CludgeFileLocation(brochureWare); }
        }

        public static string LegacyBrochureWare
        {
            get { return legacyBrochureWare; }
        }

        public static string DecisionCertificates
        {
            get { return decisionCertificates; }
        }

        public static string DecisionCertificatesArchived
        {
            // Creates a new StorageManager on every read.
            get { return new StorageManager().ArchivePdfDirectoryLocation(); }
        }

        public static string UpdatableComponents
        {
            get { return updatableComponents; }
        }

        public static string UpdatableComponentIndexFile
        {
            get { return updatableComponentIndexFile; }
        }

        public static string DocumentationPDFs
        {
            get { return CludgeFileLocation(documentationPDFs); }
        }

        public static string LegacyDocumentationPDFs
        {
            get { return legacyDocumentationPDFs; }
        }

        public static string RALDAROHelpFile
        {
            get { return CludgeFileLocation(raldaroHelpFile); }
        }

        public static string LifetimeCashReleaseTable
        {
            get { return lifetimeCashReleaseTable; }
        }

        public static string LifetimeLumpSumsTable
        {
            get { return lifetimeLumpSumsTable; }
        }

        public static string ResidentialLTVScaleTable
        {
            get { return residentialLTVScaleTable; }
        }

        public static string ValuationFeeScalesTable
        {
            get { return valuationFeeScalesTable; }
        }

        public static string NVIResidentialLTVScaleTable
        {
            get { return nviResidentialLTVScaleTable; }
        }

        public static string ResidentialNlLTVScaleTable
        {
            get { return residentialNlLTVScaleTable; }
        }

        public static string ResidentialRmLTVScaleTable
        {
            get { return residentialRmLTVScaleTable; }
        }

        public static string ContextualInformationTable
        {
            get { return contextualInformationTable; }
        }

        public static string LTVBandsTable
        {
            get { return ltvBandsTable; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a per-user folder under DataFolder, named by a filename-safe hash of the current
        /// username. The folder is not created here.
        /// </summary>
        public static DirectoryInfo GetUserSpecificFolder()
        {
            return
                new DirectoryInfo(
                    Path.Combine(DataFolder,
                                 SHAHash.GetSafeHashedKeyForFilenames(DorraBex.Security.UserContext.CurrentUsername
                                     )));
        }

        #endregion

        #region Private Methods
 
        /// <summary>
        /// Removes the first "\Application Data" when the path contains "ProgramData\Application
        /// Data\" on Vista or later. For example, "C:\ProgramData\Application Data\DorraBex\Help"
        /// becomes "C:\ProgramData\DorraBex\Help". On XP the path is returned unchanged.
        /// </summary>
        private static string CludgeFileLocation(string location)
        {
            string fixedLocation = location;
            if (IsVista() && location.Contains(@"ProgramData\Application Data\"))
            {
                string appDataString = @"\Application Data";
                int pos = location.IndexOf(appDataString);
                fixedLocation = location.Remove(pos, appDataString.Length);
            }
            return fixedLocation;
        }

        private static string GetRootStorageLocation()
        {
            string rootLocation = GetRegKeyLocation();
            if (!string.IsNullOrEmpty(rootLocation))
            {
                if (CanCreateLogDirectory(rootLocation))
                {
                    LogLine("Using storage location specified in the user registry {0:s}.", rootLocation);
                    return rootLocation;
                }
                else
                {
                    LogLine("Could not access storage location specified in user registry {0:s}.", rootLocation);
                }
            }

            // The registry value is already expanded by GetRegKeyLocation, so only the config
            // value is expanded here.
            rootLocation = ConfigurationManager.AppSettings["BaseStorageLocation"];
            if (!string.IsNullOrEmpty(rootLocation))
            {
                rootLocation = Environment.ExpandEnvironmentVariables(rootLocation);
                if (CanCreateLogDirectory(rootLocation))
                {
                    LogLine("Using storage location specified in the application configuration: {0:s}.", rootLocation);
                    return rootLocation;
                }
                else
                {
                    LogLine("Could not access storage location in specified in application configuration: {0:s}.",
                            rootLocation);
                }
            }

            rootLocation = DefaultStorageLocation;
            if (CanCreateLogDirectory(rootLocation))
            {
                LogLine("Using default storage location: {0:s}.", rootLocation);
                return rootLocation;
            }

            // A path chosen in the dialog is returned without passing CanCreateLogDirectory.
            StorageLocatorDialog dialog = new StorageLocatorDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return dialog.Path;
            }
            else
            {
                // Environment.Exit ends the process, so the null below is not reached in practice.
                Environment.Exit(-1);
            }
            return null;
        }

        /// <summary>
        /// Checks a storage root path, despite the name. It expands environment variables and
        /// rejects any path still containing '%'. If the directory does not exist, it creates it
        /// and then deletes it, so no folder is left behind. A failure to delete is ignored, and
        /// any failure to create returns false. An existing directory returns true without further
        /// checks.
        /// </summary>
        public static bool CanCreateLogDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            path = Environment.ExpandEnvironmentVariables(path);

            // ExpandEnvironmentVariables leaves unknown variables as they are, so
            // "%NOSUCHVAR%\Storage" still contains '%' and is rejected. So is any real path that
            // contains a '%'.
            if (path.Contains("%"))
            {
                LogLine("Could not expand environmentalk variables in path: {0:s}.", path);
                return false;
            }

            try
            {
                DirectoryInfo direc = new DirectoryInfo(path);
                if (!direc.Exists)
                {
                    direc.Create();
                    try
                    {
                        direc.Delete();
                    }
                    catch
                    {
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the default (unnamed) value of the key under HKEY_CURRENT_USER, opened read-only.
        /// It returns null when the key or the value is absent, and also when an exception occurs,
        /// which is logged.
        /// </summary>
        private static string GetRegKeyLocation()
        {
            try
            {
                RegistryKey baseKey = Registry.CurrentUser;
                RegistryKey softwareKey = baseKey.OpenSubKey(@"Software\DorraBex Online\StorageLocation", false);
                if (softwareKey != null)
                {
                    object location = softwareKey.GetValue("");
                    if (location != null)
                    {
                        string locationString = location.ToString();
                        return Environment.ExpandEnvironmentVariables(locationString);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLine("Storage Location not pulled from Registry: {0:s}", ex.Message);
            }

            return null;
        }

        private static void LogLine(string message, params object[] args)
        {
            Logging.Log.InfoFormat(message, args);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Chooses the ProgramData default on Vista or later and the all-users profile default
        /// otherwise.
        /// </summary>
        public static string DefaultStorageLocation
        {
            get
            {
                if (IsVista())
                    return Environment.ExpandEnvironmentVariables(defaultVistaLocation);
                else
                    return Environment.ExpandEnvironmentVariables(defaultXPLocation);
            }
        }

        private static bool IsVista()
        {
            return Environment.OSVersion.Version > new Version(6, 0, 0, 0);
        }

        #endregion
    }
}
