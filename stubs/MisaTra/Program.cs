// Stand-in for MisaTra.exe, the upgrade helper that PrinoRix's UpdateManager copies to %TEMP% and starts with
// "<PrinoRix exe>" ["<target version>"] when the service's download starts. It reads MisaTraPipe with PrinoRix's
// MisaTraCommunication (loaded from the exe it is given, as the copy in %TEMP% has no PrinoRix.exe beside it), one
// message a connection, and logs each one (standard output and %TEMP%\MisaTra.log); it ends on anything but
// download progress: "Progress" (the installer runs), "Success" or a failure text.
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;

namespace MisaTra
{
    static class Program
    {
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => new AssemblyName(e.Name).Name == "PrinoRix" ? Assembly.LoadFrom(args[0]) : null;
            Log("started: " + string.Join(" ", args));
            Receive();
        }

        // Uses PrinoRix's types, so it is compiled once Main has set the resolver that finds PrinoRix.exe.
        static void Receive()
        {
            string message;
            do
            {
                using (var pipe = new NamedPipeServerStream(MisaTraCommunication.PIPE_NAME, PipeDirection.In))
                {
                    pipe.WaitForConnection();
                    message = new MisaTraCommunication.StreamString(pipe).ReadString();
                }
                Log(message);
            }
            while (message.StartsWith(MisaTraCommunication.DOWNLOAD_PROGRESS_PREFIX));
        }

        static void Log(string line)
        {
            Console.WriteLine("MisaTra: " + line);
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "MisaTra.log"), line + Environment.NewLine);
        }
    }
}
