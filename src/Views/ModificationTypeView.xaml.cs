using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for ModificationTypeView.xaml
    /// </summary>
    public partial class ModificationTypeView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objViewModel">Bind View Model</param>
        public ModificationTypeView(ModificationTypeViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        /// <summary>
        /// The view model has told the user why the row is invalid; the grid shows no prompt of its own.
        /// </summary>
        private void grdModificationTypeView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
