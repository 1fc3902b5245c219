/*
 * Keeps a link to the background service and exposes client-side operations over it: sending
 * credentials, starting the VPN, migrating a legacy split tunnel setting and formatting the
 * always-on state. The constructor creates the service channel and subscribes to its
 * credentials-list event. The first list received completes a one-shot task that
 * waitForCredentials blocks on, and every list raises CredentialsListUpdated. The legacy split
 * tunnel value is read from the "ST_Conf" registry string: the first part is taken as the route
 * address and the rest as exclusions.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Timers;

namespace DraroTix.Model
{
    /// <summary>
    /// A controller of the Service. 
    /// </summary>
    public abstract class ConnectionManagerBase
    {
        /// <summary>
        /// Created in the constructor and used by every send method below.
        /// </summary>
        protected IServiceCommunication mServiceCommunication;
        /// <summary>
        /// Set to true by migrateLegacyLocalSplitTunnel when a legacy value exists; this base class
        /// never clears it.
        /// </summary>
        protected bool _migratingLegacyLocalST = false;

        protected ConnectionManagerBase()
        {
            mServiceCommunication = new ServiceCommunication();
            // Subscribing here means a list that arrives before anyone calls waitForCredentials
            // still completes the initial task.
            mServiceCommunication.CredentialsListReceived += OnCredentialsReceived;
        }

        public delegate void CredentialsListUpdatedDelegate();
        /// <summary>
        /// Raised after every received list, once AccountsManager already holds it.
        /// </summary>
        protected event CredentialsListUpdatedDelegate CredentialsListUpdated;

        /// <summary>
        /// Fails when extra is null or its oneof case differs from type. A failure is always
        /// logged; it throws only when throwException is true, so callers passing false get no
        /// signal back.
        /// </summary>
        public void VerifyNotificationMessageExtraContentType(S2cNotificationMessageExtra extra,
            S2cNotificationMessageExtra.ContentOneofCase type, bool throwException = true)
        {
            String error = null;
            if (extra == null)
            {
                error = "VerifyNotificationMessageContentType: There are no notification extra data";
            }
            else if (extra.ContentCase != type)
            {
                error = "VerifyNotificationMessageContentType: Invalid notification message type. Expected: " + type.ToString() +
                    " actual: " + extra.ContentCase.ToString();
            }
            
            if (error != null)
            {
                Log.WriteLineEx(ts, TraceLevel.Error, error);
                if (throwException) throw new Exception(error);
            }
        }

        /// <summary>
        /// Supplied by the subclass; every log call in this class goes through it.
        /// </summary>
        protected abstract TraceSwitch ts { get; }
        /// <summary>
        /// Completed with true on the first credentials list and never replaced, so once set, every
        /// later wait returns at once.
        /// </summary>
        private TaskCompletionSource<bool> _getCredentialListTcs = new TaskCompletionSource<bool>();

        public Task getInitialCredentialListTask()
        {
            return _getCredentialListTcs.Task;
        }

        /// <summary>
        /// If the first list has already arrived, this returns true without a request. Otherwise it
        /// asks the service for the list and blocks the calling thread for up to timeout ms. With
        /// the default 2000, a reply after 500 ms returns true at that point, and no reply returns
        /// false after 2000 ms.
        /// </summary>
        public bool waitForCredentials(int timeout = 2000)
        {
            var initialCredentialsTask = getInitialCredentialListTask();
            if (!initialCredentialsTask.IsCompleted)
            {
                mServiceCommunication.SendRequestCredentialsList();
                Task.WaitAny(initialCredentialsTask, Task.Delay(timeout));
            }
            
            // Checked again instead of using WaitAny's index, so a list that lands right at the
            // timeout still counts.
            return initialCredentialsTask.IsCompleted;
        }

        public bool SendLegacySplitTunnelConfiguration()
        {
            // An empty route and an empty list are sent when the registry value is empty.
            var legacyLocalSplitTunnelRouteIpAddress = "";
            var legacyLocalSplitTunnelExclusionList = new List<string>();
            string legacyConfig;

            legacyConfig = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(Microsoft.Win32.RegistryHive.CurrentUser, "ST_Conf", "", "SOFTWARE\\DraroTixVPN");
            if (legacyConfig.Length > 0)
            {
                var legacyConfigParts = legacyConfig.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                legacyLocalSplitTunnelRouteIpAddress = legacyConfigParts[0];
                if (legacyConfigParts.Length > 1)
                {
                    legacyLocalSplitTunnelExclusionList = legacyConfigParts.Skip(1).ToList();
                }                    
            }

            // The enabled flag is read separately from the registry; the result is whatever the
            // service channel reports.
            return mServiceCommunication.SendLegacySplitTunnelConfiguration(legacyLocalSplitTunnelRouteIpAddress,
                                                                            CytelioRegistry.Instance.LegacySplitTunnelEnabled,
                                                                            legacyLocalSplitTunnelExclusionList);            
        }

        /// <summary>
        /// Returns false and changes nothing when there is no legacy value. Otherwise it sets the
        /// migration flag and returns true, whatever the send result.
        /// </summary>
        public bool migrateLegacyLocalSplitTunnel()
        {
            var legacyValue = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(Microsoft.Win32.RegistryHive.CurrentUser, "ST_Conf", "", "SOFTWARE\\DraroTixVPN");
            if (string.IsNullOrEmpty(legacyValue))
            {
                return false;
            }

            _migratingLegacyLocalST = true;

            // Send the legacy split tunnel configuration to the service.
            SendLegacySplitTunnelConfiguration();
            return true;
        }

        private void OnCredentialsReceived(CredentialsListForUI list)
        {
            AccountsManager.Instance.UICredentialList = list;
            if (!_getCredentialListTcs.Task.IsCompleted)
            {
                // Guarded because SetResult throws on an already completed task; later lists only
                // update the cached list and raise the event.
                _getCredentialListTcs.SetResult(true);                
            }
            CredentialsListUpdated?.Invoke();
        }

        /// <summary>
        /// Sends the credentials to the service with the given command
        /// </summary>
        public bool SendCredentials(ClientToService.Types.Commands command = ClientToService.Types.Commands.SetCredentials, CredentialsForUI cred = null)
        {
            Log.WriteLineEx(ts, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": Start");
            var accInst = AccountsManager.Instance;

            var credsRequest = new C2sVPNCredentials()
            {
                Credentials = new CredentialsForUI()
                {
                    Username = (cred != null) ? cred.Username : accInst.Username,
                    Account = (cred != null) ? cred.Account : accInst.Account,
                    ManualPop = (cred != null) ? cred.ManualPop : accInst.PoPServer,
                    UserConnectStartup = (cred != null) ? cred.UserConnectStartup : accInst.GUIConnectOnBoot
                }
            };
            mServiceCommunication.SendCredentialsCommand(command, credsRequest);
            return true;
        }

        /// <summary>
        /// Sends a VPN start request to the service.
        /// </summary>
        public bool SendVPNStart(bool GPOConnectAtBoot, VpnStartCmdType startCmdType = VpnStartCmdType.ManualStart)
        {
            // Verify that VPN start is allowed in current app state
            if (!AppStateUtils.IsVPNStartAllowed(mServiceCommunication.AppState))
            {
                Log.WriteLineEx(ts, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Wrong state {mServiceCommunication.AppState}");
                return false;
            }

            // The current account values go out with the default SetCredentials command before the
            // start command; that result is not checked.
            SendCredentials();

            return mServiceCommunication.SendVPNStartCommand(startCmdType);
        }

        /// <summary>
        /// Unpacks the service's state message into the protected overload.
        /// </summary>
        public static string alwaysOnStateString(S2cVPNState state, bool accountManagerAlwaysOn) =>
            alwaysOnStateString(state.State,
                state.EffectiveAlwaysOn,
                state.IsAlwaysOnFailOpenState,
                state.IsTrustedNetwork,
                accountManagerAlwaysOn);

        /// <summary>
        /// alwaysOn is the effective value OR'd with AccountsManager.AlwaysOnMode. Example:
        /// effective false, AlwaysOnMode true and a trusted network gives "Enforced (Suspended)";
        /// both false gives "Disabled".
        /// </summary>
        protected static string alwaysOnStateString(
            Proto.SdpClientEnums.AppState state,
            bool effectiveAlwaysOn,
            bool isAlwaysOnFailOpenState,
            bool behindTrustedNetwork,
            bool accountManagerAlwaysOn)
        {
            bool alwaysOn = effectiveAlwaysOn;

            // Non-fail-open states are can supposedly persist for quite some time sometimes, due to restart-pending etc. conditions.
            // We make the client GUI always show the always-on state there, because the user selection in the GUI takes effect right away,
            // and it looks better that way (it's consistent, in a sense). For the same reason, the behind-trusted-network and
            // fail-open states are only taken in count for states where it's not known to be transient.
            alwaysOn |= AccountsManager.Instance.AlwaysOnMode;

            if (!alwaysOn)
                return "Disabled";

            if (isAlwaysOnFailOpenState || behindTrustedNetwork)
                return "Enforced (Suspended)";

            return "Enforced";
        }
    }
}
