/*
 * Code-behind for a control that binds to its view model and hands the main grid to the detail
 * view after the layout exists.
 */
using System.Windows.Controls;
using MasterModule.ViewModels.SystemViewModels;

namespace MasterModule.Views.SystemView
{
    public partial class ElementView : UserControl
    {
        public ElementView(MasterModule.ViewModels.SystemViewModels.ElementViewModel ViewModel)
        {
            InitializeComponent();
            DataContext = ViewModel;
            BPElementDetailView.SetParent(MainGrid);
        }
    }
}
