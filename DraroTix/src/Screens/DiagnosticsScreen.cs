/*
 * Runs the background service's diagnostics from a WinForms screen and presents the outcome. A Run
 * click clears the previous outcome, marks a run as waiting, starts a half-second timer and sends
 * the command. The timer animates the status text and ends the wait after the timeout. The result
 * event may arrive on another thread, so it is marshalled to the UI thread and accepted only while
 * the wait flag is set. The check list is read from a results file or inline JSON into the grid,
 * and the full report and posture dump files are read again when the report is shown or saved.
 * _lastResult, _runStartedUtc and the two volatile flags carry the run state between these paths.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraroTix.Screens
{
    /// <summary>
    /// Screen that asks the background service to run diagnostics, lists each check's result and
    /// shows either one check's details or the full report. Only one run is in flight at a time,
    /// because the Run button stays disabled until a result, a send failure or the timeout resets
    /// it.
    /// </summary>
    public class DiagnosticsScreen : Screen
    {
        /// <summary>
        /// The tick handler compares elapsed wall-clock time against this value, not a tick count,
        /// so changing the timer interval does not change the timeout.
        /// </summary>
        const int RunTimeoutSeconds = 60;

        /// <summary>
        /// Holds the last accepted result. It is set only when a waiting run receives its result
        /// and cleared when Run is clicked, so a failed or timed-out run leaves it null. The report
        /// view, the saved text and the status line all read from it.
        /// </summary>
        S2cDiagnosticsResult _lastResult;
        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread alongside the click and result
        /// handlers. Dispose sets it to null, which is why the reset path uses a null-conditional
        /// call.
        /// </summary>
        Timer _processingTimer;
        /// <summary>
        /// Number of dots after "Running", kept in 0 to 3 by the tick handler.
        /// </summary>
        int _dotCount = 0;
        /// <summary>
        /// True only between a Run click and the next reset. The result handler drops any result
        /// that arrives while it is false.
        /// </summary>
        volatile bool _acceptDiagnosticsResult = false;
        /// <summary>
        /// Set only by the timeout path and cleared by every reset. It lets a result that arrives
        /// after the timeout re-enable Run without being shown.
        /// </summary>
        volatile bool _diagnosticsTimedOut = false;

        private IContainer components;
        private Label labelTitle;
        private Label labelSubtitle;
        private GradientPanel gradientPanel1;
        private MinimizeButton minimizeButton1;
        private CTA_MainButton btnRun;
        private CTA_SecondaryButton btnSaveReport;
        private Label labelStatus;
        private LinkLabel linkSavedReport;
        private DataGridView dataGridViewResults;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colSummary;
        private Panel panelCheckDetails;
        private Label labelCheckDetailsTitle;
        private Label labelCheckDetailsMeta;
        private TextBox textBoxCheckDetails;
        private Button btnCopyCheckDetails;
        /// <summary>
        /// The text the Copy button puts on the clipboard. It carries a title and status header
        /// that the details box does not show, and it is empty whenever Copy is disabled.
        /// </summary>
        private string _selectedCheckDetails = string.Empty;
        /// <summary>
        /// Path of the most recent save, empty until Save succeeds and cleared again on each Run
        /// and each new result.
        /// </summary>
        private string _savedReportPath = string.Empty;
        /// <summary>
        /// UTC start of the current run. DateTime.MinValue means no run is waiting, and the timeout
        /// check is skipped in that case.
        /// </summary>
        private DateTime _runStartedUtc = DateTime.MinValue;
        /// <summary>
        /// Local time the last result was accepted. MinValue means no result yet, which leaves the
        /// status line empty.
        /// </summary>
        private DateTime _lastRunCompletedLocal = DateTime.MinValue;

        public DiagnosticsScreen()
        {
            InitializeComponent();
            // This overrides the designer font, which InitializeComponent sets, so it has to run
            // afterwards.
            labelTitle.Font = new Font("Segoe UI", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            // Runs after InitializeComponent because it replaces the designer's fonts, colours and
            // placeholder texts.
            StyleDiagnosticsScreen();
            // The 500 ms interval sets both the dot animation speed and how soon after 60 seconds
            // the timeout is noticed.
            _processingTimer = new Timer();
            _processingTimer.Interval = 500;
            _processingTimer.Tick += ProcessingTimer_Tick;
            // The service is a singleton that outlives this screen, so Dispose must remove this
            // handler. Otherwise the screen stays reachable and keeps receiving results.
            ConnectionManager.Instance.ServiceCommunication.DiagnosticsResultReceived
                += OnDiagnosticsResultReceived;
        }

        /// <summary>
        /// Overrides designer styling with Segoe UI fonts and the shared palette, fixes the grid's
        /// column widths and wires row selection to the details panel. It ends by clearing the
        /// details panel, so the designer's "Select a check" texts never show.
        /// </summary>
        void StyleDiagnosticsScreen()
        {
            BackColor = Color.White;
            labelTitle.ForeColor = CytelioColors.DarkBlue1;

            labelSubtitle.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            labelSubtitle.ForeColor = CytelioColors.DarkBlue3;
            labelStatus.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnCopyCheckDetails.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            linkSavedReport.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            labelCheckDetailsTitle.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            labelCheckDetailsMeta.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            textBoxCheckDetails.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);

            btnRun.Cursor = Cursors.Hand;
            btnSaveReport.Cursor = Cursors.Hand;
            btnCopyCheckDetails.Cursor = Cursors.Hand;
            // Save stays hidden until a result with a report text or report file path arrives.
            btnSaveReport.Visible = false;

            linkSavedReport.LinkColor = CytelioColors.Green1;
            linkSavedReport.ActiveLinkColor = Color.FromArgb(18, 118, 87);
            linkSavedReport.VisitedLinkColor = CytelioColors.Green1;
            linkSavedReport.Visible = false;
            // Long status texts, such as a long saved path or error text, are cut with an ellipsis
            // instead of wrapping out of the 22 px label.
            labelStatus.AutoEllipsis = true;
            labelStatus.BackColor = Color.FromArgb(248, 250, 252);

            dataGridViewResults.EnableHeadersVisualStyles = false;
            dataGridViewResults.ColumnHeadersVisible = false;
            // Columns do not size themselves, except colTitle, which is set to Fill below and
            // takes whatever width the 108 px status column leaves.
            dataGridViewResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridViewResults.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dataGridViewResults.BackgroundColor = Color.White;
            dataGridViewResults.DefaultCellStyle.BackColor = Color.White;
            dataGridViewResults.DefaultCellStyle.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewResults.DefaultCellStyle.ForeColor = CytelioColors.DarkBlue1;
            dataGridViewResults.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 244, 240);
            dataGridViewResults.DefaultCellStyle.SelectionForeColor = CytelioColors.DarkBlue1;
            dataGridViewResults.DefaultCellStyle.Padding = new Padding(6, 0, 6, 0);
            dataGridViewResults.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            dataGridViewResults.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 244, 240);
            dataGridViewResults.GridColor = Color.FromArgb(230, 230, 230);
            dataGridViewResults.ScrollBars = ScrollBars.Vertical;
            dataGridViewResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Unsubscribing first keeps the handler attached once even if styling runs again.
            dataGridViewResults.SelectionChanged -= DataGridViewResults_SelectionChanged;
            dataGridViewResults.SelectionChanged += DataGridViewResults_SelectionChanged;
            dataGridViewResults.RowTemplate.Height = 40;

            colTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            colStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            colSummary.SortMode = DataGridViewColumnSortMode.NotSortable;

            colStatus.Width = 108;
            colStatus.MinimumWidth = 108;
            // With the grid 310 px wide and the status column fixed at 108 px, the title column
            // fills the remaining width but never drops below 176 px.
            colTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTitle.Width = 176;
            colTitle.MinimumWidth = 176;
            // The summary column stays in the grid so its cells can hold the summary and tooltip,
            // but it is hidden and given the smallest width.
            colSummary.Visible = false;
            colSummary.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colSummary.MinimumWidth = 2;
            colSummary.Width = 2;
            colTitle.DefaultCellStyle.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            colTitle.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            colStatus.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colStatus.DefaultCellStyle.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            colSummary.DefaultCellStyle.ForeColor = CytelioColors.DarkBlue3;
            colSummary.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            panelCheckDetails.BackColor = Color.FromArgb(248, 250, 252);
            labelCheckDetailsTitle.ForeColor = CytelioColors.DarkBlue1;
            labelCheckDetailsMeta.ForeColor = CytelioColors.DarkBlue3;
            textBoxCheckDetails.BackColor = Color.FromArgb(248, 250, 252);
            textBoxCheckDetails.ForeColor = Color.FromArgb(66, 76, 92);
            btnCopyCheckDetails.FlatAppearance.MouseOverBackColor = Color.FromArgb(231, 244, 240);
            // Replaces the designer's panel texts with the "Run diagnostics" placeholders and
            // disables Copy.
            ClearCheckDetails();
        }

        /// <summary>
        /// Hides the minimize button. Nothing else on the screen changes.
        /// </summary>
        public void PrepareForWindowHost()
        {
            minimizeButton1.Visible = false;
        }

        /// <summary>
        /// Writes a verbose trace line naming this screen and method, and only when IsVisible is
        /// true after the parent change.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (IsVisible)
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                    TraceLevel.Verbose, Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Returns to idle: it stops the animation, clears the run start and stops accepting
        /// results.
        /// </summary>
        void ResetRunState(bool enableRun)
        {
            // Called by the send-failure, timeout and result paths. Every call in this screen
            // passes true, so each of them leaves Run clickable.
            _processingTimer?.Stop();
            _runStartedUtc = DateTime.MinValue;
            _acceptDiagnosticsResult = false;
            _diagnosticsTimedOut = false;
            // Run is the only control that blocks a second run, so this line is what lets the user
            // start again.
            btnRun.Enabled = enableRun;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Everything from the previous run is cleared before sending, so a failed or timed-out
            // run never shows old rows or an old saved-report link.
            btnRun.Enabled = false;
            // Clearing the rows can raise SelectionChanged, which resets the details panel before
            // ClearCheckDetails runs again explicitly.
            dataGridViewResults.Rows.Clear();
            ClearCheckDetails();
            btnSaveReport.Visible = false;
            _lastResult = null;
            _savedReportPath = string.Empty;
            linkSavedReport.Visible = false;
            linkSavedReport.Text = string.Empty;
            _dotCount = 0;
            // Set before the accept flag, so the timer never sees an accepting run with no start
            // time.
            _runStartedUtc = DateTime.UtcNow;
            _acceptDiagnosticsResult = true;
            _diagnosticsTimedOut = false;
            // The first tick, 500 ms later, replaces this with the dotted "Running." animation.
            labelStatus.Text = "Running checks...";
            labelStatus.ForeColor = CytelioColors.DarkBlue1;
            labelStatus.BackColor = Color.FromArgb(248, 250, 252);
            // The timer starts before the send, so the timeout also covers a send call that
            // blocks.
            _processingTimer.Start();
            try
            {
                // A false return and an exception are handled the same way: the run is reset, Run
                // is enabled again and the status turns red.
                if (!ConnectionManager.Instance.ServiceCommunication.SendRunDiagnostics())
                {
                    ResetRunState(enableRun: true);
                    labelStatus.Text = "Failed to send diagnostics command";
                    labelStatus.ForeColor = Color.Red;
                    // The literal "fail" is passed to get the pale red background. The red text
                    // colour is set directly.
                    labelStatus.BackColor = GetStatusBackColor("fail");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                    TraceLevel.Error,
                    "DiagnosticsScreen: SendRunDiagnostics threw: " + ex.Message);
                ResetRunState(enableRun: true);
                labelStatus.Text = "Failed to send diagnostics command";
                labelStatus.ForeColor = Color.Red;
                labelStatus.BackColor = GetStatusBackColor("fail");
            }
        }

        /// <summary>
        /// Each tick does either the timeout check or the animation step, never both.
        /// </summary>
        private void ProcessingTimer_Tick(object sender, EventArgs e)
        {
            // The check is skipped when no run is active. With the 500 ms interval, the timeout
            // fires on the first tick past 60 seconds.
            if (_runStartedUtc != DateTime.MinValue &&
                DateTime.UtcNow - _runStartedUtc > TimeSpan.FromSeconds(RunTimeoutSeconds))
            {
                // ResetRunState clears _diagnosticsTimedOut, so the flag has to be set after it.
                // If the order is swapped, a late result would no longer re-enable Run.
                ResetRunState(enableRun: true);
                // The late-result branch of the result handler looks for exactly this combination:
                // not accepting, but timed out.
                _diagnosticsTimedOut = true;
                labelStatus.Text = "Timed out";
                labelStatus.ForeColor = Color.Red;
                labelStatus.BackColor = GetStatusBackColor("fail");
                return;
            }

            // The dot count cycles 0, 1, 2, 3, giving "Running" through "Running...".
            _dotCount = (_dotCount + 1) % 4;
            labelStatus.Text = "Running" + new string('.', _dotCount);
        }

        /// <summary>
        /// This can be raised off the UI thread, so it re-posts itself with BeginInvoke before
        /// touching any control. Without a window handle there is nowhere to post to, so the result
        /// is dropped.
        /// </summary>
        private void OnDiagnosticsResultReceived(S2cDiagnosticsResult result)
        {
            // The service can raise the event while the screen is being torn down, before Dispose
            // has removed the handler.
            if (IsDisposed || Disposing)
                return;

            // True when the service raises the event on a thread other than the one that created
            // the controls.
            if (InvokeRequired)
            {
                // BeginInvoke needs a window handle. Before the handle exists, or after it is
                // destroyed, the result has nowhere to go.
                if (!IsHandleCreated)
                    return;
                try
                {
                    // The posted call re-enters this method on the UI thread, where InvokeRequired
                    // is false, so processing continues below.
                    BeginInvoke((MethodInvoker)(() =>
                    {
                        // The screen may be disposed between posting and running, so this is
                        // checked again on the UI thread.
                        if (!IsDisposed && !Disposing)
                            OnDiagnosticsResultReceived(result);
                    }));
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
                // These catches cover the handle being destroyed between the IsHandleCreated check
                // and the post. In that case the result is simply lost.
                return;
            }

            // Results are only taken while a run started by this screen is waiting. A result that
            // arrives after the 60-second timeout is dropped, but it still clears the timed-out
            // flag and re-enables Run.
            if (!_acceptDiagnosticsResult)
            {
                // Only the timed-out case resets. A stray result with no run pending is ignored
                // without touching Run.
                if (_diagnosticsTimedOut)
                    ResetRunState(enableRun: true);
                return;
            }

            // Reset before processing, so an exception below still leaves Run enabled and the
            // timer stopped.
            ResetRunState(enableRun: true);

            try
            {
                // _lastResult must be set before ApplyLastReportStatus, which reads its
                // OverallStatus for the status colours.
                _lastResult = result;
                _lastRunCompletedLocal = DateTime.Now;
                ApplyLastReportStatus();
                // A new result invalidates any previously saved report, so the link is hidden
                // until Save is clicked again.
                _savedReportPath = string.Empty;
                linkSavedReport.Visible = false;
                linkSavedReport.Text = string.Empty;
                // The button only shows that some report source was named. If the file is gone and
                // the inline text is empty, clicking Save builds empty text and does nothing.
                btnSaveReport.Visible = !string.IsNullOrEmpty(result.ReportText) ||
                    !string.IsNullOrEmpty(result.ReportFilePath);

                // The order matters here. Filling the grid selects the first check and shows its
                // details, and ShowReportDetails then clears that selection so the full report is
                // shown first.
                string resultsJson = ReadResultsJson(result);
                PopulateResultsGrid(resultsJson);
                ShowReportDetails();
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                    TraceLevel.Error, "DiagnosticsScreen: error processing result: " + ex.Message);
                labelStatus.Text = "Error";
                labelStatus.ForeColor = Color.Red;
                labelStatus.BackColor = GetStatusBackColor("fail");
            }
        }

        /// <summary>
        /// The label shows when the last report arrived, coloured by overall status. Before any run
        /// the text stays empty.
        /// </summary>
        private void ApplyLastReportStatus()
        {
            // A null result or a null OverallStatus becomes empty, which GetStatusColor maps to
            // dark blue and GetStatusBackColor to white.
            string overallStatus = _lastResult?.OverallStatus ?? string.Empty;
            labelStatus.Text = _lastRunCompletedLocal == DateTime.MinValue
                ? string.Empty
                : $"Last report: {_lastRunCompletedLocal:d MMM yyyy HH:mm}";
            // For example, an overall status of "degraded" gives amber text on a pale yellow
            // background.
            labelStatus.ForeColor = GetStatusColor(overallStatus);
            labelStatus.BackColor = GetStatusBackColor(overallStatus);
        }

        /// <summary>
        /// Expects a JSON array of check objects with optional "status", "status_label", "title",
        /// "summary", "evidence" and "show_in_ui" fields. Empty or unparsable input leaves the grid
        /// empty with no error shown.
        /// </summary>
        private void PopulateResultsGrid(string resultsJson)
        {
            // The grid is cleared even when the new JSON is empty, so an empty run never shows the
            // previous run's rows.
            dataGridViewResults.Rows.Clear();
            if (string.IsNullOrEmpty(resultsJson)) return;

            JArray array;
            try
            {
                // JArray.Parse also throws when the JSON is valid but not an array. That case ends
                // the same way as malformed text, with an empty grid.
                array = JArray.Parse(resultsJson);
            }
            catch
            {
                return;
            }

            foreach (JToken element in array)
            {
                if (ShouldHideResultFromGrid(element))
                    continue;

                // Missing or null fields become empty strings, so a row always gets three non-null
                // cell values.
                string checkStatus = element.Value<string>("status") ?? string.Empty;
                string statusLabel = element.Value<string>("status_label") ?? string.Empty;
                string title = element.Value<string>("title") ?? string.Empty;
                string summary = element.Value<string>("summary") ?? string.Empty;
                // A service-supplied "status_label" overrides the built-in wording. For example,
                // status "warn" with no label shows "Warn".
                string statusText = !string.IsNullOrEmpty(statusLabel)
                    ? statusLabel
                    : FormatStatusText(checkStatus);

                // The values go in the column order from InitializeComponent (title, status,
                // summary), not the field order. Cells[0] is the title, Cells[1] the status and
                // Cells[2] the summary.
                int rowIndex = dataGridViewResults.Rows.Add(title, statusText, summary);
                DataGridViewRow row = dataGridViewResults.Rows[rowIndex];
                // The raw JSON element is kept on the row. Selection reads it back to build the
                // details panel, so rows without a JObject tag show no details.
                row.Tag = element;
                // Every row is given an explicit white cell background, which overrides the
                // alternating-row style on each cell.
                var rowBackColor = Color.White;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = rowBackColor;
                    cell.Style.SelectionBackColor = Color.FromArgb(231, 244, 240);
                    cell.Style.SelectionForeColor = CytelioColors.DarkBlue1;
                }
                row.Cells[0].Style.ForeColor = CytelioColors.DarkBlue1;
                row.Cells[0].Style.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
                row.Cells[0].Style.WrapMode = DataGridViewTriState.True;
                // The colour comes from the raw status, not the label. A custom label such as
                // "Needs attention" on status "warn" still shows in amber.
                row.Cells[1].Style.ForeColor = GetStatusColor(checkStatus);
                row.Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                row.Cells[1].Style.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
                row.Cells[2].Style.ForeColor = CytelioColors.DarkBlue3;
                row.Cells[2].Style.WrapMode = DataGridViewTriState.False;
                // This minimum stops the automatic row resize below from shrinking one-line rows
                // under the 40 px template height.
                row.MinimumHeight = 40;
                // The tooltip shows the full title when the wrapped text is still clipped.
                row.Cells[0].ToolTipText = title;
                // The summary column is hidden at width 2, but it still holds the summary text and
                // its tooltip.
                row.Cells[2].ToolTipText = summary;
            }

            // Titles wrap, so rows are resized after all are added. The 40 px minimum keeps
            // single-line rows from shrinking.
            dataGridViewResults.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
            // It runs after the resize so the first selected row already has its final height.
            SelectFirstCheckRow();
        }

        /// <summary>
        /// Only an explicit false hides a check. A missing or null "show_in_ui" keeps it visible.
        /// </summary>
        static bool ShouldHideResultFromGrid(JToken element)
        {
            // If show_in_ui is absent or null, the value is null and the check stays visible.
            bool? showInUi = element.Value<bool?>("show_in_ui");
            return showInUi.HasValue && !showInUi.Value;
        }

        /// <summary>
        /// A results file, when present and readable, wins over the inline JSON. A missing or
        /// unreadable file silently falls back to ResultsJson, and to an empty string when that is
        /// null.
        /// </summary>
        static string ReadResultsJson(S2cDiagnosticsResult result)
        {
            // A path that is set but missing or unreadable falls through to the inline JSON, the
            // same way as an empty path.
            if (!string.IsNullOrEmpty(result.ResultsFilePath))
            {
                try
                {
                    if (File.Exists(result.ResultsFilePath))
                        return File.ReadAllText(result.ResultsFilePath);
                }
                catch { }
            }

            return result.ResultsJson ?? string.Empty;
        }

        /// <summary>
        /// Selects the first row backed by a JSON object and shows its details. With no such row,
        /// the panel returns to its placeholder text.
        /// </summary>
        void SelectFirstCheckRow()
        {
            // Clearing first means only the first eligible row ends up selected.
            dataGridViewResults.ClearSelection();
            foreach (DataGridViewRow row in dataGridViewResults.Rows)
            {
                if (row.Tag is JObject element)
                {
                    row.Selected = true;
                    // Setting CurrentCell makes this row the CurrentRow that the selection handler
                    // reads.
                    dataGridViewResults.CurrentCell = row.Cells[0];
                    ShowCheckDetails(element);
                    return;
                }
            }

            ClearCheckDetails();
        }

        void DataGridViewResults_SelectionChanged(object sender, EventArgs e)
        {
            // After ShowReportDetails sets CurrentCell to null, CurrentRow is null and this takes
            // the placeholder branch.
            if (dataGridViewResults.CurrentRow?.Tag is JObject element)
                ShowCheckDetails(element);
            else
                ClearCheckDetails();
        }

        /// <summary>
        /// Fills the panel for one check. The heading comes from the title, the coloured meta line
        /// from the status, and the body from the summary and evidence only.
        /// </summary>
        void ShowCheckDetails(JObject element)
        {
            string checkStatus = element.Value<string>("status") ?? string.Empty;
            string statusLabel = element.Value<string>("status_label") ?? string.Empty;
            string statusText = !string.IsNullOrEmpty(statusLabel)
                ? statusLabel
                : FormatStatusText(checkStatus);
            string title = element.Value<string>("title") ?? string.Empty;

            // An untitled check still gets a heading, and the clipboard header then has only the
            // status line.
            labelCheckDetailsTitle.Text = string.IsNullOrEmpty(title) ? "Check details" : title;
            labelCheckDetailsMeta.Text = statusText;
            labelCheckDetailsMeta.ForeColor = GetStatusColor(checkStatus);

            var details = new StringBuilder();
            // For example, summary "OK" with no evidence gives a body of just "Summary" and "OK".
            AppendDetail(details, "Summary", element.Value<string>("summary"));
            AppendDetail(details, "Evidence", element.Value<string>("evidence"));
            SetDetailsText(title, statusText, details.ToString());
        }

        /// <summary>
        /// Clears the row selection so the panel shows the whole report rather than a single check.
        /// Setting CurrentCell to null can throw InvalidOperationException while the grid is
        /// mid-update, and that exception is ignored.
        /// </summary>
        void ShowReportDetails()
        {
            // The report is read here, before the selection is cleared, and may come from a file
            // on disk each time it is shown.
            string report = _lastResult != null ? ReadFullReport(_lastResult) : string.Empty;
            if (dataGridViewResults.Rows.Count > 0)
            {
                // Clearing the selection can raise SelectionChanged, which resets the panel to
                // placeholders. The panel texts are therefore written after this block.
                dataGridViewResults.ClearSelection();
                try
                {
                    dataGridViewResults.CurrentCell = null;
                }
                catch (InvalidOperationException) { }
            }

            labelCheckDetailsTitle.Text = "Diagnostics report";
            // An empty or whitespace-only report gives "Report is not available.". Otherwise, for
            // example, overall status "blocked" gives "Report status: Issues Found".
            labelCheckDetailsMeta.Text = string.IsNullOrWhiteSpace(report)
                ? "Report is not available."
                : BuildReportStatusText();
            labelCheckDetailsMeta.ForeColor = CytelioColors.DarkBlue3;
            // An empty status means the clipboard header holds only the title line "Diagnostics
            // report".
            SetDetailsText(
                "Diagnostics report",
                "",
                string.IsNullOrWhiteSpace(report) ? "Diagnostics report is not available." : report);
        }

        /// <summary>
        /// The text copied to the clipboard carries a header that the text box does not show. For
        /// example, title "DNS" and status "Pass" copy as "DNS", "Pass", a blank line, then the
        /// body, while the box shows only the body.
        /// </summary>
        void SetDetailsText(string title, string status, string body)
        {
            var details = new StringBuilder();
            // A whitespace-only title adds no header line. A title that is not blank is trimmed
            // before it is added.
            if (!string.IsNullOrWhiteSpace(title))
                details.AppendLine(title.Trim());
            if (!string.IsNullOrEmpty(status))
                details.AppendLine(status);
            // The blank separator line is added only when a header line was written.
            if (details.Length > 0)
                details.AppendLine();

            details.Append(body ?? string.Empty);
            // Trimming removes the final newline and any leading or trailing space in the body, so
            // the copied text starts with its first word.
            _selectedCheckDetails = details.ToString().Trim();
            textBoxCheckDetails.Text = body ?? string.Empty;
            // The caret is placed at the start with nothing selected, so new text is never shown
            // highlighted.
            textBoxCheckDetails.SelectionStart = 0;
            textBoxCheckDetails.SelectionLength = 0;
            // The report view always has a header, so Copy stays enabled there even when it only
            // holds the "not available" text.
            btnCopyCheckDetails.Enabled = !string.IsNullOrEmpty(_selectedCheckDetails);
        }

        void ClearCheckDetails()
        {
            // Emptying the copy text together with disabling Copy keeps the placeholder from ever
            // reaching the clipboard.
            _selectedCheckDetails = string.Empty;
            labelCheckDetailsTitle.Text = "Diagnostics report";
            labelCheckDetailsMeta.Text = "Run diagnostics to generate a report.";
            labelCheckDetailsMeta.ForeColor = CytelioColors.DarkBlue3;
            textBoxCheckDetails.Text = "Diagnostics report will appear here.";
            btnCopyCheckDetails.Enabled = false;
        }

        /// <summary>
        /// Blank values are skipped. Sections after the first are preceded by an empty line, giving
        /// "Summary\n…\n\n\nEvidence\n…".
        /// </summary>
        static void AppendDetail(StringBuilder details, string label, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            if (details.Length > 0)
                details.AppendLine().AppendLine();

            details.AppendLine(label);
            // Only the value is trimmed. The label is written as given.
            details.AppendLine(value.Trim());
        }

        /// <summary>
        /// Used only by the report view, for the meta line under the heading.
        /// </summary>
        string BuildReportStatusText()
        {
            string overallStatus = FormatOverallStatusText(_lastResult?.OverallStatus);
            // A null or empty overall status falls back to the generic "Full report" wording.
            return !string.IsNullOrEmpty(overallStatus)
                ? "Report status: " + overallStatus
                : "Full report from the last run.";
        }

        /// <summary>
        /// Maps the overall service status to display wording: "degraded" shows as "Warnings" and
        /// "blocked" as "Issues Found". Unknown values pass through unchanged.
        /// </summary>
        static string FormatOverallStatusText(string overallStatus)
        {
            // A null status gives null here, reaches the default case and returns an empty string.
            switch (overallStatus?.ToLowerInvariant())
            {
                case "ready":    return "Ready";
                case "degraded": return "Warnings";
                case "blocked":  return "Issues Found";
                // Unknown values keep their original casing. For example, "Unknown" stays
                // "Unknown".
                default:         return overallStatus ?? string.Empty;
            }
        }

        /// <summary>
        /// Known statuses are matched in any case and given a capital first letter. For example,
        /// "PASS" shows as "Pass", while an unknown "Error" is returned unchanged.
        /// </summary>
        static string FormatStatusText(string status)
        {
            if (string.IsNullOrEmpty(status))
                return string.Empty;

            switch (status.ToLowerInvariant())
            {
                case "pass": return "Pass";
                case "fail": return "Fail";
                case "warn": return "Warn";
                case "skipped": return "Skipped";
                default: return status;
            }
        }

        /// <summary>
        /// Matching is case-insensitive, and check statuses and overall statuses share colours.
        /// Callers pass the literal "fail" or "pass" to get the red or green background for their
        /// own messages.
        /// </summary>
        static Color GetStatusBackColor(string status)
        {
            // An empty status, which also covers a missing overall status, gives a plain white
            // background.
            if (string.IsNullOrEmpty(status))
                return Color.White;

            switch (status.ToLowerInvariant())
            {
                case "pass":
                case "ready":
                    return Color.FromArgb(232, 246, 240);
                case "fail":
                case "blocked":
                    return Color.FromArgb(255, 235, 235);
                case "warn":
                // "warning" and "degraded" share the warn colours, although FormatStatusText has
                // no wording for "warning".
                case "warning":
                case "degraded":
                    return Color.FromArgb(255, 247, 226);
                case "skipped":
                    return Color.FromArgb(241, 243, 246);
                default:
                    return Color.White;
            }
        }

        /// <summary>
        /// Text colour counterpart of GetStatusBackColor, using the same case-insensitive keys.
        /// Empty or unknown values keep the default dark blue.
        /// </summary>
        static Color GetStatusColor(string status)
        {
            if (string.IsNullOrEmpty(status)) return CytelioColors.DarkBlue1;
            switch (status.ToLowerInvariant())
            {
                case "pass":
                case "ready":
                    return CytelioColors.Green1;
                case "fail":
                case "blocked":
                    return Color.FromArgb(220, 38, 38);
                case "warn":
                case "warning":
                case "degraded":
                    return Color.FromArgb(212, 140, 13);
                case "skipped":
                    return CytelioColors.LightGrey2;
                default:
                    return CytelioColors.DarkBlue1;
            }
        }

        /// <summary>
        /// Builds the saved text: the full report followed by every posture dump file that still
        /// exists.
        /// </summary>
        string BuildSavedReportText()
        {
            // With no accepted result there is nothing to save, and the empty string makes Save do
            // nothing.
            if (_lastResult == null)
                return string.Empty;

            // The report is read again from its file here, so a saved report reflects the file's
            // contents at save time.
            var report = new StringBuilder(ReadFullReport(_lastResult));
            AppendPostureDumps(report, _lastResult);
            return report.ToString();
        }

        /// <summary>
        /// Same preference as the results: the report file first, then the inline ReportText.
        /// </summary>
        static string ReadFullReport(S2cDiagnosticsResult result)
        {
            // Shared by the report view and the save path. Neither caller tells apart a report
            // that was never given from one whose file has vanished.
            if (!string.IsNullOrEmpty(result.ReportFilePath))
            {
                try
                {
                    if (File.Exists(result.ReportFilePath))
                        return File.ReadAllText(result.ReportFilePath);
                }
                catch { }
            }

            return result.ReportText ?? string.Empty;
        }

        /// <summary>
        /// Each dump is framed by start and end markers and its path. A dump that is missing or
        /// unreadable is skipped without stopping the rest.
        /// </summary>
        static void AppendPostureDumps(StringBuilder report, S2cDiagnosticsResult result)
        {
            // Dumps are appended in the order the service listed them.
            foreach (string postureDumpPath in result.PostureDumpPaths)
            {
                try
                {
                    if (!File.Exists(postureDumpPath))
                        continue;

                    // The separator is added only when something comes before, so a save made of
                    // dumps alone starts with the first marker.
                    if (report.Length > 0)
                        report.AppendLine().AppendLine();

                    report.AppendLine("=== Device Posture Dump ===");
                    report.AppendLine($"Path: {postureDumpPath}");
                    // The dump text is inserted as is, between the path line and the end marker.
                    report.AppendLine(File.ReadAllText(postureDumpPath));
                    report.AppendLine("=== End Device Posture Dump ===");
                }
                catch { }
            }
        }

        private void btnCopyCheckDetails_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects null or empty text with an exception, so an empty
            // selection returns here first.
            if (string.IsNullOrEmpty(_selectedCheckDetails))
                return;

            Clipboard.SetText(_selectedCheckDetails);
            // This replaces the "Last report" line until the next result or run changes the status
            // again.
            labelStatus.Text = "Check details copied";
            labelStatus.ForeColor = CytelioColors.Green1;
            labelStatus.BackColor = GetStatusBackColor("pass");
        }

        /// <summary>
        /// Saves the report to a file in the temp folder rather than to the clipboard.
        /// </summary>
        private void btnSaveReport_Click(object sender, EventArgs e)
        {
            // Includes the posture dumps, which the on-screen report view does not show.
            string report = BuildSavedReportText();
            if (string.IsNullOrEmpty(report))
                return;

            try
            {
                // The folder lives under the current user's temp path and is created on first
                // save. CreateDirectory does nothing if it already exists.
                string diagnosticsFolder = Path.Combine(Path.GetTempPath(), "CytelioDiagnostics");
                Directory.CreateDirectory(diagnosticsFolder);
                // Earlier reports are deleted first, so the folder holds only the latest save. A
                // file that cannot be deleted is left in place.
                foreach (string oldReportPath in Directory.GetFiles(diagnosticsFolder, "diagnostics-report-*.log"))
                {
                    try { File.Delete(oldReportPath); } catch { }
                }

                // The name uses local time at second resolution (yyyyMMdd-HHmmss). Two saves in
                // the same second write to the same file.
                _savedReportPath = Path.Combine(
                    diagnosticsFolder,
                    $"diagnostics-report-{DateTime.Now:yyyyMMdd-HHmmss}.log");
                // Encoding.UTF8 writes a byte-order mark at the start of the file.
                File.WriteAllText(_savedReportPath, report, Encoding.UTF8);
                // The link shows the full path, shortened with an ellipsis when it is too long for
                // the 310 px label.
                linkSavedReport.Text = _savedReportPath;
                linkSavedReport.Visible = true;
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                    TraceLevel.Error,
                    "DiagnosticsScreen: failed to save report: " + ex.Message);
                labelStatus.Text = "Save failed";
                labelStatus.ForeColor = Color.Red;
                labelStatus.BackColor = GetStatusBackColor("fail");
            }
        }

        /// <summary>
        /// Opens the saved file with the shell's default program for .log. Nothing happens if the
        /// file has since been removed.
        /// </summary>
        private void linkSavedReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A path that was saved and then deleted outside the app returns silently, with no
            // status message.
            if (string.IsNullOrEmpty(_savedReportPath) || !File.Exists(_savedReportPath))
                return;

            try
            {
                // UseShellExecute must be true for a document path to open in its associated
                // program rather than be started as an executable.
                Process.Start(new ProcessStartInfo(_savedReportPath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                    TraceLevel.Error,
                    "DiagnosticsScreen: failed to open saved report: " + ex.Message);
            }
        }

        /// <summary>
        /// The timer is stopped before it is disposed so no tick runs against controls that are
        /// being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing comes first, so no result is posted to a screen that is being torn
                // down.
                ConnectionManager.Instance.ServiceCommunication.DiagnosticsResultReceived
                    -= OnDiagnosticsResultReceived;
                if (_processingTimer != null)
                {
                    _processingTimer.Stop();
                    _processingTimer.Dispose();
                    _processingTimer = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Creates the controls with their first layout and styles, many of which
        /// StyleDiagnosticsScreen overrides afterwards. The AddRange order of the grid columns,
        /// title, status, then summary, fixes the cell indexes that PopulateResultsGrid uses.
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout group the settings so layout runs once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.btnRun = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnSaveReport = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.labelStatus = new System.Windows.Forms.Label();
            this.linkSavedReport = new System.Windows.Forms.LinkLabel();
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelCheckDetails = new System.Windows.Forms.Panel();
            this.labelCheckDetailsTitle = new System.Windows.Forms.Label();
            this.labelCheckDetailsMeta = new System.Windows.Forms.Label();
            this.textBoxCheckDetails = new System.Windows.Forms.TextBox();
            this.btnCopyCheckDetails = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
            this.panelCheckDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelTitle.Location = new System.Drawing.Point(35, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(310, 30);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Diagnostics";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSubtitle.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelSubtitle.Location = new System.Drawing.Point(35, 80);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(310, 34);
            this.labelSubtitle.TabIndex = 9;
            this.labelSubtitle.Text = "Check whether this device and network are ready for PrinoRix.";
            this.labelSubtitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(237, 238, 240);
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(380, 26);
            this.gradientPanel1.TabIndex = 1;
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(360, 7);
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 2;
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.btnRun.ForeColor = System.Drawing.Color.White;
            this.btnRun.Location = new System.Drawing.Point(35, 118);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(135, 34);
            this.btnRun.TabIndex = 4;
            this.btnRun.LabelText = "Run Diagnostic";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelStatus.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelStatus.Location = new System.Drawing.Point(35, 158);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(310, 22);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkSavedReport
            // 
            this.linkSavedReport.AutoEllipsis = true;
            this.linkSavedReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkSavedReport.LinkColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.linkSavedReport.Location = new System.Drawing.Point(35, 182);
            this.linkSavedReport.Name = "linkSavedReport";
            this.linkSavedReport.Size = new System.Drawing.Size(310, 18);
            this.linkSavedReport.TabIndex = 15;
            this.linkSavedReport.TabStop = true;
            this.linkSavedReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkSavedReport.Visible = false;
            this.linkSavedReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSavedReport_LinkClicked);
            // 
            // dataGridViewResults
            // 
            this.dataGridViewResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.AllowUserToDeleteRows = false;
            this.dataGridViewResults.AllowUserToResizeRows = false;
            this.dataGridViewResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.dataGridViewResults.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridViewResults.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewResults.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridViewResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewResults.ColumnHeadersVisible = false;
            this.dataGridViewResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTitle,
            this.colStatus,
            this.colSummary});
            this.dataGridViewResults.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewResults.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dataGridViewResults.Location = new System.Drawing.Point(35, 204);
            this.dataGridViewResults.Name = "dataGridViewResults";
            this.dataGridViewResults.ReadOnly = true;
            this.dataGridViewResults.RowHeadersVisible = false;
            this.dataGridViewResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewResults.RowTemplate.Height = 40;
            this.dataGridViewResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewResults.Size = new System.Drawing.Size(310, 228);
            this.dataGridViewResults.TabIndex = 6;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.MinimumWidth = 108;
            this.colStatus.Width = 108;
            // 
            // colTitle
            // 
            this.colTitle.HeaderText = "Check";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.MinimumWidth = 176;
            this.colTitle.Width = 176;
            // 
            // colSummary
            // 
            this.colSummary.HeaderText = "Details";
            this.colSummary.Name = "colSummary";
            this.colSummary.MinimumWidth = 2;
            this.colSummary.ReadOnly = true;
            this.colSummary.Visible = false;
            this.colSummary.Width = 2;
            // 
            // panelCheckDetails
            // 
            this.panelCheckDetails.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelCheckDetails.BackColor = System.Drawing.Color.FromArgb(248, 250, 252);
            this.panelCheckDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCheckDetails.Controls.Add(this.btnCopyCheckDetails);
            this.panelCheckDetails.Controls.Add(this.textBoxCheckDetails);
            this.panelCheckDetails.Controls.Add(this.labelCheckDetailsMeta);
            this.panelCheckDetails.Controls.Add(this.labelCheckDetailsTitle);
            this.panelCheckDetails.Location = new System.Drawing.Point(35, 448);
            this.panelCheckDetails.Name = "panelCheckDetails";
            this.panelCheckDetails.Size = new System.Drawing.Size(310, 187);
            this.panelCheckDetails.TabIndex = 10;
            // 
            // labelCheckDetailsTitle
            // 
            this.labelCheckDetailsTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelCheckDetailsTitle.AutoEllipsis = true;
            this.labelCheckDetailsTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelCheckDetailsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelCheckDetailsTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelCheckDetailsTitle.Location = new System.Drawing.Point(10, 8);
            this.labelCheckDetailsTitle.Name = "labelCheckDetailsTitle";
            this.labelCheckDetailsTitle.Size = new System.Drawing.Size(204, 20);
            this.labelCheckDetailsTitle.TabIndex = 11;
            this.labelCheckDetailsTitle.Text = "Select a check";
            this.labelCheckDetailsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCheckDetailsMeta
            // 
            this.labelCheckDetailsMeta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelCheckDetailsMeta.AutoEllipsis = true;
            this.labelCheckDetailsMeta.BackColor = System.Drawing.Color.Transparent;
            this.labelCheckDetailsMeta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelCheckDetailsMeta.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelCheckDetailsMeta.Location = new System.Drawing.Point(10, 30);
            this.labelCheckDetailsMeta.Name = "labelCheckDetailsMeta";
            this.labelCheckDetailsMeta.Size = new System.Drawing.Size(288, 18);
            this.labelCheckDetailsMeta.TabIndex = 12;
            this.labelCheckDetailsMeta.Text = "Run diagnostics and select a result.";
            this.labelCheckDetailsMeta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCheckDetails
            // 
            this.textBoxCheckDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxCheckDetails.BackColor = System.Drawing.Color.FromArgb(248, 250, 252);
            this.textBoxCheckDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCheckDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBoxCheckDetails.ForeColor = System.Drawing.Color.FromArgb(66, 76, 92);
            this.textBoxCheckDetails.Location = new System.Drawing.Point(10, 54);
            this.textBoxCheckDetails.Multiline = true;
            this.textBoxCheckDetails.Name = "textBoxCheckDetails";
            this.textBoxCheckDetails.ReadOnly = true;
            this.textBoxCheckDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCheckDetails.Size = new System.Drawing.Size(288, 121);
            this.textBoxCheckDetails.TabIndex = 13;
            this.textBoxCheckDetails.WordWrap = true;
            // 
            // btnCopyCheckDetails
            // 
            this.btnCopyCheckDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCopyCheckDetails.BackColor = System.Drawing.Color.White;
            this.btnCopyCheckDetails.Enabled = false;
            this.btnCopyCheckDetails.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(214, 221, 230);
            this.btnCopyCheckDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyCheckDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCopyCheckDetails.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.btnCopyCheckDetails.Location = new System.Drawing.Point(222, 6);
            this.btnCopyCheckDetails.Name = "btnCopyCheckDetails";
            this.btnCopyCheckDetails.Size = new System.Drawing.Size(76, 24);
            this.btnCopyCheckDetails.TabIndex = 14;
            this.btnCopyCheckDetails.Text = "Copy";
            this.btnCopyCheckDetails.UseVisualStyleBackColor = false;
            this.btnCopyCheckDetails.Click += new System.EventHandler(this.btnCopyCheckDetails_Click);
            // 
            // btnSaveReport
            // 
            this.btnSaveReport.BackColor = System.Drawing.Color.White;
            this.btnSaveReport.ForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.btnSaveReport.Visible = false;
            this.btnSaveReport.Location = new System.Drawing.Point(180, 118);
            this.btnSaveReport.Name = "btnSaveReport";
            this.btnSaveReport.Size = new System.Drawing.Size(115, 34);
            this.btnSaveReport.TabIndex = 7;
            this.btnSaveReport.LabelText = "Save Report";
            this.btnSaveReport.Click += new System.EventHandler(this.btnSaveReport_Click);
            // 
            // DiagnosticsScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelCheckDetails);
            this.Controls.Add(this.btnSaveReport);
            this.Controls.Add(this.dataGridViewResults);
            this.Controls.Add(this.linkSavedReport);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.labelSubtitle);
            this.Controls.Add(this.labelTitle);
            this.Name = "DiagnosticsScreen";
            this.Size = new System.Drawing.Size(380, 650);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
            this.panelCheckDetails.ResumeLayout(false);
            this.panelCheckDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
