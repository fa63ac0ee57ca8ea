using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SolvonixTools
{
    public static class FormTools
    {
        private static readonly HashSet<Control> blinking = new HashSet<Control>();

        /// <summary>
        /// Flashes the control's background green three times (a WinForms timer, so the caller's
        /// UI thread must pump messages), then gives it back its colour. A control already
        /// blinking is left to finish.
        /// </summary>
        public static void BlinkControlGreen(Control control)
        {
            if (!blinking.Add(control))
                return;

            Color original = control.BackColor;
            int ticks = 0;
            var timer = new Timer { Interval = 250 };
            timer.Tick += (s, e) =>
            {
                if (++ticks < 6 && !control.IsDisposed)
                {
                    control.BackColor = ticks % 2 == 0 ? Color.LightGreen : original;
                    return;
                }
                timer.Dispose();
                blinking.Remove(control);
                if (!control.IsDisposed)
                    control.BackColor = original;
            };
            control.BackColor = Color.LightGreen;
            timer.Start();
        }
    }
}
