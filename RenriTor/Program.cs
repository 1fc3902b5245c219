/*
 * Runs one command-line call, logging to a trace file in the temp folder, creating the registry
 * and accounts managers, passing the arguments to the connection manager, and using its result as
 * the process exit code before disposing it and closing the trace.
 */
using BraraLin.Model;
using DraroTix.Model;
using System;
using System.Diagnostics;
using System.IO;

namespace RenriTor
{
  class Program
  {
    static void Main(string[] args)
    {
      TextWriterTraceListener writer = new TextWriterTraceListener(Path.Combine(Path.GetTempPath(), "PrinoRix.CliAT.log"));
      Trace.Listeners.Add(writer);
      // Each trace line reaches the file at once, so the log keeps what was written before any
      // crash.
      Trace.AutoFlush = true;
      Trace.WriteLine("===================================================================================================");
      Trace.WriteLine("RenriTor Main");
      CytelioRegistry.Create();
      AccountsManager.Create();          
      Environment.ExitCode = ConnectionManager.Instance.ExecuteCommand(args, true);
      Trace.WriteLine($"ExitCode {Environment.ExitCode} -----------------------------------------------------");
      ConnectionManager.Instance.Dispose();
      Trace.Flush();
      Trace.Close();
    }
  }
}
