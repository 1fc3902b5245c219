/*
 * A read-only, multiline TextBox used as a label. The constructor fixes Multiline, ReadOnly and
 * TabStop on the base control, and the hiding properties ignore attempts to change them through
 * this type. Unless Selectable is set, WndProc drops focus, enable and cursor messages so the text
 * cannot take focus, and OnEnter passes focus on to NextControl when one is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix
{
    public class MultilineLabel : TextBox
    {
        private bool selectable;
        private BorderStyle _BorderStyle;
        const int WM_SETFOCUS = 0x7;
        const int WM_ENABLE = 0xA;
        const int WM_SETCURSOR = 0x20;

        public MultilineLabel()
        {
            this.RegisterAsserts();
            base.Multiline = true;
            base.ReadOnly = true;
            base.TabStop = false;
        }

        /// <summary>
        /// The new keyword only hides the base property; code holding a TextBox reference still
        /// reaches base.ReadOnly.
        /// </summary>
        public new bool ReadOnly
        {
            get { return true; }
            set { }
        }

        public new bool TabStop
        {
            get { return false; }
            set { }
        }

        public bool Selectable
        {
            get
            {
                return this.selectable;
            }
            set
            {
                this.selectable = value;
                // Selectable also sets base.TabStop, so only a selectable label takes part in the
                // tab order.
                base.TabStop = value;
            }
        }

        public new BorderStyle BorderStyle
        {
            get
            {
                return _BorderStyle;
            }
            set
            {
                _BorderStyle = base.BorderStyle = value;
            }
        }

        public new bool Multiline
        {
            get { return true; }
            set { }
        }

        public Control NextControl { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (NextControl != null)
            {
                NextControl.Select();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // With selectable false, WM_SETFOCUS, WM_ENABLE and WM_SETCURSOR never reach the base
            // TextBox; every other message always passes through.
            if (selectable || (m.Msg != WM_SETFOCUS && m.Msg != WM_ENABLE && m.Msg != WM_SETCURSOR))
            {
                base.WndProc(ref m);
            }
        }
    }
}
