/*
 * Code-behind for the designation view: it sets the given view model as DataContext and registers
 * for string messages on the "DesignationViewFocus" token, so the view model can request focus
 * changes by name. Invalid grid rows are handled with no grid action.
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
    /// Interaction logic for DesignationView.xaml
    /// </summary>
    public partial class DesignationView : UserControl
    {
        #region Constructor

        public DesignationView(DesignationViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;

            // The token isolates this view's focus requests from those of other views using the
            // default messenger.
            Messenger.Default.Register<string>(this, "DesignationViewFocus", doFocus);
        }
        public void doFocus(string msg)
        {
            try
            {
                // Only "DesignationCodeFocus" is recognised, moving focus to grdDesignationCode;
                // unknown messages are ignored.
                switch (msg)
                {
                    case "DesignationCodeFocus":
                        grdDesignationCode.Focus();
                        break;

                }


            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        private void grdView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction stops the grid from running its own invalid-row error handling.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
