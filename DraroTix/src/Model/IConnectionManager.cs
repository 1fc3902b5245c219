/*
 * Defines the tray icon variants and the contract for sending VPN stop, split-tunnel,
 * connect-at-boot and echo commands.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;

namespace DraroTix.Model
{
    public enum TrayIconType
    {
        Connected,
        Disconnected,
        Bypass,
        ConnectedWarning,
        ConnectedError,
        DisconnectedError
    }

    public interface IConnectionManager
    {
        bool SendLegacySplitTunnelConfiguration();
        void SendVPNStop(bool exitapp = false);
        void SendGPOConnectAtBoot(bool connect);
        void SendVPNEchoCommand();
        /// <summary>
        /// Returned by ref, so callers can replace the stored instance through it.
        /// </summary>
        ref IServiceCommunication ServiceCommunication { get; }
        DateTime LastSessionStartTime { get; }
    }
}
