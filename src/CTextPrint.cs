using System;
using System.Drawing;
using System.Drawing.Printing;

namespace AlviLio
{
    /// <summary>
    /// A document that prints a plain text page by page within the page margins.
    /// </summary>
    internal class CTextPrint : PrintDocument
    {
        private string m_sText = "";
        private int m_nCharFrom = 0;

        public CTextPrint(string sText)
        {
            m_sText = sText;
        }

        /// <summary>Draws as much of the remaining text as fits on the page.</summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            try
            {
                base.OnPrintPage(e);
                int nChars, nLines;
                string sText = m_sText.Substring(m_nCharFrom);
                e.Graphics.MeasureString(sText, SystemFonts.DefaultFont, e.MarginBounds.Size, StringFormat.GenericTypographic, out nChars, out nLines);
                e.Graphics.DrawString(sText.Substring(0, nChars), SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                m_nCharFrom += nChars;
                e.HasMorePages = m_nCharFrom < m_sText.Length;
                // The next print of this document, e.g. from the preview, starts again at the top.
                if (!e.HasMorePages)
                    m_nCharFrom = 0;
            }
            catch (Exception ex)
            {
                new frmErrorHandler().ShowException("2555: Printing text failed.", ex);
            }
        }
    }
}
