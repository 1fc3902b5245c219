/*
 * Base for the UI-side connection manager. The constructor creates the service channel and hooks
 * its credential-list replies. Each reply is stored on the accounts manager, completes a one-shot
 * startup task and raises CredentialsListUpdated. waitForCredentials sends a request only if no
 * list has arrived yet, then blocks for a bounded time. The other methods turn registry and
 * account state into service commands (legacy split-tunnel settings, credentials, VPN start) and
 * map VPN state to the always-on label.
 */
using DraroTix.Model;
using Microsoft.Win32;
using Proto.SdpClientEnums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace DraroTix.Model
{
	public abstract class ConnectionManagerBase
	{
		public delegate void CredentialsListUpdatedDelegate();
		protected event CredentialsListUpdatedDelegate CredentialsListUpdated;
		protected IServiceCommunication mServiceCommunication;

		protected bool _migratingLegacyLocalST = false;

		//System specific stuff
		protected abstract TraceSwitch ts { get; }
		/// <summary>
		/// Completed once by the first credential list and never replaced, so every later call to
		/// getInitialCredentialListTask returns a task that has already finished.
		/// </summary>
		private TaskCompletionSource<bool> _getCredentialListTcs = new TaskCompletionSource<bool>();
		protected ConnectionManagerBase()
		{
			mServiceCommunication = new ServiceCommunication();
			mServiceCommunication.CredentialsListReceived += OnCredentialsReceived;
		}

		/// <summary>
		/// When extra is null or carries a different content case, this logs an error and, unless
		/// throwException is false, throws a plain Exception; a matching case does nothing.
		/// </summary>
		public void VerifyNotificationMessageExtraContentType(S2cNotificationMessageExtra extra, S2cNotificationMessageExtra.ContentOneofCase type, bool throwException = true)
		{
			string message = null;
			if (extra == null)
			{
				message = $"VerifyNotificationMessageContentType: There are no notification extra data";
			}
			else if (extra.ContentCase != type)
			{
				message = $"VerifyNotificationMessageContentType: Invalid notification message type. Expected: {type.ToString()} actual: {extra.ContentCase.ToString()}";
			}

			if (message != null)
			{
				Log.WriteLineEx(ts, TraceLevel.Error, message);
				if (throwException)
				{
					throw new Exception(message);
				}
			}
		}

		public Task getInitialCredentialListTask()
		{
			return _getCredentialListTcs.Task;
		}

		// return true if the task completed within the timeout
		public bool waitForCredentials(int timeout = 2000)
		{
			Task task = getInitialCredentialListTask();
			// Once the first list has arrived, no request is sent and the result is true at once;
			// otherwise one request goes out and the calling thread blocks for at most timeout
			// milliseconds.
			if (!task.IsCompleted)
			{
				// Send request, response will be handled by OnCredentialsReceived()
				mServiceCommunication.SendRequestCredentialsList();

				// Wait for the task to complete or until we time out.
				Task.WaitAny(task, Task.Delay(timeout));
			}
			return task.IsCompleted;
		}

		public bool SendLegacySplitTunnelConfiguration()
		{
			string fqdnStr = "";
			List<string> subNetworkStr = new List<string>();

			string ST_ConfigList = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_Conf");

			if (ST_ConfigList.Length > 0)
			{
				string[] ST_ConfigSubNetworkList = ST_ConfigList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				fqdnStr = ST_ConfigSubNetworkList[0];
				if (ST_ConfigSubNetworkList.Length > 1)
				{
					subNetworkStr = ST_ConfigSubNetworkList.Skip(1).ToList();
				}
			}

			return mServiceCommunication.SendLegacySplitTunnelConfiguration(fqdnStr, CytelioRegistry.Instance.LegacySplitTunnelEnabled, subNetworkStr);
		}

		/// <summary>
		/// Returns whether a non-empty legacy value exists, not whether sending it worked; the send
		/// result is discarded, and the migration flag is set before sending and is not cleared
		/// here.
		/// </summary>
		public bool migrateLegacyLocalSplitTunnel()
		{
			bool registryValueExists = ! String.IsNullOrEmpty(CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_Conf"));

			if (registryValueExists)
			{
				_migratingLegacyLocalST = true;
				SendLegacySplitTunnelConfiguration();
			}

			return registryValueExists; 
		}

		private void OnCredentialsReceived(CredentialsListForUI list)
		{
			// The list is stored first, so anyone released by the task or the event already finds
			// it on the accounts manager.
			AccountsManager.Instance.UICredentialList = list;

			// notify after we're running
			if (! _getCredentialListTcs.Task.IsCompleted)
			{
				_getCredentialListTcs.SetResult(true);
			}

			CredentialsListUpdated?.Invoke();
		}

		public bool SendCredentials(ClientToService.Types.Commands command = ClientToService.Types.Commands.Connect, CredentialsForUI cred = null)
		{
			Log.WriteLineEx(ts, TraceLevel.Info, MethodBase.GetCurrentMethod().Name  + ": Start");

			var accountsManager = AccountsManager.Instance;

			// Each field falls back separately to the accounts manager when cred is null or that
			// field is null, so a partly filled cred mixes both sources.
			var commandWithSTState = new C2sVPNCredentials
			{
				Credentials = new CredentialsForUI
				{
					Username = cred?.Username ?? accountsManager.Username,
					Account = cred?.Account ?? accountsManager.Account,
					ManualPop = cred?.ManualPop ?? accountsManager.PoPServer,
					UserConnectStartup = cred?.UserConnectStartup ?? accountsManager.GUIConnectOnBoot
				}
			};

			mServiceCommunication.SendCredentialsCommand(command, commandWithSTState);
			return true;
		}

		public bool SendVPNStart(bool GPOConnectAtBoot, VpnStartCmdType startCmdType = VpnStartCmdType.VpnStartCmdNormalStart)
		{
			// A disallowed state returns false before anything is sent; otherwise credentials
			// built from account defaults go first, then the start command, whose result is
			// returned.
			if (!AppStateUtils.IsVPNStartAllowed(mServiceCommunication.AppState))
			{
				Log.WriteLineEx(ts, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Wrong state {mServiceCommunication.AppState}");
				return false;
			}

			SendCredentials();

			return mServiceCommunication.SendVPNStartCommand(startCmdType);
		}

		public static string alwaysOnStateString(S2cVPNState state, bool accountManagerAlwaysOn)
		{
			return alwaysOnStateString(state.State, state.EffectiveAlwaysOn, state.IsAlwaysOnFailOpenState, state.IsTrustedNetwork, accountManagerAlwaysOn);
		}

		protected static string alwaysOnStateString(AppState state, bool effectiveAlwaysOn, bool isAlwaysOnFailOpenState, bool behindTrustedNetwork, bool accountManagerAlwaysOn)
		{
			// Trace: in Pending with effectiveAlwaysOn false but AlwaysOnMode true, alwaysOn
			// becomes true and Pending forces the suspended label, giving "Enforced (Suspended)";
			// in User_Initiated_Requests only effectiveAlwaysOn counts, so false there yields
			// "Disabled".
			bool alwaysOn = effectiveAlwaysOn;
			if (state != AppState.User_Initiated_Requests)
			{
				// Client is Upping VPN currently
				alwaysOn |= AccountsManager.Instance.AlwaysOnMode;
			}

			if (!alwaysOn)
			{
				return "Disabled";
			}

			// is fail-open (placed here to meet requested state machine design, perhaps behindTrustedNetwork should be removed for pending state)
			bool alwaysOnSuspended = isAlwaysOnFailOpenState || behindTrustedNetwork;

			// ui special case logic here follows
			if (state == AppState.Pending)
			{
				alwaysOnSuspended = true;
			}
			return alwaysOnSuspended ? "Enforced (Suspended)" : "Enforced";
		}


	}
}
