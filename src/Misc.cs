using System.Collections;
using Galnetia;

namespace RCConfComm
{
/**
 * State shared by the parts of the program.
 */
    public static class Misc
    {
    /** The program's one connection to the Module. */
    public static Connection connection = new Connection();

    public static bool isConnected = false;
    public static bool isTestmodeLocked = false;

    /** The memory as read from the Module, and the copy that takes the user's edits. */
    public static ConfigurationMemory configMemModule;
    public static ConfigurationMemory configMemWork;

    /** The data file of the model read from the Module; null while none is loaded. */
    public static ModuleData moduleData;

    /** The testmode last switched on; null when none is on. */
    public static Testmode currentTestmode;

    public static TerminalRTFTextFormat terminalsLastFormat = TerminalRTFTextFormat.NULL;

    /** Status-bar hints of the grid rows, keyed by the boxed address byte. */
    public static Hashtable hashStatusStripHints = new Hashtable();

    public static string hintInStatusBarForTextBoxChannelV = "";
    public static string hintInStatusBarForTextBoxDestinationIDV = "";
    public static string hintInStatusBarForTextBoxPowerV = "";
    public static string hintInStatusBarForTextBoxModeV = "";

    /** Value of a volatile memory box when it was entered, restored by Esc or a bad entry. */
    public static string textBoxLastValue = "";

    /** Value of a grid cell when it was entered, restored after a bad entry. */
    public static string cellEnterValue = "";

    /** The startup text is removed from the terminal on the first connect only. */
    public static bool shouldClearTerminalFromStartupMessage = true;
    }
}
