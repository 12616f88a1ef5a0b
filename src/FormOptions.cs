/*
 * Builds the Options dialog in code, with one check box and an OK button. DontShowHints reads and
 * writes the check box directly, so it always returns what the box currently shows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RCConfComm
{
/**
 * The Options dialog.
 */
    public class FormOptions : Form
    {
    private CheckBox checkBoxDontShowHints = new CheckBox();

    public FormOptions()
    {
	Button buttonOK = new Button();

	this.Text = "Options";
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.ShowInTaskbar = false;
	this.StartPosition = FormStartPosition.CenterParent;
	this.ClientSize = new Size( 260, 80 );

	this.checkBoxDontShowHints.Name = "checkBoxDontShowHints";
	this.checkBoxDontShowHints.Text = "Don't show hints";
	this.checkBoxDontShowHints.SetBounds( 12, 12, 236, 20 );
	buttonOK.Name = "buttonOK";
	buttonOK.Text = "OK";
	buttonOK.SetBounds( 173, 44, 75, 24 );
	// Setting DialogResult makes a click close a modal dialog with OK, and AcceptButton lets the
	// Enter key do the same.
	buttonOK.DialogResult = DialogResult.OK;
	this.AcceptButton = buttonOK;
	this.Controls.Add( this.checkBoxDontShowHints );
	this.Controls.Add( buttonOK );
    }

    public bool DontShowHints
    {	get { return this.checkBoxDontShowHints.Checked; }
	set { this.checkBoxDontShowHints.Checked = value; }
    }
    }
}
