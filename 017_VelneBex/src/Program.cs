/*
 * Entry point that opens the backup window when the first argument is /backup or /b, otherwise the
 * updater window. Exceptions escaping Application.Run are written, with inner exception, to
 * VelneBex_crashlog.txt in the current directory.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VelneBex
{
	static class Program
	{
		enum OperatingMode
		{
			Normal = 0,
			BackupManager = 1,
		}

		/// <summary>
		/// Added by MainForm when it relaunches itself elevated; its presence stops a second
		/// relaunch.
		/// </summary>
		internal static string elevated_mark = "/__elevated__";
		internal static string autostart_mark = "/auto";

		/// <summary>
		/// Punkt wejścia dla aplikacji.
		/// </summary>
		[STAThread]
		static void Main(string[] argv)
		{
			try
			{
				// ThrowException lets UI thread exceptions leave Application.Run and reach the
				// catch below.
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				var oper_mode = GetOperatingMode(argv);
				if(oper_mode == OperatingMode.BackupManager)
				{
					Application.Run(new BackupManagerForm());
				}
				else
				{
					Application.Run(new MainForm());
				}
			}
			catch (Exception e)
			{
				File.WriteAllText("VelneBex_crashlog.txt", "Exception: " + e.Message
					+ "\nStackTrace: " + e.StackTrace + "\n" + (e.InnerException != null 
					? "Inner Exception: " + e.InnerException.Message + "\nInner StackTrace: " + e.InnerException.StackTrace + "\n" : ""));
			}
		}

		private static OperatingMode GetOperatingMode(string[] argv)
		{
			if(argv != null && argv.Length > 0)
			{
				// Only the first argument counts, ignoring case: "/B" gives BackupManager, but
				// "/auto /b" gives Normal.
				var cmd = argv[0].ToLowerInvariant();
				if(cmd == "/backup" || cmd == "/b")
				{
					return OperatingMode.BackupManager;
				}
			}
			return OperatingMode.Normal;
		}
	}
}
