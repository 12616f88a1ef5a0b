namespace RCConfComm
{
    /** The states of the form that Form1.InterfaceEnabler sets the controls for. */
    public enum InterfaceEnablerVariants
    {
	CONFIG_LOAD_FROM_MODULE_START,
	CONFIG_LOAD_FROM_MODULE_END,
	CONFIG_SAVE_TO_MODULE_START,
	CONFIG_SAVE_TO_MODULE_END,
	CONFIG_LOAD_FROM_FILE,
	CONNECT,
	DISCONNECT,
	AUTODETECTION_START,
	AUTODETECTION_END,
	MODE_CONFIGURATION,
	MODE_TERMINAL,
	SEND_BYTES_START,
	SEND_BYTES_END
    }

    /** What is sent after each line typed in the terminal. */
    public enum NewLineSign { NONE, CR, LF, CRLF }
}
