using System;
using System.IO;
using System.Windows.Forms;
using Galnetia;

namespace RCConfComm
{
/**
 * The handlers of Form1 that deal with the port: bytes on it, baud rate detection and dropped
 * files.
 */
    public partial class Form1
    {
/**
 * Hands each byte on the port to the terminal. Runs on the port's thread, so it touches no
 * control: the terminal timer shows the queued lines.
 */
    private void ByteOnPortEH( byte _byte, bool _received )
    {
	TerminalRTFFormater.AddByte( _byte, _received ? TerminalRTFTextFormat.RECEIVED : TerminalRTFTextFormat.SENT );
    }

/**
 * Finds the baud rate at which the Module answers the prompt and puts it in the baud box.
 */
    private void button_detect_baud_Click(object sender, EventArgs e)
    {
	string foundRate = null;

	this.InterfaceEnabler( InterfaceEnablerVariants.AUTODETECTION_START );
	try {
	    Misc.connection.PortName = this.toolStripComboBoxPortName.Text;
	    foreach( object rate in this.toolStripComboBoxBaudRate.Items ) {
		Misc.connection.BaudRate = Convert.ToInt32( rate );
		Misc.connection.Open();
		try {
		    Misc.connection.SeqGoToConfigurationMode( 500 );
		    Misc.connection.Reset();
		    foundRate = Convert.ToString( rate );
		}
		catch( WaitingForByteTimeoutException ) {
		}
		catch( OtherCharacterThanPromptReceivedException ) {
		}
		finally {
		    Misc.connection.Close();
		}
		if ( foundRate != null )
		    break;
	    }

	    if ( foundRate != null )
		this.toolStripComboBoxBaudRate.Text = foundRate;
	    else
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_AUTODETECTION );
	}
	catch( Exception ex ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_CONNECT + "\n\n" + ex.Message );
	}
	finally {
	    this.InterfaceEnabler( InterfaceEnablerVariants.AUTODETECTION_END );
	}
    }

/**
 * A dropped configuration file is loaded in Configuration mode; in Terminal mode the bytes of a
 * dropped file are sent to the Module.
 */
    private void Form1_DragDrop(object sender, DragEventArgs e)
    {
	string[] files = (string[]) e.Data.GetData( DataFormats.FileDrop );

	try {
	    // The same tests as Form1_DragEnter: the Terminal button is enabled in Configuration mode.
	    if ( this.toolStripButtonTerminalMode.Enabled == true ) {
		this.LoadConfigurationWithModelChecking( files[0] );
		this.FillControlsFromConfiguration( Misc.configMemWork );
		this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_LOAD_FROM_FILE );
	    }
	    else if ( this.toolStripButtonConfigurationMode.Enabled == true ) {
		this.InterfaceEnabler( InterfaceEnablerVariants.SEND_BYTES_START );
		try {
		    byte[] bytes = File.ReadAllBytes( files[0] );
		    Misc.connection.Sequence( string.Join( " ", Array.ConvertAll( bytes, b => "d" + b ) ) );
		}
		finally {
		    this.InterfaceEnabler( InterfaceEnablerVariants.SEND_BYTES_END );
		}
	    }
	}
	catch( Exception ex ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_LOAD_FILE + "\n\n" + ex.Message );
	}
    }
    }
}
