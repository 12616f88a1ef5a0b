using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galnetia;
using RCConfComm;
using Xunit;

namespace RCConfComm.Tests
{
/**
 * One test a job of JOBS.md, through the form as Program starts it and the module stand-in.
 */
    public class JobTests
    {
    [Fact]
    public void Start_ShowsStartupTextPortsAndModels()
    {
	using( App app = new App() ) {
	    Assert.Contains( "To start", app.Text( "richTextBox_terminal" ) );
	    Assert.Equal( Constant.APP_CAPTION, app.Form.Text );
	    ToolStripMenuItem defaults = app.Get<ToolStripMenuItem>( "loadDefaultsToolStripMenuItem" );
	    Assert.Contains( "MBUS-DEMO", defaults.DropDownItems.Cast<ToolStripItem>().Select( i => i.Text ) );
	    Assert.Equal( Misc.connection.GetAvailablePorts().Length, app.Get<ToolStripComboBox>( "toolStripComboBoxPortName" ).Items.Count );
	}
    }

    [Fact]
    public void SaveTerminal_WritesItsLines()
    {
	string file = Path.Combine( Path.GetTempPath(), "terminal-" + Guid.NewGuid() + ".txt" );
	using( App app = new App() ) {
	    app.FileName = file;
	    app.Get<ToolStripMenuItem>( "saveTerminalToolStripMenuItem" ).PerformClick();
	    string[] lines = app.Get<RichTextBox>( "richTextBox_terminal" ).Lines;
	    Assert.Equal( string.Join( "\r\n", lines ) + "\r\n", File.ReadAllText( file ) );
	}
	File.Delete( file );
    }

    [Fact]
    public void LoadFromModule_FillsGridLabelsAndTestmodes()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    Assert.Equal( "MBUS-DEMO", app.Text( "toolStripLabelDeviceModel" ) );
	    Assert.Equal( "1.0", app.Text( "toolStripLabelHardware" ) );
	    Assert.Equal( "2.1", app.Text( "toolStripLabelFirmware" ) );
	    Assert.Equal( "MBUS-DEMO / v1.0", app.Text( "toolStripLabelModelData" ) );
	    Assert.Equal( 3, app.Get<ComboBox>( "comboBox_testmodes" ).Items.Count );
	    Assert.Equal( new[] { "1", "5", "68", "0" }, new[] { "textBox_channel_v", "textBox_power_v", "textBox_did_v", "textBox_mode_v" }.Select( app.Text ) );
	}
    }
    }
}
