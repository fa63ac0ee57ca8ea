/*
 * Static helpers that show Windows Forms message boxes owned by a form, and turn an exception into
 * an error dialog.
 */
using System.Windows.Forms;

namespace PrilaVia.Config
{
    class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon=MessageBoxIcon.Asterisk, MessageBoxButtons buttons=MessageBoxButtons.OK)
        {
            DialogResult result=DialogResult.None;

            // When the caption is null, the owner's title is used instead, so owner must not be
            // null when the caption is omitted.
            if(caption == null)
            {
                caption=owner.Text;
            }

            result=System.Windows.Forms.MessageBox.Show(owner,text, caption, buttons, icon);

            return result;
        }

        public static DialogResult ErrorBox(Form owner, System.Exception e)
        {
            DialogResult result = DialogResult.OK;

            string msg = e.Message;
            // The stack trace is added after a line break, so the dialog shows both the message
            // and where the exception was thrown.
            msg+="\r\n"+e.StackTrace;

            result=MessageBox(owner,msg,"Błąd",MessageBoxIcon.Error);

            return result;
        }
    }
}
