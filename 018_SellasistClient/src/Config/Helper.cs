/*
 * Wraps the WinForms message box so that dialogs take the owner window's title by default, and
 * shows exceptions as single-button error dialogs through that wrapper.
 */
using SellasistClient.Config;
using System;
using System.Windows.Forms;

namespace SellasistClient.Config
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult result = DialogResult.None;

            // A null caption falls back to the owner's title bar text, so a null owner would throw
            // here.
            if (caption == null)
            {
                caption = owner.Text;
            }

            result = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

            return result;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult result = DialogResult.OK;


            // Only the exception's Message is shown, with a fixed caption; the stack trace and
            // inner exceptions are not displayed.
            result = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);


            return result;
        }
    }
}
