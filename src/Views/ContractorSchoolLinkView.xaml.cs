/*
 * Hosts a view bound to a caller-supplied DefineDDOOfficesViewModel and keeps the grid from
 * reacting to invalid rows on its own.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using MasterModule.ViewModels;
using DevExpress.Xpf.Mvvm;
using Common;
using Common.CustomControls;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    public partial class ContractorSchoolLinkView : UserControl
    {
        public ContractorSchoolLinkView(DefineDDOOfficesViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;           
            
        }
       
        private void grdDDOContratcorLinkView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // With NoAction, the grid shows no message of its own for the invalid row.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
