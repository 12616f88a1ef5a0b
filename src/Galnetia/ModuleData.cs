using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Galnetia
{
/**
 * The data file of one Module model ('Modules/<model>.rmd'): 'KEY = value' a line, '#' starts a
 * comment line.
 *
 * Keys are 'KEY', 'SECTION.KEY' or 'SECTION.<index>.KEY' with the index in decimal or '0xHH'.
 * Values are typed by the last part of their key: NUMBER, DEF and ADVANCED_CELL_ADDRESS are
 * bytes, DURATION an int, EDITABLE_CELLS and LOCKED_CELLS byte arrays, every other a string.
 */
    public class ModuleData
    {
    /** The RMD_VERSION this program reads. */
    public static int SupportedRMDVersionNumber = 1;

    private Dictionary<string, string> values = new Dictionary<string, string>();

    /** @throws FileNotFoundException When there is no such file. */
    public ModuleData( string _path )
    {
	foreach( string line in File.ReadAllLines( _path ) ) {
	    string text = line.Trim();
	    int equals = text.IndexOf( '=' );

	    if ( text == "" || text.StartsWith( "#" ) || equals < 0 )
		continue;
	    this.values[ NormalizeKey( text.Substring( 0, equals ).Trim() ) ] = text.Substring( equals + 1 ).Trim();
	}
    }

    /** @throws KeyNotFoundException When the file has no such key. */
    public object GetValue( string _key )
    {
	string text;
	string name = _key.Substring( _key.LastIndexOf( '.' ) + 1 );

	if ( !this.values.TryGetValue( _key, out text ) )
	    throw new KeyNotFoundException( "The module data file has no " + _key + "." );

	switch( name ) {
	case "NUMBER":
	case "DEF":
	case "ADVANCED_CELL_ADDRESS":
	    return (byte) Parser.StringOrHexStringToDec( text );
	case "DURATION":
	    return int.Parse( text, CultureInfo.InvariantCulture );
	case "EDITABLE_CELLS":
	case "LOCKED_CELLS":
	    string[] words = text.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
	    return Array.ConvertAll( words, word => (byte) Parser.StringOrHexStringToDec( word ) );
	default:
	    return text;
	}
    }

    public object GetValue( string _section, string _key )
    {
	return this.GetValue( _section + "." + _key );
    }

    public object GetValue( string _section, byte _index, string _key )
    {
	return this.GetValue( _section + "." + _index + "." + _key );
    }

/**
 * The status-bar hint of a cell: its name, its hint when it has one and its allowed values.
 */
    public string GetTextWithAllowedValues( byte _address )
    {
	string text = (string) this.GetValue( "M", _address, "NAME" );
	string hint;

	if ( this.values.TryGetValue( "M." + _address + ".HINT", out hint ) )
	    text += ": " + hint;
	return text + "  Allowed values: " + this.GetValue( "M", _address, "ALLOWED" );
    }

/**
 * Tells if a value is among the ALLOWED values and ranges of a cell, e.g. '0-4,8-11'.
 */
    public bool IsValueAllowed( byte _address, byte _value )
    {
	foreach( string part in ( (string) this.GetValue( "M", _address, "ALLOWED" ) ).Split( ',' ) ) {
	    string[] bounds = part.Split( '-' );
	    int low = Parser.StringOrHexStringToDec( bounds[0].Trim() );
	    int high = Parser.StringOrHexStringToDec( bounds[ bounds.Length - 1 ].Trim() );

	    if ( _value >= low && _value <= high )
		return true;
	}
	return false;
    }

/**
 * @return -1 when the file's RMD_VERSION differs from the given one, else 0.
 */
    public int VersionsMatch( int _version )
    {
	return ( (string) this.GetValue( "RMD_VERSION" ) == _version.ToString() ) ? 0 : -1;
    }

    /** The identity cells, which the program never writes. */
    public byte[] LockedCells
    {	get { return (byte[]) this.GetValue( "LOCKED_CELLS" ); } }

    public string DeviceModel
    {	get { return (string) this.GetValue( "DEVICE_MODEL" ); } }

    public string FileVersion
    {	get { return (string) this.GetValue( "FILE_VERSION" ); } }

    /** True when the RSSI byte is read as a signed (two's complement) number. */
    public bool RSSITwosComplement
    {	get { return (string) this.GetValue( "RSSI_TWOS_COMPLEMENT" ) == "1"; } }

    public double RSSIScaleFactor
    {	get { return double.Parse( (string) this.GetValue( "RSSI_SCALE_FACTOR" ), CultureInfo.InvariantCulture ); } }

    public double RSSIOffset
    {	get { return double.Parse( (string) this.GetValue( "RSSI_OFFSET" ), CultureInfo.InvariantCulture ); } }

    /** 'M.0x0A.DEF' and 'M.10.DEF' name the same key: a numeric middle part becomes decimal. */
    private static string NormalizeKey( string _key )
    {
	string[] parts = _key.Split( '.' );

	if ( parts.Length == 3 && Parser.CanParse255( parts[1] ) )
	    parts[1] = Parser.StringOrHexStringToDec( parts[1] ).ToString();
	return string.Join( ".", parts );
    }
    }
}
