/*
 * Thin wrappers over the WinForms message box: MessageBox fills in a default caption, and ErrorBox
 * routes an exception's message through it as an error dialog.
 */
using System;
using System.Windows.Forms;

namespace IAI_Rest.Config
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult result = DialogResult.None;

            // With no caption the owner's title is used, so a null caption needs a non-null owner.
            if (caption == null) {
                caption = owner.Text;
            }

            result = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

            return result;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult result = DialogResult.OK;
            result = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);            
            return result;
        }
    }
}
