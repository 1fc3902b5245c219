/*
 * A side-bar button made of a panel holding a picture box above a label; the children's click,
 * hover and leave events are re-raised as this control's own, so callers subscribe on the
 * SideButton only. Hover, focus entry and every child hover call HandleMouseHover, which shows
 * ImageHover and white text. Every leave path calls HandleMouseLeave, which restores ImageSelected
 * or ImageRest only once the cursor has left the panel. Setting Selected swaps the image at once,
 * and an Enter key press sets it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls.Buttons
{
    /// <summary>
    /// A button that prints an image and text, is always on the side and will appear highlighted when hovered
    /// The TextVisible property hides the label and stretches the picture over its place
    /// </summary>
    public class SideButton : UserControl
    {
        /// <summary>
        /// Decides which rest image HandleMouseLeave restores and whether the label stays white;
        /// within this class only an Enter key press sets it.
        /// </summary>
        private bool _selected;
        #region Fields

        private bool _textVisible = true;

        #endregion
        #region Ctor
        public SideButton()
        {
            this.RegisterAsserts();
            InitializeComponent();
            DoubleBuffered = true;
            label1.Font = new Font("Segoe UI", 13, FontStyle.Regular, GraphicsUnit.Pixel);
        }
        #endregion

        #region Events

        private void PictureBox1_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, "PictureBox_Click " + Name);
            // base.OnClick is called directly so Click is raised for the whole control, with empty
            // arguments instead of the child's.
            base.OnClick(EventArgs.Empty);
        }
        private void PictureBox1_MouseHover(object sender, EventArgs e)
        {
            HandleMouseHover();
            base.OnMouseHover(e);
        }
        private void Label1_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, "Label1_Click " + Name);
            base.OnClick(EventArgs.Empty);
        }
        private void Label1_MouseHover(object sender, EventArgs e)
        {
            HandleMouseHover();
            base.OnMouseHover(e);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"OnKeyPress {e} {Name}");
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Selected is set before Click is raised, so Click handlers already see the button
                // as selected.
                Selected = true;
                base.OnClick(EventArgs.Empty);
            }
        }
        protected override void OnEnter(EventArgs e)
        {
            HandleMouseHover();
            base.OnEnter(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            HandleMouseHover();
            base.OnMouseHover(e);
        }
        private void PictureBox1_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave("PictureBox_MouseLeave");
            base.OnMouseLeave(e);
        }
        private void Label1_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave("Label1_MouseLeave");
            base.OnMouseLeave(e);
        }
        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave("panel1_MouseLeave");
            base.OnMouseLeave(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            HandleMouseLeave("OnLeave");
            base.OnLeave(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            HandleMouseLeave("OnMouseLeave");
            base.OnMouseLeave(e);
        }
        private void HandleMouseHover()
        {
            pictureBox1.BackgroundImage = ImageHover;
            label1.ForeColor = Color.White;
        }
        /// <summary>
        /// Moving between picture, label and panel raises a leave on the part being left while the
        /// cursor is still inside the panel, so the image is restored only once the cursor is
        /// outside; the label colour is updated either way.
        /// </summary>
        private void HandleMouseLeave(string msg)
        {
            if (NotInBounds(msg))
            {
                pictureBox1.BackgroundImage = Selected ? ImageSelected : ImageRest;
            }
            label1.ForeColor = (Selected) ? Color.White : CytelioColors.LightGrey2;
        }
        private bool NotInBounds(string msg)
        {
            // panel1 sits at (0, 0) in a 70 by 70 control, so its Bounds match its client area and
            // a point from PointToClient can be tested against them; a cursor at panel point (35,
            // 80) gives false, so the rest image returns.
            var r = panel1.Bounds.Contains(panel1.PointToClient(Cursor.Position));
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"{msg} {Name} {panel1.PointToClient(Cursor.Position)} {r}");
            // Cursor.Position is relative to the whole screen, but I need the position relative to the panel
            return !r;
        }
        #endregion
        #region Properties

        public Image ImageSelected { get; set; }
        public Image ImageRest { get; set; }
        public Image ImageHover { get; set; }
        public bool TextVisible
        {
            get
            {
                return _textVisible;
            }
            set
            {
                _textVisible = value;
                label1.Visible = _textVisible;
                // Hiding the label lets the picture cover the label's space: with the designer
                // label height of 27, the picture becomes 54 pixels high instead of 27.
                pictureBox1.Height = _textVisible ? 27 : 27 + label1.Height;
            }
        }
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"Selected {Name} {_selected}");
                pictureBox1.BackgroundImage = Selected ? ImageSelected : ImageRest;
            }
        }
        public string LabelText { get { return label1.Text; } set { label1.Text = value; } }
        /// <summary>
        /// Only the getter is overridden, so Font reports the label's font while setting Font still
        /// goes to the base setter and leaves the label unchanged.
        /// </summary>
        public override Font Font { get { return label1.Font; } }

        private void panel1_MouseHover(object sender, EventArgs e)
        {
            HandleMouseHover();
            base.OnMouseHover(e);
        }
        #endregion
        #region Designer
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label label1;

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
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(34, 44, 51);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(70, 70);
            panel1.TabIndex = 0;
            panel1.TabStop = true;
            panel1.MouseLeave += panel1_MouseLeave;
            panel1.MouseHover += panel1_MouseHover;
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(70, 27);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            pictureBox1.Click += PictureBox1_Click;
            pictureBox1.MouseLeave += PictureBox1_MouseLeave;
            pictureBox1.MouseHover += PictureBox1_MouseHover;
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label1.ForeColor = Color.FromArgb(189, 192, 194);
            label1.Location = new Point(1, 29);
            label1.Name = "label1";
            label1.Size = new Size(68, 27);
            label1.TabIndex = 0;
            label1.Text = "Settings";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Click += Label1_Click;
            label1.MouseLeave += Label1_MouseLeave;
            label1.MouseHover += Label1_MouseHover;
            // 
            // SideButton
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "SideButton";
            Size = new Size(70, 70);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
