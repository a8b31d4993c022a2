/*
 * Hosts the bank and bank branch grids, with the supplied view model as DataContext. Each grid's
 * invalid-row event suppresses the error display and moves the current column to the first
 * required cell left empty in the focused row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;

namespace MasterModule.Views
{
    public partial class BankBranchView : UserControl
    {
        public BankBranchView(BankBranchViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }
        /// <summary>
        /// When the Bank cell of the focused row is null or DBNull, the current column moves to
        /// Bank so the user lands on the missing value.
        /// </summary>
        private void grdBankView_InvalidRowException_1(object sender, DevExpress.Xpf.Grid.InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's own error display, so the row stays invalid without a
            // message box.
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;
            if (grdBank.GetFocusedRowCellValue("Bank") == null || grdBank.GetFocusedRowCellValue("Bank") == DBNull.Value)
            {
                grdBank.CurrentColumn = grdBank.Columns["Bank"];
                return;
            }
        }
        private void grdBankBranchView_InvalidRowException_1(object sender, DevExpress.Xpf.Grid.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.Xpf.Grid.ExceptionMode.NoAction;
            // BankBranchCode is checked before BankBranch, so a row missing both gets focus on the
            // code column. BankBranch is also caught when it equals an empty string.
            if (grdBankBranch.GetFocusedRowCellValue("BankBranchCode") == null || grdBankBranch.GetFocusedRowCellValue("BankBranchCode") == DBNull.Value)
            {
                grdBankBranch.CurrentColumn = grdBankBranch.Columns["BankBranchCode"];
                return;
            }
            else if (grdBankBranch.GetFocusedRowCellValue("BankBranch") == null || grdBankBranch.GetFocusedRowCellValue("BankBranch") == DBNull.Value || grdBankBranch.GetFocusedRowCellValue("BankBranch") == "")
            {
                grdBankBranch.CurrentColumn = grdBankBranch.Columns["BankBranch"];
                return;
            }
        }
    }
}
