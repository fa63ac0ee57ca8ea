/*
 * Shows modal Windows Forms message boxes owned by a given form, defaulting the caption to the
 * owner's title; the error variant displays an exception's message with an error icon and a single
 * OK button, returning the user's choice.
 */
using System;
using System.Windows.Forms;

namespace IxroVio.Config
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult dr = DialogResult.None;

            // Without a caption, the owner's title is used, so a null owner throws here.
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

            dr = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);

            return dr;
        }

    }
}
