using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Controls.Buttons;
using DraroTix.Model;

namespace DraroTix.Controls;
public partial class SidePanel
{
	/// <summary> Required designer variable.</summary>
	private IContainer? components = null;

	/// <summary> Clean up any resources being used.</summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof( SidePanel ));
		panel1 = new System.Windows.Forms.Panel();
		sbtnUserFeedback = new DraroTix.Controls.Buttons.SideButton();
		sbtnAbout = new DraroTix.Controls.Buttons.SideButton();
		sbtnSettings = new DraroTix.Controls.Buttons.SideButton();
		sbtnUsers = new DraroTix.Controls.Buttons.SideButton();
		sbtnStats = new DraroTix.Controls.Buttons.SideButton();
		sbtnHome = new DraroTix.Controls.Buttons.SideButton();
		sbtnSupport = new DraroTix.Controls.Buttons.SideButton();
		labelVersion = new System.Windows.Forms.Label();
		panel1.SuspendLayout();
		SuspendLayout();
		// 
		// panel1
		// 
		panel1.Controls.Add( sbtnUserFeedback );
		panel1.Controls.Add( sbtnAbout );
		panel1.Controls.Add( sbtnSettings );
		panel1.Controls.Add( sbtnUsers );
		panel1.Controls.Add( sbtnStats );
		panel1.Controls.Add( sbtnHome );
		panel1.Controls.Add( sbtnSupport );
		panel1.Controls.Add( labelVersion );
		panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		panel1.Location = new System.Drawing.Point( 0, 0 );
		panel1.Margin = new System.Windows.Forms.Padding( 6 );
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size( 140, 1250 );
		panel1.TabIndex = 0;
		panel1.MouseDown += panel1_MouseDown;
		// 
		// sbtnUserFeedback
		// 
		sbtnUserFeedback.ImageHover = (Image)resources.GetObject( "sbtnUserFeedback.ImageSelected" );
		sbtnUserFeedback.ImageRest = (Image)resources.GetObject( "sbtnUserFeedback.ImageRest" );
		sbtnUserFeedback.ImageSelected = (Image)resources.GetObject( "sbtnUserFeedback.ImageSelected" );
		sbtnUserFeedback.LabelText = "Feedback";
		sbtnUserFeedback.Location = new System.Drawing.Point( 2, 790 );
		sbtnUserFeedback.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnUserFeedback.Name = "sbtnUserFeedback";
		sbtnUserFeedback.Selected = false;
		sbtnUserFeedback.Size = new System.Drawing.Size( 140, 104 );
		sbtnUserFeedback.TabIndex = 5;
		sbtnUserFeedback.TextVisible = true;
		sbtnUserFeedback.Visible = false;
		sbtnUserFeedback.Click += sbtn_Click;
		// 
		// sbtnAbout
		// 
		sbtnAbout.ImageHover = (Image)resources.GetObject( "sbtnAbout.ImageHover" );
		sbtnAbout.ImageRest = (Image)resources.GetObject( "sbtnAbout.ImageRest" );
		sbtnAbout.ImageSelected = (Image)resources.GetObject( "sbtnAbout.ImageSelected" );
		sbtnAbout.LabelText = "About";
		sbtnAbout.Location = new System.Drawing.Point( 2, 790 );
		sbtnAbout.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnAbout.Name = "sbtnAbout";
		sbtnAbout.Selected = false;
		sbtnAbout.Size = new System.Drawing.Size( 140, 135 );
		sbtnAbout.TabIndex = 4;
		sbtnAbout.TextVisible = true;
		sbtnAbout.Visible = false;
		sbtnAbout.Click += sbtn_Click;
		// 
		// sbtnSettings
		// 
		sbtnSettings.ImageHover = (Image)resources.GetObject( "sbtnSettings.ImageHover" );
		sbtnSettings.ImageRest = (Image)resources.GetObject( "sbtnSettings.ImageRest" );
		sbtnSettings.ImageSelected = (Image)resources.GetObject( "sbtnSettings.ImageSelected" );
		sbtnSettings.LabelText = "Settings";
		sbtnSettings.Location = new System.Drawing.Point( 2, 498 );
		sbtnSettings.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnSettings.Name = "sbtnSettings";
		sbtnSettings.Selected = false;
		sbtnSettings.Size = new System.Drawing.Size( 140, 135 );
		sbtnSettings.TabIndex = 3;
		sbtnSettings.TextVisible = true;
		sbtnSettings.Click += sbtn_Click;
		// 
		// sbtnUsers
		// 
		sbtnUsers.ImageHover = (Image)resources.GetObject( "sbtnUsers.ImageHover" );
		sbtnUsers.ImageRest = (Image)resources.GetObject( "sbtnUsers.ImageRest" );
		sbtnUsers.ImageSelected = (Image)resources.GetObject( "sbtnUsers.ImageSelected" );
		sbtnUsers.LabelText = "Users";
		sbtnUsers.Location = new System.Drawing.Point( 2, 352 );
		sbtnUsers.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnUsers.Name = "sbtnUsers";
		sbtnUsers.Selected = false;
		sbtnUsers.Size = new System.Drawing.Size( 140, 135 );
		sbtnUsers.TabIndex = 2;
		sbtnUsers.TextVisible = true;
		sbtnUsers.Click += sbtn_Click;
		// 
		// sbtnStats
		// 
		sbtnStats.ImageHover = (Image)resources.GetObject( "sbtnStats.ImageHover" );
		sbtnStats.ImageRest = (Image)resources.GetObject( "sbtnStats.ImageRest" );
		sbtnStats.ImageSelected = (Image)resources.GetObject( "sbtnStats.ImageSelected" );
		sbtnStats.LabelText = "Stats";
		sbtnStats.Location = new System.Drawing.Point( 2, 206 );
		sbtnStats.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnStats.Name = "sbtnStats";
		sbtnStats.Selected = false;
		sbtnStats.Size = new System.Drawing.Size( 140, 135 );
		sbtnStats.TabIndex = 1;
		sbtnStats.TextVisible = true;
		sbtnStats.Click += sbtn_Click;
		// 
		// sbtnHome
		// 
		sbtnHome.ImageHover = (Image)resources.GetObject( "sbtnHome.ImageHover" );
		sbtnHome.ImageRest = (Image)resources.GetObject( "sbtnHome.ImageRest" );
		sbtnHome.ImageSelected = (Image)resources.GetObject( "sbtnHome.ImageSelected" );
		sbtnHome.LabelText = "Home";
		sbtnHome.Location = new System.Drawing.Point( 2, 60 );
		sbtnHome.Margin = new System.Windows.Forms.Padding( 12 );
		sbtnHome.Name = "sbtnHome";
		sbtnHome.Selected = false;
		sbtnHome.Size = new System.Drawing.Size( 140, 135 );
		sbtnHome.TabIndex = 0;
		sbtnHome.TextVisible = true;
		sbtnHome.Click += sbtn_Click;
		// 
		// sbtnSupport
		// 

		sbtnSupport.ImageHover = (Image)resources.GetObject("sbtnSupport.ImageSelected");
		sbtnSupport.ImageRest = (Image)resources.GetObject("sbtnSupport.ImageRest");
		sbtnSupport.ImageSelected = (Image)resources.GetObject("sbtnSupport.ImageSelected");
		sbtnSupport.LabelText = "Support";
		sbtnSupport.Location = new System.Drawing.Point(2, 644);
		sbtnSupport.Margin = new System.Windows.Forms.Padding(12);
		sbtnSupport.Name = "sbtnSupport";
		sbtnSupport.Selected = false;
		sbtnSupport.Size = new System.Drawing.Size(140, 135);
		sbtnSupport.TabIndex = 0;
		sbtnSupport.TextVisible = true;
		sbtnSupport.Click += sbtn_Click;


		// 
		// labelVersion
		// 
		labelVersion.BackColor = System.Drawing.Color.Transparent;
		labelVersion.Font = new System.Drawing.Font( "Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
		labelVersion.ForeColor = CytelioColors.LightGrey2;
		labelVersion.Location = new System.Drawing.Point( 14, 1190 );
		labelVersion.Name = "labelVersion";
		labelVersion.Size = new System.Drawing.Size( 126, 30 );
		labelVersion.Text = "V 1.234.568";
		// 
		// SidePanel
		// 
		AutoScaleDimensions = new System.Drawing.SizeF( 12F, 25F );
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.FromArgb( 34, 44, 51 );
		Controls.Add( panel1 );
		Margin = new System.Windows.Forms.Padding( 6 );
		Name = "SidePanel";
		Size = new System.Drawing.Size( 140, 1250 );
		panel1.ResumeLayout( false );
		ResumeLayout( false );
	}

	#endregion
	private System.Windows.Forms.Panel panel1;
	private Label labelVersion;

	private DraroTix.Controls.Buttons.SideButton sbtnHome;
	private DraroTix.Controls.Buttons.SideButton sbtnAbout;
	private DraroTix.Controls.Buttons.SideButton sbtnSettings;
	private DraroTix.Controls.Buttons.SideButton sbtnUsers;
	private DraroTix.Controls.Buttons.SideButton sbtnStats;
	private DraroTix.Controls.Buttons.SideButton sbtnUserFeedback;
	private DraroTix.Controls.Buttons.SideButton sbtnSupport;
}
