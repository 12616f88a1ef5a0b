using System;
using System.Drawing;
using System.Windows.Forms;

namespace RCConfComm
{
    public enum RCDialogBoxButtons { NONE, BTN_OK, BTN_YESNO, BTN_ALOCANCEL, BTN_INTERRUPT }

    public enum RCDialogBoxIcon { IC_ERROR, IC_EXCLAMATION, IC_INFORMATION, IC_WAIT }

    public enum RCDialogBoxButtonPressed { NONE, OK, YES, NO, ALLRIGHT, CANCEL, INTERRUPT }

/**
 * The program's message box: a text, an icon and a row of buttons.
 *
 * A wait dialog, shown with Show while the form works, is non-modal: its buttons hide it, so the
 * waiting code sees it is no longer visible. A dialog shown with ShowDialog closes on a button.
 */
    public class RCDialogBoxControl : Form
    {
    /** The button the user pressed; NONE until one is pressed. */
    public RCDialogBoxButtonPressed ButtonPressed = RCDialogBoxButtonPressed.NONE;

    private bool nonModal;
    private FlowLayoutPanel buttons = new FlowLayoutPanel();

    public RCDialogBoxControl( string _text, string _caption, RCDialogBoxButtons _buttons, RCDialogBoxIcon _icon, bool _nonModal )
    {
	Label label = new Label();
	PictureBox picture = new PictureBox();

	this.nonModal = _nonModal;
	this.Text = _caption;
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.ShowInTaskbar = false;
	this.StartPosition = FormStartPosition.CenterParent;
	// A wait dialog is closed by the program or by its own button only.
	this.ControlBox = !_nonModal;

	picture.Image = IconOf( _icon ).ToBitmap();
	picture.SetBounds( 12, 12, 32, 32 );

	label.Text = _text;
	label.Location = new Point( 56, 12 );
	label.Size = label.GetPreferredSize( new Size( 320, 0 ) );

	this.buttons.FlowDirection = FlowDirection.RightToLeft;
	this.buttons.Dock = DockStyle.Bottom;
	this.buttons.Height = 36;

	switch( _buttons ) {
	case RCDialogBoxButtons.BTN_OK:
	    this.AddButton( "OK", RCDialogBoxButtonPressed.OK );
	break;
	case RCDialogBoxButtons.BTN_YESNO:
	    this.AddButton( "No", RCDialogBoxButtonPressed.NO );
	    this.AddButton( "Yes", RCDialogBoxButtonPressed.YES );
	break;
	case RCDialogBoxButtons.BTN_ALOCANCEL:
	    this.AddButton( "Cancel", RCDialogBoxButtonPressed.CANCEL );
	    this.AddButton( "All right", RCDialogBoxButtonPressed.ALLRIGHT );
	break;
	case RCDialogBoxButtons.BTN_INTERRUPT:
	    this.AddButton( "Interrupt", RCDialogBoxButtonPressed.INTERRUPT );
	break;
	}

	this.ClientSize = new Size( 400, Math.Max( label.Bottom, picture.Bottom ) + 12 + this.buttons.Height );
	this.Controls.Add( picture );
	this.Controls.Add( label );
	this.Controls.Add( this.buttons );
    }

/**
 * Shows an error with an OK button and waits until it is closed.
 */
    public static void ShowError( IWin32Window _owner, string _text )
    {
	RCDialogBoxControl dlg = new RCDialogBoxControl( _text, Constant.APP_NAME, RCDialogBoxButtons.BTN_OK, RCDialogBoxIcon.IC_ERROR, false );
	dlg.ShowDialog( _owner );
	dlg.Dispose();
    }

    private void AddButton( string _text, RCDialogBoxButtonPressed _answer )
    {
	Button button = new Button();

	button.Text = _text;
	button.Name = "button" + _answer;
	button.Click += delegate {
	    this.ButtonPressed = _answer;
	    if ( this.nonModal )
		this.Hide();
	    else
		this.Close();
	};
	this.buttons.Controls.Add( button );
	this.AcceptButton = button;
    }

    private static Icon IconOf( RCDialogBoxIcon _icon )
    {
	switch( _icon ) {
	case RCDialogBoxIcon.IC_ERROR:		return SystemIcons.Error;
	case RCDialogBoxIcon.IC_EXCLAMATION:	return SystemIcons.Exclamation;
	case RCDialogBoxIcon.IC_WAIT:		return SystemIcons.Application;
	default:				return SystemIcons.Information;
	}
    }
    }
}
