/*
 * Checks how SystemProfiler sorts the current profiles against the stored ones into those to
 * upload and those only to update. The tests call its private FindProfilesToUpload through
 * reflection on the shared instance and build the profiles from small XML fragments.
 */
using System.Collections;
using System.Reflection;
using System.Xml;
using com.ixveLor.Management.Profiling;
using DorraBex.Offline.SystemProfiling;
using Xunit;

namespace Enterprise.Tests.Registration2
{
    public class SystemProfilerRulesTests
    {
        private static Profile P(string name, string fields)
        {
            XmlDocument doc = new XmlDocument();
            // Every profile gets the same systemID, so only the name and the fields set two
            // profiles apart.
            doc.LoadXml("<profile name=\"" + name + "\" systemID=\"sys1\">" + fields + "</profile>");
            return Profile.RestoreProfileFromXmlNode(doc.DocumentElement);
        }

        private static void Find(Profile[] orig, Profile[] current, out ArrayList upload, out ArrayList update)
        {
            MethodInfo m = typeof(SystemProfiler).GetMethod("FindProfilesToUpload", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] args = { orig, current, null, null };
            m.Invoke(SystemProfiler.Instance, args);
            // Reflection writes the out parameters back into the argument array, so the two lists
            // are read from its last two slots after the call.
            upload = (ArrayList)args[2];
            update = (ArrayList)args[3];
        }

        [Fact]
        public void NewOrChangedProfilesAreUploaded_UnchangedOnesOnlyUpdated()
        {
            Profile[] stored = {
                P("os", "<field name=\"OS\">XP</field>"),
                P("user", "<field name=\"USERNAME\">a</field>"),
                P("net", "<field name=\"FW\">2.0</field>") };
            Profile same = P("os", "<field name=\"OS\">XP</field>");
            Profile changedValue = P("user", "<field name=\"USERNAME\">b</field>");
            Profile extraField = P("net", "<field name=\"FW\">2.0</field><field name=\"SP\">1</field>");
            Profile brandNew = P("disk", "<field name=\"C\">10</field>");

            ArrayList upload, update;
            Find(stored, new[] { same, changedValue, extraField, brandNew }, out upload, out update);

            // A changed value, an added field or a name not stored each send a profile to upload,
            // kept in the order given, while the profile that matches by name and fields goes to
            // update.
            Assert.Equal(new object[] { changedValue, extraField, brandNew }, upload.ToArray());
            Assert.Equal(new object[] { same }, update.ToArray());
        }

        [Fact]
        public void NothingStored_EveryProfileIsUploaded()
        {
            Profile a = P("os", "<field name=\"OS\">XP</field>");

            ArrayList upload, update;
            Find(null, new[] { a }, out upload, out update);

            Assert.Equal(new object[] { a }, upload.ToArray());
            // With nothing stored the update list comes back empty rather than null, because
            // Assert.Empty would fail on null.
            Assert.Empty(update);
        }
    }
}
