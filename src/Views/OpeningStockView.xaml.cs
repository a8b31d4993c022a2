/*
 * Code-behind for the opening stock screen: binds the view model, listens for string messages
 * under the "UserViewModel" token, ignores grid invalid-row exceptions and turns Enter into Tab so
 * Enter moves focus to the next field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using Common;
using DevExpress.Xpf.Editors;
using DevExpress.Data;
using DevExpress.Xpf.Mvvm;
using DevExpress.Xpf.Grid;
namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for OpeningStockView.xaml
    /// </summary>
    public partial class OpeningStockView : UserControl
    {
        #region Class Memebers
        CheckTextEdit objCheck = new CheckTextEdit();
        TextEdit objTextEdit = new TextEdit();
        DateEdit objDateEdit = new DateEdit();
        #endregion

        #region Class Constructor
        public OpeningStockView(OpeningStockViewModel objViewModel)
        {
            this.InitializeComponent();
            this.DataContext = objViewModel;
			
            // Registers this view as a recipient; doFocus runs for each string message sent with
            // the "UserViewModel" token.
            Messenger.Default.Register<string>(this, "UserViewModel", doFocus);
            
        }

        #endregion

        #region Other Events
        public void doFocus(string msg)
        {
        }

        #endregion

        private void grdIssueOrderIndentView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Marking Enter handled stops it from travelling further up the element tree.
                e.Handled = true;            
                    // Queued on the dispatcher so the synthetic Tab is processed after the current
                    // Enter event finishes; for example, Enter in one editor moves focus to the
                    // next editor just as Tab would.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        KeyEventArgs keyEventArg = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                        InputManager.Current.ProcessInput(keyEventArg);
                    }));
                
            }
        }


    }
}
