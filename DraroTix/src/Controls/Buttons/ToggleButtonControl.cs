/*
 * Runs a two-segment toggle in which one of two flat buttons is shown as selected, tracked by the
 * single flag isLeftBtnSelected. Mouse clicks on either button go through the same public
 * ClickLeftButton and ClickRightButton methods that callers can use. Those methods change the
 * flag, restyle both buttons and raise LeftButtonClick or RightButtonClick, but only when the
 * selection actually changes. OnPaint clips the control to rounded corners and draws a grey frame
 * around it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Model;

namespace DraroTix.Controls.Buttons;

public class ToggleButtonControl : UserControl
{
	/// <summary>
	/// Starts true, so the left button is styled as selected when InitializeComponent calls
	/// UpdateButtonStyles.
	/// </summary>
	private bool isLeftBtnSelected = true; // Track which one is selected
	#region Control Initializer
	public ToggleButtonControl()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.AutoScaleMode = AutoScaleMode.Font;

		// using code to create the buttons
		btnLeft = new System.Windows.Forms.Button();
		btnRight = new System.Windows.Forms.Button();
		this.SuspendLayout();

		// 
		// btnLeft
		// 
		btnLeft.Location = new System.Drawing.Point( 5, 4 );
		btnLeft.Size = new System.Drawing.Size( 90, 25 );
		btnLeft.Text = "Left";
		btnLeft.Font = new Font( "Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
		btnLeft.Click += new System.EventHandler( BtnLeft_Click );
		btnLeft.FlatStyle = FlatStyle.Flat;
		btnLeft.FlatAppearance.BorderSize = 0;

		// 
		// btnRight
		// 
		btnRight.Location = new System.Drawing.Point( 95, 4 );
		btnRight.Size = new System.Drawing.Size( 90, 25 );
		btnRight.Text = "Right";
		btnRight.Font = new Font( "Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
		btnRight.Click += new System.EventHandler( BtnRight_Click );
		btnRight.FlatStyle = FlatStyle.Flat;
		btnRight.FlatAppearance.BorderSize = 0;

		// 
		// ToggleButtonControl
		// 
		this.Controls.Add( btnLeft );
		this.Controls.Add( btnRight );
		this.Name = "ToggleButtonControl";
		this.Size = new System.Drawing.Size( 190, 33 );
		this.ResumeLayout( false );

		// Set initial state
		UpdateButtonStyles();
	}

	#endregion

	#endregion
	#region Buttons click handling

	public void SetBtnTexts(string leftText, string rightText)
	{
		btnLeft.Text = leftText;
		btnRight.Text = rightText;
	}
	/// <summary>
	/// Clicking the side that is already selected does nothing: no restyle and no event. For
	/// example, calling this right after construction raises nothing.
	/// </summary>
	public void ClickLeftButton()
	{
		if( !isLeftBtnSelected )
		{
			isLeftBtnSelected = true;
			UpdateButtonStyles();
			// The event is raised after the colors are updated, so the control already looks
			// switched when handlers run.
			OnLeftButtonClick( EventArgs.Empty );
		}
	}
	public void ClickRightButton()
	{
		if( isLeftBtnSelected )
		{
			isLeftBtnSelected = false;
			UpdateButtonStyles();
			OnRightButtonClick( EventArgs.Empty );
		}
	}
	private void BtnLeft_Click( object? sender, EventArgs e )
	{
		ClickLeftButton();
	}

	private void BtnRight_Click( object? sender, EventArgs e )
	{
		ClickRightButton();
	}

	/// <summary>
	/// Update the styling of the buttons
	/// </summary>

	private void UpdateButtonStyles()
	{
		// The selected side gets LightGreen4 with Green1 text, and the other side gets White1 with
		// Grey1.
		btnLeft.BackColor = isLeftBtnSelected ? CytelioColors.LightGreen4 : CytelioColors.White1;
		btnLeft.ForeColor = isLeftBtnSelected ? CytelioColors.Green1 : CytelioColors.Grey1;
		btnRight.BackColor = !isLeftBtnSelected ? CytelioColors.LightGreen4 : CytelioColors.White1;
		btnRight.ForeColor = !isLeftBtnSelected ? CytelioColors.Green1 : CytelioColors.Grey1;
	}
	#endregion

	#region Paint border frame around all control



	protected override void OnPaint( PaintEventArgs e )
	{
		base.OnPaint( e );

		// Define round corners
		using( GraphicsPath path = new GraphicsPath() )
		{
			// Each arc sits in a box of radius by radius. For the default 190×33 size, the right
			// arcs start at x=185 and the bottom arcs at y=28.
			int radius = 5; // set desired rounded corner radius
			path.AddArc( 0, 0, radius, radius, 180, 90 ); // Top-left
			path.AddArc( Width - radius, 0, radius, radius, 270, 90 ); // Top-right
			path.AddArc( Width - radius, Height - radius, radius, radius, 0, 90 ); // Bottom-right
			path.AddArc( 0, Height - radius, radius, radius, 90, 90 ); // Bottom-left
			path.CloseFigure();

			// Set the control's region to round corners
			this.Region = new Region( path );
		}
		using( Pen borderPen = new Pen( CytelioColors.Grey3, 2 ) )
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Subtracting 1 keeps the right and bottom edges of the pen inside the control.
			e.Graphics.DrawRectangle( borderPen, 0, 0, this.Width - 1, this.Height - 1 );
		}
	}
	#endregion

	#region Event handling
	public event EventHandler? LeftButtonClick;
	public event EventHandler? RightButtonClick;

	protected virtual void OnLeftButtonClick( EventArgs e )
	{
		LeftButtonClick?.Invoke( this, e );
	}
	protected virtual void OnRightButtonClick( EventArgs e )
	{
		RightButtonClick?.Invoke( this, e );
	}
	#endregion
	#region Local Vars

	private System.ComponentModel.IContainer? components = null;
	private Button? btnLeft;
	private Button? btnRight;
	#endregion
}
