using System.IO;
using Galnetia;

namespace RCConfComm
{
/**
 * The settings kept between runs, in 'KEY = value' lines as in a Module Data file.
 */
    public static class AppSettings
    {
    public static string filePath;

    public static bool ShowLicenceSplash = true;
    public static bool DontShowHints = false;

    /** Without a settings file the licence splash is shown and hints are on. */
    public static void LoadFromFile()
    {
	ShowLicenceSplash = true;
	DontShowHints = false;
	if ( !File.Exists( filePath ) )
	    return;

	ModuleData settings = new ModuleData( filePath );
	ShowLicenceSplash = (string) settings.GetValue( "SHOW_LICENCE_SPLASH" ) == "1";
	DontShowHints = (string) settings.GetValue( "DONT_SHOW_HINTS" ) == "1";
    }

    public static void SaveToFile()
    {
	File.WriteAllText( filePath, "SHOW_LICENCE_SPLASH = " + ( ShowLicenceSplash ? 1 : 0 ) + "\nDONT_SHOW_HINTS = " + ( DontShowHints ? 1 : 0 ) + "\n" );
    }
    }
}
