/*
 * Writes a DevExpress grid's or tree list's visible, field-bound columns to a .xls file the user
 * chooses, as tab-separated text: a header line, then one line per item of the control's
 * ItemsSource. Both public methods hand their columns and rows to Export. Export reports the
 * outcome as a string and does not throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;

namespace Common
{
    /// <summary>Exports what a grid or tree list shows to a tab-separated sheet that Excel opens.</summary>
    public class libraryClass
    {
        /// <summary>Returns "Done" once written, "Cancelled" when no file is chosen, else the error text.</summary>
        public string exportToXlsGrid(TableView objTableView)
        {
            // A TableView whose DataControl is not a GridControl is treated like no view at all.
            GridControl grid = objTableView == null ? null : objTableView.DataControl as GridControl;
            if (grid == null)
            {
                return "There is no grid to export.";
            }
            // Rows are read from ItemsSource, so the file follows the source's order, not the
            // grid's sorting or filtering.
            return Export(grid.Columns.Cast<ColumnBase>(), grid.ItemsSource as IEnumerable);
        }

        /// <summary>Returns "Done" once written, "Cancelled" when no file is chosen, else the error text.</summary>
        public string exportToXlsTree(TreeListControl objTreeListControl)
        {
            if (objTreeListControl == null)
            {
                return "There is no tree to export.";
            }
            return Export(objTreeListControl.Columns.Cast<ColumnBase>(), objTreeListControl.ItemsSource as IEnumerable);
        }

        private static string Export(IEnumerable<ColumnBase> columns, IEnumerable rows)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xls)|*.xls", DefaultExt = ".xls" };
                if (dialog.ShowDialog() != true)
                {
                    return "Cancelled";
                }

                // Columns without a FieldName are dropped, because Cell reads each value by
                // property name.
                List<ColumnBase> visible = columns.Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).ToList();
                StringBuilder sheet = new StringBuilder();
                // A column with a null Header is titled by its FieldName.
                sheet.AppendLine(string.Join("\t", visible.Select(c => Convert.ToString(c.Header ?? c.FieldName))));
                // A null ItemsSource yields a file holding only the header line.
                foreach (object row in rows ?? new object[0])
                {
                    sheet.AppendLine(string.Join("\t", visible.Select(c => Cell(row, c.FieldName))));
                }
                // Encoding.Unicode writes UTF-16 with a byte order mark, so non-Latin text
                // survives in the sheet.
                File.WriteAllText(dialog.FileName, sheet.ToString(), Encoding.Unicode);
                return "Done";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static string Cell(object row, string strFieldName)
        {
            // A missing property, or a dotted path such as "A.B" that GetProperty cannot find,
            // gives an empty cell, since Convert.ToString(null) returns "".
            PropertyInfo property = row.GetType().GetProperty(strFieldName);
            object value = property == null ? null : property.GetValue(row, null);
            // Tabs and line breaks become spaces, so a value can't split a cell or start a new
            // row.
            return Convert.ToString(value).Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ");
        }
    }
}
