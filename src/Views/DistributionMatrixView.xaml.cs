/*
 * Code-behind for the distribution matrix view: the constructor sets the view model as DataContext
 * and subscribes to string messages on the "DistributionMatrixViewModel" token, which doFocus maps
 * to the FPS number box, year lookup or month lookup. A preview key handler makes Return move
 * focus to the next control like Tab. An empty mouse-enter handler exists only because the XAML
 * names it.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ViewModels;

using System.Data.Services.Client;
using Microsoft.Win32;


namespace MasterModule.Views
{
    /// <summary>Interaction logic for DistributionMatrixView.xaml</summary>
    public partial class DistributionMatrixView : UserControl
    {
        #region Constructor

        /// <summary>Constructor</summary>
        public DistributionMatrixView(DistributionMatrixViewModel objViewModel)
        {
            InitializeComponent();
            DataContext = objViewModel;

            // The token is the view model's class name, so senders must use that exact string.
            Messenger.Default.Register<string>(this, "DistributionMatrixViewModel", doFocus);
        }

        /// <summary>Sets focus when current tab changed</summary>
        public void doFocus(string msg)
        {
            try
            {
                // Each case names one control; any message other than "txtFPSNo", "Year" or
                // "Month" changes nothing.
                switch (msg)
                {
                    case "txtFPSNo": txtFPSNo.Focus(); break;
                    case "Year": lkpYear.Focus(); break;
                    case "Month": lkpMonth.Focus(); break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion


        #region BarButton Category
         private void grd_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction stops the grid from running its own invalid-row error handling.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
        
        #endregion
        #region PowerTeam Events

        #region Key Down
 

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var uiele = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                // PreviewKeyDown tunnels before the focused control sees the key, and marking it
                // handled keeps Return from reaching that control.
                e.Handled = true;
                // Focus moves from the element that raised the key, not from the grid itself.
                uiele.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion

        #endregion

        #region PowerTeam & PowerSummery Event

        /// <summary>
        /// The MouseEnter of the category lookup's popup grid in the XAML names this handler, so it
        /// must exist for the XAML to compile.
        /// </summary>
        private void PART_GridControl_MouseEnterWorkFlow(object sender, MouseEventArgs e)
        {
        }
        #endregion

    }
}
