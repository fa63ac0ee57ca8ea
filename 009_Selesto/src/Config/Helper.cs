/*
 * Static wrappers around MessageBox.Show that return the user's DialogResult. MessageBox uses the
 * owner form's title as the caption when none is given, and ErrorBox shows an exception's Message
 * with a Hand icon and a fixed caption.
 */
using System;
using System.Windows.Forms;

namespace Selesto.Config {
    class Helper {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK) {
            DialogResult ret = DialogResult.None;
            if (caption == null)
                caption = owner.Text;
            ret = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
            return ret;
        }

        public static DialogResult ErrorBox(Form owner, Exception e) {
            DialogResult ret = DialogResult.OK;
            ret = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Hand);
            return ret;
        }
    }
}
