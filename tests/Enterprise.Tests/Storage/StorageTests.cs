/*
 * Exercises the offline storage layer end to end. Forms saved through StorageManager are entered
 * in the SearchIndex that the ServiceLocator holds. They are then read back through that index,
 * from storage wrapped in their template, or as bare data. Each step builds a fresh StorageManager
 * over the same data folder, so results come from what earlier calls persisted, not from in-memory
 * state. Other tests check that stored bytes are encrypted, compressed and MAC-protected on disk,
 * that only some object types deserialize, and that SaveToFile and LoadFromFile round-trip only
 * with the same key.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.DataCompression;
using DorraBex.Offline.Storage.DataProtection;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.Storage
{
    public class StorageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a freshly
        /// registered index.
        /// </summary>
        public StorageTests()
        {
            // The storage root defaults to a folder under %PROGRAMDATA%; a run of its own keeps
            // earlier runs' data out.
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N")));
            OpenSearchIndex();
        }

        /// <summary>
        /// TearDown drops every registration first, so the new SearchIndex is the only ISearchIndex
        /// the locator holds.
        /// </summary>
        private static void OpenSearchIndex()
        {
            ServiceLocator.Instance.TearDown();
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
        }

        /// <summary>
        /// The arguments go into the markup as they are, so they must hold no XML-special
        /// characters. NewSurname's output is a letter and hex digits only.
        /// </summary>
        private static XmlElement KfiData(string surname, string illustrationType)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<data mgr_name='kfiForm'><field name='grpIllustrationType' value='" + illustrationType + "'/>"
                        + "<applicant_list><applicant><field name='txtSurname'>" + surname + "</field></applicant></applicant_list></data>");
            return doc.DocumentElement;
        }

        /// <summary>
        /// 'S' plus 32 hex digits of a new GUID, unique per call, so lookups can't match data that
        /// other tests or runs left in the shared folder.
        /// </summary>
        private static string NewSurname()
        {
            return "S" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void SavedForm_IsFoundAgainThroughTheSavedSearchIndex()
        {
            string surname = NewSurname();
            string formId = string.Empty;
            // An empty formId makes AddForm allocate an id, which comes back through the ref
            // parameter as a numeric string and is parsed below.
            new StorageManager().AddForm("KFI", ref formId, string.Empty, KfiData(surname, "2"), true);

            OpenSearchIndex(); // read back from storage, as at the next login
            // The repository reads the reloaded index rather than the form data, so this shows
            // that the surname and type reached the index that was saved.
            Case found = new ApplicationMetadataRepository(new SearchIndexCaseReader(SearchIndex.Instance)).GetApplicationMetadata(int.Parse(formId));

            Assert.Equal(surname, found.Applicant1Surname);
            Assert.Equal("KFI", found.Type);
            // The test expects illustration type '2' to come back as BtlKfi, and '1' as ResiKfi in
            // the next test.
            Assert.IsType<BtlKfi>(found.FormIllustration);
            // StorageKey, as recorded in the index, reaches the stored data document alone,
            // without its template.
            XmlDocument stored = (XmlDocument)new StorageManager().GetDataWithoutConfig(found.StorageKey);
            Assert.Equal(surname, stored.SelectSingleNode("data/applicant_list/applicant/field[@name='txtSurname']").InnerText);
        }

        [Fact]
        public void SavingUnderItsId_UpdatesTheSameEntry_WhileANewFormGetsTheNextId()
        {
            StorageManager storage = new StorageManager();
            string formId = string.Empty;
            storage.AddForm("KFI", ref formId, string.Empty, KfiData(NewSurname(), "1"), true);
            string firstId = formId;
            string changedSurname = NewSurname();
            // Passing the id filled in by the first call saves over that form instead of
            // allocating a new one.
            storage.AddForm("KFI", ref formId, string.Empty, KfiData(changedSurname, "1"), true);
            string otherId = string.Empty;
            storage.AddForm("KFI", ref otherId, string.Empty, KfiData(NewSurname(), "1"), true);

            Assert.Equal(firstId, formId);
            // A blank id gets a number above the earlier form's.
            Assert.True(int.Parse(otherId) > int.Parse(firstId));
            // A single entry for the first id shows the second save replaced its index entry
            // rather than adding another.
            var entries = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Where(c => c.FormID == int.Parse(firstId)).ToList();
            Assert.Single(entries);
            Assert.Equal(changedSurname, entries[0].Applicant1Surname);
            Assert.IsType<ResiKfi>(entries[0].FormIllustration);
        }

        [Fact]
        public void StoredForm_IsReadBackInsideItsTemplate()
        {
            // The illustration's template is the shipped Config/KFI_CONFIG.xml.
            string surname = NewSurname();
            string formId = string.Empty;
            new StorageManager().AddForm("KFI", ref formId, string.Empty, KfiData(surname, "1"), true);

            // The key is 'KFI' followed by the form id. GetData returns the stored data merged
            // into its template under a form root.
            XmlDocument form = (XmlDocument)new StorageManager().GetData("KFI" + formId);

            Assert.NotNull(form.SelectSingleNode("/form/config/maintab"));
            Assert.Equal(surname, form.SelectSingleNode("/form/data/applicant_list/applicant/field").InnerText);
            // Exactly one data element, so readers of /form/data see the saved values only.
            Assert.Single(form.SelectNodes("/form/data"));
        }

        [Fact]
        public void StoredData_IsEncryptedOnDisk_AndReadBack()
        {
            string marker = NewSurname();
            string key = "TEST_" + marker;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<note>" + marker + "</note>");

            new StorageManager().Add(key, doc);

            // Add writes one file per key, named by the key itself, under
            // StorageLocator.DataFolder.
            byte[] onDisk = File.ReadAllBytes(Path.Combine(StorageLocator.DataFolder, key));
            Assert.DoesNotContain(marker, Encoding.UTF8.GetString(onDisk));
            DefaultDataProtection protection = DefaultDataProtection.Instance;
            // Reading undoes the write steps in reverse: decrypt, decompress, then strip the MAC.
            // On write, the MAC is therefore added first, then the bytes are compressed, then
            // encrypted.
            byte[] plain = protection.RemoveMAC(new DefaultDataCompression().Decompress(protection.Decrypt(onDisk)));
            Assert.Contains(marker, Encoding.UTF8.GetString(plain));
            Assert.Equal(marker, ((XmlDocument)new StorageManager().GetData(key)).DocumentElement.InnerText);
        }

        [Fact]
        public void StoredObjects_ReadBackOnlyWhenOfAKindTheProgramStores()
        {
            string key = "TEST_" + NewSurname();
            new StorageManager().Add(key, new ArrayList { new Message("12345678", "AIP", null) });
            Assert.Equal("12345678", ((Message)((ArrayList)new StorageManager().GetData(key))[0]).ApplicationId);
            new StorageManager().Add(key, "hash");
            Assert.Equal("hash", new StorageManager().GetData(key));

            // Writing a Version succeeds, but it is not among the types accepted on read, so
            // GetData throws SerializationException.
            new StorageManager().Add(key, new Version(1, 2));
            Assert.Throws<SerializationException>(() => new StorageManager().GetData(key));
        }

        [Fact]
        public void EncryptedFile_RoundTripsWithItsKey_AndIsNotPlainText()
        {
            // The directory is never created by the test, so the later read only succeeds if
            // SaveToFile creates it.
            FileInfo file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "user.dat"));
            byte[] content = Encoding.UTF8.GetBytes("private details " + NewSurname());

            // true turns encryption on, keyed by the last argument.
            new StorageManager().SaveToFile(file, new MemoryStream(content), true, "user key");

            Assert.NotEqual(content, File.ReadAllBytes(file.FullName));
            using (Stream stream = new StorageManager().LoadFromFile(file, true, "user key"))
            {
                MemoryStream read = new MemoryStream();
                stream.CopyTo(read);
                Assert.Equal(content, read.ToArray());
            }
        }

        [Fact]
        public void EncryptedFile_ReadWithAnotherKey_Throws()
        {
            FileInfo file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "user.dat"));
            new StorageManager().SaveToFile(file, new MemoryStream(Encoding.UTF8.GetBytes("private details")), true, "user key");

            // ThrowsAny accepts CryptographicException or any subclass for the wrong key.
            Assert.ThrowsAny<CryptographicException>(() => new StorageManager().LoadFromFile(file, true, "other key"));
        }
    }
}
