/*
 * Code-behind for the FAQ screen: binds the view model, hands MainGrid to the FAQ detail element,
 * and ignores invalid-row exceptions from the grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using Common;
using DevExpress.Xpf.Editors;
using DevExpress.Data;
using DevExpress.Xpf.Mvvm;
using DevExpress.Xpf.Grid;
namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for FAQView.xaml
    /// </summary>
    public partial class FAQView : UserControl
    {
        #region Class Memebers

        #endregion
        #region Class Constructor
        public FAQView(FAQViewModel ViewModel)
        {
            this.InitializeComponent();
            this.DataContext = ViewModel;
            // Runs after InitializeComponent because cwFAQDetailView and MainGrid are only
            // assigned there.
            this.cwFAQDetailView.SetParent(MainGrid);
        }

        #endregion

        private void grdBankBranchView_InvalidRowException_1(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

    }
}
