/*
 * Tests the component update client and two internal helpers by reaching past their public
 * surface. A recording fake of the web service interface is put into a client built without its
 * constructor, so upload and roster calls can be inspected with no network. Internal types are
 * looked up by name in the catalogue assembly, and their methods are called through reflection.
 * The download check's wrapped exceptions are unwrapped before they are asserted. The mechanism
 * test changes a shared configuration singleton and puts its registrations back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using DorraBex.Components;
using DorraBex.Components.Catalogue;
using DorraBex.Components.Core;
using Xunit;
using Ws = DorraBex.Components.Core.Service;

namespace Enterprise.Tests.Components
{
    /// <summary>
    /// How component updates are uploaded, how the update roster is read back, how a download
    /// is checked and which update mechanism is chosen.
    /// </summary>
    public class ComponentUpdateRulesTests
    {
        /// <summary>Records the calls the client makes on the web service.</summary>
        private class FakeService : Ws.IComponentUpdateService
        {
            /// <summary>
            /// Each upload call is kept in arrival order as (name, old version, format, data), so a
            /// test can check chunk sizes and join the chunks back into one payload.
            /// </summary>
            public readonly List<Tuple<string, int, Ws.ComponentUpdateFormat, byte[]>> Uploads = new List<Tuple<string, int, Ws.ComponentUpdateFormat, byte[]>>();
            /// <summary>
            /// Holds the array the client passed to getUpdateRoster, replaced on each call.
            /// </summary>
            public Ws.ComponentDescriptor[] SentVersions;
            /// <summary>
            /// Returned unchanged by getUpdateRoster; it is null unless a test sets it.
            /// </summary>
            public Ws.ComponentDescriptor[] Roster;

            public void addComponentUpdate(string componentName, int oldVersion, Ws.ComponentUpdateFormat format, byte[] data)
            {
                Uploads.Add(Tuple.Create(componentName, oldVersion, format, data));
            }

            public Ws.ComponentDescriptor[] getUpdateRoster(Ws.ComponentDescriptor[] existingVersions)
            {
                SentVersions = existingVersions;
                return Roster;
            }

            /// <summary>
            /// Operations these tests do not use throw NotSupportedException, so an unexpected call
            /// from the client fails the test.
            /// </summary>
            public byte[] getComponent(string updateLocation) { throw new NotSupportedException(); }
            public Ws.ComponentDescriptor[] getComponentCatalogue() { throw new NotSupportedException(); }
            public Ws.ComponentDescriptor getLatestComponentVersion(string componentName) { throw new NotSupportedException(); }
            public Ws.ComponentDescriptor[] getVersionHistory(string componentName) { throw new NotSupportedException(); }
            public void beginComponentUpdate(string componentName) { throw new NotSupportedException(); }
            public void commitComponentUpdate(string componentName) { throw new NotSupportedException(); }
            public void cancelComponentUpdate(string componentName) { throw new NotSupportedException(); }
            public string getVersionManifest(string componentName, int version) { throw new NotSupportedException(); }
            public void addComponentUpdateManifest(string componentName, string manifest) { throw new NotSupportedException(); }
        }

        private static ComponentUpdateService ClientOver(FakeService service)
        {
            // The constructor asks the service factory for the web service; the fake is put in its place.
            var client = (ComponentUpdateService)FormatterServices.GetUninitializedObject(typeof(ComponentUpdateService));
            // GetUninitializedObject runs no constructor or field initialisers, so coreService is
            // the only field set. If that private field is renamed, GetField returns null and
            // SetValue throws NullReferenceException.
            typeof(ComponentUpdateService).GetField("coreService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, service);
            return client;
        }

        private static Type Internal(string name)
        {
            // Passing true makes GetType throw, rather than return null, when the name is not
            // found in that assembly, so a renamed type fails at lookup.
            return typeof(ComponentCatalogue).Assembly.GetType(name, true);
        }

        [Fact]
        public void AddComponentUpdate_SendsWholeStreamIn512KChunksInOrder_WithNoSourceVersionAsMinusOne()
        {
            var service = new FakeService();
            // 2 × 524288 + 1000 = 1,049,576 bytes: two full chunks and a short tail. The i*7
            // pattern differs from chunk to chunk, so a chunk sent out of order or twice changes
            // the joined bytes.
            byte[] payload = Enumerable.Range(0, 2 * 524288 + 1000).Select(i => (byte)(i * 7)).ToArray();
            var stream = new MemoryStream(payload);

            // A null source version is passed to check how a missing old version is sent.
            ClientOver(service).AddComponentUpdate(ComponentName.BrochureWare, null,
                new ComponentUpdateFormat { FormatType = UpdateFormatType.Zip, Size = payload.Length, Checksum = "ab" }, stream);

            // 1,049,576 bytes split into 524288, 524288 and 1000, in that order, with no empty
            // final chunk.
            Assert.Equal(new[] { 524288, 524288, 1000 }, service.Uploads.Select(u => u.Item4.Length));
            // SelectMany joins the chunks in upload order, so equality means nothing was lost,
            // repeated or reordered.
            Assert.Equal(payload, service.Uploads.SelectMany(u => u.Item4));
            Assert.All(service.Uploads, u =>
            {
                Assert.Equal("BrochureWare", u.Item1);
                // The null source version arrives at the service as -1 on every chunk.
                Assert.Equal(-1, u.Item2);
                // The format enum reaches the service as its name string.
                Assert.Equal("Zip", u.Item3.formatType);
            });
        }

        [Fact]
        public void GetUpdateRoster_SendsKnownVersions_KeepsOnlyRealSourceVersions_AndUnknownNamesBecomeUnknown()
        {
            // The first entry has a known name and a real source version of 3. The second has a
            // name with no matching enum value and a sourceVersion of -1.
            var service = new FakeService
            {
                Roster = new[]
                {
                    new Ws.ComponentDescriptor { name = "LTVBand", version = 4, sourceVersion = 3, dataLocation = "http://host/c/4", format = new Ws.ComponentUpdateFormat { formatType = "Patch" } },
                    new Ws.ComponentDescriptor { name = "NoSuchComponent", version = 1, sourceVersion = -1, dataLocation = "http://host/n/1" }
                }
            };
            var known = new List<ComponentVersionDescriptor>
            {
                new ComponentVersionDescriptor { ComponentName = ComponentName.LTVBand, Version = 3 },
                new ComponentVersionDescriptor { ComponentName = ComponentName.Documentation, Version = 1 }
            };

            List<ComponentUpdateDescriptor> roster = ClientOver(service).GetUpdateRoster(known).ToList();

            // The known versions are sent in list order, with names as strings.
            Assert.Equal(new[] { "LTVBand", "Documentation" }, service.SentVersions.Select(d => d.name));
            Assert.Equal(new[] { 3, 1 }, service.SentVersions.Select(d => d.version));
            Assert.Equal(ComponentName.LTVBand, roster[0].ComponentName);
            // FromVersion comes from the descriptor's sourceVersion of 3.
            Assert.Equal(3, roster[0].FromVersion);
            Assert.Equal(UpdateFormatType.Patch, roster[0].Format.FormatType);
            // A name that matches no ComponentName value becomes Unknown instead of failing the
            // roster.
            Assert.Equal(ComponentName.Unknown, roster[1].ComponentName);
            // A sourceVersion of -1 maps back to a null FromVersion.
            Assert.Null(roster[1].FromVersion);
        }

        [Fact]
        public void DownloadValidator_RejectsWrongLengthOrChecksum_AndAcceptsChecksumInAnyCase()
        {
            // GetMethod with no binding flags finds only a public member; it is invoked with a
            // null target, so Validate is static.
            MethodInfo validate = Internal("DorraBex.Components.Updaters.DownloadValidator").GetMethod("Validate");
            // GetTempFileName creates an empty file, which the next line fills with five bytes.
            var file = new FileInfo(Path.GetTempFileName());
            File.WriteAllBytes(file.FullName, new byte[] { 1, 2, 3, 4, 5 });
            string md5;
            using (var hash = MD5.Create())
            {
                // BitConverter.ToString gives uppercase hex pairs joined by hyphens; removing the
                // hyphens leaves the 32-character MD5 hex string.
                md5 = BitConverter.ToString(hash.ComputeHash(new byte[] { 1, 2, 3, 4, 5 })).Replace("-", "");
            }
            Action<int, string> check = (size, checksum) =>
            {
                try
                {
                    validate.Invoke(null, new object[] { file, new ComponentUpdateFormat { Size = size, Checksum = checksum } });
                }
                catch (TargetInvocationException e)
                {
                    // MethodInfo.Invoke wraps whatever the method throws in
                    // TargetInvocationException; rethrowing the inner exception lets Assert.Throws
                    // see ComponentUpdateException.
                    throw e.InnerException;
                }
            };

            // The correct size and checksum pass in both upper and lower case.
            check(5, md5.ToUpperInvariant());
            check(5, md5.ToLowerInvariant());
            // The file holds 5 bytes, so a declared size of 6 is rejected even with a matching
            // checksum.
            Assert.Throws<ComponentUpdateException>(() => check(6, md5));
            // The size is right, but this 32-character checksum does not match, so validation is
            // rejected.
            Assert.Throws<ComponentUpdateException>(() => check(5, new string('0', 32)));
            file.Delete();
        }

        [Fact]
        public void MechanismLookup_PrefersTheComponentsOwnRegistration_OverTheGeneralOne()
        {
            Type configType = Internal("DorraBex.Components.ComponentConfiguration");
            object config = configType.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public).GetValue(null, null);
            // The two RegisterUpdateMechanism overloads are told apart by parameter count: two for
            // a format-wide registration, three for one component.
            MethodInfo[] register = configType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(m => m.Name == "RegisterUpdateMechanism").ToArray();
            MethodInfo lookup = configType.GetMethod("GetUpdateMechanismImpl", BindingFlags.Instance | BindingFlags.NonPublic);

            // The program's own registrations are put back afterwards, for the tests that install components.
            var mechanisms = (System.Collections.IDictionary)configType.GetField("updateMechanisms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(config);
            // The entries are copied before the test registers anything, so the finally block can
            // restore exactly this set.
            var saved = new System.Collections.Hashtable();
            foreach (System.Collections.DictionaryEntry entry in mechanisms) saved[entry.Key] = entry.Value;
            try
            {
                // RawFile is registered for all components as string.
                register.Single(m => m.GetParameters().Length == 2).Invoke(config, new object[] { UpdateFormatType.RawFile, typeof(string) });
                // RawFile is registered for BrochureWare alone as int.
                register.Single(m => m.GetParameters().Length == 3).Invoke(config, new object[] { ComponentName.BrochureWare, UpdateFormatType.RawFile, typeof(int) });

                // BrochureWare has its own registration, so it gets int.
                Assert.Equal(typeof(int), lookup.Invoke(config, new object[] { ComponentName.BrochureWare, UpdateFormatType.RawFile }));
                // LTVBand has no registration of its own, so it falls back to the format-wide
                // string.
                Assert.Equal(typeof(string), lookup.Invoke(config, new object[] { ComponentName.LTVBand, UpdateFormatType.RawFile }));
            }
            finally
            {
                // Clearing before refilling removes the test's registrations as well as restoring
                // the saved ones.
                mechanisms.Clear();
                foreach (System.Collections.DictionaryEntry entry in saved) mechanisms[entry.Key] = entry.Value;
            }
        }
    }
}
