using System.Drawing;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons;

public class CloseButtonBig : PictureButton
{
	/// <summary>
	/// This is a 24×24 transparent cross button; it is larger than CloseButton.
	/// </summary>
	public CloseButtonBig()
	{
		// Picture Button properties
		this.BackColor = Color.Transparent;
		// use semi transparent color to create a smooth effect when the color changes on mouse move
		PictureBackColor = this.BackColor;
		ImageHover = Resources.crossHover;
		ImageNormal = Resources.crossNormal;
		// do not support parent color - so control move does not moves it
		LinkToParent = false;

		// Control properties
		this.Margin = new Padding( 5 );
		this.Size = new System.Drawing.Size( 24, 24 );
	}

	protected override void OnClick( System.EventArgs e )
	{
		// Logged before base.OnClick raises Click, so the entry comes before any handler runs.
		DraroTix.Log.WriteLine("CloseButton (big) pressed");
		base.OnClick( e );

	}
}
