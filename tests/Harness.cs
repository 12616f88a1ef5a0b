using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galnetia;
using RCConfComm;
using Xunit;

// Misc is static and there is one stand-in per port: no test runs beside another.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace RCConfComm.Tests
{
    /** The module stand-in from stubs/, on a pty of its own. */
    public class StandIn : IDisposable
    {
    public static readonly string Root = FindRoot();
    static int count;

    public readonly string Link = "/tmp/ttyRCTEST" + ( ++count );
    readonly Process process;
    readonly List<string> log = new List<string>();

    public StandIn( params string[] args )
    {
	ProcessStartInfo info = new ProcessStartInfo( "python3", "stubs/module_standin.py --link " + this.Link + " " + string.Join( " ", args ) );
	info.WorkingDirectory = Root;
	info.UseShellExecute = false;
	info.RedirectStandardOutput = true;
	this.process = Process.Start( info );
	new System.Threading.Thread( () => {
	    string line;
	    while( ( line = this.process.StandardOutput.ReadLine() ) != null )
		lock( this.log ) this.log.Add( line );
	} ) { IsBackground = true }.Start();
	// The first line says that the link stands.
	Ui.Until( () => this.Log.Length > 0 );
    }

    public string[] Log
    {	get { lock( this.log ) return this.log.ToArray(); } }

    /** Pumps the form's messages until the stand-in has printed a line holding the text. */
    public bool WaitFor( string text, int ms = 3000 )
    {
	return Ui.Until( () => this.Log.Any( l => l.Contains( text ) ), ms );
    }

    /** Stops the stand-in, so the Module answers nothing. */
    public void Pause()
    {
	Process.Start( "kill", "-STOP " + this.process.Id ).WaitForExit();
    }

    public void Dispose()
    {
	if ( !this.process.HasExited )
	    this.process.Kill();
	this.process.WaitForExit();
	File.Delete( this.Link );
    }

    static string FindRoot()
    {
	string dir = AppDomain.CurrentDomain.BaseDirectory;
	while( !Directory.Exists( Path.Combine( dir, "stubs" ) ) )
	    dir = Path.GetDirectoryName( dir.TrimEnd( Path.DirectorySeparatorChar ) );
	return dir;
    }
    }

    public static class Ui
    {
    public static bool Until( Func<bool> done, int ms = 3000 )
    {
	Stopwatch watch = Stopwatch.StartNew();
	while( !done() ) {
	    if ( watch.ElapsedMilliseconds > ms )
		return false;
	    Application.DoEvents();
	    System.Threading.Thread.Sleep( 5 );
	}
	return true;
    }

    public static object Get( object target, string name )
    {
	return target.GetType().GetField( name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ).GetValue( target );
    }

    /** Raises a protected On... method, e.g. OnKeyPress, as the control does for a user. */
    public static void Raise( object target, string method, EventArgs args )
    {
	for( Type t = target.GetType(); t != null; t = t.BaseType ) {
	    MethodInfo m = t.GetMethod( method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { args.GetType() }, null );
	    if ( m != null ) {
		m.Invoke( target, new object[] { args } );
		return;
	    }
	}
	throw new MissingMethodException( method );
    }
    }

/**
 * The program's main form as Program starts it, with the licence splash and every later dialog
 * answered as a user would: the dialogs shown are recorded.
 */
    public class App : IDisposable
    {
    public readonly Form1 Form;
    public readonly List<string> Dialogs = new List<string>();
    /** The messages whose text the dialog shows only in part. */
    public readonly List<string> CutDialogs = new List<string>();
    /** Buttons pressed on a modal message, the first that it has. */
    public string[] Answers = { "buttonOK", "buttonYES", "buttonALLRIGHT" };
    /** Presses Interrupt on a wait dialog. */
    public bool Interrupt;
    /** Ticks "don't show again" on the licence splash. */
    readonly bool dontShowSplashAgain;
    /** The button pressed on the licence splash. */
    readonly string splashAnswer;
    /** Whether the licence splash was shown. */
    public bool SplashShown;
    /** Sets up an Options dialog before it is closed with OK. */
    public Action<FormOptions> OnOptions = o => {};
    /** The file a file dialog chooses. */
    public string FileName;
    public RCAboutBoxControl About;

    readonly Timer answerer = new Timer();

    public App( bool keepSettings = false, string splashAnswer = "buttonAccept", bool dontShowSplashAgain = false )
    {
	this.splashAnswer = splashAnswer;
	this.dontShowSplashAgain = dontShowSplashAgain;
	if ( !keepSettings )
	    File.Delete( Constant.PATH_APPSETTINGS );
	this.answerer.Interval = 20;
	this.answerer.Tick += delegate { this.Answer(); };
	this.answerer.Start();
	this.Form = new Form1();
	this.Form.Show();
	Ui.Until( () => false, 100 );
    }

    public T Get<T>( string name ) { return (T) Ui.Get( this.Form, name ); }

    public void Click( string name )
    {
	object control = Ui.Get( this.Form, name );
	if ( control is ToolStripItem )
	    ( (ToolStripItem) control ).PerformClick();
	else
	    ( (Button) control ).PerformClick();
	Ui.Until( () => false, 50 );
    }

    public KeyPressEventArgs Key( string name, char key )
    {
	KeyPressEventArgs args = new KeyPressEventArgs( key );
	Ui.Raise( Ui.Get( this.Form, name ), "OnKeyPress", args );
	return args;
    }

    public string Text( string name )
    {
	object control = Ui.Get( this.Form, name );
	return ( control is ToolStripItem ) ? ( (ToolStripItem) control ).Text : ( (Control) control ).Text;
    }

    public void SetText( string name, string text )
    {
	object control = Ui.Get( this.Form, name );
	if ( control is ToolStripItem )
	    ( (ToolStripItem) control ).Text = text;
	else
	    ( (Control) control ).Text = text;
    }

    public void Connect( StandIn module, string baud = "19200" )
    {
	this.SetText( "toolStripComboBoxPortName", module.Link );
	this.SetText( "toolStripComboBoxBaudRate", baud );
	this.Click( "toolStripButtonConnect" );
	Assert.True( Misc.isConnected, string.Join( "\n", this.Dialogs ) );
    }

    /** Connects, enters Configuration mode and loads the memory from the Module. */
    public void LoadFromModule( StandIn module )
    {
	this.Connect( module );
	this.Click( "toolStripButtonConfigurationMode" );
	this.Click( "button_nonv_load" );
	Assert.True( module.WaitFor( "memory read" ) );
	Assert.Equal( 8, this.Get<DataGridView>( "dataGridView_nonv" ).RowCount );
    }

    public bool DialogShown( string text )
    {
	return this.Dialogs.Any( d => d.Contains( text ) );
    }

    void Answer()
    {
	foreach( Form form in Application.OpenForms.Cast<Form>().ToArray() ) {
	    if ( form == this.Form || !form.Visible )
		continue;
	    RCDialogBoxControl dialog = form as RCDialogBoxControl;
	    if ( dialog != null ) {
		if ( !form.ControlBox && !this.Interrupt )
		    continue;
		string text = string.Join( " ", form.Controls.OfType<Label>().Select( l => l.Text ) );
		this.Dialogs.Add( text );
		if ( form.Controls.OfType<Label>().Any( l => l.Height < l.GetPreferredSize( new Size( l.Width, 0 ) ).Height ) )
		    this.CutDialogs.Add( text );
		Control[] buttons = this.Answers.Concat( new[] { "buttonINTERRUPT" } ).SelectMany( n => form.Controls.Find( n, true ) ).ToArray();
		( (Button) buttons[0] ).PerformClick();
	    }
	    else if ( form is RCLicenceSplashControl ) {
		this.SplashShown = true;
		( (CheckBox) form.Controls.Find( "checkBoxDontShowAgain", true )[0] ).Checked = this.dontShowSplashAgain;
		( (Button) form.Controls.Find( this.splashAnswer, true )[0] ).PerformClick();
	    }
	    else if ( form is FormOptions ) {
		this.OnOptions( (FormOptions) form );
		form.Close();
	    }
	    else if ( form is RCAboutBoxControl ) {
		this.About = (RCAboutBoxControl) form;
		form.Close();
	    }
	    else
		this.AnswerFileDialog( form );
	}
    }

    void AnswerFileDialog( Form form )
    {
	// Mono's file dialog: its file name box, then its Open or Save button.
	ComboBox name = this.All( form ).OfType<ComboBox>().FirstOrDefault( c => c.DropDownStyle == ComboBoxStyle.DropDown );
	Button button = this.All( form ).OfType<Button>().FirstOrDefault( b => b.Text == "Open" || b.Text == "Save" );
	if ( name != null && button != null ) {
	    name.Text = this.FileName;
	    button.PerformClick();
	}
    }

    IEnumerable<Control> All( Control parent )
    {
	foreach( Control c in parent.Controls ) {
	    yield return c;
	    foreach( Control d in this.All( c ) )
		yield return d;
	}
    }

    public void Dispose()
    {
	this.Close();
	File.Delete( Constant.PATH_APPSETTINGS );
    }

    /** Closes the form and brings the program's shared state back to that of a new start. */
    public void Close()
    {
	if ( !this.Form.IsDisposed )
	    this.Form.Close();
	this.answerer.Stop();
	this.Form.Dispose();
	try { Misc.connection.Close(); } catch( Exception ) {}
	typeof(Connection).GetField( "OnByteOnPort", BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( Misc.connection, null );
	Misc.connection.LockRTSLine = false;
	Misc.isConnected = false;
	Misc.currentTestmode = null;
	Misc.configMemModule = Misc.configMemWork = null;
	Misc.moduleData = null;
	Misc.shouldClearTerminalFromStartupMessage = true;
	TerminalRTFFormater.Reset();
    }
    }
}
