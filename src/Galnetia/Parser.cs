using System;
using System.Globalization;
using System.Text;

namespace Galnetia
{
/**
 * Conversions between typed text, the sequence notation and byte values.
 *
 * In the sequence notation 'dN' is one byte in decimal, '0xHH' one byte in hex and 'w' waits for
 * the prompt; tokens are separated by spaces.
 */
    public static class Parser
    {
/**
 * Turns a line typed in the terminal into 'dN' tokens.
 *
 * A word that is 'dN' or '0xHH' is that byte, any other word is sent as its characters; the
 * spaces between words are not sent.
 *
 * @throws CouldNotParseException A byte word that is no number, with the word as its message.
 * @throws Over255Exception A byte word above 255, with the word as its message.
 */
    public static string Parse( string _line )
    {
	StringBuilder tokens = new StringBuilder();

	foreach( string word in _line.Split( ' ' ) ) {
	    if ( word == "" )
		continue;

	    if ( IsByteWord( word ) )
		Append( tokens, StringOrHexStringToDec( word[0] == 'd' ? word.Substring( 1 ) : word, word ) );
	    else {
		foreach( char c in word ) {
		    if ( c > 255 )
			throw new CouldNotParseException( word );
		    Append( tokens, c );
		}
	    }
	}
	return tokens.ToString();
    }

/**
 * Converts "12" or "0x0C" to 12.
 */
    public static int StringOrHexStringToDec( string _text )
    {
	return StringOrHexStringToDec( _text, _text );
    }

/**
 * Tells if the text is a number from 0 to 255 in decimal or '0x' hex.
 */
    public static bool CanParse255( string _text )
    {
	try {
	    StringOrHexStringToDec( _text );
	    return true;
	}
	catch( Exception ) {
	    return false;
	}
    }

/**
 * Converts "0x1F" or "1F" to 31.
 */
    public static int HexStringToDec( string _text )
    {
	string digits = _text.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) ? _text.Substring( 2 ) : _text;
	return ToByteValue( digits, NumberStyles.AllowHexSpecifier, _text );
    }

/**
 * Two upper-case hex digits: 12 gives "0C".
 */
    public static string IntToHexString( int _value )
    {
	return _value.ToString( "X2" );
    }

    private static int StringOrHexStringToDec( string _text, string _word )
    {
	if ( _text.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
	    return ToByteValue( _text.Substring( 2 ), NumberStyles.AllowHexSpecifier, _word );
	return ToByteValue( _text, NumberStyles.None, _word );
    }

    private static int ToByteValue( string _digits, NumberStyles _style, string _word )
    {
	long value;

	if ( !long.TryParse( _digits, _style, CultureInfo.InvariantCulture, out value ) )
	    throw new CouldNotParseException( _word );
	if ( value > 255 )
	    throw new Over255Exception( _word );
	return (int) value;
    }

    /** 'd' followed by a digit, or '0x': a word meant as one byte. */
    private static bool IsByteWord( string _word )
    {
	return ( _word.Length > 1 && _word[0] == 'd' && char.IsDigit( _word[1] ) )
	    || _word.StartsWith( "0x", StringComparison.OrdinalIgnoreCase );
    }

    private static void Append( StringBuilder _tokens, int _byte )
    {
	if ( _tokens.Length > 0 )
	    _tokens.Append( ' ' );
	_tokens.Append( 'd' ).Append( _byte );
    }
    }
}
