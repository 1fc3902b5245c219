using System.Drawing;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Properties;

namespace DraroTix.Controls.Buttons;

public class BackButton : PictureButton
{
	/// <summary>
	/// This is a transparent image button that swaps its image on hover.
	/// </summary>
	public BackButton()
	{
		// Picture Button properties
		this.BackColor = Color.Transparent;
		// use semi transparent color to create a smooth effect when the color changes on mouse move
		PictureBackColor = this.BackColor;
		ImageHover = Resources.back_hover;
		ImageNormal = Resources.back;
		// do not support parent color - so control move does not moves it
		LinkToParent = false;

		// Control properties
		this.Location = new System.Drawing.Point( 480, 9 );
		this.Margin = new Padding( 5 );
		this.Size = new System.Drawing.Size( 35, 14 );
	}

	protected override void OnClick( System.EventArgs e )
	{
		// Logged before base.OnClick raises Click, so the entry comes before any handler runs.
		DraroTix.Log.WriteLine("Back Button pressed");
		base.OnClick( e );
	}
}
