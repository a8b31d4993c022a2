/*
 * Code-behind for the receipt jumping screen: it binds the injected view model and hands MainGrid
 * to the search view. Enter in the grid becomes a move to the next focusable element. When the
 * view model sends "txtSDate" on the MvvmLight messenger, txtStartName is focused.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Grid;
namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for WMReceiptJumpingView.xaml
    /// </summary>
    public partial class WMReceiptJumpingView : UserControl
    {
        public WMReceiptJumpingView(WMReceiptJumpingViewModel viewModel)
        {
            
            InitializeComponent();
            DataContext = viewModel;
            cwWMReceiptJumpingSearchView.SetParent(MainGrid);
            Messenger.Default.Register<string>(this, "WMReceiptJumpingViewModel", doFocus);
        }

        #region KeyBoard Validation
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement uie = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Focus moves in tab order from the element that received the key, and Handled
                // keeps Enter from reaching other handlers.
                uie.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion

        private void doFocus(string msg)
        {
            if (msg == "txtSDate")
            {
                txtStartName.Focus();
            }
        }
        /// <summary>
        /// Suppress unhandled exceptions during GridControl.CommitRow.
        /// </summary>
        private void grdDetailsView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;
        }

    }
}
