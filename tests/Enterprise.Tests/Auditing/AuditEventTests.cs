using System.Xml;
using DorraBex.Offline.Auditing;
using Xunit;

namespace Enterprise.Tests.Auditing
{
    public class AuditEventTests
    {
        private static readonly object BuildLock = new object();

        // Enum names of this test only, so other tests' enums are not redefined.
        private static void EnsureTestEnumBuilt()
        {
            lock (BuildLock)
            {
                if (AuditEnumBuilder.Module.GetType("DorraBex.Offline.Auditing.TestAuditKinds") != null)
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Enumerations><Enumeration name=\"TestAuditKinds\">"
                    + "<Item name=\"Login\" value=\"3\"/><Item name=\"LogOut\" value=\"7\"/>"
                    + "</Enumeration></Enumerations>");
                AuditEnumBuilder.BuildEnumerations(doc);
            }
        }

        [Fact]
        public void EnumBuilder_MapsNamesAndCodesBothWays_AndRejectsUnknownCodes()
        {
            EnsureTestEnumBuilt();

            Assert.Equal(7, AuditEnumBuilder.GetEnumValue("LogOut", "TestAuditKinds"));
            Assert.Equal("Login", AuditEnumBuilder.GetEnumFieldName(3, "TestAuditKinds"));
            Assert.Throws<InvalidArgumentException>(() => AuditEnumBuilder.GetEnumFieldName(4, "TestAuditKinds"));
        }

        [Fact]
        public void AuditEvent_ToString_WritesOneTraceElementWithCodesAndLowerCaseErrorFlag()
        {
            AuditEvent ev = new AuditEvent("jsmith", 3, 1, 2, 4, 5, true, "app1", "User login attempt");

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ev.ToString());
            XmlElement trace = doc.DocumentElement;

            Assert.Equal("Trace", trace.Name);
            Assert.Equal("3", trace.GetAttribute("event"));
            Assert.Equal("1", trace.GetAttribute("location"));
            Assert.Equal("2", trace.GetAttribute("owner"));
            Assert.Equal("4", trace.GetAttribute("target"));
            Assert.Equal("5", trace.GetAttribute("status"));
            Assert.Equal("jsmith", trace.GetAttribute("user"));
            Assert.Equal("app1", trace.GetAttribute("application"));
            Assert.Equal("true", trace.GetAttribute("error"));
            Assert.Equal("User login attempt", trace.InnerText);
        }
    }
}
