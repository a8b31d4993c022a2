/*
 * Code-behind for the area screen. It listens on the Messenger token "AreaViewModel" for a control
 * name, then focuses that lookup and opens its popup. Enter is turned into Tab to step between
 * fields. A lookup's popup opens on first focus when it is empty, and its columns are sized on
 * first opening. The grid is told to take no action on invalid rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Bars;
using MasterModule.ViewModels;
namespace MasterModule.Views
{
    public partial class AreaMasterView : UserControl
    {
        /// <summary>
        /// Name of the lookup that last got focus, so the popup auto-opens only when focus moves to
        /// a different lookup, not when it returns to the same one.
        /// </summary>
        string strFocus;
        public AreaMasterView(AreaMasterViewModel objViewModel)
        {
            InitializeComponent();
            DataContext = objViewModel;            
            // The token must match the one the view model sends with. Only "lkpDistrict" and
            // "lkpIsland" are acted on; any other message is ignored.
            Messenger.Default.Register<string>(this, "AreaViewModel", doFocus);
        }

        public void doFocus(string msg)
        {
          switch (msg)
            {
              case "lkpDistrict":
                  lkpDistrict.Focus();
                  lkpDistrict.ShowPopup();
                  break;
              case "lkpIsland":
                  lkpIsland.Focus();
                  lkpIsland.ShowPopup();
                  break;
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marked handled so the focused control never sees the Enter key itself.
                e.Handled = true;

                // BeginInvoke queues the synthetic Tab until the current key event has finished.
                // ProcessInput then routes it as a real key press, which moves focus to the next
                // control.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var tabKeyEvent = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
                    tabKeyEvent.RoutedEvent = Keyboard.KeyDownEvent;
                    InputManager.Current.ProcessInput(tabKeyEvent);
                }));
            }
        }

        #region LookUp GotFocus
        private void lookup_GotFocus(object sender, RoutedEventArgs e)
        {
            LookUpEdit le = sender as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
            if (strFocus != le.Name)
            {
                // An EditValue of -1 counts as no selection; a null EditValue converts to 0, so an
                // empty lookup is caught by the Text length check.
                if (le.Text.Length == 0 || Convert.ToInt32(le.EditValue) == -1)
                {
                    le.ShowPopup();
                }
                strFocus = le.Name;
            }
        }
        #endregion

        #region LookUp PopupOpened (BestFit and FocusRow)
        private void lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                LookUpEdit le = (LookUpEdit)sender;
                // The handler unsubscribes itself, so best-fit and focus happen only the first
                // time each lookup's popup opens.
                le.PopupOpened -= new RoutedEventHandler(lookup_PopupOpened);
                GridControl gridLookupGrid = le.GetGridControl() as GridControl;
                ((TableView)gridLookupGrid.View).BestFitColumns();
                ((TableView)gridLookupGrid.View).Focus();
            }
            catch (Exception ex)
            {
                // Any failure while sizing or focusing the popup grid is swallowed.
                ex.Message.ToString();
            }
        }
        #endregion

        private void grdAreaView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction makes the grid show no error for a row that fails validation.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        
    }
}
