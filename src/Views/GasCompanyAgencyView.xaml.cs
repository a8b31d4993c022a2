/*
 * Shows the gas company and gas agency grids with the view model as their data context. When a row
 * fails validation, the grid moves its current column to the first required cell that is still
 * empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for GasCompanyAgencyView.xaml
    /// </summary>
    public partial class GasCompanyAgencyView : UserControl
    {
        /// <summary>
        /// GasCompanyAgencyView constructor
        /// </summary>        
        public GasCompanyAgencyView(GasCompanyAgencyViewModel objViewModel)
        {
            //Initialize GasCompanyAgencyView's component
            InitializeComponent();

            //set GasCompanyAgencyView ViewModel in DataContext of view
            DataContext = objViewModel;
        }

        private void grdGasCompanyView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
            // A cell counts as empty when it is null or DBNull.Value. If GasCompany is filled, the
            // current column stays where it is.
            if (grdGasCompany.GetFocusedRowCellValue("GasCompany") == null || grdGasCompany.GetFocusedRowCellValue("GasCompany") == DBNull.Value)
                grdGasCompany.CurrentColumn = grdGasCompany.Columns["GasCompany"];
        }

        private void grdGasAgencyView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
            // GasAgencyCode is checked first, so when both cells are empty the user is sent to the
            // code column. The user reaches GasAgency only after the code is filled.
            if (grdGasAgency.GetFocusedRowCellValue("GasAgencyCode") == null || grdGasAgency.GetFocusedRowCellValue("GasAgencyCode") == DBNull.Value)
                grdGasAgency.CurrentColumn = grdGasAgency.Columns["GasAgencyCode"];
            else if (grdGasAgency.GetFocusedRowCellValue("GasAgency") == null || grdGasAgency.GetFocusedRowCellValue("GasAgency") == DBNull.Value)
                grdGasAgency.CurrentColumn = grdGasAgency.Columns["GasAgency"];
        }
    }
}
