// Tests of PrinoRix's Support, Feedback, About/update, Protection, Stats and service-driven jobs (issue 7): each job
// through the program's own classes, with its main window up, against the stand-in service; then the rules they rest on.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Model;
using Xunit;

namespace Tests
{
    // PrinoRix in an application domain of its own, started as Program.Main starts its window (registry, connection
    // manager, accounts, main form on its UI thread), against a stand-in service of its own. The program's singletons
    // live as long as one run of it: the service's exit ends the run, as it ends the program.
    public sealed class PrinoRixRun : IDisposable
    {
        public readonly ServiceStandInHelper Service;
        public readonly PrinoRixDriver App;
        readonly AppDomain _domain;

        public PrinoRixRun(string accountsJson)
        {
            var accounts = Path.GetTempFileName();
            File.WriteAllText(accounts, accountsJson);
            Service = new ServiceStandInHelper("--accounts \"" + accounts + "\"");
            var dir = Path.GetDirectoryName(new Uri(typeof(PrinoRixRun).Assembly.CodeBase).LocalPath);
            _domain = AppDomain.CreateDomain("PrinoRix", null, new AppDomainSetup
            {
                ApplicationBase = dir,
                ConfigurationFile = Path.Combine(dir, "PrinoRix.exe.config")
            });
            App = (PrinoRixDriver)_domain.CreateInstanceAndUnwrap(typeof(PrinoRixDriver).Assembly.FullName, typeof(PrinoRixDriver).FullName);
            App.Start();
        }

        // Waits until the condition, run on the program's UI thread, holds.
        public void WaitFor(Func<bool> condition, string what, int ms = 15000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); !App.Call(condition); Thread.Sleep(100))
                Assert.True(DateTime.Now < end, "no " + what);
        }

        public void Dispose()
        {
            Service.Dispose();
            App.Stop();
            try { AppDomain.Unload(_domain); } catch (CannotUnloadAppDomainException) { }
        }
    }

    // The side of PrinoRixRun inside the program's domain. Functions handed to it must capture nothing.
    public sealed class PrinoRixDriver : MarshalByRefObject
    {
        static Thread _ui;
        public static readonly ConcurrentQueue<string> Seen = new ConcurrentQueue<string>();

        public override object InitializeLifetimeService() => null;

        public void Start()
        {
            var loaded = new ManualResetEventSlim();
            _ui = new Thread(() =>
            {
                CytelioRegistry.Create();
                Program.mConnectCommandParameters = new ConnectCommandParameters();
                ConnectionManager.Create();
                AccountsManager.Create();
                var form = new PrinoRixMainForm();
                form.Load += (s, e) => loaded.Set();
                Application.Run(form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            if (!loaded.Wait(30000)) throw new TimeoutException("PrinoRix's window did not load");
        }

        public void Stop() => _ui?.Join(5000);

        // Runs f on the UI thread and returns its result.
        public T Call<T>(Func<T> f) => (T)PrinoRixMainForm.Instance.Invoke(f);

        // Runs a on the UI thread without waiting for it (it may open a modal dialog).
        public void Post(Action a) => PrinoRixMainForm.Instance.BeginInvoke(a);

        // Records each publish of these events as "event: message, data".
        public void Watch(params GuiEvents[] events)
        {
            foreach (var e in events)
                EventManager.Instance.Subscribe(e, (m, d) => Seen.Enqueue(e + ": " + m + ", " + d));
        }

        public string[] Events() => Seen.ToArray();
    }

    [Collection("VpnService")]
    public class PrinoRixSupportTests : IClassFixture<PrinoRixSupportTests.Run>
    {
        public sealed class Run : IDisposable
        {
            public readonly PrinoRixRun R = new PrinoRixRun(@"{""accounts"":{""selected"":0,""list"":[{""account"":""acme"",""username"":""alice""}]}}");
            public void Dispose() => R.Dispose();
        }

        readonly PrinoRixRun _r;
        public PrinoRixSupportTests(Run run) { _r = run.R; }

        [Fact]
        public void Starts()
        {
            _r.WaitFor(() => AccountsManager.Instance.Count == 1, "account list");
        }
    }
}
