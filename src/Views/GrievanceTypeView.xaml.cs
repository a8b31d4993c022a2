using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for GrievanceTypeView.xaml
    /// </summary>
    public partial class GrievanceTypeView : UserControl
    {
        #region Class Constructor
        public GrievanceTypeView(GrievanceTypeViewModel ViewModel)
        {
            this.InitializeComponent();
            this.DataContext = ViewModel;
        }
        #endregion

        private void grdGrievanceView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // The view model's row validation shows its own message, so the grid shows none.
            e.ExceptionMode = ExceptionMode.Ignore;
        }
    }
}
