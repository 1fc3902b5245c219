/*
 * Builds a vertical navigation panel of side buttons, ties each button to a screen value and keeps
 * one button highlighted. A click publishes a SetScreen event carrying the clicked button's Tag;
 * the highlight moves only when SetSelectedScreen is later called with a screen found in mButtons.
 * The constructor must run InitializeComponent before the linking steps. It also writes buttons
 * into the main form's table, so the main form instance must exist first. A UserFeedbackConfig
 * event shows or hides the feedback button, which starts hidden, and a left drag on the panel
 * background moves the main form.
 */
using EldeTro;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;


namespace DraroTix.Controls
{
    /// <summary>
    /// Side navigation panel. Each button's Tag holds the MainParts screen it opens, and mButtons
    /// maps that screen back to its button so selection can be shown when the screen is changed
    /// elsewhere.
    /// </summary>
    public class SidePanelEpp : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelVersion;
        private DraroTix.Controls.Buttons.SideButton sbtnHome;
        private DraroTix.Controls.Buttons.SideButton sbtnProtection;
        private DraroTix.Controls.Buttons.SideButton sbtnAbout;
        private DraroTix.Controls.Buttons.SideButton sbtnSettings;
        private DraroTix.Controls.Buttons.SideButton sbtnUsers;
        private DraroTix.Controls.Buttons.SideButton sbtnStats;
        private DraroTix.Controls.Buttons.SideButton sbtnUserFeedback;
        private DraroTix.Controls.Buttons.SideButton sbtnSupport;

        /// <summary>
        /// Filled in InitializeButtons with Screen_ keys. SetSelectedScreen uses it both to find
        /// the new button and to clear the others; being public, outside code can change the lookup
        /// that method depends on.
        /// </summary>
        public Dictionary<MainParts, SideButton> mButtons = new Dictionary<MainParts, SideButton>();

        public SidePanelEpp()
        {
            this.RegisterAsserts();

            // The button fields are created in InitializeComponent, so the linking steps below
            // must come after it or they would store nulls.
            this.InitializeComponent();

            this.InitializeButtons();
            this.InitializeMainParts();
            this.InitializeEventSubscriptions();
        }

        /// <summary>
        /// Each Screen_ value goes both into a button's Tag, which sbtn_Click reads, and into
        /// mButtons as a key, which SetSelectedScreen reads, so a new button needs both set
        /// together.
        /// </summary>
        private void InitializeButtons()
        {
            // Link Buttons and MainParts
            List<(SideButton button, MainParts mainPart)> buttonMainPartPairs = new List<(SideButton, MainParts)>{
                (this.sbtnHome,         MainParts.Screen_Connect),
                (this.sbtnStats,        MainParts.Screen_Statistics),
                (this.sbtnUsers,        MainParts.Screen_Users),
                (this.sbtnSettings,     MainParts.Screen_Settings),
                (this.sbtnAbout,        MainParts.Screen_About),
                (this.sbtnUserFeedback, MainParts.Screen_UserFeedback),
                (this.sbtnProtection,   MainParts.Screen_Protection),
                (this.sbtnSupport,      MainParts.Screen_Support),
            };

            foreach (var (button, mainPart) in buttonMainPartPairs)
            {
                button.Tag = mainPart;
                // The indexer overwrites rather than throws, so listing a screen twice keeps only
                // the last button.
                this.mButtons[mainPart] = button;
            }

            // Home starts highlighted to match the screen shown at startup.
            this.sbtnHome.Selected = true;
        }

        private void InitializeMainParts()
        {
            foreach (var (mainPart, button) in new[]
            {
                (MainParts.Side_Home,     this.sbtnHome),
                (MainParts.Side_Protection, this.sbtnProtection),
                (MainParts.Side_Stats,    this.sbtnStats),
                (MainParts.Side_Users,    this.sbtnUsers),
                (MainParts.Side_Settings, this.sbtnSettings),
                (MainParts.Side_About,    this.sbtnAbout),
                (MainParts.Side_UserFeedback, this.sbtnUserFeedback),
            })
            {
                // Registers the buttons with the main form under their Side_ keys; the main form
                // instance must already exist when this panel is built.
                PrinoRixMainForm.Instance._mainPart[mainPart] = button;
            }

            // Replaces the designer's placeholder text with "V " followed by the installed
            // version's string form.
            this.labelVersion.Text = "V " + Model.InstalledVersion.ToString();
        }

        private void InitializeEventSubscriptions()
        {
            // In this class, only this handler changes the feedback button's visibility after
            // construction.
            EventManager.Instance.Subscribe(GuiEvents.UserFeedbackConfig, this.SetUserFeedbackConfig, "");
        }

        /// <summary>
        /// Messages of any other type are ignored. The event may arrive off the UI thread, so the
        /// visibility change is marshalled to the button's thread.
        /// </summary>
        private void SetUserFeedbackConfig(object msg)
        {
            if (msg is S2cUserFeedbackConfig cfg)
            {
                this.sbtnUserFeedback.InvokeIfRequired(() =>
                {
                    // A config with feedback disabled hides the button again, so the latest
                    // message decides.
                    this.sbtnUserFeedback.Visible = cfg.IsUserFeedbackEnabled;
                });
            }
        }

        private void sbtn_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, $"{this.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} {sender}");

            // A sender that is not a SideButton becomes null; the property pattern below is false
            // for null, so such a sender skips the early return and reaches the loop.
            var button = sender as SideButton;
            // Clicking the button that is already selected does nothing, so the current screen is
            // not re-published.
            if (button is { Selected: true })
            {
                return;
            }

            // This loop casts every control in panel1 to SideButton, so any other control type
            // there fails the cast.
            foreach (SideButton sideButton in this.panel1.Controls)
            {
                // Matching by reference means the published value is the clicked button's own Tag;
                // clicking Stats, for example, publishes Screen_Statistics.
                if (ReferenceEquals(sideButton, sender))
                {
                    // Only publishes the request; highlighting changes when SetSelectedScreen is
                    // called back with the chosen screen.
                    EventManager.Instance.publish(GuiEvents.SetScreen, sideButton.Tag);
                    break;
                }
            }
        }

        public void SetSelectedScreen(MainParts screen)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, $"{this.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name}: {screen}");

            // Screens with no side button leave the current highlight unchanged.
            if (!this.mButtons.TryGetValue(screen, out SideButton newButton))
                return;

            // Clears every button before setting the new one, so at most one button stays
            // selected.
            foreach (SideButton button in this.mButtons.Values)
                button.Selected = false;
            // Example: with Home selected, SetSelectedScreen(Screen_Users) clears Home and the
            // rest, then selects Users.
            newButton.Selected = true;
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises this control's own MouseDown, so handlers attached to SidePanelEpp also see
            // presses made on the inner panel.
            base.OnMouseDown(e);
            // Releasing mouse capture and sending WM_NCLBUTTONDOWN with HTCAPTION to the main form
            // makes Windows treat a left drag on the panel as a drag on the title bar, which moves
            // the window.
            if (e.Button == MouseButtons.Left)
            {
                NativeMethods.ReleaseCapture();
                NativeMethods.SendMessage(PrinoRixMainForm.Instance.Handle, NativeMethods.WM_NCLBUTTONDOWN, (IntPtr)NativeMethods.HTCAPTION, IntPtr.Zero);
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not during finalization;
        /// the base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control first, then sets properties with layout suspended on both the
        /// panel and this control until the end, so the positions are applied in one pass. Buttons
        /// sit at absolute locations inside the filled panel, at y 60, 206, 352, 498, 644, 790, 936
        /// and 1082, with the version label at 1190.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(SidePanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.sbtnUserFeedback = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnAbout = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnSettings = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnUsers = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnStats = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnHome = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnProtection = new DraroTix.Controls.Buttons.SideButton();
            this.sbtnSupport = new DraroTix.Controls.Buttons.SideButton();
            this.labelVersion = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            panel1.Controls.Add(this.sbtnUserFeedback);
            panel1.Controls.Add(this.sbtnAbout);
            panel1.Controls.Add(this.sbtnSettings);
            panel1.Controls.Add(this.sbtnUsers);
            panel1.Controls.Add(this.sbtnStats);
            panel1.Controls.Add(this.sbtnHome);
            panel1.Controls.Add(this.sbtnProtection);
            panel1.Controls.Add(this.sbtnSupport);
            panel1.Controls.Add(this.labelVersion);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(6);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(140, 1250);
            panel1.TabIndex = 0;
            panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(panel1_MouseDown);
            // 
            // sbtnUserFeedback
            // 
            this.sbtnUserFeedback.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnUserFeedback.ImageSelected")));
            this.sbtnUserFeedback.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnUserFeedback.ImageRest")));
            this.sbtnUserFeedback.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnUserFeedback.ImageSelected")));
            this.sbtnUserFeedback.LabelText = "Feedback";
            this.sbtnUserFeedback.Location = new System.Drawing.Point(2, 1082);
            this.sbtnUserFeedback.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnUserFeedback.Name = "sbtnUserFeedback";
            this.sbtnUserFeedback.Selected = false;
            this.sbtnUserFeedback.Size = new System.Drawing.Size(140, 104);
            this.sbtnUserFeedback.TabIndex = 5;
            this.sbtnUserFeedback.TextVisible = true;
            this.sbtnUserFeedback.Visible = false;
            this.sbtnUserFeedback.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnAbout
            // 
            this.sbtnAbout.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnAbout.ImageHover")));
            this.sbtnAbout.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnAbout.ImageRest")));
            this.sbtnAbout.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnAbout.ImageSelected")));
            this.sbtnAbout.LabelText = "About";
            this.sbtnAbout.Location = new System.Drawing.Point(2, 936);
            this.sbtnAbout.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnAbout.Name = "sbtnAbout";
            this.sbtnAbout.Selected = false;
            this.sbtnAbout.Size = new System.Drawing.Size(140, 135);
            this.sbtnAbout.TabIndex = 4;
            this.sbtnAbout.TextVisible = false;
            this.sbtnAbout.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnSettings
            // 
            this.sbtnSettings.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnSettings.ImageHover")));
            this.sbtnSettings.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnSettings.ImageRest")));
            this.sbtnSettings.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnSettings.ImageSelected")));
            this.sbtnSettings.LabelText = "Settings";
            this.sbtnSettings.Location = new System.Drawing.Point(2, 644);
            this.sbtnSettings.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnSettings.Name = "sbtnSettings";
            this.sbtnSettings.Selected = false;
            this.sbtnSettings.Size = new System.Drawing.Size(140, 135);
            this.sbtnSettings.TabIndex = 3;
            this.sbtnSettings.TextVisible = true;
            this.sbtnSettings.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnUsers
            // 
            this.sbtnUsers.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnUsers.ImageHover")));
            this.sbtnUsers.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnUsers.ImageRest")));
            this.sbtnUsers.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnUsers.ImageSelected")));
            this.sbtnUsers.LabelText = "Users";
            this.sbtnUsers.Location = new System.Drawing.Point(2, 498);
            this.sbtnUsers.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnUsers.Name = "sbtnUsers";
            this.sbtnUsers.Selected = false;
            this.sbtnUsers.Size = new System.Drawing.Size(140, 135);
            this.sbtnUsers.TabIndex = 2;
            this.sbtnUsers.TextVisible = true;
            this.sbtnUsers.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnStats
            // 
            this.sbtnStats.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnStats.ImageHover")));
            this.sbtnStats.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnStats.ImageRest")));
            this.sbtnStats.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnStats.ImageSelected")));
            this.sbtnStats.LabelText = "Stats";
            this.sbtnStats.Location = new System.Drawing.Point(2, 352);
            this.sbtnStats.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnStats.Name = "sbtnStats";
            this.sbtnStats.Selected = false;
            this.sbtnStats.Size = new System.Drawing.Size(140, 135);
            this.sbtnStats.TabIndex = 1;
            this.sbtnStats.TextVisible = true;
            this.sbtnStats.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnHome
            // 
            this.sbtnHome.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnHome.ImageHover")));
            this.sbtnHome.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnHome.ImageRest")));
            this.sbtnHome.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnHome.ImageSelected")));
            this.sbtnHome.LabelText = "Home";
            this.sbtnHome.Location = new System.Drawing.Point(2, 60);
            this.sbtnHome.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnHome.Name = "sbtnHome";
            this.sbtnHome.Selected = false;
            this.sbtnHome.Size = new System.Drawing.Size(140, 135);
            this.sbtnHome.TabIndex = 0;
            this.sbtnHome.TextVisible = true;
            this.sbtnHome.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnProtection
            // 
            this.sbtnProtection.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnProtection.ImageSelected")));
            this.sbtnProtection.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnProtection.ImageRest")));
            this.sbtnProtection.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnProtection.ImageSelected")));
            this.sbtnProtection.LabelText = "Protection";
            this.sbtnProtection.Location = new System.Drawing.Point(2, 206);
            this.sbtnProtection.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnProtection.Name = "sbtnProtection";
            this.sbtnProtection.Selected = false;
            this.sbtnProtection.Size = new System.Drawing.Size(140, 135);
            this.sbtnProtection.TabIndex = 0;
            this.sbtnProtection.TextVisible = true;
            this.sbtnProtection.Click += new System.EventHandler(this.sbtn_Click);
            // 
            // sbtnSupport
            // 
            this.sbtnSupport.ImageHover = ((System.Drawing.Image)(resources.GetObject("sbtnSupport.ImageSelected")));
            this.sbtnSupport.ImageRest = ((System.Drawing.Image)(resources.GetObject("sbtnSupport.ImageRest")));
            this.sbtnSupport.ImageSelected = ((System.Drawing.Image)(resources.GetObject("sbtnSupport.ImageSelected")));
            this.sbtnSupport.LabelText = "Support";
            this.sbtnSupport.Location = new System.Drawing.Point(2, 790);
            this.sbtnSupport.Margin = new System.Windows.Forms.Padding(12);
            this.sbtnSupport.Name = "sbtnSupport";
            this.sbtnSupport.Selected = false;
            this.sbtnSupport.Size = new System.Drawing.Size(140, 135);
            this.sbtnSupport.TabIndex = 0;
            this.sbtnSupport.TextVisible = true;
            this.sbtnSupport.Click += new System.EventHandler(this.sbtn_Click);

            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelVersion.ForeColor = CytelioColors.LightGrey2;
            this.labelVersion.Location = new System.Drawing.Point(14, 1190);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(175, 30);
            this.labelVersion.Text = "V 1.234.568";
            // 
            // SidePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(44)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "SidePanel";
            this.Size = new System.Drawing.Size(140, 1250);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
