/*
 * Binds the report view model; the export button passes the grid view to
 * libraryClass.exportToXlsGrid.
 */
using System.Windows;
using System.Windows.Controls;

using Common;
using MasterModule.ViewModels;


namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for MISReportView.xaml
    /// </summary>
    public partial class MISReportView : UserControl
    {
        public MISReportView(MISReportViewModel VM)
        {
            InitializeComponent();
            DataContext = VM;
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when the grid has no data bound.
            if (grdQueryView != null && grdQuery.ItemsSource != null)
            {
                libraryClass LibraryClass = new libraryClass();
                string ExportStatus = LibraryClass.exportToXlsGrid(this.grdQueryView);
                // Any result other than "Done" is treated as an error text and shown to the user.
                if (ExportStatus != "Done")
                {
                    commonStatic.MessageBoxError(ExportStatus);
                }
            }
        }
    }
}
