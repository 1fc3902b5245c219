/*
 * Runs the client side of a software upgrade. It takes new-version notifications, decides whether
 * to prompt, publishes a dialog request through EventManager and relays the user's answer through
 * ConnectionManager. As download and installer progress arrive, it drives an external helper
 * process over a named pipe. Only one dialog is shown at a time: OpenNewVersionAvailableDialog
 * waits on a ManualResetEvent until the approve or snooze handler, or a failed publish, marks the
 * previous dialog closed. The last answer (version, approval, UTC time) is remembered, so an
 * approved version is re-confirmed without a dialog and a declined ordinary prompt is held back
 * for _guardTime. Instance builds the object on first use, and its constructor subscribes the
 * three event handlers.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Timers;
using static S2cNotificationMessageExtra.Types;
using System.Linq;

namespace DraroTix.Model
{
	using System.IO.Pipes;
	using MisaTra;
	// manage software upgrade process: detect new version and wait for user permission
	public class UpdateManager
	{

		/// <summary>
		/// Non-null while a launched helper may still be running. It is cleared when the helper is
		/// seen to have exited, when the start throws, or after a failure notification.
		/// </summary>
		private Process _upgradeHelperProcess = null;//Process which launches new client version
		private string updateVersionStr;
		public Version UpdateVersion { get; private set; } = new Version(string.Empty);
		/// <summary>
		/// Null until the first answer, so the Equals check in DoNewVersionAvailable is false
		/// before any answer is recorded.
		/// </summary>
		private Version _updateVersionAnswered;
		private bool _updateVersionApproved;
		private DateTime _updateVersionAnswerTime;
		private readonly object _updateDialogStateLock = new object();
		/// <summary>
		/// This field, _updateDialogOpen, _activeUpdateDialogIsCountdown and the event are changed
		/// together under _updateDialogStateLock.
		/// </summary>
		private string _activeUpdateDialogVersion = string.Empty;
		private bool _updateDialogOpen = false;
		/// <summary>
		/// Starts signaled so the first dialog does not wait; it is reset while a dialog is open.
		/// </summary>
		private ManualResetEvent NewVersionDialogClosedEvent = new ManualResetEvent(true);
		private bool _activeUpdateDialogIsCountdown = false;

		public static TraceSwitch _traceSwitchUpdateManager = new TraceSwitch("UpdateManager", "UpdateManager:");
		private static string UPGRADE_HELPER_PROC_NAME = "MisaTra.exe";
		private static string EXE_CONFIG_FILE_SUFFIX = ".config";
		/// <summary>
		/// A declined or unanswered ordinary prompt for the same version is not shown again within
		/// this window. Countdown prompts ignore it.
		/// </summary>
		static private TimeSpan _guardTime = TimeSpan.FromMinutes(5);
		/// <summary>
		/// Reading Instance forces construction, which is what subscribes the update event
		/// handlers.
		/// </summary>
		public static void Create()
		{
			_ = Instance;
		}
		protected UpdateManager()
		{
			// A positive TestSnoozeTime switches both GetSnooze and CheckInterval from hours to
			// that many minutes.
			if (Program.mConnectCommandParameters.TestSnoozeTime > 0)
			{
				mTestSnoozeTime = Program.mConnectCommandParameters.TestSnoozeTime;
			}
			EventManager.Instance.Subscribe(GuiEvents.New_Version_Download, New_Version_Approve);
			EventManager.Instance.Subscribe(GuiEvents.New_Version_Snooze, New_Version_Snooze);
			EventManager.Instance.Subscribe(GuiEvents.VersionUpdateError, UpgradeHelperNotifyFailure);
		}
		#region things that shouldn't be in the gui lib
		int mTestSnoozeTime = -1;


		/// <summary>
		/// For example, TestSnoozeTime 5 gives 5 minutes; zero or less keeps the 24-hour default.
		/// </summary>
		public TimeSpan GetSnooze() {
			if (mTestSnoozeTime > 0)
			{
				return TimeSpan.FromMinutes(mTestSnoozeTime);
			}
			return TimeSpan.FromHours(24);
		}

		public TimeSpan CheckInterval
		{
			get
			{
				if (mTestSnoozeTime > 0)
					return TimeSpan.FromMinutes(mTestSnoozeTime);

				return TimeSpan.FromHours(12);
			}
		}
		private void StartUpgradeHelper(string targetVersion)
		{//start the auto-upgrade exe
			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "StartUpgradeHelper");

			if (_upgradeHelperProcess != null)
			{
				// Waits up to 100 ms to learn whether an earlier helper has exited. Only then is a
				// new one allowed.
				bool hasExited = _upgradeHelperProcess.WaitForExit(100);
				if (hasExited)
				{
					_upgradeHelperProcess = null;
				}
			}

			if (_upgradeHelperProcess != null)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, $"StartUpgradeHelper: already running, pid={_upgradeHelperProcess.Id}");
				return;
			}
			var upgradeHelperFile = Path.Combine(Application.StartupPath, UPGRADE_HELPER_PROC_NAME);
			var upgradeHelperFileCopy = Path.Combine(Path.GetTempPath(), UPGRADE_HELPER_PROC_NAME);
			try
			{
				// Copy failures are only logged, and the start is still attempted on whatever file
				// is at the temp path.
				File.Copy(upgradeHelperFile, upgradeHelperFileCopy, true);
			}
			catch (Exception e)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to copy: " + upgradeHelperFileCopy + ", " + e.Message);
			}
			try
			{
				File.Copy(upgradeHelperFile + EXE_CONFIG_FILE_SUFFIX, upgradeHelperFileCopy + EXE_CONFIG_FILE_SUFFIX, true);
			}
			catch (Exception e)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Failed to copy: " + upgradeHelperFileCopy + EXE_CONFIG_FILE_SUFFIX + ", " + e.Message);
			}

			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Start process: " + upgradeHelperFileCopy);
			_upgradeHelperProcess = new Process();
			_upgradeHelperProcess.StartInfo.FileName = upgradeHelperFileCopy;
			// Trailing backslashes are trimmed because, in Windows argument parsing, a backslash
			// before the closing quote escapes it. For example, targetVersion 1.2\ becomes
			// "...\app.exe" "1.2".
			_upgradeHelperProcess.StartInfo.Arguments = string.IsNullOrWhiteSpace(targetVersion) ?
				"\"" + Application.ExecutablePath + "\"" :
				"\"" + Application.ExecutablePath + "\" \"" + targetVersion.Replace("\"", string.Empty).TrimEnd('\\') + "\"";

			try
			{
				_upgradeHelperProcess.Start();
				int pid = _upgradeHelperProcess.Id;
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, $"StartUpgradeHelper Done, pid={pid}");
				// The pid is reported only after a successful start. On failure the field is reset
				// so the next DownloadStarted tries again.
				ConnectionManager.Instance.SendUpgradeHelperStartedCommand(pid);
			}
			catch (Exception e)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to start process: " + upgradeHelperFileCopy + ", " + e.Message);
				_upgradeHelperProcess = null;
			}
		}

		public void DoNewVersionAvailable(S2cUpdateVersionAvailableNotificationMessage updateInfo)
		{
			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Ask user to upgrade");
			updateVersionStr = updateInfo.Version;
			UpdateVersion = new Version(updateInfo.Version);
			bool isCountdown = updateInfo.PromptType == UpdateVersionPromptType.Countdown;
			// Drops a repeat only when the open dialog has the same version and the same prompt
			// kind. A countdown for a version whose ordinary prompt is open still proceeds and
			// waits for that dialog to close.
			if (IsActiveDialogForVersionAndPrompt(updateInfo.Version, isCountdown))
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, string.Format("Dropping duplicate upgrade dialog for version {0}", UpdateVersion));
				return;
			}

			if (UpdateVersion.Equals(_updateVersionAnswered))
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, string.Format("Already answered regarding version {0} approved: {1}, at time (UTC) {2}", UpdateVersion, _updateVersionApproved, _updateVersionAnswerTime));
				if(_updateVersionApproved == true)
				{
					// A version already approved is re-confirmed to the server without showing a
					// dialog.
					ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, true, UpdateVersionUserAction.Unknown);
					return;
				}

				TimeSpan timeSinceAnswer = DateTime.UtcNow - _updateVersionAnswerTime;
				// Example: declined at 10:00; an ordinary prompt at 10:03 is suppressed, while one
				// at 10:06, or a countdown prompt at any time, is shown again.
				if (updateInfo.PromptType != UpdateVersionPromptType.Countdown && timeSinceAnswer < _guardTime)
				{
					Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, "Will not ask again yet");
					return;
				}

				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, "Will ask again");
			}

			OpenNewVersionAvailableDialog(updateInfo);
		}

		/// <summary>
		/// downloadPercent is used only for DownloadProgress, targetVersion only for DownloadStarted.
		/// </summary>
		public void DoUpdateProgress(UpdateProgressNotificationStatus up, uint downloadPercent = 0, string targetVersion = "")
		{
			if (up != UpdateProgressNotificationStatus.DownloadProgress)
			{//avoid flooding the log
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "UpdateProgress: " + up.ToString());
			}
			// Each status is forwarded to the helper over the pipe, except DownloadStarted, which
			// launches the helper first.
			switch (up)
			{
				case UpdateProgressNotificationStatus.DownloadStarted:
					StartUpgradeHelper(targetVersion);
					break;
				case UpdateProgressNotificationStatus.DownloadProgress:
					UpgradeHelperNotifyDownloadProgress(downloadPercent);
					break;
				case UpdateProgressNotificationStatus.DownloadFailed:
					UpgradeHelperNotifyFailure(null, "Download failed");
					break;
				case UpdateProgressNotificationStatus.ExecutionStarted:
					UpgradeHelperNotifyProgress();
					break;
				case UpdateProgressNotificationStatus.ExecutionFailed:
					UpgradeHelperNotifyFailure(null, "Execute installer failed");
					break;
				default:
					break;
			}
		}
		void OpenNewVersionAvailableDialog(S2cUpdateVersionAvailableNotificationMessage updateInfo)
		{
			var updateAvailableRequest = new NewVersionDialogRequest
			{
				Version = UpdateVersion,
				SnoozePolicyEnabled = updateInfo.SnoozePolicyEnabled,
				Mandatory = updateInfo.Mandatory,
				IsCountdown = updateInfo.PromptType == UpdateVersionPromptType.Countdown,
				SnoozeCount = updateInfo.SnoozeCount,
				MaxSnoozeCount = updateInfo.MaxSnoozeCount,
				FinalCountdownSec = updateInfo.FinalCountdownSec,
				ShortSnoozeSec = updateInfo.ShortSnoozeSec,
				SnoozeOptionsEpochSec = updateInfo.SnoozeOptionsEpochSec.ToList()
			};
			// Blocks the calling thread until the previous dialog is marked closed; with no
			// closing handler ever running, this wait does not end.
			NewVersionDialogClosedEvent.WaitOne();
			lock (_updateDialogStateLock)
			{
				// The reset and the active-dialog fields change inside one lock, so
				// IsActiveDialogForVersionAndPrompt never sees the open flag without its version.
				NewVersionDialogClosedEvent.Reset();
				_updateDialogOpen = true;
				_activeUpdateDialogVersion = updateInfo.Version;
				_activeUpdateDialogIsCountdown = updateAvailableRequest.IsCountdown;
			}
			try
			{
				EventManager.Instance.publish(GuiEvents.New_Version_Dialog, updateAvailableRequest);
				return;
			}
			catch (Exception ex)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, "Failed to publish upgrade dialog: " + ex.Message);
				// Reopens the gate before rethrowing, so a later prompt is not blocked by a dialog
				// that was never shown.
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
		private void New_Version_Snooze(object obj)
		{
			// A dialog closed without a response sends nothing to the server. Only an ordinary
			// prompt records a decline, so a countdown prompt that times out is not held back by
			// _guardTime.
			if (obj is MessageBoxes.NewVersionAvailableForm noResponseDialog &&
				noResponseDialog.UpgradeDialogAction ==
					MessageBoxes.NewVersionAvailableForm.UpgradeAction.NoResponse)
			{
				Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Upgrade dialog closed without user response");
				if (!noResponseDialog.IsCountdownPrompt)
				{
					_updateVersionApproved = false;
					_updateVersionAnswered = UpdateVersion;
					_updateVersionAnswerTime = DateTime.UtcNow;
				}
				MarkUpdateDialogClosed();
				return;
			}

			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "User postponed the upgrade");
			// An explicit postpone is recorded even for countdown prompts, and the server is told
			// which snooze was chosen.
			_updateVersionApproved = false;
			_updateVersionAnswered = UpdateVersion;
			_updateVersionAnswerTime = DateTime.UtcNow;
			MarkUpdateDialogClosed();

			// Check for SnoozeUntil
			if (obj is MessageBoxes.NewVersionAvailableForm form && form.UpgradeDialogAction == MessageBoxes.NewVersionAvailableForm.UpgradeAction.SnoozeUntil)
			{
				// SelectedSnoozeUntilEpochSec is passed through as chosen in the form; the other
				// two branches send 0.
				ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, false, UpdateVersionUserAction.SnoozeUntil, form.SelectedSnoozeUntilEpochSec);
			}
			else if (obj is MessageBoxes.NewVersionAvailableForm form2 && form2.UpgradeDialogAction == MessageBoxes.NewVersionAvailableForm.UpgradeAction.ShortSnooze)
			{
				ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, false, UpdateVersionUserAction.ShortSnooze, 0);
			}
			else
			{
				ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, false, UpdateVersionUserAction.Unknown, 0);
			}
		}

		private void New_Version_Approve(object obj)
		{
			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "User approved the upgrade");
			// Recording the approval makes later notifications for this version auto-confirm in
			// DoNewVersionAvailable.
			_updateVersionApproved = true;
			_updateVersionAnswered = UpdateVersion;
			_updateVersionAnswerTime = DateTime.UtcNow;
			MarkUpdateDialogClosed();
			ConnectionManager.Instance.SendUpdateVersionUserResponseCommand(updateVersionStr, true, UpdateVersionUserAction.ApproveNow);

		}

		/// <summary>
		/// Also the VersionUpdateError handler, with obj ignored. Non-string data becomes a null
		/// message. The helper reference is dropped after up to 500 ms even if it is still running,
		/// so a later DownloadStarted can launch another.
		/// </summary>
		private void UpgradeHelperNotifyFailure(object obj, object data)
		{
			// Failure messages get a longer 1000 ms connect timeout than the 250 ms used for
			// progress messages.
			UpgradeHelperNotify(data as string, TraceLevel.Error, 1000);
			if (_upgradeHelperProcess != null)
			{
				_upgradeHelperProcess.WaitForExit(500);
				_upgradeHelperProcess = null;
			}
		}
		private void UpgradeHelperNotifyDownloadProgress(uint percent)
		{//Send download progress to upgrade helper, to be showd in ui
			// Progress is sent once with no retry; a failed send is logged and the percentage is
			// lost.
			UpgradeHelperNotify(MisaTraCommunication.DOWNLOAD_PROGRESS_PREFIX + percent.ToString(), TraceLevel.Info, 250);
		}
		private void UpgradeHelperNotifyProgress()
		{//Send exe-downloaded progress to upgrade helper, to be showd in ui
			// Retries for about 5 seconds, since each attempt can take up to 250 ms to connect
			// plus a 100 ms pause. Only a final failure is logged at Warning.
			DateTime deadline = DateTime.UtcNow + TimeSpan.FromSeconds(5);
			do
			{
				if (UpgradeHelperNotify(MisaTraCommunication.PROGRESS, TraceLevel.Info, 250))
				{
					return;
				}

				Thread.Sleep(100);
			}
			while (DateTime.UtcNow < deadline);

			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Warning, "Failed to notify MisaTra that installer execution started.");
		}

		/// <summary>
		/// Opens a fresh connection to the local pipe for every message. It returns true only when
		/// both the connect and the write succeed.
		/// </summary>
		private bool UpgradeHelperNotify(string message, TraceLevel traceLevel, int connectTimeoutMilliseconds)
		{
			using (NamedPipeClientStream pipeClient =
				new NamedPipeClientStream(".", MisaTraCommunication.PIPE_NAME, PipeDirection.Out))
			{

				// Connect to the pipe or wait until the pipe is available.
				try
				{
					pipeClient.Connect(connectTimeoutMilliseconds);
				}
				catch (Exception e)
				{
					Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, " Unable to connect to MisaTra pipe: " + e.Message);
					return false;
				}

				try
				{
					MisaTraCommunication.StreamString ss = new MisaTraCommunication.StreamString(pipeClient);
					Log.WriteLineEx(_traceSwitchUpdateManager, traceLevel, " Send '" + message + "' to MisaTra");
					ss.WriteString(message);
				}
				catch (Exception e)
				{
					Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Error, " Error writing to pipe: " + e.Message);
					return false;
				}
			}

			Log.WriteLineEx(_traceSwitchUpdateManager, TraceLevel.Info, " Done");
			return true;
		}


		private static UpdateManager _instance = null;
		/// <summary>
		/// Creates the instance on first access; Create calls this at startup.
		/// </summary>
		public static UpdateManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new UpdateManager();
				}
				return _instance;
			}
		}
	}
}
#endregion
