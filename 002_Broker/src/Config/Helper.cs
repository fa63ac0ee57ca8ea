/*
 * Shows WinForms message boxes modal to an owner form; ErrorBox passes an exception's message
 * through MessageBox with a fixed caption and error icon.
 */
using System;
using System.Windows.Forms;

namespace BrariVio
{
    public partial class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult r = DialogResult.None;

            // A null caption takes the owner's title text, so owner must then be non-null.
            if (caption == null)
            {
                caption = owner.Text;
            }

            r = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

            return r;
        }

        public static DialogResult ErrorBox(Form owner, Exception e)
        {
            DialogResult r = DialogResult.OK;
            r = MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);
            return r;
        }
    }
}
