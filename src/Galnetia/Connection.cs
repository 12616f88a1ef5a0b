using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace Galnetia
{
    /** Raised for every byte written to the port (_received false) and read from it (true). */
    public delegate void ByteOnPortEventHandler( byte _byte, bool _received );

/**
 * The serial connection to the Module and the command sequences of its configuration mode.
 *
 * A thread of its own reads the port, since Mono never raises SerialPort.DataReceived. Every byte
 * read is reported by OnByteOnPort and kept for the sequence that waits for it; each sequence
 * drops what came before it. In configuration mode every step of the Module ends in the prompt.
 */
    public class Connection
    {
    public const byte PROMPT = (byte) '>';
    /** How long a sequence waits for each byte of the Module. */
    public const int TIMEOUT_MS = 3000;

    public event ByteOnPortEventHandler OnByteOnPort;

    private SerialPort port = new SerialPort();
    private Thread reader;
    private volatile bool reading;
    private BlockingCollection<byte> received = new BlockingCollection<byte>();
    private CancellationTokenSource interrupt = new CancellationTokenSource();
    /** True from a successful SeqGoToConfigurationMode until Reset. */
    private bool inConfigurationMode;

    /** The 256 bytes read by SeqLoadConfigurationMemory. */
    public byte[] ConfigurationMemoryBuffer { get; private set; }

    /** The byte read by SeqGetRSSI. */
    public byte AwaitedByte { get; private set; }

    /** While true the RTS line keeps its state: RTSPinState cannot change it. */
    public bool LockRTSLine { get; set; }

    public string PortName
    {	get { return this.port.PortName; }
	set { this.port.PortName = value; }
    }

    public int BaudRate
    {	get { return this.port.BaudRate; }
	set { this.port.BaudRate = value; }
    }

/**
 * RTS drives the Module's CONFIG pin: LOW while the port asserts RTS, HIGH otherwise.
 *
 * @throws InvalidOperationException When reading with the port closed.
 */
    public PinState RTSPinState
    {	get {
		if ( !this.port.IsOpen )
		    throw new InvalidOperationException( "The port is closed." );
		return this.port.RtsEnable ? PinState.LOW : PinState.HIGH;
	    }
	set {
		if ( !this.LockRTSLine )
		    this.port.RtsEnable = ( value == PinState.LOW );
	    }
    }

    public string[] GetAvailablePorts()
    {
	return SerialPort.GetPortNames();
    }

/**
 * Opens the port, 8N1, and starts reading it.
 */
    public void Open()
    {
	this.port.DataBits = 8;
	this.port.Parity = Parity.None;
	this.port.StopBits = StopBits.One;
	this.port.ReadTimeout = 50;
	this.port.Open();
	// Mono keeps what came before the last Close.
	this.port.DiscardInBuffer();
	this.inConfigurationMode = false;

	this.reading = true;
	this.reader = new Thread( this.ReadPort );
	this.reader.IsBackground = true;
	this.reader.Start();
    }

    public void Close()
    {
	this.reading = false;
	if ( this.reader != null )
	    this.reader.Join();
	this.reader = null;
	this.port.Close();
	this.inConfigurationMode = false;
    }

/**
 * Runs a sequence: 'dN' and '0xHH' send a byte, 'w' waits for the prompt.
 */
    public void Sequence( string _sequence )
    {
	this.BeginSequence();
	foreach( string token in _sequence.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries ) ) {
	    if ( token == "w" )
		this.WaitForPrompt( TIMEOUT_MS );
	    else
		this.Write( (byte) Parser.StringOrHexStringToDec( token[0] == 'd' ? token.Substring( 1 ) : token ) );
	}
    }

/**
 * Sends 0x00 and needs the prompt as the first byte back. RTS is asserted while it waits, unless
 * LockRTSLine holds the line.
 */
    public void SeqGoToConfigurationMode( int _timeoutMs )
    {
	this.BeginSequence();
	this.RTSPinState = PinState.LOW;
	try {
	    this.Write( 0x00 );
	    this.WaitForPrompt( _timeoutMs );
	    this.inConfigurationMode = true;
	}
	finally {
	    this.RTSPinState = PinState.HIGH;
	}
    }

    public void SeqLoadConfigurationMemory()
    {
	byte[] buffer = new byte[ConfigurationMemory.SIZE];

	this.BeginSequence();
	this.Write( (byte) '0' );
	for( int i = 0; i < buffer.Length; i++ )
	    buffer[i] = this.ReadByte( TIMEOUT_MS );
	this.WaitForPrompt( TIMEOUT_MS );
	this.ConfigurationMemoryBuffer = buffer;
    }

/**
 * Writes into the Module's memory each unlocked cell where the two memories differ.
 *
 * @return How many cells were sent; with none nothing is sent.
 */
    public int SeqSendNonVolatileMemoryChanges( ConfigurationMemory _module, ConfigurationMemory _work, byte[] _lockedCells )
    {
	List<byte> addresses = new List<byte>();

	for( int i = 0; i < 0xFF; i++ ) {
	    if ( _module[(byte) i] != _work[(byte) i] && Array.IndexOf( _lockedCells, (byte) i ) < 0 )
		addresses.Add( (byte) i );
	}
	if ( addresses.Count > 0 )
	    this.SendMemoryCells( _work, addresses );
	return addresses.Count;
    }

/**
 * Writes every unlocked cell from 0x00 to 0xFE into the Module's memory.
 */
    public void SeqSendNonVolatileMemory( ConfigurationMemory _memory, byte[] _lockedCells )
    {
	List<byte> addresses = new List<byte>();

	for( int i = 0; i < 0xFF; i++ ) {
	    if ( Array.IndexOf( _lockedCells, (byte) i ) < 0 )
		addresses.Add( (byte) i );
	}
	this.SendMemoryCells( _memory, addresses );
    }

/**
 * Sets the volatile channel, power, C-field and M-Bus mode.
 */
    public void SeqSendVolatileMemory( byte _channel, byte _power, byte _cField, byte _mode )
    {
	this.BeginSequence();
	this.SendCommand( (byte) 'C', _channel );
	this.SendCommand( (byte) 'P', _power );
	this.SendCommand( (byte) 'F', _cField );
	this.SendCommand( (byte) 'G', _mode );
    }

    public void SeqGetRSSI()
    {
	this.BeginSequence();
	this.Write( (byte) 'S' );
	this.AwaitedByte = this.ReadByte( TIMEOUT_MS );
	this.WaitForPrompt( TIMEOUT_MS );
    }

/**
 * Returns the Module to normal mode when this connection put it into configuration mode.
 */
    public void Reset()
    {
	if ( this.inConfigurationMode ) {
	    this.Write( (byte) 'X' );
	    this.inConfigurationMode = false;
	}
    }

    /** Ends a wait for a byte with WaitingInterruptedException. */
    public void InterruptWaitingForByte()
    {
	this.interrupt.Cancel();
    }

    /** Drops the bytes that came before the sequence and a past interrupt. */
    private void BeginSequence()
    {
	byte dropped;

	while( this.received.TryTake( out dropped ) ) {}
	if ( this.interrupt.IsCancellationRequested )
	    this.interrupt = new CancellationTokenSource();
    }

    /** 'M', then address/value pairs, then 0xFF alone; the Module prompts once they are written. */
    private void SendMemoryCells( ConfigurationMemory _memory, List<byte> _addresses )
    {
	this.BeginSequence();
	this.Write( (byte) 'M' );
	this.WaitForPrompt( TIMEOUT_MS );
	foreach( byte address in _addresses ) {
	    this.Write( address );
	    this.Write( _memory[address] );
	}
	this.Write( 0xFF );
	this.WaitForPrompt( TIMEOUT_MS );
    }

    private void SendCommand( byte _command, byte _argument )
    {
	this.Write( _command );
	this.WaitForPrompt( TIMEOUT_MS );
	this.Write( _argument );
	this.WaitForPrompt( TIMEOUT_MS );
    }

    private void Write( byte _byte )
    {
	this.port.Write( new byte[] { _byte }, 0, 1 );
	if ( this.OnByteOnPort != null )
	    this.OnByteOnPort( _byte, false );
    }

    private void WaitForPrompt( int _timeoutMs )
    {
	byte answer = this.ReadByte( _timeoutMs );

	if ( answer != PROMPT )
	    throw new OtherCharacterThanPromptReceivedException( answer );
    }

    private byte ReadByte( int _timeoutMs )
    {
	byte answer;

	try {
	    if ( !this.received.TryTake( out answer, _timeoutMs, this.interrupt.Token ) )
		throw new WaitingForByteTimeoutException();
	}
	catch( OperationCanceledException ) {
	    throw new WaitingInterruptedException();
	}
	return answer;
    }

    /** The reading thread: runs from Open to Close. */
    private void ReadPort()
    {
	byte[] buffer = new byte[256];

	while( this.reading ) {
	    int count;
	    try {
		count = this.port.Read( buffer, 0, buffer.Length );
	    }
	    catch( TimeoutException ) {
		continue;
	    }
	    catch( Exception ) {
		// The port is gone: waits end in their timeout.
		break;
	    }
	    for( int i = 0; i < count; i++ ) {
		this.received.Add( buffer[i] );
		if ( this.OnByteOnPort != null )
		    this.OnByteOnPort( buffer[i], true );
	    }
	}
    }
    }
}
