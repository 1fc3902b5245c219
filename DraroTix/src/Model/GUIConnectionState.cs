/*
 * Lists the connection states the GUI tracks, from disconnected, connecting and connected through
 * bypass to the pre-login sign-in phases.
 */
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Model
{
    public enum GUIConnectionState
    {
        Disconnected,
        Connected,
        Connecting,
        WaitingForNetwork,
        Bypass,
        ConnectedUnautheticated,
        PreLogin,
        PreLoginAuthenticatingUser,
        AuthenticatedUserReturningToPreLogin
    };
}
