using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for NewDistrictView.xaml
    /// </summary>
    public partial class NewDistrictView : UserControl
    {
        public NewDistrictView(NewDistrictViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        private void grdDistrictView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction leaves the message for an invalid row to the view model's row validation.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
