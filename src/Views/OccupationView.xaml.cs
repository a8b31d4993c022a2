/*
 * Binds the occupation view to the view model given to its constructor and sets invalid-row
 * exceptions from its grid to be ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for OccupationView.xaml
    /// </summary>
    public partial class OccupationView : UserControl
    {
        public OccupationView(OccupationViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        private void grdMasterCollectionView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore replaces the grid's default error display for the failing row.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

    }
}
