/*
 * Base class for the main window's screens. A left click on a screen's background starts dragging
 * the main form as if its caption were pressed. IsVisible records whether the screen is attached
 * to a parent, so subclasses can run their setup when the screen is shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    /// <summary>
    /// Represents a UI Screen the occupies an area of the main frame.
    /// </summary>
    public class Screen : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public Screen()
        {
            Model.AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
            //to avoid the font change requierement from the designer version to version
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Releasing mouse capture and sending WM_NCLBUTTONDOWN with HTCAPTION to the main
                // form hands the drag to the normal window-move handling of Windows.
                NativeMethods.ReleaseCapture();
                NativeMethods.SendMessage(PrinoRixMainForm.Instance.Handle, NativeMethods.WM_NCLBUTTONDOWN, (IntPtr)NativeMethods.HTCAPTION, IntPtr.Zero);
            }
        }

        protected bool IsVisible { get; set; }
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Set here before subclasses read it, since their overrides call this base method
            // first.
            this.IsVisible = this.Parent != null;
            if (this.IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Visible");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
