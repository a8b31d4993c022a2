/*
 * Code-behind for the department view: the constructor binds the supplied view model as
 * DataContext and listens for string messages under the "DepartmentViewFocus" token, so the view
 * model can move keyboard focus without referencing controls. Grid row validation failures are set
 * to take no action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using Common;
using MasterModule.ViewModels;
using GalaSoft.MvvmLight.Messaging;

using DevExpress.Xpf.Grid;
using Microsoft.Win32;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for DepartmentView.xaml
    /// </summary>
    public partial class DepartmentView : UserControl
    {
        #region Constructor

        public DepartmentView(DepartmentViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;

            // Only messages sent with this exact token reach doFocus, and this view instance is
            // the recipient.
            Messenger.Default.Register<string>(this, "DepartmentViewFocus", doFocus);
        }
        public void doFocus(string msg)
        {
            try
            {
                // "DepartmentCodeFocus" focuses grdDShortName; any other string falls through and
                // does nothing.
                switch (msg)
                {
                    case "DepartmentCodeFocus":
                        grdDShortName.Focus();
                        break;

                }


            }
            catch (Exception ex)
            {
                // Errors go to the shared handler with assembly, class and method names rather
                // than back to the sender.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        private void grdView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
