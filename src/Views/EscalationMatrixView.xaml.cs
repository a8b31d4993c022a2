/*
 * Shows the escalation matrix screen and, each time the mouse enters the work-flow lookup grid,
 * fills that grid with the work flows tied to the view model's current BPId.
 */
using System;
using System.Linq;
using MasterModule.ViewModels;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for EscalationMatrixView.xaml
    /// </summary>
    public partial class EscalationMatrixView
    {
        private EscalationMatrixViewModel objViewModel;
        /// <summary>
        /// Constructor
        /// </summary>  
        public EscalationMatrixView(EscalationMatrixViewModel ViewModel)
        {
            this.InitializeComponent();
            this.DataContext = ViewModel;
            // Kept so the mouse handler can read the work-flow list and the selected id after
            // construction.
            objViewModel = ViewModel;
        }

        private void grd_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        private void PART_GridControl_MouseEnterWorkFlow(object sender, MouseEventArgs e)
        {
            // Filtering by intBPIdId on every mouse enter keeps the lookup in step with the
            // current selection.
            ObservableCollection<dbmlWorkFlow> SelectedWorkFlow = new ObservableCollection<dbmlWorkFlow>(objViewModel.listWorkFlow.Where(k => k.BPId == objViewModel.intBPIdId));
            ObservableCollection<dbmlWorkFlow> Ign = new ObservableCollection<dbmlWorkFlow>();
            var RiskIDs = SelectedWorkFlow.Select(ee => ee.WorkFlowId);
            // Rows are picked again from the full list by WorkFlowId, so rows under other BPIds
            // that share an id are included. For example, with rows (BPId 1, id 7), (BPId 2, id 7)
            // and (BPId 2, id 9) and intBPIdId 1, both id 7 rows appear.
            Ign = new ObservableCollection<dbmlWorkFlow>(objViewModel.listWorkFlow.Where(r => RiskIDs.Contains(r.WorkFlowId)));
            // Only PART_GridControl in the work-flow lookup popup is wired to this handler, so the
            // source is always a GridControl.
            GridControl grd = (GridControl)e.Source;
            grd.ItemsSource = Ign;
        }

    }
}
