/*
 * Hosts the workflow grid screen: it binds the injected view model and tells the grid to take no
 * action on invalid-row errors raised while a row is committed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels.SystemViewModels;
namespace MasterModule.Views.SystemView
{
    public partial class WorkFlowView : UserControl
    {
        public WorkFlowView(WorkFlowViewModel ViewModel)
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads resolve against the view model at once.
            DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Suppress unhandled exceptions during GridControl.CommitRow.
        /// </summary>
        private void grdWorkFlowView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;            
        }
    }
}
