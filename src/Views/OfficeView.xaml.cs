/*
 * Hosts the office grid and its lookup editors, bound to the view model given to the constructor,
 * which is also kept for filtering. The view model steers focus by sending string messages under
 * the "OfficeViewModel" token, which open the district or island lookup. Enter is turned into Tab
 * so data entry walks through the controls. Lookups open their popups on first focus when empty.
 * The tehsil and village dropdowns inside the grid are narrowed to the focused office row's
 * district or tehsil whenever the pointer enters them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using MasterModule.ViewModels;
using Common.SmartePDSService;
using System.Reflection;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for OfficeView.xaml
    /// </summary>
    
    public partial class OfficeView : UserControl
    {
        /// <summary>
        /// Kept so the village lookup can read listVillageTown when it filters.
        /// </summary>
        OfficeViewModel objViewModel;

        public OfficeView(OfficeViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
            objViewModel = ViewModel;
            // Only string messages sent with the "OfficeViewModel" token reach doFocus.
            Messenger.Default.Register<string>(this, "OfficeViewModel", doFocus);
        }

        public void doFocus(string msg)
        {
            // Any name other than these two is ignored.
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
            // Enter is consumed here and a Tab key-down is processed afterwards, so focus moves to
            // the next control instead of Enter reaching the focused element.
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                // BeginInvoke defers the synthetic Tab until the current key event has finished
                // routing.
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
        /// <summary>
        /// strFocus remembers the last lookup handled here, so returning focus to the same lookup
        /// does not reopen its popup, while moving to a different lookup does.
        /// </summary>
        private void lookup_GotFocus(object sender, RoutedEventArgs e)
        {
            LookUpEdit edit = sender as LookUpEdit;
            if (strFocus != edit.Name)
            {
                // The popup opens when the editor shows no text or its value converts to -1; for
                // example, an EditValue of -1 opens it even if text is present.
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
                // The handler removes itself, so column best-fit and grid focus happen only the
                // first time this editor's popup opens.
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

        private void grdOfficeView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore replaces the default error display for a row that fails validation.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// The village list is cut down to the village/towns of the focused row's tehsil. A focused
        /// row with TehsilId 12 keeps villages with TehsilId 12.
        /// </summary>
        private void LookUpEditSettingsVillage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (grdOfficeView.FocusedRow != null)
                {
                    // The list is rebuilt from objViewModel.listVillageTown on every pointer
                    // entry, so it follows whichever office row is focused at that moment; with no
                    // focused row the previous ItemsSource stays.
                    int intTehsil=Convert.ToInt32(((dbmlOffice)grdOfficeView.FocusedRow).TehsilId);
                    ((LookUpEditSettings)e.Source).ItemsSource = objViewModel.listVillageTown.Where(Item => Item.TehsilId == intTehsil);
                }            
            }
            catch (Exception ex)
            {
                // Failures are reported through the shared handler with the assembly, class and
                // method names plus the exception message.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void PART_GridControlTehsil_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (grdOfficeView.FocusedRow != null)
                {
                    // For a focused row with DistrictId 5 the dropdown grid gets the filter
                    // ([DistrictId] = 5), leaving only that district's tehsils.
                    int intDistrict = Convert.ToInt32(((dbmlOffice)grdOfficeView.FocusedRow).DistrictId);
                    ((GridControl)e.Source).FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("([DistrictId] = " + intDistrict + ")");
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void PART_GridControlVillage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (grdOfficeView.FocusedRow != null)
                {
                    // Same pattern keyed on TehsilId: TehsilId 12 yields ([TehsilId] = 12) on the
                    // village dropdown grid.
                    int intTeshil = Convert.ToInt32(((dbmlOffice)grdOfficeView.FocusedRow).TehsilId);
                    ((GridControl)e.Source).FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("([TehsilId] = " + intTeshil + ")");
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}
