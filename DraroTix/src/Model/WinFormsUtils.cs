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
        // A control with no window yet (a hidden one) tells its thread through its parents on Windows, not
        // under Mono: there the main window tells it.
        if (!c.IsHandleCreated && PrinoRixMainForm.Instance != null)
            c = PrinoRixMainForm.Instance;
        if (c.InvokeRequired) {
            c.Invoke(action);
        } else {
            action();
        }
    }
}
}
