using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using DorraBex.Offline.Storage.DataProtection;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.Migrations;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Security;
using DorraBex.Security.Principal;
using DorraBex.Shared.Encryption;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The application's local storage. Data is kept encrypted in the document repository under the
    /// data folder: in the logged on user's own folder (and its archive subfolder), except the data
    /// every user shares. Configuration documents (form templates, reference data...) are XML files
    /// in the Config folder beside the application. Forms are stored as their "data" element only
    /// and are read back inside their form's configuration template.
    /// </summary>
    public class StorageManager : IStorageManager
    {
        public const string SEARCH_INDEX_KEY = "SEARCH_INDEX";
        public const string ARCHIVE_SEARCH_INDEX_KEY = "ARCHIVE_SEARCH_INDEX";
        public const string SYSTEM_PARAMS_KEY = "SYSTEM_PARAMS";
        public const string PRODUCT_DATA_KEY = "PRODUCT_DATA";
        public const string PRODUCT_PATCH_ID_KEY = "PRODUCT_PATCH_ID";
        public const string PENDING_MESSAGES_KEY = "PENDING_MESSAGES";
        public const string ARCHIVE_FOLDER_NAME = "Archive";

        public const string AIP_CONFIG_KEY = "AIP_CONFIG";
        public const string FAF_CONFIG_KEY = "FAF_CONFIG";
        public const string BTLFAF_CONFIG_KEY = "BTLFAF_CONFIG";
        public const string KFI_CONFIG_KEY = "KFI_CONFIG";
        public const string REFERENCE_DATA_KEY = "REFERENCE_DATA";
        public const string MARKETING_INFO_KEY = "MARKETING_INFO";
        public const string AUDITING_ENUMS_KEY = "AUDITING_ENUMS";

        private const string DateFormat = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Data downloaded for the whole application rather than for one user.
        /// </summary>
        private static readonly List<string> SharedKeys = new List<string> { SYSTEM_PARAMS_KEY, PRODUCT_DATA_KEY, PRODUCT_PATCH_ID_KEY };

        private static readonly object FormIdLock = new object();

        public static StorageManager NewInstance
        {
            get { return new StorageManager(); }
        }

        /// <summary>
        /// The folder holding the configuration documents, one "KEY.xml" file for each key.
        /// </summary>
        public static string ConfigFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        #region Data

        public void Add(string key, object data)
        {
            DocumentRepositoryStorage.Instance.Add(GetStorageKey(key), data);
        }

        /// <summary>
        /// Null for an unknown key. A stored form comes back inside its configuration template.
        /// </summary>
        public object GetData(string key)
        {
            return AddFormConfig(key, GetDataWithoutConfig(key));
        }

        /// <summary>
        /// The data as stored; for a form, its "data" document.
        /// </summary>
        public object GetDataWithoutConfig(string key)
        {
            return DocumentRepositoryStorage.Instance.GetData(GetStorageKey(key));
        }

        public bool Contains(string key)
        {
            return GetDataWithoutConfig(key) != null;
        }

        public void Remove(string key)
        {
            DocumentRepositoryStorage.Instance.Remove(GetStorageKey(key));
        }

        public void AddToArchive(string key, object data)
        {
            DocumentRepositoryStorage.Instance.Add(GetArchiveKey(key), data);
        }

        public object GetDataFromArchive(string key)
        {
            return DocumentRepositoryStorage.Instance.GetData(GetArchiveKey(key));
        }

        public object GetDataFromArchiveWithConfig(string key)
        {
            return AddFormConfig(key, GetDataFromArchive(key));
        }

        public bool ArchiveContains(string key)
        {
            return GetDataFromArchive(key) != null;
        }

        public void RemoveFromArchive(string key)
        {
            DocumentRepositoryStorage.Instance.Remove(GetArchiveKey(key));
        }

        public string ArchivePdfDirectoryLocation()
        {
            string userFolder = GetUserFolderName();
            string archiveFolder = userFolder == null
                ? Path.Combine(StorageLocator.DataFolder, ARCHIVE_FOLDER_NAME)
                : Path.Combine(Path.Combine(StorageLocator.DataFolder, userFolder), ARCHIVE_FOLDER_NAME);
            return Path.Combine(archiveFolder, "PDFs");
        }

        public string GetSafeHashedKey(string key)
        {
            return SHAHash.GetSafeHashedKeyForFilenames(key);
        }

        /// <summary>
        /// The user's data is kept under a folder named from the hash of the user name, as
        /// StorageLocator.GetUserSpecificFolder; with nobody logged on, or for shared data, the key
        /// is used as it is.
        /// </summary>
        private static string GetStorageKey(string key)
        {
            if (key == null) throw new ArgumentNullException("key");

            string userFolder = GetUserFolderName();
            return userFolder == null || SharedKeys.Contains(key) ? key : userFolder + "\\" + key;
        }

        private static string GetArchiveKey(string key)
        {
            if (key == null) throw new ArgumentNullException("key");

            string userFolder = GetUserFolderName();
            return (userFolder == null ? string.Empty : userFolder + "\\") + ARCHIVE_FOLDER_NAME + "\\" + key;
        }

        private static string GetUserFolderName()
        {
            if (UserContext.Principal == null)
            {
                return null;
            }
            string user = UserContext.CurrentUsername;
            return string.IsNullOrEmpty(user) ? null : SHAHash.GetSafeHashedKeyForFilenames(user);
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Loads the configuration document kept under the key. When it cannot be loaded, false is
        /// returned and a null document is replaced by an empty one, so callers reading it find
        /// nothing instead of failing.
        /// </summary>
        public bool GetConfigData(string key, ref XmlDocument document)
        {
            XmlDocument loaded = GetConfigData(key);
            if (loaded != null)
            {
                document = loaded;
                return true;
            }
            if (document == null)
            {
                document = new XmlDocument();
            }
            return false;
        }

        /// <summary>
        /// Null when there is no readable document for the key.
        /// </summary>
        public XmlDocument GetConfigData(string key)
        {
            if (key == null) throw new ArgumentNullException("key");

            string file = Path.Combine(ConfigFolder, key + ".xml");
            if (!File.Exists(file))
            {
                DorraBex.Utilities.Logging.Logging.Log.WarnFormat("Configuration data '{0}' not found at {1}", key, file);
                return null;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(file);
                return document;
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(string.Format("Configuration data '{0}' could not be read", key), ex);
                return null;
            }
        }

        /// <summary>
        /// The blank form template for a RALDARO form type name ("KFI", "DIP", "BTLFAF"...).
        /// </summary>
        public XmlDocument GetFormConfigData(string formName)
        {
            return GetConfigData(GetFormConfigKey(FormTypeUtils.GetRaldaroFormTypeFromString(formName)));
        }

        /// <summary>
        /// The blank form template for a form and illustration type: the DIP form serves both
        /// residential and buy-to-let, the full application has one form for each. An illustration
        /// of any type (also one whose type is not chosen yet) uses the illustration's form.
        /// </summary>
        public XmlDocument GetFormConfigData(DorraBex.DataModel.Enums.FormType formType, DorraBex.DataModel.Enums.IllustrationType illustrationType)
        {
            if (formType == DorraBex.DataModel.Enums.FormType.Kfi)
            {
                return GetConfigData(KFI_CONFIG_KEY);
            }
            return GetConfigData(GetFormConfigKey(FormIllustrationFactory.GetFormIllustration(formType, illustrationType).RaldaroFormType));
        }

        private static string GetFormConfigKey(raldaroFormType formType)
        {
            switch (formType)
            {
                case raldaroFormType.AIP:
                case raldaroFormType.DIP:
                case raldaroFormType.BTLDIP:
                    return AIP_CONFIG_KEY;
                case raldaroFormType.FAF:
                    return FAF_CONFIG_KEY;
                case raldaroFormType.BTLFAF:
                    return BTLFAF_CONFIG_KEY;
                case raldaroFormType.KFI:
                case raldaroFormType.T2KFI:
                    return KFI_CONFIG_KEY;
                default:
                    throw new ArgumentOutOfRangeException("formType", formType, "No form configuration for this form type.");
            }
        }

        /// <summary>
        /// A stored form (a document whose root is "data", under a key made of its form type and id)
        /// is put into a copy of its form's template in place of the template's blank data. Anything
        /// else, or a form whose template is missing, is returned as it is.
        /// </summary>
        private object AddFormConfig(string key, object data)
        {
            XmlDocument formData = data as XmlDocument;
            if (formData == null || formData.DocumentElement == null || formData.DocumentElement.Name != "data")
            {
                return data;
            }

            raldaroFormType formType = FormTypeUtils.GetRaldaroFormTypeFromString(GetFormName(key));
            if (formType == raldaroFormType.Unknown)
            {
                return data;
            }

            XmlDocument form = GetConfigData(GetFormConfigKey(formType));
            if (form == null || form.DocumentElement == null)
            {
                return data;
            }

            string dataPath = form.DocumentElement.GetAttribute("data_path");
            XmlNode blankData = form.DocumentElement.SelectSingleNode(string.IsNullOrEmpty(dataPath) ? "data" : dataPath);
            XmlNode storedData = form.ImportNode(formData.DocumentElement, true);
            if (blankData != null)
            {
                blankData.ParentNode.ReplaceChild(storedData, blankData);
            }
            else
            {
                form.DocumentElement.AppendChild(storedData);
            }
            return form;
        }

        /// <summary>
        /// The form type part of a form's key: its leading capital letters, e.g. "BTLDIP" of "BTLDIP12",
        /// or T2KFI of a downloaded illustration's "T2KFI" and reference.
        /// </summary>
        private static string GetFormName(string key)
        {
            if (key.StartsWith(raldaroFormType.T2KFI.ToString(), StringComparison.Ordinal))
            {
                return raldaroFormType.T2KFI.ToString();
            }
            int length = 0;
            while (length < key.Length && key[length] >= 'A' && key[length] <= 'Z')
            {
                length++;
            }
            return key.Substring(0, length);
        }

        #endregion

        #region Forms

        /// <summary>
        /// The stored form in its template, brought up to the current data model by the data
        /// migrations.
        /// </summary>
        public XmlDocument GetMigratedFormData(string key)
        {
            XmlDocument form = GetData(key) as XmlDocument;
            if (form == null || form.DocumentElement == null || form.DocumentElement.Name != "form")
            {
                return form;
            }

            XDocument model = XDocument.Parse(form.OuterXml, LoadOptions.PreserveWhitespace);
            DataModelMigrations.Migrate(model);

            XmlDocument migrated = new XmlDocument();
            migrated.XmlResolver = null;
            using (XmlReader reader = model.CreateReader())
            {
                migrated.Load(reader);
            }
            return migrated;
        }

        /// <summary>
        /// A form's data is valid when none of its fields in scope (in_scope "1" or none) holds an
        /// error above warning level (error_level over 1).
        /// </summary>
        public bool IsFormDataValid(XmlNode data)
        {
            return data.SelectSingleNode("descendant-or-self::field[@in_scope = '1' or not(@in_scope)][errors[@error_level > 1]]") == null;
        }

        public void AddForm(string formName, ref string formID, string sourceFormId, XmlNode data, bool updateSearchIndex)
        {
            AddForm(formName, ref formID, sourceFormId, data, updateSearchIndex, false);
        }

        /// <summary>
        /// Stores a form's data element under formName + formID. A form without an id gets the next
        /// one free in the user's current and archived cases. With updateSearchIndex the form's
        /// entry in the search index is created or brought up to date: a form is valid unless
        /// forceFormInvalid. A source form id (key of the form this one was made from) is recorded
        /// against the new form, and an illustration made from another form is listed on it.
        /// </summary>
        public void AddForm(string formName, ref string formID, string sourceFormId, XmlNode data, bool updateSearchIndex, bool forceFormInvalid)
        {
            if (string.IsNullOrEmpty(formName)) throw new ArgumentNullException("formName");
            if (data == null) throw new ArgumentNullException("data");

            SearchIndex searchIndex = SearchIndex.Instance;
            if (searchIndex == null)
            {
                throw new InvalidOperationException("Forms can only be saved while a user's search index is open.");
            }

            lock (FormIdLock)
            {
                using (XmlWriteLock writeLock = searchIndex.CheckOut(updateSearchIndex))
                {
                    if (string.IsNullOrEmpty(formID))
                    {
                        formID = GetNextFormId(writeLock.Data).ToString(CultureInfo.InvariantCulture);
                    }

                    XmlDocument formData = new XmlDocument();
                    formData.AppendChild(formData.ImportNode(data, true));
                    XmlAttribute formIdValue = formData.DocumentElement.SelectSingleNode("formids/formid/@value") as XmlAttribute;
                    if (formIdValue != null)
                    {
                        formIdValue.Value = formName + formID;
                    }

                    Add(formName + formID, formData);

                    if (updateSearchIndex)
                    {
                        UpdateSearchIndexEntry(writeLock.Data, formName, formID, sourceFormId, formData.DocumentElement, !forceFormInvalid);
                    }
                }
            }

            if (updateSearchIndex)
            {
                searchIndex.NotifyIndexHasChanged(this, EventArgs.Empty);
            }
        }

        private int GetNextFormId(XmlDocument index)
        {
            int highest = GetHighestFormId(index);
            XmlDocument archiveIndex = GetDataFromArchive(ARCHIVE_SEARCH_INDEX_KEY) as XmlDocument;
            if (archiveIndex != null)
            {
                highest = Math.Max(highest, GetHighestFormId(archiveIndex));
            }
            return highest + 1;
        }

        private static int GetHighestFormId(XmlDocument index)
        {
            int highest = 0;
            foreach (XmlNode formId in index.SelectNodes("/index/document/formID"))
            {
                int id;
                if (int.TryParse(formId.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && id > highest)
                {
                    highest = id;
                }
            }
            return highest;
        }

        private static void UpdateSearchIndexEntry(XmlDocument index, string formName, string formID, string sourceFormId, XmlElement data, bool formIsValid)
        {
            XmlElement entry = index.SelectSingleNode(string.Format("/index/document[type='{0}' and formID='{1}']", formName, formID)) as XmlElement;
            string now = DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (entry == null)
            {
                entry = index.CreateElement("document");
                index.DocumentElement.AppendChild(entry);
                SetValue(entry, "caseID", string.Empty);
                SetValue(entry, "type", formName);
                SetValue(entry, "formID", formID);
                SetValue(entry, "transactionStatus", "0");
                SetValue(entry, "creationDate", now);
                SetValue(entry, "submittedDate", string.Empty);
                SetValue(entry, "errorText", string.Empty);
            }

            IFormIllustration illustration = GetFormIllustration(formName, data);
            SetValue(entry, "formType", illustration.FormType.ToString());
            SetValue(entry, "illustrationType", illustration.IllustrationType.ToString());
            SetValue(entry, "status", ((int)(formIsValid ? FormStatus.Complete : FormStatus.PartiallyComplete)).ToString(CultureInfo.InvariantCulture));
            SetValue(entry, "formIsValid", formIsValid ? "true" : "false");
            // The case's club: the name of the user's route that the form names (cboNetwork, or the
            // DIP's cmbRoute), which Case Management checks the user's permission level against.
            uint routeId;
            string route = DorraBex.Shared.Utilities.XmlUtils.GetAttribute(data, "value", "field[@name='cboNetwork']");
            if (uint.TryParse(string.IsNullOrEmpty(route) ? DorraBex.Shared.Utilities.XmlUtils.GetAttribute(data, "value", "field[@name='cmbRoute']") : route, out routeId))
            {
                DorraBex.Registration.Core.AdministratorInfo user = DorraBex.Offline.Registration.RegistrationManager.RegistrationService?.GetUserInformation() as DorraBex.Registration.Core.AdministratorInfo;
                DorraBex.Registration.Core.Route club = user == null ? null : user.GetRoute(routeId);
                if (club != null)
                {
                    SetValue(entry, "club", club.Name);
                }
            }
            // The case's intermediary: the registration ID the form names (cboIntermediary, or the DIP's
            // cmbIntermediary), which Case Management's search filters by.
            string intermediary = DorraBex.Shared.Utilities.XmlUtils.GetAttribute(data, "value", "field[@name='cboIntermediary']");
            SetValue(entry, "RALDAROUserID", string.IsNullOrEmpty(intermediary) ? DorraBex.Shared.Utilities.XmlUtils.GetAttribute(data, "value", "field[@name='cmbIntermediary']") : intermediary);
            // The version the form was last saved by, which Case Management checks before submitting.
            SetValue(entry, "modifiedInVersion", DorraBex.Shared.Utilities.XmlUtils.GetAttribute(data, "value", "form_properties/field[@name='modifiedInVersion']"));
            SetValue(entry, "statusDate", now);
            // Only buy-to-let illustrations carry the flag: residential ones are found by its absence.
            XmlNode buyToLetFlag = entry.SelectSingleNode("isBuyToLetKFI");
            if (illustration.FormType == DorraBex.DataModel.Enums.FormType.Kfi && illustration.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet)
            {
                SetValue(entry, "isBuyToLetKFI", "true");
            }
            else if (buyToLetFlag != null)
            {
                entry.RemoveChild(buyToLetFlag);
            }

            // A buy-to-let DIP lists its properties (Property_list/Property, the first the master), each kept
            // under its id for the application number, status and decision its submission and decision give it.
            if (formName == raldaroFormType.BTLDIP.ToString())
            {
                int record = 0;
                foreach (XmlElement property in data.SelectNodes("Property_list/Property"))
                {
                    string id = property.GetAttribute("id");
                    XmlElement item = entry.SelectSingleNode(string.Format("properties/property[id='{0}']", id)) as XmlElement;
                    if (item == null)
                    {
                        item = (XmlElement)(entry.SelectSingleNode("properties") ?? entry.AppendChild(index.CreateElement("properties"))).AppendChild(index.CreateElement("property"));
                        SetValue(item, "id", id);
                        SetValue(item, "caseID", string.Empty);
                        SetValue(item, "transactionStatus", "0");
                        SetValue(item, "errorText", string.Empty);
                    }
                    SetValue(item, "propertyRecordNumber", (++record).ToString(CultureInfo.InvariantCulture));
                    SetValue(item, "isMasterProperty", record == 1 ? "true" : "false");
                    SetValue(item, "loanAmount", GetFieldValue(property, "tbSecuredLoanAmount"));
                }
            }

            for (int applicant = 1; applicant <= 2; applicant++)
            {
                XmlNode applicantData = data.SelectSingleNode(string.Format("applicant_list/applicant[{0}]", applicant));
                string prefix = "applicant" + applicant;
                SetValue(entry, prefix + "Title", GetFieldValue(applicantData, "cboTitle", "cmbTitle2", "cmbTitleApp2"));
                SetValue(entry, prefix + "Forename", GetFieldValue(applicantData, "txtForename", "tbForename12", "tbForenameApp2"));
                SetValue(entry, prefix + "Surname", GetFieldValue(applicantData, "txtSurname", "tbSurname2", "tbSurnameApp2"));
                SetValue(entry, prefix + "Postcode", GetFieldValue(applicantData, "postcode2"));
            }

            if (!string.IsNullOrEmpty(sourceFormId))
            {
                AddSourceForm(index, entry, formName, formID, sourceFormId);
            }

            // A full application made from a DIP names it in its data ("DIP12"); its entry links
            // the DIP as dipSource.
            XmlAttribute dipSource = data.SelectSingleNode("formids/sourceformid/@value") as XmlAttribute;
            if ((formName == raldaroFormType.FAF.ToString() || formName == raldaroFormType.BTLFAF.ToString()) && dipSource != null
                && (GetFormName(dipSource.Value) == raldaroFormType.DIP.ToString() || GetFormName(dipSource.Value) == raldaroFormType.BTLDIP.ToString()))
            {
                SetValue(entry, "dipSource", dipSource.Value.Substring(GetFormName(dipSource.Value).Length));
            }
        }

        /// <summary>
        /// The new form lists the id of its source; the source, when it is not itself an
        /// illustration, lists a new illustration among its KFIs.
        /// </summary>
        private static void AddSourceForm(XmlDocument index, XmlElement entry, string formName, string formID, string sourceFormId)
        {
            string sourceType = GetFormName(sourceFormId);
            string sourceId = sourceFormId.Substring(sourceType.Length);
            AddListValue(entry, "associatedForms", "form", sourceId);

            if (formName == raldaroFormType.KFI.ToString() && sourceType != raldaroFormType.KFI.ToString())
            {
                XmlElement sourceEntry = index.SelectSingleNode(string.Format("/index/document[type='{0}' and formID='{1}']", sourceType, sourceId)) as XmlElement;
                if (sourceEntry != null)
                {
                    AddListValue(sourceEntry, "KFIs", "KFI", formID);
                }
            }
        }

        private static IFormIllustration GetFormIllustration(string formName, XmlElement data)
        {
            try
            {
                return FormTypeUtils.ObsoleteGetFormIllustrationFromFormData(data);
            }
            catch (Exception)
            {
                // Data without a form manager name or its buy-to-let answer is known by its type alone.
                return FormTypeUtils.GetFormIllustration(formName);
            }
        }

        /// <summary>
        /// The first of the named fields found in the applicant's data: the value attribute when it
        /// has one, else its text.
        /// </summary>
        private static string GetFieldValue(XmlNode applicantData, params string[] fieldNames)
        {
            if (applicantData == null)
            {
                return string.Empty;
            }
            foreach (string fieldName in fieldNames)
            {
                XmlElement field = applicantData.SelectSingleNode(string.Format(".//field[@name='{0}']", fieldName)) as XmlElement;
                if (field != null)
                {
                    string value = field.HasAttribute("value") ? field.GetAttribute("value") : field.InnerText;
                    return value == "{null}" ? string.Empty : value;
                }
            }
            return string.Empty;
        }

        private static void SetValue(XmlElement entry, string name, string value)
        {
            XmlNode node = entry.SelectSingleNode(name);
            if (node == null)
            {
                node = entry.AppendChild(entry.OwnerDocument.CreateElement(name));
            }
            node.InnerText = value;
        }

        private static void AddListValue(XmlElement entry, string listName, string itemName, string value)
        {
            XmlNode list = entry.SelectSingleNode(listName) ?? entry.AppendChild(entry.OwnerDocument.CreateElement(listName));
            foreach (XmlNode item in list.SelectNodes(itemName))
            {
                if (item.InnerText == value)
                {
                    return;
                }
            }
            list.AppendChild(entry.OwnerDocument.CreateElement(itemName)).InnerText = value;
        }

        #endregion

        #region Files

        public Stream LoadFromFile(FileInfo file)
        {
            return LoadFromFile(file, false, null);
        }

        public Stream LoadFromFile(FileInfo file, bool encrypted)
        {
            return LoadFromFile(file, encrypted, null);
        }

        /// <summary>
        /// Reads the whole file into memory; an encrypted file is decrypted with the key, or with the
        /// application's generic key when none is given. A file protected with another key throws
        /// CryptographicException.
        /// </summary>
        public Stream LoadFromFile(FileInfo file, bool encrypted, string encryptionKey)
        {
            if (file == null) throw new ArgumentNullException("file");

            byte[] content = File.ReadAllBytes(file.FullName);
            if (encrypted)
            {
                DefaultDataProtection protection = DefaultDataProtection.Instance;
                content = string.IsNullOrEmpty(encryptionKey)
                    ? protection.RemoveMAC(protection.Decrypt(content))
                    : protection.RemoveMAC(protection.Decrypt(content, encryptionKey), encryptionKey);
            }
            return new MemoryStream(content, false);
        }

        public void SaveToFile(FileInfo file, Stream data)
        {
            SaveToFile(file, data, false, null);
        }

        public void SaveToFile(FileInfo file, Stream data, bool encrypt)
        {
            SaveToFile(file, data, encrypt, null);
        }

        /// <summary>
        /// Writes the stream from its current position to the file, replacing it (even when it is
        /// read-only) and creating its folder; encrypted as LoadFromFile decrypts.
        /// </summary>
        public void SaveToFile(FileInfo file, Stream data, bool encrypt, string encryptionKey)
        {
            if (file == null) throw new ArgumentNullException("file");
            if (data == null) throw new ArgumentNullException("data");

            byte[] content;
            using (MemoryStream buffer = new MemoryStream())
            {
                data.CopyTo(buffer);
                content = buffer.ToArray();
            }
            if (encrypt)
            {
                DefaultDataProtection protection = DefaultDataProtection.Instance;
                content = string.IsNullOrEmpty(encryptionKey)
                    ? protection.Encrypt(protection.AppendMAC(content))
                    : protection.Encrypt(protection.AppendMAC(content, encryptionKey), encryptionKey);
            }

            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }
            file.Refresh();
            if (file.Exists && file.IsReadOnly)
            {
                file.IsReadOnly = false;
            }
            File.WriteAllBytes(file.FullName, content);
            file.Refresh();
        }

        /// <summary>
        /// Clears the read-only flag of the folder's files, and with recursive of its subfolders'
        /// too, so they can be replaced or deleted. Files that cannot be changed are left as they are.
        /// </summary>
        public static void AttemptReadOnlyRemoval(DirectoryInfo directory, bool recursive)
        {
            if (directory == null || !directory.Exists)
            {
                return;
            }

            foreach (FileInfo file in directory.GetFiles())
            {
                try
                {
                    if (file.IsReadOnly)
                    {
                        file.IsReadOnly = false;
                    }
                }
                catch (Exception ex)
                {
                    DorraBex.Utilities.Logging.Logging.Log.Warn("Unable to clear the read-only flag of " + file.FullName, ex);
                }
            }

            if (recursive)
            {
                foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                {
                    AttemptReadOnlyRemoval(subDirectory, true);
                }
            }
        }

        #endregion
    }
}
