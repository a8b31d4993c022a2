/*
 * Hosts the commodity grid with the supplied view model as DataContext. It sends focus to an empty
 * Commodity cell when a row fails validation, and turns the Enter key into Tab so that Enter moves
 * focus forward.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;
#endregion

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for CommodityView.xaml
    /// </summary>
    public partial class CommodityView : UserControl
    {
        public CommodityView(CommodityViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        private void grdCommodityView_InvalidRowException(object sender, DevExpress.Xpf.Grid.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;

            // Only Commodity is checked; other empty cells leave the current column unchanged.
            if (grdCommodity.GetFocusedRowCellValue("Commodity") == null || grdCommodity.GetFocusedRowCellValue("Commodity") == DBNull.Value)
            {
                grdCommodity.CurrentColumn = grdCommodity.Columns["Commodity"];
                return;
            }
        }
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking Enter as handled stops later handlers on its route from acting on it.
                e.Handled = true;
                // Posted through the dispatcher so the synthetic Tab runs after the Enter event
                // finishes, as a separate KeyDown on the active source.
                Dispatcher.BeginInvoke((Action) (() =>
                {
                    var args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0,
                        Key.Tab) {RoutedEvent = Keyboard.KeyDownEvent};
                    InputManager.Current.ProcessInput(args);
                }));
            }
        }
    }
}
