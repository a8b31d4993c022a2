/*
 * Hosts the commodity institution group screen, taking its view model through the constructor and
 * setting it as DataContext so the XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for CommodityInstitutionGroupView.xaml
    /// </summary>
    public partial class CommodityInstitutionGroupView : UserControl
    {
        public CommodityInstitutionGroupView(CommodityInstitutionGroupViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }
    }
}
