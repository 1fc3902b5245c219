/*
 * Shows the running version, a logo chosen from co-branding data, and a download panel once a
 * newer version is announced. The constructor builds the controls, keeps the designer logo, loads
 * any branding logo from the ConnectionManager path, sets texts and fonts, and subscribes to two
 * events. The event handlers store state in newversion, custom_logo and custom_logo_load_failed,
 * and SetLogoSettings and SetControls apply that state to controls only while IsVisible, so
 * changes made while hidden take effect when OnParentChanged calls SetControls. Clicking the
 * download button publishes New_Version_Download with this screen as data.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    /// <summary>
    /// Screen showing the installed version, the default or co-branding logo, and a download notice
    /// once a newer version is announced.
    /// </summary>
    public class About : Screen
    {
        /// <summary>
        /// Set to true by New_Version, and nothing in this class sets it back to false; it drives
        /// whether the download panel and button are shown.
        /// </summary>
        bool newversion;
        /// <summary>
        /// This image comes from the designer and is never passed to DisposeCustomLogo, so it can
        /// be reassigned to pictureBox1 at any time.
        /// </summary>
        private Image default_logo = null;
        /// <summary>
        /// Owned by this screen: every replacement goes through DisposeCustomLogo first, so at most
        /// one loaded custom image is held.
        /// </summary>
        private Image custom_logo = null;
        /// <summary>
        /// True only after a non-empty path failed to load; a successful load or an empty path
        /// clears it.
        /// </summary>
        private bool custom_logo_load_failed = false;

        public About(String version)
        {
            InitializeComponent();
            // Kept so the default logo can be restored after a custom logo is removed.
            default_logo = pictureBox1.Image;

            // The path is wrapped in the same type that CoBrandingInfoUpdate delivers, so one
            // handler serves both the start-up value and later updates.
            var coBrandingInfo = new global::S2cCoBrandingInfo { LogoFilePath = ConnectionManager.Instance.GetCoBrandingPath };
            DisplayCustomLogo(coBrandingInfo);

            // For example, a version of "2.1" gives "Version 2.1".
            labelVersion.Text = "Version " + version;
            labelNewVersion.Text = "New version";
            labelVersion.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelNewVersion.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelMessage.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // Stays hidden until SetControls finds newversion true.
            panelNewVersion.Visible = false;
            EventManager.Instance.Subscribe(GuiEvents.New_Version, this.New_Version, this.Name + ".New_Version");
            EventManager.Instance.Subscribe(GuiEvents.CoBrandingInfoUpdate, DisplayCustomLogo, "");
        }

        /// <summary>
        /// Controls are refreshed whenever the screen is placed into a visible parent, so a version
        /// announced while hidden appears on the next showing.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            // The base handler runs first, so the parent change is complete before visibility is
            // checked and controls are refreshed.
            base.OnParentChanged(e);

            if (IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                                    System.Diagnostics.TraceLevel.Verbose,
                                    $"{this.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name}");
                SetControls();
            }
        }

        public void New_Version(Object data)
        {
            // Null data is treated as an error rather than ignored.
            if (data == null)
                throw new Exception($"{this.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} no data");

            // Non-Version data becomes null here and ToString below throws.
            DraroTix.Model.Version NewVersion = data as DraroTix.Model.Version;
            // Only the flag and text are set here; the panel and button become visible on the next
            // SetControls.
            newversion = true;
            labelMessage.Text = "Version " + NewVersion.ToString() + " is now available for download";
            labelNewVersion.Text = "New version";
        }

        /// <summary>
        /// After this the field is null, so SetLogoSettings falls back to the default or hidden
        /// case; a second call does nothing.
        /// </summary>
        private void DisposeCustomLogo()
        {
            if (custom_logo != null)
            {
                custom_logo.Dispose();
                custom_logo = null;
            }
        }

        private void SetLogoSettings()
        {
            // While hidden nothing changes; SetControls reapplies this once the screen is shown.
            if (IsVisible)
            {
                // There are three cases: a custom image shows alone, a failed load hides both
                // pictures, and otherwise the default logo and ring show.
                if (custom_logo == null)
                {
                    // Set only when a branding path was given but its file could not be loaded.
                    if (custom_logo_load_failed == true)
                    {
                        this.pictureBox1.Visible = false;
                        this.pictureBottom.Visible = false;
                    }
                    else
                    {
                        // Default logo
                        this.pictureBox1.Visible = true;
                        this.pictureBottom.Visible = true;
                        // The default image is reassigned because pictureBox1 may still hold the
                        // custom image that was just disposed.
                        this.pictureBox1.Image = default_logo;
                    }
                }
                else
                {
                    this.pictureBox1.Visible = true;
                    // The ring image goes with the default logo only.
                    this.pictureBottom.Visible = false;
                    this.pictureBox1.Image = custom_logo;
                }
            }
        }

        /// <summary>
        /// Invoked from the constructor and from CoBrandingInfoUpdate events, possibly off the UI
        /// thread; data must be an S2cCoBrandingInfo or null, or the cast throws.
        /// </summary>
        private void DisplayCustomLogo(Object data)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // The call is marshalled and re-entered on the UI thread; if the window handle
                    // does not exist yet, Invoke throws, the exception is swallowed and the update
                    // is dropped.
                    this.Invoke(new MethodInvoker(() => { DisplayCustomLogo(data); }));
                }
                catch { } // Handle if window not created yet.
                return;
            }

            // A null data value passes the cast and takes the default branch below.
            global::S2cCoBrandingInfo cbdata = (global::S2cCoBrandingInfo)data;

            // An empty path means no branding, so the default logo and ring image come back.
            if ((cbdata == null) || string.IsNullOrEmpty(cbdata.LogoFilePath))
            {
                DisposeCustomLogo();
                custom_logo_load_failed = false;
            }
            else
            {
                try
                {
                    // The previous custom image is released before the new file replaces it.
                    DisposeCustomLogo();
                    // Image.FromFile keeps the file locked until the image is disposed, which is
                    // one more reason the old image is released first.
                    custom_logo = Image.FromFile(cbdata.LogoFilePath);
                    custom_logo_load_failed = false;
                }
                catch (Exception ex)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls,
                        System.Diagnostics.TraceLevel.Verbose,
                        $"{this.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} Load Cytelio's logo. Error: {ex}");
                    // A failed load hides both pictures rather than showing the default logo, so a
                    // set but unreadable branding path never shows the product logo.
                    DisposeCustomLogo();
                    custom_logo_load_failed = true;
                }
            }

            // This runs in both branches, but it has no effect while the screen is hidden.
            SetLogoSettings();
        }

        private void SetControls()
        {
            // Visibility is checked before marshalling, so a hidden screen never queues an Invoke.
            if (IsVisible)
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        this.Invoke(new MethodInvoker(() => { SetControls(); }));
                    }
                    catch { } // Handle if window not created yet.
                    return;
                }

                // The designer leaves the button disabled; it is enabled only together with the
                // panel.
                btnDownload.Visible = newversion;
                // When New_Version arrives while the screen is shown, these stay hidden until the
                // next SetControls call, which comes from a later parent change.
                btnDownload.Enabled = newversion;
                panelNewVersion.Visible = newversion;

                SetLogoSettings();
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // The screen performs no download itself; whoever handles New_Version_Download acts on
            // the event.
            EventManager.Instance.publish(GuiEvents.New_Version_Download, this);
        }

        #region Form_Designer
        private System.ComponentModel.IContainer components = null;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
        private DraroTix.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelNewVersion;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelNewVersion;
        private System.Windows.Forms.Label labelMessage;
        private DraroTix.Controls.Buttons.CTA_MainButton btnDownload;
        private System.Windows.Forms.PictureBox pictureBottom;

        /// <summary>
        /// The designer container is released only on explicit disposal, not when called with
        /// disposing false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the 380 by 650 screen; the placeholder message text is replaced by
        /// New_Version, and the download button starts disabled until SetControls enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.labelVersion = new System.Windows.Forms.Label();
            this.panelNewVersion = new System.Windows.Forms.Panel();
            this.btnDownload = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.pictureBottom = new System.Windows.Forms.PictureBox();
            this.panelNewVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelVersion.Location = new System.Drawing.Point(0, 171);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(380, 17);
            this.labelVersion.TabIndex = 6;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelNewVersion
            // 
            this.panelNewVersion.BackColor = System.Drawing.Color.Transparent;
            this.panelNewVersion.Controls.Add(this.btnDownload);
            this.panelNewVersion.Controls.Add(this.labelMessage);
            this.panelNewVersion.Controls.Add(this.labelNewVersion);
            this.panelNewVersion.Location = new System.Drawing.Point(0, 236);
            this.panelNewVersion.Margin = new System.Windows.Forms.Padding(2);
            this.panelNewVersion.Name = "panelNewVersion";
            this.panelNewVersion.Size = new System.Drawing.Size(380, 114);
            this.panelNewVersion.TabIndex = 5;
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.ButtonFont = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnDownload.ButtonFontHover = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnDownload.ButtonForeColor = System.Drawing.Color.White;
            this.btnDownload.ButtonMouseOverForeColor = System.Drawing.Color.White;
            this.btnDownload.Enabled = false;
            this.btnDownload.LabelText = "DOWNLOAD";
            this.btnDownload.Location = new System.Drawing.Point(127, 72);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(128, 42);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Location = new System.Drawing.Point(3, 24);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(3);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(374, 45);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "Version 2.1.1.2 is now available for download";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewVersion
            // 
            this.labelNewVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelNewVersion.Location = new System.Drawing.Point(0, 0);
            this.labelNewVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new System.Drawing.Size(374, 35);
            this.labelNewVersion.TabIndex = 0;
            this.labelNewVersion.Text = "New version";
            this.labelNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = DraroTix.Properties.Resources.cytelio_logo_green_big;
            this.pictureBox1.Location = new System.Drawing.Point(0, 66);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(380, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.ImageHover = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageHover")));
            this.minimizeButton1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageNormal")));
            this.minimizeButton1.ImageParentHover = null;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(360, 7);
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 0;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(600, 26);
            this.gradientPanel1.TabIndex = 1;
            // 
            // pictureBottom
            // 
            this.pictureBottom.Image = DraroTix.Properties.Resources.ring_for_splash_screen;
            this.pictureBottom.Location = new System.Drawing.Point(-64, 301);
            this.pictureBottom.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBottom.Name = "pictureBottom";
            this.pictureBottom.Size = new System.Drawing.Size(444, 364);
            this.pictureBottom.TabIndex = 20;
            this.pictureBottom.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.panelNewVersion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBottom);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "About";
            this.Size = new System.Drawing.Size(380, 650);
            this.panelNewVersion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBottom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
