/*
 * Static wrappers around the WinForms MessageBox for messages owned by a form.
 */
using System;
using System.Windows.Forms;

namespace Brarivan
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult ret = DialogResult.None;

            // A null caption falls back to the owner's title, so owner must not be null in that
            // case.
            if (caption == null)
                caption = owner.Text;

            ret = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

            return ret;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult ret = DialogResult.OK;

            // Shows only the exception's Message, with the caption "Błąd" and the Hand icon, and
            // returns the user's button choice.
            ret = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Hand, MessageBoxButtons.OK);

            return ret;
        }
    }
}
