using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons;

internal class DetailsButton : PictureButton
{
	/// <summary>
	/// This is a transparent 20×20 image button. Unlike the others, it does not override OnClick,
	/// so its clicks are not logged.
	/// </summary>
	public DetailsButton()
	{
		// Picture Button properties
		this.BackColor = Color.Transparent;
		// use semi transparent color to create a smooth effect when the color changes on mouse move
		PictureBackColor = this.BackColor;
		ImageHover = Resources.details_hover;
		ImageNormal = Resources.details_icon;
		// do not support parent color - so control move does not moves it
		LinkToParent = false;

		// Control properties
		this.Margin = new Padding( 5 );
		this.Size = new Size( 20, 20 );
	}
}
