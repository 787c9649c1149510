// Stand-in for the outside DataGridViewAutoFilter library: a text column whose header shows a
// drop-down list of the column's values; picking one filters the grid's BindingSource by it.
// The list is opened from the grid's ColumnHeaderMouseClick event, because Mono's grid does not
// pass a header click on to the header cell.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
        private const string ALL = "(All)";

        public DataGridViewAutoFilterTextBoxColumn()
        {
            HeaderCell = new AutoFilterHeaderCell();
            // A click on the header opens the list, so it does not sort.
            SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (DataGridView != null)
            {
                DataGridView.ColumnHeaderMouseClick += OnHeaderClick;
            }
        }

        private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView oGrid = (DataGridView)sender;
            BindingSource oSource = oGrid.DataSource as BindingSource;
            string sColumn = DataPropertyName;
            if (e.ColumnIndex != Index || oSource == null || sColumn == "")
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

            ListBox lstValues = new ListBox();
            lstValues.Items.Add(ALL);
            foreach (string sValue in oValues)
            {
                lstValues.Items.Add(sValue);
            }
            Rectangle oCell = oGrid.GetCellDisplayRectangle(Index, -1, false);
            lstValues.SetBounds(oCell.Left, oCell.Bottom, oCell.Width, 100);
            // Picking a value filters by it and closes the list; leaving it closes it too.
            lstValues.SelectedIndexChanged += delegate
            {
                string sValue = (string)lstValues.SelectedItem;
                oGrid.Controls.Remove(lstValues);
                if (sValue == ALL)
                {
                    oSource.RemoveFilter();
                }
                else
                {
                    oSource.Filter = "[" + sColumn + "] = '" + sValue.Replace("'", "''") + "'";
                }
            };
            lstValues.Leave += delegate { oGrid.Controls.Remove(lstValues); };
            oGrid.Controls.Add(lstValues);
            lstValues.Focus();
        }

        private class AutoFilterHeaderCell : DataGridViewColumnHeaderCell
        {
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                int nSize = Math.Min(16, cellBounds.Height - 4);
                ControlPaint.DrawComboButton(graphics, cellBounds.Right - nSize - 2, cellBounds.Top + (cellBounds.Height - nSize) / 2, nSize, nSize, ButtonState.Normal);
            }
        }
    }
}
