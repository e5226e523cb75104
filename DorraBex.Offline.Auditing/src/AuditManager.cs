/*
 * Uploads the locally stored audit log to a remote audit service on a timer. SubmitAudit starts a
 * timer that fires every AuditPollInterval seconds. On each tick, the live audit file is moved
 * into audit_upload.xml unless that file is still waiting, then loaded through StorageManager and
 * sent through IAuditInfo.AcceptAuditLog. The upload file is deleted when it is empty, cannot be
 * loaded, or the service answers with a success element; otherwise it is kept for the next tick.
 * StopAuditLog stops and drops the timer so SubmitAudit may be called again.
 */
using System;
using System.IO;

using DorraBex.Offline.Auditing.AuditService;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

using com.ixveLor.ServiceModel;

namespace DorraBex.Offline.Auditing
{
    public sealed class AuditManager
    {
        private AuditManager()
        {
        }

        private static System.Timers.Timer m_timer;
        private static bool m_processing;

        public static void SubmitAudit()
        {
            // Refuses to start a second timer until StopAuditLog has reset the field to null.
            if (m_timer != null)
            {
                throw new InvalidOperationException("Only one instance of SubmitAudit should be invoked");
            }
            // The option is in seconds and Timer wants milliseconds: a poll interval of 60 gives
            // 60000.
            m_timer = new System.Timers.Timer(SystemOptions.AuditPollInterval * 1000);
            m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
            m_timer.Start();
        }

        public static void StopAuditLog()
        {
            lock (typeof(AuditManager))
            {
                if (m_timer != null)
                {
                    m_timer.Stop();
                    m_timer.Dispose();
                    m_timer = null;
                }
            }
        }

        private static void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread and can fire again while an upload is still
            // running; the flag, tested again under the lock, makes such a tick return without
            // doing anything.
            if (!m_processing)
            {
                lock (typeof(AuditManager))
                {
                    if (!m_processing)
                    {
                        m_processing = true;
                    }
                    else
                    {
                        return;
                    }
                }

                try
                {
                    SubmitAuditLog();
                }
                catch (Exception ex)
                {
                    Logging.Log.ErrorFormat("Error sending audit log. {0}", ex, ex.Message);
                }
                finally
                {
                    // Cleared in finally so that a failed upload does not block every later tick.
                    m_processing = false;
                }
            }
        }

        private static void SubmitAuditLog()
        {
            if (!NetworkApplicationManager.IsConnected)
            {
                // return early if there is no network
                // connection
                return;
            }
            IAuditInfo info = (IAuditInfo)ServiceClientFactory.Factory.CreateServiceClient(String.Empty, typeof(IAuditInfo));
            if (info == null)
            {
                // service could not be created
                // so return out
                return;
            }
            string auditFile = Path.Combine(Storage.StorageProviders.StorageLocator.DataFolder, "audit_upload.xml");
            // The live file is copied and emptied only when no upload file is left over; while a
            // failed upload waits, new events keep collecting in the live file.
            if (!File.Exists(auditFile))
            {
                // move the audit file to the upload audit file as a 
                // last resort to ensure that the file exists
                AuditWriter.CopyTo(auditFile, true);
            }
            bool doCleanup = false;
            if (new FileInfo(auditFile).Length == 0)
            {
                // audit file is empty so there is no need 
                // to contact the server
                doCleanup = true;
            }
            else
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                StorageManager manager = new StorageManager();
                try
                {
                    using (Stream stream = manager.LoadFromFile(new FileInfo(auditFile), true))
                    {
                        doc.Load(stream);
                    }
                }
                catch (System.Security.Cryptography.CryptographicException cexp)
                {
                    Logging.Log.ErrorFormat("Error Sending Audit Log. Couldn't unecrypt file so deleting : {0}", cexp, cexp.Message);
                    doCleanup = true;
                    doc = null;
                }
                catch (System.Xml.XmlException xexp)
                {
                    // A file that cannot be parsed is deleted, and its entries are lost.
                    Logging.Log.ErrorFormat("Error Sending Audit Log. Couldn't parse file so deleting : {0}", xexp, xexp.Message);
                    doCleanup = true;
                    doc = null;
                }
                if (doc != null)
                {
                    System.Xml.XmlNode ret = null;
                    try
                    {
                        // A SoapException is logged and leaves ret null, so the file is kept and
                        // sent again on the next tick; other exceptions reach the Elapsed
                        // handler's log.
                        ret = info.AcceptAuditLog(doc.OuterXml);
                    }
                    catch (System.Web.Services.Protocols.SoapException ex)
                    {
                        Logging.Log.ErrorFormat("Error Sending Audit Log: {0}", ex, ex.Message);
                    }
                    // Success is judged case-insensitively by the start of the reply: <Success/>
                    // lowers to <success/> and matches.
                    if (ret != null && ret.OuterXml.ToLower().StartsWith("<success"))
                    {
                        doCleanup = true;
                    }
                }
            }
            if (doCleanup)
            {
                File.Delete(auditFile);
            }
        }
    }
}
