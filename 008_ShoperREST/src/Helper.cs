/*
 * Static wrappers over MessageBox.Show that take the owner form first. ErrorBox shows only the
 * exception's Message, with the caption "Błąd" and an error icon.
 */
using System;
using System.Windows.Forms;

namespace ShoperREST
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult result = DialogResult.None;

            // When caption is null, owner is dereferenced, so owner must not be null in that case.
            if (caption == null) caption = owner.Text;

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
