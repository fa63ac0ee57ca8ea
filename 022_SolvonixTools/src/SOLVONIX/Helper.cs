using System;
using System.IO;
using System.Windows.Forms;

namespace SOLVONIX
{
    public static class Helper
    {
        public enum ExitAppReason
        {
            ERROR = 1
        }

        /// <summary>
        /// Ends the process; the reason is its exit code, so ERROR exits with a non-zero code.
        /// </summary>
        public static void ExitApp(ExitAppReason reason)
        {
            Environment.Exit((int)reason);
        }

        /// <summary>
        /// The running program's folder, the one its log is written in. Unlike
        /// BrariVio.Helper.GetAssemblyDir it also serves in an AppDomain with no entry assembly.
        /// </summary>
        public static string GetAssemblyDir()
        {
            return Path.GetDirectoryName(EventLog.GetAssemblyLocation());
        }

        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon MessageBoxIcon = MessageBoxIcon.Information, MessageBoxButtons MessageBoxButtons = MessageBoxButtons.OK)
        {
            return BrariVio.Helper.MessageBox(owner, text, caption, MessageBoxIcon, MessageBoxButtons);
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            return BrariVio.Helper.ErrorBox(owner, e);
        }
    }
}
