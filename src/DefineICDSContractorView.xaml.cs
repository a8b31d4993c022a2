/*
 * Hosts the ICDS contractor screen: the constructor builds the XAML controls and binds them to the
 * given view model, and both grid handlers tell their grid to ignore invalid-row exceptions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;
using Common;
using DevExpress.Xpf.Editors;
using DevExpress.Data;
using DevExpress.Xpf.Mvvm;


namespace MasterModule
{
    /// <summary>
    /// Interaction logic for DefineICDSContractorView.xaml
    /// </summary>
    public partial class DefineICDSContractorView : UserControl
    {
        #region Class Memebers
        #endregion

        #region Class Constructor
        public DefineICDSContractorView(DefineICDSContractorViewModel ViewModel)
        {
            // Must run before DataContext is set, so the XAML bindings exist when the view model
            // arrives.
            this.InitializeComponent();
            this.DataContext = ViewModel;
        }

        #endregion

        private void grdMasterCollectionView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void grdICDSContractorView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

    }
}
