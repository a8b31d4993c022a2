/*
 * Hosts the village/town grid and its lookup editors, bound to the view model given to the
 * constructor. String messages under the "VillageTownViewModel" token open the district or island
 * lookup. Enter is replayed as Tab to advance focus, lookups open their popup on first focus when
 * empty, and invalid grid rows are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using MasterModule.ViewModels;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for VillageTownView.xaml
    /// </summary>
    public partial class VillageTownView : UserControl
    {
        public VillageTownView(VillageTownViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
            // Only messages sent with this token reach doFocus.
            Messenger.Default.Register<string>(this, "VillageTownViewModel", doFocus);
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
            if (e.Key == Key.Enter)
            {
                // Consuming Enter and queueing a Tab key-down moves focus to the next control once
                // this event has finished.
                e.Handled = true;
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    //Creates and raises an event similar to Tab key pressed. You can use another key according to yours needs.
                    var eventArg = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab)
                    {
                        RoutedEvent = Keyboard.KeyDownEvent
                    };
                    //Raises event in UI dispatcher.
                    InputManager.Current.ProcessInput(eventArg);
                });
            }
        }
        //add event in Lookuplistbox or lookupedit(textbox +will show listbox)

        private string strFocus;
        private void lookup_GotFocus(object sender, RoutedEventArgs e)
        {
            LookUpEdit edit = sender as LookUpEdit;
            // strFocus holds the name of the last lookup handled here, so refocusing the same
            // lookup skips the popup check.
            if (strFocus != edit.Name)
            {
                // An empty text or an EditValue of -1 counts as no selection and opens the popup.
                if (edit.Text.Length == 0 || Convert.ToInt32(edit.EditValue) == -1)
                {
                    edit.ShowPopup();
                }
                strFocus = edit.Name;
            }
        }

        private void lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                LookUpEdit edit = (LookUpEdit)sender;
                // Removing the handler limits best-fit and grid focus to the first popup opening
                // of each editor.
                edit.PopupOpened -= lookup_PopupOpened;

                GridControl gridEdit = edit.GetGridControl();
                ((TableView)(gridEdit.View)).BestFitColumns();
                ((TableView)gridEdit.View).Focus();
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        private void grdVillageTownView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore replaces the grid's default error display for the failing row.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

    }
}
