/*
 * Serves as the entry point: relaunches the program elevated when it is not running as
 * administrator, and otherwise shows the main form, fills its log levels and runs the message
 * loop.
 */
namespace LogLevelSetup
{
	using DraroTix;
	using System;
	using System.Diagnostics;
	using System.Windows.Forms;

	static class Program
	{
		[STAThread]
		static void Main()
		{
			ThreadHelper.Instance.Init();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            if (!Utils.IsAdministrator())
            {
                var startInfo = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName);
                // The "runas" verb asks the shell for elevation; the unelevated process then
                // returns at once, whether or not the relaunch started.
                startInfo.Verb = "runas";
                // If the user refuses elevation, Process.Start throws and the program simply exits.
                try
                {
                    Process.Start(startInfo);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                return;
            }

			Form1 mainForm = new Form1() { Visible = true };
			mainForm.CreateControl();
            mainForm.InitializeLogLevels();
			Application.Run(mainForm);
		}

	}
}
