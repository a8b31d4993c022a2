/*
 * Shows the property grid, bound to the view model passed in. When a row fails validation, it
 * sends the cursor to the first empty required cell instead of using the grid's default error
 * handling.
 */
using System;
using System.Windows.Controls;
using MasterModule.ViewModels.SystemViewModels;
using DevExpress.Xpf.Grid;
using Common;

namespace MasterModule.Views.SystemView
{
    /// <summary>
    /// Interaction logic for PropertyView.xaml
    /// </summary>
    public partial class PropertyView : UserControl
    {
        #region --Constructor--
        public PropertyView(PropertyViewModel objView)
        {
            InitializeComponent();
            this.DataContext = objView;
        }
        #endregion

        private void grdPropertiesView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction keeps the grid from showing its own error message, leaving the row for the
            // user to fix.
            e.ExceptionMode = ExceptionMode.NoAction;
            // Required cells are tested in the order PropertyTypeId, PropertyType, Property. Only
            // the first that is null, DBNull or empty text gets focus, and if none is empty the
            // current column stays.
            if (grdProperties.GetFocusedRowCellValue("PropertyTypeId") == null || grdProperties.GetFocusedRowCellValue("PropertyTypeId") == DBNull.Value)
            {
                grdProperties.CurrentColumn = grdProperties.Columns["PropertyTypeId"];
            }
            else if (grdProperties.GetFocusedRowCellValue("PropertyType") == null || grdProperties.GetFocusedRowCellValue("PropertyType") == DBNull.Value || grdProperties.GetFocusedRowCellValue("PropertyType") == "")
            {
                grdProperties.CurrentColumn = grdProperties.Columns["PropertyType"];
            }
            else if (grdProperties.GetFocusedRowCellValue("Property") == null || grdProperties.GetFocusedRowCellValue("Property") == DBNull.Value || grdProperties.GetFocusedRowCellValue("Property") == "")
            {
                grdProperties.CurrentColumn = grdProperties.Columns["Property"];
            }
        }
    }
}
