/*
 * Appends audit events to audit.xml in the storage data folder and hands its contents over for
 * upload. WriteEntry reads the whole file through StorageManager, appends one Entry holding the
 * event's Trace element under the AuditTrail root, and saves the whole document back. An empty or
 * unreadable file is replaced by a new, empty AuditTrail. CopyTo copies the stored bytes to
 * another file and can empty the original. Both take the same lock on the class type, so within
 * one process a write never interleaves with a copy.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Auditing
{
    /// <summary>
    /// Used as a static helper against all audit event files. Provides access methods for getting to audit events.
    /// You can use this class to retrieve all audit events from file or to add a new audit event to file.
    /// </summary>
    public sealed class AuditWriter
    {
        private AuditWriter() { }

        private static readonly string AuditFilename = "audit.xml";

        /// <summary>
        /// Recomputed on every access from the storage data folder.
        /// </summary>
        private static string AuditFileLocation
        {
            get { return Path.Combine(Storage.StorageProviders.StorageLocator.DataFolder, AuditFilename); }
        }

        /// <summary>
        /// Writes an audit entry to file.
        /// </summary>
        /// <param name="auditEvent"></param>
        public static void WriteEntry(AuditEvent auditEvent)
        {
            if (auditEvent == null)
            {
                throw new ArgumentNullException("auditEvent", "Audit Event must be given");
            }

            XmlDocument xmlAudit = new XmlDocument();
            StorageManager manager = new StorageManager();

            lock (typeof(AuditWriter))
            {
                if (File.Exists(AuditFileLocation))
                {
                    try
                    {
                        // If the read-only flag cannot be cleared, the error is logged and this
                        // event is dropped rather than thrown.
                        EnsureFileNotReadOnly(AuditFileLocation);
                    }
                    catch (IOException iex)
                    {
                        Logging.Log.Error(iex.Message, iex);
                        return;
                    }

                    // An empty file would fail to load as XML, so it is treated like a missing
                    // file.
                    if (new FileInfo(AuditFileLocation).Length == 0)
                    {
                        // If the file exists but is empty, delete it so that
                        // it will be recreated below.
                        File.Delete(AuditFileLocation);
                        xmlAudit.LoadXml("<AuditTrail/>");
                    }
                    else
                    {
                        try
                        {
                            using (Stream stream = manager.LoadFromFile(new FileInfo(AuditFileLocation), true))
                            {
                                xmlAudit.Load(stream);
                            }
                        }
                        catch (System.Security.Cryptography.CryptographicException cexp)
                        {
                            // Either failure deletes the file and starts over from an empty trail,
                            // so every earlier entry in it is lost and only this event is saved.
                            DeleteCorruptFile(cexp, xmlAudit);
                        }
                        catch (System.Xml.XmlException xex)
                        {
                            DeleteCorruptFile(xex, xmlAudit);
                        }
                    }
                }
                else
                {
                    xmlAudit.LoadXml("<AuditTrail/>");
                }

                XmlElement event_node = xmlAudit.CreateElement("Entry");
                // Assigning InnerXml parses the Trace text from AuditEvent.ToString, which is why
                // that method escapes its string values; unescaped markup in them could throw
                // here.
                event_node.InnerXml = auditEvent.ToString();
                xmlAudit.DocumentElement.AppendChild(event_node);

                // The entire document, old entries plus the new one, is rewritten on every call.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlAudit.OuterXml)))
                {
                    manager.SaveToFile(new FileInfo(AuditFileLocation), stream, true);
                }
            }
        }

        private static void DeleteCorruptFile(Exception ex, XmlDocument xmlDoc)
        {
            Logging.Log.ErrorFormat("The audit file is corrupt and will be deleted. ", ex, ex.Message);
            File.Delete(AuditFileLocation);
            xmlDoc.LoadXml("<AuditTrail/>");
        }

        public static void CopyTo(string destination, bool clean)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination", "Destination must be specified");
            }

            // Truncating the source needs write access, so clean opens it read-write.
            FileAccess access = clean ? FileAccess.ReadWrite : FileAccess.Read;
            if (clean)
            {
                EnsureFileNotReadOnly(AuditFileLocation);
            }
            lock (typeof(AuditWriter))
            {
                // FileMode.Create overwrites any existing destination, and FileShare.None keeps
                // other handles off both files while copying. If the audit file is missing,
                // opening it throws after the destination has already been created empty.
                using (FileStream destFile = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (FileStream origFile = new FileStream(AuditFileLocation, FileMode.Open, access, FileShare.None))
                    {
                        FileUtils.CopyTo(origFile, destFile);
                        if (clean)
                        {
                            // Emptying the source after the copy turns this into a move of its
                            // entries; the next WriteEntry sees length 0 and starts a fresh trail.
                            origFile.SetLength(0);
                        }
                    }
                }
            }
        }

        private static void EnsureFileNotReadOnly(string fileName)
        {
            if (File.Exists(AuditFileLocation) && FileUtils.IsReadOnly(AuditFileLocation))
            {
                FileUtils.SetWritable(AuditFileLocation);
            }
        }
    }
}
