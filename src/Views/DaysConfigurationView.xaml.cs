/*
 * Code-behind for the days configuration screen: binds the XAML to the injected view model and
 * makes its grid ignore invalid-row exceptions.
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
    /// Interaction logic for DaysConfigurationView.xaml
    /// </summary>
    public partial class DaysConfigurationView : UserControl
    {
        #region Class Memebers

        #endregion
        #region Class Constructor
        public DaysConfigurationView(DaysConfigurationViewModel objViewModel)
        {
            this.InitializeComponent();
            this.DataContext = objViewModel;
        }

        #endregion

        private void grdDaysConfigurationView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore tells the grid not to raise or report this invalid-row exception, instead of
            // showing its default error for the row.
            e.ExceptionMode = ExceptionMode.Ignore;

        }
    }
}
