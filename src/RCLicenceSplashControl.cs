using System.Drawing;
using System.Windows.Forms;

namespace RCConfComm
{
/**
 * The licence splash shown at start: the terms, Accept, Decline and "don't show again".
 */
    public class RCLicenceSplashControl : Form
    {
    public const int PRESSED_NONE = 0;
    public const int PRESSED_ACCEPT = 1;
    public const int PRESSED_DECLINE = 2;

    /** Which button closed the splash; closing it otherwise counts as no acceptance. */
    public int UserHasPressed = PRESSED_NONE;

    private Label labelTitle = new Label();
    private Label labelCopyright = new Label();
    private TextBox textBoxLicence = new TextBox();
    private CheckBox checkBoxDontShowAgain = new CheckBox();

    public RCLicenceSplashControl()
    {
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.StartPosition = FormStartPosition.CenterScreen;
	this.ClientSize = new Size( 460, 330 );

	this.labelTitle.Font = new Font( this.Font.FontFamily, 12F, FontStyle.Bold );
	this.labelTitle.SetBounds( 12, 12, 436, 24 );
	this.labelCopyright.SetBounds( 12, 40, 436, 20 );
	this.textBoxLicence.Multiline = true;
	this.textBoxLicence.ReadOnly = true;
	this.textBoxLicence.ScrollBars = ScrollBars.Vertical;
	this.textBoxLicence.SetBounds( 12, 66, 436, 200 );
	this.checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
	this.checkBoxDontShowAgain.Text = "Don't show this again";
	this.checkBoxDontShowAgain.SetBounds( 12, 274, 200, 20 );

	this.Controls.AddRange( new Control[] { this.labelTitle, this.labelCopyright, this.textBoxLicence, this.checkBoxDontShowAgain,
	    this.NewButton( "buttonAccept", "Accept", 292, PRESSED_ACCEPT ), this.NewButton( "buttonDecline", "Decline", 373, PRESSED_DECLINE ) } );
    }

    public string LicenceText
    {	get { return this.textBoxLicence.Text; }
	set { this.textBoxLicence.Text = value; }
    }

    public string Title
    {	get { return this.labelTitle.Text; }
	// The same text also becomes the window caption.
	set { this.labelTitle.Text = value; this.Text = value; }
    }

    public string Copyright
    {	get { return this.labelCopyright.Text; }
	set { this.labelCopyright.Text = value; }
    }

    public bool IsCheckedDontShowAgain
    {	get { return this.checkBoxDontShowAgain.Checked; } }

    /// <summary>
    /// _x is the button's left edge. Accept at 292 and Decline at 373 leave a 6 pixel gap between
    /// the two 75 pixel buttons, and Decline's right edge at 448 lines up with the text box's 12 +
    /// 436.
    /// </summary>
    private Button NewButton( string _name, string _text, int _x, int _pressed )
    {
	Button button = new Button();

	button.Name = _name;
	button.Text = _text;
	button.SetBounds( _x, 298, 75, 24 );
	button.Click += delegate {
	    this.UserHasPressed = _pressed;
	    this.Close();
	};
	return button;
    }
    }
}
