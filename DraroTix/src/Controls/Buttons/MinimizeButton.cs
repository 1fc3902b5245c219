/*
 * A picture button preset with the minimize images, a fixed location and size and no parent hover
 * linking; a click logs, publishes the MinimizeToTray GUI event with the show-balloon-tip option,
 * then runs the base click.
 */
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons
{
    public class MinimizeButton : PictureButton
    {
        public MinimizeButton()
        {
            BackColor = Color.Transparent;
            ImageHover = Resources.minimize_hover;
            ImageNormal = Resources.minimize;
            LinkToParent = false;
            Location = new Point(480, 9);
            Margin = new Padding(5);
            Size = new Size(15, 14);
        }

        protected override void OnClick(System.EventArgs e)
        {
            Log.WriteLine("MinimizeButton pressed");
            EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Show);
            base.OnClick(e);
        }
    }
}
