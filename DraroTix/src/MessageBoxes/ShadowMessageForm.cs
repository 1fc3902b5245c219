/*
 * Base borderless dialog. It sets itself up as a form that is placed manually, stays out of the
 * taskbar and reports Cancel unless something changes the result. Any left press on its surface
 * lets the user drag it. On load it attaches a drop shadow and clips itself to rounded corners.
 * Subclasses change the shadow colour by overriding DialogShadowColor and can stop dragging by
 * clearing draggable.
 */
using DraroTix.Model;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    public partial class ShadowMessageForm : Form
    {
        public Point OldLocation { get; set; } = Point.Empty;

        protected bool draggable = true;

        public ShadowMessageForm()
        {
            // The logging handlers are attached before InitializeComponent, so they are in place
            // before anything can create the form's window handle.
            this.RegisterAsserts();
            InitializeComponent();
            // Closing by any path that does not set a result, such as the system close command,
            // leaves Cancel as the outcome.
            DialogResult = DialogResult.Cancel;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }
        private Form UpperForm { get; set; }

        Dropshadow shadow;

        protected virtual Color DialogShadowColor { get { return Color.FromArgb(40, 40, 40); } }

        [DllImportAttribute("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
         );

        private void ShadowMessageForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left presses drag, and derived forms can set draggable to false to keep the
            // form in place.
            if (e.Button == MouseButtons.Left && draggable)
            {
                NativeMethods.ReleaseCapture();
                // Mouse capture is released first. Then a non-client left press on the caption is
                // sent, which makes Windows run its own move loop; that is how a form with no
                // border gets dragged.
                NativeMethods.SendMessage(this.Handle, NativeMethods.WM_NCLBUTTONDOWN, (IntPtr)NativeMethods.HTCAPTION, IntPtr.Zero);
            }
        }

        private void ShadowMessageForm_Load(object sender, EventArgs e)
        {
            Log.WriteLine(MethodBase.GetCurrentMethod().Name ?? "");
            if (!DesignMode)
            {
                shadow = new Dropshadow(this) { ShadowBlur = 10, ShadowSpread = 0, ShadowColor = DialogShadowColor };
                if (Region == null)
                {
                    // Clips the window to a rectangle 3 pixels smaller than the form, with 5-pixel
                    // rounded corners. At the designer size of 230 by 186 that gives 227 by 183.
                    // If a region is already set, loading removes it instead.
                    Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width - 3, Height - 3, 5, 5));
                }
                else
                {
                    Region = null;
                }
                shadow.RefreshShadow(true);
            }
        }
    }
}
