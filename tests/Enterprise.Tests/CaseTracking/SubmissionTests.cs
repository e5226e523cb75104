/*
 * Runs end-to-end case scenarios against the lender services: each test first calls LogIn, which
 * opens an offline folder, logs the user in, registers the registration service and both search
 * indexes with the service locator, builds the audit enumerations once and initialises the message
 * reader. Forms are then saved through SaveCase or Dip, sent with DefaultFormSubmitter
 * (SubmitForm, whose result goes to HandleResponse), and their replies are pulled with ReadReplies
 * before Entry reads the resulting search-index entry. The tests share static singletons
 * (SearchIndex, ArchiveSearchIndex, MessageReader, ServiceLocator), so each finally block resets
 * the message reader, clears the user context and deletes the folder LogIn returned. The xUnit
 * "Security" collection keeps these tests from running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using com.ixveLor.ServiceModel.Protocols;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.RemoteServices.FormSubmission;
using DorraBex.Security;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.CaseTracking
{
    /// <summary>
    /// Saved cases submitted to the lender's services stand-in through the program's own submitter
    /// (DefaultFormSubmitter, as CaseManager drives it), the replies read by its MessageReader and written to the
    /// search index as Case Management does.
    /// </summary>
    [Collection("Security")]
    public class SubmissionTests
    {
        /// <summary>
        /// Static because xUnit creates a new class instance per test; it makes LogIn's
        /// check-then-build of the audit enumerations one atomic step across threads.
        /// </summary>
        private static readonly object AuditLock = new object();

        /// <summary>The form submission service as a lost connection leaves it.</summary>
        private class LostConnection : IFormSubmission
        {
            /// <summary>
            /// The exception type must be exactly ClientProtocolException, because Assert.Throws in
            /// the resubmission test matches the exact type and not a derived one.
            /// </summary>
            private static Exception Failure()
            {
                return new ClientProtocolException("Call failure: Error: ConnectFailure", new System.Net.WebException("ConnectFailure"));
            }

            /// <summary>
            /// Every member throws at the call itself, so a submission fails at the point of
            /// sending rather than before it.
            /// </summary>
            public string SubmitKFIT2(string kfiXml) { throw Failure(); }
            public string SubmitKFIT3(string kfiXml) { throw Failure(); }
            public string SubmitKFIT4(string kfiXml) { throw Failure(); }
            public string SubmitKFIT5(string kfiXml) { throw Failure(); }
            public string SubmitKFIT6(string kfiXml) { throw Failure(); }
            public XmlNode SubmitAIP(string aipXml) { throw Failure(); }
            public XmlNode SubmitCaseTrack(string ctXml) { throw Failure(); }
        }

        /// <summary>
        /// AddForm receives an empty id by ref and fills in the id it stores the form under;
        /// elsewhere the storage key is the type followed by this id, such as "KFI" + id.
        /// </summary>
        private static string SaveCase(string type, string data)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(data);
            string formId = string.Empty;
            new StorageManager().AddForm(type, ref formId, string.Empty, document.DocumentElement, true);
            return formId;
        }

        /// <summary>
        /// yesNoBuyToLet is 0 only for "DIP" and 1 for any other type, such as "BTLDIP"; loan and
        /// price go on the first property with a fixed 25-year term, so 150000 against 200000 gives
        /// a loan-to-value of 0.75 and 190000 gives 0.95.
        /// </summary>
        private static string Dip(string surname, int loan, int price, string type = "DIP")
        {
            // Its route and intermediary are the user's (jbroker's route 11 of intermediary 304512), which the case's club is read from.
            return SaveCase(type, "<data mgr_name='aipForm'><field name='yesNoBuyToLet' value='" + (type == "DIP" ? 0 : 1) + "'/><field name='applicationNumber'/>"
                + "<field name='cmbRoute' value='11'/><field name='cmbIntermediary' value='304512'/>"
                + "<applicant_list><applicant><field name='tbForename12'>Ann</field><field name='tbSurname2'>" + surname + "</field></applicant></applicant_list>"
                + "<Property_list><Property id='1'><field name='tbSecuredLoanAmount'>" + loan + "</field><field name='tbPurchasePrice'>" + price
                + "</field><field name='tbTermOfLoan'>25</field></Property></Property_list></data>");
        }

        /// <summary>
        /// The entry is copied through OuterXml into its own document so the returned node can
        /// still be read after the read lock is released; if no entry has that formID,
        /// SelectSingleNode returns null and OuterXml throws.
        /// </summary>
        private static XmlNode Entry(string formId)
        {
            using (XmlReadLock index = SearchIndex.Instance.Read())
            {
                XmlDocument entry = new XmlDocument();
                entry.LoadXml(index.Data.SelectSingleNode("/index/document[formID='" + formId + "']").OuterXml);
                return entry.DocumentElement;
            }
        }

        /// <summary>Polls the message service, as the reader's timer does, until no reply is awaited.</summary>
        private static void ReadReplies()
        {
            // At most 50 polls 100 ms apart, about five seconds; the pending count is checked
            // before each poll, so nothing is polled when no reply is awaited, and the assertion
            // below fails if replies are still outstanding.
            for (int i = 0; i < 50 && MessageReader.Instance.PendingMessages.Count > 0; i++)
            {
                MessageReader.Instance.Poll();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Empty(MessageReader.Instance.PendingMessages);
        }

        /// <summary>Logs in to the stand-in and opens the user's storage, as the program's login does.</summary>
        private static string LogIn()
        {
            // The stored forms are read inside their forms' configuration documents (Config/).
            Assert.NotNull(new StorageManager().GetConfigData(StorageManager.AIP_CONFIG_KEY));
            // Both configuration documents must load before any form is saved or submitted.
            Assert.NotNull(new StorageManager().GetConfigData(StorageManager.KFI_CONFIG_KEY));
            // LenderServices must be selected before the offline folder is opened and the user
            // logs in.
            LenderServices.Use();
            string folder = LenderServices.UseOfflineFolder();
            // Clears any user left by an earlier test before this login.
            UserContext.Clear();
            // The login must complete, or every later step that needs the current user would fail.
            Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
            RegistrationService registration = new RegistrationService();
            // Loads the user's registration details before the service is registered for the
            // submitter and the case screens to use.
            registration.GetUserInformation(true);
            // Removes the previous test's registrations so that each test starts with only the
            // services registered here.
            ServiceLocator.Instance.TearDown();
            ServiceLocator.Instance.Register<IRegistrationService>(registration);
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
            // The archive index is registered under the name "archive", beside the default unnamed
            // index.
            ServiceLocator.Instance.Register<ISearchIndex>("archive", new ArchiveSearchIndex());
            lock (AuditLock)
            {
                // The generated enum type is looked up first so the build runs only once per
                // process, however many tests log in.
                if (AuditEnumBuilder.Module.GetType("DorraBex.Offline.Auditing." + Audit.AETYPES_ENUM) == null)
                    AuditEnumBuilder.BuildEnumerations(new StorageManager().GetConfigData(StorageManager.AUDITING_ENUMS_KEY));
            }
            // Initialised last, after the services it may resolve are registered; each test undoes
            // it with MessageReader.Reset.
            MessageReader.Initialise();
            return folder;
        }

        /// <summary>
        /// Follows one user through an illustration, two DIP decisions, a full application
        /// pre-populated from the accepted DIP, a buy-to-let decision and a status request, each
        /// checked in the index or storage as Case Management reads it.
        /// </summary>
        [Fact]
        public void SubmittedCases_GetTheIllustrationAndItsPdf_TheDecisions_AndTheTrackedStatus_FromTheLender()
        {
            string folder = LogIn();
            try
            {
                // One submitter serves every submission in this test.
                DefaultFormSubmitter submitter = new DefaultFormSubmitter(RegistrationManager.RegistrationService);

                // An illustration: its reference and PDF land in the case's index entry.
                string kfi = SaveCase("KFI", "<data mgr_name='kfiForm'><formids><formid value=''/></formids><form_properties><field name='modifiedInVersion' value='1.0.0.0'/></form_properties>"
                    + "<field name='grpIllustrationType' value='1'/>"
                    + "<field name='txtSecuredLoanAmount'>150000</field><field name='txtLoanTerm'>25</field><field name='txtSchemeCode'>R2FX</field>"
                    + "<field name='referenceNumber'/><field name='submissionDate'/><field name='t2KFI'/>"
                    + "<applicant_list><applicant><field name='txtSurname'>Kay</field></applicant></applicant_list></data>");
                // HandleResponse receives SubmitForm's result and writes the reference, status and
                // PDF into the form's index entry.
                submitter.HandleResponse(FormInfoManager.GetFormInfo(kfi), submitter.SubmitForm(FormInfoManager.GetFormInfo(kfi), FormSubmissionOptions.None));
                XmlNode illustration = Entry(kfi);
                string reference = illustration.SelectSingleNode("caseID").InnerText;
                // The reference must parse and format back to the same text through KfiReference.
                Assert.Equal(reference, new DorraBex.Shared.Utilities.KfiReference(reference).ToString());
                // The index holds the status as its enum's integer, so the expected value is
                // compared as that number's text.
                Assert.Equal(((int)TransactionStatus.Complete).ToString(), illustration.SelectSingleNode("transactionStatus").InnerText);
                // The entry holds only the PDF's file name, relative to the PDFs folder.
                string pdf = Path.Combine(StorageLocator.PDFsFolder, illustration.SelectSingleNode("pdf").InnerText);
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));

                // Its downloaded data (T2), stored under "T2KFI" and the reference, pre-populates a new Illustration from
                // Case Management's online search (KFIT4Results): the form registered for "T2KFI" loads it by that name.
                Assert.Equal("T2KFI" + reference, ((XmlDocument)new StorageManager().GetDataWithoutConfig("KFI" + kfi)).SelectSingleNode("data/field[@name='t2KFI']").InnerText);
                // Resolves the form type registered for "T2KFI"; its name plus the reference is
                // the key the downloaded data is loaded by.
                string kfiType = FormTypeUtils.GetFormIllustration(FormTypeUtils.GetRaldaroFormTypeFromString("T2KFI")).RaldaroFormType.ToString();
                XmlDocument downloaded = new StorageManager().GetMigratedFormData(kfiType + reference);
                // The migrated data comes wrapped with its configuration, so mgr_name is read from
                // /form/config and the fields from /form/data.
                Assert.Equal("kfiForm", downloaded.SelectSingleNode("/form/config/@mgr_name").Value);
                Assert.Equal("150000", downloaded.SelectSingleNode("/form/data/field[@name='txtSecuredLoanAmount']").InnerText);

                // Two DIPs, within and beyond the lender's loan-to-value, each given an application number. Their
                // decisions come as messages, written to the index as Case Management does.
                MessageReader.Instance.FormSubmissionMessageReceived += message =>
                {
                    // Subscribed before submitting, so each decision that ReadReplies delivers is
                    // written to the index as it arrives.
                    DipDecision decision = new DipDecision(message.SelectSingleNode("Decision"));
                    CaseManager.UpdateDecisionResult(DecisionUpdater.GetResponseType(decision.Result), decision, new StorageManager(), null);
                };
                // 150000 of 200000 is a loan-to-value of 0.75 and 190000 of 200000 is 0.95, which
                // the test expects the lender to accept and decline.
                string accepted = Dip("Able", 150000, 200000), declined = Dip("Baker", 190000, 200000);
                foreach (string dip in new[] { accepted, declined })
                    submitter.HandleResponse(FormInfoManager.GetFormInfo(dip), submitter.SubmitForm(FormInfoManager.GetFormInfo(dip), FormSubmissionOptions.None));
                // The application number is written when the submission is handled, before any
                // decision has arrived.
                Assert.False(string.IsNullOrEmpty(Entry(declined).SelectSingleNode("caseID").InnerText));
                // Only after the replies are read do the entries carry their decisions.
                ReadReplies();
                Assert.Equal(((int)Decision.Accept).ToString(), Entry(accepted).SelectSingleNode("decision").InnerText);
                // The accepted decision also writes the generated secured amount, here the DIP's
                // own loan of 150000.
                Assert.Equal("150000", Entry(accepted).SelectSingleNode("generatedSecuredAmount").InnerText);
                Assert.Equal(((int)Decision.Decline).ToString(), Entry(declined).SelectSingleNode("decision").InnerText);

                // Case Management pre-populates a full application from the accepted DIP: the form opens it as a generated
                // form and drops its id, so it is no case until its first save, which makes one case linked to the DIP.
                Case acceptedCase = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Single(c => c.StorageKey == "DIP" + accepted);
                // The source form is chosen for the current user from the accepted case, and the
                // result must load.
                PrePopResult faf = PrePopUtils.PrePop(PrePopUtils.GetPrePopSourceForm(acceptedCase, UserManager.ObsoleteCurrentUser), new ResiFaf());
                Assert.Equal(formLoadResult.Success, faf.FormLoadResult);
                string fafId = string.Empty;
                // The pre-populated data is saved again under an empty id, as a first save is, so
                // storage gives the application a new id.
                new StorageManager().AddForm(faf.FormType, ref fafId, string.Empty, ((XmlDocument)new StorageManager().GetDataWithoutConfig(faf.FormType + faf.FormId)).DocumentElement, true);
                using (XmlReadLock index = SearchIndex.Instance.Read())
                    Assert.Equal(fafId, Assert.Single(index.Data.SelectNodes("/index/document[type='FAF']").Cast<XmlNode>()).SelectSingleNode("formID").InnerText);
                // The new case is linked to the DIP it came from through dipSource.
                Assert.Equal(accepted, Entry(fafId).SelectSingleNode("dipSource").InnerText);
                // It carries what the data model maps for both forms, which the full application places and names differently:
                // the DIP's applicant, its property's loan and price, and its route, which gives the case its club.
                Assert.Equal("Able", Entry(fafId).SelectSingleNode("applicant1Surname").InnerText);
                XmlNode fafData = ((XmlDocument)new StorageManager().GetDataWithoutConfig("FAF" + fafId)).DocumentElement;
                // The full application keeps these fields on its data node rather than in a
                // property list, so the paths differ from the DIP's.
                Assert.Equal("150000", fafData.SelectSingleNode("field[@name='tbSecuredLoanAmount']").InnerText);
                Assert.Equal("200000", fafData.SelectSingleNode("field[@name='tbPurchasePrice']").InnerText);
                // The DIP's intermediary arrives under the full application's own field name,
                // cboIntermediary.
                Assert.Equal("304512", fafData.SelectSingleNode("field[@name='cboIntermediary']/@value").Value);
                Assert.Equal("Principal Mortgages Ltd", Entry(fafId).SelectSingleNode("club").InnerText);
                // An illustration made from it takes its loan, which the data model keeps for the illustration as AmountKfi.
                string kfiFromDip = DorraBex.Offline.Storage.PrePopulation.GenerateKfi(new StorageManager(), "DIP" + accepted, UserManager.ObsoleteCurrentUser, 1, raldaroFormType.DIP);
                // The illustration generated from the DIP takes the DIP's loan into
                // txtSecuredLoanAmount.
                Assert.Equal("150000", ((XmlDocument)new StorageManager().GetDataWithoutConfig("KFI" + kfiFromDip)).SelectSingleNode("data/field[@name='txtSecuredLoanAmount']").InnerText);

                // An accepted buy-to-let DIP's decision is written on its property; Case Management reads the case's
                // decision date, which the pre-populate check ages (a missing one is years old).
                string btl = Dip("Dale", 150000, 200000, "BTLDIP");
                // Submitted like the residential DIPs, but its decision is written on its
                // property.
                submitter.HandleResponse(FormInfoManager.GetFormInfo(btl), submitter.SubmitForm(FormInfoManager.GetFormInfo(btl), FormSubmissionOptions.None));
                ReadReplies();
                Case btlCase = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Single(c => c.StorageKey == "BTLDIP" + btl);
                // The decision date must be today's, since the pre-populate check ages it.
                Assert.Equal(DateTime.Today, btlCase.DecisionDate.Date);
                // View BTL's Details shows the case's applicant and the secured amount the decision wrote on the property.
                Assert.Equal(150000f, btlCase.PropertyList[0].GeneratedSecuredAmount);
                // The applicant surname is read back on the property alongside the secured amount.
                Assert.Equal("Dale", btlCase.PropertyList[0].Applicant1Surname);

                // Tracking asks the lender for the stored status of the cases.
                List<CasetrackApplicationResponse> tracked = new List<CasetrackApplicationResponse>();
                // Status replies are collected in arrival order, so Assert.Single below also
                // catches duplicates.
                MessageReader.Instance.CasetrackApplicationMessageReceived += tracked.Add;
                string acceptedNumber = Entry(accepted).SelectSingleNode("caseID").InnerText;
                // Only the accepted DIP's application number is requested, so exactly one reply is
                // expected.
                CasetrackService.Instance.RequestCasetrack(new ICaseSummary[] { new CaseSummary(acceptedNumber, new ResiDip(), "Ann Able") });
                ReadReplies();
                CasetrackApplicationResponse status = Assert.Single(tracked);
                Assert.Null(status.Error);
                Assert.Equal(acceptedNumber, status.ApplicationReference);
                Assert.Equal("ACCEPT", status.Decision);
                // The tracked secured amount matches the accepted DIP's loan of 150000.
                Assert.Equal(150000, status.SecuredAmount);
            }
            finally
            {
                // Runs even when an assertion fails, so the shared reader, user and folder do not
                // leak into the next test.
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Reads a private instance field by name from the object's runtime type; GetField does not
        /// return private fields declared on a base class, in which case GetValue is called on null
        /// and throws.
        /// </summary>
        private static T Member<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Press(Button button)
        {
            // Calls the protected OnClick directly, so the button's Click handlers run
            // synchronously on this thread.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>Case Management's Submit stays off for a buy-to-let case ready to submit while the system parameter
        /// disables buy-to-let, as Edit and Pre-populate do.</summary>
        [Fact]
        public void ABuyToLetCaseReadyToSubmit_CannotBeSubmitted_WhileBuyToLetIsDisabled()
        {
            // Logs in before the token is set, so the parameter applies only to the Case
            // Management work below.
            string folder = LogIn();
            // Set after login and reset to "0" in finally, so later tests see buy-to-let enabled.
            RALDAROConfiguration.SystemTokenStore.SetSystemToken(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY, "1");
            try
            {
                string btl = Dip("Gray", 150000, 200000, "BTLDIP");
                // The screen gets the live index for current cases and a reader over the archive
                // index for archived ones.
                using (CaseManagement screen = new CaseManagement(null, MessageReader.Instance, null, new DorraBex.Offline.Application.CombinedCaseStorage(SearchIndex.Instance), new SearchIndexCaseReader(ArchiveSearchIndex.Instance)))
                {
                    DataGrid grid = Member<DataGrid>(screen, "dataGrid");
                    // Selects the row of the buy-to-let case; FindIndex gives -1 if it is not
                    // listed.
                    grid.Select(((System.Collections.ArrayList)grid.DataSource).Cast<Case>().ToList().FindIndex(c => c.StorageKey == "BTLDIP" + btl));
                    // EnableButtons(true) recomputes the buttons for the selected row, as
                    // selecting a row in use would.
                    typeof(CaseManagement).GetMethod("EnableButtons", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { true });
                    // Submit must stay off even though the case is otherwise ready to submit.
                    Assert.False(Member<Button>(screen, "btnSubmit").Enabled);
                }
            }
            finally
            {
                RALDAROConfiguration.SystemTokenStore.SetSystemToken(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY, "0");
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Pre-populate from an accepted buy-to-let DIP (its options BTL DIP, BTL and BTL FAF): OK with no option
        /// chosen says so and keeps the dialog open; a BTL FAF whose form fails to open is reported and OK works again.</summary>
        [Fact]
        public void PrePopulate_AsksForAChoice_AndReportsAFullApplicationThatFailsToOpen()
        {
            string folder = LogIn();
            try
            {
                // The decision handler is subscribed before submitting so that the buy-to-let case
                // is accepted before the dialog is built from it.
                MessageReader.Instance.FormSubmissionMessageReceived += message =>
                {
                    DipDecision decision = new DipDecision(message.SelectSingleNode("Decision"));
                    CaseManager.UpdateDecisionResult(DecisionUpdater.GetResponseType(decision.Result), decision, new StorageManager(), null);
                };
                string btl = Dip("Hale", 150000, 200000, "BTLDIP");
                DefaultFormSubmitter submitter = new DefaultFormSubmitter(RegistrationManager.RegistrationService);
                submitter.HandleResponse(FormInfoManager.GetFormInfo(btl), submitter.SubmitForm(FormInfoManager.GetFormInfo(btl), FormSubmissionOptions.None));
                ReadReplies();
                Case btlCase = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Single(c => c.StorageKey == "BTLDIP" + btl);
                // FormFailure makes the frame fail to open the chosen form with this exception, so
                // the BTL FAF choice below fails to open.
                using (MainFrame frame = new MainFrame { FormFailure = new ArgumentException("Supplied form illustration does not have a registered form") })
                using (Generate generate = new Generate(btlCase, PrePopUtils.GetPrePopSourceForm(btlCase, UserManager.ObsoleteCurrentUser), frame))
                using (Timer closer = new Timer { Interval = 100 })
                {
                    // The messages are modal: closed as soon as they show.
                    closer.Tick += (sender, e) =>
                    {
                        // A Windows Forms timer ticks on the UI thread; a modal dialog runs its
                        // own message loop, so the timer still fires while the message is shown
                        // and closes it.
                        foreach (Form open in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            open.Close();
                    };
                    closer.Start();
                    Button ok = Member<Button>(generate, "btnOK");
                    Press(ok);
                    // With no option chosen, OK leaves DialogResult at None, which keeps the
                    // dialog open.
                    Assert.Equal(DialogResult.None, generate.DialogResult);

                    // Exactly one radio button must carry the text "BTL FAF"; checking it selects
                    // that option before OK is pressed again.
                    Member<System.Collections.ArrayList>(generate, "mRadioButtonsArray").Cast<RadioButton>().Single(b => b.Text == "BTL FAF").Checked = true;
                    Press(ok);
                    // OK must be enabled again after the failure is reported, so the user can
                    // choose once more.
                    Assert.True(ok.Enabled);
                }
            }
            finally
            {
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ACaseTheNetworkFailedToSend_IsLeftPending_AndResubmittingSendsItOnce()
        {
            string folder = LogIn();
            try
            {
                // A loan of 100000 against 200000, a loan-to-value of 0.5.
                string dip = Dip("Cole", 100000, 200000);

                // The connection fails during the submission itself (after the version check), as the service client
                // reports it.
                ServiceLocator.Instance.Register<IFormSubmission>(DorraBex.RemoteServices.RemoteServices.MockServiceContext, new LostConnection());
                // The registered service throws, so SubmitForm fails after the form has been
                // marked as sent.
                Assert.Throws<ClientProtocolException>(() =>
                    new DefaultFormSubmitter(RegistrationManager.RegistrationService).SubmitForm(FormInfoManager.GetFormInfo(dip), FormSubmissionOptions.None));
                // Registering null removes the failing service, so the resubmission below uses the
                // normal one.
                ServiceLocator.Instance.Register<IFormSubmission>(DorraBex.RemoteServices.RemoteServices.MockServiceContext, null);
                FormInfo pending = FormInfoManager.GetFormInfo(dip);
                // The failed send leaves the status Unknown but keeps the message id, which the
                // resubmission asks the lender about.
                Assert.Equal(TransactionStatus.Unknown, pending.TransactionStatus);
                Assert.False(string.IsNullOrEmpty(pending.MessageId));

                // Re-submitting asks for the message's receipt, which the lender never had, and sends it again.
                new CaseManager(UserManager.ObsoleteCurrentUser).ResolveFormSubmission(pending, FormSubmissionOptions.None);
                FormInfo sent = FormInfoManager.GetFormInfo(dip);
                // After the lender reports no receipt for that message, the form is sent once more
                // and ends Submitted with an application id.
                Assert.Equal(TransactionStatus.Submitted, sent.TransactionStatus);
                Assert.False(string.IsNullOrEmpty(sent.ApplicationId));
            }
            finally
            {
                // Repeated here so the failing service is removed even when an assertion fails
                // before it was removed above.
                ServiceLocator.Instance.Register<IFormSubmission>(DorraBex.RemoteServices.RemoteServices.MockServiceContext, null);
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnArchivedIllustration_IsRestoredWithItsPdfAndItsStoredIllustrationData()
        {
            string folder = LogIn();
            try
            {
                // An illustration saved with an empty t2KFI field, which the submission fills with
                // the key of its stored illustration data.
                string kfi = SaveCase("KFI", "<data mgr_name='kfiForm'><field name='grpIllustrationType' value='1'/>"
                    + "<field name='txtSecuredLoanAmount'>90000</field><field name='txtLoanTerm'>20</field><field name='txtSchemeCode'>R2FX</field>"
                    + "<field name='referenceNumber'/><field name='submissionDate'/><field name='t2KFI'/>"
                    + "<applicant_list><applicant><field name='txtSurname'>Lane</field></applicant></applicant_list></data>");
                DefaultFormSubmitter submitter = new DefaultFormSubmitter(RegistrationManager.RegistrationService);
                submitter.HandleResponse(FormInfoManager.GetFormInfo(kfi), submitter.SubmitForm(FormInfoManager.GetFormInfo(kfi), FormSubmissionOptions.None));
                StorageManager storage = new StorageManager();
                string pdf = Entry(kfi).SelectSingleNode("pdf").InnerText;
                string illustrationData = ((XmlDocument)storage.GetDataWithoutConfig("KFI" + kfi)).SelectSingleNode("data/field[@name='t2KFI']").InnerText;
                // The stored illustration data must be in live storage before archiving.
                Assert.True(storage.Contains(illustrationData));

                // Archived and restored as Case Management does, from the case as its index lists it: the PDF and the
                // stored illustration data go into the archive and come back.
                CaseManager manager = new CaseManager(UserManager.ObsoleteCurrentUser, storage, MessageReader.Instance);
                // Archive runs first and Restore second, so the restore finds the case the archive
                // just moved.
                foreach (ArchiveAction action in new[] { ArchiveAction.Archive, ArchiveAction.Restore })
                {
                    // Archiving reads the case from the live index; restoring reads it from the
                    // archive index.
                    ISearchIndex from = action == ArchiveAction.Archive ? (ISearchIndex)SearchIndex.Instance : ArchiveSearchIndex.Instance;
                    Case illustration = new SearchIndexCaseReader(from).GetCases().Single(c => c.FormID.ToString() == kfi);
                    DorraBex.Offline.CaseTracking.Forms.ProgressBar progress = new DorraBex.Offline.CaseTracking.Forms.ProgressBar(ProgressBarModes.Archiving, 1);
                    try
                    {
                        // An empty string from ArchiveOrRestoreCases means no error.
                        Assert.Equal(string.Empty, manager.ArchiveOrRestoreCases(new List<Case> { illustration }, action, progress));
                    }
                    finally
                    {
                        // Closes the progress bar even when the call throws.
                        progress.Close();
                    }
                    bool archived = action == ArchiveAction.Archive;
                    // After archiving the PDF is only in the archive folder; after restoring it is
                    // only in the PDFs folder.
                    Assert.Equal(archived, File.Exists(Path.Combine(storage.ArchivePdfDirectoryLocation(), pdf)));
                    Assert.Equal(!archived, File.Exists(Path.Combine(StorageLocator.PDFsFolder, pdf)));
                    Assert.Equal(archived, storage.ArchiveContains(illustrationData));
                    // The stored illustration data moves with the illustration, in the same
                    // direction as the PDF.
                    Assert.Equal(!archived, storage.Contains(illustrationData));
                }
            }
            finally
            {
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnIllustrationWhoseArchiveFails_StaysWithItsPdfAndItsStoredData()
        {
            string folder = LogIn();
            try
            {
                string kfi = SaveCase("KFI", "<data mgr_name='kfiForm'><field name='grpIllustrationType' value='1'/>"
                    + "<field name='txtSecuredLoanAmount'>80000</field><field name='txtLoanTerm'>15</field><field name='txtSchemeCode'>R2FX</field>"
                    + "<field name='referenceNumber'/><field name='submissionDate'/><field name='t2KFI'/>"
                    + "<applicant_list><applicant><field name='txtSurname'>Moss</field></applicant></applicant_list></data>");
                DefaultFormSubmitter submitter = new DefaultFormSubmitter(RegistrationManager.RegistrationService);
                submitter.HandleResponse(FormInfoManager.GetFormInfo(kfi), submitter.SubmitForm(FormInfoManager.GetFormInfo(kfi), FormSubmissionOptions.None));
                StorageManager storage = new StorageManager();
                string pdf = Entry(kfi).SelectSingleNode("pdf").InnerText;
                string illustrationData = ((XmlDocument)storage.GetDataWithoutConfig("KFI" + kfi)).SelectSingleNode("data/field[@name='t2KFI']").InnerText;

                // Its associated case is no longer in the index, so the archive fails after the illustration has moved
                // and is rolled back: the illustration, its PDF and its stored data are where they were.
                Case illustration = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Single(c => c.FormID.ToString() == kfi);
                // FormID 999999 has no entry in the index, so the associated-case step of the
                // archive fails.
                illustration.AssociatedCases.Add(new Case(null) { Type = "DIP", FormID = 999999 });
                CaseManager manager = new CaseManager(UserManager.ObsoleteCurrentUser, storage, MessageReader.Instance);
                DorraBex.Offline.CaseTracking.Forms.ProgressBar progress = new DorraBex.Offline.CaseTracking.Forms.ProgressBar(ProgressBarModes.Archiving, 1);
                try
                {
                    // A non-empty string is the error that the archive reports.
                    Assert.NotEqual(string.Empty, manager.ArchiveOrRestoreCases(new List<Case> { illustration }, ArchiveAction.Archive, progress));
                }
                finally
                {
                    progress.Close();
                }
                // The illustration is still listed exactly once in the live index and not at all
                // in the archive index.
                Assert.Single(new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Where(c => c.FormID.ToString() == kfi));
                Assert.Empty(new SearchIndexCaseReader(ArchiveSearchIndex.Instance).GetCases().Where(c => c.FormID.ToString() == kfi));
                Assert.True(File.Exists(Path.Combine(StorageLocator.PDFsFolder, pdf)));
                // The form, its stored illustration data and its PDF are all still in live
                // storage, none of it in the archive.
                Assert.True(storage.Contains("KFI" + kfi));
                Assert.True(storage.Contains(illustrationData));
                Assert.False(storage.ArchiveContains(illustrationData));
            }
            finally
            {
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Opening an offer (OnlineOffersSelector): the program's T5 request for the offer's document, which a
        /// message of the lender names for a submitted application, gets its PDF and saves it.</summary>
        [Fact]
        public void AnOfferOfASubmittedApplication_IsDownloadedAsItsPdf()
        {
            string folder = LogIn();
            // Null until the message file is written, so finally deletes only a file this test
            // created.
            string message = null;
            try
            {
                string dip = Dip("Dale", 150000, 200000);
                DefaultFormSubmitter submitter = new DefaultFormSubmitter(RegistrationManager.RegistrationService);
                submitter.HandleResponse(FormInfoManager.GetFormInfo(dip), submitter.SubmitForm(FormInfoManager.GetFormInfo(dip), FormSubmissionOptions.None));
                ReadReplies();
                // The application number written into the entry at submission is the one the
                // lender's message refers to.
                int number = int.Parse(Entry(dip).SelectSingleNode("caseID").InnerText);
                // Gives a document id from 900000000 to 900999999, so tests are unlikely to reuse
                // a message file name.
                long documentId = 900000000 + new Random().Next(1000000);
                DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the test binaries until a folder holds stubs/LenderServices; if
                // none does, Parent becomes null and the loop throws.
                while (!Directory.Exists(Path.Combine(root.FullName, "stubs", "LenderServices")))
                    root = root.Parent;
                // Written under the user's name in the Messages folder, as a file named by the
                // document id.
                message = Path.Combine(root.FullName, "stubs", "LenderServices", "work", "Messages", LenderServices.User, documentId + ".xml");
                Directory.CreateDirectory(Path.GetDirectoryName(message));
                File.WriteAllText(message, "<kfi-notification><application-id>" + number + "</application-id><document-id>" + documentId
                    + "</document-id><kfi-reference>000000000001-001</kfi-reference><time-stamp>14/12/2026 09:00:00</time-stamp></kfi-notification>");

                // The request is built from the same application number, document id, reference
                // and time stamp as the message, and returns the path of the PDF it saved.
                string pdf = new T5OfferRequest(new OnlineOffer(number, documentId, "000000000001-001", "14/12/2026 09:00:00")).GetOfferPDF();
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
            finally
            {
                // Deleted here so a rerun does not find a message left from this test.
                if (message != null)
                    File.Delete(message);
                MessageReader.Reset();
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }
    }
}
