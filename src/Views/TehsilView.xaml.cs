/*
 * Code-behind for a tehsil screen that binds to its view model, opens the district lookup when
 * told to by message, and auto-opens lookup popups on focus. The first popup of each lookup
 * resizes its grid columns, and the grid's own invalid-row handling is turned off.
 */
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ViewModels;
using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for TehsilView.xaml
    /// </summary>
    public partial class TehsilView : UserControl
    {
        /// <summary>
        /// Name of the last lookup that received focus, so refocusing the same lookup does not
        /// reopen its popup.
        /// </summary>
        private string strFocus;
        public TehsilView(TehsilViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;

            // Listens on the "ContactFlagViewModel" token, so senders must use that string to
            // reach this view.
            Messenger.Default.Register<string>(this, "ContactFlagViewModel", doFocus);

        }
        public void doFocus(String msg)
        {
            switch (msg)
            {
                case "lkpDistrict":
                    lkpDistrict.Focus();
                    lkpDistrict.ShowPopup();
                    break;
            }
        }

        private void lookup_GotFocus(object sender, RoutedEventArgs e)
        {
            LookUpEdit look = sender as LookUpEdit;
            if (strFocus != look.Name)
            {
                // The popup opens only when the lookup is empty or its value is -1.
                if (look.Text.Length == 0 || Convert.ToInt32(look.EditValue) == -1)
                {
                    look.ShowPopup();
                }
                strFocus = look.Name;
            }
        }

        private void lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                LookUpEdit lkuRelationShipPerson = (LookUpEdit)sender;
                // Unsubscribing here means the column fitting and grid focus happen only on the
                // first opening.
                lkuRelationShipPerson.PopupOpened -= new RoutedEventHandler(lookup_PopupOpened);
                GridControl grid = lkuRelationShipPerson.GetGridControl();
                ((TableView)grid.View).BestFitColumns();
                grid.View.Focus();
            }
            catch (Exception ex)
            {
                string str;
                str = ex.Message.ToString();
            }

        }

        private void grdTehsilView_InvalidRowException(object sender, DevExpress.Xpf.Grid.InvalidRowExceptionEventArgs e)
        {
            // Turns off the grid's built-in response to an invalid row.
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;
        }
    }
}
