/*
 * Backs a two-grid screen: a master grid of dbmlUOM rows and a detail grid of dbmlUOMConversion
 * rows whose FromUOMId matches the focused UOM. Each grid has a cache list (objGlobeldbmlUOMList,
 * objGlobelUOMConversionList) and a bound list that Refresh or RefreshUOMConversion refill from
 * that cache when most service replies arrive. View commands put a grid into edit mode and store
 * the row being worked on in shared fields (intUOMId, intUomConversionId, intRowHandle, propGrd).
 * Row validation then asks for confirmation and sends an insert or update through MasterWCFagent,
 * whose completion callback merges the returned row into the cache. The calls are asynchronous, so
 * those shared fields must still describe the edited row when the callback runs; navigation hooks
 * set the view title from the business process passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Unity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using Common.SmartePDSService;
using Common;
using MasterModule.Services;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Common.ServiceAgent.MasterWCFAgent;
namespace MasterModule.ViewModels
{
    #region Class UOMConversionViewModel
    /// <summary>
    /// UOMConversionViewModel will initilization all property , event , methods which will call bussiness services layers
    /// </summary>
    public class UOMConversionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the view for a yes or no before leaving; it is
        /// created in the constructor and exposed through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        #region Private Variables

        /// <summary>
        /// Set by the add and edit commands of both grids to mark the current mode. Inside Refresh
        /// and RefreshUOMConversion, parameters with the same names hide these fields, so those
        /// methods read only the values passed to them.
        /// </summary>
        private  bool blnAdd =false;
        private bool blnEdit = false;
        /// <summary>
        /// Used only in the DXMessageBox error text shown by the UOM grid's validation and focus
        /// handlers.
        /// </summary>
        private string _strModuleViewName = "TrainingHistoryViewModel";

         
        /// <summary>
        /// Bound list for the UOM grid. Refresh refills it from the cache through
        /// GeneralColl.CopyCollection without reassigning the field, so the grid keeps the same
        /// collection unless the setter is used.
        /// </summary>
        private ObservableCollection<dbmlUOM> _objdbmlUOMList = new ObservableCollection<dbmlUOM>();
        /// <summary>
        /// Cache of the UOM rows the service returned. Inserts, edits and deletes are applied here
        /// first, and the bound list is then rebuilt from it.
        /// </summary>
        private ObservableCollection<dbmlUOM> _objGlobeldbmlUOMList = new ObservableCollection<dbmlUOM>();
        /// <summary>
        /// Cache of conversion rows for every UOM loaded so far. A refresh for one UOM replaces
        /// only the rows whose FromUOMId matches that UOM, so rows loaded earlier for other UOMs
        /// are kept.
        /// </summary>
        private ObservableCollection<dbmlUOMConversion> _objGlobelUOMConversionList = new ObservableCollection<dbmlUOMConversion>();
        /// <summary>
        /// Bound list for the conversion grid. It holds only the cached rows whose FromUOMId equals
        /// the selected UOM.
        /// </summary>
        private ObservableCollection<dbmlUOMConversion> _objdbmlUOMConversionList = new ObservableCollection<dbmlUOMConversion>();
        /// <summary>
        /// Filled by PropertiesGetByPropertyTypeIdCompleted when the reply's status is 1, and
        /// exposed for the view to bind.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlPropertiesList = new ObservableCollection<dbmlProperties>();
        /// <summary>
        /// Focused UOM row. Its setter also rebuilds the conversion grid, so any assignment,
        /// including ones made during validation, changes which conversions are shown.
        /// </summary>
        private dbmlUOM _objdbmlUOMRow = null;

        private dbmlUOMConversion _objdbmlUOMConversionRow = null;
        /// <summary>
        /// Backing field for IsVisibleOther, which the right-click handlers set from whether a data
        /// row is focused.
        /// </summary>
        private bool _blnIsVisibleOther;

        private bool _isDelete = false;
        private bool _blnIsVisibleAddRefreshUOM = true;
        
        /// <summary>
        /// Gates editing in both grids. The add and edit commands set it to true. It is cleared
        /// after validation, on Escape in the conversion grid, and when focus moves to a row with a
        /// different id.
        /// </summary>
        private bool _AllowGridEdit = false;
        private string _PropLoadingText = "0 of 1...";
		private string _ViewTitle;

        private int _intCountLookupData = 0;
        private bool _isBusy = false;
        /// <summary>
        /// Grid row handle remembered by the edit commands. RefreshUOMConversion uses it to put
        /// focus back after a save.
        /// </summary>
        private int _intRowHandle = 0;

        private bool _IsAddOperation = false;
        private bool _IsEditOperation = false;

        private int _TreeFocusRowHandle = 0;
        /// <summary>
        /// Shared by both grids. It is reassigned by the UOM add and edit commands, by the
        /// conversion edit command and by both right-click handlers, so it refers to whichever grid
        /// last went through one of them.
        /// </summary>
        private GridControl _Propgrd = new GridControl();

        
        /// <summary>
        /// Backing field for ConfirmNavigation. While it is false, navigation away proceeds without
        /// a prompt.
        /// </summary>
        bool _confirmNavigation;
        #endregion


        #region Global Declaration

        /// <summary>
        /// Service agent used for every call. Each method takes a completion handler, which is
        /// called later with a result carrying objdbmlStatus and the affected rows.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Id of the UOM being edited or deleted, or whose conversions are loaded. Refresh,
        /// RefreshUOMConversion and RefreshCountData read it when a reply arrives, so it must not
        /// be changed between a request and its callback.
        /// </summary>
        int intUOMId = 0;
        /// <summary>
        /// Id of the conversion being edited or deleted. RefreshUOMConversion reads it to find the
        /// cached row to replace or remove.
        /// </summary>
        int intUomConversionId = 0;
        #endregion

        #region Public Properties

        public ObservableCollection<dbmlUOM> objdbmlUOMList
        {
            get { return _objdbmlUOMList; }
            set
            {
                _objdbmlUOMList = value;
                RaisePropertyChanged("objdbmlUOMList");

            }
        }
        public ObservableCollection<dbmlUOM> objGlobeldbmlUOMList
        {
            get { return _objGlobeldbmlUOMList; }
            set
            {
                _objGlobeldbmlUOMList = value;
                RaisePropertyChanged("objGlobeldbmlUOMList");

            }
        }
        public ObservableCollection<dbmlUOMConversion> objGlobelUOMConversionList
        {
            get { return _objGlobelUOMConversionList; }
            set
            {
                _objGlobelUOMConversionList = value;
                RaisePropertyChanged("objGlobelUOMConversionList");

            }
        }
        public ObservableCollection<dbmlUOMConversion> objdbmlUOMConversionList
        {
            get { return _objdbmlUOMConversionList; }
            set
            {
                _objdbmlUOMConversionList = value;
                RaisePropertyChanged("objdbmlUOMConversionList");

            }
        }
        public ObservableCollection<dbmlProperties> objdbmlPropertiesList
        {
            get { return _objdbmlPropertiesList; }
            set
            {
                _objdbmlPropertiesList = value;
                RaisePropertyChanged("objdbmlPropertiesList");

            }
        }
        /// <summary>
        /// Setting the focused UOM calls Refresh_FocusedRowChanged, which filters the conversion
        /// cache for that UOM without a service call; a null row empties the conversion grid.
        /// </summary>
        public dbmlUOM objdbmlUOMRow
        {
            get { return _objdbmlUOMRow; }
            set { _objdbmlUOMRow = value; RaisePropertyChanged("objdbmlUOMRow"); Refresh_FocusedRowChanged("dbmlUOMConversion"); }
        }
       
        public dbmlUOMConversion objdbmlUOMConversionRow
        {
            get { return _objdbmlUOMConversionRow; }
            set { _objdbmlUOMConversionRow = value; RaisePropertyChanged("objdbmlUOMConversionRow"); }
        }
        public bool isDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("isDelete"); }
        }
      /// <summary>
      /// Both right-click handlers set this to true in each branch, so the add and refresh entries
      /// stay visible whether or not a row is focused.
      /// </summary>
      public bool IsVisibleAddRefreshUOM
      {
          get { return _blnIsVisibleAddRefreshUOM; }

          set { _blnIsVisibleAddRefreshUOM = value; RaisePropertyChanged("IsVisibleAddRefreshUOM"); }
      }
      
        /// <summary>
        /// True when the right-clicked grid has a data row focused (handle 0 or more); false on the
        /// new-item row or when no row is focused.
        /// </summary>
        public bool IsVisibleOther
     {
         get { return _blnIsVisibleOther; }

         set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); }
     }
      
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }

            set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); }
        }

        public string PropLoadingText
        {
            get { return _PropLoadingText; }
            set { _PropLoadingText = value; RaisePropertyChanged("PropLoadingText"); }
        }
      
		public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }
        public int intCountLookupData
        {
            get { return _intCountLookupData; }
            set { _intCountLookupData = value; RaisePropertyChanged("intCountLookupData"); }
        }
        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }
        /// <summary>
        /// Unlike most properties here, intRowHandle, IsAddOperation and IsEditOperation raise no
        /// PropertyChanged, so a binding to them is not told of changes.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        public bool IsAddOperation
        {
            get { return _IsAddOperation; }
            set { _IsAddOperation = value; }
        }
        public bool IsEditOperation
        {
            get { return _IsEditOperation; }
            set { _IsEditOperation = value; }
        }

        public int TreeFocusRowHandle
        {
            get { return _TreeFocusRowHandle; }
            set { _TreeFocusRowHandle = value; RaisePropertyChanged("TreeFocusRowHandle"); }
        }
        GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        #endregion


        #region Commands

        public ICommand cmdRefreshgrdTraining { get; private set; }

        /// <summary>
        /// UOM grid commands. Each is created in Command_Initialization and receives the grid
        /// control from the view as its object parameter.
        /// </summary>
        public ICommand cmdAddUOM { get; private set; }
        public ICommand cmdEditUOM { get; private set; }
        public ICommand cmdDeleteUOM { get; private set; }
        public ICommand cmdRefreshUOM { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        /// <summary>
        /// Conversion grid commands; they are built the same way and work on the conversion grid
        /// passed in.
        /// </summary>
        public ICommand cmdAddUOMConversion { get; private set; }
        public ICommand cmdEditUOMConversion { get; private set; }
        public ICommand cmdDeleteUOMConversion { get; private set; }
        public ICommand cmdRefreshUOMConversion { get; private set; }
        /// <summary>
        /// Grid-event commands use MvvmLight's RelayCommand with the DevExpress event args type, so
        /// handlers get the row, handle and validity flag directly.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        public RelayCommand<InitNewRowEventArgs> cmdInitNewRow { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownUp { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUpUOMConversion { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowUOMConversion { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedUOMConversion { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownUpUOMConversion { get; private set; }
        

        #endregion
        
        #region Refresh

        /// <summary>
        /// This method used for OObservableCollection property refresh
        /// </summary>
        private void Refresh(returndbmlUOM objReturndbml,bool blnAdd,bool blnEdit,bool blnDelete,bool blnRefresh)
        {
            // Merges one service reply into the UOM cache and then rebuilds the bound list. The
            // flags choose the merge: add appends the returned row, edit swaps the row with id
            // intUOMId for the returned one at the same position, delete removes the rows with
            // that id, and refresh replaces the cache with the returned list. A null reply with
            // all flags false only rebuilds the grid from the cache, which the validation handler
            // does when the user declines to save.
            dbmlUOM objdbmlUOM;
            int intPreviousIndex;
            List<dbmlUOM> list;
            ObservableCollection<dbmlUOM> objdbmlUOMData;
            try
            {
                if (objReturndbml != null)
                {
                    // Elsewhere only StatusId 1 is accepted as a good result. Here any other
                    // status shows its text, and the grid is only refilled from the global list.
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        // Clearing the local copies of the flags (the fields with the same names
                        // are untouched) makes every branch below skip, so the cache stays as it
                        // was and only the rebuild runs.
                        blnAdd = false; blnEdit = false; blnDelete = false; blnRefresh = false;
                    }
                }
                if (blnAdd == true)
                {
                    // The service returns the stored row inside a list; only its first element is
                    // appended to the cache.
                    objGlobeldbmlUOMList.Add(objReturndbml.objdbmlUOM.FirstOrDefault());
                }
                if (blnEdit == true)
                {
                    // Example: with cache [A, B, C] and intUOMId matching B at index 1, B is
                    // removed to give [A, C], the returned B2 is appended to give [A, C, B2], and
                    // Move puts it back at index 1 to give [A, B2, C], so the grid order is kept.
                    objdbmlUOM = objGlobeldbmlUOMList.FirstOrDefault(it => it.UOMId == intUOMId);
                    intPreviousIndex = objGlobeldbmlUOMList.IndexOf(objdbmlUOM);
                    objGlobeldbmlUOMList.RemoveAt(intPreviousIndex);
                    objGlobeldbmlUOMList.Add(objReturndbml.objdbmlUOM.FirstOrDefault());
                    objGlobeldbmlUOMList.Move(objGlobeldbmlUOMList.Count - 1, intPreviousIndex);
                }
                if (blnDelete == true)
                {
                    // ToList takes a snapshot first, because removing items from the
                    // ObservableCollection while enumerating a Where query over it would throw.
                    list = objGlobeldbmlUOMList.Where(item1 => item1.UOMId == intUOMId).ToList();
                    foreach (dbmlUOM deleteitem in list)
                    {
                        objGlobeldbmlUOMList.Remove(deleteitem);
                    }
                }
                if (blnRefresh == true)
                {
                    if (objGlobeldbmlUOMList != null)
                    {
                        // The old cache is emptied and the field then points at the reply's list;
                        // the bound list is a different collection and is refilled just below.
                        objGlobeldbmlUOMList.Clear();
                        objGlobeldbmlUOMList = objReturndbml.objdbmlUOM;
                    }
                }
                objdbmlUOMData = new ObservableCollection<dbmlUOM>(objGlobeldbmlUOMList.Where(t => t.UOMId == intUOMId));

                // Refill the bound UOM list from the whole cache through
                // GeneralColl.CopyCollection; the objdbmlUOMList field is passed, not reassigned.
                GeneralColl<dbmlUOM>.CopyCollection(objGlobeldbmlUOMList, objdbmlUOMList);
            }
            catch (Exception ex)
            {
                // As in most handlers here, errors are reported through ExceptionHandleClass with
                // the assembly, class and method names, and isBusy is cleared so a busy indicator
                // does not stay on.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Called from the objdbmlUOMRow setter. With the name "dbmlUOMConversion" it filters the
        /// conversion cache to rows whose FromUOMId equals the focused UOM and refills the bound
        /// list, or empties the bound list when no UOM is focused. Any other name does nothing.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {
            ObservableCollection<dbmlUOMConversion> objdbmlUOMConversionData;
            try
            {
                if (strdbmlListName == "dbmlUOMConversion")
                {
                    if (objdbmlUOMRow != null)
                    {
                        objdbmlUOMConversionData = new ObservableCollection<dbmlUOMConversion>(objGlobelUOMConversionList.Where(t => t.FromUOMId == objdbmlUOMRow.UOMId));
                        GeneralColl<dbmlUOMConversion>.CopyCollection(objdbmlUOMConversionData, objdbmlUOMConversionList);
                    }
                    else
                    {
                        objdbmlUOMConversionList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Conversion counterpart of Refresh: it merges one reply into the conversion cache,
        /// rebuilds the bound list for the current UOM and moves grid focus. Unlike Refresh, its
        /// refresh case replaces only the cached rows of the current UOM.
        /// </summary>
        private void RefreshUOMConversion(returndbmlUOMConversion objreturndbmlUOMConversion, bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            dbmlUOMConversion objdbmlUOMConversion;
            int intPreviousIndex;
            List<dbmlUOMConversion> list;
            dbmlUOMConversion objdbmlUOMConversionTemp;
            List<dbmlUOMConversion> items;

            ObservableCollection<dbmlUOMConversion> objdbmlUOMConversionData;
            try
            {
                if (objreturndbmlUOMConversion != null)
                {
                    // A status other than 1 shows the service's message and clears the local
                    // flags, so the cache is left as it was and only the rebuild below runs.
                    if (objreturndbmlUOMConversion.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objreturndbmlUOMConversion.objdbmlStatus.Status);
                        blnAdd = false; blnEdit = false; blnDelete = false; blnRefresh = false;
                    }
                }
                // intUOMId is taken from the focused UOM before any merging, so the refresh case
                // and the rebuild use the UOM selected now, not the one selected when the request
                // went out.
                if (objdbmlUOMRow != null)
                {
                    intUOMId = objdbmlUOMRow.UOMId;
                }
                if (blnAdd == true)
                {
                    objGlobelUOMConversionList.Add(objreturndbmlUOMConversion.objdbmlUOMConversion.FirstOrDefault());
                }
                if (blnEdit == true)
                {
                    // Same in-place swap as in Refresh, keyed by intUomConversionId as set by the
                    // conversion edit command.
                    objdbmlUOMConversion = objGlobelUOMConversionList.FirstOrDefault(it => it.UomConversionId == intUomConversionId);
                    intPreviousIndex = objGlobelUOMConversionList.IndexOf(objdbmlUOMConversion);
                    objGlobelUOMConversionList.RemoveAt(intPreviousIndex);
                    objGlobelUOMConversionList.Add(objreturndbmlUOMConversion.objdbmlUOMConversion.FirstOrDefault());
                    objGlobelUOMConversionList.Move(objGlobelUOMConversionList.Count - 1, intPreviousIndex);
                }
                if (blnDelete == true)
                {
                    list = objGlobelUOMConversionList.Where(item1 => item1.UomConversionId == intUomConversionId).ToList();
                    foreach (dbmlUOMConversion deleteitem in list)
                    {
                        objGlobelUOMConversionList.Remove(deleteitem);
                    }
                }
                if (blnRefresh == true)
                {
                    if (objGlobelUOMConversionList != null)
                    {
                        // Example: the cache holds rows for UOM 3 and UOM 5 and the reply is for
                        // UOM 5. The UOM 5 rows are removed from a ToList snapshot and the reply's
                        // rows are appended, while the UOM 3 rows stay.
                        items = objGlobelUOMConversionList.Where(item4 => item4.FromUOMId == intUOMId).ToList();
                        foreach (dbmlUOMConversion deleteitems in items)
                        {
                            objdbmlUOMConversionTemp = deleteitems;
                            objGlobelUOMConversionList.Remove(objdbmlUOMConversionTemp);
                        }
                        foreach (dbmlUOMConversion AddItem in objreturndbmlUOMConversion.objdbmlUOMConversion.ToList())
                        {
                            objdbmlUOMConversionTemp = AddItem;
                            objGlobelUOMConversionList.Add(objdbmlUOMConversionTemp);
                        }
                    }
                }
                // Rebuild the bound conversion list from the cache for the current UOM only.
                objdbmlUOMConversionData = new ObservableCollection<dbmlUOMConversion>(objGlobelUOMConversionList.Where(t => t.FromUOMId == intUOMId));
                GeneralColl<dbmlUOMConversion>.CopyCollection(objdbmlUOMConversionData, objdbmlUOMConversionList);

                // Focus moves on propGrd, the grid last stored by a command. Add and edit go back
                // to intRowHandle, and delete goes one row up (a delete at handle 4 focuses handle
                // 3). Refresh resets intRowHandle to 0 without moving focus.
                if (propGrd != null && propGrd.View != null)
                {
                    if (blnAdd == true)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnEdit == true)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnDelete == true)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle - 1;
                    }
                    if (blnRefresh == true)
                    {
                        intRowHandle = 0;
                    }
                }
            }

            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Keeps ZZLinkRecord of the UOM with id intUOMId in step with conversion saves. Insert
        /// raises it by one and delete lowers it by one, which the UOM delete and double-click
        /// commands read as the count of linked conversions. The refresh case sets it to the number
        /// of rows in the bound UOM list. It relies on RefreshUOMConversion having just set
        /// intUOMId from the focused UOM.
        /// </summary>
        private void RefreshCountData(bool blnRefresh, bool blnAdd, bool blnDelete)
        {
            int intCurrentUOMId;
            if (objdbmlUOMRow != null)
            {
                intCurrentUOMId = objdbmlUOMRow.UOMId;
            }
            try
            {
                if (blnRefresh == true)
                {
                    objdbmlUOMList.FirstOrDefault(item => item.UOMId == intUOMId).ZZLinkRecord = objdbmlUOMList.Count;
                }
                else
                {
                    if (blnAdd == true)
                    {
                        objdbmlUOMList.FirstOrDefault(item => item.UOMId == intUOMId).ZZLinkRecord = objdbmlUOMList.FirstOrDefault(item => item.UOMId == intUOMId).ZZLinkRecord + 1;
                    }
                    else
                    {
                        if (blnDelete == true)
                        {
                            objdbmlUOMList.FirstOrDefault(item => item.UOMId == intUOMId).ZZLinkRecord = objdbmlUOMList.FirstOrDefault(item => item.UOMId == intUOMId).ZZLinkRecord-1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns true when another row in the bound UOM list has the same UOM text, ignoring
        /// case. The focused row is excluded by UOMId, so re-saving an unchanged name during an
        /// edit is not a duplicate. Example: with "KG" (id 1) and "Gram" (id 2), renaming id 2 to
        /// "kg" matches id 1 and returns true. If the check throws, the error is reported and false
        /// is returned.
        /// </summary>
        private bool UOMDuplicacy(string strDes)
        {
            bool blnst = false;

            ObservableCollection<dbmlUOM> objdbmlUOM;
            try
            {
                objdbmlUOM = new ObservableCollection<dbmlUOM>(objdbmlUOMList.Where(t => t.UOM.ToUpper() == strDes.ToUpper() && !(t.UOMId == objdbmlUOMRow.UOMId)));
                if (objdbmlUOM != null && objdbmlUOM.Count > 0)
                {
                    blnst = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnst;
        }
        /// <summary>
        /// Checks the conversion row under validation. A missing conversion factor is reported
        /// before a missing conversion type, so each attempt shows only the first gap.
        /// </summary>
        private bool CheckValidate()
        {
            if (!objdbmlUOMConversionRow.ConversionFactor.HasValue)
            {
                commonStatic.MessageBoxInformation("Please enter conversion factor");
                return false;
            }
            else if (!objdbmlUOMConversionRow.ConversionTypePropId.HasValue)
            {
                commonStatic.MessageBoxInformation("Please select conversion type");
                return false;
            }
            return true;
        }
        #endregion

        #region Command Declaration


            /// <summary>
            /// Starts an insert in the UOM grid passed as obj. A fresh dbmlUOM becomes the focused
            /// row, which through the setter refilters the conversion grid. The current handle is
            /// remembered, focus moves to the new-item row, and the editor opens on the UOM column.
            /// The insert itself is sent later by oncmdValidateRow.
            /// </summary>
            private void oncmdAddUOM(object obj)
            {
                try 
                {  
                    if (obj == null) { return; };
                    objdbmlUOMRow = new dbmlUOM();
                    GridControl grdcontrol = (GridControl)obj;
                    propGrd = grdcontrol;
                    intRowHandle = propGrd.View.FocusedRowHandle;
                    grdcontrol.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                    grdcontrol.CurrentColumn = grdcontrol.Columns["UOM"];
                    AllowGridEdit = true;
                    blnAdd = true;
                    blnEdit = false;
                    grdcontrol.View.ShowEditor();

                  }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
            /// <summary>
            /// Puts the focused UOM into edit mode and stores intUOMId, so Refresh can find the row
            /// when UOMEditCompleted arrives. The editor opens on the UOM column. Nothing happens
            /// without a grid or a focused row.
            /// </summary>
            private void oncmdEditUOM(object obj)
            {
                try 
                { 
                    if (obj == null) { return; };
                    if (objdbmlUOMRow == null) { return; };
                    intUOMId = objdbmlUOMRow.UOMId;
                   
                    GridControl grdcontrol = (GridControl)obj;
                    propGrd = (GridControl)obj;
                     intRowHandle = propGrd.View.FocusedRowHandle;
                    AllowGridEdit = true;
                    grdcontrol.CurrentColumn = grdcontrol.Columns["UOM"];
                    grdcontrol.View.ShowEditor();
                    blnAdd = false;
                    blnEdit = true;

                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }
            /// <summary>
            /// Refuses to delete a UOM whose ZZLinkRecord is above 0, meaning one that still has
            /// conversions counted against it. Otherwise, after confirmation, it stores intUOMId
            /// for Refresh and sends the delete; the grid changes only when UOMDeleteCompleted
            /// runs.
            /// </summary>
            private void oncmdDeleteUOM(object obj)
            {
                try
                {
                    if (obj != null)
                    {
                        if (objdbmlUOMRow != null)
                        {

                            if (objdbmlUOMRow.ZZLinkRecord > 0)
                            {
                                commonStatic.MessageBoxInformation("This record can not be deleted child record available ?");
                                return;
                            }
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                intUOMId = objdbmlUOMRow.UOMId;

                                this.Agent.UOMDelete(intUOMId, UOMDeleteCompleted);
                                intRowHandle = intRowHandle;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
           
            /// <summary>
            /// Reloads all UOMs; UOMGetAllCompleted then replaces the cache and clears isBusy.
            /// </summary>
            private void oncmdRefreshUOM(object obj)
            {
	            try 
	            {	        
		             this.Agent.UOMGetAll(UOMGetAllCompleted);
	            }
	            catch (Exception ex)
	            {
		            ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	            }
            } 

            /// <summary>
            /// Moves the editor of propGrd to the named column, so the user is placed on the field
            /// that failed validation.
            /// </summary>
            private void SetFocusedGridColumn(string strColumnFieldName)
            {
                propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
                propGrd.View.ShowEditor();
            }
            
            /// <summary>
            /// Row validation of the UOM grid, which is where saving happens. The row is stamped
            /// with the current user and time and checked for an empty or duplicate UOM. After a
            /// yes, it is inserted when RowHandle is negative or updated otherwise. Setting IsValid
            /// to false tells the grid the row was rejected.
            /// </summary>
            private void oncmdValidateRow(GridRowValidationEventArgs obj)
            {
	            try
	            {
		            if( obj != null){

                        if (propGrd == null)
                        {
                            return;
                        };     
                        dbmlUOM item = (dbmlUOM)obj.Row; 
                        // The validated row also becomes objdbmlUOMRow, which through its setter
                        // refilters the conversion grid and lets UOMDuplicacy exclude this row by
                        // its id.
                        objdbmlUOMRow = item = (dbmlUOM)obj.Row; 

			            if(item != null)
			            {
				            // The update stamps are written before the checks, so they stay on the
				            // row even when it is rejected or the save is declined.
				            item.UpdateId = SecurityInfoClient.UserId;
				            item.UpdateDate = DateTime.Now;
                            string strUOM = objdbmlUOMRow.UOM;
                            if (String.IsNullOrEmpty(strUOM))
                            {
                                commonStatic.MessageBoxInformation("Please enter \"UOM\".");
                                SetFocusedGridColumn("UOM"); 
                                obj.IsValid = false;
                                return;
                            }
                            if (UOMDuplicacy(strUOM))
                            {
                                commonStatic.MessageBoxInformation("Duplicate UOM not allowed");
                                obj.IsValid = false;
                                return;
                            }
				            // DevExpress gives the new-item row a negative handle, so a negative
				            // handle here means the row is an insert.
				            if (obj.RowHandle < 0)
				            {
					            if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
					            {
						            item.CreateDate = DateTime.Now;
						            item.CreateId = SecurityInfoClient.UserId;
    						
						            // The cache changes only when UOMInsertCompleted runs; until
						            // then the new row exists only in the grid.
						            Agent.UOMInsert(item, UOMInsertCompleted);
					            }
					            else
					            {
					                // Declining only refills the bound list from the cache; no
					                // request is sent.
					                Refresh(null,false,false,false,false);
					            }
				            }
				            else
				            {
					            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
					            {
						            Agent.UOMEdit(item, UOMEditCompleted);
					            }
					            else
					            {
					               Refresh(null,false,false,false,false);
					            }
				            }
			            }
                        // Editing is switched off after each pass that reaches this line,
                        // including declined saves. The early returns for an empty or duplicate
                        // UOM skip it, so the user can keep editing.
                        AllowGridEdit = false;
		            }
	            }
	            catch (Exception ex)
	            {
		            // Errors here are shown directly with DXMessageBox, naming the method and
		            // _strModuleViewName.
		            DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
	            }
            }
            
            /// <summary>
            /// Turns editing off when the old and new focused rows have different UOMId values, a
            /// null row counting as 0. Only inequality is tested, so which local holds which row
            /// does not change the result. Moving between two rows with equal ids keeps editing on.
            /// </summary>
            private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
            {
                try
                {
                    int intOldUOMId = 0, intNewUOMId = 0;
                    dbmlUOM objOldReceipe = (dbmlUOM)obj.NewRow;
                    dbmlUOM objNewReceipe = (dbmlUOM)obj.OldRow;
                    if (objOldReceipe != null)
                    {
                        intNewUOMId = objOldReceipe.UOMId;
                    }
                    if (objNewReceipe != null)
                    {
                        intOldUOMId = objNewReceipe.UOMId;
                    }
                    if (intOldUOMId != intNewUOMId)
                    {
                        AllowGridEdit = false;
                    }
                    
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
                }
            } 

        
            /// <summary>
            /// Loads the focused UOM's conversions from the service only when its ZZLinkRecord is
            /// not zero. UOMConversionGetByUOMIdCompleted then replaces that UOM's rows in the
            /// cache.
            /// </summary>
            private void oncmdMouseDoubleClick(object obj)
            {
                try
                {
                    if ((objdbmlUOMRow != null) && (objdbmlUOMRow.ZZLinkRecord != 0))
                    {
                        intUOMId = objdbmlUOMRow.UOMId;
                        Agent.UOMConversionGetByUOMId(intUOMId, UOMConversionGetByUOMIdCompleted);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
          
            
            private void oncmdInitNewRow(InitNewRowEventArgs obj)
            {
           
            } 
            /// <summary>
            /// Runs before the UOM grid's context menu opens. When obj is a GridControl (matched by
            /// type name), it becomes propGrd, and IsVisibleOther follows whether a data row is
            /// focused.
            /// </summary>
            private void oncmdMouseRightButtonUp(object obj)
            {
                Type Type = obj.GetType();
                if (obj != null)
                {
                    if (Type.Name == "GridControl")
                    {
                        propGrd = (GridControl)obj;
                        if (propGrd != null)
                        {                          
                            if (propGrd.View.FocusedRowHandle >= 0)
                            {
                                IsVisibleOther = true;
                                IsVisibleAddRefreshUOM = true;
                            }
                            else
                            {
                                IsVisibleOther = false;
                                IsVisibleAddRefreshUOM = true;
                            }
                        }
                        
                    }
                }

            } 
            /// <summary>
            /// Escape rebuilds the conversion grid from the cache. Return on the UOMdecimal column
            /// of the last visible row commits the pending edit through CommitEditing. With 5
            /// visible rows only handle 4 qualifies. Both branches act on propGrd, the grid last
            /// stored by a command.
            /// </summary>
            private void oncmdPreviewKeyDownUp(KeyEventArgs obj)
            {
	            try
	            {
		            if(obj.Key==Key.Escape)
		            {
                        RefreshUOMConversion(null, false, false, false, false);
		            }

		            if(obj.Key==Key.Return)
		            {
                        if (propGrd != null && propGrd.View != null)
                        {
                            if (propGrd.CurrentColumn == propGrd.Columns["UOMdecimal"])
                            {
                                if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                                {
                                    bool flag = propGrd.View.CommitEditing(true, true);
                                }
                            }
                        }
		            }
	            }
	            catch (Exception ex)
	            {
		            ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	            }
            } 

     #region UOM Conversion 
            
            /// <summary>
            /// Starts a new conversion row for the focused UOM and opens the editor on ToUOMId.
            /// Unlike the UOM add command, it neither stores the grid in propGrd nor remembers a
            /// row handle, so focus handling after the insert uses whatever those fields already
            /// hold.
            /// </summary>
            private void oncmdAddUOMConversion(object obj)
            {
                try 
                {  
                    if (obj == null) { return; };
                    if (objdbmlUOMRow == null)
                    {
                        commonStatic.MessageBoxInformation("Please Select UOM");
                        return;
                    }
                    GridControl grdcontrol = (GridControl)obj;
                    grdcontrol.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                    AllowGridEdit = true;
                    blnAdd = true;
                    blnEdit = false;
                    grdcontrol.CurrentColumn = grdcontrol.Columns["ToUOMId"];
                    grdcontrol.View.ShowEditor();

                  }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
            /// <summary>
            /// Puts the focused conversion into edit mode. It stores intUomConversionId for the
            /// swap in RefreshUOMConversion and remembers the grid and handle so focus can return
            /// there after UOMConversionEditCompleted.
            /// </summary>
            private void oncmdEditUOMConversion(object obj)
            {
                try 
                { 
                    if (obj == null) { return; };
                    if (objdbmlUOMConversionRow == null) { return; };
                    if (objdbmlUOMRow == null)
                    {
                        commonStatic.MessageBoxInformation("Please Select UOM");
                        return;
                    }
                    intUomConversionId = objdbmlUOMConversionRow.UomConversionId;
                   
                    GridControl grdcontrol = (GridControl)obj;
                    propGrd = (GridControl)obj;
                    intRowHandle = propGrd.View.FocusedRowHandle;
                    AllowGridEdit = true;
                    grdcontrol.CurrentColumn = grdcontrol.Columns["ToUOMId"];
                    grdcontrol.View.ShowEditor();
                    blnAdd = false;
                    blnEdit = true;

                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }
            /// <summary>
            /// obj is taken as the grid's selected items in an ObservableCollection&lt;object&gt;.
            /// After confirmation, the id of the focused conversion row is stored in
            /// intUomConversionId and the delete is sent. The cache and the UOM's ZZLinkRecord
            /// change in UOMConversionDeleteCompleted.
            /// </summary>
            private void oncmdDeleteUOMConversion(object obj)
            {
                try
                {
                    if (obj != null)
                    {
                        ObservableCollection<object> items = new ObservableCollection<object>(obj as ObservableCollection<object>);
                        dbmlUOMConversion dbmlOne = (dbmlUOMConversion)items.FirstOrDefault();

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            if (objdbmlUOMConversionRow != null)
                            {
                                intUomConversionId = objdbmlUOMConversionRow.UomConversionId;
                            }
                            Agent.UOMConversionDelete(intUomConversionId, UOMConversionDeleteCompleted);
                            intRowHandle = intRowHandle;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
           
            /// <summary>
            /// Reloads the conversions of the focused UOM from the service; without a focused UOM
            /// it only shows a message.
            /// </summary>
            private void oncmdRefreshUOMConversion(object obj)
            {
	            try 
	            {
                    if (objdbmlUOMRow != null)
                    {
                        intUOMId = objdbmlUOMRow.UOMId;
                        Agent.UOMConversionGetByUOMId(intUOMId, UOMConversionGetByUOMIdCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select UOM");
                    }
	            }
	            catch (Exception ex)
	            {
		            ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	            }
            } 
          

            /// <summary>
            /// Same context-menu logic as oncmdMouseRightButtonUp, used for the conversion grid; it
            /// stores that grid in propGrd.
            /// </summary>
            private void oncmdMouseRightButtonUpUOMConversion(object obj)
            {
                Type Type = obj.GetType();
                if (obj != null)
                {
                    if (Type.Name == "GridControl")
                    {
                        propGrd = (GridControl)obj;
                        if (propGrd != null)
                        {
                            
                            if (propGrd.View.FocusedRowHandle >= 0)
                            {
                                IsVisibleOther = true;
                                IsVisibleAddRefreshUOM = true;
                            }
                            else
                            {
                                IsVisibleOther = false;
                                IsVisibleAddRefreshUOM = true;
                            }
                        }
                        
                    }
                }

            } 
            
            /// <summary>
            /// Saves conversion rows. It acts only while AllowGridEdit is on and a UOM is focused,
            /// so validation events outside an add or edit only clear AllowGridEdit. Negative
            /// handles are inserts and others are updates, each after a confirmation.
            /// </summary>
            private void oncmdValidateRowUOMConversion(GridRowValidationEventArgs obj)
            {
	            try
	            {
                    if (obj != null && AllowGridEdit && objdbmlUOMRow != null)
                    {
                        dbmlUOMConversion item = (dbmlUOMConversion)obj.Row;
                        objdbmlUOMConversionRow = item = (dbmlUOMConversion)obj.Row;
			            if(item != null)
			            {
                            // A failed check keeps the row invalid and returns before
                            // AllowGridEdit is cleared, so the user stays in edit mode.
                            if (!CheckValidate())
                            {
                                obj.IsValid = false; 
                                return;
                            }
				            item.UpdateId = SecurityInfoClient.UserId;
				            item.UpdateDate = DateTime.Now;
                            // FromUOMId is set from the focused UOM, tying the row to it so the
                            // FromUOMId filter in RefreshUOMConversion shows it after the save.
                            item.FromUOMId = objdbmlUOMRow.UOMId;
				            if (obj.RowHandle < 0)
				            {
					            if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
					            {
						            item.CreateId = SecurityInfoClient.UserId;
						            item.CreateDate = DateTime.Now;
						            Agent.UOMConversionInsert(item, UOMConversionInsertCompleted);
					            }
					            else
					            {
					                RefreshUOMConversion(null,false,false,false,false);
					            }
				            }
				            else
				            {
					            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
					            {
						            Agent.UOMConversionEdit(item, UOMConversionEditCompleted);
					            }
					            else
					            {
					               RefreshUOMConversion(null,false,false,false,false);
					            }
				            }
			            }
                    }
                    // Cleared on every pass except a CheckValidate failure, including passes where
                    // the outer condition was false.
                    AllowGridEdit = false;
		            
	            }
	            catch (Exception ex)
	            {
		            ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	            }
            }
            
            /// <summary>
            /// Same rule as oncmdFocusedRowChanged, but it compares UomConversionId of the old and
            /// new conversion rows.
            /// </summary>
            private void oncmdFocusedRowChangedUOMConversion(FocusedRowChangedEventArgs obj)
            {
                try
                {
                    int intOldUOMId = 0, intNewUOMId = 0;
                    dbmlUOMConversion objOldReceipe = (dbmlUOMConversion)obj.NewRow;
                    dbmlUOMConversion objNewReceipe = (dbmlUOMConversion)obj.OldRow;
                    if (objOldReceipe != null)
                    {
                        intNewUOMId = objOldReceipe.UomConversionId;
                    }
                    if (objNewReceipe != null)
                    {
                        intOldUOMId = objNewReceipe.UomConversionId;
                    }
                    if (intOldUOMId != intNewUOMId)
                    {
                        AllowGridEdit = false;
                    }
                    
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            } 
            /// <summary>
            /// Escape switches editing off and rebuilds the conversion grid from the cache. Return
            /// on the ConversionTypePropId column of the last visible row commits the pending edit
            /// on propGrd.
            /// </summary>
            private void oncmdPreviewKeyDownUpUOMConversion(KeyEventArgs obj)
            {
	            try
	            {
		            if(obj.Key==Key.Escape)
		            {
                        AllowGridEdit = false;
                        RefreshUOMConversion(null,false,false,false,false);
		            }

		            if(obj.Key==Key.Return)
		            {
                        if (propGrd != null && propGrd.View != null)
                        {
                            if (propGrd.CurrentColumn == propGrd.Columns["ConversionTypePropId"])
                            {
                                if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                                {
                                    bool flag = propGrd.View.CommitEditing(true, true);
                                }
                            }
                        }
		            }
	            }
	            catch (Exception ex)
	            {
		            ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	            }
            } 
     #endregion
        #endregion

        #region Constructor & Command Initialization method Declaration
        /// <summary>
        /// UOMConversionViewModel constructor will resolved by UnityContainer
        /// </summary>
        /// <param name="dataService">DataService instance will be resolved by Unity</param>
        /// <param name="eventAggregator">EventAggregator instance will be resolved by Unity container</param>
        /// <param name="regionManager">RegionManager instance will be resolved by Unity container</param>
        public UOMConversionViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
            {
                // The injected services are not kept. isBusy is raised here and cleared by the
                // load callbacks. Command_Initialization also starts the first UOM and property
                // loads, so their callbacks can run at any time after construction.
                try
                {
                    isBusy = true;
                    navigationInteractionRequest = new InteractionRequest<Confirmation>();
                    Command_Initialization();
                }
                catch (Exception ex)
                {
                    isBusy = false;
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }

        #endregion

        #region Event

        /// <summary>
        /// Appends the inserted UOM returned by the service through the add case of Refresh.
        /// </summary>
        private void UOMInsertCompleted(object sender,UOMInsertCompletedEventArgs e)
        {
	        try 
	        {
             Refresh(e.Result,true,false,false,false);

	        }
	        catch (Exception ex)
	        {
		        ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	        }
        }
        /// <summary>
        /// Replaces the edited UOM in the cache. It relies on intUOMId still holding the id stored
        /// by oncmdEditUOM.
        /// </summary>
        private void UOMEditCompleted(object sender,UOMEditCompletedEventArgs e)
        {
	        try 
	        {
		       Refresh(e.Result, false, true, false, false);
	        }
	        catch (Exception ex)
	        {
		        ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	        }
        }
        /// <summary>
        /// Removes the deleted UOM from the cache using the intUOMId stored by oncmdDeleteUOM.
        /// </summary>
        private void UOMDeleteCompleted(object sender,UOMDeleteCompletedEventArgs e)
        {
	        try 
	        {
                Refresh(e.Result, false, false, true, false);
                intRowHandle = intRowHandle;
            
	        }
	        catch (Exception ex)
	        {
		        ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	        }
        }
        /// <summary>
        /// Unlike the other UOM handlers, this one assigns the reply's list straight to
        /// objdbmlUOMList, bypassing the cache. The next Refresh copies the cache back into
        /// whatever list is bound then.
        /// </summary>
        private void UOMGetByUOMIdCompleted(object sender,UOMGetByUOMIdCompletedEventArgs e)
        {	
            try
	        {
		       returndbmlUOM objReturndbml = e.Result;
               if (objReturndbml.objdbmlStatus.StatusId == 1)
               {
                   objdbmlUOMList = objReturndbml.objdbmlUOM;
               }
            }   		
	        catch (Exception ex)
	        {
		        ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	        }
            finally
            {
                isBusy = false;
            }
        }
        
        /// <summary>
        /// Replaces the whole UOM cache. isBusy is cleared in finally, so the load started by the
        /// constructor ends the busy state even on error.
        /// </summary>
        private void UOMGetAllCompleted(object sender,UOMGetAllCompletedEventArgs e)
        {
	        try 
	        {
                    Refresh(e.Result,false,false,false,true);
	        }	 
	        catch (Exception ex)
	        {
		        ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
	        }
	        finally
	        {
	            isBusy = false;
	        }

        }
        /// <summary>
        /// Order matters here: RefreshUOMConversion first sets intUOMId from the focused UOM, and
        /// RefreshCountData then uses that id to raise the UOM's ZZLinkRecord by one.
        /// </summary>
        private void UOMConversionInsertCompleted(object sender, UOMConversionInsertCompletedEventArgs e)
        {
            try
            {
                RefreshUOMConversion(e.Result, true, false,false,false);
                RefreshCountData(false,true,false);

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Swaps the edited conversion in the cache, using the id and handle stored by
        /// oncmdEditUOMConversion.
        /// </summary>
        private void UOMConversionEditCompleted(object sender, UOMConversionEditCompletedEventArgs e)
        {
            try
            {
                RefreshUOMConversion(e.Result, false, true,false,false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Removes the deleted conversion, moves focus one row up and lowers the focused UOM's
        /// ZZLinkRecord by one, in that order.
        /// </summary>
        private void UOMConversionDeleteCompleted(object sender, UOMConversionDeleteCompletedEventArgs e)
        {
            try
            {
                RefreshUOMConversion(e.Result, false, false, true,false);
                RefreshCountData(false,false,true);
                intRowHandle = intRowHandle;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// When status is 1, sets the bound conversion list straight from the reply without
        /// touching the cache, and clears isBusy.
        /// </summary>
        private void UOMConversionGetByUOMConversionIdCompleted(object sender, UOMConversionGetByUOMConversionIdCompletedEventArgs e)
        {
            try
            {
                returndbmlUOMConversion objreturndbmlUOMConversion = e.Result;
                if (objreturndbmlUOMConversion.objdbmlStatus.StatusId == 1)
                {
                    objdbmlUOMConversionList = objreturndbmlUOMConversion.objdbmlUOMConversion;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Refresh case of RefreshUOMConversion: only the current UOM's cached rows are replaced by
        /// the reply's rows.
        /// </summary>
        private void UOMConversionGetByUOMIdCompleted(object sender, UOMConversionGetByUOMIdCompletedEventArgs e)
        {
            try
            {

                RefreshUOMConversion(e.Result, false, false,false,true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
		 
		/// <summary>
		/// Stores the returned properties for binding when status is 1 and clears isBusy in every
		/// case.
		/// </summary>
		private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
		{
			try 
			{
				returndbmlProperties objReturn = e.Result;
				if(objReturn.objdbmlStatus.StatusId == 1)
				{
					objdbmlPropertiesList = objReturn.objdbmlProperties;
				}
			}
			catch (Exception ex)
			{
				ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
			} 
			finally
			{
			    isBusy = false;
			}
		}
			
        #endregion
        /// <summary>
        /// Creates both grids' commands and starts two service loads, all UOMs and the properties
        /// of a fixed property type id, whose replies fill the UOM cache and objdbmlPropertiesList.
        /// Plain commands use Prism's DelegateCommand&lt;object&gt;, and grid-event commands use
        /// MvvmLight's RelayCommand with typed args.
        /// </summary>
        private void Command_Initialization()
        {

            cmdAddUOM = new DelegateCommand<object>(this.oncmdAddUOM);
            cmdEditUOM = new DelegateCommand<object>(this.oncmdEditUOM);
            cmdDeleteUOM = new DelegateCommand<object>(this.oncmdDeleteUOM);
            cmdRefreshUOM = new DelegateCommand<object>(this.oncmdRefreshUOM);
            cmdMouseDoubleClick = new DelegateCommand<object>(this.oncmdMouseDoubleClick);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(this.oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(this.oncmdFocusedRowChanged);
            cmdInitNewRow = new RelayCommand<InitNewRowEventArgs>(this.oncmdInitNewRow);
            cmdMouseRightButtonUp = new RelayCommand<object>(this.oncmdMouseRightButtonUp);
            cmdPreviewKeyDownUp = new RelayCommand<KeyEventArgs>(this.oncmdPreviewKeyDownUp);
            Agent.UOMGetAll(UOMGetAllCompleted);

            cmdAddUOMConversion = new DelegateCommand<object>(this.oncmdAddUOMConversion);
            cmdEditUOMConversion = new DelegateCommand<object>(this.oncmdEditUOMConversion);
            cmdDeleteUOMConversion = new DelegateCommand<object>(this.oncmdDeleteUOMConversion);
            cmdRefreshUOMConversion = new DelegateCommand<object>(this.oncmdRefreshUOMConversion);
            cmdMouseRightButtonUpUOMConversion = new RelayCommand<object>(this.oncmdMouseRightButtonUpUOMConversion);
            cmdValidateRowUOMConversion = new RelayCommand<GridRowValidationEventArgs>(this.oncmdValidateRowUOMConversion);
            cmdFocusedRowChangedUOMConversion = new RelayCommand<FocusedRowChangedEventArgs>(this.oncmdFocusedRowChangedUOMConversion);
            cmdPreviewKeyDownUpUOMConversion = new RelayCommand<KeyEventArgs>(this.oncmdPreviewKeyDownUpUOMConversion);
            Agent.PropertiesGetByPropertyTypeId(54, PropertiesGetByPropertyTypeIdCompleted);
        }

        /// <summary>
        /// When true, ConfirmNavigationRequest asks the user before leaving. The change is raised
        /// through the expression overload, so the name stays tied to the property.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return _confirmNavigation;
            }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        /// <summary>
        /// Prism calls this before navigating away. The continuation gets true at once when
        /// ConfirmNavigation is false; otherwise it gets the user's answer from the Confirmation
        /// raised through navigationInteractionRequest. Exceptions are caught and ignored.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            try
            {
                if (!ConfirmNavigation)
                {
                    continuationCallback(true);
                }
                else
                {
                    this.navigationInteractionRequest.Raise(new Confirmation
                    {
                        Content = "Proceed with navigation?",
                        Title = "Confirm Navigation"
                    },
                        c =>
                        {
                            continuationCallback(c.Confirmed);
                        });
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returning true lets Prism reuse this instance for each navigation to the view, so the
        /// caches and shared fields persist across visits.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters, finds that process in
        /// commonStatic.dbmlBusinessProcessList and stores it in CurrentItem. It then builds
        /// ViewTitle: "ViewTitleHindi / ViewTitle" when both are set, otherwise whichever one is
        /// set, falling back to BusinessProcessName. Errors are ignored silently.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                string id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                    if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " +
                                    Convert.ToString(CurrentItem.ViewTitle);
                    }
                    else
                    {
                        ViewTitle = (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
                                        ? Convert.ToString(CurrentItem.ViewTitleHindi)
                                        : (!string.IsNullOrEmpty(CurrentItem.ViewTitle))
                                              ? Convert.ToString(CurrentItem.ViewTitle)
                                              : CurrentItem.BusinessProcessName;
                    }
                    // CurrentItem's change is raised by name so the view picks up the newly
                    // selected process.
                    this.RaisePropertyChanged("CurrentItem");
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
    #endregion
}
