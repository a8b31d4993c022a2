using Microsoft.Practices.Prism.Commands;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for EquipmentBPLinkView.xaml
    /// </summary>
    public partial class EquipmentBPLinkView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public EquipmentBPLinkView(EquipmentBPLinkViewModel viewModel)
        {
            InitializeComponent();
            // The view model comes in through the constructor and becomes the DataContext for this
            // view's bindings.
            this.DataContext = viewModel;
        }
    }
}
