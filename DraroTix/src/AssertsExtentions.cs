using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DraroTix
{
    /// <summary>
    /// Logs when a control's window handle is created off the main thread, because a WinForms
    /// control belongs to the thread that created its handle.
    /// </summary>
    internal static class AssertsExtentions
    {
        public static void RegisterAsserts(this Control control)
        {
            // Skipped in the designer. Each call adds the handlers again, so register a control
            // only once.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                control.HandleCreated += new System.EventHandler(Control_HandleCreated);
                control.HandleDestroyed += new System.EventHandler(Control_HandleDestroyed);
            }
        }

        private static void Control_HandleCreated(object sender, System.EventArgs e)
        {
            Control control = (Control)sender;
            if (!ThreadHelper.Instance.IsMainThread)
            {
                string message = "Name=" + control.Name + ": Handle is created in a worker thread!";
                // The stack trace shows which code forced the handle creation.
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Error,
                    $"{MethodBase.GetCurrentMethod().Name}: {message}\n{new StackTrace()}");
            }
            else
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose,
                    MethodBase.GetCurrentMethod().Name + ": Name=" + control.Name + ": Handle is created.");
            }
        }

        private static void Control_HandleDestroyed(object sender, System.EventArgs e)
        {
            Control control = (Control)sender;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose,
                MethodBase.GetCurrentMethod().Name + ": Name=" + control.Name + ": Handle is destroyed.");
        }
    }
}
