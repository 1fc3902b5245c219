using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DraroTix
{
    /// <summary>
    /// Zips the program's log files, that is the files of its file trace listeners (with the
    /// rolled files of a CytelioRollingTextWriterTraceListener), together with the account info,
    /// the service's diagnostics report and, on request, the Windows event logs and the dump
    /// files found beside the logs.
    /// </summary>
    public class ZipLogFiles
    {
        private static TraceSwitch _traceSwitch = new TraceSwitch("ZipLogFiles", "ZipLogFiles:");

        /// <summary>
        /// Raised once for every file put into the zip.
        /// </summary>
        public event EventHandler ChangeProgress;

        public bool HasDmpFiles()
        {
            return DmpFiles().Any();
        }

        /// <summary>
        /// Builds the zip in selectedPath from a copy of the files in %TEMP%\tempDirName and returns
        /// its path. With remove set, the collected log and dump files are deleted afterwards.
        /// </summary>
        protected string CollectAndZipLogs(IServiceCommunication sc, UserAccountInfo info, string selectedPath, bool remove, bool collectEventLog, bool collectDmpFiles, string tempDirName)
        {
            string tempDir = Path.Combine(Path.GetTempPath(), tempDirName);
            if (Directory.Exists(tempDir))
                Directory.Delete(tempDir, true);
            Directory.CreateDirectory(tempDir);

            Log.Flush();
            List<string> files = LogFiles().ToList();
            if (collectDmpFiles)
                files.AddRange(DmpFiles());
            foreach (string file in files)
            {
                // The current log is still open for writing, so it is read with write sharing.
                using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var target = File.Create(Path.Combine(tempDir, Path.GetFileName(file))))
                {
                    source.CopyTo(target);
                }
                ChangeProgress?.Invoke(this, EventArgs.Empty);
            }

            File.WriteAllText(Path.Combine(tempDir, "UserAccountInfo.json"), JsonConvert.SerializeObject(info));
            WriteDiagnosticsReport(sc, Path.Combine(tempDir, "diagnostics-report.log"));
            if (collectEventLog)
            {
                foreach (string logName in new[] { "Application", "System" })
                {
                    try
                    {
                        ExportEventLog(logName, Path.Combine(tempDir, logName + ".evtx"));
                        ChangeProgress?.Invoke(this, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLineEx(_traceSwitch, TraceLevel.Warning, $"CollectAndZipLogs: event log {logName} not exported: {ex.Message}");
                    }
                }
            }

            Directory.CreateDirectory(selectedPath);
            string zipFile = Path.Combine(selectedPath, $"{tempDirName}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.zip");
            ZipFile.CreateFromDirectory(tempDir, zipFile);
            Directory.Delete(tempDir, true);

            if (remove)
            {
                foreach (string file in files)
                {
                    try { File.Delete(file); } catch { }
                }
            }
            Log.WriteLineEx(_traceSwitch, TraceLevel.Info, $"CollectAndZipLogs: {files.Count} files zipped to {zipFile}");
            return zipFile;
        }

        /// <summary>
        /// Asks the service for a diagnostics run and writes its report; waits at most 30 seconds.
        /// </summary>
        private static void WriteDiagnosticsReport(IServiceCommunication sc, string path)
        {
            try
            {
                Task<string> report = sc?.SendRunDiagnosticsForLogs();
                if (report != null && report.Wait(TimeSpan.FromSeconds(30)))
                    File.WriteAllText(path, report.Result);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitch, TraceLevel.Warning, $"CollectAndZipLogs: no diagnostics report: {ex.Message}");
            }
        }

        // A method of its own: where the host has no event log reader (Mono), its type fails to load here, in the
        // caller's try, and not when the whole collection is compiled.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ExportEventLog(string logName, string path)
        {
            new EventLogSession().ExportLog(logName, PathType.LogName, "*", path);
        }

        private static IEnumerable<string> LogFiles()
        {
            var files = new List<string>();
            foreach (TraceListener listener in Trace.Listeners)
            {
                if (((listener as TextWriterTraceListener)?.Writer as StreamWriter)?.BaseStream is FileStream stream)
                {
                    string pattern = listener is CytelioRollingTextWriterTraceListener rolling ? rolling.FileNamePattern : Path.GetFileName(stream.Name);
                    files.AddRange(Directory.GetFiles(Path.GetDirectoryName(stream.Name), pattern));
                }
            }
            return files.Distinct();
        }

        private static IEnumerable<string> DmpFiles()
        {
            return LogFiles().Select(Path.GetDirectoryName).Distinct().SelectMany(folder => Directory.GetFiles(folder, "*.dmp"));
        }
    }
}
