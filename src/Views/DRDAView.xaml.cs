/*
 * Code-behind for the DRDA grid view. The constructor sets the DRDAViewModel as DataContext and
 * keeps a reference so the handlers can read its listTehsil and listVillageTown. When the mouse
 * enters a tehsil or village/town lookup, the handler reads the DistrictId or TehsilId of the
 * grid's focused dbmlDRDA row. It then narrows that lookup's GridControl items to the matching
 * entries, so the choices follow the row being edited.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows;
using DevExpress.Xpf.Grid;
using Common.SmartePDSService;
using Common;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for DRDAView.xaml
    /// </summary>
    public partial class DRDAView
    {
        /// <summary>
        /// Set on each mouse-enter. The filter lambda reads this field when the deferred Where
        /// query is enumerated, not when the query is built.
        /// </summary>
        private int intDistrictId = 0;
        private int intTehsilId = 0;
        private MasterModule.ViewModels.DRDAViewModel objViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ViewModel"></param>
        public DRDAView(MasterModule.ViewModels.DRDAViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
            this.objViewModel = ViewModel;
             
        }

       
        //on Invalid Row exception appears on row Deletion ok is clicked
        void grd_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction leaves the invalid row as it is and suppresses the grid's own error
            // handling.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void LookUpEditSettings_MouseEnter_Tehsil(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.grdDRDAView.FocusedRow != null)
                {
                    // For example, a focused row with DistrictId 3 leaves only tehsils whose
                    // DistrictId is 3.
                    intDistrictId = ((dbmlDRDA)this.grdDRDAView.FocusedRow).DistrictId;
                    GridControl sourceCon = (GridControl)e.Source;// found the Source Control Without using the key word sendar
                    sourceCon.ItemsSource = objViewModel.listTehsil.Where(Item => Item.DistrictId == intDistrictId);
                }
            }
            catch (Exception ex)
            { }
        }

        private void LookUpEditSettings_MouseEnter_VillageTown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.grdDRDAView.FocusedRow != null)
                {
                    intTehsilId = ((dbmlDRDA)this.grdDRDAView.FocusedRow).TehsilId;
                    GridControl sourceCon = (GridControl)e.Source;// found the Source Control Without using the key word sendar
                    // This narrows village/town entries to those of the focused row's tehsil,
                    // which is the same pattern as the tehsil lookup.
                    sourceCon.ItemsSource = objViewModel.listVillageTown.Where(Item => Item.TehsilId == intTehsilId);
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
