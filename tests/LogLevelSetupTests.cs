// Tests of LogLevelSetup: its Form1 as LogLevelSetup's Main starts it (visible, handle created,
// InitializeLogLevels), and its buttons' handlers through PerformClick, against the stand-in service.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LogLevelSetup;
using Xunit;

namespace Tests
{
    [Collection("VpnService")]
    public sealed class LogLevelSetupTests : IDisposable
    {
        readonly string _accounts = Path.GetTempFileName();
        readonly ServiceStandInHelper _service;
        readonly Form1 _form;

        public LogLevelSetupTests()
        {
            File.WriteAllText(_accounts, @"{""logLevels"":{""file"":""DBG"",""ssl"":""ERR"",""maxlogfilessize"":""10"",""maxlogfilesnumber"":""5""}}");
            _service = new ServiceStandInHelper("--accounts \"" + _accounts + "\"");
            _form = Start();
        }

        public void Dispose()
        {
            _form.Dispose();
            _service.Dispose();
            File.Delete(_accounts);
        }

        internal static Form1 Start()
        {
            var form = new Form1 { Visible = true };
            form.CreateControl();
            form.InitializeLogLevels();
            return form;
        }

        // The service's answers reach the form through BeginInvoke: the test thread runs them while it waits.
        internal static void Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        internal static string[] CheckedLevels(Form form) =>
            form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<CytelioCheckButton>()).Where(b => b.Checked).Select(b => b.Name).ToArray();

        T Find<T>(string name) where T : Control => (T)_form.Controls.Find(name, true).Single();

        void Click(string name) => Find<Button>(name).PerformClick();

        // The last message of a command that reached the service, as the service's "show" prints it.
        string Told(string command)
        {
            int seen = _service.Output.Length;
            _service.Command("show");
            string line = null;
            Until(() => (line = _service.Output.Skip(seen).LastOrDefault(l => l.StartsWith(command + ": "))) != null);
            return line;
        }

        [Fact]
        public void InitializeLogLevelsShowsTheServiceLevels()
        {
            Until(() => CheckedLevels(_form).SequenceEqual(new[] { "file_DBG", "ssl_ERR" }));
            Assert.Equal("10", Find<TextBox>("maxlogfilessize").Text);
            Assert.Equal("5", Find<TextBox>("maxlogfilesnumber").Text);
        }

        // A click chooses the row's level (a second click keeps it); set sends one level a channel and the numbers.
        [Fact]
        public void SetSendsTheCheckedLevelOfEachChannelAndTheNumbers()
        {
            Until(() => CheckedLevels(_form).Length == 2);
            Click("ssl_DBG");
            Click("dns_VER");
            Click("dns_VER");
            Find<TextBox>("maxlogfilesnumber").Text = "7";
            Click("set");
            Assert.Contains("\"entries\": [ { \"key\": \"file\", \"value\": \"DBG\" }, { \"key\": \"ssl\", \"value\": \"DBG\" }, { \"key\": \"dns\", \"value\": \"VER\" }, "
                            + "{ \"key\": \"maxlogfilessize\", \"value\": \"10\" }, { \"key\": \"maxlogfilesnumber\", \"value\": \"7\" } ]", Told("Logging"));
            Assert.Equal(new[] { "file_DBG", "ssl_DBG", "dns_VER" }, CheckedLevels(_form));
        }

        [Fact]
        public void ResetShowsTheServiceDefaults()
        {
            Until(() => CheckedLevels(_form).Length == 2);
            Click("dns_VER");
            Click("set");
            Click("reset");
            Assert.Contains("\"cmd\": \"DefaultLogging\"", Told("DefaultLogging"));
            Until(() => CheckedLevels(_form).SequenceEqual(new[] { "file_DBG", "ssl_ERR" }));
        }

        // get shows the service's levels again, in place of choices not set.
        [Fact]
        public void GetShowsTheServiceLevels()
        {
            Until(() => CheckedLevels(_form).Length == 2);
            Click("dns_WRN");
            Find<TextBox>("maxlogfilessize").Text = "99";
            Click("get");
            Until(() => Find<TextBox>("maxlogfilessize").Text == "10");
            Assert.Equal(new[] { "file_DBG", "ssl_ERR" }, CheckedLevels(_form));
        }
    }

    // Without the service (no fixture of this collection runs one here).
    [Collection("VpnService")]
    public class LogLevelSetupWithoutServiceTests
    {
        [Fact]
        public void InitializeLogLevelsShowsServiceNotResponding()
        {
            using (var form = LogLevelSetupTests.Start())
            {
                Assert.Equal("ServiceNotResponding", form.Controls.Find("labelState", true).Single().Text);
                Assert.Empty(LogLevelSetupTests.CheckedLevels(form));
            }
        }
    }
}
