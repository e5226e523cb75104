/*
 * Feeds update manifests written as XML text to the manifest serializer and checks the objects it
 * builds. These cover variables, update methods with their task lists and downloads, and each
 * task's type with its typed initialization data. One test writes a manifest back out and reads it
 * again. The others cover a default used when an attribute is absent, and the two ways a manifest
 * is refused.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using com.ixveLor.ApplicationUpdate.Configuration;
using com.ixveLor.ApplicationUpdate.Tasks;
using Xunit;

namespace Enterprise.Tests.Foundation
{
    public class ManifestSerializerTests
    {
        /// <summary>
        /// Taken from the serializer itself, so the test documents always use the namespace it
        /// expects.
        /// </summary>
        private const string Ns = ManifestSerializer.NamespaceUri;

        private static Manifest Read(string xml)
        {
            // Encodes the text as UTF-8 bytes because the serializer reads from a stream.
            return new ManifestSerializer().Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
        }

        [Fact]
        public void ReadsVariablesDownloadsAndTaskDataOfAnUpdateMethod()
        {
            // The task's type is given by its full type name, and the Initialization element's
            // attributes become that task's data object.
            Manifest manifest = Read(
                "<Manifest xmlns='" + Ns + "' id='m1'>" +
                "<Variable name='dir' value='c:\\app' />" +
                "<UpdateMethod name='full'>" +
                "<Preconditions><Task name='del' type='" + typeof(DeleteFileTask).FullName + "' isMandatory='false'>" +
                "<Initialization fileName='old.dll' fileMustExist='false' /></Task></Preconditions>" +
                "<Downloads baseSourcePath='http://updates/'><Download source='a.dll' target='b.dll' hash='h' overrideBaseSource='true' /></Downloads>" +
                "</UpdateMethod></Manifest>");

            Assert.Equal("m1", manifest.Id);
            Assert.Equal("c:\\app", manifest.Variables["dir"]);
            UpdateMethod method = manifest.UpdateMethods[0];
            Task task = method.Preconditions[0];
            Assert.Equal(typeof(DeleteFileTask), task.TaskType);
            Assert.False(task.IsMandatory);
            // Assert.IsType checks the exact type, so the data must be DeleteFileTaskData itself
            // and not a subclass.
            var data = Assert.IsType<DeleteFileTaskData>(task.TaskData);
            Assert.Equal("old.dll", data.FileName);
            Assert.False(data.FileMustExist);
            Assert.Equal("http://updates/", method.Downloads.BaseSourcePath);
            Assert.True(method.Downloads[0].OverrideBaseSource);
        }

        [Fact]
        public void WrittenManifestReadsBackTheSame()
        {
            Manifest manifest = Read(
                "<Manifest xmlns='" + Ns + "' id='m2'><UpdateMethod name='u'><ActivationTasks>" +
                "<Task name='del' type='" + typeof(DeleteFileTask).FullName + "' isMandatory='true'><Initialization fileName='x' fileMustExist='true' /></Task>" +
                "</ActivationTasks><Downloads baseSourcePath='p'><Download source='s' target='t' hash='h' /></Downloads></UpdateMethod></Manifest>");
            var text = new StringWriter();
            // Serializes through an XmlTextWriter into the StringWriter, and that writer's text is
            // then parsed again.
            new ManifestSerializer().Serialize(new XmlTextWriter(text), manifest);

            Manifest again = Read(text.ToString());

            // Only a few values are compared after the round trip. The task data still holding its
            // file name shows that the Initialization element was written out too.
            Task task = again.UpdateMethods[0].ActivationTasks[0];
            Assert.Equal("x", ((DeleteFileTaskData)task.TaskData).FileName);
            Assert.Equal("s", again.UpdateMethods[0].Downloads[0].Source);
        }

        [Fact]
        public void AnInstallerTaskWithoutWaitForExitWaitsForTheInstaller()
        {
            Manifest manifest = Read(
                "<Manifest xmlns='" + Ns + "' id='m3'><UpdateMethod name='u'><ActivationTasks>" +
                "<Task name='run' type='" + typeof(RunProcessTask).FullName + "' isMandatory='true'><Initialization target='setup.exe' /></Task>" +
                "</ActivationTasks></UpdateMethod></Manifest>");

            var data = Assert.IsType<RunProcessTaskData>(manifest.UpdateMethods[0].ActivationTasks[0].TaskData);
            Assert.Equal("setup.exe", data.Target);
            // Waiting is expected to be the default when the Initialization element has no
            // waitForExit attribute.
            Assert.True(data.WaitForExit);
        }

        [Fact]
        public void RejectsTasksThatAreNoTaskProcessorAndManifestsOfAnotherNamespace()
        {
            // System.String is a real type but not a task processor, so resolving the task fails
            // with a cast error. Assert.Throws requires exactly InvalidCastException.
            Assert.Throws<InvalidCastException>(() => Read(
                "<Manifest xmlns='" + Ns + "' id='m'><UpdateMethod name='u'><Preconditions>" +
                "<Task name='bad' type='System.String' isMandatory='true' /></Preconditions></UpdateMethod></Manifest>"));
            // A manifest in another namespace is refused with a schema exception instead of being
            // read as empty.
            Assert.Throws<XmlSchemaException>(() => Read("<Manifest xmlns='urn:other' id='m' />"));
        }
    }
}
