using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Framework.MarkupConverter;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.UserData;
using Xunit;

namespace Enterprise.Tests.Application
{
    /// <summary>
    /// The reference data and audit enumerations installed with the program (Config/ beside the
    /// exe), as the start reads them.
    /// </summary>
    public class StartDataTests
    {
        [Fact]
        public void ShippedReferenceData_Loads_AndGivesTheTokensTheStartAndTheDataModelNeed()
        {
            Assert.True(ReferenceDataManager.LoadedRefData);

            // The data model's collections are built with these as their sizes.
            Assert.True(DataModelConfiguration.Instance.MaximumResiLoanCount > 0);
            Assert.True(DataModelConfiguration.Instance.MaximumOtherPropertyCount > 0);

            // The login page's texts are RTF already, so they show without the WPF converter.
            foreach (string token in new[] { ReferenceDataManager.RTF_LOGON_MESSAGE, ReferenceDataManager.MAIN_MENU_CONTENT })
            {
                string text = ReferenceDataManager.ObsoleteGetSystemParameter(token);
                Assert.StartsWith(@"{\rtf", text);
                Assert.Same(text, HtmlToRtfConverter.ConvertHtmlToBriterioRtf(text));
            }

            Assert.False(string.IsNullOrEmpty(ReferenceDataManager.MandatoryErrorMessage));
            XmlNode statuses = ReferenceDataManager.ReferenceData.SelectSingleNode("caseTracking/summaryStatuses");
            Assert.Equal(6, statuses.SelectNodes("summaryStatus").Count);
        }

        [Fact]
        public void MissingToken_ThrowsKeyNotFound_ForTheCallersFallback_WhileTypedReadsGiveTheirDefault()
        {
            const string neverSet = "TOKEN_THE_LENDER_NEVER_SENT";

            Assert.Throws<KeyNotFoundException>(() => ReferenceDataManager.ObsoleteGetSystemParameter(neverSet));
            Assert.Equal(7, RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt(neverSet, 7));
            Assert.True(RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool(neverSet, true));
        }

        [Fact]
        public void ShippedAuditEnumerations_HoldEveryNameTheAuditEntriesUse()
        {
            lock (typeof(AuditEnumBuilder))
            {
                if (AuditEnumBuilder.Module.GetType("DorraBex.Offline.Auditing.AuditEventTypes") == null)
                {
                    AuditEnumBuilder.BuildEnumerations(new StorageManager().GetConfigData(StorageManager.AUDITING_ENUMS_KEY));
                }
            }

            var used = new List<Tuple<string, string>>();
            foreach (Type holder in new[] { typeof(ClientRegistration), typeof(Audit), typeof(FeeManualOverrideAudit) })
            {
                var constants = holder.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(string) && f.Name.StartsWith("AE") && !f.Name.StartsWith("AEDESC_") && !f.Name.EndsWith("_ENUM"))
                    .ToList();
                foreach (FieldInfo field in constants)
                {
                    string prefix = field.Name.Substring(0, field.Name.IndexOf('_'));
                    string enumeration = (string)holder.GetField(prefix + "_ENUM").GetValue(null);
                    used.Add(Tuple.Create((string)field.GetValue(null), enumeration));
                }
            }
            // The owner of an entry is the user's role.
            used.AddRange(Enum.GetNames(typeof(UserRole)).Select(role => Tuple.Create(role, "AuditEventOwners")));

            // Each name has a code of its own, which the lender reads back as that name.
            foreach (var name in used)
            {
                Assert.Equal(name.Item1, AuditEnumBuilder.GetEnumFieldName(AuditEnumBuilder.GetEnumValue(name.Item1, name.Item2), name.Item2));
            }
        }
    }
}
