/*
 * Exercises the Galnetia classes directly, without the form. Parser is checked on strings alone,
 * and ModuleData on the shipped MBUS-DEMO file found under StandIn.Root. ConfigurationMemory is
 * checked in memory and through temporary files. Connection is checked against a StandIn process
 * reached over that process's pty link. Tests read the StandIn log to see what reached the Module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Galnetia;
using Xunit;

namespace RCConfComm.Tests
{
    public class ParserTests
    {
    [Fact]
    public void Parse_TurnsByteWordsAndTextIntoDecimalTokens()
    {
	// Each space-separated word becomes one or more dN tokens. A decimal word is kept as it is,
	// 0x0A becomes d10, and a plain word gives one token per character code, so ab becomes d97
	// d98. The double space yields no empty token.
	Assert.Equal( "d13 d10 d97 d98 d32", Parser.Parse( "d13 0x0A  ab d32" ) );
	Assert.Equal( "d100 d111 d103", Parser.Parse( "dog" ) );
    }

    [Fact]
    public void Parse_ReportsTheBadWordAsTyped()
    {
	// The exception's Message is the offending word exactly as typed, so 0X1FF keeps its capital
	// X. A word that parses but exceeds 255 throws Over255Exception instead of
	// CouldNotParseException.
	Assert.Equal( "0xZZ", Assert.Throws<CouldNotParseException>( () => Parser.Parse( "d1 0xZZ" ) ).Message );
	Assert.Equal( "d12x", Assert.Throws<CouldNotParseException>( () => Parser.Parse( "d12x d1" ) ).Message );
	Assert.Equal( "d256", Assert.Throws<Over255Exception>( () => Parser.Parse( "d256" ) ).Message );
	Assert.Equal( "0X1FF", Assert.Throws<Over255Exception>( () => Parser.Parse( "a 0X1FF" ) ).Message );
    }

    [Fact]
    public void NumberConversions()
    {
	Assert.Equal( 12, Parser.StringOrHexStringToDec( "12" ) );
	Assert.Equal( 12, Parser.StringOrHexStringToDec( "0x0C" ) );
	// A minus sign is not accepted, so -1 fails to parse.
	Assert.Throws<CouldNotParseException>( () => Parser.StringOrHexStringToDec( "-1" ) );
	// HexStringToDec takes hex digits with or without the 0x prefix.
	Assert.Equal( 31, Parser.HexStringToDec( "1F" ) );
	Assert.Equal( 31, Parser.HexStringToDec( "0x1F" ) );
	// Hex 100 is 256, one past the byte range.
	Assert.Throws<Over255Exception>( () => Parser.HexStringToDec( "100" ) );
	// The output is two upper-case hex digits with no prefix.
	Assert.Equal( "0C", Parser.IntToHexString( 12 ) );
	Assert.True( Parser.CanParse255( "255" ) );
	Assert.False( Parser.CanParse255( "256" ) );
	// CanParse255 answers false rather than throwing, including for empty text.
	Assert.False( Parser.CanParse255( "" ) );
    }
    }

    public class ModuleDataTests
    {
    /// <summary>
    /// The shipped model data file, found from the root folder that StandIn locates by its stubs
    /// directory.
    /// </summary>
    static readonly string Shipped = Path.Combine( StandIn.Root, "src", "Modules", "MBUS-DEMO.rmd" );

    [Fact]
    public void ValuesAreTypedByKeyAndIndexesMayBeHex()
    {
	ModuleData data = new ModuleData( Shipped );
	// GetValue returns a value typed by its key: NUMBER is a byte, DURATION an int, EDITABLE_CELLS
	// a byte array and SEQUENCE_OFF a string, so callers must cast to match.
	Assert.Equal( (byte) 3, data.GetValue( "TESTMODE", "NUMBER" ) );
	Assert.Equal( 5000, data.GetValue( "TESTMODE", 2, "DURATION" ) );
	// Index 48 finds the M entry of address 0x30, the test name saying the file may write indexes
	// in hex.
	Assert.Equal( (byte) 5, data.GetValue( "M", 48, "DEF" ) );
	Assert.Equal( (byte) 0x30, data.GetValue( "ADVANCED_CELL_ADDRESS" ) );
	Assert.Equal( new byte[] { 0, 1, 2, 3, 0x30, 0x31, 0x3B, 0x3C }, data.GetValue( "EDITABLE_CELLS" ) );
	Assert.Equal( "0x34 w", data.GetValue( "TESTMODE", 1, "SEQUENCE_OFF" ) );
	Assert.True( data.RSSITwosComplement );
	Assert.Equal( 0.5, data.RSSIScaleFactor );
	Assert.Equal( -74.0, data.RSSIOffset );
	// VersionsMatch gives 0 for the supported version number and -1 for 2.
	Assert.Equal( 0, data.VersionsMatch( ModuleData.SupportedRMDVersionNumber ) );
	Assert.Equal( -1, data.VersionsMatch( 2 ) );
    }

    [Fact]
    public void MissingKeysAndFilesThrow()
    {
	ModuleData data = new ModuleData( Shipped );
	// A missing key or index throws KeyNotFoundException rather than returning null: testmode 3
	// has no HINT, and address 0xFF has no M entry.
	Assert.Throws<KeyNotFoundException>( () => data.GetValue( "TESTMODE", 3, "HINT" ) );
	Assert.Throws<KeyNotFoundException>( () => data.GetValue( "M", 0xFF, "DEF" ) );
	Assert.Throws<FileNotFoundException>( () => new ModuleData( Shipped + ".missing" ) );
    }

    [Fact]
    public void AllowedValuesAndRangesAndTheirHint()
    {
	// IsValueAllowed takes a cell address and a value and checks the value against that cell's
	// ranges, which the comment above each assert gives. For M-BUS MODE, 4, 8 and 11 lie inside
	// while 5 and 12 fall outside.
	ModuleData data = new ModuleData( Shipped );
	// M-BUS MODE: 0-4,8-11
	Assert.Equal( new[] { true, false, true, true, false }, new byte[] { 4, 5, 8, 11, 12 }.Select( v => data.IsValueAllowed( 3, v ) ) );
	// UART BAUD RATE: 1-3,5
	Assert.True( data.IsValueAllowed( 0x30, 5 ) );
	Assert.False( data.IsValueAllowed( 0x30, 4 ) );
	// The hint is the cell name, a colon and the cell's own hint, then two spaces and the allowed
	// ranges. A cell without a hint, like 0x31, has no colon.
	Assert.Equal( "RF CHANNEL: Radio channel the module transmits and receives on.  Allowed values: 1-12", data.GetTextWithAllowedValues( 0 ) );
	Assert.Equal( "UART FLOW CONTROL  Allowed values: 0-1", data.GetTextWithAllowedValues( 0x31 ) );
    }

    [Fact]
    public void ShippedFactoryMemoryCoversEveryAddressAndNamesItsModel()
    {
	ModuleData data = new ModuleData( Shipped );
	ConfigurationMemory memory = new ConfigurationMemory();
	// Filling addresses 0 to 254 from their DEF entries rebuilds the factory memory; address 0xFF
	// keeps what a new memory holds.
	for( int i = 0; i < 255; i++ )
	    memory[(byte) i] = (byte) data.GetValue( "M", (byte) i, "DEF" );
	Assert.Equal( "MBUS-DEMO", memory.GetDeviceModel() );
	Assert.Equal( data.DeviceModel, memory.GetDeviceModel() );
	// The locked cells are the 20 addresses 0xE0 to 0xF3, the model and version cells that
	// ConfigurationMemoryTests reads.
	Assert.Equal( Enumerable.Range( 0xE0, 20 ).Select( i => (byte) i ), data.LockedCells );
    }
    }

    public class ConfigurationMemoryTests
    {
    [Fact]
    public void IdentityCells()
    {
	ConfigurationMemory memory = new ConfigurationMemory();
	// A new memory has no device model and reads 255.255, so its version cells start at 255.
	Assert.Null( memory.GetDeviceModel() );
	Assert.Equal( "255.255", memory.GetHardwareVersion() );

	for( int i = 0; i < 16; i++ )
	    memory[(byte) ( 0xE0 + i )] = (byte) ( 'A' + i );
	// Hardware version is 0xF0.0xF1 and firmware version is 0xF2.0xF3, each byte shown in decimal,
	// so 10 appears as 10 and not 0A.
	memory[0xF0] = 2; memory[0xF1] = 10; memory[0xF2] = 3; memory[0xF3] = 0;
	Assert.Equal( "ABCDEFGHIJKLMNOP", memory.GetDeviceModel() );
	Assert.Equal( "2.10", memory.GetHardwareVersion() );
	Assert.Equal( "3.0", memory.GetFirmwareVersion() );
	// A zero byte ends the model text, so only ABC remains.
	memory[0xE3] = 0;
	Assert.Equal( "ABC", memory.GetDeviceModel() );
    }

    [Fact]
    public void FileRoundTripAndCloneAreCopies()
    {
	string file = Path.GetTempFileName();
	ConfigurationMemory memory = new ConfigurationMemory();
	memory[0] = 7;
	memory[0xFF] = 1;
	// Clone comes first, then SaveToFile, then the change to cell 0. This checks that the clone
	// and the file hold the values of their moment: both keep 7 while memory now holds 8.
	ConfigurationMemory clone = memory.Clone();
	memory.SaveToFile( file );
	memory[0] = 8;

	ConfigurationMemory loaded = new ConfigurationMemory();
	loaded.LoadFromFile( file );
	// The file is exactly the 256 raw cells.
	Assert.Equal( 256, new FileInfo( file ).Length );
	Assert.Equal( new byte[] { 7, 1 }, new[] { loaded[0], loaded[0xFF] } );
	Assert.Equal( 7, clone[0] );

	// A file of any other length is refused with ArgumentException.
	File.WriteAllBytes( file, new byte[10] );
	Assert.Throws<ArgumentException>( () => loaded.LoadFromFile( file ) );
	File.Delete( file );
    }
    }

    public class ConnectionTests
    {
    /// <summary>
    /// Opens a Connection at 19200 baud on the StandIn's pty link; the caller closes it.
    /// </summary>
    static Connection Open( StandIn module )
    {
	Connection connection = new Connection();
	connection.PortName = module.Link;
	connection.BaudRate = 19200;
	connection.Open();
	return connection;
    }

    [Fact]
    public void SilentModule_TimesOutWithRtsAssertedUnlessLocked()
    {
	// The StandIn is started with --baud 9600 against Open's 19200, and the test expects no prompt
	// within the 400 ms.
	using( StandIn module = new StandIn( "--baud", "9600" ) ) {
	    Connection connection = Open( module );
	    PinState during = PinState.HIGH;
	    // A second thread samples the RTS pin 150 ms into the 400 ms wait. The pin must be LOW
	    // while waiting and HIGH again after the timeout, and with LockRTSLine set it stays HIGH
	    // throughout.
	    Thread probe = new Thread( () => { Thread.Sleep( 150 ); during = connection.RTSPinState; } );
	    probe.Start();
	    Assert.Throws<WaitingForByteTimeoutException>( () => connection.SeqGoToConfigurationMode( 400 ) );
	    probe.Join();
	    Assert.Equal( PinState.LOW, during );
	    Assert.Equal( PinState.HIGH, connection.RTSPinState );

	    connection.LockRTSLine = true;
	    probe = new Thread( () => { Thread.Sleep( 150 ); during = connection.RTSPinState; } );
	    probe.Start();
	    Assert.Throws<WaitingForByteTimeoutException>( () => connection.SeqGoToConfigurationMode( 400 ) );
	    probe.Join();
	    Assert.Equal( PinState.HIGH, during );
	    connection.Close();
	}
    }

    [Fact]
    public void OtherCharacterAndInterruptEndTheWait()
    {
	using( StandIn module = new StandIn() ) {
	    Connection connection = Open( module );
	    // A packet of length 1 takes the 0x00 as its data and is echoed: 0x01 comes first.
	    connection.Sequence( "d1" );
	    Assert.Throws<OtherCharacterThanPromptReceivedException>( () => connection.SeqGoToConfigurationMode( 1000 ) );

	    // A length of 5 leaves the wait open, so only InterruptWaitingForByte, called from another
	    // thread after 100 ms, ends it. The 2 second bound shows the 5000 ms timeout was not what
	    // ended the wait.
	    connection.Sequence( "d5" );
	    new Thread( () => { Thread.Sleep( 100 ); connection.InterruptWaitingForByte(); } ).Start();
	    DateTime start = DateTime.Now;
	    Assert.Throws<WaitingInterruptedException>( () => connection.SeqGoToConfigurationMode( 5000 ) );
	    Assert.True( DateTime.Now - start < TimeSpan.FromSeconds( 2 ) );
	    connection.Close();
	}
    }

    [Fact]
    public void MemoryChanges_SkipLockedCellsAndSendNothingWithoutChanges()
    {
	using( StandIn module = new StandIn() ) {
	    Connection connection = Open( module );
	    // Reset, Configuration mode and a memory load come in this order before
	    // ConfigurationMemoryBuffer is read.
	    connection.Reset();
	    connection.SeqGoToConfigurationMode( 1000 );
	    connection.SeqLoadConfigurationMemory();
	    ConfigurationMemory before = new ConfigurationMemory(), after;
	    before.LoadFromByteArray( connection.ConfigurationMemoryBuffer );
	    after = before.Clone();
	    // Identical memories send nothing and the call returns 0.
	    Assert.Equal( 0, connection.SeqSendNonVolatileMemoryChanges( before, after, new byte[] { 0xE0 } ) );
	    after[0] = 9;
	    after[0xE0] = (byte) 'X';
	    after[0xFE] = 1;
	    // Three cells differ, but 0xE0 is in the locked list, so only two are written: 0x00 and
	    // 0xFE.
	    Assert.Equal( 2, connection.SeqSendNonVolatileMemoryChanges( before, after, new byte[] { 0xE0 } ) );
	    connection.Reset();
	    connection.Close();

	    // The StandIn log must show one write session and writes to the two unlocked cells only.
	    Assert.True( module.WaitFor( "normal mode" ) );
	    Assert.Single( module.Log, l => l.Contains( "memory write started" ) );
	    Assert.Equal( new[] { "M write 0x00 = 9", "M write 0xFE = 1" }, module.Log.Where( l => l.StartsWith( "M write" ) ) );
	}
    }
    }
}
