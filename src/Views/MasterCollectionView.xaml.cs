using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for MasterCollectionView.xaml. One view serves the master collection, school medium and
    /// occupation business processes; the view model loads the rows of the one it is navigated to.
    /// </summary>
    public partial class MasterCollectionView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objViewModel">Bind View Model</param>
        public MasterCollectionView(MasterCollectionViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        /// <summary>
        /// Invalid rows are left for the user to correct; the view model has shown the message.
        /// </summary>
        private void grdMasterCollectionView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }
    }
}
