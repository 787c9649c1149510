// Stand-in for the outside ExtendedDotNET progress bar: a bar filled to Value (0-100) with its
// Caption drawn over it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtendedDotNET.Controls.Progress
{
    public class ProgressBar : Control
    {
        private int m_nValue;
        private string m_sCaption = "";

        public ProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return m_nValue; }
            set { m_nValue = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public string Caption
        {
            get { return m_sCaption; }
            set { m_sCaption = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, 0, Width * m_nValue / 100, Height);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, m_sCaption, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
