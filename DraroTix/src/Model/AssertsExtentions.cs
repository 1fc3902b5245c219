/*
 * Extension that makes any control log when its window handle is created or destroyed. If the
 * handle is created off the main thread, it logs an error with a stack trace instead.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DraroTix.Model
{
    static class AssertsExtentions
    {
        public static void RegisterAsserts(this System.Windows.Forms.Control control)
        {
            // Nothing is attached at design time, so the designer never runs these logging
            // handlers.
            if (!(LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                // The handlers are static methods, so every registered control shares them and the
                // control is read from sender.
                control.HandleCreated += Control_HandleCreated;
                control.HandleDestroyed += Control_HandleDestroyed;
            }
        }

        private static void Control_HandleCreated(object sender, EventArgs e)
        {
            var control = (System.Windows.Forms.Control)sender;
            if (!ThreadHelper.Instance.IsMainThread)
            {
                // A handle made on a worker thread is logged at Error level with the current stack
                // trace, so the creating call path can be found. On the main thread only a verbose
                // note is written.
                string message = "Name=" + control.Name + ": Handle is created in a worker thread!";
                    
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Error,
                    $"{MethodBase.GetCurrentMethod().Name}: {message}\n{new StackTrace()}");
            }
            else
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose,
                    MethodBase.GetCurrentMethod().Name + ": Name=" + control.Name + ": Handle is created.");
            }
        }

        private static void Control_HandleDestroyed(object sender, EventArgs e)
        {
            var control = (System.Windows.Forms.Control)sender;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose,
                MethodBase.GetCurrentMethod().Name + ": Name=" + control.Name + ": Handle is destroyed.");
        }
    }
}
