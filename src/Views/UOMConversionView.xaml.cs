/*
 * Code-behind for a unit-of-measure conversion screen that makes Enter act as Tab and steers focus
 * in its two grids when a row fails validation. Each grid's handler turns off the built-in error
 * response and moves the current column to an empty required cell.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using MasterModule.ViewModels;
using MasterModule.ChildWindow;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    public partial class UOMConversionView : UserControl
    {
        public UOMConversionView(UOMConversionViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter is consumed, and a Tab key press is queued on the dispatcher so focus
                // moves on after the current input finishes.
                e.Handled = true;
                Dispatcher.BeginInvoke(new Action(delegate
                {
                    var wc = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                    InputManager.Current.ProcessInput(wc);
                }));
            }
        }

        private void grdUOMView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
            // A null or database-null UOM cell sends the cursor back to the UOM column.
            if (grdUOM.GetFocusedRowCellValue("UOM") == null || grdUOM.GetFocusedRowCellValue("UOM") == DBNull.Value)
            {
                grdUOM.CurrentColumn = grdUOM.Columns["UOM"];
            }
        }

        private void grdUOMConversionView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;
            // The factor column is checked first, so it gets the cursor when only it is empty.
            if (grdUOMConversion.GetFocusedRowCellValue("ConversionFactor") == null || grdUOMConversion.GetFocusedRowCellValue("ConversionFactor") == DBNull.Value)
            {
                grdUOMConversion.CurrentColumn = grdUOMConversion.Columns["ConversionFactor"];
            }
            // Because this check runs second, it wins when both cells are empty, leaving the
            // cursor on ConversionTypePropId.
            if (grdUOMConversion.GetFocusedRowCellValue("ConversionTypePropId") == null || grdUOMConversion.GetFocusedRowCellValue("ConversionTypePropId") == DBNull.Value)
            {
                grdUOMConversion.CurrentColumn = grdUOMConversion.Columns["ConversionTypePropId"];
            }
        }
    }
}
