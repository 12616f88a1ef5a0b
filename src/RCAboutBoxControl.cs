/*
 * Builds a fixed 400 by 260 About dialog in code with one label and an OK button. OnLoad copies
 * the public caption, aboutText and version fields into the title and the label, so the caller
 * must set them before showing the form. With manual placement, the caller also sets Location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RCConfComm
{
/**
 * The About box, 400 pixels wide; the form places it in its middle.
 */
    public class RCAboutBoxControl : Form
    {
    public string caption;
    public string aboutText;
    public string version;

    private Label label = new Label();

    public RCAboutBoxControl()
    {
	Button buttonOK = new Button();

	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.ShowInTaskbar = false;
	this.StartPosition = FormStartPosition.Manual;
	this.Size = new Size( 400, 260 );

	this.label.SetBounds( 12, 12, 360, 170 );
	buttonOK.Name = "buttonOK";
	buttonOK.Text = "OK";
	buttonOK.SetBounds( 297, 190, 75, 24 );
	buttonOK.DialogResult = DialogResult.OK;
	this.AcceptButton = buttonOK;
	this.Controls.Add( this.label );
	this.Controls.Add( buttonOK );
    }

    protected override void OnLoad( EventArgs e )
    {
	this.Text = this.caption;
	this.label.Text = this.aboutText + "\n\nVersion " + this.version;
	base.OnLoad( e );
    }
    }
}
