/*
 * Runs each user job through a real Form1 built by the App harness and, where a Module is needed,
 * through a StandIn process on its own pty. Tests act only through controls, menu items, keys and
 * drops. They then check control text, Misc state and the lines the StandIn logs, while App
 * answers each dialog and records its text. The StandIn is created before the App, so disposing
 * the App closes the form and resets Misc before the StandIn is killed.
 */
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
    /// <summary>
    /// A Guid in the name keeps tests from sharing a file.
    /// </summary>
    static string TempFile( string extension )
    {
	return Path.Combine( Path.GetTempPath(), "rcconfcomm-" + Guid.NewGuid() + extension );
    }

    /** Types into a grid cell and leaves it, as a user does. */
    public static void EditCell( App app, int column, int row, string text )
    {
	DataGridView grid = app.Get<DataGridView>( "dataGridView_nonv" );
	// Moving the current cell to the row below commits the typed text and runs the form's checks
	// for the cell left, so row + 1 must exist. The grid has 8 rows after a load.
	grid.CurrentCell = grid[ column, row ];
	grid.BeginEdit( true );
	grid.EditingControl.Text = text;
	grid.CurrentCell = grid[ column, row + 1 ];
	// Pumps messages for 20 ms so the form's handlers finish before the test reads the cells.
	Ui.Until( () => false, 20 );
    }

    static string Cell( App app, int column, int row )
    {
	// Convert.ToString gives an empty string, not null, for a cell without a value.
	return Convert.ToString( app.Get<DataGridView>( "dataGridView_nonv" )[ column, row ].Value );
    }

    [Fact]
    public void Start_ShowsStartupTextPortsAndModels()
    {
	using( App app = new App() ) {
	    Assert.Contains( "To start", app.Text( "richTextBox_terminal" ) );
	    Assert.Equal( Constant.APP_CAPTION, app.Form.Text );
	    ToolStripMenuItem defaults = app.Get<ToolStripMenuItem>( "loadDefaultsToolStripMenuItem" );
	    Assert.Contains( "MBUS-DEMO", defaults.DropDownItems.Cast<ToolStripItem>().Select( i => i.Text ) );
	    // The port combo lists exactly the ports the connection reports.
	    Assert.Equal( Misc.connection.GetAvailablePorts().Length, app.Get<ToolStripComboBox>( "toolStripComboBoxPortName" ).Items.Count );
	}
    }

    [Fact]
    public void ConnectAndDisconnect_EnterInPortBoxAndButton()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.SetText( "toolStripComboBoxPortName", module.Link );
	    // Enter in the port box connects just as the connect button does, and the caption then
	    // starts with @ and the port.
	    app.Key( "toolStripComboBoxPortName", '\r' );
	    Assert.Equal( Constant.LABEL_TXT_CONNECTED, app.Text( "toolStripLabelConnection" ) );
	    Assert.Equal( "@" + module.Link + " " + Constant.APP_CAPTION, app.Form.Text );

	    // A second press of the same button disconnects.
	    app.Click( "toolStripButtonConnect" );
	    Assert.Equal( Constant.LABEL_TXT_DISCONNECTED, app.Text( "toolStripLabelConnection" ) );
	    Assert.False( Misc.isConnected );
	}
    }

    [Fact]
    public void BaudAutodetection_FindsTheModulesRate()
    {
	// The StandIn runs at 9600, and autodetection must settle on that rate without showing any
	// dialog.
	using( StandIn module = new StandIn( "--baud", "9600" ) )
	using( App app = new App() ) {
	    app.SetText( "toolStripComboBoxPortName", module.Link );
	    app.Click( "toolStripButtonBaudAutodetection" );
	    Assert.Equal( "9600", app.Text( "toolStripComboBoxBaudRate" ) );
	    Assert.Empty( app.Dialogs );
	}
    }

    [Fact]
    public void RTSButton_LocksTheLineHighAndReleasesIt()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    Assert.True( Ui.Until( () => app.Text( "toolStripLabelRTSLineState" ) == "HIGH" ) );
	    // With the RTS button pressed, a LOW written to the pin does not show: the label still
	    // reads HIGH after 50 ms of pumping.
	    app.Click( "toolStripButtonDisableRTS" );
	    Misc.connection.RTSPinState = PinState.LOW;
	    Ui.Until( () => false, 50 );
	    Assert.Equal( "HIGH", app.Text( "toolStripLabelRTSLineState" ) );

	    // Pressing the button again releases the line, and the same LOW shows within the wait.
	    app.Click( "toolStripButtonDisableRTS" );
	    Misc.connection.RTSPinState = PinState.LOW;
	    Assert.True( Ui.Until( () => app.Text( "toolStripLabelRTSLineState" ) == "LOW" ) );
	}
    }

    [Fact]
    public void Terminal_SendsTypedLineAndShowsBothDirections()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    app.SetText( "textBox_terminal", "d3 0x41 B C" );
	    // Handled is true, so the Enter is not passed on to the text box.
	    Assert.True( app.Key( "textBox_terminal", '\r' ).Handled );
	    Assert.True( module.WaitFor( "packet echoed: 03 41 42 43" ) );
	    // The sent bytes and their echo appear as two lines, because the change from sent to
	    // received format starts a new terminal line. The byte 0x03 is not printable, so it shows
	    // as [0x03].
	    Assert.True( Ui.Until( () => app.Text( "richTextBox_terminal" ) == "[0x03]ABC\n[0x03]ABC" ), app.Text( "richTextBox_terminal" ) );
	    Assert.Equal( "", app.Text( "textBox_terminal" ) );

	    // Ctrl+X cuts in the line and does not exit.
	    app.SetText( "textBox_terminal", "d1" );
	    TextBox line = app.Get<TextBox>( "textBox_terminal" );
	    line.SelectAll();
	    // 0x100 is the Windows key-down message. ProcessCmdKey is invoked directly with Ctrl+X,
	    // and the form must still be visible afterwards.
	    object[] args = { Message.Create( line.Handle, 0x100, (IntPtr) Keys.X, IntPtr.Zero ), Keys.Control | Keys.X };
	    line.GetType().GetMethod( "ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).Invoke( line, args );
	    Assert.True( app.Form.Visible );
	}
    }

    [Fact]
    public void SendRepeatedly_SendsThePacketEverySecondUntilOff()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    app.Click( "button_send_continously" );
	    // The packet sent repeatedly must reach the StandIn within 2.5 s.
	    Assert.True( module.WaitFor( "packet echoed: 04 01 02 03 04", 2500 ) );
	    app.Click( "button_send_continously" );
	    // The 300 ms lets a send already under way finish, and the log must then stay the same
	    // length for 1.5 s.
	    Ui.Until( () => false, 300 );
	    int lines = module.Log.Length;
	    Ui.Until( () => false, 1500 );
	    Assert.Equal( lines, module.Log.Length );

	    // Configuration mode pauses it.
	    app.Click( "button_send_continously" );
	    app.Click( "toolStripButtonConfigurationMode" );
	    Ui.Until( () => false, 1500 );
	    // In Configuration mode, no repeated packet may show up in the StandIn log as an unknown
	    // command.
	    Assert.DoesNotContain( module.Log, l => l.StartsWith( "unknown command" ) );
	}
    }

    [Fact]
    public void ClearTerminal_EmptiesIt()
    {
	using( App app = new App() ) {
	    app.Click( "toolStripButton_clearTerminal" );
	    Assert.Equal( "", app.Text( "richTextBox_terminal" ) );
	}
    }

    [Fact]
    public void SaveTerminal_WritesItsLines()
    {
	string file = TempFile( ".txt" );
	using( App app = new App() ) {
	    app.FileName = file;
	    app.Get<ToolStripMenuItem>( "saveTerminalToolStripMenuItem" ).PerformClick();
	    string[] lines = app.Get<RichTextBox>( "richTextBox_terminal" ).Lines;
	    // Each terminal line is written followed by CR LF, the last line included.
	    Assert.Equal( string.Join( "\r\n", lines ) + "\r\n", File.ReadAllText( file ) );
	}
	File.Delete( file );
    }

    [Fact]
    public void ConfigurationMode_EnablesTheConfigurationControls()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    app.Click( "toolStripButtonConfigurationMode" );
	    Assert.True( module.WaitFor( "config mode" ) );
	    Assert.True( app.Get<Button>( "button_nonv_load" ).Enabled );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonTerminalMode" ).Enabled );
	    Assert.False( app.Get<ToolStripButton>( "toolStripButtonConfigurationMode" ).Enabled );

	    // Before a load there is no testmode to run.
	    app.Click( "button_testmode_go" );
	    // Go before a load leaves no current testmode.
	    Assert.Null( Misc.currentTestmode );
	}
    }

    [Fact]
    public void LoadFromModule_FillsGridLabelsAndTestmodes()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    Assert.Equal( "MBUS-DEMO", app.Text( "toolStripLabelDeviceModel" ) );
	    // The hardware and firmware labels show the version cells of the memory loaded from the
	    // StandIn.
	    Assert.Equal( "1.0", app.Text( "toolStripLabelHardware" ) );
	    Assert.Equal( "2.1", app.Text( "toolStripLabelFirmware" ) );
	    Assert.Equal( "MBUS-DEMO / v1.0", app.Text( "toolStripLabelModelData" ) );
	    Assert.Equal( 3, app.Get<ComboBox>( "comboBox_testmodes" ).Items.Count );
	    // Loading fills the channel, power, destination ID and mode boxes from the memory.
	    Assert.Equal( new[] { "1", "5", "68", "0" }, new[] { "textBox_channel_v", "textBox_power_v", "textBox_did_v", "textBox_mode_v" }.Select( app.Text ) );
	}
    }

    [Fact]
    public void EditGrid_KeepsDecAndHexInStepAndRestoresBadEntries()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    // Column 3 holds the decimal value and column 4 the hex one, and editing either rewrites
	    // the other: 7 gives 0x07, and 0x0A gives 10.
	    EditCell( app, 3, 0, "7" );
	    Assert.Equal( "0x07", Cell( app, 4, 0 ) );
	    EditCell( app, 4, 0, "0x0A" );
	    Assert.Equal( "10", Cell( app, 3, 0 ) );
	    // Row 0 is RF CHANNEL, allowed 1-12 in the shipped file, so 13 is refused and the cell
	    // returns to the 10 it held on entry.
	    EditCell( app, 3, 0, "13" );
	    Assert.Equal( "10", Cell( app, 3, 0 ) );
	}
    }

    [Fact]
    public void SaveToModule_SendsOnlyChangesAndReportsNone()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    EditCell( app, 3, 0, "7" );
	    app.Click( "button_nonv_save" );
	    // Only the one changed cell is written.
	    Assert.True( module.WaitFor( "memory written (1 cells)" ) );
	    Assert.Contains( "M write 0x00 = 7", module.Log );

	    app.Click( "button_nonv_load" );
	    Assert.Equal( "7", Cell( app, 3, 0 ) );
	    // After the reload the grid equals the Module's memory, so a save finds nothing to send
	    // and says so.
	    app.Click( "button_nonv_save" );
	    Assert.True( app.DialogShown( Constant.MSG_SAMECONFIGS ) );
	}
    }

    [Fact]
    public void VolatileMemory_SendsTheFourValuesAndReportsABadOne()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    app.SetText( "textBox_channel_v", "3" );
	    // The boxes take decimal or 0x hex, so 0x02 arrives as P 2. The unchanged destination ID
	    // 68 is sent as well.
	    app.SetText( "textBox_power_v", "0x02" );
	    app.Click( "button_v_send" );
	    // Waits for the mode line, then expects the other three values to be logged already.
	    Assert.True( module.WaitFor( "G 0 (volatile mode)" ) );
	    Assert.Contains( "C 3 (volatile channel)", module.Log );
	    Assert.Contains( "P 2 (volatile power)", module.Log );
	    Assert.Contains( "F 68 (volatile C-field)", module.Log );

	    // Text that parses as no number gets the valid-value message instead of a send.
	    app.SetText( "textBox_power_v", "high" );
	    app.Click( "button_v_send" );
	    Assert.True( app.DialogShown( Constant.MSG_PUT_VALID_VALUE ) );
	}
    }

    [Fact]
    public void Testmode_GoRunsItAndLockRerunsItAfterAVolatileSend()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    app.Click( "button_testmode_go" );
	    // Go runs the selected testmode, number 3, RX.
	    Assert.True( module.WaitFor( "test mode 3 RX" ) );
	    Assert.Equal( "RX (receive)", Misc.currentTestmode.Name );

	    // With the lock on, a volatile send reruns the testmode, so its line appears twice in the
	    // log.
	    app.Click( "button_testmode_lock" );
	    app.Click( "button_v_send" );
	    Assert.True( module.WaitFor( "G 0" ) );
	    Assert.Equal( 2, module.Log.Count( l => l.Contains( "test mode 3" ) ) );
	}
    }

    [Fact]
    public void RSSI_ShowsRawByteAndDbm()
    {
	using( StandIn module = new StandIn( "--rssi", "200" ) )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    app.Click( "button_getRSSI" );
	    Assert.Equal( "200", app.Text( "labelRSSIByte" ) );
	    // -102 equals 200 read as the signed byte -56, times the 0.5 scale factor, plus the -74
	    // offset that ModuleDataTests reads from the shipped file.
	    Assert.Equal( "-102", app.Text( "labelRSSIDMB" ) );

	    // Pause stops the StandIn process, so the next request gets no answer and shows the
	    // timeout message.
	    module.Pause();
	    app.Click( "button_getRSSI" );
	    Assert.True( app.DialogShown( Constant.MSG_ERR_TIMEOUT ) );
	}
    }

    [Fact]
    public void TerminalMode_LeavesConfigurationMode()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    app.Click( "toolStripButtonTerminalMode" );
	    Assert.True( module.WaitFor( "normal mode" ) );
	    Assert.False( app.Get<Button>( "button_nonv_load" ).Enabled );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonConfigurationMode" ).Enabled );
	}
    }

    [Fact]
    public void LoadConfigurationFile_FillsGridAndRefusesAnotherModel()
    {
	string file = TempFile( ".rcc" ), other = TempFile( ".rcc" );
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    ConfigurationMemory memory = Misc.configMemModule.Clone();
	    memory[0] = 9;
	    memory.SaveToFile( file );
	    // Changing 0xE0 gives the second file another device model.
	    memory[0xE0] = (byte) 'X';
	    memory[0] = 2;
	    memory.SaveToFile( other );

	    app.FileName = file;
	    app.Get<ToolStripMenuItem>( "loadFromFileToolStripMenuItem" ).PerformClick();
	    Assert.Equal( "9", Cell( app, 3, 0 ) );
	    app.FileName = other;
	    app.Get<ToolStripMenuItem>( "loadFromFileToolStripMenuItem" ).PerformClick();
	    // The file of another model is refused, and the grid keeps the 9.
	    Assert.True( app.DialogShown( Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_1 ) );
	    Assert.Equal( "9", Cell( app, 3, 0 ) );

	    // The refused file leaves the loaded one to be saved.
	    File.Delete( other );
	    app.Get<ToolStripMenuItem>( "saveToFileToolStripMenuItem" ).PerformClick();
	    // FileName still names the refused path, so the save writes the loaded memory there, with
	    // cell 0 still 9.
	    Assert.Equal( 9, File.ReadAllBytes( other )[0] );
	}
	File.Delete( file );
	File.Delete( other );
    }

    [Fact]
    public void SaveConfigurationFile_WritesTheGridsMemory()
    {
	string file = TempFile( ".rcc" );
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    EditCell( app, 3, 0, "4" );
	    app.FileName = file;
	    app.Get<ToolStripMenuItem>( "saveToFileToolStripMenuItem" ).PerformClick();
	    ConfigurationMemory saved = new ConfigurationMemory();
	    saved.LoadFromFile( file );
	    Assert.Equal( 4, saved[0] );
	    // The saved file holds the model cells as well as the edit.
	    Assert.Equal( "MBUS-DEMO", saved.GetDeviceModel() );
	}
	File.Delete( file );
    }

    [Fact]
    public void FactorySettings_AskWriteTheWholeMemoryAndReload()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    EditCell( app, 3, 0, "7" );
	    app.Click( "button_nonv_save" );
	    Assert.True( module.WaitFor( "M write 0x00 = 7" ) );

	    // Choosing the model in the defaults menu asks a question naming it, which App answers
	    // with the first of its answer buttons. The factory memory is then written and read back.
	    app.Get<ToolStripMenuItem>( "loadDefaultsToolStripMenuItem" ).DropDownItems.Cast<ToolStripItem>().First( i => i.Text == "MBUS-DEMO" ).PerformClick();
	    Assert.True( app.DialogShown( "MBUS-DEMO" ) );
	    Assert.True( module.WaitFor( "memory written (235 cells)" ) );
	    // Cell 0 is back to 1 from the edited 7. The Module was read twice, once by the first load
	    // and once after the factory write.
	    Assert.Equal( "1", Cell( app, 3, 0 ) );
	    Assert.Equal( 2, module.Log.Count( l => l.Contains( "memory read" ) ) );
	}
    }

    [Fact]
    public void DragAndDrop_LoadsConfigurationOrSendsFileBytes()
    {
	string rcc = TempFile( ".rcc" ), bytes = TempFile( ".bin" );
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    ConfigurationMemory memory = Misc.configMemModule.Clone();
	    memory[0] = 11;
	    memory.SaveToFile( rcc );
	    File.WriteAllBytes( bytes, new byte[] { 2, 0xAA, 0xBB } );

	    Drop( app, rcc );
	    Assert.Equal( "11", Cell( app, 3, 0 ) );
	    app.Click( "toolStripButtonTerminalMode" );
	    Drop( app, bytes );
	    // In terminal mode a dropped file that is not a configuration is sent as raw bytes: length
	    // 2, then AA BB, which the StandIn echoes.
	    Assert.True( module.WaitFor( "packet echoed: 02 aa bb" ) );
	}
	File.Delete( rcc );
	File.Delete( bytes );
    }

    static void Drop( App app, string file )
    {
	// Builds a FileDrop data object holding one path and raises OnDragDrop with it, as the form
	// gets it from a user's drop.
	DataObject data = new DataObject( DataFormats.FileDrop, new[] { file } );
	Ui.Raise( app.Form, "OnDragDrop", new DragEventArgs( data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move ) );
    }

    [Fact]
    public void Options_DontShowHintsRemovesAndRestoresTooltipsAndIsKept()
    {
	using( App app = new App() ) {
	    ToolTip toolTip = app.Get<ToolTip>( "toolTip1" );
	    Button load = app.Get<Button>( "button_nonv_load" );
	    ToolStripMenuItem options = app.Get<ToolStripMenuItem>( "optionsToolStripMenuItem" );

	    // OnOptions sets the option before App closes the Options dialog.
	    app.OnOptions = o => o.DontShowHints = true;
	    options.PerformClick();
	    // Hiding hints clears both the ToolTip texts and the tool strip button tips.
	    Assert.True( string.IsNullOrEmpty( toolTip.GetToolTip( load ) ) );
	    Assert.Equal( "", app.Get<ToolStripButton>( "toolStripButtonConnect" ).ToolTipText );

	    app.OnOptions = o => o.DontShowHints = false;
	    options.PerformClick();
	    Assert.Equal( Constant.HINT_BTN_LOAD_FROM_MODULE, toolTip.GetToolTip( load ) );

	    app.OnOptions = o => o.DontShowHints = true;
	    options.PerformClick();
	    // Closing the form writes the setting to the settings file.
	    app.Form.Close();
	    Assert.Contains( "DONT_SHOW_HINTS = 1", File.ReadAllText( Constant.PATH_APPSETTINGS ) );
	}
    }

    [Fact]
    public void About_ShowsCaptionTextAndVersionCentred()
    {
	using( App app = new App() ) {
	    app.Get<ToolStripMenuItem>( "aboutToolStripMenuItem" ).PerformClick();
	    Assert.Equal( Constant.ABOUT_CAPTION, app.About.Text );
	    Assert.Contains( "Version " + Constant.APP_VERSION, app.About.Controls.OfType<Label>().Single().Text );
	    // The About box is centred horizontally on the form. For a form 800 pixels wide at Left
	    // 100, it sits at 100 + (800 - 400) / 2 = 300.
	    Assert.Equal( app.Form.Left + ( app.Form.Width - 400 ) / 2, app.About.Left );
	}
    }

    [Fact]
    public void Exit_SwitchesTestmodeOffClosesThePortAndSavesSettings()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    app.Click( "button_testmode_go" );
	    // Exit with a testmode running must switch it off and bring the Module back to normal
	    // mode. It must also save the settings and close the port, after which reading the RTS pin
	    // throws.
	    app.Get<ToolStripMenuItem>( "exitToolStripMenuItem" ).PerformClick();
	    Assert.True( module.WaitFor( "normal mode" ) );
	    Assert.Contains( "test mode 4 idle", module.Log );
	    Assert.True( File.Exists( Constant.PATH_APPSETTINGS ) );
	    Assert.Throws<InvalidOperationException>( () => Misc.connection.RTSPinState );
	}
    }
    }
}
