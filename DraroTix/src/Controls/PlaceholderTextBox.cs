using System;
using System.Windows.Forms;
using System.ComponentModel;
using DraroTix.Model;

namespace DraroTix.Controls;

/// <summary>
/// Replace the standard TextBox class. <br/>
/// Delegate TextChangedDelegate is used to get notification when the text is changed in the control.
/// </summary>
public class PlaceholderTextBox : UserControl
{
	private bool _password = false;
	#region TextChanged handling

	/// <summary>
	/// Event will give notification on every change of Text in the control.
	/// </summary>
	[Description("Event raised when the value of Text property is changed on Control.")]
	public event TextChangedDelegate? TextChanged;
	public delegate void TextChangedDelegate(object sender, string text);

	private void textBox1_TextChanged(object sender, EventArgs e)
	{
		// Runs on every change, including the placeholder written by PlaceholderText and Clear, so
		// with EMail on the placeholder is coloured too until those setters reset the colour.
		if( EMail )
		{
			// email must be validated on every character. the email may not be filled at all
			if( RegexUtilities.IsValidEmail( textBox1.Text ) )
			{
				textBox1.ForeColor = CytelioColors.Green1;
			}
			else
			{
				textBox1.ForeColor = CytelioColors.Red1;
			}
		}
		// Subscribers also receive the placeholder string when it is put back, so they should
		// check Valid before using the text.
		TextChanged?.Invoke( this, textBox1.Text );
	}
	#endregion

	/// <summary>
	/// Event will give notification when user pressed Enter Key.
	/// </summary>
	[Description("Event raised when user pressed the Enter key.")]
	public event EventHandler? EnterPressed;
	public event EventHandler? EscapePressed;

	protected virtual void OnEnterPressed(EventArgs e)
	{
		EnterPressed?.Invoke(this, e);
	}
	protected virtual void OnEscapePressed(EventArgs e)
	{
		EscapePressed?.Invoke(this, e);
	}


	#region GotFocus/LostFocus animations
	// Animations when control got/lost focus 

	private void PlaceholderTextBox_Enter( object sender, EventArgs e )
	{
		// The underline gets 2 px thick while focused, using the control's width at that moment.
		panel1.Size = new System.Drawing.Size( this.Size.Width, 2 );
		panel1.BackColor = CytelioColors.Green1;
	}
	private void PlaceholderTextBox_Leave( object sender, EventArgs e )
	{
		panel1.Size = new System.Drawing.Size( this.Size.Width, 1 );
		panel1.BackColor = CytelioColors.Grey1;
	}
	#endregion

	#region Validation
	/// <summary>
	/// Get the state of valid user input. <br/> 
	/// User input is valid if the user has typed into the control or the Text property was set. <br/> 
	/// If the input is not valid the placeholder text is shown.
	/// </summary>
	public bool Valid { get; set; }
	/// <summary>
	/// When true, the text turns green or red on every change, depending on whether it is a valid
	/// e-mail.
	/// </summary>
	public bool EMail { get; set; }
	private void PlaceholderTextBox_Click( object sender, EventArgs e )
	{
		// User clicked this control while the placeholder text is shown, activate the text box
		if( !Valid )
		{
			SelectTextBox();
		}
	}
	private void PlaceholderTextBox_KeyDown( object sender, KeyEventArgs e )
	{
		// KeyDown comes before the character is inserted, so the placeholder is gone before the
		// first typed letter lands. Any key, including arrows or Shift, clears it.
		if( !Valid )
		{
			// first entry of letter, delete placeholder text
			textBox1.Text = "";
			textBox1.ForeColor = CytelioColors.DarkBlue1;
			Valid = true;
		}
	}
	/// <summary>
	/// Handle KeyUp event: <br/>
	/// 1. If Escape - Cancel operation <br/>
	/// 2. If Enter - Finish operation <br/>
	/// 3. If text was emptied after it was valid, put back placeholder text.
	/// </summary>
	private void PlaceholderTextBox_KeyUp( object sender, KeyEventArgs e )
	{
		if( e.KeyCode == Keys.Return )
		{
			// User pressed Enter, Quit the control - operation complate
			OnEnterPressed(e );
		}
		else if( e.KeyCode == Keys.Escape )
		{
			// User pressed Escape, Cancel the control - operation complate
			OnEscapePressed( e );
		}


		else if( Valid && textBox1.Text.Length == 0 )
		{
			// This also sets Valid to false, so this branch runs only once until the user types
			// again.
			PlaceholderText = labelPlaceholder.Text;
		}
	}
	#endregion
	#region Text

	/// <summary>
	/// text that display the title of the input text box
	/// </summary>
	[Description("Title label text.")]
	public string Title
	{
		get
		{
			return labelTitle.Text;
		}
		set
		{
			labelTitle.Text = value;
		}
	}
	/// <summary>
	/// the input string
	/// </summary>
	[Description("User input text.")]
	public string Text
	{
		get
		{
			return textBox1.Text;
		}
		set
		{
			textBox1.Text = value;
			// Puts the caret at the end of the new text. Valid becomes true even for an empty
			// string, so no placeholder is shown then.
			textBox1.SelectionStart = textBox1.Text.Length;
			textBox1.SelectionLength = 0;
			textBox1.ForeColor = CytelioColors.DarkBlue1;
			Valid = true;
		}
	}

	/// <summary>
	/// the placeholder text
	/// </summary>
	[Description("Placeholder text.")]
	public string PlaceholderText
	{
		get
		{
			return labelPlaceholder.Text;
		}
		set
		{
			// Valid is cleared before Text is written, so TextChanged handlers already see the
			// placeholder state. The colour is set after the write to override any e-mail
			// colouring.
			Valid = false;
			textBox1.Text = labelPlaceholder.Text = value;
			textBox1.ForeColor = CytelioColors.DarkBlue3;
			textBox1.SelectionStart = 0;
			textBox1.SelectionLength = 0;
		}
	}

	[Description("Indicate that it is password field and special character will be used to present the password.")]
	public bool Password
	{
		get
		{
			return _password;
		}
		set
		{
			_password = value;
			// '\0' turns masking off.
			textBox1.PasswordChar = _password ? '•' : '\0';
			if( _password )
			{
				textBox1.Font = new System.Drawing.Font( "Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			}
			else
			{
				textBox1.Font = new System.Drawing.Font( "Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			}
		}
	}

	public int MaxLength
	{
		get
		{
			return textBox1.MaxLength;
		}
		set
		{
			textBox1.MaxLength = value;
		}
	}

	public bool ReadOnly
	{
		get
		{
			return textBox1.ReadOnly;
		}
		set
		{
			textBox1.ReadOnly = value;
		}
	}
	#endregion

	#region Mouse click handling
	private void labelTitle_Click( object sender, EventArgs e )
	{
		textBox1.Select();
	}
	private void labelPlaceholder_Click( object sender, EventArgs e )
	{
		textBox1.Select();
	}
	#endregion

	#region API
	public PlaceholderTextBox()
	{
		this.RegisterAsserts();
		InitializeComponent();

		// Set the Title Font and Color
		textBox1.Font = new System.Drawing.Font( "Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
		labelTitle.Font = new System.Drawing.Font( "Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );

		// draw the botton line on the size of the control
		panel1.BackColor = CytelioColors.Grey1;
		// The width is taken once here; the Right anchor keeps it stretched on resize.
		panel1.Size = new System.Drawing.Size( Size.Width, 1 );
	}

	/// <summary>
	/// Axctivate the control to get input from user
	/// </summary>
	public void SelectTextBox()
	{
		// 1. make the control active
		Select();
		// 2. set the focus into the embedded text box
		textBox1.Focus();
		// 3. place the caret at the start of the text
		textBox1.SelectionStart = 0;
		// With the caret at the start, the placeholder stays whole until the first key clears it.
		textBox1.SelectionLength = 0;
	}

	/// <summary>
	/// set the text back to placeholder text
	/// </summary>
	public void Clear()
	{
		Valid = false;
		textBox1.Text = labelPlaceholder.Text;
		textBox1.ForeColor = CytelioColors.DarkBlue3;
	}
	#endregion

	#region Dispose
	/// <summary> Clean up any resources being used. </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		labelTitle = new Label();
		textBox1 = new TextBox();
		labelPlaceholder = new Label();
		panel1 = new Panel();
		SuspendLayout();
		// 
		// labelTitle
		// 
		labelTitle.AutoSize = true;
		labelTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
		labelTitle.ForeColor = System.Drawing.Color.FromArgb( 21, 136, 100 );
		labelTitle.Location = new System.Drawing.Point( -2, 0 );
		labelTitle.Name = "labelTitle";
		labelTitle.Size = new System.Drawing.Size( 45, 20 );
		labelTitle.TabIndex = 3;
		labelTitle.Text = "Title";
		labelTitle.Click += labelTitle_Click;
		// 
		// textBox1
		// 
		textBox1.BorderStyle = BorderStyle.None;
		textBox1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
		textBox1.ForeColor = System.Drawing.Color.FromArgb( 108, 116, 133 );
		textBox1.Location = new System.Drawing.Point( 0, 19 );
		textBox1.Name = "textBox1";
		textBox1.Size = new System.Drawing.Size( 283, 28 );
		textBox1.TabIndex = 4;
		textBox1.TextChanged += textBox1_TextChanged;
		textBox1.KeyDown += PlaceholderTextBox_KeyDown;
		textBox1.KeyUp += PlaceholderTextBox_KeyUp;
		textBox1.Click += PlaceholderTextBox_Click;
		// 
		// panel1
		// 
		panel1.Anchor =  ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) );
		panel1.BackColor = System.Drawing.Color.FromArgb( 21, 136, 100 );
		panel1.ForeColor = System.Drawing.Color.FromArgb( 157, 163, 173 );
		panel1.Location = new System.Drawing.Point( 1, 46 );
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size( 283, 1 );
		panel1.TabIndex = 6;
		panel1.TabStop = true;
		// 
		// PlaceholderTextBox
		// 
		AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add( panel1 );
		Controls.Add( textBox1 );
		Controls.Add( labelTitle );
		Name = "PlaceholderTextBox";
		Size = new System.Drawing.Size( 283, 48 );
		Enter += PlaceholderTextBox_Enter;
		Leave += PlaceholderTextBox_Leave;
		ResumeLayout( false );
		PerformLayout();
	}

	#endregion

	private IContainer? components;
	private Label? labelTitle;
	private TextBox? textBox1;
	/// <summary>
	/// This label is never added to Controls; it only stores the placeholder string.
	/// </summary>
	private Label? labelPlaceholder;
	private Panel? panel1;
	#endregion
}
