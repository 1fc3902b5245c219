/*
 * Shows a support-request form and drives the log-collection flow behind it. Edits in the three
 * fields enable the submit button only when all of them are valid. Submitting stores the name and
 * email, shows the progress bar and calls ContactSupport.CreateLogZip, whose progress then comes
 * back, possibly on another thread, through the ContactSupport_progress event and either updates
 * or finishes the form. When the screen gets a parent and the account uses an embedded Zendesk
 * support type, the form is skipped: a log zip and reference id are prepared, an upload dialog is
 * shown, and the app moves on to the browser or support screen.
 */
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using DraroTix.Properties;
using Proto.ContactSupportApi;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    public partial class ContactSupportScreen : Screen
    {
        /// <summary>
        /// Compared with the minutes elapsed since the last zip; at 0, any time at all since the
        /// stored timestamp counts as stale and triggers a new zip.
        /// </summary>
        const long MINUTES_BETWEEN_NEW_ID_GENERATION = 0;

        public ContactSupportScreen()
            : base()
        {
            InitializeComponent();
            // Fonts are set after InitializeComponent so that Segoe UI replaces the designer's
            // Microsoft Sans Serif.
            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Regular, GraphicsUnit.Pixel);
            SettingsPanel_labelProgress.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // The progress widgets stay hidden until btnContactSupport_Click shows them.
            SettingsPanel_labelProgress.Visible = false;
            SettingsPanel_progressBar.Visible = false;
            ptxtBoxName.TextChanged += RequiredField_TextChanged;
            ptxtBoxEmail.TextChanged += RequiredField_TextChanged;
            ptxtBoxDescription.TextChanged += RequiredField_TextChanged;
            // Starts disabled because all fields are empty; RequiredField_TextChanged re-evaluates
            // it on each edit.
            btnContactSupport.Enabled = false;
            EventManager.Instance.Subscribe(GuiEvents.ContactSupport_progress, ContactSupport_progress);


        }

        private void ContactSupport_progress(object obj)
        {
            // Progress events can arrive from a worker thread, so the call is re-run on the UI
            // thread and the original invocation returns, leaving all control access to the UI
            // thread.
            if (InvokeRequired)
            {
                // Changed to MethodInvoker from Action as we don't need to pass parameters
                this.Invoke(new MethodInvoker(delegate
                {
                    ContactSupport_progress(obj);
                }));
                return;
            }
            DraroTix.Model.ContactSupportProgress progress = obj as DraroTix.Model.ContactSupportProgress;
            // A finished report either hands off to the service upload or ends the submission; an
            // unfinished one only moves the bar.
            if (progress.done)
            {
                if (progress.sendViaService)
                {
                    // The upload is delegated with the zip file name and the stored support id;
                    // the form stays busy here, with the button disabled and the bar visible.
                    ConnectionManager.Instance.SendUploadLogs(progress.fileName, CytelioRegistry.Instance.LastUserSupportId);
                }
                else
                {
                    // Restores the idle state that btnContactSupport_Click replaced.
                    this.btnContactSupport.Enabled = true;
                    SettingsPanel_progressBar.Visible = false;
                    SettingsPanel_labelProgress.Visible = false;

                    if (progress.success)
                    {
                        //Hack to make client redraw itself, so it won't be corrupt
                        Point point = btnContactSupport.Location;
                        btnContactSupport.Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);
                        btnContactSupport.Location = point;
                        //--------------------------------------------------------------------------------

                        EventManager.Instance.publish(GuiEvents.ContactSupport_FinishedUploading, progress.err_message, S2cErrorMessage.Types.Code.None);
                    }
                    else
                    {
                        // A failure always reports ErrUnknown as the code, whatever err_message
                        // says, and err_message is then also shown in an error box.
                        EventManager.Instance.publish(GuiEvents.ContactSupport_FinishedUploading, progress.err_message, S2cErrorMessage.Types.Code.ErrUnknown);

                        //Hack to make client redraw itself, so it won't be corrupt
                        Point point = btnContactSupport.Location;
                        btnContactSupport.Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);
                        //-----------------------------------------------------------------------------------------
                        EventManager.Instance.publish(GuiEvents.Show_ErrorMessage, new MessageBoxes.MessageBoxData() { text = progress.err_message, caption = "Error" });
                        btnContactSupport.Location = point;
                    }
                    // ClearFields only resets placeholder texts, so typed values remain in the
                    // fields.
                    ClearFields();

                }
            }
            else
            {
                // The value is on the 0 to 14 scale set in btnContactSupport_Click; for example, 7
                // fills half the bar.
                SettingsPanel_progressBar.Value = progress.progress;
                SettingsPanel_labelProgress.Text = progress.label;
            }
        }

        private void RequiredField_TextChanged(object sender, string text)
        {
            // Name and description rely on their own Valid flags, while the email is checked by
            // the regex helper; a valid name and description with an email the regex rejects keeps
            // the button disabled.
            btnContactSupport.Enabled = ptxtBoxName.Valid && ptxtBoxDescription.Valid && RegexUtilities.IsValidEmail(ptxtBoxEmail.Text);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // The base runs first because it updates IsVisible, which is read next.
            base.OnParentChanged(e);

            if (this.IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Embedded Zendesk accounts never use the form; they get the upload dialog and are
                // then redirected.
                if (AccountsManager.Instance.SupportType == ClientSupportType.EmbeddedZendeskNew || AccountsManager.Instance.SupportType == ClientSupportType.EmbeddedZendeskOld)
                {
                    DateTime lastLogZipCreate;
                    try
                    {
                        // A missing or unparsable stored time falls back to the current time.
                        lastLogZipCreate = DateTime.Parse(CytelioRegistry.Instance.LastLocalSupportGeneratedTime);
                    }
                    catch
                    {
                        lastLogZipCreate = DateTime.UtcNow;
                    }
                    bool createNewId = false;
                    // A Tag of true marks entry from the CSS flow; any other Tag, including null
                    // or Credentials, reads as false.
                    bool isCameFromCSS = Tag as bool? ?? false;
                    // A new zip is made when no support id is stored or the stored time is older
                    // than MINUTES_BETWEEN_NEW_ID_GENERATION; for example, a time stored 3 minutes
                    // ago gives 3 > 0 and rebuilds.
                    if (CytelioRegistry.Instance.LastUserSupportId == string.Empty || lastLogZipCreate == DateTime.UtcNow || (DateTime.UtcNow - lastLogZipCreate).TotalMinutes > MINUTES_BETWEEN_NEW_ID_GENERATION)
                    {
                        ContactSupport.CreateLogZip();
                        //Generate support id only once in a time duration
                        if (!isCameFromCSS)
                        {
                            // CSS entries reuse the stored id; other entries replace it with a
                            // fresh one.
                            CytelioRegistry.Instance.LastUserSupportId = Utils.GenerateReferenceId(100000000);
                        }
                        // Saved as a string in the current culture's format, which DateTime.Parse
                        // reads back on the next visit.
                        CytelioRegistry.Instance.LastLocalSupportGeneratedTime = DateTime.UtcNow.ToString();
                        createNewId = true;
                       
                    }
                    // ZippingLogs tells the dialog whether a new zip was just started, and
                    // Uploading begins as false.
                    MessageBoxes.UploadLogsForm form = new MessageBoxes.UploadLogsForm
                    {
                        Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128),
                        Title = isCameFromCSS ? "Processing Recording..." : "Processing Device Logs...",
                        CSS = isCameFromCSS,
                        Text = "",
                        ReferenceId = CytelioRegistry.Instance.LastUserSupportId,
                        ZippingLogs = createNewId,
                        Uploading = false};
                        
                        PrinoRixMainForm.Instance.ShowShadowDialogBox(form);
                        Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, String.Format("ContactSupportScreen.OnParentChanged {0}", form.DialogResult));
                        // Once ShowShadowDialogBox returns, this flag picks the screen to switch
                        // to.
                        if (PrinoRixMainForm.Instance.GetEmbBrowserToContactSupportSwFlag())
                        {
                            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Browser);
                        }                        
                    else
                    {
                        EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                    }

                }
                else
                {
                    // On the non-embedded path the form is used, with focus placed on the name
                    // field.
                    ptxtBoxName.Select();
                    ptxtBoxName.Focus();
                    // Credentials in Tag trigger a prefill from the stored support user and email,
                    // and the description is cleared.
                    if (this.Tag != null && this.Tag is Credentials)
                    {
                        Credentials credentials = this.Tag as Credentials;
                        Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Info, this.Name + " " + credentials.Account + " " + credentials.User);
                        ptxtBoxName.Text = AccountsManager.Instance.SupportUser;
                        ptxtBoxEmail.Text = AccountsManager.Instance.SupportEmail;
                        ptxtBoxDescription.Text = string.Empty;
                    }
                    // Clears any progress label left from an earlier submission.
                    SettingsPanel_labelProgress.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Resets the placeholder texts of the three fields and leaves their typed Text untouched.
        /// </summary>
        private void ClearFields()
        {
            ptxtBoxName.PlaceholderText = "User name";
            ptxtBoxDescription.PlaceholderText = "Description";
            ptxtBoxEmail.PlaceholderText = "Email address";
        }

        private void pbtnClose_Click(object sender, EventArgs e)
        {
            // Besides the close button, Escape in each field also routes here; it publishes a
            // switch back to the settings screen.
            ClearFields();
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Settings);
        }

        private void btnContactSupport_Click(object sender, EventArgs e)
        {
            // Enter in any text box also routes here, so this guard blocks submission while fields
            // are invalid or an upload is still running.
            if (!btnContactSupport.Enabled)
            {
                return;
            }

            // Changed values are written back so that the next Credentials prefill shows them.
            if (ptxtBoxName.Text != AccountsManager.Instance.SupportUser
                || ptxtBoxEmail.Text != AccountsManager.Instance.SupportEmail)
            {
                AccountsManager.Instance.SupportUser = ptxtBoxName.Text;
                AccountsManager.Instance.SupportEmail = ptxtBoxEmail.Text;
            }
            SettingsPanel_progressBar.Visible = true;
            SettingsPanel_progressBar.Value = 0;
            // Replaces the designer's maximum of 100 with 14 for the progress values reported
            // during log creation.
            SettingsPanel_progressBar.Maximum = 14;
            SettingsPanel_labelProgress.Text = string.Empty;
            SettingsPanel_labelProgress.Visible = true;
            // Stays disabled until ContactSupport_progress reports a finished result that was not
            // handed to the service.
            btnContactSupport.Enabled = false;
            // Results come back through the ContactSupport_progress subscription.
            ContactSupport.CreateLogZip();
        }
    }
}
