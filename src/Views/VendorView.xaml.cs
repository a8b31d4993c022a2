/*
 * Code-behind for the vendor screen; it only loads the XAML and then binds it to the injected
 * VendorViewModel through DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for VendorView.xaml
    /// </summary>
    public partial class VendorView : UserControl
    {
        public VendorView(VendorViewModel objViewModel)
        {
            
            InitializeComponent();
            DataContext = objViewModel;
        }
    }
}
