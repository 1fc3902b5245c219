namespace LogLevelSetup
{
    using DraroTix;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The service's log levels: a row per log channel with a CytelioCheckButton per level, the two
    /// log-file numbers, and the buttons of "log set", "log reset" and "log get". Every answer of the
    /// service (its levels, one "name=level" line each) arrives through LoggingLevels and is shown.
    /// </summary>
    public class Form1 : Form
    {
        // The channels, levels and numbers that "log set" of the command line names (less the two whose names carry
        // a product prefix).
        private static readonly string[] Channels = { "file", "ods", "Routing", "VPNProcess", "TapDevice", "CytelioService",
            "WindowsService", "ssl", "ssl_data", "dns_clnt", "dns", "gcfg" };
        private static readonly string[] Levels = { "VER", "DBG", "INF", "WRN", "ERR" };
        private const string MaxLogFilesSize = "maxlogfilessize";
        private const string MaxLogFilesNumber = "maxlogfilesnumber";

        // Created on the UI thread, where its Windows Forms timer runs.
        private readonly ServiceCommunication mServiceCommunication = new ServiceCommunication();
        private readonly Dictionary<string, CytelioCheckButton[]> mRows = new Dictionary<string, CytelioCheckButton[]>();
        private TextBox textMaxLogFilesSize;
        private TextBox textMaxLogFilesNumber;
        private Label labelState;

        public Form1()
        {
            this.InitializeComponent();
            // The answer comes on the pipe's read thread; it is shown on the UI thread.
            this.mServiceCommunication.LoggingLevels += (sender, e) =>
            {
                string data = this.mServiceCommunication.LoggingLevelsResponse;
                this.BeginInvoke((MethodInvoker)(() => this.ShowLevels(data)));
            };
        }

        /// <summary>
        /// Says hello and asks the service for its levels ("log get"). A service that does not answer
        /// leaves the rows empty and its state in labelState.
        /// </summary>
        public void InitializeLogLevels()
        {
            if (this.mServiceCommunication.SendHello() == Proto.SdpClientEnums.AppState.ServiceNotResponding)
            {
                this.labelState.Text = Proto.SdpClientEnums.AppState.ServiceNotResponding.ToString();
                return;
            }
            this.mServiceCommunication.SendVPNSetLogginglevelCommand(null, false);
        }

        private void InitializeComponent()
        {
            int y = 12;
            foreach (string channel in Channels)
            {
                this.Controls.Add(new Label { Text = channel, Location = new Point(12, y + 6), Size = new Size(126, 20) });
                var row = new CytelioCheckButton[Levels.Length];
                for (int i = 0; i < Levels.Length; i++)
                {
                    // The cell around the button shows the chosen level: CytelioCheckButton colours its
                    // LinkedPanel while Selected.
                    var cell = new Panel { Location = new Point(140 + i * 54, y), Size = new Size(50, 28) };
                    row[i] = new CytelioCheckButton { Name = channel + "_" + Levels[i], Text = Levels[i], Tag = channel, ImageName = "check", Dock = DockStyle.Fill, LinkedPanel = cell };
                    row[i].Click += new EventHandler(this.Level_Click);
                    cell.Controls.Add(row[i]);
                    this.Controls.Add(cell);
                }
                this.mRows.Add(channel, row);
                y += 30;
            }
            this.textMaxLogFilesSize = this.AddNumber(MaxLogFilesSize, y + 8);
            this.textMaxLogFilesNumber = this.AddNumber(MaxLogFilesNumber, y + 36);
            this.AddButton(new NormalBgButton(), "set", 12, y + 72, this.btnSet_Click);
            this.AddButton(new NormalBgButtonSecondary(), "reset", 142, y + 72, this.btnReset_Click);
            this.AddButton(new GreenBgButtonSecondary(), "get", 272, y + 72, this.btnGet_Click);
            this.labelState = new Label { Name = "labelState", Location = new Point(12, y + 118), AutoSize = true };
            this.Controls.Add(this.labelState);
            this.ClientSize = new Size(424, y + 144);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "LogLevelSetup";
        }

        private TextBox AddNumber(string name, int y)
        {
            this.Controls.Add(new Label { Text = name, Location = new Point(12, y + 3), AutoSize = true });
            var text = new TextBox { Name = name, Location = new Point(140, y), Width = 80 };
            this.Controls.Add(text);
            return text;
        }

        private void AddButton(Button button, string name, int x, int y, EventHandler click)
        {
            button.Name = button.Text = name;
            button.Bounds = new Rectangle(x, y, 120, 36);
            button.Click += click;
            this.Controls.Add(button);
        }

        // CytelioCheckButton has no group: a click chooses its level and clears the row's others.
        private void Level_Click(object sender, EventArgs e)
        {
            foreach (CytelioCheckButton button in this.mRows[(string)((Control)sender).Tag])
            {
                button.Selected = button.Checked = button == sender;
            }
        }

        private void ShowLevels(string data)
        {
            var levels = new Dictionary<string, string>();
            foreach (string line in data.Split('\n'))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length == 2) levels[pair[0]] = pair[1];
            }
            foreach (var row in this.mRows)
            {
                levels.TryGetValue(row.Key, out string level);
                foreach (CytelioCheckButton button in row.Value)
                {
                    button.Selected = button.Checked = button.Text == level;
                }
            }
            levels.TryGetValue(MaxLogFilesSize, out string size);
            levels.TryGetValue(MaxLogFilesNumber, out string number);
            this.textMaxLogFilesSize.Text = size;
            this.textMaxLogFilesNumber.Text = number;
        }

        // "log set": the checked level of each channel and the two numbers, keys without the command line's "/".
        private void btnSet_Click(object sender, EventArgs e)
        {
            var levels = new Dictionary<string, string>();
            foreach (var row in this.mRows)
            {
                foreach (CytelioCheckButton button in row.Value)
                {
                    if (button.Checked) levels[row.Key] = button.Text;
                }
            }
            if (this.textMaxLogFilesSize.Text != "") levels[MaxLogFilesSize] = this.textMaxLogFilesSize.Text;
            if (this.textMaxLogFilesNumber.Text != "") levels[MaxLogFilesNumber] = this.textMaxLogFilesNumber.Text;
            this.mServiceCommunication.SendVPNSetLogginglevelCommand(levels, false);
        }

        // "log reset": the service's default levels.
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.mServiceCommunication.SendVPNSetLogginglevelCommand(null, true);
        }

        // "log get": the service's levels, replacing what is chosen here and not set.
        private void btnGet_Click(object sender, EventArgs e)
        {
            this.mServiceCommunication.SendVPNSetLogginglevelCommand(null, false);
        }
    }
}
