/*
 * Code-behind for a query screen: it binds the given view model and listens on the
 * "SQLQueryViewFocus" token so the view model can move focus. It also exports the result grid to
 * an xls spreadsheet on request. Errors while moving focus are reported through the shared
 * exception message box, with the assembly, class and method names.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for SqlQueryView.xaml
    /// </summary>
    public partial class SqlQueryView : UserControl
    {
        #region Constructor
        public SqlQueryView(SqlQueryViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
            // The view model sends its focus requests with this token.
            Messenger.Default.Register<string>(this, "SQLQueryViewFocus", doFocus);
        }
        #endregion

        #region Method
        public void doFocus(String msg)
        {
            try
            {
                // Any message other than "Add" is ignored.
                switch (msg)
                {
                    // "Add" opens a new query: its option name is typed first.
                    case "Add":
                        txtQueryOption.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // The click does nothing until the grid view exists and the result grid has an items
            // source.
            if (grdSqlQueryResultView != null && grdSqlQueryResult.ItemsSource != null)
            {
                string ExportStatus = new libraryClass().exportToXlsGrid(this.grdSqlQueryResultView);
                // The library returns "Done" on success, and any other string is shown as the
                // error.
                if (ExportStatus != "Done")
                {
                    commonStatic.MessageBoxError(ExportStatus);
                }
            }
        }
        #endregion
    }
}
