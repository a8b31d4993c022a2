/*
 * Builds the role screen from its XAML and binds it to the role view model passed in, which serves
 * its bound data.
 */
using System.Windows.Controls;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for RoleView.xaml
    /// </summary>
    public partial class RoleView : UserControl 
    {
        public RoleView(RoleViewModel objViewModel)
        {
           

            InitializeComponent();

            this.DataContext = objViewModel;
          
        }
     
      
    }
}
