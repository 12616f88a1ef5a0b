using System.Collections;

namespace RCConfComm
{
    /** How a terminal line is shown: bytes received from or sent to the Module. */
    public enum TerminalRTFTextFormat { NULL, RECEIVED, SENT }

/**
 * One entry for the terminal: the whole current line so far and its format.
 */
    public class TerminalRTFText
    {
    public string Text;
    public TerminalRTFTextFormat Format;
    /** True for the entry that fills its line: the next entry starts a new one. */
    public bool LineFull;
    }

/**
 * Turns the bytes on the port into terminal lines.
 *
 * Printable ASCII is shown as itself, any other byte as '[0xHH]'. A line holds at most
 * LINE_LENGTH characters and never splits a byte's text; a change of format starts a new line.
 * The port's thread fills the queue and the form's timer drains it, so the queue is synchronized.
 */
    public static class TerminalRTFFormater
    {
    public const int LINE_LENGTH = 80;
    /** The longest text of one byte, '[0xHH]'. */
    private const int BYTE_TEXT_LENGTH = 6;

    public static Queue LinesToDisplay = Queue.Synchronized( new Queue() );

    private static string line = "";
    private static TerminalRTFTextFormat lineFormat = TerminalRTFTextFormat.NULL;
    private static readonly object lineLock = new object();

    /** Queues the entry of one byte. */
    public static void AddByte( byte _byte, TerminalRTFTextFormat _format )
    {
	lock( lineLock ) {
	    if ( _format != lineFormat )
		line = "";
	    lineFormat = _format;
	    line += ( _byte >= 0x20 && _byte < 0x7F ) ? ( (char) _byte ).ToString() : "[0x" + _byte.ToString( "X2" ) + "]";

	    TerminalRTFText entry = new TerminalRTFText();
	    entry.Text = line;
	    entry.Format = _format;
	    // Full when the longest byte text would no longer fit.
	    entry.LineFull = ( line.Length + BYTE_TEXT_LENGTH > LINE_LENGTH );
	    if ( entry.LineFull )
		line = "";
	    LinesToDisplay.Enqueue( entry );
	}
    }

    /** Forgets the current line and what is not shown yet. */
    public static void Reset()
    {
	lock( lineLock ) {
	    line = "";
	    lineFormat = TerminalRTFTextFormat.NULL;
	    LinesToDisplay.Clear();
	}
    }
    }
}
