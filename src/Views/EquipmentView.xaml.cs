/*
 * Shows the equipment screen, giving the view and its EquipmentChild control the same view model
 * and handing that control MainGrid through SetParent.
 */
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for EquipmentView.xaml
    /// </summary>
    public partial class EquipmentView
    {
        /// <summary>
        /// Constructor
        /// </summary>  
        public EquipmentView(EquipmentViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            EquipmentChild.DataContext = viewModel;
            EquipmentChild.SetParent(MainGrid);

        }

        private void grd_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Every invalid row is set to Ignore, so the grid shows no validation error for it.
            e.ExceptionMode = ExceptionMode.Ignore;
        }
    }
}
