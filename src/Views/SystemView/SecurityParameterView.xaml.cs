/*
 * Builds the security parameter screen from its XAML and binds it to the view model passed in,
 * which serves its bound data.
 */
using System.Windows.Controls;
using MasterModule.ViewModels.SystemViewModels;
using Common;

namespace MasterModule.Views.SystemView
{
    /// <summary>
    /// Interaction logic for SecurityParameterView.xaml
    /// </summary>
    public partial class SecurityParameterView : UserControl 
    {
        
      
        public SecurityParameterView(SecurityParameterViewModel viewModel)
        {
            InitializeComponent();

            this.DataContext = viewModel;

        }
    }
}
