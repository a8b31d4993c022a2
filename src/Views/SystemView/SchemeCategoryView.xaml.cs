/*
 * Code-behind for a control that only loads its layout and binds to the injected view model.
 */
using System.Windows.Controls;
using MasterModule.ViewModels.SystemViewModels;

namespace MasterModule.Views.SystemView
{
    public partial class SchemeCategoryView : UserControl
    {
        public SchemeCategoryView(SchemeCategoryViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }
    }
}
