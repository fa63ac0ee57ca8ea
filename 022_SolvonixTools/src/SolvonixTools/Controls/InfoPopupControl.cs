/*
 * Draws the badge and keeps its help text in step with Text. OnTextChanged re-registers the hover
 * tip, OnClick shows the same text at once, and OnPaint draws from the three colour fields, whose
 * properties repaint on change. The control owns its ToolTip and disposes it with itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SolvonixTools.Controls
{
    /// <summary>
    /// A round "i" badge for a settings page; its Text (the help text) shows in a tooltip when the
    /// badge is hovered or clicked.
    /// </summary>
    public class InfoPopupControl : Control
    {
        /// <summary>
        /// AutoPopDelay keeps long text up for 30 s and also sets how long the click tip stays; the
        /// hover tip waits 200 ms.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip { AutoPopDelay = 30000, InitialDelay = 200 };
        private Color backgroundColor = Color.White;
        private Color borderColor = Color.Gray;
        private Color textColor = Color.Black;

        public InfoPopupControl()
        {
            // All drawing happens in OnPaint, double-buffered. ResizeRedraw re-centres the circle
            // on resize, and a Transparent BackColor lets the parent show at the corners.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color BackgroundColor { get => backgroundColor; set { backgroundColor = value; Invalidate(); } }

        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }

        public Color TextColor { get => textColor; set { textColor = value; Invalidate(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            toolTip.SetToolTip(this, Text);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The offset (Width, Height) places the tip at the badge's bottom-right corner.
            toolTip.Show(Text, this, Width, Height, toolTip.AutoPopDelay);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Taking one off keeps the 1-pixel outline inside the control. A 20x16 control gives
            // d=15 and a circle at (2,0).
            int d = Math.Min(Width, Height) - 1;
            var circle = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
            using (var fill = new SolidBrush(backgroundColor))
                e.Graphics.FillEllipse(fill, circle);
            using (var pen = new Pen(borderColor))
                e.Graphics.DrawEllipse(pen, circle);
            // Uses GDI text with the control's Font, centred in the circle's bounds.
            TextRenderer.DrawText(e.Graphics, "i", Font, circle, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
