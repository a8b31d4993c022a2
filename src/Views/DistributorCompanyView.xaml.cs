/*
 * Code-behind that only builds the XAML and sets the supplied view model as DataContext for
 * binding.
 */
using System.Windows.Controls;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for DistributorCompanyView.xaml
    /// </summary>
    public partial class DistributorCompanyView : UserControl
    {
        public DistributorCompanyView(DistributorCompanyViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
