/*
 * Hosts the commodity rate grid, with the supplied view model as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for CommodityRateMasterView.xaml
    /// </summary>
    public partial class CommodityRateMasterView : UserControl
    {
        public CommodityRateMasterView(CommodityRateMasterViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        /// <summary>
        /// Sets ExceptionMode.Ignore instead of the NoAction used by the other grids, and moves no
        /// column, so an invalid rate row gets no focus guidance here.
        /// </summary>
        private void grdRateView_InvalidRowException(object sender, DevExpress.Xpf.Grid.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.Ignore;
        }
    }
}
