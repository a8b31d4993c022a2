/*
 * Code-behind for the office contractor form: it only builds the XAML and binds the given view
 * model as the data context.
 */
using System.Windows.Controls;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for OfficeContractorView.xaml
    /// </summary>
    public partial class OfficeContractorView : UserControl
    {
        #region Class Constructor
        public OfficeContractorView(OfficeContractorViewModel ViewModel)
        {
            this.InitializeComponent();
            this.DataContext = ViewModel;
        }
        #endregion
    }
}
