using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using DorraBex.Components.Catalogue;
using DorraBex.Offline.Storage;
using Xunit;

namespace Enterprise.Tests.Components
{
    /// <summary>
    /// The component catalogue's locking strategy: readers share, a writer excludes, a reader may
    /// not change the list, and only a checked-out list is committed to the index file.
    /// </summary>
    public class CatalogueLockingTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan Blocked = TimeSpan.FromMilliseconds(300);

        private static ILockingStrategy<IList<string>> NewStrategy(FileInfo indexFile)
        {
            Type type = typeof(LockableList<>).Assembly
                .GetType("DorraBex.Components.Catalogue.LockableListLockingStrategy`1", true)
                .MakeGenericType(typeof(string));
            return (ILockingStrategy<IList<string>>)Activator.CreateInstance(type, new object[] { indexFile });
        }

        /// <summary>Takes a lock on a new thread, which holds it until release is set.</summary>
        private static void Hold(Func<IDisposable> takeLock, ManualResetEvent taken, ManualResetEvent release)
        {
            Thread t = new Thread(() =>
            {
                using (takeLock())
                {
                    taken.Set();
                    release.WaitOne();
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        [Fact]
        public void ReadersShare_WriterWaitsForReaders_AndReadersWaitForWriter()
        {
            var strategy = NewStrategy(null);
            var data = new LockableList<string>();
            var releaseReaders = new ManualResetEvent(false);
            var releaseWriter = new ManualResetEvent(false);
            var releaseLate = new ManualResetEvent(false);
            try
            {
                var firstRead = new ManualResetEvent(false);
                var secondRead = new ManualResetEvent(false);
                Hold(() => strategy.Read(data), firstRead, releaseReaders);
                Assert.True(firstRead.WaitOne(Wait));
                Hold(() => strategy.Read(data), secondRead, releaseReaders);
                Assert.True(secondRead.WaitOne(Wait), "a second reader must not wait for the first");

                var written = new ManualResetEvent(false);
                Hold(() => strategy.CheckOut(data, false), written, releaseWriter);
                Assert.False(written.WaitOne(Blocked), "the writer must wait while readers hold the list");

                releaseReaders.Set();
                Assert.True(written.WaitOne(Wait), "the writer gets the list once the readers let go");

                var lateRead = new ManualResetEvent(false);
                Hold(() => strategy.Read(data), lateRead, releaseLate);
                Assert.False(lateRead.WaitOne(Blocked), "a reader must wait while the writer holds the list");
                releaseWriter.Set();
                Assert.True(lateRead.WaitOne(Wait));
            }
            finally
            {
                releaseReaders.Set();
                releaseWriter.Set();
                releaseLate.Set();
            }
        }

        [Fact]
        public void ReadLock_MakesListReadOnly_AndCannotBeUpgraded_AndCommitNeedsCheckOut()
        {
            var strategy = NewStrategy(null);
            var data = new LockableList<string>();

            using (strategy.Read(data))
            {
                Assert.Throws<InvalidOperationException>(() => data.Add("x"));
                Assert.Throws<InvalidOperationException>(() => strategy.CheckOut(data, false));
            }
            data.Add("x");
            Assert.Single(data);

            Assert.Throws<InvalidOperationException>(() => strategy.Commit(data));
        }

        [Fact]
        public void AutoCommitCheckOut_WritesIndexOnRelease_PlainCheckOutDoesNot()
        {
            var indexFile = new FileInfo(Path.GetTempFileName());
            var strategy = NewStrategy(indexFile);
            var data = new LockableList<string>();

            using (BaseWriteLock<IList<string>> write = strategy.CheckOut(data, true))
            {
                write.Data.Add("Documentation");
            }
            using (BaseWriteLock<IList<string>> write = strategy.CheckOut(data, false))
            {
                write.Data.Add("BrochureWare");
            }

            using (var stream = File.OpenRead(indexFile.FullName))
            {
                var saved = (LockableList<string>)new XmlSerializer(typeof(LockableList<string>)).Deserialize(stream);
                Assert.Equal(new[] { "Documentation" }, saved);
            }
            indexFile.Delete();
        }
    }
}
