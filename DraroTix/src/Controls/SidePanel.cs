/*
 * Builds the left navigation column of side buttons and links each one to the screen it opens.
 * Clicking a button that is not already selected publishes GuiEvents.SetScreen with that button's
 * Tag. The highlight changes only when SetSelectedScreen is called. A UserFeedbackConfig event
 * shows or hides the feedback button. Pressing the left mouse button on empty panel space drags
 * the main window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Controls.Buttons;
using DraroTix.Model;

namespace DraroTix.Controls;

public partial class SidePanel : UserControl
{
	/// <summary>
	/// These are the standard Win32 values for a non-client left-button press and a title-bar hit.
	/// Sent together, they make the window move as if its caption were dragged.
	/// </summary>
	private const int WM_NCLBUTTONDOWN = 0xA1;
	private const int HT_CAPTION = 2;

	/// <summary> Side buttons by the screen they open.</summary>
	public Dictionary<MainParts, SideButton> mButtons = new Dictionary<MainParts, SideButton>();

	public SidePanel()
	{
		this.RegisterAsserts();
		// Must run first, because the button fields are created inside it.
		InitializeComponent();

		sbtnHome.Selected = true;

		// each button holds the screen it opens
		sbtnHome.Tag = MainParts.Screen_Connect;
		// The Tag value is what sbtn_Click publishes, so each entry here decides which screen its
		// button opens.
		sbtnStats.Tag = MainParts.Screen_Statistics;
		sbtnUsers.Tag = MainParts.Screen_Users;
		sbtnSettings.Tag = MainParts.Screen_Settings;
		sbtnAbout.Tag = MainParts.Screen_About;
		sbtnUserFeedback.Tag = MainParts.Screen_UserFeedback;
		sbtnSupport.Tag = MainParts.Screen_Support;

		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_Home, sbtnHome );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_Stats, sbtnStats );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_Users, sbtnUsers );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_Settings, sbtnSettings );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_About, sbtnAbout );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_UserFeedback, sbtnUserFeedback );
		PrinoRixMainForm.Instance._mainPart.Add( MainParts.Side_Support, sbtnSupport );

		// This map is keyed by the same Screen values as the Tags, so SetSelectedScreen can find a
		// button from the screen it is given. Dictionary.Add throws if a key is added twice.
		mButtons.Add( MainParts.Screen_Connect, sbtnHome );
		mButtons.Add( MainParts.Screen_Statistics, sbtnStats );
		mButtons.Add( MainParts.Screen_Users, sbtnUsers );
		mButtons.Add( MainParts.Screen_Settings, sbtnSettings );
		mButtons.Add( MainParts.Screen_About, sbtnAbout );
		mButtons.Add( MainParts.Screen_UserFeedback, sbtnUserFeedback );
		mButtons.Add( MainParts.Screen_Support, sbtnSupport );

		labelVersion.Text = "V " + Model.InstalledVersion.ToString();

		EventManager.Instance.Subscribe( GuiEvents.UserFeedbackConfig, SetUserFeedbackConfig, "" );
	}

	private void SetUserFeedbackConfig( object msg )
	{
		// Messages of any other type are ignored. The feedback button starts hidden in
		// InitializeComponent and stays hidden until a config enables it.
		if( msg is S2cUserFeedbackConfig cfg )
		{
			WinFormsUtils.InvokeIfRequired( sbtnUserFeedback, () =>
			{
				sbtnUserFeedback.Visible = cfg.IsUserFeedbackEnabled;
			} );
		}
	}

	private void sbtn_Click( object sender, EventArgs e )
	{
		DraroTix.Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, string.Format( "{0}.{1} {2}", Name, MethodBase.GetCurrentMethod().Name, sender ) );

		// clicking the already selected button does nothing
		foreach( object b in panel1.Controls )
		{
			// Only an already selected sender stops here, so clicking the current screen's button
			// publishes nothing.
			if( b is SideButton button && b == sender && button.Selected )
			{
				return;
			}
		}
		EventManager.Instance.publish( GuiEvents.SetScreen, ( sender as SideButton ).Tag );
	}

	/// <summary> Mark the button of the given screen as selected.</summary>
	public void SetSelectedScreen( MainParts screen )
	{
		DraroTix.Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, string.Format( "{0}.{1}: {2}", Name, MethodBase.GetCurrentMethod().Name, screen ) );
		// An unknown screen leaves the current highlight as it is.
		if( !mButtons.ContainsKey( screen ) )
		{
			return;
		}
		// Clearing every button first ensures exactly one mapped button stays selected; for
		// example, Screen_Users ends with only sbtnUsers selected.
		foreach( SideButton b in mButtons.Values )
		{
			b.Selected = false;
		}
		mButtons[screen].Selected = true;
	}

	/// <summary> Drag the main window by the side panel.</summary>
	private void panel1_MouseDown( object sender, MouseEventArgs e )
	{
		base.OnMouseDown( e );
		if( e.Button == MouseButtons.Left )
		{
			NativeMethods.ReleaseCapture();
			NativeMethods.SendMessage( PrinoRixMainForm.Instance.Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero );
		}
	}
}
