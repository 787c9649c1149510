// Stand-in for the outside DataGridView printing library: prints a title and the grid's visible
// columns and rows (the header row, then the rows, page by page) on a PrintDocument.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Printing.DataGridViewPrint.Tools
{
    public class TitlePrintBlock
    {
        public string m_sTitle;
        public Color m_oColor;
        public Font m_oFont;

        public TitlePrintBlock(string sTitle, Color oColor, Font oFont)
        {
            m_sTitle = sTitle;
            m_oColor = oColor;
            m_oFont = oFont;
        }
    }

    public class PrintingDataGridViewProvider
    {
        private DataGridView m_oGrid;
        private bool m_bFitToPage;
        private TitlePrintBlock m_oTitle;
        private int m_nRow;

        /// <summary>
        /// Hooks oDoc so that printing it prints oGrid. bVisibleOnly and bPrintHeader are always
        /// honoured as true here; oSubTitle and oFooter are not drawn.
        /// </summary>
        public static PrintingDataGridViewProvider Create(PrintDocument oDoc, DataGridView oGrid, bool bVisibleOnly, bool bFitToPage,
            bool bPrintHeader, TitlePrintBlock oTitle, object oSubTitle, object oFooter)
        {
            PrintingDataGridViewProvider oProvider = new PrintingDataGridViewProvider();
            oProvider.m_oGrid = oGrid;
            oProvider.m_bFitToPage = bFitToPage;
            oProvider.m_oTitle = oTitle;
            oDoc.BeginPrint += delegate { oProvider.m_nRow = 0; };
            oDoc.PrintPage += oProvider.PrintPage;
            return oProvider;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle oArea = e.MarginBounds;
            Font oFont = m_oGrid.Font;
            float fY = oArea.Top;
            if (m_oTitle != null && m_nRow == 0)
            {
                using (SolidBrush oBrush = new SolidBrush(m_oTitle.m_oColor))
                {
                    e.Graphics.DrawString(m_oTitle.m_sTitle, m_oTitle.m_oFont, oBrush, oArea.Left, fY);
                }
                fY += m_oTitle.m_oFont.GetHeight(e.Graphics) * 2;
            }

            List<DataGridViewColumn> oColumns = new List<DataGridViewColumn>();
            float fWidth = 0;
            foreach (DataGridViewColumn oColumn in m_oGrid.Columns)
            {
                if (oColumn.Visible)
                {
                    oColumns.Add(oColumn);
                    fWidth += oColumn.Width;
                }
            }
            float fScale = (m_bFitToPage && fWidth > 0) ? oArea.Width / fWidth : 1;
            float fLine = oFont.GetHeight(e.Graphics) + 4;

            using (Font oBold = new Font(oFont, FontStyle.Bold))
            {
                PrintRow(e.Graphics, oColumns, null, fScale, oArea.Left, fY, fLine, oBold);
            }
            fY += fLine;
            while (m_nRow < m_oGrid.Rows.Count && fY + fLine <= oArea.Bottom)
            {
                DataGridViewRow oRow = m_oGrid.Rows[m_nRow++];
                if (oRow.Visible && !oRow.IsNewRow)
                {
                    PrintRow(e.Graphics, oColumns, oRow, fScale, oArea.Left, fY, fLine, oFont);
                    fY += fLine;
                }
            }
            e.HasMorePages = m_nRow < m_oGrid.Rows.Count;
        }

        /// <summary>
        /// Draws one line of cells: the column headers when oRow is null, otherwise the row's values.
        /// </summary>
        private void PrintRow(Graphics oGraphics, List<DataGridViewColumn> oColumns, DataGridViewRow oRow, float fScale, float fX, float fY, float fLine, Font oFont)
        {
            foreach (DataGridViewColumn oColumn in oColumns)
            {
                RectangleF oCell = new RectangleF(fX, fY, oColumn.Width * fScale, fLine);
                object oValue = oRow == null ? oColumn.HeaderText : oRow.Cells[oColumn.Index].FormattedValue;
                oGraphics.DrawRectangle(Pens.Gray, oCell.X, oCell.Y, oCell.Width, oCell.Height);
                oGraphics.DrawString(Convert.ToString(oValue), oFont, Brushes.Black, oCell);
                fX += oCell.Width;
            }
        }
    }
}
