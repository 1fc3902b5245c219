/*
 * Defines three flat-style WinForms buttons that differ in palette and in which highlight cue they
 * use. Each constructor sets a Segoe UI 12.25 font and FlatAppearance colors from CytelioColors.
 * The focus handlers (OnEnter, OnLeave) and pointer handlers (OnMouseEnter, OnMouseLeave) then
 * switch one property or pair of properties between a resting and a highlighted value. Focus and
 * pointer write the same properties, so whichever leave event comes last decides the look: a
 * focused button returns to rest when the pointer moves off it. All three turn off the standard
 * dotted focus rectangle.
 */
namespace DraroTix
{
    using System.Drawing;
    using System.Windows.Forms;
    using System;
    using Controls;

    /// <summary>
    /// Filled primary button whose only hover and focus cue is a 2-pixel Green2 border; the fill
    /// changes only while the mouse is pressed.
    /// </summary>
    public class NormalBgButton : Button
    {
        public NormalBgButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("Segoe UI", 12.25f);
            this.ForeColor = Color.White;
            this.BackColor = CytelioColors.Green1;
            this.FlatAppearance.BorderSize = 0;
            // MouseOverBackColor and CheckedBackColor equal BackColor, so the flat style shows no
            // fill change on hover or when checked.
            this.FlatAppearance.MouseOverBackColor = CytelioColors.Green1;
            this.FlatAppearance.MouseDownBackColor = CytelioColors.Green2;
            this.FlatAppearance.CheckedBackColor = CytelioColors.Green1;
            this.FlatAppearance.BorderColor = CytelioColors.Green2;
        }

        protected override void OnEnter(EventArgs e)
        {
            this.FlatAppearance.BorderSize = 2;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.FlatAppearance.BorderSize = 0;
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.FlatAppearance.BorderSize = 2;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.FlatAppearance.BorderSize = 0;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Without the dotted rectangle, the border raised in OnEnter is the only visible
        /// keyboard-focus cue.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Outlined counterpart on a light fill: the 2-pixel border always stays, and focus or hover
    /// recolors text and border together from Green1 to Green2.
    /// </summary>
    public class NormalBgButtonSecondary : Button
    {
        public NormalBgButtonSecondary()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("Segoe UI", 12.25f);
            this.ForeColor = CytelioColors.Green1;
            this.BackColor = CytelioColors.White1;
            this.FlatAppearance.BorderSize = 2;
            // The hover fill is Color.White rather than the resting White1, and a press fills with
            // LightGreen1.
            this.FlatAppearance.MouseOverBackColor = Color.White;
            this.FlatAppearance.MouseDownBackColor = CytelioColors.LightGreen1;
            this.FlatAppearance.BorderColor = CytelioColors.Green1;
        }

        protected override void OnEnter(EventArgs e)
        {
            this.ForeColor = CytelioColors.Green2;
            this.FlatAppearance.BorderColor = CytelioColors.Green2;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.ForeColor = CytelioColors.Green1;
            this.FlatAppearance.BorderColor = CytelioColors.Green1;
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.ForeColor = CytelioColors.Green2;
            this.FlatAppearance.BorderColor = CytelioColors.Green2;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.ForeColor = CytelioColors.Green1;
            this.FlatAppearance.BorderColor = CytelioColors.Green1;
            base.OnMouseLeave(e);
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Green-filled button with a fixed 2-pixel border that is white at rest and LightGreen3 while
    /// focused or hovered, so only the border color changes between states.
    /// </summary>
    public class GreenBgButtonSecondary : Button
    {
        public GreenBgButtonSecondary()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("Segoe UI", 12.25f);
            this.ForeColor = Color.White;
            this.BackColor = CytelioColors.Green1;
            this.FlatAppearance.BorderSize = 2;
            this.FlatAppearance.MouseOverBackColor = CytelioColors.Green1;
            this.FlatAppearance.MouseDownBackColor = CytelioColors.Green2;
            this.FlatAppearance.CheckedBackColor = CytelioColors.Green1;
            this.FlatAppearance.BorderColor = Color.White;
        }

        protected override void OnEnter(EventArgs e)
        {
            this.FlatAppearance.BorderColor = CytelioColors.LightGreen3;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.FlatAppearance.BorderColor = Color.White;
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.FlatAppearance.BorderColor = CytelioColors.LightGreen3;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.FlatAppearance.BorderColor = Color.White;
            base.OnMouseLeave(e);
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
