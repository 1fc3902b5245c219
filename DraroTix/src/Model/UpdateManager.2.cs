/*
 * Handles new-version prompts and the upgrade helper process. A server notification enters
 * DoNewVersionAvailable, which drops duplicates of the dialog already open and reuses a recent
 * answer for the same version; otherwise OpenNewVersionAvailableDialog waits for any earlier
 * dialog to close and publishes a GUI event. The dialog's answer comes back through the subscribed
 * New_Version_Approve or New_Version_Snooze handler, which records the answer, marks the dialog
 * closed and reports to the server through ConnectionManager. DoUpdateProgress then drives the
 * helper: it starts a temp-folder copy when the download completes and relays progress or failure
 * to it over a named pipe.
 */
using MisaTra;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows.Forms;
using static DraroTix.MessageBoxes.NewVersionAvailableForm;

namespace DraroTix.Model
{
    public class UpdateManager
    {
        public static TraceSwitch _traceSwitchUpdateManager = new TraceSwitch("UpdateManager", "UpdateManager:");
        /// <summary>
        /// Handle of the helper started by StartUpgradeHelper. It is null when no helper is known
        /// to run, after it is seen to have exited, or after a failure notice.
        /// </summary>
        private Process _upgradeHelperProcess = null;
        private static string UPGRADE_HELPER_PROC_NAME = "MisaTra.exe";
        private static string EXE_CONFIG_FILE_SUFFIX = ".config";
        private string updateVersionStr;
        /// <summary>
        /// Window after a decline during which a non-countdown prompt for the same version is not
        /// shown again.
        /// </summary>
        private static TimeSpan _guardTime = TimeSpan.FromMinutes(5);
        /// <summary>
        /// The last answer given, its version, outcome and UTC time, used by DoNewVersionAvailable
        /// to skip or auto-answer repeat notifications.
        /// </summary>
        private Version _updateVersionAnswered;
        private bool _updateVersionApproved;
        private DateTime _updateVersionAnswerTime;
        /// <summary>
        /// The open-dialog flag, with _activeUpdateDialogIsCountdown and
        /// _activeUpdateDialogVersion, is read and written only under _updateDialogStateLock.
        /// </summary>
        private bool _updateDialogOpen;
        private bool _activeUpdateDialogIsCountdown;

        /// <summary>
        /// Forces construction, so the GUI event subscriptions exist before any dialog answer
        /// arrives.
        /// </summary>
        public static void Create() { _ = Instance; }

        public static UpdateManager Instance
        {
            get
            {
                // Built on first access, and every later read returns the same object.
                if (_instance == null)
                {
                    _instance = new UpdateManager();
                }
                return _instance;
            }
        }

        public Version UpdateVersion { get; private set; } = new Version(string.Empty);

        /// <summary>
        /// Minutes from the test command-line parameter; -1 means no override, and any positive
        /// value replaces both the snooze and the check interval.
        /// </summary>
        private int mTestSnoozeTime = -1;
        private readonly object _updateDialogStateLock = new object();
        private string _activeUpdateDialogVersion = string.Empty;
        /// <summary>
        /// Starts signaled so the first dialog does not wait. It is reset while a dialog is open
        /// and set again by MarkUpdateDialogClosed.
        /// </summary>
        private ManualResetEvent NewVersionDialogClosedEvent = new ManualResetEvent(true);
        protected UpdateManager()
        {
            if (Program.mConnectCommandParameters.TestSnoozeTime > 0)
            {
                // Only for testing
                mTestSnoozeTime = Program.mConnectCommandParameters.TestSnoozeTime;
            }

            // GUI events
            EventManager.Instance.Subscribe(GuiEvents.New_Version_Download, New_Version_Approve);
            EventManager.Instance.Subscribe(GuiEvents.New_Version_Snooze, New_Version_Snooze);
            // The error event's data is passed as the failure text that is forwarded to the
            // helper.
            EventManager.Instance.Subscribe(GuiEvents.VersionUpdateError, UpgradeHelperNotifyFailure);
        }

        /// <summary>
        /// Defaults to 24 hours; with TestSnoozeTime 2 it returns 2 minutes.
        /// </summary>
        public TimeSpan GetSnooze()
        {
            // Only for testing
            if (mTestSnoozeTime > 0)
            {
                return TimeSpan.FromMinutes(mTestSnoozeTime);
            }
            return TimeSpan.FromHours(24);
        }

        /// <summary>
        /// Defaults to 12 hours, or the same test minutes as GetSnooze.
        /// </summary>
        public TimeSpan CheckInterval
        {
            get
            {
                // Only for testing
                 if (mTestSnoozeTime > 0)
                {
                    return TimeSpan.FromMinutes(mTestSnoozeTime);
                }
                
                return TimeSpan.FromHours(12);
            }
        }

        /// <summary>
        /// Copies the helper executable and its .config from the startup folder into the temp
        /// folder and runs that copy. It passes the quoted path of this executable and, when
        /// targetVersion is not blank, the quoted version as a second argument.
        /// </summary>
        private void StartUpgradeHelper(string targetVersion)
        {
            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "StartUpgradeHelper");
            // A helper that has exited within 100 ms is forgotten; one still running makes this
            // call return without starting a second.
            if ((_upgradeHelperProcess != null) &&
                _upgradeHelperProcess.WaitForExit(100))
            {
                _upgradeHelperProcess = null;
            }
            if (_upgradeHelperProcess != null)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, string.Format("StartUpgradeHelper: already running, pid={0}", _upgradeHelperProcess.Id));
                return;
            }

            string srcPath = Path.Combine(Application.StartupPath, UPGRADE_HELPER_PROC_NAME);
            string dstPath = Path.Combine(Path.GetTempPath(), UPGRADE_HELPER_PROC_NAME);

            try
            {
                // A failed copy is only logged, so Start then runs whatever file is already at the
                // temp path, or fails if there is none.
                File.Copy(srcPath, dstPath, true);
            }
            catch (Exception ex1)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to copy: " + dstPath + ", " + ex1.Message);
            }

            try
            {
                // The config copy is optional, so its failure is logged as a warning only.
                File.Copy(srcPath + EXE_CONFIG_FILE_SUFFIX, dstPath + EXE_CONFIG_FILE_SUFFIX, true);
            }
            catch (Exception ex2)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Failed to copy: " + dstPath + EXE_CONFIG_FILE_SUFFIX + ", " + ex2.Message);
            }

            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Start process: " + dstPath);
            _upgradeHelperProcess = new Process
            {
                StartInfo =
                {
                    FileName = dstPath,
                    Arguments = string.IsNullOrWhiteSpace(targetVersion)? "\"" + Application.ExecutablePath + "\"" : "\"" +  Application.ExecutablePath + "\" \"" + targetVersion + "\""
                }
            };
            try
            {
                // On success the helper's pid is reported through ConnectionManager. On any
                // failure the handle is cleared so a later download-complete status tries again.
                _upgradeHelperProcess.Start();
                int upgradeHelperPid = _upgradeHelperProcess.Id;
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, string.Format("StartUpgradeHelper Done, pid={0}", upgradeHelperPid));
                ConnectionManager.Instance.SendUpgradeHelperStartedCommand(upgradeHelperPid);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to start process: " + dstPath + ", " + ex.Message);
                _upgradeHelperProcess = null;
            }
        }

        /// <summary>
        /// Stores both the raw version string, which is echoed back in responses, and the parsed
        /// Version; a string the Version constructor cannot parse throws here before any dialog
        /// state is touched.
        /// </summary>
        public void DoNewVersionAvailable(S2cUpdateVersionAvailableNotificationMessage updateInfo)
        {
            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Ask user to upgrade");
            updateVersionStr = updateInfo.Version;
            UpdateVersion = new Version(updateInfo.Version);

            var isCountdown = updateInfo.PromptType == UpdateVersionPromptType.Countdown;
            // Only an open dialog with the same version and the same prompt type counts as a
            // duplicate. A countdown prompt for a version whose normal dialog is open goes on and
            // waits in OpenNewVersionAvailableDialog until that dialog closes.
            if (IsActiveDialogForVersionAndPrompt(updateInfo.Version, isCountdown))
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info,
                    string.Format("Dropping duplicate upgrade dialog for version {0}", UpdateVersion));
                return;
            }

            // A prior approval of this version is resent without a dialog. A prior decline
            // suppresses non-countdown prompts for five minutes: declined at 10:00, a normal
            // prompt at 10:03 is dropped and one at 10:06 is shown, while a countdown prompt is
            // always shown.
            if (UpdateVersion.Equals(_updateVersionAnswered))
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, string.Format("Already answered regarding version {0} approved: {1}, at time (UTC) {2}", UpdateVersion, _updateVersionApproved, _updateVersionAnswerTime));
                if (_updateVersionApproved)
                {
                    ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, true, UpdateVersionUserAction.Unspecified, 0);
                    return;
                }
                else
                {
                    TimeSpan elapsed = DateTime.UtcNow - _updateVersionAnswerTime;
                    if (updateInfo.PromptType != UpdateVersionPromptType.Countdown && elapsed < _guardTime)
                    {
                        Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, "Will not ask again yet");
                        return;
                    }
                    Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, "Will ask again");
                }
            }

            OpenNewVersionAvailableDialog(updateInfo);
        }

        /// <summary>
        /// Advance statuses skip this log line because UpgradeHelperNotify already logs each
        /// percentage sent.
        /// </summary>
        public void DoUpdateProgress(S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus up, uint downloadPercent = 0, string targetVersion = "")
        {
            if (up != S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressDownloadAdvance)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "UpdateProgress: " + up.ToString());
            }
            switch (up)
            {
                case S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressDownloadComplete:
                    StartUpgradeHelper(targetVersion);
                    break;
                case S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressDownloadAdvance:
                    UpgradeHelperNotifyDownloadProgress(downloadPercent);
                    break;
                case S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressDownloadFailed:
                    // Both failure statuses send their text to the helper through
                    // UpgradeHelperNotifyFailure, which also drops the helper handle.
                    UpgradeHelperNotifyFailure(null, "Download failed");
                    break;
                case S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressInstallSuccess:
                    // Install success tells the helper that the installer started, retrying for up
                    // to five seconds.
                    UpgradeHelperNotifyProgress();
                    break;
                case S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.UpdateVersionProgressInstallFailed:
                    UpgradeHelperNotifyFailure(null, "Execute installer failed");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Blocks the calling thread until no dialog is open, then records the new dialog as active
        /// before publishing it, so duplicate checks see it at once.
        /// </summary>
        private void OpenNewVersionAvailableDialog(S2cUpdateVersionAvailableNotificationMessage updateInfo)
        {
            NewVersionDialogRequest req = new NewVersionDialogRequest
            {
                Version = UpdateVersion,
                SnoozePolicyEnabled = updateInfo.SnoozePolicyEnabled,
                Mandatory = updateInfo.Mandatory,
                IsCountdown = updateInfo.PromptType == UpdateVersionPromptType.Countdown,
                SnoozeCount = updateInfo.SnoozeCount,
                MaxSnoozeCount = updateInfo.MaxSnoozeCount,
                FinalCountdownSec = updateInfo.FinalCountdownSec,
                ShortSnoozeSec = updateInfo.ShortSnoozeSec,
                SnoozeOptionsEpochSec = updateInfo.SnoozeOptionsEpochSec.ToList(),
            };
            NewVersionDialogClosedEvent.WaitOne();
            lock (_updateDialogStateLock)
            {
                NewVersionDialogClosedEvent.Reset();
                _updateDialogOpen = true;
                _activeUpdateDialogVersion = updateInfo.Version;
                _activeUpdateDialogIsCountdown = req.IsCountdown;
            }
            // If publishing throws, the dialog is marked closed before rethrowing; otherwise the
            // event would stay reset and every later prompt would block forever.
            try
            {
                EventManager.Instance.publish(GuiEvents.New_Version_Dialog, req);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to publish upgrade dialog: " + ex.Message);
                MarkUpdateDialogClosed();
                throw;
            }
        }

        private bool IsActiveDialogForVersionAndPrompt(string version, bool isCountdown)
        {
            lock (_updateDialogStateLock)
            {
                return _updateDialogOpen &&
                    _activeUpdateDialogIsCountdown == isCountdown &&
                    _activeUpdateDialogVersion == version;
            }
        }

        /// <summary>
        /// Clears the active dialog state and signals the event, releasing a prompt waiting in
        /// OpenNewVersionAvailableDialog.
        /// </summary>
        private void MarkUpdateDialogClosed()
        {
            lock (_updateDialogStateLock)
            {
                _updateDialogOpen = false;
                _activeUpdateDialogVersion = string.Empty;
                _activeUpdateDialogIsCountdown = false;
                NewVersionDialogClosedEvent.Set();
            }
        }

        /// <summary>
        /// obj is the dialog form, and its UpgradeDialogAction chooses the branch.
        /// </summary>
        private void New_Version_Snooze(object obj)
        {
            // A dialog closed without a choice sends nothing to the server. Only a non-countdown
            // dialog is recorded as a decline, which starts the five-minute guard for that
            // version.
            if (obj is MessageBoxes.NewVersionAvailableForm formNoResponse &&
                formNoResponse.UpgradeDialogAction == MessageBoxes.NewVersionAvailableForm.UpgradeAction.NoResponse)
            {
                Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Upgrade dialog closed without user response");
                if (!formNoResponse.IsCountdownPrompt)
                {
                    _updateVersionApproved = false;
                    _updateVersionAnswered = UpdateVersion;
                    _updateVersionAnswerTime = DateTime.UtcNow;
                }
                MarkUpdateDialogClosed();
                return;
            }
            // Every other outcome is recorded as a decline, and the server response depends on the
            // action: SnoozeUntil sends the chosen epoch seconds, ShortSnooze sends 0, and
            // anything else, including a non-form obj, sends Unspecified.
            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "User postponed the upgrade");
            _updateVersionApproved = false;
            _updateVersionAnswered = UpdateVersion;
            _updateVersionAnswerTime = DateTime.UtcNow;
            MarkUpdateDialogClosed();

            if (obj is MessageBoxes.NewVersionAvailableForm formCustomSnooze &&
                formCustomSnooze.UpgradeDialogAction == MessageBoxes.NewVersionAvailableForm.UpgradeAction.SnoozeUntil)
            {
                ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(
                    updateVersionStr,
                    approved: false,
                    UpdateVersionUserAction.Snooze,
                    snoozeUntilEpochSec: formCustomSnooze.SelectedSnoozeUntilEpochSec);
            }
            else if (obj is MessageBoxes.NewVersionAvailableForm formShortSnooze &&
                formShortSnooze.UpgradeDialogAction == MessageBoxes.NewVersionAvailableForm.UpgradeAction.ShortSnooze)
            {
                ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(
                    updateVersionStr,
                    approved: false,
                    UpdateVersionUserAction.ShortSnooze,
                    snoozeUntilEpochSec: 0);
            }
            else
            {
                ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, approved: false, UpdateVersionUserAction.Unspecified, 0);
            }
        }

        /// <summary>
        /// Recording the approval makes later notifications for the same version answer approved at
        /// once, without a dialog.
        /// </summary>
        private void New_Version_Approve(object obj)
        {
            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "User approved the upgrade");
            _updateVersionApproved = true;
            _updateVersionAnswered = UpdateVersion;
            _updateVersionAnswerTime = DateTime.UtcNow;
            MarkUpdateDialogClosed();
            ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, approved: true, UpdateVersionUserAction.Upgrade, 0);
        }

        /// <summary>
        /// Non-string data becomes a null message. After the notice, the helper gets up to 500 ms
        /// to exit, and its handle is dropped either way so a later download can start a new one.
        /// </summary>
        private void UpgradeHelperNotifyFailure(object obj, object data)
        {
            string msg = data as string;
            UpgradeHelperNotify(msg, TraceLevel.Error, 1000);
            if (_upgradeHelperProcess != null)
            {
                _upgradeHelperProcess.WaitForExit(500);
                _upgradeHelperProcess = null;
            }
        }

        private void UpgradeHelperNotifyDownloadProgress(uint percent)
        {
            // Sends the prefix followed by the percentage, for example 42 gives the prefix then
            // "42"; a failed send is ignored.
            UpgradeHelperNotify(MisaTraCommunication.DOWNLOAD_PROGRESS_PREFIX + percent.ToString(), TraceLevel.Info, 250);
        }

        /// <summary>
        /// Each round waits up to 250 ms to connect and then sleeps 100 ms, so when connects time
        /// out about 15 attempts fit before the five-second deadline.
        /// </summary>
        private void UpgradeHelperNotifyProgress()
        {
            DateTime deadline = DateTime.UtcNow + TimeSpan.FromSeconds(5);
            do
            {
                if (UpgradeHelperNotify(MisaTraCommunication.PROGRESS, TraceLevel.Info, 250))
                    return;
                Thread.Sleep(100);
            } while (DateTime.UtcNow < deadline);

            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Failed to notify MisaTra that installer execution started.");
        }

        /// <summary>
        /// Opens an outbound-only client to the helper's pipe on the local machine. It returns
        /// false if the connect times out or the write throws, and true only after the message is
        /// written and the pipe is disposed.
        /// </summary>
        private bool UpgradeHelperNotify(string message, TraceLevel traceLevel, int connectTimeoutMilliseconds)
        {
            using (var client = new System.IO.Pipes.NamedPipeClientStream(".", MisaTraCommunication.PIPE_NAME, System.IO.Pipes.PipeDirection.Out))
            {
                try
                {
                    client.Connect(connectTimeoutMilliseconds);
                }
                catch (Exception ex1)
                {
                    Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, " Unable to connect to MisaTra pipe: " + ex1.Message);
                    return false;
                }

                try
                {
                    var sw = new MisaTraCommunication.StreamString(client);
                    Log.WriteLineEx(_traceSwitchUpdateManager, traceLevel, " Send '" + message + "' to MisaTra");
                    sw.WriteString(message);
                }
                catch (Exception ex)
                {
                    Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, " Error writing to pipe: " + ex.Message);
                    return false;
                }
            }
            Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, " Done");
            return true;
        }

        private static UpdateManager _instance = null;
    }
}
