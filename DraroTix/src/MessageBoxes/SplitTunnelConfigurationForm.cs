/*
 * Confirmation dialog that tells the user which file will configure the split tunnel. GOT IT
 * closes it with OK, while CANCEL or Escape close it with Cancel. The caller sets FileName before
 * showing it so that the message names the file.
 */
using DraroTix.Controls.Buttons;
using System.Diagnostics;
using System;
using System.Windows.Forms;
using static DraroTix.Controls.CustomFonts;
using DraroTix.Controls;
using DraroTix.MessageBoxes;
using System.Drawing;

namespace DraroTix.MessageBoxes
{
    public partial class SplitTunnelConfigurationForm : ShadowMessageForm
    {
        public SplitTunnelConfigurationForm()
        {
            InitializeComponent();
            btnGotIt.Text = "GOT IT";
            btnCANCEL.Text = "CANCEL";
            // The _FileName initializer has already run at this point, so until FileName is
            // assigned the message shows an empty pair of quotes.
            multilineLabel1.Text = "The file ‘" + _FileName + "’ will be used to configure Prinorix split tunnel.";
            // Under Mono a family of a private font collection has no metrics (libgdiplus: FontFamilyNotFound), which
            // the text box asks for its height; there the installed family of the same name is taken.
            try { multilineLabel1.Font = new Font(GetFontFamily(CustomFontFamily.Roboto_Regular), 14f, FontStyle.Regular, GraphicsUnit.Pixel); }
            catch (ArgumentException) { multilineLabel1.Font = new Font(GetFontFamily(CustomFontFamily.Roboto_Regular).Name, 14f, FontStyle.Regular, GraphicsUnit.Pixel); }
        }

        string _FileName = string.Empty;
        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                // The whole message is rebuilt on every assignment, so the dialog shows the last
                // value set. A null value leaves the quotes empty, because concatenating null adds
                // nothing.
                multilineLabel1.Text = "The file ‘" + _FileName + "’ will be used to configure Prinorix split tunnel.";
            }
        }

        private void btnGotIt_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, "btnGotIt_Click");
            // Setting OK before Close makes a ShowDialog caller see OK rather than the Cancel
            // default from the base constructor.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCANCEL_Click(object sender, System.EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, "btnCANCEL_Click");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // The hidden Escape button is the form's CancelButton. Routing its click through
            // btnCANCEL_Click gives Escape the same logging and the same Cancel result.
            btnCANCEL_Click(sender, e);
        }
    }
}
