/*
 * Makes sure the Windows proxy bypass list (ProxyOverride) holds both the IAS IP address and the
 * IAS domain, so those hosts are reached directly while a manual proxy is enabled.
 * updateProxyBypassList decides from a policy value whether proxy settings are per-machine or
 * per-user, reads the proxy state from that hive, and computes the new list with
 * needUpdateBypassList. A per-user list is written straight to the registry and WinINet is
 * notified; a per-machine list is sent to the service instead. The hive and IP address are fields
 * set by updateProxyBypassList and read by the helpers, so the helpers depend on that call running
 * first. A PAC URL is only logged, never changed.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;
namespace DraroTix.Model
{
internal class UTProxyHandler
{
    private static TraceSwitch _traceSwitchConnectionManager = new TraceSwitch("ConnectionManager", "ConnectionManager:");
    internal const string _iasDomain = "sso.ias.example";
    /// <summary>
    /// Set at the start of each updateProxyBypassList call; isWebProxyEnabled and
    /// saveUpdatedBypassList open this hive.
    /// </summary>
    private RegistryHive _hive;
    private string _iasIpAddrString;
    private const int INTERNET_OPTION_PROXY_SETTINGS_CHANGED = 95;

    [DllImport("wininet.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint = "InternetSetOption")]
    static extern bool InternetSetOption(IntPtr hInternet, int option, IntPtr buffer, int bufferLength);

    public void updateProxyBypassList(string iasIpAddr)
    {
        bool isMachine = isSettingsLocalMachineOnly();
        _hive = isMachine ? RegistryHive.LocalMachine : RegistryHive.CurrentUser;

        // The PAC URL is returned whether or not ProxyEnable is set, so the warning can be logged
        // even when the method then returns early.
        bool proxyEnabled = isWebProxyEnabled(out string bypassList, out string PAC);
        if (!string.IsNullOrEmpty(PAC))
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, string.Format("UTProxyHandler : Warning: PAC proxy autoconfig detected: {0}. Make sure the PAC is updated to bypass proxy for IAS, otherwise UT authentication will fail. LocalMachineOnly: {1}", PAC, isMachine));
        }

        if (proxyEnabled == false)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Verbose, string.Format("UTProxyHandler : ProxyEnable is 0, (localMachineonly: {0})", isMachine));
            return;
        }
        // Must be stored before needUpdateBypassList runs, because that method builds the IAS
        // entries from this field.
        _iasIpAddrString = iasIpAddr;
        string updatedBypassList = needUpdateBypassList(bypassList);
        if (updatedBypassList == null)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Verbose, string.Format("UTProxyHandler : Proxy enabled but bypass list already updated: {0}, (localMachineonly: {1})", bypassList, isMachine));
            return;
        }

        //proxy is enabled but not set correctly
        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info, string.Format("UTProxyHandler : Proxy enabled, need to update bypass list: original {0} updated: {1}, (localMachineonly: {2})", bypassList, updatedBypassList, isMachine));
        // Per-user settings are written here directly; per-machine settings go to the service in
        // the else branch.
        if (!isMachine)
        {
            bool saved = saveUpdatedBypassList(updatedBypassList);
            if (!saved)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, "UTProxyHandler ERROR : failed to update bypass list: original " + bypassList + " to: " + updatedBypassList + " for current user");
                return;
            }
        }
        else
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info, "UTProxyHandler : Proxy enabled, request VPN service to update bypass list: original " + bypassList + " updated: " + updatedBypassList + " globally (LocalMachine)");
            (ConnectionManager.Instance.ServiceCommunication as ServiceCommunication).SendUpdatedProxyBypassList(updatedBypassList);
            // Blocks the calling thread for 200 ms after the request; the service's result is
            // neither awaited nor checked.
            System.Threading.Thread.Sleep(200);
        }
        return;
    }

    private string needUpdateBypassList(string bypassList)
    {
        string iasBypassEntries = _iasIpAddrString + ";" + _iasDomain;
        if (string.IsNullOrEmpty(bypassList)) {
            return iasBypassEntries;
        }
        // Shortcut for a list that is exactly the two IAS entries in this order.
        if (bypassList == iasBypassEntries)
        {
            return null;
        }
        string[] splitBypassList = bypassList.Split(';');
        bool containsIp = checkContains(splitBypassList, _iasIpAddrString);
        bool containsDomain = checkContains(splitBypassList, _iasDomain);
        if ((containsIp == true) && (containsDomain == true))
        {
            return null;
        }
        if (((containsIp == false) && (containsDomain == false)))
        {
            return iasBypassEntries + ";" + bypassList;
        }
        if (containsDomain == false)
        {
            return _iasDomain + ";" + bypassList;
        }
        return _iasIpAddrString + ";" + bypassList;
    }

    private static bool checkContains(string[] splitBypassList, string element)
    {
        foreach (string st in splitBypassList)
        {
            if (st == element)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when the policy value ProxySettingsPerUser is a DWORD equal to 0, meaning proxy
    /// settings are machine-wide. A missing key or value, a non-integer value or any exception
    /// gives false, so per-user settings are assumed.
    /// </summary>
    private static bool isSettingsLocalMachineOnly()
    {
        try
        {
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\CurrentVersion\Internet Settings", false))
            {
                var ret = key.GetValue("ProxySettingsPerUser", null);
                if ((ret != null) && (ret is Int32))
                {
                    return ((Int32)ret == 0);
                }
            }
        }
        catch (Exception e)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, "Exception " + e.ToString() + " while trying to read Registry");
        }
        return false;
    }

    /// <summary>
    /// Reads the 64-bit registry view of _hive. bypassList is filled only when ProxyEnable is a
    /// nonzero DWORD. On an exception the result is false and each output keeps whatever was
    /// assigned before the failure.
    /// </summary>
    private bool isWebProxyEnabled(out string bypassList, out string proxyAutoConfig)
    {
        bypassList = string.Empty;
        proxyAutoConfig = string.Empty;
        bool proxyEnable = false;
        try
        {
            using (var key = RegistryKey.OpenBaseKey(_hive, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings", false))
            {
                proxyAutoConfig = key.GetValue("AutoConfigURL", string.Empty) as string;

                var ret = key.GetValue("ProxyEnable", null);
                if ((ret is Int32) && ((Int32)ret != 0))
                {
                    proxyEnable = true;
                    bypassList = key.GetValue("ProxyOverride", string.Empty) as string;
                }
            }
        }
        catch (Exception e)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, "Exception " + e.ToString() + " while trying to read Registry");
        }
        return proxyEnable;
    }

    /// <summary>
    /// Returns true once the value is written, whatever notifyInternetSettingsUpdated returns;
    /// returns false after any exception, which is logged.
    /// </summary>
    private bool saveUpdatedBypassList(string updatedBypassList)
    {
        try
        {
            using (var key = RegistryKey.OpenBaseKey(_hive, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings", true))
            {
                key.SetValue("ProxyOverride", updatedBypassList);
                notifyInternetSettingsUpdated();
                return true;
            }
        }
        catch (Exception e)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, "Exception " + e.ToString() + " while trying to update Registry");
        }
        return false;
    }

    /// <summary>
    /// Passes a null handle and no buffer, which tells WinINet that proxy settings changed so they
    /// are read again.
    /// </summary>
    internal static bool notifyInternetSettingsUpdated()
    {
        return InternetSetOption(IntPtr.Zero, INTERNET_OPTION_PROXY_SETTINGS_CHANGED, IntPtr.Zero, 0);
    }

}
}
