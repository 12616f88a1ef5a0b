namespace RCConfComm
{
/**
 * One testmode of the Module, as its Module Data file defines it.
 */
    public class Testmode
    {
    public byte Number;
    public string Name;
    /** Sequences that switch the testmode on and off. */
    public string SequenceOn;
    public string SequenceOff;
    public string Hint;
    /** How long the testmode runs, in ms; 0 runs it until it is switched off. */
    public int Duration = 0;

    /** The name the testmode combo box shows. */
    public override string ToString()
    {
	return this.Name;
    }
    }
}
