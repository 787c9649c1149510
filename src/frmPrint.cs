using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// Prints the contents of a RichTextBoxPrintCtrl page by page, or shows them in a print preview.
    /// </summary>
    internal class frmPrint
    {
        /// <summary>Shows a preview of the control's text when bPreview is true, else prints it.</summary>
        public void PrintRichEditContents(RichTextBoxPrintCtrl.RichTextBoxPrintCtrl oCtrl, bool bPreview)
        {
            try
            {
                int nCharFrom = 0;
                using (PrintDocument oDoc = new PrintDocument())
                {
                    oDoc.PrintPage += delegate(object sender, PrintPageEventArgs e)
                    {
                        nCharFrom = oCtrl.Print(nCharFrom, oCtrl.TextLength, e);
                        e.HasMorePages = nCharFrom < oCtrl.TextLength;
                        // The next print of the document, e.g. from the preview, starts again at the top.
                        if (!e.HasMorePages)
                            nCharFrom = 0;
                    };
                    if (bPreview)
                    {
                        using (PrintPreviewDialog oPreview = new PrintPreviewDialog())
                        {
                            oPreview.Document = oDoc;
                            oPreview.ShowDialog();
                        }
                    }
                    else
                        oDoc.Print();
                }
            }
            catch (Exception ex)
            {
                new frmErrorHandler().ShowException("2556: Printing failed.", ex);
            }
        }
    }
}
