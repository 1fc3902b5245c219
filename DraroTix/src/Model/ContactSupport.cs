/*
 * Collects log files into a zip on a background thread and reports progress by publishing
 * ContactSupportProgress objects through EventManager, and separately switches an issue-recording
 * mode on and off. CreateZipInThread resets the shared static _label and _progress, and
 * SettingsPanel_Zf_ChangeProgress reads them each time the zipper raises ChangeProgress.
 * StartRecordIssue and StopRecordIssue are meant to be called as a pair: the first backs up and
 * sets the BrowserExtendedLogs registry value and stores a new reference id, and the second sends
 * that same id and restores the backup.
 */
using System;
using System.IO;
using System.Threading;

namespace DraroTix.Model
{
    /// <summary>
    /// Payload of every ContactSupport_progress event: intermediate events fill only label and
    /// progress and leave done false, while the final event sets done and either success with
    /// fileName or err_message.
    /// </summary>
    public class ContactSupportProgress
    {
        public bool done = false;
        public bool success = false;
        public bool sendViaService = false;
        public int progress = 0;
        public string err_message = string.Empty;
        public string label = string.Empty;
        public string fileName = string.Empty;
    }

    public static class ContactSupport
    {
        /// <summary>
        /// Shared with SettingsPanel_Zf_ChangeProgress, which copies the label into each progress
        /// event and pre-increments the counter.
        /// </summary>
        static string _label = null;
        static int _progress;

        private static string SettingsPanel_ZipFile
        { get; set; }
        private static string SettingsPanel_ZipFileWithDumps
        { get; set; }

        public static void CreateLogZip()
        {
            // The returned result is discarded here, so callers of this entry point learn the
            // outcome only from the published events.
            new Thread(() => CreateZipInThread()).Start();
        }

        public static void StartRecordIssue()
        {
            // The old value is backed up before it is overwritten with 1, so that StopRecordIssue
            // can restore it afterwards.
            CytelioRegistry.Instance.BackupRegistryKey("BrowserExtendedLogs", "BrowserExtendedLogsBackup");
            CytelioRegistry.Instance.WriteDraroTixVPNRegistry(Microsoft.Win32.RegistryHive.CurrentUser, "BrowserExtendedLogs", 1);
            string reference = Utils.GenerateReferenceId();
            // Stored so that StopRecordIssue sends the stop command under the same reference id as
            // this start command.
            CytelioRegistry.Instance.LastUserSupportId = reference;
            ConnectionManager.Instance.ServiceCommunication.SendClientSelfServiceCommand(true, reference, 0, false);
        }
        public static void StopRecordIssue()
        {
            ConnectionManager.Instance.ServiceCommunication.SendClientSelfServiceCommand(false, CytelioRegistry.Instance.LastUserSupportId, 0, false);
            CytelioRegistry.Instance.RestoreRegistryKey("BrowserExtendedLogs", "BrowserExtendedLogsBackup");
        }

        /// <summary>
        /// task for create zip files
        /// </summary>
        public static ContactSupportProgress CreateZipInThread()
        {
            _label = "Collect logs";
            _progress = 0;

            // zip files directory
            string zipDir = Path.Combine(Path.GetTempPath(), "CytelioLogsZip");
            // delete directory if exist
            try
            {
                // Old zips are removed file by file and any failure is swallowed; Directory.Delete
                // is non-recursive, so a leftover file or subfolder makes it throw, and the outer
                // catch ignores that too.
                if (Directory.Exists(zipDir))
                {
                    foreach (string file in Directory.GetFiles(zipDir))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch { }
                    }
                    Directory.Delete(zipDir);
                }
            }
            catch { }
            try
            {
                var zf = new ZipLogFilesClient();
                zf.ChangeProgress += SettingsPanel_Zf_ChangeProgress;

                // The first archive is built without dumps; a second one with the third argument
                // true is built only when dump files exist, and only this first path is saved as
                // LastSupportZipFilePath and returned.
                SettingsPanel_ZipFile = zf.CollectAndZipLogs(zipDir, false, false, "CytelioLogsTemp");

                if (zf.HasDmpFiles())
                {
                    SettingsPanel_ZipFileWithDumps = zf.CollectAndZipLogs(zipDir, false, true, "CytelioLogsTemp");
                }

                zf.ChangeProgress -= SettingsPanel_Zf_ChangeProgress;
                CytelioRegistry.Instance.LastSupportZipFilePath = SettingsPanel_ZipFile;
            }
            catch (Exception ex)
            {
                // If zipping fails, one final event with done true and success false is published,
                // and the same object is returned.
                ContactSupportProgress progress = new ContactSupportProgress()
                {
                    done = true,
                    success = false,
                    err_message = "Fail create Zip file \n" + ex.Message
                };
                EventManager.Instance.publish(GuiEvents.ContactSupport_progress, progress);
                return progress;
            }
            _label = "Submitting support request...";
            EventManager.Instance.publish(GuiEvents.ContactSupport_progress, new ContactSupportProgress() { label = _label });

            ContactSupportProgress result =
            new ContactSupportProgress()
            {
                done = true,
                success = true,
                sendViaService = false,
                fileName = SettingsPanel_ZipFile
            };
            EventManager.Instance.publish(GuiEvents.ContactSupport_progress, result);
            return result;
        }

        /// <summary>
        /// Each ChangeProgress raise adds exactly one to the counter, so progress is a running
        /// event count and not a percentage: the third raise publishes 3.
        /// </summary>
        private static void SettingsPanel_Zf_ChangeProgress(object sender, EventArgs e)
        {
            EventManager.Instance.publish(GuiEvents.ContactSupport_progress,
                    new ContactSupportProgress() { label = _label, progress = ++_progress });
        }
    }
}
