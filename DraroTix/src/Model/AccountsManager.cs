/*
 * Holds the process-wide credential state for the UI. A single lazily created instance keeps two
 * lists, each under its own lock: the credential list pushed by the service and a VDI session
 * list. Most public properties read the selected entry of the credential list and return a fixed
 * default when there is none. A few let CytelioRegistry policy values override or add to the
 * per-user setting. Callers can await ReceivedCredentialsFromServiceTask, which completes the
 * first time a non-null list is assigned. GRE/VDI mode is read from the registry once, in the
 * constructor, and decides where Account comes from.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Runtime.Remoting.Messaging;
using DraroTix.Model;

namespace DraroTix.Model
{
	public class AccountsManager
	{
		static TraceSwitch m_TraceSwitchAccountsManager = new TraceSwitch("AccountsManager", "AccountsManager:");

		/// <summary>
		/// Initialized when the type is first touched; Create does nothing but touch it, so
		/// construction and its registry read happen at a point the caller chooses.
		/// </summary>
		public static AccountsManager Instance { get; } = new AccountsManager();

		public static void Create()
		{
			_ = AccountsManager.Instance;
		}

        /// <summary>
        /// Set only in the constructor and never changed afterwards, so isVdiMode gives the same
        /// answer for the whole lifetime of the instance.
        /// </summary>
        private bool _greMode = false;

		object _lock = new Object();
        object _vdiLock = new Object();
        CredentialsListForUI _uiList = new CredentialsListForUI(); // List of mostly read only UI credentials
        VDISessionList _vdiSessionList = new VDISessionList(); //API structure holding session & account info.
		/// <summary>
		/// Completed at most once, by the UICredentialList setter; later assignments never reset
		/// it.
		/// </summary>
		TaskCompletionSource<bool> _uiListLoadedTcs = new TaskCompletionSource<bool>();

		AccountsManager()
		{
			Log.WriteLine("AccountManager() created");

            // Without the registry module the instance stays in SDP mode, with _greMode left
            // false.
            if (CytelioRegistry.Instance != null)
            {
                _greMode = CytelioRegistry.Instance.FindGreModeRegistryKey();
                Log.WriteLine("AccountManager(): GREMode registry key " + (_greMode ? "found" : "not found") + ", setting UI to " + (_greMode ? "GRE" : "SDP") + " mode.");
            }
            else
            {
                Log.WriteLine("AccountManager(): Couldn't access cytelio registry module, setting UI to SDP mode.");
            }
        }

		/// <summary>
		/// Becomes true on the first non-null list and stays true even if the list is later set
		/// back to null; ReceivedUICredentialList reports the current list instead.
		/// </summary>
		public bool ReceivedCredentialsFromService { get; private set; }

		public Task ReceivedCredentialsFromServiceTask
		{
			get { return _uiListLoadedTcs.Task; }
		}

        public CredentialsListForUI UICredentialList
		{
			get
			{
				lock (_lock) {
					return _uiList;
				}
			}
			set
			{
				lock (_lock) {
					_uiList = value;
					// The flag check keeps SetResult from running a second time, which would throw
					// on a TaskCompletionSource that is already completed.
					if (_uiList != null && !ReceivedCredentialsFromService) {
						ReceivedCredentialsFromService = true;
						_uiListLoadedTcs.SetResult(true);
					}
				}
			}
		}

        /// <summary>
        /// Guarded by _vdiLock, a separate lock from _lock, so VDI session updates and
        /// credential-list access do not wait on each other.
        /// </summary>
        public VDISessionList VDISessionList
        {
            get
            {
                lock (_vdiLock) {
                    return _vdiSessionList;
                }
            }
            set
            {
                lock (_vdiLock) {
                    _vdiSessionList = value;
                }
            }
        }

        public bool ReceivedUICredentialList
		{
			get
			{
				return UICredentialList != null;
			}
		}

        /// <summary>
        /// Returns 0 when either the list or its inner List is null.
        /// </summary>
        public int Count
		{
			get
			{
				lock (_lock) {
					if (_uiList != null && _uiList.List != null) {
						return _uiList.List.Count;
					}
				}
				return 0;
			}
		}

        /// <summary>
        /// Selected is cast to int and used as the index into List; the result is null when there
        /// is no list or it is empty. Every per-user property below reads through this and
        /// substitutes its own default on null.
        /// </summary>
        private CredentialsForUI CurrentUser
        {
            get {
                lock (_lock) {
                    if (_uiList != null && _uiList.List != null && _uiList.List.Count > 0) {
                        return _uiList.List[(int)_uiList.Selected];
                    }
                }
                return null;
            }
        }
        
        public bool HaveCredentials
		{
			get
			{
				// Counts entries regardless of selection; HaveSelectedUser goes through
				// CurrentUser instead.
				if ((_uiList != null && _uiList.List != null && _uiList.List.Count > 0)) {
					return true;
				}
				return false;
			}
		}

		public bool HaveSelectedUser
		{
			get
			{
				return (CurrentUser != null);
			}
		}

        public bool AllowBypass
		{
			get
			{
				CredentialsForUI user = CurrentUser;
				return user == null ? false : user.HaveBypass;
			}
		}

		public BypassType BypassType
		{
			get
			{
				CredentialsForUI user = CurrentUser;
				// With no selected user, RequiresAdminCode is reported.
				return user == null ? BypassType.RequiresAdminCode : user.BypassType;
			}
		}

		public uint BypassDurationSec
        {
            get
            {
				CredentialsForUI user = CurrentUser;
				// Default is 15 * 60 = 900 seconds when no user is selected.
				return user == null ? 15 * 60 : user.BypassDurationSec;
			}
        }

        public bool AdminSplitTunnel
        {
            get
            {
				CredentialsForUI user = CurrentUser;
				return user == null ? false : user.AdminSplitTunnel;
			}
        }

        public String Username
		{
			get
			{
				CredentialsForUI user = CurrentUser;
				return user == null ? String.Empty : user.Username;
			}
		}

		public String Account
		{
			get
			{
                // In VDI mode the account comes from the session list, whether or not a
                // credentials entry is selected.
                if (isVdiMode())
                {
                    return _vdiSessionList.Account;
                }
                else
                {
                    CredentialsForUI user = CurrentUser;
                    return user == null ? String.Empty : user.Account;
                }
			}
		}
        
		public bool PoPSelectManual
		{
			get
			{
				CredentialsForUI user = CurrentUser;
				// True only when the selected user has a non-empty ManualPop; PoPServer then
				// returns that same value.
				return user == null ? false : !String.IsNullOrEmpty(user.ManualPop);
			}
		}

		public String PoPServer
		{
			get
			{
				CredentialsForUI user = CurrentUser;
				return user == null ? String.Empty : user.ManualPop;
			}
		}

		public bool GUIConnectOnBoot
        {
			get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.UserConnectStartup;
            }
            // Does nothing when no user is selected. Otherwise it changes the selected entry in
            // place and sends UpdateCredentialsGuiConnectOnBoot to the service.
            set
            {
                CredentialsForUI user = CurrentUser;
                if (user == null)
                {
                    Log.WriteLineEx(m_TraceSwitchAccountsManager, TraceLevel.Warning, String.Format("Trying to set GUI Connect on boot flag but there are no current credentials (Count: {0})", Count));
                    return;
                }
                user.UserConnectStartup = value;
                ConnectionManager.Instance.SendCredentials(ClientToService.Types.Commands.UpdateCredentialsGuiConnectOnBoot, null);
            }
        }

        public bool CC2ConnectOnBoot
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.AdminConnectAtBoot;
            }
        }

        public bool AdminConnectOnBoot
        {
            // Either the GPO registry flag or the selected user's AdminConnectAtBoot; the registry
            // flag alone is enough when no user is selected.
            get { return CytelioRegistry.Instance.GPOConnectOnBoot || CC2ConnectOnBoot; }
        }

        public bool AnyConnectOnBoot
        {
            get
            {
                // Checked first, so policy makes the result true even with no credentials loaded.
                if (CytelioRegistry.Instance.GPOConnectOnBoot)
                    return true;
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.AdminConnectAtBoot || user.UserConnectStartup;
            }
        }

        public bool CMAStartMinimized
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.StartMinimized;
            }
        }

        //also ok to be called regardless of the currently selected user
        public bool StartMinimized
        {
            get { return CytelioRegistry.Instance.GPOStartMinimized || CMAStartMinimized; }
        }

        public bool AlwaysOnMode
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.AlwaysOn;
            }
        }

        public int SupportType
        {
            get
            {
                // A legacy registry support type overrides the per-user value entirely.
                if (CytelioRegistry.Instance.LegacySupportType != null)
                {
                    return (int)CytelioRegistry.Instance.LegacySupportType;
                }

                CredentialsForUI user = CurrentUser;
                return user == null ? 0 : user.SupportType;
            }
        }

        public string SupportMsg
        {
            get
            {
                // The legacy message is used whenever the legacy type is present, so type and
                // message both come from the registry together.
                if (CytelioRegistry.Instance.LegacySupportType != null)
                {
                    return CytelioRegistry.Instance.LegacySupportMessage;
                }
                CredentialsForUI user = CurrentUser;
                // Each "\n" becomes "\r\n" for Windows line breaks, for example "a\nb" becomes
                // "a\r\nb"; a null or empty message gives an empty string.
                return user == null ? "" : (string.IsNullOrEmpty(user.SupportMsg)) ? "" : Regex.Replace(user.SupportMsg, "\n", "\r\n");
            }
        }

        public uint CurrentUserAccountId
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? 0 : user.AccountId;
            }
        }

        public string CurrentUserManualPop
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? string.Empty : user.ManualPop;
            }
        }

        public bool CurrentUserCoBranding
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? false : user.CoBranding;
            }
        }

        public string CurrentUserPacFileUrl
        {
            get
            {
                CredentialsForUI user = CurrentUser;
                return user == null ? String.Empty : user.PacFileUrl;
            }
        }

        public bool HaveWinIdentityCredentials
		{
			get
			{
				// True if any entry, selected or not, has WindowsIdentity set; false for a null or
				// empty list.
				if ((_uiList != null && _uiList.List != null && _uiList.List.Count > 0)) {
					foreach (CredentialsForUI c in _uiList.List) {
						if (c.WindowsIdentity)
							return true;
					}
				}
				return false;
			}
		}

        public bool HaveSsoCredentials
		{
			get
			{
				if ((_uiList != null && _uiList.List != null && _uiList.List.Count > 0)) {
					foreach (CredentialsForUI c in _uiList.List) {
						if (c.IsSso)
							return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Replaces only the selected entry, and only when its Account equals the update's Account;
		/// unselected entries are never searched. The selected entry is captured inside the lock
		/// and logged outside it. Example: with selected Account "A", an update for "B" leaves the
		/// list unchanged and logs both account names and both user names.
		/// </summary>
		public void processCredentialsUpdate(CredentialsForUI updatedCredentials)
		{
			bool found = false;
			CredentialsForUI user = null;
			lock (_lock) {
				if (_uiList != null && _uiList.List != null && _uiList.List.Count > 0) {
					user = _uiList.List[(int)_uiList.Selected];
					if (user.Account == updatedCredentials.Account) {
						_uiList.List[(int)_uiList.Selected] = updatedCredentials;
						found = true;
					}
				}
			}

			if (!found)
			{
				if (user == null)
				{
					Log.WriteLineEx(m_TraceSwitchAccountsManager, TraceLevel.Error, String.Format("{0}: trying to update current credentials but there are no current credentials (Count = {1})", MethodBase.GetCurrentMethod().Name, Count));
				}
				else
				{
					Log.WriteLineEx(m_TraceSwitchAccountsManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": trying to update current credentials but the current credentials do not match the update: Account " + user.Account + " vs " + updatedCredentials.Account + ", User " + user.Username + " vs " + updatedCredentials.Username);
				}
			}
		}

		/// <summary>
		/// Always empty; any assigned value is discarded, and SupportEmail below behaves the same
		/// way.
		/// </summary>
		public String SupportUser
		{
			get
			{
				return String.Empty;
			}

			set
			{ }
		}

		public String SupportEmail
		{
			get
			{
				return String.Empty;
			}

			set
			{ }
		}


		/// <summary>
		/// Matches strings of one or two characters that contain no ASCII letter or digit: "-" or
		/// "--" counts as invalid, while "a-" or "---" passes.
		/// </summary>
		bool IsInvalidPopName(string popName)
		{
			string pattern = "^[^a-zA-Z0-9]{1,2}$";
			return Regex.IsMatch(popName, pattern);
		}

		/// <summary>
		/// False for an empty manual PoP or one the pattern rejects; CurrentUserManualPop is empty
		/// when no user is selected, so that case is false too.
		/// </summary>
		public bool ValidManualPop()
		{
			if (CurrentUserManualPop.Length < 1)
			{
				return false;
			}
			return !IsInvalidPopName(CurrentUserManualPop);
		}

        public bool isVdiMode()
        {
            return _greMode;
        }
	}

}
