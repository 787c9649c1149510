// Stand-in for the outside DataGridViewAutoFilter library: a text column whose header shows a
// drop-down list of the column's values; picking one filters the grid's BindingSource by it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewAutoFilterTextBoxColumn()
        {
            HeaderCell = new AutoFilterHeaderCell();
            // A click on the header opens the list, so it does not sort.
            SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        private class AutoFilterHeaderCell : DataGridViewColumnHeaderCell
        {
            private const string ALL = "(All)";

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                int nSize = Math.Min(16, cellBounds.Height - 4);
                ControlPaint.DrawComboButton(graphics, cellBounds.Right - nSize - 2, cellBounds.Top + (cellBounds.Height - nSize) / 2, nSize, nSize, ButtonState.Normal);
            }

            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnMouseClick(e);
                BindingSource oSource = DataGridView.DataSource as BindingSource;
                string sColumn = OwningColumn.DataPropertyName;
                if (oSource == null || sColumn == "")
                {
                    return;
                }

                // The values are taken from every row of the table, not only the filtered ones.
                SortedSet<string> oValues = new SortedSet<string>();
                DataView oView = oSource.List as DataView;
                if (oView != null)
                {
                    foreach (DataRow oRow in oView.Table.Select())
                    {
                        if (oRow[sColumn] != DBNull.Value)
                        {
                            oValues.Add(oRow[sColumn].ToString());
                        }
                    }
                }

                EventHandler oPick = delegate(object sender, EventArgs a)
                {
                    string sValue = ((ToolStripItem)sender).Text;
                    if (sValue == ALL)
                    {
                        oSource.RemoveFilter();
                    }
                    else
                    {
                        oSource.Filter = "[" + sColumn + "] = '" + sValue.Replace("'", "''") + "'";
                    }
                };
                ContextMenuStrip oMenu = new ContextMenuStrip();
                oMenu.Items.Add(ALL, null, oPick);
                foreach (string sValue in oValues)
                {
                    oMenu.Items.Add(sValue, null, oPick);
                }
                Rectangle oCell = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
                oMenu.Show(DataGridView, oCell.Left, oCell.Bottom);
            }
        }
    }
}
