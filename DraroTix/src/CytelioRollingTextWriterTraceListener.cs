using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace DraroTix
{
  /// <summary>
  /// Writes trace output to files named from FileNamePattern, starts a new file once the current
  /// one reaches maximumFileSize, and keeps only the newest maxSizeRollBackups matching files.
  /// </summary>
  public class CytelioRollingTextWriterTraceListener : TextWriterTraceListener
  {
    protected int _maxSizeRollBackups = 5;
    protected long _maximumFileSize = 1000 * 1000;  // 1 MB.
    protected long _sizeCheckPeriod = 10 * 1000;  // 10 seconds

    protected string _FullPathPattern;
    protected string _CurrentFileName;
    protected string _FileNamePattern = "PrinoRix.Trace.*.log";
    protected string _DateTimeFormat = "yyyy-MM-dd_HHmmss";
        protected Object _SyncObj = new Object();//used with `lock{}` in write*() methods

    public CytelioRollingTextWriterTraceListener() : this(Path.GetTempPath()) { }
    public CytelioRollingTextWriterTraceListener(string destinationPath)
    {
      if (Directory.Exists(destinationPath))
        _FullPathPattern = Path.Combine(destinationPath, FileNamePattern);
      else
        _FullPathPattern = Path.Combine(Path.GetTempPath(), FileNamePattern);

      // Backdates the last check so the first size check comes sooner. With the 10000 ms default
      // it falls due 5 s after construction. With a period of 5000 ms or less it waits the full
      // period.
      lastUpdate = DateTime.Now - TimeSpan.FromMilliseconds(sizeCheckPeriod > 5000 ? (sizeCheckPeriod - 5000) : 0);

      // Check if already have log file, the find the last one by sort, else create new
      if ((_CurrentFileName = GetLastLog(_FullPathPattern)) == null)
        _CurrentFileName = GetFileName(_FullPathPattern, DateTimeFormat);

      // Adopt settings from AppSettings configuration (if exist)
      try
      {
        // Configured values can only raise the limits. A missing key reads as "0", and any value
        // not above the current one is ignored. A value that fails to parse abandons the rest, so
        // a bad MaxLogFilesSize also skips MaxLogFilesNumber.
        var settings = ConfigurationManager.AppSettings;
        string v = settings["MaxLogFilesSize"] ?? "0";
        if (this.maximumFileSize < Int64.Parse(v))
        {
          this.maximumFileSize = Int64.Parse(v);
        }

        v = settings["MaxLogFilesNumber"] ?? "0";
        if (this.maxSizeRollBackups < Int32.Parse(v))
        {
          this.maxSizeRollBackups = Int32.Parse(v);
        }
      }
      catch { } // ignore if have any trouble with configuration parameters

      // Configure destination Writer
      try
      {
        // Appends to the newest existing log even if it is already over the limit; the first size
        // check rolls it.
        this.Writer = new StreamWriter(_CurrentFileName, true);
        this.CleanOldLog();
      }
      catch { }
    }

    public int maxSizeRollBackups
    {
      get { return _maxSizeRollBackups; }
      set { _maxSizeRollBackups = value; }
    }

    public long maximumFileSize
    {
      get { return _maximumFileSize; }
      set { _maximumFileSize = value; }
    }

    public long sizeCheckPeriod
    {
      get { return _sizeCheckPeriod; }
      set { _sizeCheckPeriod = value; }
    }

    protected DateTime lastUpdate
    {
      set; get;
    }

    public string FileNamePattern
    {
      get { return _FileNamePattern; }
      set { _FileNamePattern = value; }
    }

    public string DateTimeFormat
    {
      get { return _DateTimeFormat; }
      set { _DateTimeFormat = value; }
    }

    /// <summary>
    /// Returns the greatest matching name in string order, or null when nothing matches or the
    /// folder cannot be read. Names hold the version before the timestamp, so the version text
    /// sorts first.
    /// </summary>
    protected static string GetLastLog(string fileNamePattern)
    {
      string folderName = Path.GetDirectoryName(fileNamePattern);

      try
      {
        return Directory.EnumerateFiles(folderName == "" ? "." : folderName, Path.GetFileName(fileNamePattern))
                          .OrderByDescending((file) => file)
                          .FirstOrDefault();
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Replaces every '*' with "&lt;installed version&gt;_&lt;local time in DateTimeFormat&gt;". A
    /// pattern without '*' throws.
    /// </summary>
    protected static string GetFileName(string fileNamePattern, string DateTimeFormat)
    {
      if (!fileNamePattern.Contains("*"))
        throw new Exception("CytelioRollowerTextWriterTraceListener: Wrong fileNamePattern format");

      return fileNamePattern.Replace("*", String.Format("{0}_{1:" + DateTimeFormat + "}", Model.InstalledVersion.ToString(), DateTime.Now));
    }

    /// <summary>
    /// Keeps the first maxSizeRollBackups names in descending order and deletes the rest. A file
    /// that cannot be deleted is left in place.
    /// </summary>
    protected void CleanOldLog()
    {
      if (_CurrentFileName == null)
        return;

      foreach (string fileName in Directory.EnumerateFiles(Path.GetDirectoryName(_CurrentFileName), FileNamePattern)
                                              .OrderByDescending((file) => file)
                                              .Skip(_maxSizeRollBackups))
      {
        try { File.Delete(fileName); }
        catch { }
      }
    }

    protected void CheckLogFileSize()
    {
      if (((DateTime.Now - lastUpdate).TotalMilliseconds > sizeCheckPeriod))
      {
        if (this.Writer == null)
        {
          // looks like first time, or something crush and then returned.
          if ((_CurrentFileName = GetLastLog(_FullPathPattern)) != null)
          {
            if (new FileInfo(_CurrentFileName).Length >= this.maximumFileSize)
              _CurrentFileName = GetFileName(_FullPathPattern, DateTimeFormat); // look like file become big
          }
          else
            _CurrentFileName = GetFileName(_FullPathPattern, DateTimeFormat);

          try // reconstruct writer
          {
            // Configure destination Writer
            this.Writer = new StreamWriter(_CurrentFileName, true);
            this.CleanOldLog();
            // WriteLine re-enters the lock on this thread and runs the size check again. It sees
            // the file still below maximumFileSize (a new file is empty), so it does not roll
            // again while maximumFileSize is positive.
            this.WriteLine($"{DateTime.UtcNow:HH:mm:ss.fff} [{Thread.CurrentThread.ManagedThreadId:000}] Today {DateTime.UtcNow:yyyy-MM-dd} ({DateTime.Now.ToShortTimeString()} local)");
          }
          catch { }
        }
        else
        {
          try { this.Flush(); } catch { } //otherwise BaseStream.Length is not actual (ex. do not include data from TextWriter buffers)

          if (new FileInfo((((Writer as StreamWriter).BaseStream as FileStream).Name)).Length >= this.maximumFileSize)
          {
            // Cleared before reopening so that, if the new file cannot be opened, the next check
            // takes the reopen path above.
            this.Writer.Dispose();
            this.Writer = null;

            // Need to Roll log file
            try
            {
              // Configure destination Writer
              this.Writer = new StreamWriter(_CurrentFileName = GetFileName(_FullPathPattern, DateTimeFormat));
              this.CleanOldLog();
              this.WriteLine($"{DateTime.UtcNow:HH:mm:ss.fff} [{Thread.CurrentThread.ManagedThreadId:000}] Today {DateTime.UtcNow:yyyy-MM-dd} ({DateTime.Now.ToShortTimeString()} local)");
            }
            catch { }
          }
        }

        // Reset even when reopening failed, so a retry waits a full period.
        lastUpdate = DateTime.Now;
      }
    }

    /// <summary>
    /// Exceptions never reach the caller, and messages are dropped while no file is open.
    /// </summary>
    public override void Write(string message)
    {
            lock (_SyncObj) {
                try { CheckLogFileSize(); } catch { }
                try { if (this.Writer != null) { base.Write(message); } } catch { }
            }
    }

    public override void WriteLine(string message)
    {
            lock (_SyncObj) {
                try { CheckLogFileSize(); } catch { }
                try { if (this.Writer != null) { base.WriteLine(message); } } catch { }
            }
    }

    public override void Close()
    {
      try
      {
        // By default Log (Trace) object writes messages in all registered listeners,
        // we need some background log for our service (CytelioCliSvc) and through the
        // other listener provide protocol log for user interface (CytelioCli).
        // But there is case when both CytelioCli and CytelioCliSvc assemblies are loaded,
        // we want to write protocol data in the log file during service lifetime,
        // and only when user activate our interface (run CytelioCli) we want to change
        // log destination to user's One.  So we should remove listener from Listener
        // list when log file rolled.
        Trace.Listeners.Remove(this);

        base.Close();
      }
      catch
      { }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        // We are the only one thread, so should not use lock (lock(this))
        base.Dispose(disposing);
      }
      catch { }
    }
  }
}
