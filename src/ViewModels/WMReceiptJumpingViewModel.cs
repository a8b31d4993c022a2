/*
 * Runs a single-record screen for a receipt jumping: a header row bound to the form and its
 * receipt rows in a details grid. Add and Edit unlock the form. The grid commands change the live
 * receipt collection in memory. Save validates the header, stamps the audit fields from the server
 * date, and sends the header and receipts in one request. Search fetches every saved record
 * asynchronously and caches the answer; a double-click copies one header and its receipts out of
 * that cache. The IsAdd and IsEdit flags, the current key and the snapshot copies are shared
 * state. Save and Cancel read the flags, Delete reads the key, and Cancel during Edit restores
 * from the snapshots.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ChildWindow;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using DelegateCommand = DevExpress.Xpf.Mvvm.DelegateCommand<object>;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model of the receipt jumping of a godown: a date and a godown code, with the receipts of the
    /// jumping in the details grid. The header and its receipts are saved together; the search window lists
    /// the saved ones.
    /// </summary>
    public class WMReceiptJumpingViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Mode flags. Save calls insert when IsAdd is set and edit otherwise, and Cancel branches
        /// on each flag; both false means the record is only being viewed, or the screen is empty.
        /// </summary>
        private bool IsAdd = false;
        private bool IsEdit = false;
        /// <summary>
        /// Service proxy behind the server calls in this view model. Delete, insert, edit and the
        /// server date are awaited in line, while the get-all call reports back through a
        /// completion handler.
        /// </summary>
        readonly Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// The key of the receipt jumping shown; 0 until one is saved or loaded.
        /// </summary>
        int intPKWMReceiptJumpingId = 0;
        /// <summary>
        /// Search child window, captured by oncmdGDLoadSearch from the window's loaded event;
        /// ShowSearchWindow relies on it having been set there.
        /// </summary>
        private cwWMReceiptJumpingSearchView objcwWMReceiptJumpingSearchView;
        /// <summary>
        /// Details grid last handed to the grid Add or Edit command.
        /// </summary>
        private GridControl propGrd;

        #region Variable_Declaration

        /// <summary>
        /// Besides unlocking the header fields, this gates the grid commands: oncmdAdd, oncmdEdit
        /// and oncmdDelete return at once while it is false.
        /// </summary>
        private bool _EnableControl = false;
        /// <summary>
        /// Set true when a grid command opens an editor, and set false again once a row passes
        /// validation, after a successful Save, and on Cancel.
        /// </summary>
        private bool _AllowGridEdit = false;
        /// <summary>
        /// These starting values match ButtonEnableDisable(true, false, false, true, false, false,
        /// true): only Add, Search and Close are enabled on an empty screen.
        /// </summary>
        private bool _IsAddEnable = true;
        private bool _IsEditEnable = false;
        private bool _IsDeleteEnable = false;
        private bool _IsSearchEnable = true;
        private bool _IsSaveEnable = false;
        private bool _IsCancelEnable = false;
        private bool _IsCloseEnable = true;
        private string _ViewTitle = "";
        private int _intbusinessProcessId;
        private bool _isBusy = false;
        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation go ahead without asking.
        /// </summary>
        private bool _confirmNavigation;
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Live header bound to the form. ClearAll replaces it, while a double-click and Cancel
        /// during Edit copy values into it.
        /// </summary>
        private dbmlWMReceiptJumping _objdbmlWMReceiptJumpingRow = new dbmlWMReceiptJumping();
        private dbmlWMReceiptJumping _objGlobaldbmlWMReceiptJumpingRow = new dbmlWMReceiptJumping();
        /// <summary>
        /// Live receipts bound to the grid; Save sends this very collection as the details of the
        /// request.
        /// </summary>
        private ObservableCollection<dbmlWMReceiptJumpingDetail> _objdbmlWMReceiptJumpingDetailList = new ObservableCollection<dbmlWMReceiptJumpingDetail>();
        private ObservableCollection<dbmlWMReceiptJumpingDetail> _objGlobaldbmlWMReceiptJumpingDetailList = new ObservableCollection<dbmlWMReceiptJumpingDetail>();
        /// <summary>
        /// Focused receipt, kept by oncmdFocusedRowChanged; it is null when the focused row is not
        /// a receipt, and the grid Edit and Delete commands then do nothing.
        /// </summary>
        private dbmlWMReceiptJumpingDetail _objdbmlWMReceiptJumpingDetailRow;
        /// <summary>
        /// Headers listed in the search grid, replaced by each successful get-all answer.
        /// </summary>
        private ObservableCollection<dbmlWMReceiptJumping> _objdbmlWMReceiptJumpingList = new ObservableCollection<dbmlWMReceiptJumping>();

        /// <summary>
        /// The last search answer: the saved receipt jumpings with their receipts.
        /// </summary>
        returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping = new returndbmlWMReceiptJumping();

        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }

        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }

        public bool IsAddEnable
        {
            get { return _IsAddEnable; }
            set
            {
                _IsAddEnable = value;
                RaisePropertyChanged("IsAddEnable");
            }
        }

        public bool IsEditEnable
        {
            get { return _IsEditEnable; }
            set
            {
                _IsEditEnable = value;
                RaisePropertyChanged("IsEditEnable");
            }
        }

        public bool IsDeleteEnable
        {
            get { return _IsDeleteEnable; }
            set
            {
                _IsDeleteEnable = value;
                RaisePropertyChanged("IsDeleteEnable");
            }
        }

        public bool IsSearchEnable
        {
            get { return _IsSearchEnable; }
            set
            {
                _IsSearchEnable = value;
                RaisePropertyChanged("IsSearchEnable");
            }
        }

        public bool IsSaveEnable
        {
            get { return _IsSaveEnable; }
            set
            {
                _IsSaveEnable = value;
                RaisePropertyChanged("IsSaveEnable");
            }
        }

        public bool IsCancelEnable
        {
            get { return _IsCancelEnable; }
            set
            {
                _IsCancelEnable = value;
                RaisePropertyChanged("IsCancelEnable");
            }
        }

        public bool IsCloseEnable
        {
            get { return _IsCloseEnable; }
            set
            {
                _IsCloseEnable = value;
                RaisePropertyChanged("IsCloseEnable");
            }
        }

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }

        /// <summary>
        /// Set around the synchronous save call and around the get-all request; for get-all it is
        /// cleared in the completion handler's finally block.
        /// </summary>
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        public dbmlWMReceiptJumping objdbmlWMReceiptJumpingRow
        {
            get { return _objdbmlWMReceiptJumpingRow; }
            set
            {
                _objdbmlWMReceiptJumpingRow = value;
                RaisePropertyChanged("objdbmlWMReceiptJumpingRow");
            }
        }

        /// <summary>
        /// A copy of the loaded header that Cancel during Edit copies back.
        /// </summary>
        public dbmlWMReceiptJumping objGlobaldbmlWMReceiptJumpingRow
        {
            get { return _objGlobaldbmlWMReceiptJumpingRow; }
            set { _objGlobaldbmlWMReceiptJumpingRow = value; }
        }

        public ObservableCollection<dbmlWMReceiptJumpingDetail> objdbmlWMReceiptJumpingDetailList
        {
            get { return _objdbmlWMReceiptJumpingDetailList; }
            set
            {
                _objdbmlWMReceiptJumpingDetailList = value;
                RaisePropertyChanged("objdbmlWMReceiptJumpingDetailList");
            }
        }

        /// <summary>
        /// A copy of the loaded receipts that Cancel during Edit puts back.
        /// </summary>
        public ObservableCollection<dbmlWMReceiptJumpingDetail> objGlobaldbmlWMReceiptJumpingDetailList
        {
            get { return _objGlobaldbmlWMReceiptJumpingDetailList; }
            set { _objGlobaldbmlWMReceiptJumpingDetailList = value; }
        }

        public dbmlWMReceiptJumpingDetail objdbmlWMReceiptJumpingDetailRow
        {
            get { return _objdbmlWMReceiptJumpingDetailRow; }
            set
            {
                _objdbmlWMReceiptJumpingDetailRow = value;
                RaisePropertyChanged("objdbmlWMReceiptJumpingDetailRow");
            }
        }

        public ObservableCollection<dbmlWMReceiptJumping> objdbmlWMReceiptJumpingList
        {
            get { return _objdbmlWMReceiptJumpingList; }
            set
            {
                _objdbmlWMReceiptJumpingList = value;
                RaisePropertyChanged("objdbmlWMReceiptJumpingList");
            }
        }

        #endregion

        /// <summary>
        /// Wires each command to its handler; an exception here is reported through the shared
        /// exception message box instead of propagating to the caller.
        /// </summary>
        public WMReceiptJumpingViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // The field is readonly, so it can only be assigned in the constructor.
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                cmdbtnEvent = new DelegateCommand(oncmdbtnEvent);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
                cmdMouseDoubleClickSearch = new DelegateCommand(oncmdMouseDoubleClickSearch);
                cmdAdd = new DelegateCommand(oncmdAdd);
                cmdEdit = new DelegateCommand(oncmdEdit);
                cmdDelete = new DelegateCommand(oncmdDelete);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region Command

        public ICommand cmdbtnEvent { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        /// <summary>
        /// The screen's buttons, told apart by their command parameter.
        /// </summary>
        void oncmdbtnEvent(object obj)
        {
            try
            {
                // A null parameter is ignored, and any other value is matched on its string form;
                // text matching no case falls through with no effect.
                if (obj == null) return;
                switch (obj.ToString())
                {
                    case "Add":
                        {
                            // Clearing first resets the key to 0 and replaces both the live and
                            // snapshot objects, so a new record starts with none of the previous
                            // one's values.
                            ClearAll();
                            IsAdd = true; IsEdit = false;
                            // The argument order is Add, Edit, Delete, Search, Save, Cancel, Close.
                            ButtonEnableDisable(false, false, false, false, true, true, true);
                            EnableControl = true;
                            // Date defaults to today with the time part stripped.
                            objdbmlWMReceiptJumpingRow.JumpingDate = DateTime.Now.Date;
                            // Messenger delivers this string only to recipients registered under
                            // the same token.
                            Messenger.Default.Send<string>("txtSDate", "WMReceiptJumpingViewModel");
                            break;
                        }
                    case "Edit":
                        {
                            // Edit keeps working on the live objects; the snapshot taken at load
                            // or save is what Cancel restores.
                            IsAdd = false; IsEdit = true;
                            EnableControl = true;
                            ButtonEnableDisable(false, false, false, false, true, true, true);
                            Messenger.Default.Send<string>("txtSDate", "WMReceiptJumpingViewModel");
                            break;
                        }
                    case "Delete":
                        {
                            // Deletes by the current key, which a double-click or a successful
                            // Save set; StatusId 1 is read as success.
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                returndbmlStatus objreturndbmlStatus = Agent.WMReceiptJumpingDelete(intPKWMReceiptJumpingId);
                                if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                                {
                                    // After deleting, only Add, Search and Close stay enabled, as
                                    // on an empty screen.
                                    ButtonEnableDisable(true, false, false, true, false, false, true);
                                    EnableControl = false;
                                    ClearAll();
                                    commonStatic.MessageBoxInformation("Delete Successfully!");
                                }
                                else
                                {
                                    commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                                }
                            }
                            break;
                        }
                    case "Save":
                        {
                            // The && short-circuits, so the confirmation is asked only when
                            // validation passes.
                            if (CheckValidate() && commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                // Audit fields must be stamped before the header is packed into
                                // the request below.
                                SetSave();
                                returndbmlWMReceiptJumping objSavereturndbmlWMReceiptJumping = new returndbmlWMReceiptJumping();
                                // Header goes as a one-item collection; the receipts go as the
                                // live collection, rows removed in the grid included as absent.
                                objSavereturndbmlWMReceiptJumping.objdbmlWMReceiptJumping = new ObservableCollection<dbmlWMReceiptJumping> { objdbmlWMReceiptJumpingRow };
                                objSavereturndbmlWMReceiptJumping.objdbmlWMReceiptJumpingDetail = objdbmlWMReceiptJumpingDetailList;
                                isBusy = true;
                                // Save is enabled only in Add or Edit mode, so when IsAdd is false
                                // this is an edit of the loaded record.
                                returndbmlStatus objreturndbmlStatus = IsAdd ? Agent.WMReceiptJumpingInsert(objSavereturndbmlWMReceiptJumping) : Agent.WMReceiptJumpingEdit(objSavereturndbmlWMReceiptJumping);
                                // Cleared right after the call returns; if the call throws, the
                                // catch block clears it instead.
                                isBusy = false;
                                if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                                {
                                    // The service answers the header's key in PKTableId; Edit and Delete use it.
                                    intPKWMReceiptJumpingId = objreturndbmlStatus.objPKTable.PKTableId;
                                    objdbmlWMReceiptJumpingRow.WMReceiptJumpingId = intPKWMReceiptJumpingId;
                                    IsAdd = IsEdit = false;
                                    EnableControl = false;
                                    AllowGridEdit = false;
                                    // Snapshot of the saved state, so a later Edit then Cancel
                                    // returns to what was just stored.
                                    TakeSnapshot();
                                    // With a saved record shown, Add, Edit, Delete, Search and
                                    // Close are enabled.
                                    ButtonEnableDisable(true, true, true, true, false, false, true);
                                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                }
                                else
                                {
                                    commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                                }
                            }
                            break;
                        }
                    case "Cancel":
                        {
                            // Two separate checks. Add and Edit each set one flag and clear the
                            // other, so at most one branch runs.
                            if (IsAdd)
                            {
                                // Cancelling an add throws away the whole unsaved record, key
                                // included.
                                ClearAll();
                                ButtonEnableDisable(true, false, false, true, false, false, true);
                            }
                            if (IsEdit)
                            {
                                // Edit works on the live rows, so Cancel copies the snapshots back.
                                GeneralColl<dbmlWMReceiptJumping>.CopyObject(objGlobaldbmlWMReceiptJumpingRow, objdbmlWMReceiptJumpingRow);
                                // A fresh copy is taken, so the snapshot itself stays untouched
                                // for a later Edit then Cancel.
                                objdbmlWMReceiptJumpingDetailList = CopyDetails(objGlobaldbmlWMReceiptJumpingDetailList);
                                ButtonEnableDisable(true, true, true, true, false, false, true);
                            }
                            IsAdd = IsEdit = false;
                            EnableControl = false;
                            AllowGridEdit = false;
                            break;
                        }
                    case "Search":
                        {
                            isBusy = true;
                            // The search window opens in WMReceiptJumpingGetAllCompleted, not
                            // here, once the answer arrives.
                            Agent.WMReceiptJumpingGetAll(WMReceiptJumpingGetAllCompleted);
                            break;
                        }
                    case "CloseSearch":
                        {
                            // Hides the window without changing the record on screen.
                            ShowSearchWindow(false);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Clears the busy flag in case the exception came after it was set.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void ShowSearchWindow(bool blnShow)
        {
            if (blnShow)
            {
                objcwWMReceiptJumpingSearchView.ShowHandlerDialog();
            }
            else
            {
                objcwWMReceiptJumpingSearchView.HideHandlerDialog();
            }
        }

        void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            // Only the first load event with arguments captures the window; later loads keep the
            // window captured first.
            if (obj != null && objcwWMReceiptJumpingSearchView == null)
            {
                objcwWMReceiptJumpingSearchView = (cwWMReceiptJumpingSearchView)obj.OriginalSource;
            }
        }

        /// <summary>
        /// A double-click on a row of the search grid shows that receipt jumping and its receipts.
        /// </summary>
        void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                GridControl grdSearch = obj as GridControl;
                // Acts only for the search grid, on a focused data row (a handle of 0 or more)
                // whose key cell holds a value.
                if (grdSearch != null && grdSearch.Name == "grdWMReceiptJumping" && grdSearch.View.FocusedRowHandle >= 0 && grdSearch.GetFocusedRowCellValue("WMReceiptJumpingId") != null)
                {
                    int intWMReceiptJumpingId = Convert.ToInt32(grdSearch.GetFocusedRowCellValue("WMReceiptJumpingId"));
                    ClearAll();
                    // Looks the header up in the cached search answer by key; First throws if the
                    // key is missing, and the catch block then hides the window and reports the
                    // error.
                    GeneralColl<dbmlWMReceiptJumping>.CopyObject(objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumping.First(j => j.WMReceiptJumpingId == intWMReceiptJumpingId), objdbmlWMReceiptJumpingRow);
                    // Receipts are filtered from the same cached answer by header key: for key 7,
                    // only detail rows whose WMReceiptJumpingId is 7 are kept.
                    objdbmlWMReceiptJumpingDetailList = new ObservableCollection<dbmlWMReceiptJumpingDetail>(objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumpingDetail.Where(d => d.WMReceiptJumpingId == intWMReceiptJumpingId));
                    intPKWMReceiptJumpingId = intWMReceiptJumpingId;
                    // Records the loaded state, so Cancel after a later Edit can bring it back.
                    TakeSnapshot();
                    IsAdd = IsEdit = false;
                    EnableControl = false;
                    ButtonEnableDisable(true, true, true, true, false, false, true);
                }
                // The window closes on any double-click, even one that loaded nothing.
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Details grid

        /// <summary>
        /// Receipts are added and edited in the grid only while the receipt jumping is added or edited; they
        /// are stored with it on Save.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (!EnableControl)
                {
                    return;
                }
                // The command parameter must be the details grid itself.
                propGrd = (GridControl)obj;
                propGrd.CurrentColumn = propGrd.Columns["ReceiptNo"];
                // Focusing the grid's new-item row makes the editor opened below start a new
                // receipt at the ReceiptNo column.
                propGrd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                propGrd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdEdit(object obj)
        {
            try
            {
                // Editing needs both an unlocked form and a focused receipt.
                if (!EnableControl || objdbmlWMReceiptJumpingDetailRow == null)
                {
                    return;
                }
                propGrd = (GridControl)obj;
                propGrd.CurrentColumn = propGrd.Columns["ReceiptNo"];
                AllowGridEdit = true;
                propGrd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdDelete(object obj)
        {
            try
            {
                if (!EnableControl || objdbmlWMReceiptJumpingDetailRow == null)
                {
                    return;
                }
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                {
                    // Removes the receipt from the live list only. The server sees it gone at
                    // Save, and Cancel during Edit brings it back from the snapshot.
                    objdbmlWMReceiptJumpingDetailList.Remove(objdbmlWMReceiptJumpingDetailRow);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// A receipt needs its number, once per receipt jumping.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                dbmlWMReceiptJumpingDetail objRow = obj.Row as dbmlWMReceiptJumpingDetail;
                if (objRow == null)
                {
                    return;
                }
                // A number of only spaces counts as empty.
                if (string.IsNullOrEmpty(objRow.ReceiptNo) || objRow.ReceiptNo.Trim() == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter \"Receipt No.\".");
                    obj.IsValid = false;
                    return;
                }
                // Numbers are compared trimmed and upper-cased, so " r-10" and "R-10 " clash. The
                // reference check skips the row being validated, and a null number in another row
                // compares as empty.
                if (objdbmlWMReceiptJumpingDetailList.Any(d => d != objRow && (d.ReceiptNo ?? "").Trim().ToUpper() == objRow.ReceiptNo.Trim().ToUpper()))
                {
                    commonStatic.MessageBoxInformation("Duplicate Receipt No. is not Allow!!");
                    obj.IsValid = false;
                    return;
                }
                // Grid editing ends only after a row passes both checks.
                AllowGridEdit = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            // The as-cast gives null when the newly focused row is not a receipt.
            objdbmlWMReceiptJumpingDetailRow = obj.NewRow as dbmlWMReceiptJumpingDetail;
        }

        #endregion

        #region Method

        /// <summary>
        /// One server date stamps both the create and update fields. Only an add zeroes the key and
        /// sets the creation fields and business process id, so an edit keeps the original creation
        /// stamp.
        /// </summary>
        void SetSave()
        {
            DateTime dtServerDate = Agent.GetServerDate();
            if (IsAdd)
            {
                objdbmlWMReceiptJumpingRow.WMReceiptJumpingId = 0;
                objdbmlWMReceiptJumpingRow.BPId = intBusinessProcessId;
                objdbmlWMReceiptJumpingRow.CreateDate = dtServerDate;
                objdbmlWMReceiptJumpingRow.CreateId = SecurityInfoClient.UserId;
            }
            objdbmlWMReceiptJumpingRow.UpdateDate = dtServerDate;
            objdbmlWMReceiptJumpingRow.UpdateId = SecurityInfoClient.UserId;
        }

        /// <summary>
        /// Gathers every missing item into one message before failing; with no godown code and no
        /// receipts, both lines are shown together.
        /// </summary>
        private bool CheckValidate()
        {
            string ErrorMessage = string.Empty;
            if (objdbmlWMReceiptJumpingRow.JumpingDate == null)
            {
                ErrorMessage = ErrorMessage + "enter Date \n";
            }
            if (string.IsNullOrEmpty(objdbmlWMReceiptJumpingRow.GodownCode))
            {
                ErrorMessage = ErrorMessage + "enter Godown Code \n";
            }
            if (objdbmlWMReceiptJumpingDetailList.Count == 0)
            {
                ErrorMessage = ErrorMessage + "enter a Receipt \n";
            }
            if (ErrorMessage != string.Empty)
            {
                commonStatic.MessageBoxInformation(ErrorMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the seven button flags in the order Add, Edit, Delete, Search, Save, Cancel, Close.
        /// </summary>
        private void ButtonEnableDisable(bool blnAdd, bool blnEdit, bool blnDelete, bool blnSearch, bool blnSave, bool blnCancel, bool blnClose)
        {
            IsAddEnable = blnAdd;
            IsEditEnable = blnEdit;
            IsDeleteEnable = blnDelete;
            IsSearchEnable = blnSearch;
            IsSaveEnable = blnSave;
            IsCancelEnable = blnCancel;
            IsCloseEnable = blnClose;
        }

        /// <summary>
        /// Replaces the objects rather than clearing them, so collections already handed out, such
        /// as snapshot copies, keep their rows; the live properties raise change notifications
        /// through their setters.
        /// </summary>
        private void ClearAll()
        {
            intPKWMReceiptJumpingId = 0;
            objdbmlWMReceiptJumpingRow = new dbmlWMReceiptJumping();
            objdbmlWMReceiptJumpingDetailList = new ObservableCollection<dbmlWMReceiptJumpingDetail>();
            objGlobaldbmlWMReceiptJumpingRow = new dbmlWMReceiptJumping();
            objGlobaldbmlWMReceiptJumpingDetailList = new ObservableCollection<dbmlWMReceiptJumpingDetail>();
        }

        /// <summary>
        /// Header values are copied into the existing snapshot object, while the receipts get a new
        /// collection of copied rows.
        /// </summary>
        private void TakeSnapshot()
        {
            GeneralColl<dbmlWMReceiptJumping>.CopyObject(objdbmlWMReceiptJumpingRow, objGlobaldbmlWMReceiptJumpingRow);
            objGlobaldbmlWMReceiptJumpingDetailList = CopyDetails(objdbmlWMReceiptJumpingDetailList);
        }

        /// <summary>
        /// Each receipt is copied into a new instance, so later edits to live rows do not reach the
        /// copy; an empty source yields an empty collection.
        /// </summary>
        private static ObservableCollection<dbmlWMReceiptJumpingDetail> CopyDetails(ObservableCollection<dbmlWMReceiptJumpingDetail> objSource)
        {
            ObservableCollection<dbmlWMReceiptJumpingDetail> objCopy = new ObservableCollection<dbmlWMReceiptJumpingDetail>();
            foreach (dbmlWMReceiptJumpingDetail objDetail in objSource)
            {
                dbmlWMReceiptJumpingDetail objDetailCopy = new dbmlWMReceiptJumpingDetail();
                GeneralColl<dbmlWMReceiptJumpingDetail>.CopyObject(objDetail, objDetailCopy);
                objCopy.Add(objDetailCopy);
            }
            return objCopy;
        }

        /// <summary>
        /// On success the whole answer, headers and receipts, is cached for the double-click
        /// lookup, and the headers are listed in the search grid.
        /// </summary>
        void WMReceiptJumpingGetAllCompleted(object sender, WMReceiptJumpingGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlWMReceiptJumping objSearchreturndbmlWMReceiptJumping = e.Result;
                if (objSearchreturndbmlWMReceiptJumping.objdbmlStatus.StatusId == 1)
                {
                    objreturndbmlWMReceiptJumping = objSearchreturndbmlWMReceiptJumping;
                    objdbmlWMReceiptJumpingList = objSearchreturndbmlWMReceiptJumping.objdbmlWMReceiptJumping;
                    ShowSearchWindow(true);
                }
                else
                {
                    commonStatic.MessageBoxError(objSearchreturndbmlWMReceiptJumping.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Busy is cleared whatever the outcome, since the request was started with it set.
                isBusy = false;
            }
        }

        #endregion

        #region Navigation

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// With confirmation off, navigation continues at once; otherwise the interaction request
        /// asks the user, and the answer is passed to the callback.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }
            this.navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => continuationCallback(c.Confirmed));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // The parameter is read as text, and Convert.ToInt32 turns null into 0.
            var id = navigationContext.Parameters["BusinessProcessId"];
            // This view is reused only when its current business process matches the one
            // requested.
            return CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int Id;
                // TryParse leaves Id at 0 for text that is not a number.
                int.TryParse(id, out Id);
                intBusinessProcessId = Id;
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // With both titles present the form reads "Hindi / English"; otherwise whichever
                // title exists is used, and the business process name when neither does.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                                !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // Raised by name, since CurrentItem is not set through a notifying setter here.
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}
