using System;

namespace Galnetia
{
    /** No byte came from the Module within the time allowed. */
    public class WaitingForByteTimeoutException : Exception
    {
    public WaitingForByteTimeoutException() : base( "No answer from the Module in time." ) {}
    }

    /** The Module answered with another byte where the prompt '>' was expected. */
    public class OtherCharacterThanPromptReceivedException : Exception
    {
    public OtherCharacterThanPromptReceivedException( byte _received ) : base( "Expected the prompt '>', received 0x" + Parser.IntToHexString( _received ) + "." ) {}
    }

    /** Waiting for a byte was ended by 'Connection.InterruptWaitingForByte'. */
    public class WaitingInterruptedException : Exception
    {
    public WaitingInterruptedException() : base( "Waiting for the Module was interrupted." ) {}
    }

    /** The model of a configuration does not match the model of the Module. */
    public class ModelsDoNotMatchException : Exception
    {
    public ModelsDoNotMatchException( string message ) : base( message ) {}
    }

    /** A word is no byte; the message is the word exactly as typed. */
    public class CouldNotParseException : Exception
    {
    public CouldNotParseException( string word ) : base( word ) {}
    }

    /** A word is a number above 255; the message is the word exactly as typed. */
    public class Over255Exception : Exception
    {
    public Over255Exception( string word ) : base( word ) {}
    }
}
