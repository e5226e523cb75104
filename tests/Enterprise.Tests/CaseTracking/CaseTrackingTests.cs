using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking.ResponseEntities;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.RemoteServices.VersionFilter;
using Xunit;

namespace Enterprise.Tests.CaseTracking
{
    public class CaseTrackingTests
    {
        private static XmlElement Element(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        [Fact]
        public void GetCaseID_BringsIllustrationReferencesToTheApplicationNumber()
        {
            Assert.Equal("12345678", CaseManager.GetCaseID(new Case(null) { Type = "KFI", CaseID = "+12345678901" }));
            Assert.Equal("12345678", CaseManager.GetCaseID(new Case(null) { Type = "KFI", CaseID = "+ABCD12345678", IsBuyToLetKFI = true }));
            Assert.Equal("12345678", CaseManager.GetCaseID(new Case(null) { Type = "KFI", CaseID = "000012345678" }));
            Assert.Equal("+1234567890", CaseManager.GetCaseID(new Case(null) { Type = "DIP", CaseID = "+1234567890" }));
        }

        [Fact]
        public void AddAssociatedCases_LinksCasesWithTheSameApplicationNumber()
        {
            Case dip = new Case(null) { Type = "DIP", FormID = 1, CaseID = "12345678" };
            Case kfi = new Case(null) { Type = "KFI", FormID = 2, CaseID = "+12345678001" };
            Case other = new Case(null) { Type = "FAF", FormID = 3, CaseID = "87654321" };
            XmlDocument index = new XmlDocument();
            index.LoadXml("<index/>");

            List<Case> selected = CaseManager.AddAssociatedCases(new List<Case> { new Case(null) { Type = "DIP", FormID = 1, CaseID = "12345678" } }, index, new List<Case> { dip, kfi, other });

            Assert.Same(dip, Assert.Single(selected));
            Assert.Equal(new[] { kfi }, dip.AssociatedCases);
        }

        [Fact]
        public void ThankYouMessage_NamesWhatWasSubmittedAndIsEmptyForNothing()
        {
            CaseManager caseManager = new CaseManager(null);

            Assert.Equal(string.Empty, caseManager.DeterminFormsThankYouMessage(0, 0));
            Assert.StartsWith("Thank you for submitting your Decision in Principle form. Your decision will be returned", caseManager.DeterminFormsThankYouMessage(1, 0));
            string both = caseManager.DeterminFormsThankYouMessage(2, 1);
            Assert.Contains("Decision in Principle forms and your Full Application Form. Your decisions", both);
            Assert.DoesNotContain("..", both);
        }

        [Fact]
        public void RouteReply_ListsApplicationsAndReportsErrors()
        {
            XmlElement reply = Element("<MESSAGE id='9'><RESPONSE TYPE='SUCCESS'><INTERMEDIARYCASEAPPLICATIONS/>"
                + "<APPLICATION><APPLICATIONNUMBER>12345678</APPLICATIONNUMBER><FIRSTAPPNAME>Smith</FIRSTAPPNAME>"
                + "<SECUREDAMOUNTREQUESTED>150000</SECUREDAMOUNTREQUESTED><UNSECUREDAMOUNTREQUESTED>150.50</UNSECUREDAMOUNTREQUESTED>"
                + "<CLUB>Club A</CLUB></APPLICATION></RESPONSE></MESSAGE>");

            Assert.True(CasetrackResponseReader.IsByRoute(reply));
            CasetrackRouteResponse response = CasetrackResponseReader.LoadByRoute(reply);
            Assert.Null(response.Error);
            CasetrackApplicationSummary application = Assert.Single(response.Applications);
            Assert.Equal("12345678", application.ApplicationReference);
            Assert.Equal(150000, application.SecuredAmount);
            Assert.Null(application.UnsecuredAmount);
            Assert.Equal("Club A", application.RouteName);

            CasetrackRouteResponse failed = CasetrackResponseReader.LoadByRoute(Element(
                "<MESSAGE><RESPONSE TYPE='FAILURE'><ERROR><NUMBER>12</NUMBER><DESCRIPTION>No cases</DESCRIPTION></ERROR></RESPONSE></MESSAGE>"));
            Assert.Equal(12, failed.Error.Number);
            Assert.Equal("No cases", failed.Error.Description);
        }

        [Fact]
        public void DipDecision_ReadsAmountsApplicantsAndDocuments_AndRaisesApplicationErrors()
        {
            DipDecision decision = new DipDecision(Element("<Decision><ID>m1</ID><Result>ACCEPT</Result><FormSubType>DIP</FormSubType>"
                + "<data><ApplicationNumber>12345678</ApplicationNumber><SecuredLoanAmount>150000</SecuredLoanAmount>"
                + "<EimSecuredLoanAmount>160000</EimSecuredLoanAmount><RequireExtendedExpenditure>true</RequireExtendedExpenditure>"
                + "<Applicants><Applicant><Name>J Smith</Name></Applicant></Applicants>"
                + "<RequiredDocuments><RequiredDocument ruleNumber='R7'>Payslips</RequiredDocument></RequiredDocuments></data></Decision>"));

            Assert.Equal("12345678", decision.ApplicationNumberAsString);
            Assert.Equal(150000, decision.SecuredLoanAmount);
            Assert.Equal(160000, decision.EimSecuredLoanAmount);
            Assert.True(decision.RequireExtendedExpenditure);
            Assert.Equal("J Smith", Assert.Single(decision.Applicants).Name);
            Assert.Equal("R7", Assert.Single(decision.RequiredDocuments).RuleNumber);

            AppErrDecisionMessageException error = Assert.Throws<AppErrDecisionMessageException>(() =>
                new DipDecision(Element("<Decision><Result>APP_ERR</Result><data><ApplicationNumber>87654321</ApplicationNumber></data></Decision>")));
            Assert.Equal("87654321", error.ApplicantionNumber);
        }

        [Fact]
        public void Decisions_AreWrittenToTheIndexEntryAsDecisionAndCompleteStatus()
        {
            XmlElement declined = Element("<document><decision>0</decision></document>");
            CaseManager.HandleDecisionAsDecline(new DipDecision(Element("<Decision><Result>DECLINE</Result><data><DeclineReason>4</DeclineReason></data></Decision>")), declined);

            Assert.Equal("1", declined.SelectSingleNode("decision").InnerText);
            Assert.Equal("2", declined.SelectSingleNode("transactionStatus").InnerText);
            Assert.Equal("1", declined.SelectSingleNode("status").InnerText);
            Assert.Equal("4", declined.SelectSingleNode("declineReason").InnerText);

            XmlElement referred = Element("<property/>");
            CaseManager.HandleDecisionAsReferralForSingleProperty(referred);
            Assert.Equal("2", referred.SelectSingleNode("decision").InnerText);
        }

        [Fact]
        public void MessageReader_HandsOnRepliesToPendingRequestsOnly_AndMarksThemRead()
        {
            FakeStorage storage = new FakeStorage();
            storage.Items[StorageManager.PENDING_MESSAGES_KEY] = new ArrayList { new Message("9", "CaseTrack", "Club A"), new Message("12345678", "DIP", null) };
            FakeMessageService service = new FakeMessageService();
            MessageReader reader = new MessageReader(storage, service);
            CasetrackRouteResponse routeResponse = null;
            XmlElement formReply = null;
            reader.CasetrackRouteMessageReceived += response => routeResponse = response;
            reader.FormSubmissionMessageReceived += message => formReply = message;

            int handled = reader.HandleReply("<Messages>"
                + "<MESSAGE id='9' type='1' messageId='a'><RESPONSE TYPE='SUCCESS'><INTERMEDIARYCASEAPPLICATIONS/></RESPONSE></MESSAGE>"
                + "<MESSAGE id='12345678' type='2' messageId='b'><Decision/></MESSAGE>"
                + "<MESSAGE id='55555555' type='2' messageId='c'><Decision/></MESSAGE></Messages>");

            Assert.Equal(2, handled);
            Assert.NotNull(routeResponse);
            Assert.Equal("AIP", formReply.GetAttribute("type"));
            Assert.Empty(reader.PendingMessages);
            Assert.Empty((ArrayList)storage.Items[StorageManager.PENDING_MESSAGES_KEY]);
            Assert.Equal("<Messages><MessageId>a</MessageId><MessageId>b</MessageId></Messages>", service.ReadXml);
        }

        [Fact]
        public void SupportedVersion_RequiresTheHighestMinimumOfTheFiltersForTheAction()
        {
            VersionFilter[] filters =
            {
                new VersionFilter { methods = new[] { "Submission" }, minimumClientVersion = "5.0" },
                new VersionFilter { methods = new[] { "CaseTrack" }, minimumClientVersion = "9.0" },
                new VersionFilter { minimumClientVersion = "4.0" },
                new VersionFilter { minimumClientVersion = "not a version" }
            };

            Assert.Equal("5.0", SupportedVersion.GetMinimumVersion(filters, FilterAction.Submission, new Version(4, 5)));
            Assert.Equal("9.0", SupportedVersion.GetMinimumVersion(filters, FilterAction.CaseTrack, new Version(4, 5)));
            Assert.Null(SupportedVersion.GetMinimumVersion(filters, FilterAction.CaseTrack, new Version(9, 1)));
        }

        [Fact]
        public void PrePopulation_CopiesTheSharedDataIntoANewFormOfAnotherType()
        {
            FakeStorage storage = new FakeStorage();
            storage.Items["DIP12"] = Element("<data><field name='txtSurname'>Smith</field><field name='dipOnly'>x</field>"
                + "<applicant_list><applicant><field name='txtForename' value='1'>Ann</field></applicant><applicant><field name='txtForename'>Bob</field></applicant></applicant_list></data>").OwnerDocument;
            storage.Template = Element("<form data_path='data'><config/><data><field name='txtSurname'/><field name='fafOnly'>blank</field>"
                + "<applicant_list><applicant><field name='txtForename'/><field name='fafApplicantOnly'>none</field></applicant></applicant_list>"
                + "<formids><formid value=''/><sourceformid value=''/></formids></data></form>").OwnerDocument;

            string newFormId;
            formLoadResult result = DorraBex.Offline.Storage.PrePopulation.GenerateForm(storage, raldaroFormType.DIP, raldaroFormType.FAF, "DIP12", out newFormId, null);

            Assert.Equal(formLoadResult.Success, result);
            Assert.Equal("99", newFormId);
            Assert.Equal("FAF", storage.AddedFormName);
            Assert.Equal("DIP12", storage.AddedSourceFormId);
            XmlNode data = storage.AddedData;
            Assert.Equal("Smith", data.SelectSingleNode("field[@name='txtSurname']").InnerText);
            Assert.Equal("blank", data.SelectSingleNode("field[@name='fafOnly']").InnerText);
            Assert.Null(data.SelectSingleNode("field[@name='dipOnly']"));
            XmlNodeList applicants = data.SelectNodes("applicant_list/applicant");
            Assert.Equal(2, applicants.Count);
            Assert.Equal("1", applicants[0].SelectSingleNode("field[@name='txtForename']/@value").Value);
            Assert.Equal("Bob", applicants[1].SelectSingleNode("field[@name='txtForename']").InnerText);
            Assert.Equal("none", applicants[1].SelectSingleNode("field[@name='fafApplicantOnly']").InnerText);
            Assert.Equal("DIP12", data.SelectSingleNode("formids/sourceformid/@value").Value);
        }

        [Fact]
        public void PrePopulation_RefusesFormsAboveTheUsersFsaPermissionLevel_AndMissingSources()
        {
            FakeStorage storage = new FakeStorage();
            storage.Items["DIP12"] = Element("<data/>").OwnerDocument;
            Administrator user = new Administrator { MaximumFsaPermissionLevel = FsaPermissionLevel.Level0 };
            string message;

            Assert.Throws<FsaPermissionPrePopException>(() =>
                DorraBex.Offline.Storage.PrePopulation.GenerateForm(storage, raldaroFormType.DIP, raldaroFormType.FAF, "DIP12", out message, user));
            Assert.Equal(formLoadResult.LoadFailure,
                DorraBex.Offline.Storage.PrePopulation.GenerateForm(storage, raldaroFormType.DIP, raldaroFormType.DIP, "DIP13", out message, null));
            Assert.Null(storage.AddedFormName);
        }

        [Fact]
        public void PrePopConditions_DipExpiryAndIllustrationReferenceRules()
        {
            Case dip = new Case(null) { DecisionDate = new DateTime(2024, 3, 1, 15, 0, 0) };
            Assert.True(new DipNotExpiredCondition(dip, 30) { Today = new DateTime(2024, 3, 31) }.IsValid());
            Assert.False(new DipNotExpiredCondition(dip, 30) { Today = new DateTime(2024, 4, 1) }.IsValid());
            Assert.True(new DipNotExpiredCondition(dip, 0) { Today = new DateTime(2030, 1, 1) }.IsValid());

            Assert.Equal("1234567890123", PostKfiToKfiTasks.GetReferenceNumber("0", "1234567890123"));
            Assert.Equal("123456789012", PostKfiToKfiTasks.GetReferenceNumber("1", "1234567890123"));
            Assert.Equal(string.Empty, PostKfiToKfiTasks.GetReferenceNumber("3", "1234567890123"));
        }

        [Fact]
        public void SubmissionChecks_FindAddressesNotLookedUpAndWarningsLeftOnTheForm()
        {
            XmlDocument form = Element("<form><data>"
                + "<applicant_list><applicant><current_address qas_search='1'/></applicant><applicant><current_address/></applicant></applicant_list>"
                + "<field name='a'><errors><error error_level='1' error_text='Warning: Check the term'/></errors></field>"
                + "<field name='b' in_scope='0'><errors><error error_level='1' error_text='Warning: out of scope'/></errors></field>"
                + "<field name='c'><errors><error error_level='2' error_text='Mandatory'/></errors></field>"
                + "</data></form>").OwnerDocument;

            Assert.Equal(new[] { 2 }, QASAddressConfirmation.GetUnverifiedApplicants(form));
            Assert.Equal(new[] { "Check the term" }, new FormSubmissionWarnings().GetWarnings(form));
        }

        [Fact]
        public void DecisionCertificate_IsAPdfNamedAfterTheApplication()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ct-certificates-" + Guid.NewGuid().ToString("N"));
            CertificateFormParameters parameters = new CertificateFormParameters
            {
                ApplicationNumber = "12345678",
                IssueDate = new DateTime(2024, 3, 1),
                MortgageValue = 150000,
                ApplicantNames = new[] { "J Smith" },
                StatusRequirements = new[] { new StatusRequirement { Name = "Payslips", RuleNumber = "R7" } }
            };

            try
            {
                string fileName = new CertificateFormDocument(folder, parameters).Save();

                Assert.Equal("12345678.pdf", fileName);
                string pdf = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(Path.Combine(folder, fileName)));
                Assert.StartsWith("%PDF-1.4", pdf);
                Assert.Contains("(Application number: 12345678) '", pdf);
                Assert.Contains("(    Payslips \\(R7\\)) '", pdf);
                int startXref = int.Parse(pdf.Substring(pdf.LastIndexOf("startxref") + 10).Split('\n')[0]);
                Assert.StartsWith("xref", pdf.Substring(startXref));
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void CaseManagementScreen_FindsItsPictures()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorraBex.Offline.CaseTracking.Forms.CaseManagement));

            Assert.NotNull(resources.GetObject("btnEdit.Image"));
            Assert.NotNull(resources.GetObject("$this.Icon"));
        }

        private class FakeStorage : IStorageManager
        {
            public readonly Dictionary<string, object> Items = new Dictionary<string, object>();
            public XmlDocument Template;
            public string AddedFormName;
            public string AddedSourceFormId;
            public XmlNode AddedData;

            public void Add(string key, object data) { Items[key] = data; }
            public object GetData(string key) { return GetDataWithoutConfig(key); }
            public object GetDataWithoutConfig(string key) { object data; return Items.TryGetValue(key, out data) ? data : null; }
            public bool Contains(string key) { return Items.ContainsKey(key); }
            public void Remove(string key) { Items.Remove(key); }
            public XmlDocument GetFormConfigData(string formName) { return Template; }

            public void AddForm(string formName, ref string formID, string sourceFormId, XmlNode data, bool updateSearchIndex)
            {
                AddedFormName = formName;
                AddedSourceFormId = sourceFormId;
                AddedData = data;
                formID = "99";
            }
        }

        private class FakeMessageService : IMessageService
        {
            public string ReadXml;

            public string ReadMessages(string xml) { ReadXml = xml; return string.Empty; }
            public string PeekMessage(string applicationID, string queueID) { throw new NotSupportedException(); }
            public string GetMessages(string xml) { throw new NotSupportedException(); }
            public string GetUnreadUnderwriterMessages(string username) { throw new NotSupportedException(); }
            public string GetUnreadUnderwriterMessage(string applicationId) { throw new NotSupportedException(); }
            public string GetFormMessageReceipt(string messageId) { throw new NotSupportedException(); }
        }
    }
}
