using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Security;
using Xunit;

namespace Enterprise.Tests.Auditing
{
    /// <summary>
    /// The audit log upload (AuditManager's timed submission) to the lender's stand-in, which keeps what it is sent in
    /// its work folder.
    /// </summary>
    [Collection("Security")]
    public class AuditUploadTests
    {
        [Fact]
        public void TheAuditLogIsSentAndTheLocalCopyDeletedOnTheLendersSuccessReply()
        {
            LenderServices.Use();
            string folder = LenderServices.UseOfflineFolder();
            try
            {
                UserContext.Clear();
                Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
                string reference = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
                AuditWriter.WriteEntry(new AuditEvent(LenderServices.User, 1, 2, 3, 4, 5, false, reference));
                string upload = Path.Combine(StorageLocator.DataFolder, "audit_upload.xml");

                typeof(AuditManager).GetMethod("SubmitAuditLog", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

                Assert.False(File.Exists(upload));
                DirectoryInfo received = new DirectoryInfo(Path.Combine(StandInWorkFolder(), "AuditLogs", LenderServices.User));
                Assert.Contains(received.GetFiles("*.xml"), f => File.ReadAllText(f.FullName).Contains(reference));
            }
            finally
            {
                UserContext.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The stand-in's work folder: stubs/LenderServices/work of this checkout.</summary>
        private static string StandInWorkFolder()
        {
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(directory.FullName, "stubs", "LenderServices")))
                directory = directory.Parent;
            return Path.Combine(directory.FullName, "stubs", "LenderServices", "work");
        }
    }
}
