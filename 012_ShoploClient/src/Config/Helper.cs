/*
 * Thin wrappers around the Windows Forms message box. ErrorBox shows an exception's message with
 * an error icon and a fixed caption, and offers only an OK button.
 */
using System;
using System.Windows.Forms;

namespace ShoploClient.Config
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult dr = DialogResult.None;
            // With no caption given, the owner form's title is used, so owner must not be null.
            if (caption == null)
            {
                caption = owner.Text;
            }
            dr = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
            return dr;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult dr = DialogResult.OK;
            dr = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error);
            return dr;
        }
    }
}
