/*
 * Wraps MessageBox.Show with the owner form as parent and a caption that defaults to the owner's
 * title; ErrorBox routes an exception's message through it.
 */
using System;
using System.Windows.Forms;

namespace IAIHTTP.Config {
    class Helper {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK) {

            DialogResult dialogResult = DialogResult.None;

            // A null caption falls back to the owner's Text.
            if (caption == null) {
                caption = owner.Text;
            }

            dialogResult = System.Windows.Forms.MessageBox.Show((IWin32Window)owner, text, caption, buttons, icon);

            return dialogResult;
        }

        public static DialogResult ErrorBox(Form owner, Exception e) {

            DialogResult dialogResult = DialogResult.OK;

            // Only e.Message is shown, under a fixed error caption.
            dialogResult = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);

            return dialogResult;
        }
    }
}
