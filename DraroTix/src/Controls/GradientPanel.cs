/*
 * A top-docked panel, 600 by 26, that turns a left-button press on itself into a window drag of
 * the main form. It does this by releasing mouse capture and sending the form a non-client
 * left-button-down on its caption.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DraroTix.Model;

namespace DraroTix.Controls {

    public class GradientPanel : Panel {
        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Vertical;

        public Color ColorFrom { get; set; } = CytelioColors.LightGrey3;

        public Color ColorTo { get; set; } = Color.White;

        /// <summary>
        /// Backs the hiding Size property; starts at the same 600 by 26 the constructor sets.
        /// </summary>
        Size _size = new Size(600, 26);

        public GradientPanel() {
            this.RegisterAsserts();
            ColorFrom = CytelioColors.LightGrey3;
            ColorTo = Color.White;
            Dock = DockStyle.Top;
            LinearGradientMode = LinearGradientMode.Vertical;
            Location = new System.Drawing.Point( 0, 0 );
            Margin = new Padding( 4 );
            Size = new Size( 600, 26 );
            SetStyle( ControlStyles.UserPaint, true );
        }

        protected override void OnPaintBackground( PaintEventArgs pevent ) {
            base.OnPaintBackground( pevent );
        }

        /// <summary>
        /// Hides Panel.Size with new, so only code that uses the GradientPanel type passes through
        /// here; the value is recorded and forwarded to the base size.
        /// </summary>
        public new Size Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                base.Size = _size;
            }
        }

        protected override void OnMouseDown( MouseEventArgs e ) {
            base.OnMouseDown( e );

            if ( e.Button == MouseButtons.Left ) {
                // Capture is released before the message is sent.
                NativeMethods.ReleaseCapture();
                // Send mouse down to the form for dragging.
                NativeMethods.SendMessage( PrinoRixMainForm.Instance.Handle, NativeMethods.WM_NCLBUTTONDOWN, (System.IntPtr)NativeMethods.HTCAPTION, System.IntPtr.Zero );
            }
        }
    }
}
