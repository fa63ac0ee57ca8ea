using System;
using System.Linq;
using System.Windows.Forms;

namespace UserConsole
{
    static class Program
    {
        /// <summary>
        /// UserConsole.exe [/auto]: the tray console; /auto (the autostart command line) starts it in the tray.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Any(a => a.Equals("/auto", StringComparison.OrdinalIgnoreCase))));
        }
    }
}
