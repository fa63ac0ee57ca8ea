using System;
using System.Drawing;
using System.Windows.Forms;

namespace ErliClient.Helpers
{
    public static class MessageHelper
    {
        public enum MsgType
        {
            Success,
            Error
        }

        /// <summary>Shows the text in the label, green for success and red for an error, on the label's thread.</summary>
        public static void SetLabelText(Label label, MsgType type, string text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke(new Action(() => SetLabelText(label, type, text)));
                return;
            }
            label.ForeColor = type == MsgType.Success ? Color.Green : Color.Red;
            label.Text = text;
        }
    }
}
