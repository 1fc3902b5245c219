/*
 * Lists quarantined files on request. Each time the protection screen is selected, a request for
 * the quarantine list is published. The reply event rebuilds the scrollable list on the UI thread,
 * and the rebuild is skipped when the files equal the last list shown.
 */
using DraroTix.Model;
using System;
using Proto.Ipc;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls;
using Proto;
using Google.Protobuf.Collections;
using System.Linq;

namespace DraroTix.Screens
{
    public partial class ProtectionScreen : Screen
    {
        /// <summary>
        /// Starts empty, so an empty first reply equals it and leaves the initial "No quarantined
        /// files" text in place.
        /// </summary>
        RepeatedField<QuarantinedFileEntry> lastQuarantine = new RepeatedField<QuarantinedFileEntry>(); 

        public ProtectionScreen()
        {
            InitializeComponent();
            EventManager.Instance.Subscribe(GuiEvents.SetScreen, OnScreenSet);
            EventManager.Instance.Subscribe(GuiEvents.EppQuarantineListUpdate, OnQuarantineFilesReceived);
            scrollablePanel.ClearUsers();
            scrollablePanel.EditablePanel.Size = new Size(355, 1);
            quarantineMsg.AutoSize = true;
            quarantineMsg.Visible = true;
            quarantineMsg.BringToFront();

        }

        private void OnQuarantineFilesReceived(object obj)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => OnQuarantineFilesReceived(obj)));
                return;
            }
            S2cQuarantineFileList QuarantineFiles = (S2cQuarantineFileList)obj;
            Log.WriteLineIf(PrinoRixMainForm.TraceControls.TraceVerbose, $"Received quarantine files");
            // RepeatedField equality compares elements in order, so the same files in a different
            // order still cause a rebuild.
            if (lastQuarantine.Equals(QuarantineFiles.Files))
            {
                // no need refreshing
                return;
            }
            lastQuarantine = QuarantineFiles.Files;
            scrollablePanel.ClearUsers();
            scrollablePanel.EditablePanel.Size = new Size(355, 1);
            quarantineMsg.Text = $"Quarantined Files ({QuarantineFiles.Files.Count()} Files)";
            // Entries are stacked 110 px apart starting at y=10; for example, 3 files sit at 10,
            // 120 and 230, and the inner panel grows to 340 px high.
            int startY = 10;
            foreach (QuarantinedFileEntry file in QuarantineFiles.Files)
            {
                QuarantineGuiElement newPanel = new QuarantineGuiElement(file);
                newPanel.Location = new Point(0, startY);
                startY += 110;
                scrollablePanel.Add(newPanel);
            }
            scrollablePanel.EditablePanel.Size = new Size(355, startY);
            scrollablePanel.ScrollToTop();

        }

        private void OnScreenSet(object control, object data)
        {
            // Only selection of the protection screen triggers a refresh request.
            if ((MainParts)control == MainParts.Screen_Protection)
            {
                EventManager.Instance.publish(GuiEvents.EppGetQuarantineList);

            }
        }
    }
}
