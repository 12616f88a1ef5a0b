using System;
using System.IO;
using System.Text;

namespace Galnetia
{
/**
 * The 256 bytes of the Module's non-volatile configuration memory.
 *
 * The Module's identity lies in it: the model name in ASCII at 0xE0-0xEF padded with 0x00, the
 * hardware version at 0xF0.0xF1 and the firmware version at 0xF2.0xF3.
 */
    public class ConfigurationMemory
    {
    public const int SIZE = 256;

    private byte[] memory = new byte[SIZE];

    /** A new memory holds 0xFF in every cell, as an erased one does. */
    public ConfigurationMemory()
    {
	for( int i = 0; i < SIZE; i++ )
	    this.memory[i] = 0xFF;
    }

    public byte this[ byte _address ]
    {	get { return this.memory[_address]; }
	set { this.memory[_address] = value; }
    }

    public void LoadFromByteArray( byte[] _bytes )
    {
	if ( _bytes.Length != SIZE )
	    throw new ArgumentException( "A configuration memory has " + SIZE + " bytes, not " + _bytes.Length + "." );
	Array.Copy( _bytes, this.memory, SIZE );
    }

    public ConfigurationMemory Clone()
    {
	ConfigurationMemory copy = new ConfigurationMemory();
	copy.LoadFromByteArray( this.memory );
	return copy;
    }

    /** Reads a configuration file ('.rcc'): the 256 bytes as they are. */
    public void LoadFromFile( string _path )
    {
	this.LoadFromByteArray( File.ReadAllBytes( _path ) );
    }

    public void SaveToFile( string _path )
    {
	File.WriteAllBytes( _path, this.memory );
    }

/**
 * @return The model name, or null when the memory holds none.
 */
    public string GetDeviceModel()
    {
	int length = 0;

	while( length < 16 && this.memory[0xE0 + length] != 0x00 && this.memory[0xE0 + length] != 0xFF )
	    length++;
	return ( length == 0 ) ? null : Encoding.ASCII.GetString( this.memory, 0xE0, length );
    }

    public string GetHardwareVersion()
    {
	return this.memory[0xF0] + "." + this.memory[0xF1];
    }

    public string GetFirmwareVersion()
    {
	return this.memory[0xF2] + "." + this.memory[0xF3];
    }
    }
}
