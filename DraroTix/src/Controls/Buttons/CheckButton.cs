/*
 * A flat, borderless checkbox drawn as a stretched background image that switches between a
 * checked and an empty resource whenever Checked is set. A click flips Checked before the base
 * click runs, so Click subscribers see the new state. An optional SelectableLabel can be attached
 * through Label: its clicks toggle the box too, and focus or mouse entry on the box, or hover on
 * the label, sets the label's Selected flag, while leaving either clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons
{
    public class CheckButton : Button
    {
        #region Fields

        private Size _size = new Size(18, 18);
        /// <summary>
        /// The constructor does not assign Checked, so the box starts unchecked with no background
        /// image until Checked is first set.
        /// </summary>
        private bool _checked;
        private SelectableLabel _label;
        #endregion
        #region Properties

        public string Text { get; set; } = string.Empty;

        #endregion
        #region Ctor
        public CheckButton()
        {
            this.RegisterAsserts();
            FlatAppearance.BorderSize = 0;
            BackgroundImageLayout = ImageLayout.Stretch;
            FlatStyle = FlatStyle.Flat;
        }
        #endregion
        #region Properties 2

        public new Size Size
        {
            get { return _size; }
            set { base.Size = _size; }
        }
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
                BackgroundImage = _checked ? Resources.check_box_clicked : Resources.check_box_empty;
            }
        }


        protected override void OnClick(EventArgs e)
        {
            // Toggle before base.OnClick so Click subscribers read the new value.
            Checked = !Checked;
            base.OnClick(e);
        }
        protected override void OnEnter(EventArgs e)
        {
            _label_Selected();
            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            _label_NotSelected();
            base.OnLeave(e);
        }
        /// <summary>
        /// Mouse entry and leave skip the base handlers and only update the label highlight.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            _label_Selected();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            _label_NotSelected();
        }
        protected override bool ShowFocusCues { get { return false; } }
        public SelectableLabel Label
        {
            get { return _label; }
            set
            {
                // Handlers are removed from the old label before the swap so a replaced label no
                // longer toggles this box; assigning null just detaches.
                if (_label != null)
                {
                    _label.Click -= _label_Click;
                    _label.MouseHover -= _label_MouseHover;
                    _label.MouseLeave -= _label_MouseLeave;
                }
                _label = value;
                if (_label != null)
                {
                    _label.Click += _label_Click;
                    _label.MouseHover += _label_MouseHover;
                    _label.MouseLeave += _label_MouseLeave;
                }
            }
        }

        private void _label_MouseLeave(object sender, EventArgs e)
        {
            _label_NotSelected();
        }

        private void _label_MouseHover(object sender, EventArgs e)
        {
            _label_Selected();
        }

        private void _label_Click(object sender, EventArgs e)
        {
            // Routes label clicks through OnClick, so they flip Checked and raise Click just as a
            // click on the box does.
            OnClick(e);
        }
        private void _label_Selected()
        {
            if (Label != null)
                Label.Selected = true;
        }
        private void _label_NotSelected()
        {
            if (Label != null)
                Label.Selected = false;
        }

        #endregion
        #region Designer

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CheckButton
            // 
            ForeColor = CytelioColors.Green1;
            ResumeLayout(false);
        }
        #endregion
    }
}
