/*
 * Code-behind that only builds the XAML and sets the supplied view model as the view's DataContext
 * for binding.
 */
using System.Windows.Controls;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for DistributorCompanyToFPSLinkView.xaml
    /// </summary>
    public partial class DistributorCompanyToFPSLinkView : UserControl
    {
        public DistributorCompanyToFPSLinkView(DistributorCompanyToFPSLinkViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
