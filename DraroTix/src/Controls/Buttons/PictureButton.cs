/*
 * A user control that acts as a button by filling itself with a docked picture box whose
 * background image shows the state. Clicks on the picture box and Enter key presses both become
 * this control's Click. Hovering the picture box shows ImageHover, and leaving it falls back to
 * ImageParentHover or ImageNormal depending on _parentHover. When LinkToParent is true at Load,
 * the parent's hover, mouse-leave, focus-enter and focus-leave events are also hooked, so the
 * whole parent works as a hover zone.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls.Buttons
{
    /// <summary>
    /// This class is a control that behaves as a button that is made out of a picture box
    /// You can set three images for the three states of the button - Normal, Hover and Parent Hover
    /// </summary>
    public class PictureButton : UserControl
    {
        #region Constructor
        /// <summary>
        /// True while the pointer or focus is treated as being on the parent; read when the picture
        /// box itself is left, to choose between the parent-hover and normal image.
        /// </summary>
        protected bool _parentHover;
        private bool _selected;
        
        public PictureButton()
        {
            AssertsExtentions.RegisterAsserts(this);

            Font = new Font("Microsoft Sans Serif", 10.0F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
            pictureBox1.Click += PictureBox1_Click;
            pictureBox1.MouseHover += PictureBox1_MouseHover;
            pictureBox1.MouseLeave += PictureBox1_MouseLeave;
        }
        #endregion
        #region Propperites
        public Color PictureBackColor
        {
            get { return pictureBox1.BackColor; }
            set
            {
                pictureBox1.BackColor = value;
            }
        }
        public virtual bool LinkToParent { get; set; }
        #endregion
        #region Key Events

        /// <summary>
        /// The base handler runs first; Enter then raises Click, so keyboard users reach the same
        /// handlers as a mouse click.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Enter)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " Click");
                OnClick(new EventArgs());
            }
        }

        #endregion
        #region Events

        protected void PictureBox1_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " Click");
            OnClick(new EventArgs());
        }
        protected void Parent_MouseLeave(object sender, EventArgs e)
        {
            _parentHover = false;
            pictureBox1.BackgroundImage = _selected ? ImageHover : ImageNormal;
            Invalidate();
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " Parent_MouseLeave");
        }
        protected void Parent_MouseHover(object sender, EventArgs e)
        {
            _parentHover = true;
            pictureBox1.BackgroundImage = _selected ? ImageHover : ImageParentHover;
            Invalidate();
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " Parent_MouseHover");
        }
        protected void PictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the picture box does not reset _parentHover, so with a linked parent the
            // button returns to the parent-hover image rather than the normal one.
            pictureBox1.BackgroundImage = _parentHover ? ImageParentHover : ImageNormal;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " PictureBox1_MouseLeave");
        }
        protected void PictureBox1_MouseHover(object sender, EventArgs e)
        {
            pictureBox1.BackgroundImage = ImageHover;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " PictureBox1_MouseHover");
        }
        #endregion
        #region Propperites and Events 2 

        public Image ImageNormal { get; set; }
        public Image ImageHover { get; set; }
        public Image ImageParentHover { get; set; }

        /// <summary>
        /// Runs on the Load event, after designer properties are applied, so LinkToParent is read
        /// once here and changing it later hooks nothing; Parent must be set by then when
        /// LinkToParent is true.
        /// </summary>
        protected void PictureButton_Load(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " PictureButton_Load");
            pictureBox1.BackgroundImage = ImageNormal;
            if (LinkToParent)
            {
                Parent.MouseHover += Parent_MouseHover;
                Parent.MouseLeave += Parent_MouseLeave;
                Parent.Enter += Parent_Enter;
                Parent.Leave += Parent_Leave;
            }
        }

        private void Parent_Leave(object sender, EventArgs e)
        {
            // Focus can leave the parent while the pointer is still over it, so the screen cursor
            // position is converted to parent client coordinates and hover is cleared only
            // outside; with a 200 by 40 parent, (50, 20) keeps the hover while (0, 20) or (200,
            // 20) clears it.
            var p = Parent.PointToClient(Cursor.Position);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"{Name} Parent_Leave Cursor={Cursor.Position} PointToClient={p} {Parent.Bounds} " +
                                                                                  $"{p.X <= 0 || p.X >= Parent.Bounds.Width || p.Y <= 0 || p.Y >= Parent.Bounds.Height}");
            if (p.X <= 0 || p.X >= Parent.Bounds.Width || p.Y <= 0 || p.Y >= Parent.Bounds.Height)
            {
                _parentHover = false;
                pictureBox1.BackgroundImage = _selected ? ImageHover : ImageNormal;
                Invalidate();
            }
        }

        private void Parent_Enter(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, Name + " Parent_Enter");
            _parentHover = true;
            pictureBox1.BackgroundImage = _selected ? ImageHover : ImageParentHover;
            Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            pictureBox1.BackColor = System.Drawing.Color.White;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(150, 150);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // PictureButton
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox1);
            Name = "PictureButton";
            Load += PictureButton_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        
        #endregion
    }
}
