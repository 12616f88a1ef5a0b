using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Timers;
using Galnetia;

namespace RCConfComm
{
    public partial class Form1 : Form
    {
// CONTROLS

    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem saveTerminalToolStripMenuItem;
    /// <summary>
    /// Enabled from the start with a 10 ms interval; each tick drains the queued terminal lines
    /// into richTextBox_terminal, and as a WinForms timer it ticks on the UI thread, so it may
    /// touch controls directly.
    /// </summary>
    private System.Windows.Forms.Timer timer_teminal;
    /// <summary>
    /// Polls the RTS pin every 10 ms from the start, connected or not, and writes LOW, HIGH or HUH?
    /// into toolStripLabelRTSLineState.
    /// </summary>
    private System.Windows.Forms.Timer timer_rts;
    private System.Windows.Forms.ToolStripMenuItem loadDefaultsToolStripMenuItem;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button_terminalSend;
    /// <summary>
    /// Off until SendContinously turns it on; each 1000 ms tick resends the text captured when
    /// repeating was started.
    /// </summary>
    private System.Windows.Forms.Timer timer_send_continously;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button button_v_send;
    private System.Windows.Forms.Button button_nonv_load;
    private System.Windows.Forms.Button button_nonv_save;
    /// <summary>
    /// Input line of the terminal; its Enabled state also gates repeated sending, because the
    /// repeat tick sends only while this box is enabled, which InterfaceEnabler ties to being
    /// connected in terminal mode.
    /// </summary>
    private System.Windows.Forms.TextBox textBox_terminal;
    /// <summary>
    /// Read-only output; text is written through its selection so that each line gets the
    /// background color of its format.
    /// </summary>
    private System.Windows.Forms.RichTextBox richTextBox_terminal;
    /// <summary>
    /// Hidden; its image is read back from the form resources by the key
    /// picture_dummy_icon_sc_brown.Image and put on button_send_continously while repeated sending
    /// is on.
    /// </summary>
    private System.Windows.Forms.PictureBox picture_dummy_icon_sc_brown;
    /// <summary>
    /// Hidden; its resource image is the locked padlock that the IsTestmodeLocked setter puts on
    /// button_testmode_lock.
    /// </summary>
    private System.Windows.Forms.PictureBox picture_dummy_padlock_locked;
    private System.Windows.Forms.ToolStripMenuItem thisModelToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStrip toolStripFirst;
    private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
    private System.Windows.Forms.ToolStripComboBox toolStripComboBoxPortName;
    private System.Windows.Forms.ToolStripComboBox toolStripComboBoxBaudRate;
    private System.Windows.Forms.ToolStripButton toolStripButtonBaudAutodetection;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    /// <summary>
    /// Text set by timer_rts_Tick; the designer value HIGH shows only until the first tick.
    /// </summary>
    private System.Windows.Forms.ToolStripLabel toolStripLabelRTSLineState;
    private System.Windows.Forms.ToolStripButton toolStripButtonDisableRTS;
    private System.Windows.Forms.ToolStripButton toolStripButtonConfigurationMode;
    private System.Windows.Forms.ToolStripButton toolStripButtonTerminalMode;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripLabel toolStripLabel3;
    private System.Windows.Forms.ToolStripLabel toolStripLabelDeviceModel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripLabel toolStripLabel4;
    private System.Windows.Forms.ToolStripLabel toolStripLabelHardware;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripLabel toolStripLabel5;
    private System.Windows.Forms.ToolStripLabel toolStripLabelFirmware;
    private System.Windows.Forms.ToolStrip toolStripSecond;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripLabel toolStripLabel2;
    private System.Windows.Forms.ToolStripLabel toolStripLabelModelData;
    private System.Windows.Forms.GroupBox groupBox_nonv;
    /// <summary>
    /// Rows come only from PrepareDataGrid, one per editable cell of the Module Data, and are
    /// removed by ClearControls; the designer forbids users to add or delete rows.
    /// </summary>
    private System.Windows.Forms.DataGridView dataGridView_nonv;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TextBox textBox_channel_v;
    private System.Windows.Forms.TextBox textBox_power_v;
    private System.Windows.Forms.TextBox textBox_did_v;
    private System.Windows.Forms.TextBox textBox_mode_v;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button button_testmode_go;
    private System.Windows.Forms.Button button_testmode_lock;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Button button_send_continously;
    /// <summary>
    /// Holds Testmode objects built by PrepareTestmodes; handlers cast SelectedItem back to
    /// Testmode, so any other item type would break those casts.
    /// </summary>
    public System.Windows.Forms.ComboBox comboBox_testmodes;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    /// <summary>
    /// Shows LABEL_TXT_CONNECTED or LABEL_TXT_DISCONNECTED, as set by Connect and Disconnect.
    /// </summary>
    private System.Windows.Forms.ToolStripLabel toolStripLabelConnection;
    /// <summary>
    /// Hidden; its resource image replaces the connect button image while connected.
    /// </summary>
    private System.Windows.Forms.PictureBox picture_dummy_connected;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    /// <summary>
    /// Hidden; its resource image marks toolStripButtonDisableRTS while the RTS line is locked.
    /// </summary>
    private System.Windows.Forms.PictureBox picture_dummy_rts_lock;
    private System.Windows.Forms.Button button_getRSSI;
    /// <summary>
    /// Raw RSSI byte in decimal, filled by buttonGetRSSI_Click and emptied on disconnect or on
    /// return to terminal mode.
    /// </summary>
    private System.Windows.Forms.Label labelRSSIByte;
    /// <summary>
    /// RSSI converted with the offset and scale factor of the Module Data and rounded to one
    /// decimal.
    /// </summary>
    private System.Windows.Forms.Label labelRSSIDMB;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    /// <summary>
    /// Column order fixes the indexes used throughout: 0 hidden address byte, 1 address text, 2
    /// name with factory value, 3 decimal value, 4 hex value; the handlers test ColumnIndex 3 and 4
    /// directly.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNonvAddress;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNonvAddressText;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNonvName;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNonvDec;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNonvHex;
    private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
    /// <summary>
    /// The designer creates this panel hidden and disabled with NONE checked; newLineSign changes
    /// only through its four radio buttons.
    /// </summary>
    private System.Windows.Forms.Panel panel_CRLF;
    private System.Windows.Forms.RadioButton radioButton_CR;
    private System.Windows.Forms.RadioButton radioButton_CRLF;
    private System.Windows.Forms.RadioButton radioButton_LF;
    private System.Windows.Forms.RadioButton radioButton_NONE;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ToolStripButton toolStripButton_clearTerminal;

// PRIVATES

    private bool sendContinously;
    private bool option_showSlicenceSplash;
    /// <summary>
    /// Terminal line text captured when repeated sending starts; an empty capture makes the tick
    /// send Constant.SEQ_SEND_CONTINOUSLY instead.
    /// </summary>
    private string sendContinouslyText;

    /// <summary>
    /// Created in the constructor, before RestoreApplicationsSettings in Form1_Load writes
    /// DontShowHints into it, and reused for every Options dialog.
    /// </summary>
    private FormOptions formOptions;

    /** Represents newline sign that will be added to ends of lines entered in terminal. */
    private NewLineSign newLineSign;

    /** Newline used when searching the terminal text. */
    private static string _NL = "\n";

    /** Number of terminal lines at the last scroll to the end. */
    private static int terminalLineNumber;

    /** Indicates if the Testmode warning has still to be shown before the first timed Testmode. */
    private static bool showTestmodeSplash = true;

// PROPERTIES

    /** Indicates if Testmode is locked. */
    private bool IsTestmodeLocked
    {	get {
		/* The value will be the same as in the Misc class. */
		return Misc.isTestmodeLocked;
	    }
	// The setter stores the flag in Misc.isTestmodeLocked, which the getter reads back, and swaps
	// the lock button image; button_v_send_Click reads the getter to decide whether to run the
	// selected test mode again.
	set {
		// Images are looked up by resource key, and the keys follow the designer names of the
		// hidden picture boxes and the button, so renaming those controls changes the keys used
		// here.
		ComponentResourceManager resources = new ComponentResourceManager( typeof(Form1) );

		/* The buttons images change when Testmode lock state is changed. */
		if ( value == true ) {
		    Misc.isTestmodeLocked = true;
		    this.button_testmode_lock.Image = (Image) resources.GetObject("picture_dummy_padlock_locked.Image");
		}
		else {
		    Misc.isTestmodeLocked = false;
		    this.button_testmode_lock.Image = (Image) resources.GetObject("button_testmode_lock.Image");
		}
	    }
    }

    /** Indicates if sening to the Module is being done continously. */
    private bool SendContinously
    {	get {
		return this.sendContinously;
	    }
	// Setting true starts timer_send_continously and false stops it, so the field, the timer and
	// the button image change together; Disconnect sets it false.
	set {
		ComponentResourceManager resources = new ComponentResourceManager( typeof(Form1) );

		this.sendContinously = value;
		this.timer_send_continously.Enabled = value;
		/* Button's image has to be changed. */
		if ( value == true )
		    this.button_send_continously.Image = (Image) resources.GetObject("picture_dummy_icon_sc_brown.Image");
		else 
		    this.button_send_continously.Image = (Image) resources.GetObject("button_send_continously.Image");
	    }
    }
    
/**
 * Initializes COnfiguration Tool di dialog.
 */
    public Form1()
    {
	// Controls must exist before the lock setter below touches button_testmode_lock.
	this.InitializeComponent();

	// Going through the setter both clears Misc.isTestmodeLocked and puts the unlocked padlock
	// image on the button.
	this.IsTestmodeLocked = false;

	/* Creating method that will be executed every time when a byte arrives on the COM port. */
	Misc.connection.OnByteOnPort += new ByteOnPortEventHandler( this.ByteOnPortEH );

	// Matches the NONE radio button checked in the designer, so terminal sends start without a
	// line ending.
	this.newLineSign = NewLineSign.NONE;

	/* Create form with Options to show to the user */
	this.formOptions = new FormOptions();

    }

/**
 * Releases the components of the form.
 */
    protected override void Dispose( bool disposing )
    {
	// components owns the three timers and the tooltip, so disposing it stops the timers together
	// with the form.
	if ( disposing && this.components != null )
	    this.components.Dispose();
	base.Dispose( disposing );
    }

/**
 * Creates and lays out the controls of the form.
 */
    private void InitializeComponent()
    {
	this.components = new System.ComponentModel.Container();
	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(Form1) );
	this.statusStrip1 = new System.Windows.Forms.StatusStrip();
	this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
	this.menuStrip1 = new System.Windows.Forms.MenuStrip();
	this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.loadDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.thisModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
	this.saveTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
	this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	this.groupBox_nonv = new System.Windows.Forms.GroupBox();
	this.button_nonv_save = new System.Windows.Forms.Button();
	this.button_nonv_load = new System.Windows.Forms.Button();
	this.dataGridView_nonv = new System.Windows.Forms.DataGridView();
	this.ColumnNonvAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
	this.ColumnNonvAddressText = new System.Windows.Forms.DataGridViewTextBoxColumn();
	this.ColumnNonvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
	this.ColumnNonvDec = new System.Windows.Forms.DataGridViewTextBoxColumn();
	this.ColumnNonvHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
	this.timer_teminal = new System.Windows.Forms.Timer( this.components );
	this.timer_rts = new System.Windows.Forms.Timer( this.components );
	this.button_terminalSend = new System.Windows.Forms.Button();
	this.timer_send_continously = new System.Windows.Forms.Timer( this.components );
	this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
	this.button_v_send = new System.Windows.Forms.Button();
	this.textBox_terminal = new System.Windows.Forms.TextBox();
	this.richTextBox_terminal = new System.Windows.Forms.RichTextBox();
	this.picture_dummy_icon_sc_brown = new System.Windows.Forms.PictureBox();
	this.picture_dummy_padlock_locked = new System.Windows.Forms.PictureBox();
	this.toolStripFirst = new System.Windows.Forms.ToolStrip();
	this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
	this.toolStripComboBoxBaudRate = new System.Windows.Forms.ToolStripComboBox();
	this.toolStripComboBoxPortName = new System.Windows.Forms.ToolStripComboBox();
	this.toolStripButtonBaudAutodetection = new System.Windows.Forms.ToolStripButton();
	this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
	this.toolStripLabelRTSLineState = new System.Windows.Forms.ToolStripLabel();
	this.toolStripButtonDisableRTS = new System.Windows.Forms.ToolStripButton();
	this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabelConnection = new System.Windows.Forms.ToolStripLabel();
	this.toolStripButtonConfigurationMode = new System.Windows.Forms.ToolStripButton();
	this.toolStripButtonTerminalMode = new System.Windows.Forms.ToolStripButton();
	this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
	this.toolStripLabelDeviceModel = new System.Windows.Forms.ToolStripLabel();
	this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
	this.toolStripLabelHardware = new System.Windows.Forms.ToolStripLabel();
	this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
	this.toolStripLabelFirmware = new System.Windows.Forms.ToolStripLabel();
	this.toolStripSecond = new System.Windows.Forms.ToolStrip();
	this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
	this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
	this.toolStripLabelModelData = new System.Windows.Forms.ToolStripLabel();
	this.toolStripButton_clearTerminal = new System.Windows.Forms.ToolStripButton();
	this.label18 = new System.Windows.Forms.Label();
	this.label19 = new System.Windows.Forms.Label();
	this.label20 = new System.Windows.Forms.Label();
	this.textBox_channel_v = new System.Windows.Forms.TextBox();
	this.textBox_power_v = new System.Windows.Forms.TextBox();
	this.textBox_did_v = new System.Windows.Forms.TextBox();
	this.groupBox1 = new System.Windows.Forms.GroupBox();
	this.label4 = new System.Windows.Forms.Label();
	this.textBox_mode_v = new System.Windows.Forms.TextBox();
	this.button_testmode_go = new System.Windows.Forms.Button();
	this.button_testmode_lock = new System.Windows.Forms.Button();
	this.label12 = new System.Windows.Forms.Label();
	this.label14 = new System.Windows.Forms.Label();
	this.button_send_continously = new System.Windows.Forms.Button();
	this.comboBox_testmodes = new System.Windows.Forms.ComboBox();
	this.label15 = new System.Windows.Forms.Label();
	this.groupBox3 = new System.Windows.Forms.GroupBox();
	this.labelRSSIByte = new System.Windows.Forms.Label();
	this.labelRSSIDMB = new System.Windows.Forms.Label();
	this.button_getRSSI = new System.Windows.Forms.Button();
	this.label3 = new System.Windows.Forms.Label();
	this.label2 = new System.Windows.Forms.Label();
	this.label1 = new System.Windows.Forms.Label();
	this.pictureBox1 = new System.Windows.Forms.PictureBox();
	this.picture_dummy_connected = new System.Windows.Forms.PictureBox();
	this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
	this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
	this.picture_dummy_rts_lock = new System.Windows.Forms.PictureBox();
	this.panel_CRLF = new System.Windows.Forms.Panel();
	this.radioButton_LF = new System.Windows.Forms.RadioButton();
	this.radioButton_CR = new System.Windows.Forms.RadioButton();
	this.radioButton_NONE = new System.Windows.Forms.RadioButton();
	this.radioButton_CRLF = new System.Windows.Forms.RadioButton();
	this.label5 = new System.Windows.Forms.Label();
	this.statusStrip1.SuspendLayout();
	this.menuStrip1.SuspendLayout();
	this.groupBox_nonv.SuspendLayout();
	((System.ComponentModel.ISupportInitialize)(this.dataGridView_nonv)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_icon_sc_brown)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_padlock_locked)).BeginInit();
	this.toolStripFirst.SuspendLayout();
	this.toolStripSecond.SuspendLayout();
	this.groupBox1.SuspendLayout();
	this.groupBox3.SuspendLayout();
	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_connected)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_rts_lock)).BeginInit();
	this.panel_CRLF.SuspendLayout();
	this.SuspendLayout();
	// 
	// statusStrip1
	// 
	this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.toolStripStatusLabel1} );
	this.statusStrip1.Location = new System.Drawing.Point( 0, 569 );
	this.statusStrip1.Name = "statusStrip1";
	this.statusStrip1.Padding = new System.Windows.Forms.Padding( 1, 0, 9, 0 );
	this.statusStrip1.Size = new System.Drawing.Size( 717, 22 );
	this.statusStrip1.TabIndex = 3;
	this.statusStrip1.Text = "statusStrip1";
	// 
	// toolStripStatusLabel1
	// 
	this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
	this.toolStripStatusLabel1.Size = new System.Drawing.Size( 0, 17 );
	// 
	// menuStrip1
	// 
	this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.fileToolStripMenuItem,
	    this.optionsToolStripMenuItem,
	    this.aboutToolStripMenuItem} );
	this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
	this.menuStrip1.Name = "menuStrip1";
	this.menuStrip1.Padding = new System.Windows.Forms.Padding( 4, 2, 0, 2 );
	this.menuStrip1.Size = new System.Drawing.Size( 717, 24 );
	this.menuStrip1.TabIndex = 4;
	this.menuStrip1.Text = "menuStrip1";
	// 
	// fileToolStripMenuItem
	// 
	this.fileToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.loadFromFileToolStripMenuItem,
	    this.saveToFileToolStripMenuItem,
	    this.loadDefaultsToolStripMenuItem,
	    this.toolStripSeparator2,
	    this.saveTerminalToolStripMenuItem,
	    this.toolStripSeparator1,
	    this.exitToolStripMenuItem} );
	this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
	this.fileToolStripMenuItem.Size = new System.Drawing.Size( 35, 20 );
	this.fileToolStripMenuItem.Text = "&File";
	// 
	// loadFromFileToolStripMenuItem
	// 
	this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
	this.loadFromFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
	this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size( 231, 22 );
	this.loadFromFileToolStripMenuItem.Text = "&Load Configuration";
	this.loadFromFileToolStripMenuItem.Click += new System.EventHandler( this.loadFromFileToolStripMenuItem_Click );
	// 
	// saveToFileToolStripMenuItem
	// 
	this.saveToFileToolStripMenuItem.Enabled = false;
	this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
	this.saveToFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
	this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size( 231, 22 );
	this.saveToFileToolStripMenuItem.Text = "&Save Configuration";
	this.saveToFileToolStripMenuItem.Click += new System.EventHandler( this.saveToFileToolStripMenuItem_Click );
	// 
	// loadDefaultsToolStripMenuItem
	// 
	this.loadDefaultsToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.thisModelToolStripMenuItem,
	    this.toolStripSeparator3} );
	this.loadDefaultsToolStripMenuItem.Enabled = false;
	this.loadDefaultsToolStripMenuItem.Name = "loadDefaultsToolStripMenuItem";
	this.loadDefaultsToolStripMenuItem.Size = new System.Drawing.Size( 231, 22 );
	this.loadDefaultsToolStripMenuItem.Text = "Load &Factory Settings";
	// 
	// thisModelToolStripMenuItem
	// 
	this.thisModelToolStripMenuItem.Name = "thisModelToolStripMenuItem";
	this.thisModelToolStripMenuItem.Size = new System.Drawing.Size( 135, 22 );
	this.thisModelToolStripMenuItem.Text = "&This Model";
	this.thisModelToolStripMenuItem.Click += new System.EventHandler( this.thisModelToolStripMenuItem_Click );
	// 
	// toolStripSeparator3
	// 
	this.toolStripSeparator3.Name = "toolStripSeparator3";
	this.toolStripSeparator3.Size = new System.Drawing.Size( 132, 6 );
	// 
	// toolStripSeparator2
	// 
	this.toolStripSeparator2.Name = "toolStripSeparator2";
	this.toolStripSeparator2.Size = new System.Drawing.Size( 228, 6 );
	// 
	// saveTerminalToolStripMenuItem
	// 
	this.saveTerminalToolStripMenuItem.Name = "saveTerminalToolStripMenuItem";
	this.saveTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
	this.saveTerminalToolStripMenuItem.Size = new System.Drawing.Size( 231, 22 );
	this.saveTerminalToolStripMenuItem.Text = "Save &Terminal Window";
	this.saveTerminalToolStripMenuItem.Click += new System.EventHandler( this.saveTerminalToolStripMenuItem_Click );
	// 
	// toolStripSeparator1
	// 
	this.toolStripSeparator1.Name = "toolStripSeparator1";
	this.toolStripSeparator1.Size = new System.Drawing.Size( 228, 6 );
	// 
	// exitToolStripMenuItem
	// 
	this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
	this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
	this.exitToolStripMenuItem.Size = new System.Drawing.Size( 231, 22 );
	this.exitToolStripMenuItem.Text = "&Exit";
	this.exitToolStripMenuItem.Click += new System.EventHandler( this.exitToolStripMenuItem_Click );
	// 
	// optionsToolStripMenuItem
	// 
	this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
	this.optionsToolStripMenuItem.Size = new System.Drawing.Size( 56, 20 );
	this.optionsToolStripMenuItem.Text = "&Options";
	this.optionsToolStripMenuItem.Click += new System.EventHandler( this.optionsToolStripMenuItem_Click );
	// 
	// aboutToolStripMenuItem
	// 
	this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
	this.aboutToolStripMenuItem.Size = new System.Drawing.Size( 48, 20 );
	this.aboutToolStripMenuItem.Text = "&About";
	this.aboutToolStripMenuItem.Click += new System.EventHandler( this.aboutToolStripMenuItem_Click );
	// 
	// groupBox_nonv
	// 
	this.groupBox_nonv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
	this.groupBox_nonv.Controls.Add( this.button_nonv_save );
	this.groupBox_nonv.Controls.Add( this.button_nonv_load );
	this.groupBox_nonv.Controls.Add( this.dataGridView_nonv );
	this.groupBox_nonv.Location = new System.Drawing.Point( 6, 96 );
	this.groupBox_nonv.Margin = new System.Windows.Forms.Padding( 2 );
	this.groupBox_nonv.Name = "groupBox_nonv";
	this.groupBox_nonv.Padding = new System.Windows.Forms.Padding( 2 );
	this.groupBox_nonv.Size = new System.Drawing.Size( 414, 243 );
	this.groupBox_nonv.TabIndex = 14;
	this.groupBox_nonv.TabStop = false;
	this.groupBox_nonv.Text = "Non-Volatile Configuration Memory";
	// 
	// button_nonv_save
	// 
	this.button_nonv_save.Enabled = false;
	this.button_nonv_save.Image = ((System.Drawing.Image)(resources.GetObject("button_nonv_save.Image")));
	this.button_nonv_save.Location = new System.Drawing.Point( 370, 39 );
	this.button_nonv_save.Margin = new System.Windows.Forms.Padding( 2 );
	this.button_nonv_save.Name = "button_nonv_save";
	this.button_nonv_save.Size = new System.Drawing.Size( 40, 40 );
	this.button_nonv_save.TabIndex = 506;
	this.button_nonv_save.UseVisualStyleBackColor = true;
	this.button_nonv_save.Click += new System.EventHandler( this.button_nonv_save_Click );
	// 
	// button_nonv_load
	// 
	this.button_nonv_load.Enabled = false;
	this.button_nonv_load.Image = ((System.Drawing.Image)(resources.GetObject("button_nonv_load.Image")));
	this.button_nonv_load.Location = new System.Drawing.Point( 370, 83 );
	this.button_nonv_load.Margin = new System.Windows.Forms.Padding( 2 );
	this.button_nonv_load.Name = "button_nonv_load";
	this.button_nonv_load.Size = new System.Drawing.Size( 40, 40 );
	this.button_nonv_load.TabIndex = 506;
	this.button_nonv_load.UseVisualStyleBackColor = true;
	this.button_nonv_load.Click += new System.EventHandler( this.button_nonv_load_Click );
	// 
	// dataGridView_nonv
	// 
	this.dataGridView_nonv.AllowUserToAddRows = false;
	this.dataGridView_nonv.AllowUserToDeleteRows = false;
	this.dataGridView_nonv.AllowUserToResizeColumns = false;
	this.dataGridView_nonv.AllowUserToResizeRows = false;
	this.dataGridView_nonv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
	this.dataGridView_nonv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
	this.dataGridView_nonv.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
	    this.ColumnNonvAddress,
	    this.ColumnNonvAddressText,
	    this.ColumnNonvName,
	    this.ColumnNonvDec,
	    this.ColumnNonvHex} );
	this.dataGridView_nonv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
	this.dataGridView_nonv.Location = new System.Drawing.Point( 2, 15 );
	this.dataGridView_nonv.MultiSelect = false;
	this.dataGridView_nonv.Name = "dataGridView_nonv";
	this.dataGridView_nonv.RowHeadersVisible = false;
	this.dataGridView_nonv.ScrollBars = System.Windows.Forms.ScrollBars.None;
	this.dataGridView_nonv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
	this.dataGridView_nonv.ShowEditingIcon = false;
	this.dataGridView_nonv.Size = new System.Drawing.Size( 366, 223 );
	this.dataGridView_nonv.TabIndex = 1;
	this.dataGridView_nonv.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler( this.CellMouseLeaveEH_ClearStatusBar );
	// CellEndEdit, not CellValidated: Mono raises CellValidated before it commits the edited value.
	this.dataGridView_nonv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler( this.CellEndEditEH_Nonv );
	this.dataGridView_nonv.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler( this.CellMouseEnterEH_ShowHintInStatusBar );
	this.dataGridView_nonv.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler( this.CellEnterEH_Nonv );
	// 
	// ColumnNonvAddress
	// 
	this.ColumnNonvAddress.Frozen = true;
	this.ColumnNonvAddress.HeaderText = "Address Byte [HIDDEN]";
	this.ColumnNonvAddress.Name = "ColumnNonvAddress";
	this.ColumnNonvAddress.Visible = false;
	// 
	// ColumnNonvAddressText
	// 
	this.ColumnNonvAddressText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
	this.ColumnNonvAddressText.HeaderText = "Address";
	this.ColumnNonvAddressText.Name = "ColumnNonvAddressText";
	this.ColumnNonvAddressText.ReadOnly = true;
	this.ColumnNonvAddressText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	this.ColumnNonvAddressText.Width = 51;
	// 
	// ColumnNonvName
	// 
	this.ColumnNonvName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
	this.ColumnNonvName.HeaderText = "Name  [ factory setting dec, hex ]";
	this.ColumnNonvName.Name = "ColumnNonvName";
	this.ColumnNonvName.ReadOnly = true;
	this.ColumnNonvName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	// 
	// ColumnNonvDec
	// 
	this.ColumnNonvDec.HeaderText = "Dec";
	this.ColumnNonvDec.Name = "ColumnNonvDec";
	this.ColumnNonvDec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	this.ColumnNonvDec.Width = 40;
	// 
	// ColumnNonvHex
	// 
	this.ColumnNonvHex.HeaderText = "Hex";
	this.ColumnNonvHex.Name = "ColumnNonvHex";
	this.ColumnNonvHex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	this.ColumnNonvHex.Width = 40;
	// 
	// timer_teminal
	// 
	this.timer_teminal.Enabled = true;
	this.timer_teminal.Interval = 10;
	this.timer_teminal.Tick += new System.EventHandler( this.timer_teminal_Tick );
	// 
	// timer_rts
	// 
	this.timer_rts.Enabled = true;
	this.timer_rts.Interval = 10;
	this.timer_rts.Tick += new System.EventHandler( this.timer_rts_Tick );
	// 
	// button_terminalSend
	// 
	this.button_terminalSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	this.button_terminalSend.Image = ((System.Drawing.Image)(resources.GetObject("button_terminalSend.Image")));
	this.button_terminalSend.Location = new System.Drawing.Point( 687, 536 );
	this.button_terminalSend.Margin = new System.Windows.Forms.Padding( 2 );
	this.button_terminalSend.Name = "button_terminalSend";
	this.button_terminalSend.Size = new System.Drawing.Size( 24, 27 );
	this.button_terminalSend.TabIndex = 23;
	this.button_terminalSend.UseVisualStyleBackColor = true;
	this.button_terminalSend.Click += new System.EventHandler( this.button_terminalSend_Click );
	// 
	// timer_send_continously
	// 
	this.timer_send_continously.Interval = 1000;
	this.timer_send_continously.Tick += new System.EventHandler( this.timer_send_continously_Tick );
	// 
	// toolTip1
	// 
	this.toolTip1.AutoPopDelay = 30000;
	this.toolTip1.InitialDelay = 100;
	this.toolTip1.ReshowDelay = 1;
	this.toolTip1.ShowAlways = true;
	this.toolTip1.UseAnimation = false;
	this.toolTip1.UseFading = false;
	// 
	// button_v_send
	// 
	this.button_v_send.Enabled = false;
	this.button_v_send.Image = ((System.Drawing.Image)(resources.GetObject("button_v_send.Image")));
	this.button_v_send.Location = new System.Drawing.Point( 149, 44 );
	this.button_v_send.Margin = new System.Windows.Forms.Padding( 2 );
	this.button_v_send.Name = "button_v_send";
	this.button_v_send.Size = new System.Drawing.Size( 40, 40 );
	this.button_v_send.TabIndex = 506;
	this.button_v_send.UseVisualStyleBackColor = true;
	this.button_v_send.Click += new System.EventHandler( this.button_v_send_Click );
	// 
	// textBox_terminal
	// 
	this.textBox_terminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	this.textBox_terminal.Enabled = false;
	this.textBox_terminal.Font = new System.Drawing.Font( "Lucida Console", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
	this.textBox_terminal.Location = new System.Drawing.Point( 6, 470 );
	this.textBox_terminal.Margin = new System.Windows.Forms.Padding( 2 );
	this.textBox_terminal.Multiline = true;
	this.textBox_terminal.Name = "textBox_terminal";
	this.textBox_terminal.RightToLeft = System.Windows.Forms.RightToLeft.No;
	this.textBox_terminal.Size = new System.Drawing.Size( 705, 58 );
	this.textBox_terminal.TabIndex = 507;
	this.textBox_terminal.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.textBox_terminal_KeyPress );
	// 
	// richTextBox_terminal
	// 
	this.richTextBox_terminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
	this.richTextBox_terminal.BackColor = System.Drawing.SystemColors.ControlLight;
	this.richTextBox_terminal.Font = new System.Drawing.Font( "Lucida Console", 9F, System.Drawing.FontStyle.Bold );
	this.richTextBox_terminal.Location = new System.Drawing.Point( 424, 96 );
	this.richTextBox_terminal.Margin = new System.Windows.Forms.Padding( 2 );
	this.richTextBox_terminal.Name = "richTextBox_terminal";
	this.richTextBox_terminal.ReadOnly = true;
	this.richTextBox_terminal.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
	this.richTextBox_terminal.Size = new System.Drawing.Size( 287, 361 );
	this.richTextBox_terminal.TabIndex = 508;
	this.richTextBox_terminal.TabStop = false;
	this.richTextBox_terminal.Text = "";
	// 
	// picture_dummy_icon_sc_brown
	// 
	this.picture_dummy_icon_sc_brown.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_icon_sc_brown.Image")));
	this.picture_dummy_icon_sc_brown.Location = new System.Drawing.Point( 537, 123 );
	this.picture_dummy_icon_sc_brown.Name = "picture_dummy_icon_sc_brown";
	this.picture_dummy_icon_sc_brown.Size = new System.Drawing.Size( 32, 33 );
	this.picture_dummy_icon_sc_brown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
	this.picture_dummy_icon_sc_brown.TabIndex = 510;
	this.picture_dummy_icon_sc_brown.TabStop = false;
	this.picture_dummy_icon_sc_brown.Visible = false;
	// 
	// picture_dummy_padlock_locked
	// 
	this.picture_dummy_padlock_locked.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_padlock_locked.Image")));
	this.picture_dummy_padlock_locked.Location = new System.Drawing.Point( 575, 123 );
	this.picture_dummy_padlock_locked.Name = "picture_dummy_padlock_locked";
	this.picture_dummy_padlock_locked.Size = new System.Drawing.Size( 32, 32 );
	this.picture_dummy_padlock_locked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
	this.picture_dummy_padlock_locked.TabIndex = 512;
	this.picture_dummy_padlock_locked.TabStop = false;
	this.picture_dummy_padlock_locked.Visible = false;
	// 
	// toolStripFirst
	// 
	this.toolStripFirst.AutoSize = false;
	this.toolStripFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripFirst.BackgroundImage")));
	this.toolStripFirst.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
	this.toolStripFirst.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.toolStripButtonConnect,
	    this.toolStripComboBoxBaudRate,
	    this.toolStripComboBoxPortName,
	    this.toolStripButtonBaudAutodetection,
	    this.toolStripSeparator4,
	    this.toolStripLabel1,
	    this.toolStripLabelRTSLineState,
	    this.toolStripButtonDisableRTS,
	    this.toolStripSeparator9,
	    this.toolStripLabelConnection} );
	this.toolStripFirst.Location = new System.Drawing.Point( 0, 24 );
	this.toolStripFirst.Name = "toolStripFirst";
	this.toolStripFirst.Size = new System.Drawing.Size( 717, 35 );
	this.toolStripFirst.TabIndex = 513;
	this.toolStripFirst.Text = "toolStrip1";
	// 
	// toolStripButtonConnect
	// 
	this.toolStripButtonConnect.AutoSize = false;
	this.toolStripButtonConnect.AutoToolTip = false;
	this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnect.Image")));
	this.toolStripButtonConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButtonConnect.Name = "toolStripButtonConnect";
	this.toolStripButtonConnect.Size = new System.Drawing.Size( 32, 32 );
	this.toolStripButtonConnect.Text = "toolStripButton1";
	this.toolStripButtonConnect.Click += new System.EventHandler( this.button_connect_Click );
	// 
	// toolStripComboBoxBaudRate
	// 
	this.toolStripComboBoxBaudRate.Items.AddRange( new object[] {
	    "19200",
	    "9600",
	    "4800",
	    "2400",
	    "1200",
	    "600"} );
	this.toolStripComboBoxBaudRate.Name = "toolStripComboBoxBaudRate";
	this.toolStripComboBoxBaudRate.Size = new System.Drawing.Size( 75, 35 );
	this.toolStripComboBoxBaudRate.Text = "19200";
	this.toolStripComboBoxBaudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.comboBox_baud_KeyPress );
	// 
	// toolStripComboBoxPortName
	// 
	this.toolStripComboBoxPortName.Name = "toolStripComboBoxPortName";
	this.toolStripComboBoxPortName.Size = new System.Drawing.Size( 75, 35 );
	this.toolStripComboBoxPortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.comboBox_com_port_KeyPress );
	// 
	// toolStripButtonBaudAutodetection
	// 
	this.toolStripButtonBaudAutodetection.AutoSize = false;
	this.toolStripButtonBaudAutodetection.AutoToolTip = false;
	this.toolStripButtonBaudAutodetection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButtonBaudAutodetection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBaudAutodetection.Image")));
	this.toolStripButtonBaudAutodetection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButtonBaudAutodetection.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButtonBaudAutodetection.Name = "toolStripButtonBaudAutodetection";
	this.toolStripButtonBaudAutodetection.Size = new System.Drawing.Size( 32, 32 );
	this.toolStripButtonBaudAutodetection.Text = "toolStripButton1";
	this.toolStripButtonBaudAutodetection.Click += new System.EventHandler( this.button_detect_baud_Click );
	// 
	// toolStripSeparator4
	// 
	this.toolStripSeparator4.Name = "toolStripSeparator4";
	this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabel1
	// 
	this.toolStripLabel1.Name = "toolStripLabel1";
	this.toolStripLabel1.Size = new System.Drawing.Size( 55, 32 );
	this.toolStripLabel1.Text = "RTS LINE:";
	// 
	// toolStripLabelRTSLineState
	// 
	this.toolStripLabelRTSLineState.AutoSize = false;
	this.toolStripLabelRTSLineState.Name = "toolStripLabelRTSLineState";
	this.toolStripLabelRTSLineState.Size = new System.Drawing.Size( 50, 22 );
	this.toolStripLabelRTSLineState.Text = "HIGH";
	// 
	// toolStripButtonDisableRTS
	// 
	this.toolStripButtonDisableRTS.AutoSize = false;
	this.toolStripButtonDisableRTS.AutoToolTip = false;
	this.toolStripButtonDisableRTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButtonDisableRTS.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDisableRTS.Image")));
	this.toolStripButtonDisableRTS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButtonDisableRTS.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButtonDisableRTS.Name = "toolStripButtonDisableRTS";
	this.toolStripButtonDisableRTS.Size = new System.Drawing.Size( 32, 32 );
	this.toolStripButtonDisableRTS.Text = "toolStripButton1";
	this.toolStripButtonDisableRTS.Click += new System.EventHandler( this.button_rts_disable_Click );
	// 
	// toolStripSeparator9
	// 
	this.toolStripSeparator9.Name = "toolStripSeparator9";
	this.toolStripSeparator9.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabelConnection
	// 
	this.toolStripLabelConnection.Name = "toolStripLabelConnection";
	this.toolStripLabelConnection.Size = new System.Drawing.Size( 85, 32 );
	this.toolStripLabelConnection.Text = "DISCONNECTED";
	// 
	// toolStripButtonConfigurationMode
	// 
	this.toolStripButtonConfigurationMode.AutoSize = false;
	this.toolStripButtonConfigurationMode.AutoToolTip = false;
	this.toolStripButtonConfigurationMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButtonConfigurationMode.Enabled = false;
	this.toolStripButtonConfigurationMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConfigurationMode.Image")));
	this.toolStripButtonConfigurationMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButtonConfigurationMode.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButtonConfigurationMode.Name = "toolStripButtonConfigurationMode";
	this.toolStripButtonConfigurationMode.Size = new System.Drawing.Size( 34, 34 );
	this.toolStripButtonConfigurationMode.Text = "toolStripButton1";
	this.toolStripButtonConfigurationMode.Click += new System.EventHandler( this.button_mode_config_Click );
	// 
	// toolStripButtonTerminalMode
	// 
	this.toolStripButtonTerminalMode.AutoSize = false;
	this.toolStripButtonTerminalMode.AutoToolTip = false;
	this.toolStripButtonTerminalMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButtonTerminalMode.Enabled = false;
	this.toolStripButtonTerminalMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTerminalMode.Image")));
	this.toolStripButtonTerminalMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButtonTerminalMode.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButtonTerminalMode.Name = "toolStripButtonTerminalMode";
	this.toolStripButtonTerminalMode.Size = new System.Drawing.Size( 32, 32 );
	this.toolStripButtonTerminalMode.Text = "toolStripButton2";
	this.toolStripButtonTerminalMode.Click += new System.EventHandler( this.button_mode_terminal_Click );
	// 
	// toolStripSeparator7
	// 
	this.toolStripSeparator7.Name = "toolStripSeparator7";
	this.toolStripSeparator7.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabel3
	// 
	this.toolStripLabel3.Name = "toolStripLabel3";
	this.toolStripLabel3.Size = new System.Drawing.Size( 45, 32 );
	this.toolStripLabel3.Text = "MODEL:";
	// 
	// toolStripLabelDeviceModel
	// 
	this.toolStripLabelDeviceModel.AutoSize = false;
	this.toolStripLabelDeviceModel.Name = "toolStripLabelDeviceModel";
	this.toolStripLabelDeviceModel.Size = new System.Drawing.Size( 100, 32 );
	// 
	// toolStripSeparator5
	// 
	this.toolStripSeparator5.Name = "toolStripSeparator5";
	this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabel4
	// 
	this.toolStripLabel4.Name = "toolStripLabel4";
	this.toolStripLabel4.Size = new System.Drawing.Size( 69, 32 );
	this.toolStripLabel4.Text = "HARDWARE:";
	// 
	// toolStripLabelHardware
	// 
	this.toolStripLabelHardware.AutoSize = false;
	this.toolStripLabelHardware.Name = "toolStripLabelHardware";
	this.toolStripLabelHardware.Size = new System.Drawing.Size( 29, 32 );
	// 
	// toolStripSeparator6
	// 
	this.toolStripSeparator6.Name = "toolStripSeparator6";
	this.toolStripSeparator6.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabel5
	// 
	this.toolStripLabel5.Name = "toolStripLabel5";
	this.toolStripLabel5.Size = new System.Drawing.Size( 66, 32 );
	this.toolStripLabel5.Text = "FIRMWARE:";
	// 
	// toolStripLabelFirmware
	// 
	this.toolStripLabelFirmware.AutoSize = false;
	this.toolStripLabelFirmware.Name = "toolStripLabelFirmware";
	this.toolStripLabelFirmware.Size = new System.Drawing.Size( 29, 32 );
	// 
	// toolStripSecond
	// 
	this.toolStripSecond.AutoSize = false;
	this.toolStripSecond.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripSecond.BackgroundImage")));
	this.toolStripSecond.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
	this.toolStripSecond.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
	    this.toolStripButtonConfigurationMode,
	    this.toolStripButtonTerminalMode,
	    this.toolStripSeparator7,
	    this.toolStripLabel3,
	    this.toolStripLabelDeviceModel,
	    this.toolStripSeparator5,
	    this.toolStripLabel4,
	    this.toolStripLabelHardware,
	    this.toolStripSeparator6,
	    this.toolStripLabel5,
	    this.toolStripLabelFirmware,
	    this.toolStripSeparator8,
	    this.toolStripLabel2,
	    this.toolStripLabelModelData,
	    this.toolStripButton_clearTerminal} );
	this.toolStripSecond.Location = new System.Drawing.Point( 0, 59 );
	this.toolStripSecond.Name = "toolStripSecond";
	this.toolStripSecond.Size = new System.Drawing.Size( 717, 35 );
	this.toolStripSecond.TabIndex = 514;
	this.toolStripSecond.Text = "toolStrip1";
	// 
	// toolStripSeparator8
	// 
	this.toolStripSeparator8.Name = "toolStripSeparator8";
	this.toolStripSeparator8.Size = new System.Drawing.Size( 6, 35 );
	// 
	// toolStripLabel2
	// 
	this.toolStripLabel2.Name = "toolStripLabel2";
	this.toolStripLabel2.Size = new System.Drawing.Size( 142, 32 );
	this.toolStripLabel2.Text = "MODEL DATA LOADED FOR:";
	this.toolStripLabel2.Visible = false;
	// 
	// toolStripLabelModelData
	// 
	this.toolStripLabelModelData.Name = "toolStripLabelModelData";
	this.toolStripLabelModelData.Size = new System.Drawing.Size( 10, 32 );
	this.toolStripLabelModelData.Text = " ";
	this.toolStripLabelModelData.Visible = false;
	// 
	// toolStripButton_clearTerminal
	// 
	this.toolStripButton_clearTerminal.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
	this.toolStripButton_clearTerminal.AutoSize = false;
	this.toolStripButton_clearTerminal.AutoToolTip = false;
	this.toolStripButton_clearTerminal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
	this.toolStripButton_clearTerminal.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_clearTerminal.Image")));
	this.toolStripButton_clearTerminal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	this.toolStripButton_clearTerminal.ImageTransparentColor = System.Drawing.Color.Magenta;
	this.toolStripButton_clearTerminal.Name = "toolStripButton_clearTerminal";
	this.toolStripButton_clearTerminal.Size = new System.Drawing.Size( 32, 32 );
	this.toolStripButton_clearTerminal.Text = "toolStripButton1";
	this.toolStripButton_clearTerminal.Click += new System.EventHandler( this.toolStripButton_clearTerminal_Click );
	// 
	// label18
	// 
	this.label18.AutoSize = true;
	this.label18.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label18.Location = new System.Drawing.Point( 54, 25 );
	this.label18.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label18.Name = "label18";
	this.label18.Size = new System.Drawing.Size( 51, 12 );
	this.label18.TabIndex = 0;
	this.label18.Text = "CHANNEL";
	// 
	// label19
	// 
	this.label19.AutoSize = true;
	this.label19.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label19.Location = new System.Drawing.Point( 54, 48 );
	this.label19.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label19.Name = "label19";
	this.label19.Size = new System.Drawing.Size( 79, 12 );
	this.label19.TabIndex = 0;
	this.label19.Text = "OUTPUT POWER";
	// 
	// label20
	// 
	this.label20.AutoSize = true;
	this.label20.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label20.Location = new System.Drawing.Point( 54, 70 );
	this.label20.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label20.Name = "label20";
	this.label20.Size = new System.Drawing.Size( 42, 12 );
	this.label20.TabIndex = 0;
	this.label20.Text = "C-FIELD";
	// 
	// textBox_channel_v
	// 
	this.textBox_channel_v.Enabled = false;
	this.textBox_channel_v.Location = new System.Drawing.Point( 15, 21 );
	this.textBox_channel_v.Margin = new System.Windows.Forms.Padding( 2 );
	this.textBox_channel_v.Name = "textBox_channel_v";
	this.textBox_channel_v.Size = new System.Drawing.Size( 36, 20 );
	this.textBox_channel_v.TabIndex = 101;
	// 
	// textBox_power_v
	// 
	this.textBox_power_v.Enabled = false;
	this.textBox_power_v.Location = new System.Drawing.Point( 15, 44 );
	this.textBox_power_v.Margin = new System.Windows.Forms.Padding( 2 );
	this.textBox_power_v.Name = "textBox_power_v";
	this.textBox_power_v.Size = new System.Drawing.Size( 36, 20 );
	this.textBox_power_v.TabIndex = 102;
	// 
	// textBox_did_v
	// 
	this.textBox_did_v.Enabled = false;
	this.textBox_did_v.Location = new System.Drawing.Point( 15, 66 );
	this.textBox_did_v.Margin = new System.Windows.Forms.Padding( 2 );
	this.textBox_did_v.Name = "textBox_did_v";
	this.textBox_did_v.Size = new System.Drawing.Size( 36, 20 );
	this.textBox_did_v.TabIndex = 103;
	// 
	// groupBox1
	// 
	this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	this.groupBox1.Controls.Add( this.label4 );
	this.groupBox1.Controls.Add( this.textBox_mode_v );
	this.groupBox1.Controls.Add( this.textBox_did_v );
	this.groupBox1.Controls.Add( this.textBox_power_v );
	this.groupBox1.Controls.Add( this.textBox_channel_v );
	this.groupBox1.Controls.Add( this.label20 );
	this.groupBox1.Controls.Add( this.label19 );
	this.groupBox1.Controls.Add( this.label18 );
	this.groupBox1.Controls.Add( this.button_v_send );
	this.groupBox1.Location = new System.Drawing.Point( 224, 343 );
	this.groupBox1.Margin = new System.Windows.Forms.Padding( 2 );
	this.groupBox1.Name = "groupBox1";
	this.groupBox1.Padding = new System.Windows.Forms.Padding( 2 );
	this.groupBox1.Size = new System.Drawing.Size( 196, 114 );
	this.groupBox1.TabIndex = 12;
	this.groupBox1.TabStop = false;
	this.groupBox1.Text = "Volatile Configuration Memory";
	// 
	// label4
	// 
	this.label4.AutoSize = true;
	this.label4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label4.Location = new System.Drawing.Point( 54, 93 );
	this.label4.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size( 59, 12 );
	this.label4.TabIndex = 508;
	this.label4.Text = "MBUS Mode";
	// 
	// textBox_mode_v
	// 
	this.textBox_mode_v.Enabled = false;
	this.textBox_mode_v.Location = new System.Drawing.Point( 15, 89 );
	this.textBox_mode_v.Margin = new System.Windows.Forms.Padding( 2 );
	this.textBox_mode_v.Name = "textBox_mode_v";
	this.textBox_mode_v.Size = new System.Drawing.Size( 36, 20 );
	this.textBox_mode_v.TabIndex = 507;
	// 
	// button_testmode_go
	// 
	this.button_testmode_go.Enabled = false;
	this.button_testmode_go.Image = ((System.Drawing.Image)(resources.GetObject("button_testmode_go.Image")));
	this.button_testmode_go.Location = new System.Drawing.Point( 5, 46 );
	this.button_testmode_go.Name = "button_testmode_go";
	this.button_testmode_go.Size = new System.Drawing.Size( 40, 41 );
	this.button_testmode_go.TabIndex = 511;
	this.button_testmode_go.UseVisualStyleBackColor = true;
	this.button_testmode_go.Click += new System.EventHandler( this.button_testmode_go_Click );
	// 
	// button_testmode_lock
	// 
	this.button_testmode_lock.Enabled = false;
	this.button_testmode_lock.Image = ((System.Drawing.Image)(resources.GetObject("button_testmode_lock.Image")));
	this.button_testmode_lock.Location = new System.Drawing.Point( 51, 46 );
	this.button_testmode_lock.Name = "button_testmode_lock";
	this.button_testmode_lock.Size = new System.Drawing.Size( 40, 41 );
	this.button_testmode_lock.TabIndex = 511;
	this.button_testmode_lock.UseVisualStyleBackColor = true;
	this.button_testmode_lock.Click += new System.EventHandler( this.button_testmode_lock_Click );
	// 
	// label12
	// 
	this.label12.AutoSize = true;
	this.label12.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
	this.label12.Location = new System.Drawing.Point( 5, 90 );
	this.label12.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label12.Name = "label12";
	this.label12.Size = new System.Drawing.Size( 17, 9 );
	this.label12.TabIndex = 505;
	this.label12.Text = "GO";
	this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// label14
	// 
	this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	this.label14.AutoSize = true;
	this.label14.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
	this.label14.Location = new System.Drawing.Point( 456, 553 );
	this.label14.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label14.Name = "label14";
	this.label14.Size = new System.Drawing.Size( 80, 9 );
	this.label14.TabIndex = 505;
	this.label14.Text = "SEND REPEATEDLY";
	// 
	// button_send_continously
	// 
	this.button_send_continously.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	this.button_send_continously.Enabled = false;
	this.button_send_continously.Image = ((System.Drawing.Image)(resources.GetObject("button_send_continously.Image")));
	this.button_send_continously.Location = new System.Drawing.Point( 537, 536 );
	this.button_send_continously.Margin = new System.Windows.Forms.Padding( 2 );
	this.button_send_continously.Name = "button_send_continously";
	this.button_send_continously.Size = new System.Drawing.Size( 27, 29 );
	this.button_send_continously.TabIndex = 24;
	this.button_send_continously.UseVisualStyleBackColor = true;
	this.button_send_continously.Click += new System.EventHandler( this.button_send_continously_Click );
	// 
	// comboBox_testmodes
	// 
	this.comboBox_testmodes.Enabled = false;
	this.comboBox_testmodes.FormattingEnabled = true;
	this.comboBox_testmodes.Location = new System.Drawing.Point( 5, 18 );
	this.comboBox_testmodes.Margin = new System.Windows.Forms.Padding( 2 );
	this.comboBox_testmodes.Name = "comboBox_testmodes";
	this.comboBox_testmodes.Size = new System.Drawing.Size( 177, 21 );
	this.comboBox_testmodes.TabIndex = 11;
	this.comboBox_testmodes.MouseEnter += new System.EventHandler( this.comboBox_testmodes_MouseEnter );
	// 
	// label15
	// 
	this.label15.AutoSize = true;
	this.label15.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
	this.label15.Location = new System.Drawing.Point( 49, 90 );
	this.label15.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label15.Name = "label15";
	this.label15.Size = new System.Drawing.Size( 26, 9 );
	this.label15.TabIndex = 505;
	this.label15.Text = "LOCK";
	this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// groupBox3
	// 
	this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	this.groupBox3.Controls.Add( this.labelRSSIByte );
	this.groupBox3.Controls.Add( this.labelRSSIDMB );
	this.groupBox3.Controls.Add( this.button_getRSSI );
	this.groupBox3.Controls.Add( this.label15 );
	this.groupBox3.Controls.Add( this.comboBox_testmodes );
	this.groupBox3.Controls.Add( this.label3 );
	this.groupBox3.Controls.Add( this.label2 );
	this.groupBox3.Controls.Add( this.label1 );
	this.groupBox3.Controls.Add( this.label12 );
	this.groupBox3.Controls.Add( this.button_testmode_lock );
	this.groupBox3.Controls.Add( this.button_testmode_go );
	this.groupBox3.Location = new System.Drawing.Point( 6, 343 );
	this.groupBox3.Name = "groupBox3";
	this.groupBox3.Size = new System.Drawing.Size( 213, 114 );
	this.groupBox3.TabIndex = 515;
	this.groupBox3.TabStop = false;
	this.groupBox3.Text = "Test Modes && RSSI";
	// 
	// labelRSSIByte
	// 
	this.labelRSSIByte.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	this.labelRSSIByte.Location = new System.Drawing.Point( 142, 71 );
	this.labelRSSIByte.Name = "labelRSSIByte";
	this.labelRSSIByte.Size = new System.Drawing.Size( 40, 15 );
	this.labelRSSIByte.TabIndex = 513;
	this.labelRSSIByte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	// 
	// labelRSSIDMB
	// 
	this.labelRSSIDMB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	this.labelRSSIDMB.Location = new System.Drawing.Point( 142, 52 );
	this.labelRSSIDMB.Name = "labelRSSIDMB";
	this.labelRSSIDMB.Size = new System.Drawing.Size( 40, 15 );
	this.labelRSSIDMB.TabIndex = 513;
	this.labelRSSIDMB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	// 
	// button_getRSSI
	// 
	this.button_getRSSI.Enabled = false;
	this.button_getRSSI.Image = ((System.Drawing.Image)(resources.GetObject("button_getRSSI.Image")));
	this.button_getRSSI.Location = new System.Drawing.Point( 96, 46 );
	this.button_getRSSI.Name = "button_getRSSI";
	this.button_getRSSI.Size = new System.Drawing.Size( 40, 40 );
	this.button_getRSSI.TabIndex = 512;
	this.button_getRSSI.UseVisualStyleBackColor = true;
	this.button_getRSSI.Click += new System.EventHandler( this.buttonGetRSSI_Click );
	// 
	// label3
	// 
	this.label3.AutoSize = true;
	this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label3.Location = new System.Drawing.Point( 185, 73 );
	this.label3.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size( 22, 12 );
	this.label3.TabIndex = 505;
	this.label3.Text = "Dec";
	this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// label2
	// 
	this.label2.AutoSize = true;
	this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.label2.Location = new System.Drawing.Point( 187, 54 );
	this.label2.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label2.Name = "label2";
	this.label2.Size = new System.Drawing.Size( 24, 12 );
	this.label2.TabIndex = 505;
	this.label2.Text = "dBm";
	this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// label1
	// 
	this.label1.AutoSize = true;
	this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
	this.label1.Location = new System.Drawing.Point( 96, 89 );
	this.label1.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size( 23, 9 );
	this.label1.TabIndex = 505;
	this.label1.Text = "RSSI";
	this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// pictureBox1
	// 
	this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
	this.pictureBox1.Location = new System.Drawing.Point( 6, 528 );
	this.pictureBox1.Name = "pictureBox1";
	this.pictureBox1.Size = new System.Drawing.Size( 123, 38 );
	this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
	this.pictureBox1.TabIndex = 516;
	this.pictureBox1.TabStop = false;
	// 
	// picture_dummy_connected
	// 
	this.picture_dummy_connected.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_connected.Image")));
	this.picture_dummy_connected.Location = new System.Drawing.Point( 575, 161 );
	this.picture_dummy_connected.Name = "picture_dummy_connected";
	this.picture_dummy_connected.Size = new System.Drawing.Size( 28, 28 );
	this.picture_dummy_connected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
	this.picture_dummy_connected.TabIndex = 512;
	this.picture_dummy_connected.TabStop = false;
	this.picture_dummy_connected.Visible = false;
	// 
	// openFileDialog1
	// 
	this.openFileDialog1.FileName = "openFileDialog1";
	// 
	// picture_dummy_rts_lock
	// 
	this.picture_dummy_rts_lock.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_rts_lock.Image")));
	this.picture_dummy_rts_lock.Location = new System.Drawing.Point( 537, 161 );
	this.picture_dummy_rts_lock.Name = "picture_dummy_rts_lock";
	this.picture_dummy_rts_lock.Size = new System.Drawing.Size( 28, 28 );
	this.picture_dummy_rts_lock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
	this.picture_dummy_rts_lock.TabIndex = 512;
	this.picture_dummy_rts_lock.TabStop = false;
	this.picture_dummy_rts_lock.Visible = false;
	// 
	// panel_CRLF
	// 
	this.panel_CRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	this.panel_CRLF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.panel_CRLF.Controls.Add( this.radioButton_LF );
	this.panel_CRLF.Controls.Add( this.radioButton_CR );
	this.panel_CRLF.Controls.Add( this.radioButton_NONE );
	this.panel_CRLF.Controls.Add( this.radioButton_CRLF );
	this.panel_CRLF.Enabled = false;
	this.panel_CRLF.Location = new System.Drawing.Point( 181, 540 );
	this.panel_CRLF.Name = "panel_CRLF";
	this.panel_CRLF.Size = new System.Drawing.Size( 235, 22 );
	this.panel_CRLF.TabIndex = 600;
	this.panel_CRLF.Visible = false;
	// 
	// radioButton_LF
	// 
	this.radioButton_LF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	this.radioButton_LF.AutoSize = true;
	this.radioButton_LF.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.radioButton_LF.Location = new System.Drawing.Point( 198, 3 );
	this.radioButton_LF.Name = "radioButton_LF";
	this.radioButton_LF.Size = new System.Drawing.Size( 34, 16 );
	this.radioButton_LF.TabIndex = 40;
	this.radioButton_LF.Text = "LF";
	this.radioButton_LF.UseVisualStyleBackColor = true;
	this.radioButton_LF.CheckedChanged += new System.EventHandler( this.radioButton_LF_CheckedChanged );
	// 
	// radioButton_CR
	// 
	this.radioButton_CR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	this.radioButton_CR.AutoSize = true;
	this.radioButton_CR.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.radioButton_CR.Location = new System.Drawing.Point( 155, 3 );
	this.radioButton_CR.Name = "radioButton_CR";
	this.radioButton_CR.Size = new System.Drawing.Size( 37, 16 );
	this.radioButton_CR.TabIndex = 30;
	this.radioButton_CR.Text = "CR";
	this.radioButton_CR.UseVisualStyleBackColor = true;
	this.radioButton_CR.CheckedChanged += new System.EventHandler( this.radioButton_CR_CheckedChanged );
	// 
	// radioButton_NONE
	// 
	this.radioButton_NONE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	this.radioButton_NONE.AutoSize = true;
	this.radioButton_NONE.Checked = true;
	this.radioButton_NONE.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.radioButton_NONE.Location = new System.Drawing.Point( 43, 3 );
	this.radioButton_NONE.Name = "radioButton_NONE";
	this.radioButton_NONE.Size = new System.Drawing.Size( 50, 16 );
	this.radioButton_NONE.TabIndex = 10;
	this.radioButton_NONE.TabStop = true;
	this.radioButton_NONE.Text = "NONE";
	this.radioButton_NONE.UseVisualStyleBackColor = true;
	this.radioButton_NONE.CheckedChanged += new System.EventHandler( this.radioButton_NONE_CheckedChanged );
	// 
	// radioButton_CRLF
	// 
	this.radioButton_CRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	this.radioButton_CRLF.AutoSize = true;
	this.radioButton_CRLF.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.5F );
	this.radioButton_CRLF.Location = new System.Drawing.Point( 99, 3 );
	this.radioButton_CRLF.Name = "radioButton_CRLF";
	this.radioButton_CRLF.Size = new System.Drawing.Size( 50, 16 );
	this.radioButton_CRLF.TabIndex = 20;
	this.radioButton_CRLF.Text = "CR LF";
	this.radioButton_CRLF.UseVisualStyleBackColor = true;
	this.radioButton_CRLF.CheckedChanged += new System.EventHandler( this.radioButton_CRLF_CheckedChanged );
	// 
	// label5
	// 
	this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	this.label5.AutoSize = true;
	this.label5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
	this.label5.Location = new System.Drawing.Point( 631, 553 );
	this.label5.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
	this.label5.Name = "label5";
	this.label5.Size = new System.Drawing.Size( 52, 9 );
	this.label5.TabIndex = 601;
	this.label5.Text = "SEND ONCE";
	// 
	// Form1
	// 
	this.AllowDrop = true;
	this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	this.ClientSize = new System.Drawing.Size( 717, 591 );
	this.Controls.Add( this.label5 );
	this.Controls.Add( this.panel_CRLF );
	this.Controls.Add( this.pictureBox1 );
	this.Controls.Add( this.groupBox_nonv );
	this.Controls.Add( this.groupBox3 );
	this.Controls.Add( this.toolStripSecond );
	this.Controls.Add( this.label14 );
	this.Controls.Add( this.button_send_continously );
	this.Controls.Add( this.groupBox1 );
	this.Controls.Add( this.toolStripFirst );
	this.Controls.Add( this.picture_dummy_rts_lock );
	this.Controls.Add( this.picture_dummy_connected );
	this.Controls.Add( this.picture_dummy_padlock_locked );
	this.Controls.Add( this.picture_dummy_icon_sc_brown );
	this.Controls.Add( this.richTextBox_terminal );
	this.Controls.Add( this.textBox_terminal );
	this.Controls.Add( this.button_terminalSend );
	this.Controls.Add( this.statusStrip1 );
	this.Controls.Add( this.menuStrip1 );
	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	this.MainMenuStrip = this.menuStrip1;
	this.Margin = new System.Windows.Forms.Padding( 2 );
	this.MaximumSize = new System.Drawing.Size( 725, 9999 );
	this.MinimumSize = new System.Drawing.Size( 725, 519 );
	this.Name = "Form1";
	this.Text = "MBUS-CCT 1.20";
	this.Load += new System.EventHandler( this.Form1_Load );
	this.DragDrop += new System.Windows.Forms.DragEventHandler( this.Form1_DragDrop );
	this.DragEnter += new System.Windows.Forms.DragEventHandler( this.Form1_DragEnter );
	this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form1_FormClosing );
	this.statusStrip1.ResumeLayout( false );
	this.statusStrip1.PerformLayout();
	this.menuStrip1.ResumeLayout( false );
	this.menuStrip1.PerformLayout();
	this.groupBox_nonv.ResumeLayout( false );
	((System.ComponentModel.ISupportInitialize)(this.dataGridView_nonv)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_icon_sc_brown)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_padlock_locked)).EndInit();
	this.toolStripFirst.ResumeLayout( false );
	this.toolStripFirst.PerformLayout();
	this.toolStripSecond.ResumeLayout( false );
	this.toolStripSecond.PerformLayout();
	this.groupBox1.ResumeLayout( false );
	this.groupBox1.PerformLayout();
	this.groupBox3.ResumeLayout( false );
	this.groupBox3.PerformLayout();
	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_connected)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.picture_dummy_rts_lock)).EndInit();
	this.panel_CRLF.ResumeLayout( false );
	this.panel_CRLF.PerformLayout();
	this.ResumeLayout( false );
	this.PerformLayout();
    }

/**
 * Tasks to be done when the form is loaded.
 */
    private void Form1_Load(object sender, EventArgs e)
    {
	int	i;
	// The port list is read once at load; an empty list leaves the port box blank for typing a
	// name.
	string[] availablePorts = Misc.connection.GetAvailablePorts();
	ToolStripMenuItem tsmi;

	/* Resource manager is used to get embedded resources as 'Terminal Startup Message'. */
	ResourceManager rm = new ResourceManager("RCConfComm.MyResources", Assembly.GetExecutingAssembly());

	// Loads saved settings and may show the licence dialog before the rest of the window is
	// filled.
	this.RestoreApplicationsSettings();

        // Fixes number formatting on the UI thread to English, so Convert calls such as the baud
        // rate parse and the RSSI text use a dot as decimal separator whatever the system culture.
        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture( "en" );

        // Both file dialogs start in the current working directory.
        openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;
        saveFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;

	// Filling the terminal with startup message
	this.richTextBox_terminal.Text = (string) rm.GetObject("TerminalStartup.TextFile");

	/* Filling the COM port combo box with availbe ports. */

	// First it is sorted
	Array.Sort( availablePorts );
	
	// Sorted as strings, so COM10 comes before COM2 in the list.
	this.toolStripComboBoxPortName.Items.AddRange( availablePorts );
	
	// Select the first COM port.

	if ( availablePorts.Length > 0 )
	    this.toolStripComboBoxPortName.Text = availablePorts[0];

	/* Filling baud rate. */
	this.toolStripComboBoxBaudRate.Text = "19200";

	/* Setting Form caption to be the same as label on the Form */
	this.Text = Constant.APP_CAPTION;

	/* Load list with available Modules */
	string[] moduleNames;
	// Without the Module Data directory the tool cannot list models: the error is shown and the
	// application exits.
	try {
	    moduleNames = this.ListAvailabeModels();
	}
	catch( DirectoryNotFoundException dirNotFoundEx ) {
	    RCDialogBoxControl.ShowError( this, dirNotFoundEx.Message + Constant.MSG_ERR_MODULES_DIR_NOT_FOUND_2 );
	    Application.Exit();
	    return;
	}
	// Each model file becomes an item under Load Factory Settings whose text is the model name
	// that LoadDefaultConfiguration turns back into a file path.
	i = 0;
	while( i < moduleNames.Length ) {
	    tsmi = new ToolStripMenuItem();
	    tsmi.Text = moduleNames[i];
	    tsmi.Click += new EventHandler( this.ToolStripMenuItem_ClickEH_LoadDefaults );
	    this.loadDefaultsToolStripMenuItem.DropDownItems.Add( tsmi );
	    i++;
	}

	/* Adding handler which is calling 'textBox_MouseEnter_showHintInToolStripEH' when mouse enters these boxes, this is due to common problem with ToolStripStatusLabels which are 'asyncronized' with mouse events.

	When you enter some control the status bar may not be actualized in that moment, then have to re-enter control, than it is OK. To avoid this problem. It is simpler to handle these events (MouseEnter) to TextBoxes, DataGridViewCell, and even the whole Form instead of that ToolStripStatusLabels does not do heir job correctly when mouse enters some control they are responsible for. */
	this.textBox_channel_v.MouseEnter += new EventHandler( this.textBox_MouseEnter_showHintInToolStripEH );
	this.textBox_did_v.MouseEnter += new EventHandler( this.textBox_MouseEnter_showHintInToolStripEH );
	this.textBox_power_v.MouseEnter += new EventHandler( this.textBox_MouseEnter_showHintInToolStripEH );
	this.textBox_mode_v.MouseEnter += new EventHandler( this.textBox_MouseEnter_showHintInToolStripEH );
	// Enter remembers the value for ESC and for invalid input, Leave checks the value against the
	// Module Data, and KeyPress handles the Enter and ESC keys.
	this.textBox_channel_v.Enter += new EventHandler( this.textBox_Enter_showHintInToolStripEH );
	this.textBox_did_v.Enter += new EventHandler( this.textBox_Enter_showHintInToolStripEH );
	this.textBox_power_v.Enter += new EventHandler( this.textBox_Enter_showHintInToolStripEH );
	this.textBox_mode_v.Enter += new EventHandler( this.textBox_Enter_showHintInToolStripEH );
	this.textBox_channel_v.Leave += new EventHandler( this.textBox_Leave_putLastValueEH );
	this.textBox_did_v.Leave += new EventHandler( this.textBox_Leave_putLastValueEH );
	this.textBox_power_v.Leave += new EventHandler( this.textBox_Leave_putLastValueEH );
	this.textBox_mode_v.Leave += new EventHandler( this.textBox_Leave_putLastValueEH );
	this.textBox_channel_v.KeyPress += new KeyPressEventHandler( this.textBox_KeyPress_ValidateEH );
	this.textBox_did_v.KeyPress += new KeyPressEventHandler( this.textBox_KeyPress_ValidateEH );
	this.textBox_power_v.KeyPress += new KeyPressEventHandler( this.textBox_KeyPress_ValidateEH );
	this.textBox_mode_v.KeyPress += new KeyPressEventHandler( this.textBox_KeyPress_ValidateEH );

	// Only the direct child controls of the form get this handler; controls inside group boxes or
	// the panel are not in this.Controls.
	i = 0;
	while( i < this.Controls.Count ) {
	    this.Controls[i].MouseLeave += new EventHandler( this.control_MouseLeave_cleanStatusStrip_EH );
	    i++;
	}

	/* Initializes toottips by showing then when they should appear and hiding them when they should not appear. */
	this.ToolTipInitialize();

	/* Entry procedure which will manage for application settings. */
	this.ProcessAppSettings();
}

/**
 * Reading list of Config Files from directory of Module Configuration Data files.
 *
 * @return Names of available models listed in directory of 'Modules' data.
 */
    private string[] ListAvailabeModels()
    {
	string[] paths;

	// Matches files in the Module Data directory that end in the module data postfix;
	// Directory.GetFiles throws DirectoryNotFoundException for a missing directory, which
	// Form1_Load handles.
	paths = Directory.GetFiles( Constant.PATH_DIR_MODULE_DATA, '*' + Constant.PATH_POSTFIX_MODULE_DATA );

	for( int stringIndex = 0; stringIndex < paths.Length; stringIndex++ ) {
	    FileInfo info = new FileInfo( paths[stringIndex] );
	    // Cuts the file name at the first occurrence of its extension, so a file 'ABC' plus
	    // extension yields the model name 'ABC'.
	    paths[stringIndex] = info.Name.Substring( 0, info.Name.IndexOf(info.Extension) );
	}

	// Sorted so the factory settings menu lists the models alphabetically.
	Array.Sort( paths );
	return paths;
    }

/**
 * Connects to the Module.
 */
    private void Connect()
    {
	ComponentResourceManager resources = new ComponentResourceManager( typeof(Form1) );

	// The startup text is cleared only on the first connect of a run.
	this.ClearTerminalFromStartupMessage();

	// Convert.ToInt32 throws on baud rate text that is not a number before the port is touched;
	// button_connect_Click reports any exception from here.
	Misc.connection.BaudRate = Convert.ToInt32( this.toolStripComboBoxBaudRate.Text );
	Misc.connection.PortName = this.toolStripComboBoxPortName.Text;
	// If Open throws, none of the state below is set and isConnected stays false.
	Misc.connection.Open();
	Misc.connection.Reset();

	// isConnected is what button_connect_Click tests to choose between Connect and Disconnect.
	this.toolStripLabelConnection.Text = Constant.LABEL_TXT_CONNECTED;
	this.toolStripButtonConnect.Image = (Image) resources.GetObject("picture_dummy_connected.Image");
	Misc.isConnected = true;

	// CONNECT locks the port settings, then MODE_TERMINAL sets the controls for terminal work; the
	// two variants touch different controls, so both are needed.
	this.InterfaceEnabler( InterfaceEnablerVariants.CONNECT );
	this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );

	/* Make caption difference for the Configuration Tool and COM port joined. */
	this.Text = ( "@" + this.toolStripComboBoxPortName.Text + " " + Constant.APP_CAPTION );

	/* Make focus for the terminal. */
	this.textBox_terminal.Focus();
    }

/**
 * Disconnect from Module.
 */
    private void Disconnect()
    {
	ComponentResourceManager resources = new ComponentResourceManager( typeof(Form1) );

	/* Interrupts the possible waiting on a byte from the Module in case there is a sequence which stays waiting for for instance a prompt from the Module. */
	Misc.connection.InterruptWaitingForByte();

	/* Send the sequence to leave the Testmode if we are leaving it informally due to disconnect. */
	if ( Misc.currentTestmode != null )
	    Misc.connection.Sequence( Misc.currentTestmode.SequenceOff );
	// Cleared after SequenceOff is sent, so FormClosing and later mode switches do not send it
	// again.
	Misc.currentTestmode = null;

	/* Unlocking Testmode, if it was forinstance locked, to unlock message sequence when leaving it. */
	this.IsTestmodeLocked = false;

	// Reset comes before Close so that it still goes out over the open port.
	Misc.connection.Reset();
	Misc.connection.Close();
	// Without Module Data, work that needs it, such as loading a configuration file, fails until
	// the next load from the module.
	Misc.moduleData = null;

	this.toolStripLabelConnection.Text = Constant.LABEL_TXT_DISCONNECTED;
	this.toolStripButtonConnect.Image = (Image) resources.GetObject("toolStripButtonConnect.Image");
	Misc.isConnected = false;

	this.InterfaceEnabler( InterfaceEnablerVariants.DISCONNECT );

	this.Text = Constant.APP_CAPTION;
	
	/* Empty non-volatile configuration memories if after disconnect will be connected to the Module there should be no default configuration. For instance if they are not emptied connecting to one module, and disconnecting and connecting to other model, old configuration will be shown. */
	Misc.configMemWork = null;
	Misc.configMemModule = null;

	/* Deleting old data from memory and clearing interface objects and labels. */
	this.ClearControls();

	// Stops the repeat timer and restores its button image.
	this.SendContinously = false;

	this.labelRSSIByte.Text = "";
	this.labelRSSIDMB.Text = "";
    }

/**
 * Calls 'Connect' and 'Disconnect'.
 *
 * @see Connect
 * @see Disconnect
 */
    private void button_connect_Click(object sender, EventArgs e)
    {
	// Any exception from Connect or Disconnect ends in one error dialog with the exception text.
	try {
	    if ( Misc.isConnected == false )
		this.Connect();
	    else
		this.Disconnect();
	}
	catch( Exception ex ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_CONNECT + "\n\n" + ex.Message );
	    return;
	}
    }

/**
 * Displays chars from Terminal text buffer which is filled by method which processes an receiving of bytes from the Module.
 */
    private void timer_teminal_Tick(object sender, EventArgs e)
    {
	TerminalRTFText textLine;
	// The queue is filled by TerminalRTFFormater outside this method; each tick draws every line
	// queued so far.
	Queue linesToDisplay = TerminalRTFFormater.LinesToDisplay;

	if ( linesToDisplay.Count > 0 ) {
	    do {

		textLine = (TerminalRTFText) linesToDisplay.Dequeue();

		// The caret goes to the end first; the selection below then moves to the start of the last
		// line.
		this.richTextBox_terminal.SelectionStart = this.richTextBox_terminal.TextLength;

		int last = this.richTextBox_terminal.Text.LastIndexOf( _NL );
		// A change of format starts a new line unless the text already ends in a newline: for abc,
		// newline, de the last newline is at 3, not at TextLength-1 = 5, so a newline is appended.
		// On an empty box both sides are -1 and nothing is added.
		if ( Misc.terminalsLastFormat != textLine.Format && last != (this.richTextBox_terminal.TextLength - 1) )
		    this.richTextBox_terminal.AppendText( "\n" );

		/* Making assigment properties for appending text: with no newline yet the line starts at 0. */
		if ( this.richTextBox_terminal.Text.LastIndexOf( _NL ) < 0 )
		    this.richTextBox_terminal.SelectionStart = 0;
		else
		    this.richTextBox_terminal.SelectionStart = this.richTextBox_terminal.Text.LastIndexOf( _NL ) + 1;

		/* Making selection -> 100 characters is enough for forseeable situations as line is centrainly terminated after the 85 or so characters. */
		this.richTextBox_terminal.SelectionLength = 100;

		/* According to format setting properties of 'SelectedText'. */
		switch( textLine.Format ) {

		case TerminalRTFTextFormat.RECEIVED:
		    this.richTextBox_terminal.SelectionBackColor = Constant.COLOR_TERMINAL_TEXT_RECEIVED_BACK;
		break;

		case TerminalRTFTextFormat.SENT:
		    this.richTextBox_terminal.SelectionBackColor = Constant.COLOR_TERMINAL_TEXT_SEND_BACK;
		break;

		// Any other format, such as the NULL set after clearing, gets a white background.
		default:
		    this.richTextBox_terminal.SelectionBackColor = Color.White;
		break;

		}

		// Replacing the selection writes textLine.Text over whatever the unfinished last line
		// held, up to 100 characters, in the chosen background, so the line shows the item's text
		// rather than old text plus new.
		this.richTextBox_terminal.SelectedText = textLine.Text;

		// A full line is closed with a newline, so the next item starts on an empty last line.
		if ( textLine.LineFull == true )
		    this.richTextBox_terminal.AppendText( "\n" );

		/* Remember which was the last format. */
		Misc.terminalsLastFormat = textLine.Format;

		// Scrolling only when the line count changes keeps ScrollToCaret from running on every
		// partial update of the same line.
		if ( this.richTextBox_terminal.Lines.Length != terminalLineNumber ) {
		    // Scroling to the last line in Richtextbox when the number of lines has changed

		    this.richTextBox_terminal.SelectionStart = ( this.richTextBox_terminal.TextLength > 0 ) ? ( this.richTextBox_terminal.TextLength - 1 ) : 0;
		    this.richTextBox_terminal.SelectionLength = 0;

		    this.richTextBox_terminal.ScrollToCaret();

		    terminalLineNumber = this.richTextBox_terminal.Lines.Length;
		}
	    } while ( linesToDisplay.Count > 0 );
	}

    }

/**
 * Sends bytes and sequences from the Terminal line.
 */
    private void textBox_terminal_KeyPress(object sender, KeyPressEventArgs e)
    {
	/* If 'Enter' key is pressed... */
	if ( e.KeyChar == '\r' ) {
	    // Marking the key handled keeps the Enter key from reaching the multiline box as a line
	    // break.
	    e.Handled = true;
	    try {
		// The line is cleared only after the whole send has succeeded.
		this.SendFromTerminalLine( this.textBox_terminal.Text );
		this.textBox_terminal.Clear();
	    }
	    catch( Exception ex ) {
		/* if an error occurs when the 'Enter' key is pressed text will be still there and only part of the text which is not parsed correctly will be selected. A failure that names no part of the text, e.g. of the port, is reported. */
		if ( this.textBox_terminal.Text.IndexOf( ex.Message ) < 0 )
		    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_UNEXPECTED + "\n\n" + ex.Message );
		else {
		    // Example: for the text 'd13 zz' and the message 'zz', the selection starts at index 4
		    // and is 2 characters long.
		    this.textBox_terminal.SelectionStart = this.textBox_terminal.Text.IndexOf( ex.Message );
		    this.textBox_terminal.SelectionLength = ex.Message.Length;
		}
	    }
	}
    }

/**
 * Switches to Configuration mode.
 *
 * A prompt should be waited for until operation succeeds.
 * Followng controls objects are enabled if succcess: 'Non-volatile' and 'Volatile' configuration memory controls, 'Send Continously' button and 'Write' buttons both for 'Non-volatile' and 'Volatile' configuration memories.
 *
 * @see Connect
 */
    private void button_mode_config_Click(object sender, EventArgs e)
    {
	RCDialogBoxControl dlg;

	// Non-modal wait dialog shown while the module is switched; the finally block closes it on
	// every path, including the early return.
	dlg = new RCDialogBoxControl( Constant.DIALOG_PROMPT, "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.IC_WAIT, true );
	dlg.Show( this );
	/* Make focus so that another alert is possible. */
	this.Focus();

	try {
	    // Disabled to block a second click during the wait; MODE_CONFIGURATION leaves it disabled
	    // after success, while every failure path applies MODE_TERMINAL, which enables it again.
	    this.toolStripButtonConfigurationMode.Enabled = false;

	    // Blocks until the module answers with its prompt or the wait fails; each kind of failure
	    // is caught below and returns the interface to terminal mode.
	    Misc.connection.SeqGoToConfigurationMode( 15000 );

	    this.InterfaceEnabler( InterfaceEnablerVariants.MODE_CONFIGURATION );
	    /* Set focus to the 'G button' for 'Load configration memory from the Module' so that the user can press ENTER to load configuration instead clicking on the button or using a key combination. */
	    this.button_nonv_load.Focus();
	}
	catch( WaitingForByteTimeoutException ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_TIMEOUT );
	    this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );
	}
	catch( OtherCharacterThanPromptReceivedException ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_OTHER_THAN_PROMPT );
	    this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );
	}
	catch( WaitingInterruptedException ) {
		// An interrupted wait, as from InterruptWaitingForByte in Disconnect, shows no message.
		this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );
	}
	catch( Exception ex ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_CONFIGMODE + "\n\n" + ex.Message );
	    this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );
	    return;
	}
	finally {
	    dlg.Close();
	}
    }

/**
 * Interval time tick of timer which takes care about RTS line state showing on the status bar.
 */
    private void timer_rts_Tick(object sender, EventArgs e)
    {
	try {
	    // Read on every tick whether a port is open or not; any exception while reading the pin
	    // shows HUH? instead of a state.
	    if ( Misc.connection.RTSPinState == Galnetia.PinState.LOW )
		this.toolStripLabelRTSLineState.Text = "LOW";
	    else
		this.toolStripLabelRTSLineState.Text = "HIGH";
	}
	catch( Exception ) {
	    this.toolStripLabelRTSLineState.Text = "HUH?";
	}
    }

/**
 * Calls 'Connect' and 'Disconnect'.
 */
    private void comboBox_com_port_KeyPress(object sender, KeyPressEventArgs e)
    {
	/* If the user pressing 'Enter' ... */
	if ( e.KeyChar == '\r' )
	    this.button_connect_Click( sender, e );
    }

/**
 * Calls 'Connect' and 'Disconnect'.
 */
    private void comboBox_baud_KeyPress(object sender, KeyPressEventArgs e)
    {
	/* If the user pressing 'Enter'... */
	if ( e.KeyChar == '\r' )
	    this.button_connect_Click( sender, e );
    }

/**
 * Added button which switches to Terminal mode for accordance with basic mode switching principle -> 'one procedure, one conection'.
 */
    private void button_mode_terminal_Click(object sender, EventArgs e)
    {
	// Also called by RunTestmodeWithTimelimitChecking to end a timed test mode; any failure is
	// reported and the controls keep their previous state.
	try {
	    /* If any Testmode is entered it has to be leaved. */
	    if ( Misc.currentTestmode != null ) {
		// Leaves any active test mode first, so the module is not left in it while the interface
		// returns to terminal mode.
		Misc.connection.Sequence( Misc.currentTestmode.SequenceOff );
		Misc.currentTestmode = null;
	    }

	    /* Unlock Testmode to unlock the button as unlocking it can be done only in Configuration mode. */
	    this.IsTestmodeLocked = false;

	    /* Reset sends an 'Enter' key press in Configuration mode which leave the Configuration mode and enters the Terminal mode. */
	    Misc.connection.Reset();
	    // The RSSI labels are emptied because the RSSI button is disabled in terminal mode.
	    this.InterfaceEnabler( InterfaceEnablerVariants.MODE_TERMINAL );
	    this.labelRSSIByte.Text = "";
	    this.labelRSSIDMB.Text = "";
	}
	catch( Exception ex ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_UNEXPECTED + "\n\n" + ex.Message );
	    return;
	}
    }

/**
 * Gets testmodes data from Configuration data of the Module, than makes the Testmode objects according to the TESTMODE definitions in the Module Data file and fills the list of Testmodes.
 *
 * Assumes the Configuration mode.
 *
 * @see Testmode
 */
    private void PrepareTestmodes()
    {
	Testmode tmpTestmode;
	byte i, j;
	byte modeNumber;

	// The count is read as a byte, and test modes are numbered from 1 up to that count in the
	// Module Data.
	modeNumber = (byte) Misc.moduleData.GetValue( "TESTMODE", "NUMBER" );

	for( i = 0; i < modeNumber; i++ ) {
	    /* Make a new 'Testmode' object. */
	    tmpTestmode = new Testmode();

	    // Example: a NUMBER of 3 gives test modes 1, 2 and 3, while the loop index i runs 0 to 2.
	    j = (byte) (i+1);

	    tmpTestmode.Number = j;
	    // NAME and both sequences are required: if any of these reads throws, the loop ends and
	    // only the test modes added before stay in the list.
	    tmpTestmode.Name = (string) Misc.moduleData.GetValue( "TESTMODE", j, "NAME" );
	    tmpTestmode.SequenceOn = (string) Misc.moduleData.GetValue( "TESTMODE", tmpTestmode.Number, "SEQUENCE_ON" );
	    tmpTestmode.SequenceOff = (string) Misc.moduleData.GetValue( "TESTMODE", tmpTestmode.Number, "SEQUENCE_OFF" );
	    // Hint and duration are optional in the Module Data file, each on its own; a missing
	    // DURATION keeps the initial value.
	    try {
		tmpTestmode.Hint = (string) Misc.moduleData.GetValue( "TESTMODE", tmpTestmode.Number, "HINT" );
	    }
	    catch( Exception ) {
	    }
	    try {
		tmpTestmode.Duration = (int) Misc.moduleData.GetValue( "TESTMODE", tmpTestmode.Number, "DURATION" );
	    }
	    catch( Exception ) {
	    }
	    // The Testmode object itself is the list item, which the handlers cast back from
	    // SelectedItem.
	    this.comboBox_testmodes.Items.Add( tmpTestmode );
	}

	/* Automatic selecting of entry index zero. Doing this will prevent possible situation that the user does not select any testmode after he has pressed 'Go' when working in Testmode... */
	if ( this.comboBox_testmodes.Items.Count > 0 )
	    this.comboBox_testmodes.SelectedIndex = 0;
    }

/**
 * Fill the DataGrid ('Configuration memory' control) with data from the Module Configuration Data.
 */
    private void PrepareDataGrid()
    {
	byte address;

	DataGridViewRow rowTmp;

	string hint = null;
	string hashHintString;
	int rowIndexTmp, editableCellIndex;

	byte defaultValue;

	bool startHilight = false;

	int advancedCellAddress;
	int cellIndex;

	/* Read pointers to the table of editable celles  */
	byte[] editableCells = (byte[]) Misc.moduleData.GetValue( "EDITABLE_CELLS" );

	/* Read advanced cells address. NOTE: It is still possible that no advanced cell address is defined!!! */
	try {
	    // The byte read is widened to int so that -1 can mark that no advanced cell is defined.
	    advancedCellAddress = (byte) Misc.moduleData.GetValue( "ADVANCED_CELL_ADDRESS" );
	}
	catch( Exception ) {
	    advancedCellAddress = -1;
	}

	// Rows follow the order of EDITABLE_CELLS, and the highlight below depends on that order.
	for( editableCellIndex = 0; editableCellIndex < editableCells.Length; editableCellIndex++ ) {

	    address = editableCells[editableCellIndex];

	    string nameTmp = (string) Misc.moduleData.GetValue( "M", address, "NAME" );

	    try {
		// A missing hint falls back to HINT_NO_HINT for the cell tooltips.
		hint = (string) Misc.moduleData.GetValue( "M", address, "HINT" );
	    }
	    catch( Exception ) {
		hint = Constant.HINT_NO_HINT;
	    }

	    // This text, not the tooltip hint, is what the status bar shows for the row; it is stored
	    // in hashStatusStripHints under the boxed byte address, and Hashtable.Add throws on a
	    // repeated key, so ClearControls must empty the table before a new grid is built.
	    hashHintString = Misc.moduleData.GetTextWithAllowedValues( address );

	    defaultValue = (byte) Misc.moduleData.GetValue( "M", address, "DEF" );

	    // The hidden column 0 keeps the raw byte; later code reads it back with a (byte) cast, so
	    // it has to stay a byte and not the formatted text of column 1.
	    rowIndexTmp = dataGridView_nonv.Rows.Add();
	    rowTmp = dataGridView_nonv.Rows[rowIndexTmp];
	    rowTmp.Cells[0].Value = address;
	    rowTmp.Cells[1].Value = "0x" + Parser.IntToHexString( address );
	    // The factory value is shown both ways, for example a default of 10 as '[ 10 , 0x'
	    // followed by IntToHexString(10) and ' ]'.
	    rowTmp.Cells[2].Value = nameTmp + " [ " + defaultValue + " , 0x" + Parser.IntToHexString( defaultValue ) + " ]";

	    /* Setting tooltip for every cell to the same value. The reason to do that is for hiding when mouse leave particular cell as it was the same tooltip... */
	    rowTmp.Cells[ 1 ].ToolTipText = hint;
	    rowTmp.Cells[ 2 ].ToolTipText = hint;
	    rowTmp.Cells[ 3 ].ToolTipText = hint;
	    rowTmp.Cells[ 4 ].ToolTipText = hint;

	    // Once the advanced address is reached, that row and every later row get the advanced
	    // background: with cells 0x00, 0x01, 0x05, 0x10 and an advanced address of 0x05, the last
	    // two rows are colored.
	    if ( advancedCellAddress >= 0 && address == advancedCellAddress )
		startHilight = true;

	    if ( startHilight == true ) {
		for( cellIndex = 0; cellIndex < rowTmp.Cells.Count; cellIndex++ )
		    rowTmp.Cells[cellIndex].Style.BackColor = Constant.COLOR_ADVANCED_ROWS_BACK;
	    }

	    /* Enhash Data grid Cell hint for the StatusStrip. */
	    Misc.hashStatusStripHints.Add( address, hashHintString );

	    /* From all posible cells make shortcuts for some of them to be used for showing hints when textboxes are clicked. */
	    if ( address == Galnetia.PARAM_ADDR.RF_CHANNEL )
		Misc.hintInStatusBarForTextBoxChannelV = hashHintString;
	    else if ( address == Galnetia.PARAM_ADDR.DESTINATION_ID )
		Misc.hintInStatusBarForTextBoxDestinationIDV = hashHintString;
	    else if ( address == Galnetia.PARAM_ADDR.RF_POWER )
		Misc.hintInStatusBarForTextBoxPowerV = hashHintString;
	    else if ( address == Galnetia.PARAM_ADDR.MBUS_MODE )
		Misc.hintInStatusBarForTextBoxModeV = hashHintString;
	}

	// Scroll bars are turned on only once rows exist; ClearControls turns them off again.
	dataGridView_nonv.ScrollBars = ScrollBars.Vertical;
    }

/**
 * Fills interface controls with data from the Configuration Memory except for the list of Testmodes. Programmer has to take care by itself for this.
 *
 * @see PrepareTestmodes
 */
    private void FillControlsFromConfiguration( Galnetia.ConfigurationMemory _configMem )
    {

	int i;
	for( i = 0; i < dataGridView_nonv.RowCount; i++ ) {
	    // Only addresses that have a grid row are shown; each row's hidden address byte selects
	    // the value in _configMem.
	    byte address = (byte) dataGridView_nonv[ 0, i ].Value;
	    // Column 3 gets the decimal text and column 4 '0x' plus hex, the same forms
	    // CellEndEditEH_Nonv writes back.
	    dataGridView_nonv[ 3, i ].Value = Convert.ToString( _configMem[ address ] );
	    dataGridView_nonv[ 4, i ].Value = "0x" + Parser.IntToHexString( _configMem[ address ] );
	}

	// Model, hardware and firmware labels come from the memory given, so after a file load they
	// show what the file holds.
	toolStripLabelDeviceModel.Text = _configMem.GetDeviceModel();
	toolStripLabelHardware.Text = _configMem.GetHardwareVersion();
	toolStripLabelFirmware.Text = _configMem.GetFirmwareVersion();

	// This label comes from the loaded Module Data, not from _configMem.
	toolStripLabelModelData.Text = Misc.moduleData.DeviceModel + " / v" + Misc.moduleData.FileVersion;

	/* Before clearing controls reade volatile memory that is (if it is not read yet) if "SEND CONTINOUSLY" button is pressed before loaded configuration memory from the Module so ith will send his data to the Module so it should write something in Volatile memory controls. */
	if ( this.textBox_channel_v.Text == "" )
	    this.textBox_channel_v.Text = Convert.ToString( _configMem[ Galnetia.PARAM_ADDR.RF_CHANNEL ] );

	// Example: before a module load ClearControls has emptied all four boxes, so they take the
	// memory's values, while after a file load boxes that already hold text keep it.
	if ( this.textBox_did_v.Text == "" )
	    this.textBox_did_v.Text = Convert.ToString( _configMem[ Galnetia.PARAM_ADDR.DESTINATION_ID ] );

	if ( this.textBox_power_v.Text == "" )
	    this.textBox_power_v.Text = Convert.ToString( _configMem[ Galnetia.PARAM_ADDR.RF_POWER ] );

	if ( this.textBox_mode_v.Text == "" )
	    this.textBox_mode_v.Text = Convert.ToString( _configMem[ Galnetia.PARAM_ADDR.MBUS_MODE ] );
    }

/**
 * Backwards to 'FillControlsFromConfiguration' method. That is fills the Configuration Memory object with data from the controls.
 */
    private void FillConfigurationFromControls( Galnetia.ConfigurationMemory _configMem )
    {
	int i;
	for( i = 0; i < dataGridView_nonv.RowCount; i++ ) {
	    // The Dec cell holds a string or, after a hex edit, a byte; Convert.ToString turns either
	    // into decimal text for the parser.
	    byte address = (byte) dataGridView_nonv[ 0, i ].Value;
	    // Only the Dec column is read; CellEndEditEH_Nonv keeps Hex in step. Addresses without a
	    // row keep their current value in _configMem.
	    _configMem[ address ] = (byte) Galnetia.Parser.StringOrHexStringToDec( Convert.ToString( dataGridView_nonv[ 3, i ].Value ) );
	}
    }

/**
 * Resets the Configuration Memory object and makes a load in.
 * 
 * Checks if used Configuration Memory is compatible with Module Data.
 *
 * @param _filePath Where is file with the the Configuration Memory to load from.
 */
    private void LoadConfigurationWithModelChecking( string _filePath )
    {
	string configMemModelName;
	string errMsgModelCheck = null;

	// The file is read into its own memory, which replaces the working copy only after the model
	// check. A failed read or model check therefore keeps the previous data.
	Galnetia.ConfigurationMemory configMemFile = new Galnetia.ConfigurationMemory();
	// Errors of LoadFromFile leave this method before anything is replaced; the caller reports
	// them.
	configMemFile.LoadFromFile( _filePath );

	/* Checking for match between model of loaded Configuration memory and model of Module (using model name that is stored in the Configuration memory and current model data). */
	configMemModelName = configMemFile.GetDeviceModel();

	try {
	    // The model name stored in the file must equal DEVICE_MODEL of the loaded Module Data
	    // exactly, as string.Equals compares ordinally and case-sensitively.
	    if ( !configMemModelName.Equals( (string) Misc.moduleData.GetValue( "DEVICE_MODEL" ) ) ) {
		errMsgModelCheck = Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_1 + "\n\n";
		// The message quotes the model label of the form, which shows the model last read from a
		// configuration.
		errMsgModelCheck += Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_2 + " " + this.toolStripLabelDeviceModel.Text + "\n";
		errMsgModelCheck += Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_3 + " " + configMemModelName;
		throw new Galnetia.ModelsDoNotMatchException( errMsgModelCheck );
	    }
	}
	catch( NullReferenceException ) {
	    // A null model name from the file, or no loaded Module Data, raises NullReferenceException
	    // here, which is reported as a model mismatch.
	    throw new Galnetia.ModelsDoNotMatchException( Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD );
	}
	// Only the working copy changes; configMemModule keeps the module's data, so a later save
	// sends the differences between the file and the module.
	Misc.configMemWork = configMemFile;

    }

/**
 * Deletes old data from memory and clears interface objects and labels.
 */
    private void ClearControls()
    {
	// Called before every module load and on disconnect; it leaves configMemWork and
	// configMemModule alone.
	this.dataGridView_nonv.Rows.Clear();
	this.toolStripLabelDeviceModel.Text = "";
	this.toolStripLabelHardware.Text = "";
	this.toolStripLabelFirmware.Text = "";
	this.toolStripLabelModelData.Text = Constant.LABEL_NO_MODEL_CONSTRAINTS;

	this.textBox_channel_v.Text = "";
	this.textBox_did_v.Text = "";
	this.textBox_power_v.Text = "";
	this.textBox_mode_v.Text = "";

	// Emptying the hint table is required before PrepareDataGrid adds the same addresses again.
	Misc.hashStatusStripHints.Clear();
	Misc.hintInStatusBarForTextBoxChannelV = "";
	Misc.hintInStatusBarForTextBoxDestinationIDV = "";
	Misc.hintInStatusBarForTextBoxPowerV = "";
	Misc.hintInStatusBarForTextBoxModeV = "";

	this.comboBox_testmodes.Items.Clear();
	this.comboBox_testmodes.Text = "";

	this.dataGridView_nonv.ScrollBars = ScrollBars.None;
    }

/**
 * Loads Configuration Memory from the Module.
 */
    private void button_nonv_load_Click(object sender, EventArgs e)
    {
	string modelName;
	/* The model name is also used in the error message if no Module Data file is found for it. */
	modelName = "";

	// START disables the editing controls while the module is read.
	this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_START );

	/* Empty old data */
	this.ClearControls();

	try
	{
	    // Fills the connection's ConfigurationMemoryBuffer; both memories are then built from that
	    // same buffer, so they start equal and a save right away finds nothing to send.
	    Misc.connection.SeqLoadConfigurationMemory();
  	    Misc.configMemModule = new Galnetia.ConfigurationMemory();
	    Misc.configMemWork = new Galnetia.ConfigurationMemory();
	    Misc.configMemModule.LoadFromByteArray( Misc.connection.ConfigurationMemoryBuffer );
	    Misc.configMemWork.LoadFromByteArray( Misc.connection.ConfigurationMemoryBuffer  );
	    // The model read from the module names the Module Data file to load.
	    modelName = Misc.configMemModule.GetDeviceModel();

	    // Load configuration data for corresponding model into Module Data object
	    string fileName = Constant.PATH_DIR_MODULE_DATA + modelName + Constant.PATH_POSTFIX_MODULE_DATA;
	    // A missing file is handled by the FileNotFoundException catch below, whose message uses
	    // modelName.
	    Misc.moduleData = new Galnetia.ModuleData( fileName );

	    // A result of -1 from VersionsMatch is reported, but the load goes on.
	    if ( Misc.moduleData.VersionsMatch( ModuleData.SupportedRMDVersionNumber ) == -1 ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_VERSIONS_DO_NOT_MATCH );
	    }

	    // Order matters: the grid must exist before FillControlsFromConfiguration reads its
	    // address column, and PrepareDataGrid needs the Module Data just loaded.
	    this.PrepareDataGrid();
	    this.PrepareTestmodes();
	    this.FillControlsFromConfiguration( Misc.configMemWork );

    	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END );
	}
	catch( FileNotFoundException ) {

	    // No model-specific configuration data files was found.
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_NO_FILE_FOR_MODEL_1 + modelName + Constant.MSG_ERR_NO_FILE_FOR_MODEL_2 );
	    // END is still applied, so the buttons come back even though the grid stays empty.
	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END );
	}
	catch( WaitingForByteTimeoutException ) {
	    // Timeout while loading Configuration Memory
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION );
	    // A timeout drops the connection entirely.
	    this.Disconnect();
	}
	catch( WaitingInterruptedException ) {
	    // Do not care
	}
	catch( Exception ) {
	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END );
	    // The controls are re-enabled first, then the exception goes on to the caller.
	    throw;
	}
    }

/**
 * Calls 'SaveToFile' from the Configuration memory object for save Configuration Commory to file.
 */
    private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
	// The grid is copied into configMemWork before the dialog opens, so even a cancelled save
	// leaves the working copy updated.
	this.FillConfigurationFromControls( Misc.configMemWork );
	// The .rcc filter is preselected; the same extension is what Form1_DragEnter accepts in
	// configuration mode.
	saveFileDialog1.Filter = "Configuration memory files (*.rcc)|*.rcc|All files (*.*)|*.*";
	saveFileDialog1.FilterIndex = 1;
	saveFileDialog1.RestoreDirectory = true;
	if ( saveFileDialog1.ShowDialog() == DialogResult.OK ) {
	    try {
		Misc.configMemWork.SaveToFile( saveFileDialog1.FileName );
	    }
	    catch ( Exception ex ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_SAVE_FILE + "\n\n" + ex.Message );
		return;
	    }
	}
    }

/**
 * Shows the About box in the middle of the form, with its text loaded from the resources.
 */
    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
	RCAboutBoxControl aboutBox;
	System.Drawing.Point position;
	int heightD, widthD;
/* Resource manager is used to get embedded resources as 'About.TextFile'. */
	ResourceManager rm = new ResourceManager("RCConfComm.MyResources", Assembly.GetExecutingAssembly());

	aboutBox = new RCAboutBoxControl();
	/* Make that About box will appear exactly in the middle. */
	// Centres the box on the form: a 725-pixel-wide form and a 400-pixel box give an offset of
	// 162.
	heightD = ( this.Height - aboutBox.Height ) / 2;
	widthD = ( this.Width - aboutBox.Width ) / 2;
	position = new System.Drawing.Point( this.Location.X + widthD, this.Location.Y + heightD );
	aboutBox.Location = position;
	aboutBox.caption = Constant.ABOUT_CAPTION;
	aboutBox.aboutText = (string) rm.GetObject( "About.TextFile" );
	aboutBox.version = Constant.APP_VERSION;
	aboutBox.ShowDialog( this );
    }

/**
 * Send Configuration Memory values to the Module and asks him to write it into non-volatile memory.
 *
 * @see SeqSendNonVolatileMemoryChanges
 */
    private void button_nonv_save_Click(object sender, EventArgs e)
    {
	try {
	    /* Make sure there is the Work configuration Memory. If not, (in case the user is quick in pressing buttons when the application loads...) this code will be skipped. */
	    if ( Misc.configMemWork == null ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_NO_WORK_CONFIG );
		return;
	    }
	    // START disables editing while the grid is read and the changes go out; the send compares
	    // configMemModule with configMemWork, passes the locked cells of the Module Data, and a
	    // result of 0 means both already matched. Afterwards the module copy becomes a clone of
	    // the working copy, so the next save sends only later edits.
	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START );

	    /* From all Non-volatile configuration memory objects fill the Configuration Memory object with data from a user interface. */
	    this.FillConfigurationFromControls( Misc.configMemWork );

	    /* Send changes of non-volatile configuration memory buffer to the Module. */
	    if ( Misc.connection.SeqSendNonVolatileMemoryChanges( Misc.configMemModule, Misc.configMemWork, Misc.moduleData.LockedCells ) == 0 )		RCDialogBoxControl.ShowError( this, Constant.MSG_SAMECONFIGS );

	    /* After sending all bytes make the 'Module' and 'Work' buffers of the Non-volatile configuration memory the same. */
	    Misc.configMemModule = Misc.configMemWork.Clone();
	    /* That means that there is nothing left to send. */

	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END );
	}
	catch( Galnetia.WaitingForByteTimeoutException ) {

	    // Timeout occured
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION );
	    // A timeout disconnects, and so does any other error below, which leaves the controls in
	    // the disconnected state.
	    this.Disconnect();
	}
	catch( Galnetia.WaitingInterruptedException ) {
		// Do not care
	}
	catch( Exception ) {
	    // Error occured
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION );
	    this.Disconnect();
	}
    }

/**
 * Opens file with Configuration Memory and moves it into Configuration Memory object.
 */
    private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
	openFileDialog1.Filter = "Configuration memory files (*.rcc)|*.rcc|All files (*.*)|*.*";
	openFileDialog1.FilterIndex = 1;
	openFileDialog1.RestoreDirectory = true;
	if ( openFileDialog1.ShowDialog() == DialogResult.OK ) {
	    try {

		/* Load Configuration Memory from the file */
		if ( File.Exists( openFileDialog1.FileName ) ) {

		    // On success configMemWork holds the file's data and the grid, labels and empty
		    // volatile boxes are refreshed from it; with no Module Data loaded the model check
		    // fails with ModelsDoNotMatchException, reported as a load error.
		    this.LoadConfigurationWithModelChecking( openFileDialog1.FileName );
		    this.FillControlsFromConfiguration( Misc.configMemWork );

		} else {

		    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_NOFILE );
		    return;

		}
	    }
	    catch ( Exception ex ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_LOAD_FILE + "\n\n" + ex.Message );
		return;
	    }
	}
    }

/**
 * Closes the dialog ('Exit').
 */
    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
	// Application.Exit closes the form and raises FormClosing, so the same cleanup runs as for the
	// close box.
	Application.Exit();
    }

/**
 * Actions to take when the form is closed by ways other than pressing 'Exit' button.
 */
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
	// All port cleanup steps run inside one try; the first failure skips the remaining steps and
	// is ignored, so port errors do not stop the form from closing.
	try {

	    /* If a Testmode is active sends data to the Module so he will leave the Testmode. */
	    if ( Misc.currentTestmode != null )
		Misc.connection.Sequence( Misc.currentTestmode.SequenceOff );

	    // The timers stop before the port closes, so no tick reads the closed port.
	    this.timer_rts.Enabled = false;
	    this.timer_send_continously.Enabled = false;
	    this.timer_teminal.Enabled = false;

	    Misc.connection.Reset();
	    Misc.connection.Close();

	}
	catch( Exception ) {
	    // ignore for now
	}

	// Settings are saved whether or not the cleanup above failed.
	AppSettings.SaveToFile();
    }

/**
 * Sends data from Volatile Memory Controls.
 */
    private void button_v_send_Click(object sender, EventArgs e)
    {
	Testmode tmpTestmode = null;
	try {
	    byte _channel;
	    byte _power;
	    byte _did;
	    byte _mode;

	    // All four boxes are parsed before START, so a bad value shows a message with the controls
	    // untouched; StringOrHexStringToDec accepts decimal or hex text.
	    _channel	= (byte) Galnetia.Parser.StringOrHexStringToDec( this.textBox_channel_v.Text );
	    _power	= (byte) Galnetia.Parser.StringOrHexStringToDec( this.textBox_power_v.Text );
	    _did	= (byte) Galnetia.Parser.StringOrHexStringToDec( this.textBox_did_v.Text );
	    _mode      	= (byte) Galnetia.Parser.StringOrHexStringToDec( this.textBox_mode_v.Text );

	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START );

	    /* Send volatile configuration memory values to the Module. */
	    Misc.connection.SeqSendVolatileMemory( _channel, _power, _did, _mode );

	    /* If Testmode is locked sends it. This is made to have possibility to change settings while in Testmode by changing them in Volatile memory and pressing 'SEND' button. */
	    if ( this.IsTestmodeLocked ) {
		// Runs the selected test mode again so the new volatile values take effect while the test
		// mode is locked.
		tmpTestmode = (Testmode) this.comboBox_testmodes.SelectedItem;
		if ( tmpTestmode != null )
		    this.RunTestmodeWithTimelimitChecking( tmpTestmode );
	    }

	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END );
	}
	catch( Galnetia.WaitingForByteTimeoutException ) {
	
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION );
	    this.Disconnect();
	}
	catch( Galnetia.CouldNotParseException ) {
	    // Parse errors can only come from the conversions above, which run before START, so no
	    // re-enable is needed here.
	    RCDialogBoxControl.ShowError( this, Constant.MSG_PUT_VALID_VALUE );
	}
	catch( Galnetia.Over255Exception ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_PUT_VALID_VALUE );
	}
	catch( Exception ) {
	    // Any other error re-enables the controls and goes on to the caller.
	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END );
	    throw;
	}
    }

/**
 * Sends 'send' bytes continuosly if settings are set to have that option turned on and if the Terminal mode is active.
 */
    private void timer_send_continously_Tick(object sender, EventArgs e)
    {

	// The text is parsed again on every tick, not once when repeating starts.
	try {
	    // Sends only while the terminal line is enabled, i.e. while connected in Terminal mode.
	    // Errors are dropped, so a failing line raises no dialog every second.
	    if ( this.textBox_terminal.Enabled == true ) {
		/* If there was not any bytes written in the Terminal text line...*/
		if ( this.sendContinouslyText == "" )
		    Misc.connection.Sequence( Galnetia.Parser.Parse( Constant.SEQ_SEND_CONTINOUSLY ) );
		else
		    Misc.connection.Sequence( Galnetia.Parser.Parse( this.sendContinouslyText ) );
	    }
	}
	catch( Exception ) {
	}
    }

/**
 * Turns repeated sending of the Terminal line on and off.
 */
    private void button_send_continously_Click(object sender, EventArgs e)
    {
	// Starting copies the current terminal line; editing the line afterwards does not change what
	// is repeated until sending is stopped and started again.
	if ( this.SendContinously == false ) {
	    this.sendContinouslyText = this.textBox_terminal.Text;
	    this.SendContinously = true;
	}
	else
	    this.SendContinously = false;
    }

/**
 * Enables/Disables conroll objects according to the specified variant.
 */
    private void InterfaceEnabler( InterfaceEnablerVariants _variant )
    {
	// Each variant sets only the controls it lists, and every other control keeps its state, so
	// callers combine variants in order, as Connect applies CONNECT and then MODE_TERMINAL.
	switch( _variant ) {
/* ---------------------------------------- */
	case InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_START:
	// Load and save share one disabling set; the connect and configuration mode buttons are not in
	// it.
	case InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START:
	    this.button_v_send.Enabled = false;
	    this.button_nonv_save.Enabled = false;
	    this.button_nonv_load.Enabled = false;
	    this.toolStripButtonTerminalMode.Enabled = false;
	    this.dataGridView_nonv.Enabled = false;
	    this.button_testmode_lock.Enabled = false;
	    this.button_testmode_go.Enabled = false;
	    this.button_getRSSI.Enabled = false;
	    this.comboBox_testmodes.Enabled = false;
	    this.loadDefaultsToolStripMenuItem.Enabled = false;
	    this.textBox_channel_v.Enabled = false;
	    this.textBox_did_v.Enabled = false;
	    this.textBox_power_v.Enabled = false;
	    this.textBox_mode_v.Enabled = false;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END:
	case InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END:
	    // Only the end of a load from the module enables the Save Configuration menu item; the end
	    // of a save leaves it as it was.
	    if ( _variant == InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END )
		this.saveToFileToolStripMenuItem.Enabled = true;
	    this.button_v_send.Enabled = true;
	    this.button_nonv_save.Enabled = true;
	    this.button_nonv_load.Enabled = true;
	    this.toolStripButtonTerminalMode.Enabled = true;
	    this.dataGridView_nonv.Enabled = true;
	    this.button_testmode_lock.Enabled = true;
	    this.button_testmode_go.Enabled = true;
	    this.button_getRSSI.Enabled = true;
	    this.comboBox_testmodes.Enabled = true;
	    this.loadDefaultsToolStripMenuItem.Enabled = true;
	    this.textBox_channel_v.Enabled = true;
	    this.textBox_did_v.Enabled = true;
	    this.textBox_power_v.Enabled = true;
	    this.textBox_mode_v.Enabled = true;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.CONFIG_LOAD_FROM_FILE:
		this.saveToFileToolStripMenuItem.Enabled = true;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.CONNECT:
	    // Port name, baud rate and autodetection stay locked while connected.
	    this.toolStripButtonBaudAutodetection.Enabled = false;
	    this.toolStripComboBoxBaudRate.Enabled = false;
	    this.toolStripComboBoxPortName.Enabled = false;
	    this.textBox_terminal.Enabled = true;
	    this.toolStripButtonConfigurationMode.Enabled = true;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.DISCONNECT:
	    // Everything tied to the module goes off and the port settings come back on.
	    this.textBox_terminal.Enabled = false;
	    this.textBox_channel_v.Enabled = false;
	    this.textBox_did_v.Enabled = false;
	    this.textBox_power_v.Enabled = false;
	    this.textBox_mode_v.Enabled = false;
	    this.button_testmode_lock.Enabled = false;
	    this.button_testmode_go.Enabled = false;
	    this.button_getRSSI.Enabled = false;
	    this.button_nonv_load.Enabled = false;
	    this.button_nonv_save.Enabled = false;
	    this.button_v_send.Enabled = false;
	    this.button_send_continously.Enabled = false;
	    this.toolStripComboBoxBaudRate.Enabled = true;
	    this.toolStripComboBoxPortName.Enabled = true;
	    this.toolStripButtonBaudAutodetection.Enabled = true;
	    this.toolStripButtonConfigurationMode.Enabled = false;
	    this.toolStripButtonTerminalMode.Enabled = false;
	    this.dataGridView_nonv.Enabled = false;
	    this.saveToFileToolStripMenuItem.Enabled = false;
	    this.loadDefaultsToolStripMenuItem.Enabled = false;
	    this.comboBox_testmodes.Enabled = false;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.AUTODETECTION_START:
	    // The connect button is disabled too, so no connection can start during autodetection.
	    this.toolStripComboBoxBaudRate.Enabled = false;
	    this.toolStripComboBoxPortName.Enabled = false;
	    this.toolStripButtonBaudAutodetection.Enabled = false;
	    this.toolStripButtonConnect.Enabled = false;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.AUTODETECTION_END:
	    this.toolStripComboBoxBaudRate.Enabled = true;
	    this.toolStripComboBoxPortName.Enabled = true;
	    this.toolStripButtonBaudAutodetection.Enabled = true;
	    this.toolStripButtonConnect.Enabled = true;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.MODE_CONFIGURATION:
	    // Configuration mode turns on the grid, the volatile boxes and the test mode and RSSI
	    // controls, and turns off the terminal line and repeated sending.
	    this.dataGridView_nonv.Enabled = true;
	    this.textBox_terminal.Enabled = false;
	    this.textBox_channel_v.Enabled = true;
	    this.textBox_did_v.Enabled = true;
	    this.textBox_power_v.Enabled = true;
	    this.textBox_mode_v.Enabled = true;
	    this.toolStripButtonTerminalMode.Enabled = true;
	    this.button_send_continously.Enabled = false;
	    this.button_testmode_lock.Enabled = true;
	    this.button_testmode_go.Enabled = true;
	    this.button_getRSSI.Enabled = true;
	    this.comboBox_testmodes.Enabled = true;
	    this.button_nonv_load.Enabled = true;
	    this.button_nonv_save.Enabled = true;
	    this.button_v_send.Enabled = true;
	    this.loadDefaultsToolStripMenuItem.Enabled = true;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.MODE_TERMINAL:
	    // Terminal mode reverses MODE_CONFIGURATION for the same controls; since textBox_terminal
	    // is disabled in configuration mode, the repeat timer sends nothing there.
	    this.dataGridView_nonv.Enabled = false;
	    this.textBox_terminal.Enabled = true;
	    this.textBox_channel_v.Enabled = false;
	    this.textBox_did_v.Enabled = false;
	    this.textBox_power_v.Enabled = false;
	    this.textBox_mode_v.Enabled = false;
	    this.toolStripButtonConfigurationMode.Enabled = true;
	    this.toolStripButtonTerminalMode.Enabled = false;
	    this.button_send_continously.Enabled = true;
	    this.button_testmode_lock.Enabled = false;
	    this.button_testmode_go.Enabled = false;
	    this.button_getRSSI.Enabled = false;
	    this.comboBox_testmodes.Enabled = false;
	    this.button_nonv_load.Enabled = false;
	    this.button_nonv_save.Enabled = false;
	    this.button_v_send.Enabled = false;
	    this.loadDefaultsToolStripMenuItem.Enabled = false;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.SEND_BYTES_START:
	    // This pair locks the connect and configuration mode buttons while a send runs and unlocks
	    // them afterwards.
	    this.toolStripButtonConnect.Enabled = false;
	    this.toolStripButtonConfigurationMode.Enabled = false;
	break;
/* ---------------------------------------- */
	case InterfaceEnablerVariants.SEND_BYTES_END:
	    this.toolStripButtonConnect.Enabled = true;
	    this.toolStripButtonConfigurationMode.Enabled = true;
	break;
/* ---------------------------------------- */
	}

    }

/**
 * Saving data shown on the terminal to the txt file.
 */
    private void saveTerminalToolStripMenuItem_Click(object sender, EventArgs e)
    {
	BinaryWriter binaryWriter = null;
	int	i;
	char[] buffer = null;

	saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
	saveFileDialog1.FilterIndex = 1;
	saveFileDialog1.RestoreDirectory = true;

	if ( saveFileDialog1.ShowDialog() == DialogResult.OK ) {
	    try {
		// FileMode.Create overwrites an existing file.
		binaryWriter = new BinaryWriter( File.Open( saveFileDialog1.FileName, FileMode.Create ) );
		try{

		    for( i = 0; i < this.richTextBox_terminal.Lines.Length; i++ ) {
			// Write(char[]) writes the characters in the writer's encoding, UTF-8 by default, with
			// no length prefix; each line then gets the bytes 13 and 10, so the lines 'ab' and 'c'
			// become a, b, 13, 10, c, 13, 10.
			buffer = richTextBox_terminal.Lines[i].ToCharArray();
			binaryWriter.Write( buffer );
			binaryWriter.Write( (byte) 13 );
			binaryWriter.Write( (byte) 10 );
		    }
		}
		finally {
		    // Closed in finally so the file handle is released even when a write fails.
		    binaryWriter.Close();
		}
	    }
	    catch ( Exception ex ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_SAVE_FILE + "\n\n" + ex.Message );
	    }
	}
    }

    private void statusBarHintsOnMouseEnterEH(object sender, EventArgs e)
    {
    }

/**
 * Sets what to do to begin with drag and drop operation.
 */
    private void Form1_DragEnter(object sender, DragEventArgs e)
    {
	// An enabled terminal mode button means configuration mode, where only a drop whose first file
	// ends in .rcc, in any case, is accepted; an enabled configuration mode button means terminal
	// mode, where any drag is accepted; with both disabled nothing is accepted.
	if ( this.toolStripButtonTerminalMode.Enabled == true ) {
	    // Check for if it is correct file that can be droped.
	    string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
	    // Example: 'A.RCC' is lowered to 'a.rcc', whose extension '.rcc' is accepted.
	    if ( files != null && Path.GetExtension( files[0].ToLower() ) == ".rcc" )
		e.Effect = DragDropEffects.Move;
	}
	else if ( this.toolStripButtonConfigurationMode.Enabled == true )
	    e.Effect = DragDropEffects.Move;
	else
	    e.Effect = DragDropEffects.None;
    }

/**
 * Event handler which is executed when cursor enteres text boxes to showing hint in toolstrip status bar.
 */
    private void textBox_Enter_showHintInToolStripEH(object sender, EventArgs e)
    {
	TextBox textBox = (TextBox) sender;
	// Shows the same status bar hint as mouse entry, so keyboard focus gets the hint too.
	this.textBox_MouseEnter_showHintInToolStripEH( sender, e );

	// One shared last value serves all four boxes, which works because only the focused box uses
	// it for ESC and Leave.
	Misc.textBoxLastValue = textBox.Text;
	textBox.SelectAll();
    }

/**
 * Clears the status bar hint when mouse leaves a control.
 */
    private void control_MouseLeave_cleanStatusStrip_EH(object sender, EventArgs e)
    {
	this.toolStripStatusLabel1.Text = "";
    }

/**
 * When mouse enters a Volatile memory text box show in the status bar a help for it.
 */
    private void textBox_MouseEnter_showHintInToolStripEH(object sender, EventArgs e)
    {
	TextBox textBox = (TextBox) sender;

	// The hints are the strings PrepareDataGrid stored for the matching addresses; ClearControls
	// empties them.
	if ( textBox == this.textBox_channel_v )
	    this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxChannelV;
	else if ( textBox == this.textBox_power_v )
	    this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxPowerV;
	else if ( textBox == this.textBox_did_v )
	    this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxDestinationIDV;
	else if ( textBox == this.textBox_mode_v )
	    this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxModeV;
    }

/**
 * Use keys in 'Volatile memory' text boxes to get input data.
 */
    private void textBox_KeyPress_ValidateEH(object sender, KeyPressEventArgs e)
    {
	TextBox textBox = (TextBox) sender;

	switch( (int) e.KeyChar ) {
/* ----------------------- */
	/* 'ENTER' */
	case 13:
	    // checkIfValueIsValid returns true for any text, so Enter always moves focus to the next
	    // control, which raises Leave and its check of the value.
	    if ( this.checkIfValueIsValid( textBox ) == true )
		this.ProcessTabKey(true);
	break;
/* ----------------------- */
	/* 'ESC' */
	case 27:
	    /* Restore the value the text box had before the editing was started. */
	    textBox.Text = Misc.textBoxLastValue;
	    textBox.SelectAll();
	break;
	}
    }

/**
 * Check if the falue received from the user later to be moved to volatile memory is valid.
 */
    private void textBox_Leave_putLastValueEH(object sender, EventArgs e)
    {
	TextBox textBox = (TextBox) sender;
	// Address 0 is used if the sender is none of the four boxes.
	byte address = 0;
	
	if ( textBox == this.textBox_channel_v )
	    address = Galnetia.PARAM_ADDR.RF_CHANNEL;
	else if ( textBox == this.textBox_did_v )
	    address = Galnetia.PARAM_ADDR.DESTINATION_ID;
	else if ( textBox == this.textBox_power_v )
	    address = Galnetia.PARAM_ADDR.RF_POWER;
	else if ( textBox == this.textBox_mode_v )
	    address = Galnetia.PARAM_ADDR.MBUS_MODE;

	// An invalid entry is replaced by the value remembered when the box was entered.
	if ( this.CheckIfEnteredValueIsValid( address, textBox.Text ) == false )
	    textBox.Text = Misc.textBoxLastValue;
    }

    /// <summary>
    /// Empty text and text that CanParse255 rejects give false before any conversion; otherwise the
    /// value is checked against the allowed values of the Module Data for the address, so '0x1F'
    /// and '31' both become 31 and are checked the same way.
    /// </summary>
    private bool CheckIfEnteredValueIsValid( byte _mem_address, string _enteredString )
    {
	byte valueDec;

	/* Check if string value in the control is correct expresion of number in decimal or hexadecimal, this is implemented for to make entering data more flexible. */
	if ( _enteredString == "" )
	    return false;

	if ( !Galnetia.Parser.CanParse255( _enteredString ) )
	    return false;

	valueDec = (byte) Galnetia.Parser.StringOrHexStringToDec( _enteredString );

	/* If value is not valid restore stored value. */
	if ( Misc.moduleData.IsValueAllowed( _mem_address, valueDec ) == true )
	    return true;
	else
	    return false;
    }

/**
 * Checks if user is entering correct values to the Volatile memory objects. Only if 'Enter' is pressed since 'Enter' could be also the end of the testmode.
 */
    private bool checkIfValueIsValid( TextBox _textBox )
    {
	/* Do not restrict user through range of allowed values as values than may not be changed at all. */
	return true;
    }

/**
 * Lock RTS line to HIGH state when lock-button is pressed and release RTS line when release-button is pressed.
 */
    private void button_rts_disable_Click(object sender, EventArgs e)
    {
	ComponentResourceManager resources = new ComponentResourceManager( typeof(Form1) );

	if ( Misc.connection.LockRTSLine == false ) {
	    // The pin is driven HIGH before the lock is set, so the locked state is HIGH.
	    Misc.connection.RTSPinState = Galnetia.PinState.HIGH;
	    Misc.connection.LockRTSLine = true;
	    this.toolStripButtonDisableRTS.Image = (Image) resources.GetObject("picture_dummy_rts_lock.Image");

	}
	else {
	    // Unlocking drives no pin state; the line keeps its current level.
	    Misc.connection.LockRTSLine = false;
	    this.toolStripButtonDisableRTS.Image = (Image) resources.GetObject("toolStripButtonDisableRTS.Image");

	}
    }

/**
 * Clear status bar hints when mouse leaves data grid view cells.
 */
    private void CellMouseLeaveEH_ClearStatusBar(object sender, DataGridViewCellEventArgs e)
    {
	this.toolStripStatusLabel1.Text = "";
    }

/**
 * Showing hints from the hashtable of nonvolatile data grid cells in the status bar.
 */
    private void CellMouseEnterEH_ShowHintInStatusBar(object sender, DataGridViewCellEventArgs e)
    {
	string hint = null;

	try {
	    /* The hint table is keyed by the address byte of the row. */
	    ValueType key = (byte) this.dataGridView_nonv[ 0, e.RowIndex ].Value;
	    // The key must be a boxed byte, because a boxed int with the same number is not equal to
	    // it as a Hashtable key; header cells, with RowIndex -1, throw here and fall back to an
	    // empty hint.
	    hint = (string) Misc.hashStatusStripHints[ key ];
	}
	catch( Exception ) {
	    hint = "";
	}
	this.toolStripStatusLabel1.Text = hint;
    }

/**
 * Remembers the value of a Dec or Hex cell when it is entered, to restore it if something wrong is entered.
 */
    private void CellEnterEH_Nonv(object sender, DataGridViewCellEventArgs e)
    {
	/* Check if the cell is textbox one... */
	if ( e.ColumnIndex == 3 || e.ColumnIndex == 4 ) {
	    /* Save thid object's value... If it does not succede by wrong input correction, to its value if something wrong is entered. */
	    Misc.cellEnterValue = System.Convert.ToString( this.dataGridView_nonv.CurrentCell.Value );
	}
    }

/**
 * Validating data grid cells value after they are done with the user.
 */
    private void CellEndEditEH_Nonv(object sender, DataGridViewCellEventArgs e)
    {
	/* If the cell is in the DEC or the HEX value column... */
	if ( e.ColumnIndex == 3 || e.ColumnIndex == 4 ) {
	    byte valueDec;
	    // CurrentCell is the cell just edited; its value is read as text.
	    string tmpString = System.Convert.ToString( this.dataGridView_nonv.CurrentCell.Value );

	    try {

		/* Empty input field is not accepted... */
		if ( tmpString == "" )
		    throw new Exception();

		if ( e.ColumnIndex == 3 ) {
		    // Dec accepts only decimal text from 0 to 255: Convert.ToByte throws on '256' or
		    // '0x10', and the catch restores the old value.
		    valueDec = System.Convert.ToByte( tmpString );
		    if ( !Misc.moduleData.IsValueAllowed( (byte) this.dataGridView_nonv[ 0, e.RowIndex ].Value, valueDec ) )
			throw new Exception();
		    // A valid value updates Hex from it, for example 31 becomes '0x' followed by
		    // IntToHexString(31).
		    this.dataGridView_nonv[ 4, e.RowIndex ].Value = "0x" + Parser.IntToHexString( valueDec );
		}
		else {
		    valueDec = (byte) Parser.HexStringToDec( tmpString );
		    if ( !Misc.moduleData.IsValueAllowed( (byte) this.dataGridView_nonv[ 0, e.RowIndex ].Value, valueDec ) )
			throw new Exception();
		    
		    // Dec gets the byte itself, not text; FillConfigurationFromControls converts it with
		    // Convert.ToString.
		    this.dataGridView_nonv[ 3, e.RowIndex ].Value = valueDec;
		}
	    }
	    catch( Exception ) {

		/* if the number is not valid restore oreviously stored value. */
		this.dataGridView_nonv.CurrentCell.Value = Misc.cellEnterValue;
	    }
	}
    }

/**
 * Running selected Testmode. Testmode will be executed only in Configuration mode.
 *
 * @see PrepareTestmodes
 */
    private void button_testmode_go_Click(object sender, EventArgs e)
    {
	/* Store actve testmode into local variable. */
	Testmode	testmode = (Testmode) comboBox_testmodes.SelectedItem;

	/* Leave the Testmode before entering the new one. */
	if ( Misc.currentTestmode != null )
	    Misc.connection.Sequence( Misc.currentTestmode.SequenceOff );

	// A null selection reaches RunTestmodeWithTimelimitChecking as null, which then only clears
	// Misc.currentTestmode.
	this.RunTestmodeWithTimelimitChecking( testmode );
    }

/**
 * Changes testmode lock state.
 *
 * @see IsTestmodeLocked
 */
    private void button_testmode_lock_Click(object sender, EventArgs e)
    {
	// Only the flag and the image change here; the lock takes effect when button_v_send_Click runs
	// the selected test mode again.
	if ( this.IsTestmodeLocked == true )
	    this.IsTestmodeLocked = false;
	else
	    this.IsTestmodeLocked = true;
    }

/**
 * Loading default configuration for the model read from the Module.
 */
    private void thisModelToolStripMenuItem_Click(object sender, EventArgs e)
    {
	string model = "";

	// Needs a configuration read from the module; after a disconnect configMemModule is null and
	// the error is shown.
	if ( Misc.configMemModule != null ) {
	    try {

		// The model name from the module memory names the Module Data file; a missing file is
		// caught below as FileNotFoundException.
		model = Misc.configMemModule.GetDeviceModel();
		this.LoadDefaultConfiguration( model );

	    }
	    catch( FileNotFoundException ) {
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_NO_FILE_FOR_MODEL_1 + model + Constant.MSG_ERR_NO_FILE_FOR_MODEL_2 );
	    }
	}
	else {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_NO_MODEL );
	}

    }

/*
 * Loads default configuration for the model 'clicked on' and sends it to the Module.
 */
    private void ToolStripMenuItem_ClickEH_LoadDefaults(object sender, EventArgs e)
    {
	ToolStripMenuItem item = (ToolStripMenuItem) sender;
	// The item text is a model name as listed by ListAvailabeModels.
	this.LoadDefaultConfiguration( item.Text );
    }

    /**
     * Load Default configuration all models and save it to the module
     */
    private void LoadDefaultConfiguration(string _modelName)
    {
	byte i;
	Galnetia.ConfigurationMemory tmpConfigMem = new Galnetia.ConfigurationMemory();
	RCDialogBoxControl myDlg;

	// Confirmation comes first; any answer but ALLRIGHT returns without sending anything.
	myDlg = new RCDialogBoxControl( Constant.DIALOG_LOADING_DEFAULTS_WARNING_1 + _modelName + Constant.DIALOG_LOADING_DEFAULTS_WARNING_2, "", RCDialogBoxButtons.BTN_ALOCANCEL, RCDialogBoxIcon.IC_EXCLAMATION, false );
	myDlg.ShowDialog( this );

	if ( myDlg.ButtonPressed == RCDialogBoxButtonPressed.ALLRIGHT ) {

	    this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START );

	    myDlg = new RCDialogBoxControl( Constant.DIALOG_LOADING_DEFAULTS_INFO + _modelName + "\n\n", "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.IC_INFORMATION, true );
	    myDlg.Show( this );
	    // The whole form is disabled while the defaults go out; the finally block re-enables it,
	    // closes the info dialog and applies END even when a step throws, after which the
	    // exception goes on to the caller.
	    this.Enabled = false;
	    
	    try {
		// The chosen model's Module Data is read into a local object; Misc.moduleData is left as
		// it was until the reload below.
		Galnetia.ModuleData tmpModuleData = new Galnetia.ModuleData( Constant.PATH_DIR_MODULE_DATA + _modelName + Constant.PATH_POSTFIX_MODULE_DATA );

		// Fills tmpConfigMem address by address from the DEF values of that Module Data; if
		// GetValue throws for any address, nothing is sent.
		for( i = 0; i < 255; i++ ) {
		    tmpConfigMem[ i ] = (byte) tmpModuleData.GetValue( "M", i, "DEF" );
		}

		// Sends the whole memory, not only the changes, together with that model's locked cells.
		Misc.connection.SeqSendNonVolatileMemory( tmpConfigMem, tmpModuleData.LockedCells );

		Misc.configMemWork = tmpConfigMem.Clone();
		Misc.configMemModule = tmpConfigMem.Clone();
		// Reloading from the module rebuilds the grid, the test modes and both memory copies from
		// what the module now holds, replacing the clones just set; that reload applies its own
		// START and END.
		this.button_nonv_load_Click( this, new EventArgs() );
	    }
	    finally {
		this.Enabled = true;
		myDlg.Close();
		this.InterfaceEnabler( InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END );
	    }
	}
    }

/**
 * Show testmode hint when enter testmode combo box.
 */
    private void comboBox_testmodes_MouseEnter(object sender, EventArgs e)
    {
	Testmode testmode = (Testmode) comboBox_testmodes.SelectedItem;
	// With no selection testmode is null and reading Hint throws, so HINT_NO_HINT is shown
	// instead.
	try {
	    toolTip1.SetToolTip( comboBox_testmodes, testmode.Hint );
	}
	catch (Exception) {
	    toolTip1.SetToolTip( comboBox_testmodes, Constant.HINT_NO_HINT );
	}
    }

/**
 * Reads the RSSI byte from the Module and shows it raw and converted to dBm.
 */
   private void buttonGetRSSI_Click(object sender, EventArgs e)
   {
	try {
	    // Only a timeout is caught here; other exceptions from the exchange leave the handler.
	    Misc.connection.SeqGetRSSI();
	}
	catch( WaitingForByteTimeoutException ) {
	    RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_TIMEOUT );
	    return;
	}

	// By now all data is obtained, no need to wait...
	float	value;
	// The byte the module answered stays in AwaitedByte after the sequence.
	byte byteValue = Misc.connection.AwaitedByte;

	labelRSSIByte.Text = Convert.ToString( byteValue );

	try {

	    // With no Module Data loaded, reading these properties throws NullReferenceException,
	    // caught below, and only the raw byte is shown.
	    if ( Misc.moduleData.RSSITwosComplement == true ) {
		// in 2's complement
		value = (float) ( Misc.moduleData.RSSIOffset + Misc.moduleData.RSSIScaleFactor * this.TwosComplementByte( byteValue ) );
		// Rounded to one decimal; the English culture set in Form1_Load gives a dot as separator.
		value = (float) Math.Round( value, 1 );
		labelRSSIDMB.Text = Convert.ToString( value );
	    }
	    else {
		// unsigned
		value = (float) ( Misc.moduleData.RSSIOffset + Misc.moduleData.RSSIScaleFactor * byteValue );
		value = (float) Math.Round( value, 1 );
		labelRSSIDMB.Text = Convert.ToString( value );
	    }
	}
	catch ( NullReferenceException ) {
	    // Module data is not loaded
	}
    }

    /// <summary>
    /// Maps 0 to 127 to themselves and 128 to 255 to -128 to -1, so 255 gives -1 and 128 gives
    /// -128.
    /// </summary>
    private int TwosComplementByte( byte @byte )
    {
	if ( @byte < 128 )
	    return @byte;
	else
	    return @byte - 256;
    }

/**
 * Runs the Testmode. If a duration is defined in the Module Data file, waits for it (or until the wait dialog is closed) and returns to Terminal mode.
 */
    private void RunTestmodeWithTimelimitChecking( Testmode _testmode )
    {
	// With AutoReset false the timer fires once and then reports Enabled false, which ends the
	// wait loop below.
	System.Timers.Timer tmpTimer = new System.Timers.Timer();
	tmpTimer.AutoReset=false;

	RCDialogBoxControl myDlg;
	// A null test mode counts as a duration of 0.
	int rcdlgDuration = ( _testmode != null ) ? _testmode.Duration : 0;

	// Interval is set only for a positive duration, because System.Timers.Timer rejects an
	// interval of zero.
	if ( rcdlgDuration > 0 ) {

	    tmpTimer.Interval = rcdlgDuration;

	    // The warning is shown at most once per run, since showTestmodeSplash is static and only
	    // set false here; declining returns before any sequence is sent.
	    if ( showTestmodeSplash == true ) {
		myDlg = new RCDialogBoxControl( Constant.DIALOG_TESTMODE_SPLASH, "", RCDialogBoxButtons.BTN_YESNO, RCDialogBoxIcon.IC_EXCLAMATION, false );
		myDlg.ShowDialog( this );
		if ( myDlg.ButtonPressed != RCDialogBoxButtonPressed.YES ) {
		    this.Enabled = true;
		    return;
		}
		showTestmodeSplash = false;
	    }

	    // The form is disabled while the test mode runs; only the wait dialog with its interrupt
	    // button stays usable.
	    this.Enabled = false;
	    myDlg = new RCDialogBoxControl( Constant.DIALOG_TESTMODE_WAIT, "", RCDialogBoxButtons.BTN_INTERRUPT, RCDialogBoxIcon.IC_INFORMATION, true );
	    myDlg.Show( this );

	    // The test mode is recorded before SequenceOn, so a disconnect or close during the wait
	    // sends its SequenceOff.
	    Misc.currentTestmode = _testmode;
	    if ( Misc.currentTestmode != null )
		Misc.connection.Sequence( Misc.currentTestmode.SequenceOn );

	    // System.Timers.Timer reads Interval in milliseconds, so a duration of 5000 runs the test
	    // mode for five seconds.
	    tmpTimer.Interval = _testmode.Duration;
	    tmpTimer.Start();
	    // The loop runs only if the dialog is visible right after Show; it pumps messages until
	    // the timer elapses or the dialog is hidden by its interrupt button, which keeps the
	    // dialog responsive while this method waits.
	    if ( myDlg.Visible == true )
	    while( tmpTimer.Enabled == true ) {
		Application.DoEvents();
		if ( myDlg.Visible == false )
		    break;
	    }

	    tmpTimer.Stop();
	    this.Enabled = true;

	    if ( myDlg.Visible == false )
		this.BringToFront();
	    myDlg.Close();

	    // A timed test mode ends through the terminal mode handler, which sends SequenceOff,
	    // clears the current test mode and resets the module into terminal mode.
	    this.button_mode_terminal_Click( this, new EventArgs() );

	}
	else {

	    // Without a duration the test mode stays on until another test mode, the terminal mode
	    // button, a disconnect or closing the form sends its SequenceOff.
	    Misc.currentTestmode = _testmode;
	    if ( Misc.currentTestmode != null )
		Misc.connection.Sequence( Misc.currentTestmode.SequenceOn );

	}
    }

/**
 * Clear terminal.
 */
    private void toolStripButton_clearTerminal_Click(object sender, EventArgs e)
    {
	// The formatter is reset together with the box, so the next lines start from an empty
	// terminal.
	TerminalRTFFormater.Reset();
	this.richTextBox_terminal.Clear();
	// With NULL as last format and an empty box, the next tick's newline check compares -1 with -1
	// and adds no leading newline.
	Misc.terminalsLastFormat = TerminalRTFTextFormat.NULL;
	this.textBox_terminal.Focus();
    }

    private void SendFromTerminalLine( string textToSend )
    {
	// Parse errors reach the caller before anything is sent; the line ending goes out as a second
	// sequence only after the text.
	Misc.connection.Sequence( Galnetia.Parser.Parse( textToSend ) );

	// The ending follows newLineSign as set by the radio buttons; NONE sends nothing extra.
	switch( this.newLineSign ) {

	case NewLineSign.CR:
		Misc.connection.Sequence( "d13" );
		break;

	case NewLineSign.LF:
		Misc.connection.Sequence( "d10" );
		break;

	case NewLineSign.CRLF:
		Misc.connection.Sequence( "d13 d10" );
		break;

	}
    }

    private void button_terminalSend_Click(object sender, EventArgs e)
    {
	try {
	    // Same send and the same error handling as pressing Enter in the terminal line.
	    this.SendFromTerminalLine( this.textBox_terminal.Text );
	    this.textBox_terminal.Clear();
	}
	catch( Exception ex ) {
	    /* if an error occurs when the text is sent it will be still there and only part of the text which is not parsed correctly will be selected. A failure that names no part of the text, e.g. of the port, is reported. */
	    if ( this.textBox_terminal.Text.IndexOf( ex.Message ) < 0 )
		RCDialogBoxControl.ShowError( this, Constant.MSG_ERR_UNEXPECTED + "\n\n" + ex.Message );
	    else {
		this.textBox_terminal.SelectionStart = this.textBox_terminal.Text.IndexOf( ex.Message );
		this.textBox_terminal.SelectionLength = ex.Message.Length;
	    }
	}
    }

    private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
	// Modal; when the dialog closes, whatever button closed it, the hint setting is copied into
	// AppSettings and applied.
	this.formOptions.ShowDialog( this );
	AppSettings.DontShowHints = this.formOptions.DontShowHints;
	this.ProcessAppSettings();
    }

    private void ProcessAppSettings()
    {
	// Hints are either all removed or all set again, so this can run after every Options dialog.
	if ( AppSettings.DontShowHints == true )
	    this.ToolTipRemove();
	else
	    this.ToolTipInitialize();
    }

    private void ToolTipRemove()
    {
	/* First remove all tooltips for the Form. */
	toolTip1.RemoveAll();

	// ToolStrip items do not go through the ToolTip component, so their ToolTipText is cleared one
	// by one.
	this.toolStripButtonConnect.ToolTipText = "";
	this.toolStripComboBoxPortName.ToolTipText = "";
	this.toolStripComboBoxBaudRate.ToolTipText = "";
	this.toolStripButtonBaudAutodetection.ToolTipText = "";
	this.toolStripButtonDisableRTS.ToolTipText = "";
	this.toolStripButtonConfigurationMode.ToolTipText = "";
	this.toolStripButtonTerminalMode.ToolTipText = "";
	this.toolStripButton_clearTerminal.ToolTipText = "";
    }

    private void ToolTipInitialize()
    {
	// The ToolTip component serves the ordinary controls; the ToolStrip items get their text
	// through ToolTipText below.
	this.toolTip1.SetToolTip( button_nonv_load, Constant.HINT_BTN_LOAD_FROM_MODULE );
	this.toolTip1.SetToolTip( button_send_continously, Constant.HINT_BTN_SEND_CONTINOUSLY );
	this.toolTip1.SetToolTip( button_nonv_save, Constant.HINT_BTN_SEND_TO_MODULE );
	this.toolTip1.SetToolTip( button_v_send, Constant.HINT_BTN_SEND_TO_MODULE_V );
	this.toolTip1.SetToolTip( button_testmode_go, Constant.HINT_BTN_TESTMODE_GO );
	this.toolTip1.SetToolTip( button_testmode_lock, Constant.HINT_BTN_TESTMODE_LOCK );
	this.toolTip1.SetToolTip( button_terminalSend, Constant.HINT_BTN_TERMINALSEND );
	this.toolTip1.SetToolTip( textBox_mode_v, Constant.HINT_TB_MBUS_MODE_V );
	this.toolTip1.SetToolTip( textBox_did_v, Constant.HINT_TB_DESTINATION_ID_V );
	this.toolTip1.SetToolTip( textBox_channel_v, Constant.HINT_TB_RF_CHANNEL_V );
	this.toolTip1.SetToolTip( textBox_power_v, Constant.HINT_TB_RF_POWER_V );
	this.toolTip1.SetToolTip( textBox_terminal, Constant.HINT_TB_TERMINAL );

	this.toolStripButtonConnect.ToolTipText = Constant.HINT_BTN_CONNECT;
	this.toolStripComboBoxPortName.ToolTipText = Constant.HINT_COMBO_COM;
	this.toolStripComboBoxBaudRate.ToolTipText = Constant.HINT_COMBO_BAUD;
	this.toolStripButtonBaudAutodetection.ToolTipText = Constant.HINT_BTN_AUTODETECT;
	this.toolStripButtonDisableRTS.ToolTipText = Constant.HINT_BTN_RTS_DISABLE;
	this.toolStripButtonConfigurationMode.ToolTipText = Constant.HINT_BTN_MODE_CONFIG;
	this.toolStripButtonTerminalMode.ToolTipText = Constant.HINT_BTN_MODE_TERMINAL;
	this.toolStripButton_clearTerminal.ToolTipText = Constant.HINT_BTN_CLEAR_TERMINAL;
    }

    private void RestoreApplicationsSettings()
    {
	bool alright = true;
	RCLicenceSplashControl licenceDlg;

	/* Resource manager is used to get embedded resources as 'Licence.txt'. */
	ResourceManager rm = new ResourceManager("RCConfComm.MyResources", Assembly.GetExecutingAssembly());

	// The settings path has to be set before LoadFromFile reads it.
	AppSettings.filePath = Constant.PATH_APPSETTINGS;
	AppSettings.LoadFromFile();

	// alright is true, so this tests whether ShowLicenceSplash is true.
	if ( AppSettings.ShowLicenceSplash == alright ) {
	    licenceDlg = new RCLicenceSplashControl();
	    licenceDlg.LicenceText = (string) rm.GetObject( "Licence.TextFile" );
	    licenceDlg.Title = Constant.APP_NAME;
	    licenceDlg.Copyright = Constant.APP_SPLASH_COPYRIGHT;
	    licenceDlg.ShowDialog( this );
	    if ( licenceDlg.UserHasPressed == RCLicenceSplashControl.PRESSED_ACCEPT ) {
		// Accepting with 'don't show again' checked turns the splash off for later runs, once
		// FormClosing saves the settings; any answer but accept exits the application.
		AppSettings.ShowLicenceSplash = ( licenceDlg.IsCheckedDontShowAgain == true ) ? false : true;
	    }
	    else
		Application.Exit();
	}

	// Copies the loaded hint setting into the Options form so it opens showing the stored choice.
	this.formOptions.DontShowHints = AppSettings.DontShowHints;
    }

    private void radioButton_CRLF_CheckedChanged(object sender, EventArgs e)
    {
	// CheckedChanged also fires for the button that loses its check; testing Checked lets only the
	// newly checked button set newLineSign.
	if ( this.radioButton_CRLF.Checked == true )
	    this.newLineSign = NewLineSign.CRLF;
    }

    private void radioButton_CR_CheckedChanged(object sender, EventArgs e)
    {
	if ( this.radioButton_CR.Checked == true )
	    this.newLineSign = NewLineSign.CR;
    }

    private void radioButton_LF_CheckedChanged(object sender, EventArgs e)
    {
	if ( this.radioButton_LF.Checked == true )
	    this.newLineSign = NewLineSign.LF;
    }

    private void radioButton_NONE_CheckedChanged(object sender, EventArgs e)
    {
	if ( this.radioButton_NONE.Checked == true )
	    this.newLineSign = NewLineSign.NONE;
    }

    private void ClearTerminalFromStartupMessage()
    {
	// The flag goes false after the first clear, so later connects keep the terminal text.
	if ( Misc.shouldClearTerminalFromStartupMessage == true ) {
	    this.richTextBox_terminal.Clear();
	    Misc.shouldClearTerminalFromStartupMessage = false;
	}
    }

    }
}
