// Stand-in for the outside RichTextBoxPrintCtrl control: a RichTextBox that prints its text
// page by page. It draws the plain text with the control's font; the rich formatting is not
// printed.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RichTextBoxPrintCtrl
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Draws the text from nCharFrom on the page of e, and returns the index of the first
        /// character that did not fit (nCharTo or more when all of it was drawn).
        /// </summary>
        public int Print(int nCharFrom, int nCharTo, PrintPageEventArgs e)
        {
            string sText = Text.Substring(nCharFrom, Math.Min(nCharTo, Text.Length) - nCharFrom);
            int nFitted, nLines;
            SizeF oArea = new SizeF(e.MarginBounds.Width, e.MarginBounds.Height);
            e.Graphics.MeasureString(sText, Font, oArea, StringFormat.GenericTypographic, out nFitted, out nLines);
            e.Graphics.DrawString(sText.Substring(0, nFitted), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            return nCharFrom + nFitted;
        }
    }
}
