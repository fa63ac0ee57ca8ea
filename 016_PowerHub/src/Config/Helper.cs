/*
 * Wraps the WinForms message box so that dialogs are owned by the settings window and errors
 * always look the same.
 */
namespace PowerHub.Config
{
    using System;
    using System.Windows.Forms;
    
    internal class Helper
    {
        public static DialogResult MessageBox(Form owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            DialogResult result = DialogResult.None;
            // Without a caption the owner's title is used; ErrorBox passes "Błąd" and the
            // exception message instead.
            if(caption == null) caption = owner.Text;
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
