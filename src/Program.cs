using System;
using System.Windows.Forms;

namespace RCConfComm
{
    static class Program
    {
    /** Starts the application with its main form. */
    [STAThread]
    static void Main()
    {
	Application.EnableVisualStyles();
	Application.Run( new Form1() );
    }
    }
}
