/*
 * Tests the terminal formatter, the settings file and the main form's error paths. The formatter
 * and settings are static, so each test resets or reloads them before asserting. The form tests
 * drive an App built per test, often linked to a StandIn module, and check dialogs, control states
 * and what the module logs.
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
    public class TerminalRTFFormaterTests
    {
    /// <summary>
    /// Snapshots the formatter's static queue of display entries so the assertions can run after
    /// Reset has cleared it.
    /// </summary>
    static TerminalRTFText[] Entries()
    {
	return TerminalRTFFormater.LinesToDisplay.ToArray().Cast<TerminalRTFText>().ToArray();
    }

    [Fact]
    public void LinesHoldAtMost80CharactersAndNeverSplitAByte()
    {
	// Reset first, because formatter state is static and would carry over from other tests.
	TerminalRTFFormater.Reset();
	// Each 0x0D is shown as the six-character "[0x0D]". Thirteen of them make 78 characters, and a
	// fourteenth would make 84, over the 80 limit.
	for( int i = 0; i < 14; i++ )
	    TerminalRTFFormater.AddByte( 0x0D, TerminalRTFTextFormat.RECEIVED );
	TerminalRTFText[] entries = Entries();
	TerminalRTFFormater.Reset();

	Assert.Equal( "[0x0D]", entries[0].Text );
	// Each AddByte yields one entry holding the line so far. So entry 12, the thirteenth byte, is
	// the first one marked full.
	Assert.Equal( 12, Array.FindIndex( entries, e => e.LineFull ) );
	Assert.Equal( 78, entries[12].Text.Length );
	// The fourteenth token starts a fresh line rather than being cut to fit the two remaining
	// columns.
	Assert.Equal( "[0x0D]", entries[13].Text );
    }

    [Fact]
    public void AChangeOfFormatStartsANewLine()
    {
	TerminalRTFFormater.Reset();
	TerminalRTFFormater.AddByte( (byte) 'a', TerminalRTFTextFormat.SENT );
	TerminalRTFFormater.AddByte( (byte) 'b', TerminalRTFTextFormat.SENT );
	TerminalRTFFormater.AddByte( (byte) 'c', TerminalRTFTextFormat.RECEIVED );
	TerminalRTFText[] entries = Entries();
	TerminalRTFFormater.Reset();

	// Entries grow the current line ("a", "ab") until the format changes from SENT to RECEIVED,
	// which opens the line "c".
	Assert.Equal( new[] { "a", "ab", "c" }, entries.Select( e => e.Text ) );
	Assert.Equal( TerminalRTFTextFormat.RECEIVED, entries[2].Format );
	Assert.Empty( Entries() );
    }
    }

    public class AppSettingsTests
    {
    [Fact]
    public void DefaultsWithoutAFileAndRoundTrip()
    {
	// A fresh GUID name makes sure no file exists, so LoadFromFile must fall back to the defaults
	// and overwrite the values set just before.
	AppSettings.filePath = Path.Combine( Path.GetTempPath(), "rcconfcomm-" + Guid.NewGuid() + ".settings" );
	AppSettings.ShowLicenceSplash = false;
	AppSettings.DontShowHints = true;
	AppSettings.LoadFromFile();
	Assert.True( AppSettings.ShowLicenceSplash );
	Assert.False( AppSettings.DontShowHints );

	AppSettings.ShowLicenceSplash = false;
	AppSettings.DontShowHints = true;
	AppSettings.SaveToFile();
	// Flipping the values before reloading proves the loaded values come from the file, not from
	// memory.
	AppSettings.ShowLicenceSplash = true;
	AppSettings.DontShowHints = false;
	AppSettings.LoadFromFile();
	Assert.False( AppSettings.ShowLicenceSplash );
	Assert.True( AppSettings.DontShowHints );
	File.Delete( AppSettings.filePath );
    }
    }

/**
 * The rules and error paths of the form's jobs.
 */
    public class FormRuleTests
    {
    [Fact]
    public void LicenceSplash_DontShowAgainIsRememberedAndDeclineExits()
    {
	// Ticking "don't show again" on the first run must persist, so the second App, which keeps
	// settings, shows no splash.
	new App( dontShowSplashAgain: true ).Close();
	using( App app = new App( keepSettings: true ) ) {
	    Assert.False( app.SplashShown );
	}
	using( App app = new App( splashAnswer: "buttonDecline" ) ) {
	    Assert.True( app.SplashShown );
	    Assert.False( app.Form.Visible );
	}
    }

    [Fact]
    public void MissingModulesFolder_IsReportedAndEnds()
    {
	string modules = Constant.PATH_DIR_MODULE_DATA.TrimEnd( Path.DirectorySeparatorChar );
	// The folder is moved rather than deleted so that the finally block can restore it even when
	// an assertion fails.
	Directory.Move( modules, modules + ".away" );
	try {
	    using( App app = new App() ) {
		Assert.True( app.DialogShown( Constant.MSG_ERR_MODULES_DIR_NOT_FOUND_2.Trim() ) );
		Assert.False( app.Form.Visible );
	    }
	}
	finally {
	    Directory.Move( modules + ".away", modules );
	}
    }

    [Fact]
    public void BadBaudOrPort_IsReportedAndStaysDisconnected()
    {
	using( App app = new App() ) {
	    // A non-numeric rate fails before any port is touched.
	    app.SetText( "toolStripComboBoxBaudRate", "fast" );
	    app.Click( "toolStripButtonConnect" );
	    app.SetText( "toolStripComboBoxBaudRate", "19200" );
	    app.SetText( "toolStripComboBoxPortName", "/nonexistent/port" );
	    // Enter in the baud box triggers a second connect attempt. It must fail on the missing
	    // port, giving two connect errors in all.
	    app.Key( "toolStripComboBoxBaudRate", '\r' );
	    Assert.Equal( 2, app.Dialogs.Count( d => d.Contains( Constant.MSG_ERR_CONNECT ) ) );
	    Assert.Empty( app.CutDialogs );
	    Assert.False( Misc.isConnected );
	}
    }

    [Fact]
    public void BaudAutodetection_ReportsWhenNoRateAnswers()
    {
	// The module is started at 300 baud.
	using( StandIn module = new StandIn( "--baud", "300" ) )
	using( App app = new App() ) {
	    app.SetText( "toolStripComboBoxPortName", module.Link );
	    app.Click( "toolStripButtonBaudAutodetection" );
	    Assert.True( app.DialogShown( Constant.MSG_ERR_AUTODETECTION ) );
	    // After the failed autodetection the rate box shows 19200 and Connect is enabled again.
	    Assert.Equal( "19200", app.Text( "toolStripComboBoxBaudRate" ) );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonConnect" ).Enabled );
	}
    }

    [Fact]
    public void Terminal_BadWordIsSelectedAndAFailingPortIsReported()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    // "0xZZ" is not valid hex. The whole line must be rejected, so even the valid "d2" never
	    // reaches the module.
	    app.SetText( "textBox_terminal", "d2 0xZZ d1" );
	    app.Click( "button_terminalSend" );
	    Assert.Equal( "0xZZ", app.Get<TextBox>( "textBox_terminal" ).SelectedText );
	    Assert.False( module.WaitFor( "packet", 300 ) );

	    // A failing port names no word of the line: it is reported.
	    module.Dispose();
	    app.SetText( "textBox_terminal", "d1" );
	    app.Key( "textBox_terminal", '\r' );
	    Assert.True( app.DialogShown( Constant.MSG_ERR_UNEXPECTED ) );
	}
    }

    [Fact]
    public void Terminal_AShortFirstLineAfterAClearIsKept()
    {
	using( App app = new App() ) {
	    app.Click( "toolStripButton_clearTerminal" );
	    // The short pause lets the '>' line be displayed before the SENT byte changes format and
	    // starts a second line.
	    TerminalRTFFormater.AddByte( (byte) '>', TerminalRTFTextFormat.RECEIVED );
	    Ui.Until( () => false, 50 );
	    TerminalRTFFormater.AddByte( (byte) 'S', TerminalRTFTextFormat.SENT );
	    Assert.True( Ui.Until( () => app.Text( "richTextBox_terminal" ) == ">\nS" ), app.Text( "richTextBox_terminal" ) );
	}
    }

    [Fact]
    public void ConfigurationMode_AnotherCharacterIsReported()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.Connect( module );
	    app.SetText( "textBox_terminal", "d1" );
	    app.Click( "button_terminalSend" );
	    app.Click( "toolStripButtonConfigurationMode" );
	    Assert.True( app.DialogShown( Constant.MSG_ERR_OTHER_THAN_PROMPT ) );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonConfigurationMode" ).Enabled );
	}
    }

    [Fact]
    public void LoadFromModule_AModelWithoutDataFileIsReported()
    {
	string rmd = Path.Combine( Path.GetTempPath(), "rcconfcomm-" + Guid.NewGuid() + ".rmd" );
	// Writes one line per character of "OTHER" at addresses 0xE0 onward, for example "M.224.DEF =
	// 79" for 'O'. The module then reports that model name.
	File.WriteAllText( rmd, string.Join( "\n", "OTHER".Select( ( c, i ) => "M." + ( 0xE0 + i ) + ".DEF = " + (int) c ) ) );
	using( StandIn module = new StandIn( "--rmd", rmd ) )
	using( App app = new App() ) {
	    app.Connect( module );
	    app.Click( "toolStripButtonConfigurationMode" );
	    app.Click( "button_nonv_load" );
	    // No module data file exists for "OTHER", so loading is refused with the model name in the
	    // message, and the controls are left usable.
	    Assert.True( app.DialogShown( Constant.MSG_ERR_NO_FILE_FOR_MODEL_1 + "OTHER" ) );
	    Assert.True( app.Get<Button>( "button_nonv_load" ).Enabled );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonTerminalMode" ).Enabled );
	}
	File.Delete( rmd );
    }

    [Fact]
    public void VolatileBox_DisallowedValueOnLeaveAndEscRestoreTheOldOne()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    TextBox channel = app.Get<TextBox>( "textBox_channel_v" );
	    Ui.Raise( channel, "OnEnter", EventArgs.Empty );
	    // 13 is not accepted on leave, so the box falls back to the value it held on entry, "1".
	    // The accepted 12 then becomes the new value that Esc (char 27) restores.
	    channel.Text = "13";
	    Ui.Raise( channel, "OnLeave", EventArgs.Empty );
	    Assert.Equal( "1", channel.Text );
	    Ui.Raise( channel, "OnEnter", EventArgs.Empty );
	    channel.Text = "12";
	    Ui.Raise( channel, "OnLeave", EventArgs.Empty );
	    Assert.Equal( "12", channel.Text );
	    Ui.Raise( channel, "OnEnter", EventArgs.Empty );
	    channel.Text = "7";
	    app.Key( "textBox_channel_v", (char) 27 );
	    Assert.Equal( "12", channel.Text );
	}
    }

    [Fact]
    public void TimedTestmodeWithoutHint_WaitsInterruptiblyAndReturnsToTerminalMode()
    {
	using( StandIn module = new StandIn() )
	using( App app = new App() ) {
	    app.LoadFromModule( module );
	    ComboBox testmodes = app.Get<ComboBox>( "comboBox_testmodes" );
	    testmodes.SelectedIndex = 1;
	    Ui.Raise( testmodes, "OnMouseEnter", EventArgs.Empty );
	    Assert.Equal( "Unmodulated carrier for 5 seconds.", app.Get<ToolTip>( "toolTip1" ).GetToolTip( testmodes ) );

	    testmodes.SelectedIndex = 2;
	    // With Interrupt set, the timed wait must end early, well inside 2.5 seconds, yet still
	    // put the module back to normal mode.
	    app.Interrupt = true;
	    DateTime start = DateTime.Now;
	    app.Click( "button_testmode_go" );
	    Assert.True( DateTime.Now - start < TimeSpan.FromSeconds( 2.5 ) );
	    Assert.True( module.WaitFor( "normal mode" ) );
	    // The module logs the chosen test mode, then test mode 4, in that order, before normal
	    // mode. The current test mode is then cleared.
	    Assert.Equal( new[] { "test mode 2 TX modulated", "test mode 4 idle" }, module.Log.Where( l => l.StartsWith( "test mode" ) ) );
	    Assert.Null( Misc.currentTestmode );
	    Assert.True( app.Get<ToolStripButton>( "toolStripButtonConfigurationMode" ).Enabled );
	}
    }
    }
}
