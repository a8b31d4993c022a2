/*
 * Backs a grid screen that lists, adds, edits and deletes commodity rebate rows for one shop. The
 * shop is chosen by a typed shop number, or through a search child window when the number is "0".
 * Construction starts an asynchronous commodity load and a blocking category load, then wires
 * every command. The get-all command turns the shop number into intFPSId, and every later rebate
 * service call uses that id; its completion handler replaces objListCommodityRebate with the list
 * the server returns. Add and edit only open the grid editor, and saving happens in the
 * row-validation command after field checks and a Yes/No prompt; AllowGridEdit, bbtnAdd, bbtnEdit,
 * propGrd and intRowHandle carry that edit state between the handlers. Prism navigation sets the
 * view title and can ask for confirmation before leaving.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Common;
using System.Collections.Generic;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using MasterModule.ChildWindow;
using Common.WCFDataServiceRefrence;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Common.ServiceAgent.FPSWCFAgent;
#endregion using

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements the Prism navigation interfaces, so the region navigation service asks this
    /// instance before navigating away and informs it on arrival.
    /// </summary>
    public class CommodityRebateViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region constructor
        /// <summary>
        /// Raised by ConfirmNavigationRequest; the view reaches it through
        /// NavigationInteractionRequest to show the prompt and return the user's answer.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Id of the shop whose rebates are shown, with 0 meaning none is resolved yet. Edit,
        /// delete and refresh refuse with a "not Actived" message while it is 0, and add runs only
        /// when it is above 0. It is set from FPSUniqueId by onGetAllCommodityRebate or by a
        /// double-click in the search window.
        /// </summary>
        int intFPSId = 0;
        FPSWCFAgent FPSAgent = new FPSWCFAgent();

        /// <summary>
        /// Filled once, during construction, by CategoryGetAll when the category service reports
        /// status 1.
        /// </summary>
        private ObservableCollection<dbmlSchemeCategoryView> _objdbmlSchemeCategoryView;
        /// <summary>
        /// Starts empty and is replaced as a whole by every successful rebate completion handler.
        /// The only in-place change is removing a declined new row in oncmdValidateRow.
        /// </summary>
        private ObservableCollection<dbmlCommodityRebate> _objListCommodityRebate = new ObservableCollection<dbmlCommodityRebate>();
        /// <summary>
        /// The row last focused or validated. oncmdEdit does nothing while it is null, and
        /// oncmdValidateRow overwrites it with the row being validated.
        /// </summary>
        private dbmlCommodityRebate _dbmlCommodityRebateRow;
        /// <summary>
        /// Filled asynchronously by CommodityGetAllCompleted after OnLoad starts the request.
        /// </summary>
        private ObservableCollection<dbmlCommodity> _objdbmlCommodityList = new ObservableCollection<dbmlCommodity>();
        private ObservableCollection<dbmlActiveHeaderView> _objdbmlActiveHeaderViewList = new ObservableCollection<dbmlActiveHeaderView>();
        /// <summary>
        /// Backing field for IsVisibleOther, which the right-click handler sets together with
        /// IsVisibleAdd.
        /// </summary>
        private bool _blnIsVisibleOther;

        /// <summary>
        /// Service agent used for every call in this class; OnLoad replaces this instance with a
        /// fresh one before the first request.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Search child window captured by oncmdGDLoadSearchActiveFPS. ShowFPSSearchWindow
        /// dereferences it, so that loaded command must have run before a shop number of "0" is
        /// submitted.
        /// </summary>
        ChildWindow.cwActiveFPSForRebateView objcwActiveFPSForRebateView;

        /// <summary>
        /// The three injected services are not kept. OnLoad runs first and does not touch
        /// strShopNo, which starts as "". The empty check is therefore true at construction, and
        /// the "txtShopNo" message goes to recipients registered with the CommodityRebateViewModel
        /// token.
        /// </summary>
        public CommodityRebateViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
                if (strShopNo == "")
                {
                    Messenger.Default.Send<string>("txtShopNo", "CommodityRebateViewModel");
                }

            }
            catch (Exception ex)
            {
                // Every catch in this class reports the assembly name, class name, method name and
                // exception message in a message box. State set before the exception stays as it
                // was.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion constructor


        #region PropertyDefinition

        public ObservableCollection<dbmlSchemeCategoryView> objdbmlSchemeCategoryView
        {
            get
            {
                return _objdbmlSchemeCategoryView;
            }

            set
            {
                this._objdbmlSchemeCategoryView = value;
                this.RaisePropertyChanged("objdbmlSchemeCategoryView");
            }
        }
        public ObservableCollection<dbmlCommodityRebate> objListCommodityRebate
        {
            get
            {
                return _objListCommodityRebate;
            }

            set
            {
                this._objListCommodityRebate = value;
                this.RaisePropertyChanged("objListCommodityRebate");
            }
        }
        public dbmlCommodityRebate dbmlCommodityRebateRow
        {
            get
            {
                return _dbmlCommodityRebateRow;
            }

            set
            {
                this._dbmlCommodityRebateRow = value;
                this.RaisePropertyChanged("dbmlCommodityRebateRow");
            }
        }

        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get
            {
                return _objdbmlCommodityList;
            }

            set
            {
                this._objdbmlCommodityList = value;
                this.RaisePropertyChanged("objdbmlCommodityList");
            }
        }
        public ObservableCollection<dbmlActiveHeaderView> objdbmlActiveHeaderViewList
        {
            get
            {
                return _objdbmlActiveHeaderViewList;
            }

            set
            {
                this._objdbmlActiveHeaderViewList = value;
                this.RaisePropertyChanged("objdbmlActiveHeaderViewList");
            }
        }

        /// <summary>
        /// Bound to the get-all action; it runs onGetAllCommodityRebate, which resolves the shop
        /// number and loads its rebates.
        /// </summary>
        public ICommand cmdGetAllCommodityRebate { get; private set; }
        /// <summary>
        /// Starts the asynchronous commodity fetch and runs the blocking category fetch, then
        /// creates the commands. CategoryGetAll catches its own errors. An exception thrown
        /// directly by CommodityGetAll goes to the constructor's catch and skips the command
        /// assignments.
        /// </summary>
        void OnLoad()
        {
            Agent = new MasterWCFagent();
            Agent.CommodityGetAll(CommodityGetAllCompleted);
            CategoryGetAll();

            this.cmdGetAllCommodityRebate = new DelegateCommand<object>(this.onGetAllCommodityRebate);
            this.cmdAdd = new DelegateCommand<object>(this.oncmdAdd);
            this.cmdDelete = new DelegateCommand<object>(this.oncmdDelete);
            this.cmdEdit = new DelegateCommand<object>(this.oncmdEdit);
            this.cmdRefresh = new DelegateCommand<object>(this.oncmdRefresh);
            // Grid and keyboard events bind through RelayCommand so their typed event args reach
            // the handlers unchanged.
            this.cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(this.oncmdValidateRow);
            this.cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(this.oncmdFocusedRowChanged);
            this.cmdMouseRightButtonUp = new DelegateCommand<object>(this.oncmdMouseRightButtonUp);
            this.cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(this.oncmdPreviewKeyDown);
            this.cmdGDLoadSearchActiveFPS = new RelayCommand<RoutedEventArgs>(this.oncmdGDLoadSearchActiveFPS);
            this.cmdMouseDoubleClick = new DelegateCommand<object>(this.oncmdMouseDoubleClick);
        }

        /// <summary>
        /// False while a shop is being resolved. It becomes true only when a list, insert, edit or
        /// delete response comes back with status 1.
        /// </summary>
        private bool _IsEnabledCommodityRebate = false;

        public bool IsEnabledCommodityRebate
        {
            get { return _IsEnabledCommodityRebate; }
            set { _IsEnabledCommodityRebate = value; this.RaisePropertyChanged("IsEnabledCommodityRebate"); }
        }

        bool _IsOperation = false;
        public bool IsOperation
        {
            get { return _IsOperation; }
            set { _IsOperation = value; this.RaisePropertyChanged("IsOperation"); }
        }

        /// <summary>
        /// Starts true; the right-click handler toggles it to decide whether the Add menu item
        /// shows.
        /// </summary>
        private bool _blnIsVisibleAdd = true;
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set { _blnIsVisibleAdd = value; this.RaisePropertyChanged("IsVisibleAdd"); }
        }

        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set { _blnIsVisibleOther = value; this.RaisePropertyChanged("IsVisibleOther"); }
        }
        private int _intbusinessProcessId;
        public int intBusinessProcessId
        {
            get
            {
                return this._intbusinessProcessId;
            }
            set
            {
                this._intbusinessProcessId = value;
                base.RaisePropertyChanged(() => this.intBusinessProcessId);
            }
        }

        private string _ViewTitle = "";

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// True from the moment add or edit opens the editor until validation finishes, Escape is
        /// pressed or focus moves to a different row id. Validation saves only while it is true.
        /// </summary>
        bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                this.RaisePropertyChanged("AllowGridEdit");
            }
        }

        /// <summary>
        /// Marks that the current edit began from Add. bbtnEdit marks the Edit case. The
        /// right-click handler checks both to tell edit mode from browse mode.
        /// </summary>
        bool _bbtnAdd = false;
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                this.RaisePropertyChanged("bbtnAdd");
            }
        }

        bool _bbtnEdit = false;
        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                this.RaisePropertyChanged("bbtnEdit");
            }
        }

        /// <summary>
        /// Focused row handle recorded when add or edit starts, and decremented after a delete is
        /// confirmed. CommodityRebateEditCompleted restores focus to it. Unlike the other
        /// properties, it raises no change notification.
        /// </summary>
        int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }

        bool _isBusy = false;
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        private string _txtHeader;
        public string txtHeader
        {
            get { return _txtHeader; }
            set
            {
                this._txtHeader = value;
                base.RaisePropertyChanged("txtHeader");
            }
        }

        private string _strMessage;
        public string strMessage
        {
            get { return _strMessage; }

            set
            {
                _strMessage = value;
                base.RaisePropertyChanged("strMessage");
            }
        }
        private string _lblValidation;
        public string lblValidation
        {
            get
            {
                return this._lblValidation;
            }

            set
            {
                this._lblValidation = value;
                base.RaisePropertyChanged("lblValidation");
            }
        }

        /// <summary>
        /// An empty value means no shop was entered, and "0" (after trimming) opens the search
        /// window instead of a direct lookup. It is not updated when a shop is picked in the search
        /// window.
        /// </summary>
        string _strShopNo = "";
        public string strShopNo
        {
            get { return _strShopNo; }
            set
            {
                _strShopNo = value;
                this.RaisePropertyChanged("strShopNo");
            }
        }
        string _strShopName = "";
        public string strShopName
        {
            get { return _strShopName; }
            set
            {
                _strShopName = value;
                this.RaisePropertyChanged("strShopName");
            }
        }

        /// <summary>
        /// Grid captured by oncmdAdd or oncmdEdit. SetFocusedGridColumn, the Return-key branch, the
        /// update-decline branch and CommodityRebateEditCompleted all use it, so they depend on add
        /// or edit having run at least once.
        /// </summary>
        private GridControl _Propgrd;
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                this._Propgrd = value;
            }
        }

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<KeyEventArgs> cmdRefreshLookup { get; private set; }




        /// <summary>
        /// The command parameter is the rebate grid. Nothing is saved here: focus moves to the
        /// grid's new-item row and the WEFDate editor opens. The insert happens later, when the
        /// grid raises row validation.
        /// </summary>
        void oncmdAdd(object obj)
        {
            try
            {
                if (intFPSId > 0)
                {
                    GridControl grd1 = (GridControl)obj;
                    this.propGrd = (GridControl)obj;
                    // Records the row focused before the move to the new-item row.
                    this.intRowHandle = propGrd.View.FocusedRowHandle;
                    grd1.CurrentColumn = grd1.Columns["WEFDate"];
                    // The edit flags are set after this focus move. If the move raises
                    // focused-row-changed, that handler clears the flags when row ids differ, and
                    // setting them afterwards keeps them in force.
                    grd1.View.FocusedRowHandle = DevExpress.Xpf.Grid.GridControl.NewItemRowHandle;
                    this.AllowGridEdit = true;
                    this.bbtnAdd = true;
                    this.bbtnEdit = false;
                    grd1.View.ShowEditor();
                }
                else
                {
                    commonStatic.MessageBoxInformation("This Shop No. " + strShopNo + " is not Actived.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same editor setup as add, but on the focused existing row with bbtnEdit set. The update
        /// itself is sent from oncmdValidateRow.
        /// </summary>
        void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd1 = (GridControl)obj;
                if (this.dbmlCommodityRebateRow == null)
                {
                    return;
                }
                if (intFPSId == 0)
                {
                    commonStatic.MessageBoxInformation("This Shop No. " + strShopNo + " is not Actived.");
                    return;
                }
                this.propGrd = (GridControl)obj;
                this.intRowHandle = propGrd.View.FocusedRowHandle;
                grd1.CurrentColumn = grd1.Columns["WEFDate"];
                this.AllowGridEdit = true;
                this.bbtnAdd = false;
                this.bbtnEdit = true;
                grd1.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Expects the grid's selected items as an ObservableCollection&lt;object&gt;, and deletes
        /// only the first one. With an empty selection the first item is null, so reading its id
        /// throws and the catch reports it.
        /// </summary>
        void oncmdDelete(object obj)
        {
            try
            {
                if (intFPSId == 0)
                {
                    commonStatic.MessageBoxInformation("This Shop No. " + strShopNo + " is not Actived.");
                    return;
                }
                if (obj != null)
                {
                    ObservableCollection<object> objListSelectedItem = new ObservableCollection<object>(obj as ObservableCollection<object>);
                    dbmlCommodityRebate dbmlCommodityRebateRow = (dbmlCommodityRebate)objListSelectedItem.FirstOrDefault();
                    int dbmlCommodityRebateId = dbmlCommodityRebateRow.CommodityRebateId;
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        Agent.CommodityRebateDeleteGetByCommodityRebateIdFPSId(dbmlCommodityRebateId, intFPSId, CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompleted);
                        // Moves the remembered handle one row up, for example from 3 to 2. The
                        // value is applied only when CommodityRebateEditCompleted later restores
                        // focus.
                        intRowHandle = intRowHandle - 1;
                    }
                    else
                    {
                        // Declining the delete reloads the shop's rebates from the server, which
                        // also discards any unsaved local grid changes.
                        Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the current shop's rebates. The parameter is only checked for null and is
        /// otherwise ignored.
        /// </summary>
        void oncmdRefresh(object obj)
        {
            try
            {
                if (intFPSId == 0)
                {
                    commonStatic.MessageBoxInformation("This Shop No. " + strShopNo + " is not Actived.");
                    return;
                }
                if (obj != null)
                {
                    Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Ends edit mode only when the focused row's CommodityRebateId changes; a null row counts
        /// as id 0. Moving from id 12 to id 7 clears the flags. Moving between a null row and a row
        /// whose id is still 0 keeps them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int OldRowCommodityRebateId = 0;
                int NewRowCommodityRebateId = 0;
                this.dbmlCommodityRebateRow = (dbmlCommodityRebate)obj.NewRow;
                dbmlCommodityRebate NewRow = (dbmlCommodityRebate)obj.NewRow;
                dbmlCommodityRebate OldRow = (dbmlCommodityRebate)obj.OldRow;
                if (NewRow != null)
                {
                    NewRowCommodityRebateId = NewRow.CommodityRebateId;
                }
                if (OldRow != null)
                {
                    OldRowCommodityRebateId = OldRow.CommodityRebateId;
                }
                if (OldRowCommodityRebateId != NewRowCommodityRebateId)
                {
                    this.AllowGridEdit = false;
                    this.bbtnAdd = this.bbtnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when the grid validates a row. A save is attempted only when AllowGridEdit is true.
        /// The fields are checked in order WEFDate, CommodityId, CatogeryId, Rebate. The first
        /// failure shows a message, reopens that column's editor, marks the row invalid and returns
        /// with AllowGridEdit still true, so the user can correct the value.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlCommodityRebateRow = (dbmlCommodityRebate)obj.Row;

                    if (dbmlCommodityRebateRow != null && this.AllowGridEdit)
                    {
                        DateTime dt = dbmlCommodityRebateRow.WEFDate;
                        // Whether the date counts as missing is decided by
                        // commonStatic.IsDateNull.
                        if (commonStatic.IsDateNull(dbmlCommodityRebateRow.WEFDate))
                        {
                            commonStatic.MessageBoxInformation("Please enter \" WEF Date\".");
                            SetFocusedGridColumn("WEFDate");
                            obj.IsValid = false;
                            return;
                        }
                        int _intCommodityId = dbmlCommodityRebateRow.CommodityId;
                        if (dbmlCommodityRebateRow.CommodityId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please select \"Commodity \".");
                            SetFocusedGridColumn("CommodityId");
                            obj.IsValid = false;
                            return;
                        }
                        int _intCatogeryId = dbmlCommodityRebateRow.CatogeryId;
                        if (dbmlCommodityRebateRow.CatogeryId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please select \"Catogory \".");
                            SetFocusedGridColumn("CatogeryId");
                            obj.IsValid = false;
                            return;
                        }
                        // Rebate is nullable and only a missing value is rejected; a rebate of 0
                        // passes.
                        if (!dbmlCommodityRebateRow.Rebate.HasValue)
                        {
                            commonStatic.MessageBoxInformation("Please select \"Rebate \".");
                            SetFocusedGridColumn("Rebate");
                            obj.IsValid = false;
                            return;
                        }

                        // A negative handle is treated as the grid's new-item row, which becomes
                        // an insert. Existing rows have handles 0 and up and become updates.
                        if (obj.RowHandle < 0)
                        {
                            dbmlCommodityRebateRow.CommodityRebateId = 0;
                            // The row is stamped with the current shop's id, whatever value the
                            // grid held, so it is saved under the shop on screen.
                            dbmlCommodityRebateRow.FPSId = intFPSId;
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                Agent.CommodityRebateInsert(dbmlCommodityRebateRow, CommodityRebateInsertCompleted);
                            }
                            else
                            {
                                // On decline the unsaved new row is taken out of the bound list,
                                // and the list is then re-requested from the server.
                                objListCommodityRebate.Remove(dbmlCommodityRebateRow);
                                Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                            }
                        }
                        else
                        {
                            dbmlCommodityRebateRow.FPSId = intFPSId; ;
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                Agent.CommodityRebateEdit(dbmlCommodityRebateRow, CommodityRebateEditCompleted);
                            }
                            else
                            {
                                Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                                // Focus goes back to the edited row's handle right away, on the
                                // list present before the asynchronous reload returns.
                                propGrd.View.FocusedRowHandle = obj.RowHandle;
                            }
                        }
                    }
                    // Leaves edit mode after any save, after any decline, and also when validation
                    // ran while not in edit mode.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only an exactly empty string fails; a value of spaces passes here. On failure it also
        /// sends the "txtShopNo" message with the same token as the constructor.
        /// </summary>
        bool CheckValidate()
        {
            if (strShopNo == "")
            {
                commonStatic.MessageBoxInformation("Please enter shop no.");
                Messenger.Default.Send<string>("txtShopNo", "CommodityRebateViewModel");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// "0" opens the search window and keeps the previous intFPSId until a row is picked. Any
        /// other number is looked up with a blocking call. With status 1, intFPSId and strShopName
        /// are reset first, then taken from the first active header. For example, a header with
        /// FPSUniqueId 57 makes intFPSId 57 and requests that shop's rebates. With no header, the
        /// grid is emptied and intFPSId stays 0, blocking edit, delete and refresh.
        /// </summary>
        private void onGetAllCommodityRebate(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    if (strShopNo.Trim() == "0")
                    {
                        IsEnabledCommodityRebate = false;
                        ShowFPSSearchWindow(true);
                    }
                    else
                    {
                        IsEnabledCommodityRebate = false;
                        returndbmlActiveFPS _returndbmlActiveFPS = Agent.ActiveFPSDetailsGetByShopNo(strShopNo);
                        if (_returndbmlActiveFPS != null && _returndbmlActiveFPS.objdbmlStatus.StatusId == 1)
                        {
                            strShopName = "";
                            intFPSId = 0;
                            if (_returndbmlActiveFPS.objdbmlActiveHeaderView != null && _returndbmlActiveFPS.objdbmlActiveHeaderView.Count > 0)
                            {
                                intFPSId = Convert.ToInt32(_returndbmlActiveFPS.objdbmlActiveHeaderView.FirstOrDefault().FPSUniqueId);
                                strShopName = _returndbmlActiveFPS.objdbmlActiveHeaderView.FirstOrDefault().ShopName;
                                Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                            }
                            else
                            {
                                objListCommodityRebate = new ObservableCollection<dbmlCommodityRebate>();
                                commonStatic.MessageBoxInformation("This Shop No. " + strShopNo + " is not Actived.");
                            }
                        }
                        else
                        {
                            commonStatic.MessageBoxError(_returndbmlActiveFPS.objdbmlStatus.Status);
                        }
                    }
                }
                else
                {
                    // Clears the busy flag when the shop number check fails.
                    isBusy = false;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Chooses which context-menu items show. In add or edit mode both are hidden and editing
        /// stays on. In browse mode on the grid: with no shop entered, both are hidden and the user
        /// is prompted. With a data row focused (handle 0 or more), both show. Otherwise only Add
        /// shows.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type _type = obj.GetType();

                    if (bbtnAdd || bbtnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Compares the simple type name, so only an object whose runtime type is
                        // named exactly GridControl takes this branch.
                        if (_type.Name == "GridControl")
                        {
                            GridControl grd = (GridControl)obj;
                            if (strShopNo == "")
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                commonStatic.MessageBoxInformation("Please enter shop no.");
                                Messenger.Default.Send<string>("txtShopNo", "CommodityRebateViewModel");
                                return;
                            }
                            if (grd != null)
                            {
                                if (grd.View.FocusedRowHandle >= 0)
                                {

                                    IsVisibleOther = true;
                                    IsVisibleAdd = true;
                                }
                                else
                                {
                                    IsVisibleOther = false;
                                    IsVisibleAdd = true;
                                }
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Escape cancels: it clears the operation and edit flags and reloads the list, dropping
        /// unsaved grid edits; it makes that request even while intFPSId is 0. Return commits the
        /// pending edit only when the current column is Rebate and the focused row is the last
        /// visible one. For example, with 4 visible rows this means focus handle 3.
        /// </summary>
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == System.Windows.Input.Key.Escape)
                {
                    this.IsOperation = false;
                    this.bbtnAdd = false;
                    this.bbtnEdit = false;
                    this.AllowGridEdit = false;
                    Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                }
                if (obj.Key == System.Windows.Input.Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["Rebate"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reacts only to F5. The source's ToString text decides whether it is read as a TableView
        /// or a LookUpEdit, and that control's Name then selects a switch case.
        /// </summary>
        private void oncmdRefreshLookup(KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.F5)
                {
                    if (e != null)
                    {
                        object item = null;

                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.TableView")
                        {
                            item = ((TableView)e.Source).Name;
                        }
                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.LookUp.LookUpEdit")
                        {
                            item = ((LookUpEdit)e.Source).Name;
                        }

                        string str = Convert.ToString(item);
                        switch (str)
                        {
                            case "lkpDistrict":
                                break;
                            case "lkpIsland":
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reopens the editor in the named column. It uses propGrd, which add or edit set before
        /// validation could call this method.
        /// </summary>
        void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// Blocking call that loads the categories for the scheme types returned by
        /// CommonHardCodeFunctions.GetTPDSSchemeType. Any status other than 1 shows the server's
        /// status text.
        /// </summary>
        void CategoryGetAll()
        {
            try
            {
                returndbmlCommodityCategory _returndbmlCommodityCategory = Agent.CommodityCategoryGetBySchemeTypeIdsInList(CommonHardCodeFunctions.GetTPDSSchemeType());
                if (_returndbmlCommodityCategory != null && _returndbmlCommodityCategory.objdbmlStatus.StatusId == 1)
                {
                    this.objdbmlSchemeCategoryView = _returndbmlCommodityCategory.objdbmlSchemeCategoryView;
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlCommodityCategory.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<RoutedEventArgs> cmdGDLoadSearchActiveFPS { get; private set; }
        /// <summary>
        /// Keeps the first search child window passed in through OriginalSource; later loaded
        /// events do not replace it.
        /// </summary>
        void oncmdGDLoadSearchActiveFPS(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (objcwActiveFPSForRebateView == null)
                {
                    objcwActiveFPSForRebateView = (ChildWindow.cwActiveFPSForRebateView)obj.OriginalSource;
                }
            }
        }

        /// <summary>
        /// Shows or hides the captured search window. A call made before the window was captured
        /// fails, and the catch reports it.
        /// </summary>
        private void ShowFPSSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwActiveFPSForRebateView.ShowHandlerDialog();
                }
                else
                {
                    objcwActiveFPSForRebateView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        public ICommand cmdMouseDoubleClick { get; private set; }
        /// <summary>
        /// Handles only a double-click on the grid named grdActiveFPS. With a data row focused and
        /// a non-null HeaderId, it takes that shop's id and name, requests its rebates and closes
        /// the window; otherwise the window stays shown. Any exception closes the window before it
        /// is reported.
        /// </summary>
        void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is GridControl)
                    {
                        GridControl grd = new GridControl();
                        grd = obj as GridControl;
                        if (grd.Name == "grdActiveFPS")
                        {
                            if (grd.View.FocusedRowHandle >= 0 && grd.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object _rowData = grd.GetFocusedRow();
                                // The focused row arrives wrapped in a DevExpress thread-safe
                                // proxy, and OriginalRow gives the underlying
                                // edmxActiveFPSHeaderView.
                                edmxActiveFPSHeaderView obj_dbmlActiveFPS = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)_rowData).OriginalRow as edmxActiveFPSHeaderView;
                                strShopName = "";
                                intFPSId = 0;
                                intFPSId = Convert.ToInt32(obj_dbmlActiveFPS.FPSUniqueId);
                                strShopName = obj_dbmlActiveFPS.ShopName;
                                Agent.CommodityRebateGetByFPSId(intFPSId, CommodityRebateGetByFPSIdCompleted);
                                ShowFPSSearchWindow(false);
                            }
                            else
                            {
                                ShowFPSSearchWindow(true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowFPSSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Completion of the commodity request started in OnLoad. Status 1 replaces the commodity
        /// list; anything else shows the server's status text.
        /// </summary>
        void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity _returndbmlCommodity = e.Result;
                if (_returndbmlCommodity.objdbmlStatus.StatusId == 1)
                {
                    this.objdbmlCommodityList = _returndbmlCommodity.objdbmlCommodity;
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlCommodity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shared completion for every list reload: get-all, search pick, refresh, Escape and
        /// declined saves or deletes. It replaces the list and enables the grid. An empty result
        /// also shows a "not found" notice, so an empty shop triggers it on every reload.
        /// </summary>
        void CommodityRebateGetByFPSIdCompleted(object sender, CommodityRebateGetByFPSIdCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodityRebate _returndbmlCommodityRebate = e.Result;
                if (_returndbmlCommodityRebate.objdbmlStatus.StatusId == 1)
                {
                    objListCommodityRebate = _returndbmlCommodityRebate.objdbmlCommodityRebate;
                    IsEnabledCommodityRebate = true;
                    if (objListCommodityRebate.Count == 0)
                    {
                        commonStatic.MessageBoxInformation("Rebate Detail  Not Found.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlCommodityRebate.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// After a successful update, focus returns to the handle recorded when edit started. That
        /// handle may have been lowered by an earlier delete.
        /// </summary>
        public void CommodityRebateEditCompleted(object sender, CommodityRebateEditCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodityRebate _returndbmlCommodityRebate = e.Result;
                if (_returndbmlCommodityRebate.objdbmlStatus.StatusId == 1)
                {
                    objListCommodityRebate = _returndbmlCommodityRebate.objdbmlCommodityRebate;
                    IsEnabledCommodityRebate = true;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlCommodityRebate.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces the list with the server's copy after an insert; focus is not restored here.
        /// </summary>
        private void CommodityRebateInsertCompleted(object sender, CommodityRebateInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodityRebate _returndbmlCommodityRebate = e.Result;
                if (_returndbmlCommodityRebate.objdbmlStatus.StatusId == 1)
                {
                    objListCommodityRebate = _returndbmlCommodityRebate.objdbmlCommodityRebate;
                    IsEnabledCommodityRebate = true;
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlCommodityRebate.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On success the list is replaced with the server's remaining rows. On failure, a status
        /// text containing "REFERENCE constraint" gives a short "can not be deleted" notice. Other
        /// failures show the raw status, and the current list is left as it was.
        /// </summary>
        void CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompleted(object sender, CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodityRebate _returndbmlCommodityRebate = e.Result;
                if (_returndbmlCommodityRebate.objdbmlStatus.StatusId == 1)
                {
                    IsEnabledCommodityRebate = true;
                    objListCommodityRebate = _returndbmlCommodityRebate.objdbmlCommodityRebate;
                }
                else
                {
                    if (_returndbmlCommodityRebate.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        commonStatic.MessageBoxInformation("This Commodity Rebate can not be deleted.");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(_returndbmlCommodityRebate.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
        /// <summary>
        /// Exposes the confirmation request so the view can show the prompt that
        /// ConfirmNavigationRequest raises.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// While false, navigation away goes ahead without a prompt.
        /// </summary>
        private bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }

            set
            {
                this._confirmNavigation = value;
                base.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism waits for continuationCallback. It is called at once with true, or later with the
        /// user's Confirmed answer.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // triggers a message box if user is trying to navigate away unsaved changes - passes the callback to the view.
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view, so
        /// state such as the shop and list persists between visits.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters. Non-numeric text leaves
        /// intBusinessProcessId at 0 through TryParse, but the Convert.ToInt32 in the lookup then
        /// throws, and this method has no catch. An id that matches no entry leaves CurrentItem
        /// null, so the title step then throws.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters["BusinessProcessId"] != null)
            {
                var id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    int intSelectedTaskId = 0;
                    int.TryParse(id, out intSelectedTaskId);
                    intBusinessProcessId = intSelectedTaskId;
                    this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                    // Title rule: both names give "ViewTitleHindi / ViewTitle". Only one name
                    // gives that one alone. Neither falls back to BusinessProcessName. For
                    // example, an empty ViewTitleHindi with ViewTitle "Rebate" gives "Rebate".
                    if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                    }
                    else
                    {
                        ViewTitle = (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName));
                    }
                    // Notifies bindings of CurrentItem once the item and title have both been set.
                    RaisePropertyChanged("CurrentItem");
                }
            }
        }
    }
}
