/*
 * A 20 by 20 radio button made of a picture box whose background image is one of four resources,
 * chosen by SetImage from the checked and hover flags. Clicking the picture or pressing Enter only
 * sets Checked to true and raises Click; nothing in this class clears it or touches other radio
 * buttons. Focus entry and leave set the hover flag the same way mouse hover and leave do.
 */
using System;
using System.Windows.Forms;
using DraroTix.Model;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons
{
    public class URadioButton : UserControl
    {
        private bool _checked;
        private bool _hover;
        
        #region Ctor
        public URadioButton()
        {
            this.RegisterAsserts();
            InitializeComponent();
            pictureBox1.BackgroundImage = Resources.radio_button;
            pictureBox1.Click += PictureBox1_Click;
            pictureBox1.MouseHover += PictureBox1_MouseHover;
            pictureBox1.MouseLeave += PictureBox1_MouseLeave;
        }
        #endregion
        #region Events
        private void PictureBox1_MouseLeave(object sender, EventArgs e)
        {
            _hover = false;
            SetImage();
        }

        private void PictureBox1_MouseHover(object sender, EventArgs e)
        {
            _hover = true;
            SetImage();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
            // Checked is set before Click is raised, so handlers see the new state; base.OnClick
            // raises Click for this control because the click landed on the child picture box.
            Checked = true;
            base.OnClick(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Enter)
            {
                Checked = true;
                base.OnClick(new EventArgs());
            }
        }

        /// <summary>
        /// Each flag pair maps to one image: checked and hovered shows the check-hover image,
        /// unchecked and not hovered the plain radio image.
        /// </summary>
        private void SetImage()
        {
            if (_hover)
                pictureBox1.BackgroundImage = _checked ? Resources.radio_button_check_hover : Resources.radio_button_hover;
            else
                pictureBox1.BackgroundImage = _checked ? Resources.radio_button_check : Resources.radio_button;
        }
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                SetImage();
            }
        }
        /// <summary>
        /// Unlike the mouse handlers, focus changes run the base handler first and then update the
        /// image.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _hover = true;
            SetImage();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _hover = false;
            SetImage();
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
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(20, 20);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // URadioButton
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImage = Resources.radio_button;
            Controls.Add(pictureBox1);
            Name = "URadioButton";
            Size = new System.Drawing.Size(20, 20);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        
        #endregion
    }
}
