/*
 * Code-behind for a database backup control that binds to its view model and listens for string
 * messages on a named channel. When the "Load" message arrives, it moves keyboard focus to the
 * path box.
 */
using System;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ViewModels.SystemViewModels;
using System.Reflection;

namespace MasterModule.Views.SystemView
{
    public partial class DBBackupView : UserControl
    {
        #region Constructor
        public DBBackupView(DBBackupViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
            // Only messages sent with this exact token reach doFocus, so senders must use the same
            // string.
            Messenger.Default.Register<string>(this, "DBBackupViewFocus", doFocus);
        }
        #endregion

        #region Method
        public void doFocus(String msg)
        {
            try
            {
                // Any message other than "Load" is ignored.
                switch (msg)
                {
                    case "Load":
                        txtPath.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the assembly, class and method names for context.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
