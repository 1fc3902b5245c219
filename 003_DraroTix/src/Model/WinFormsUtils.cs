using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DraroTix.Model
{
static class WinFormsUtils
{
    /// <summary>
    /// Runs the action on the control's UI thread, blocking until it finishes when called from
    /// another thread.
    /// </summary>
    public static void InvokeIfRequired(this Control c, MethodInvoker action)
    {
        if (c.InvokeRequired) {
            c.Invoke(action);
        } else {
            action();
        }
    }
}
}
