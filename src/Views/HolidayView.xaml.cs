using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for HolidayView.xaml
    /// </summary>
    public partial class HolidayView : UserControl
    {
        #region Class Constructor
        /// <summary>
        /// The view model comes through the constructor and becomes the DataContext, so all
        /// bindings in the XAML resolve against it.
        /// </summary>
        public HolidayView(HolidayViewModel objViewModel)
        {
            this.InitializeComponent();
            this.DataContext = objViewModel;
        }
        #endregion

        private void grdHolidayView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore hides the grid's own prompt for a row that fails validation; the view model
            // has already said why.
            e.ExceptionMode = ExceptionMode.Ignore;
        }
    }
}
