/*
 * Code-behind for the commodity rebate screen. It binds the view model and attaches
 * cwActiveFPSForRebateView to MainGrid. It focuses txtShopNo when the "CommodityRebateViewModel"
 * token sends that name. It also turns Enter into Tab and tells the grid to take no action on
 * invalid rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    public partial class CommodityRebateView : UserControl
    {
        string strFocus;

        public CommodityRebateView(CommodityRebateViewModel objViewModel)
        {
            InitializeComponent();
            DataContext = objViewModel;
            // Called after InitializeComponent, because MainGrid and cwActiveFPSForRebateView
            // exist only once the XAML is loaded.
            cwActiveFPSForRebateView.SetParent(MainGrid);
            Messenger.Default.Register<string>(this, "CommodityRebateViewModel", doFocus);

        }

        public void doFocus(string msg)
        {
            switch (msg)
            {
                case "txtShopNo":
                    txtShopNo.Focus();
                    break;
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Queued so the synthetic Tab is processed after this Enter event has finished,
                // which moves focus to the next field.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var tabKeyEvent = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
                    tabKeyEvent.RoutedEvent = Keyboard.KeyDownEvent;
                    InputManager.Current.ProcessInput(tabKeyEvent);
                }));
            }
        }

        private void grdCommodityRebateView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // The grid shows no error for a row that fails validation.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

       
    }
}
