/*
 * Holds the fixed texts, colours, file paths and the default byte sequence that the form uses.
 * Most members are const, so their values are compiled into the code that uses them. The two paths
 * are static readonly instead, because they are built at run time from the program's base
 * directory. Texts with numbered suffixes are pieces that are joined around a value.
 */
using System;
using System.Drawing;
using System.IO;

namespace RCConfComm
{
/**
 * Texts, colours, paths and sequences of the program.
 */
    public static class Constant
    {
// APPLICATION

    public const string APP_NAME = "MBUS-CCT";
    /// <summary>
    /// Joined to APP_NAME with a space, so the caption reads "MBUS-CCT 1.20".
    /// </summary>
    public const string APP_VERSION = "1.20";
    /** The caption the designer gives the form. */
    public const string APP_CAPTION = APP_NAME + " " + APP_VERSION;
    public const string APP_SPLASH_COPYRIGHT = "Configuration tool and terminal for M-Bus radio modules";
    public const string ABOUT_CAPTION = "About " + APP_NAME;

// PATHS

    /** The Module Data folder beside the program, which need not be the working directory. */
    public static readonly string PATH_DIR_MODULE_DATA = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Modules" ) + Path.DirectorySeparatorChar;
    /// <summary>
    /// PATH_DIR_MODULE_DATA already ends in a separator, so a file path can be built by plain
    /// concatenation with a name and this extension.
    /// </summary>
    public const string PATH_POSTFIX_MODULE_DATA = ".rmd";
    /** The settings file beside the program. */
    public static readonly string PATH_APPSETTINGS = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "RCConfComm.settings" );

// SEQUENCES

    /** Sent every second when the terminal line is empty: a length byte, then that many bytes. */
    public const string SEQ_SEND_CONTINOUSLY = "d4 d1 d2 d3 d4";

// COLOURS

    public static readonly Color COLOR_TERMINAL_TEXT_RECEIVED_BACK = Color.FromArgb( 200, 255, 200 );
    public static readonly Color COLOR_TERMINAL_TEXT_SEND_BACK = Color.FromArgb( 255, 230, 180 );
    public static readonly Color COLOR_ADVANCED_ROWS_BACK = Color.FromArgb( 255, 240, 240 );

// LABELS

    public const string LABEL_TXT_CONNECTED = "CONNECTED";
    public const string LABEL_TXT_DISCONNECTED = "DISCONNECTED";
    public const string LABEL_NO_MODEL_CONSTRAINTS = "none loaded";

// DIALOGS

    public const string DIALOG_PROMPT = "Waiting for the prompt of the Module...";
    /// <summary>
    /// The text between this piece and DIALOG_LOADING_DEFAULTS_WARNING_2 is inserted by the caller,
    /// which is why this one ends in a space.
    /// </summary>
    public const string DIALOG_LOADING_DEFAULTS_WARNING_1 = "The factory settings of ";
    public const string DIALOG_LOADING_DEFAULTS_WARNING_2 = " will overwrite the whole configuration memory of the Module.\n\nContinue?";
    public const string DIALOG_LOADING_DEFAULTS_INFO = "Writing the factory settings of ";
    public const string DIALOG_TESTMODE_SPLASH = "This testmode makes the Module transmit for a limited time and then returns to Terminal mode.\n\nRun it?";
    public const string DIALOG_TESTMODE_WAIT = "Testmode is running...";

// MESSAGES

    public const string MSG_ERR_CONNECT = "Could not connect or disconnect. Check the port and the baud rate.";
    public const string MSG_ERR_CONFIGMODE = "Could not enter Configuration mode.";
    /// <summary>
    /// Matches WaitingForByteTimeoutException, which Connection raises when no byte arrives in
    /// time; most sequences allow 3000 ms for each byte.
    /// </summary>
    public const string MSG_ERR_TIMEOUT = "The Module did not answer in time.";
    public const string MSG_ERR_OTHER_THAN_PROMPT = "The Module answered with another character than the prompt.";
    public const string MSG_ERR_UNEXPECTED = "An unexpected error occurred.";
    /// <summary>
    /// button_detect_baud_Click shows this when every listed baud rate either timed out or got a
    /// byte other than the prompt.
    /// </summary>
    public const string MSG_ERR_AUTODETECTION = "The Module answered at none of the baud rates.";
    public const string MSG_ERR_MODULES_DIR_NOT_FOUND_2 = "\n\nThe folder of the Module Data files is missing. The program ends.";
    public const string MSG_ERR_NO_FILE_FOR_MODEL_1 = "There is no Module Data file for the model '";
    public const string MSG_ERR_NO_FILE_FOR_MODEL_2 = "'.";
    public const string MSG_ERR_NO_MODEL = "Load the configuration from the Module first.";
    public const string MSG_ERR_NOFILE = "The file does not exist.";
    /// <summary>
    /// Form1_DragDrop shows this with two newlines and the exception text after it, for both a
    /// failed load and a failed send.
    /// </summary>
    public const string MSG_ERR_LOAD_FILE = "Could not load the file.";
    public const string MSG_ERR_SAVE_FILE = "Could not save the file.";
    public const string MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION = "Loading or sending the configuration failed. The connection is closed.";
    public const string MSG_ERR_WRONG_MODEL_CONF_LOAD = "The configuration does not belong to the model of the Module.";
    public const string MSG_ERR_WRONG_MODEL_CONF_LOAD_1 = "The configuration belongs to another model.";
    public const string MSG_ERR_WRONG_MODEL_CONF_LOAD_2 = "Model of the Module:";
    public const string MSG_ERR_WRONG_MODEL_CONF_LOAD_3 = "Model of the configuration:";
    public const string MSG_NO_WORK_CONFIG = "There is no configuration to send. Load it from the Module first.";
    /// <summary>
    /// The range and notations match Parser.CanParse255: for example, '12' and '0x0C' both give 12,
    /// and '256' is refused.
    /// </summary>
    public const string MSG_PUT_VALID_VALUE = "Put a valid value (0-255, decimal or 0x hex) in every box.";
    /// <summary>
    /// Matches SeqSendNonVolatileMemoryChanges returning 0, in which case no 'M' command goes out.
    /// </summary>
    public const string MSG_SAMECONFIGS = "The configuration is identical to the Module's: nothing was sent.";
    /// <summary>
    /// Relates to ModuleData.VersionsMatch, which returns -1 when RMD_VERSION differs from the
    /// number it is given.
    /// </summary>
    public const string MSG_VERSIONS_DO_NOT_MATCH = "The Module Data file has another version than this program reads.";

// HINTS

    public const string HINT_NO_HINT = "No hint.";
    public const string HINT_BTN_CONNECT = "Connect to / disconnect from the port";
    public const string HINT_COMBO_COM = "Serial port of the Module";
    public const string HINT_COMBO_BAUD = "Baud rate of the Module";
    public const string HINT_BTN_AUTODETECT = "Find the baud rate of the Module";
    /// <summary>
    /// While Connection.LockRTSLine is set, writes to RTSPinState are ignored, so
    /// SeqGoToConfigurationMode cannot pull the line LOW. HIGH means RTS is not asserted.
    /// </summary>
    public const string HINT_BTN_RTS_DISABLE = "Lock the RTS line HIGH / release it";
    public const string HINT_BTN_MODE_CONFIG = "Configuration mode";
    public const string HINT_BTN_MODE_TERMINAL = "Terminal mode";
    public const string HINT_BTN_CLEAR_TERMINAL = "Clear the terminal";
    public const string HINT_BTN_LOAD_FROM_MODULE = "Load the configuration memory from the Module";
    public const string HINT_BTN_SEND_TO_MODULE = "Save the changed cells to the Module";
    public const string HINT_BTN_SEND_TO_MODULE_V = "Send the volatile values to the Module";
    public const string HINT_BTN_SEND_CONTINOUSLY = "Send the terminal line every second, on / off";
    public const string HINT_BTN_TESTMODE_GO = "Run the selected testmode";
    public const string HINT_BTN_TESTMODE_LOCK = "Run the testmode again after each volatile send";
    public const string HINT_BTN_TERMINALSEND = "Send the terminal line";
    public const string HINT_TB_RF_CHANNEL_V = "RF channel (volatile)";
    public const string HINT_TB_RF_POWER_V = "RF power (volatile)";
    /// <summary>
    /// The C-field is also cell PARAM_ADDR.DESTINATION_ID (0x3B); its volatile value goes out with
    /// command 'F' in SeqSendVolatileMemory.
    /// </summary>
    public const string HINT_TB_DESTINATION_ID_V = "C-field (volatile)";
    public const string HINT_TB_MBUS_MODE_V = "M-Bus mode (volatile)";
    /// <summary>
    /// This follows Parser.Parse: 'ab d1' becomes 'd97 d98 d1', so the space between the words is
    /// not sent.
    /// </summary>
    public const string HINT_TB_TERMINAL = "Bytes to send: text, dN (decimal) or 0xHH (hex), separated by spaces";
    }
}
