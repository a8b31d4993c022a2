/*
 * Backs a WPF screen for maintaining areas under a chosen district and tehsil, shown in a
 * DevExpress grid. District and tehsil lookups are filled by asynchronous calls on a master WCF
 * agent, choosing a district reloads the tehsils, and the area list is fetched for the selected
 * tehsil. The add and edit commands put the grid into edit mode through flag properties. Row
 * validation then checks required fields and duplicates before calling insert or edit, and their
 * callbacks replace the area list with the one the service returns. The grid passed to add or edit
 * is kept in propGrd for later focus changes, and Prism navigation hooks build the title from a
 * business-process id and can ask for confirmation before leaving.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Input;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Unity;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using Common.ServiceAgent.MasterWCFAgent;
using Common;
using Common.SmartePDSService;
using MasterModule.Services;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements Prism's navigation confirmation and navigation awareness; RaisePropertyChanged
    /// and CurrentItem come from VMbase.
    /// </summary>
    public class AreaMasterViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Raised by ConfirmNavigationRequest and exposed through NavigationInteractionRequest so a
        /// binding can show the prompt.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
       
        #region:List,rows and agent

        /// <summary>
        /// District lookup source; replaced as a whole by DistrictGetByStateIdCompleted on each
        /// successful load.
        /// </summary>
        private ObservableCollection<dbmlDistrict> _objdbmlDistrictList;
        public ObservableCollection<dbmlDistrict> objdbmlDistrictList
        {
            get { return _objdbmlDistrictList; }
            set
            {
                _objdbmlDistrictList = value;
                this.RaisePropertyChanged("objdbmlDistrictList");

            }
        }

        /// <summary>
        /// Tehsil lookup source for the current district; replaced as a whole by
        /// TehsilGetByDistrictIdCompleted.
        /// </summary>
        private ObservableCollection<dbmlTehsil> _objListdbmlTehsilGetByDistrictId;
        public ObservableCollection<dbmlTehsil> objListdbmlTehsilGetByDistrictId
        {
            get { return _objListdbmlTehsilGetByDistrictId; }
            set
            {
                _objListdbmlTehsilGetByDistrictId = value;
                this.RaisePropertyChanged("objListdbmlTehsilGetByDistrictId");
            }
        }

        /// <summary>
        /// Grid source of areas for the current tehsil. The fetch, insert, edit and delete
        /// callbacks each replace the whole collection with the server's list, and both duplicate
        /// checks search this collection.
        /// </summary>
        private ObservableCollection<dbmlArea> _objListAreaGetByTehsilId;
        public ObservableCollection<dbmlArea> objListAreaGetByTehsilId
        {
            get { return _objListAreaGetByTehsilId; }
            set
            {
                _objListAreaGetByTehsilId = value;
                this.RaisePropertyChanged("objListAreaGetByTehsilId");
            }
        }

        /// <summary>
        /// Row that validation and editing work on. It is set by focus changes and again by each
        /// row validation, and its AreaId is the one the duplicate checks skip.
        /// </summary>
        private dbmlArea _dbmlAreaRow;
        public dbmlArea dbmlAreaRow
        {
            get { return _dbmlAreaRow; }
            set
            {
                _dbmlAreaRow = value;
                this.RaisePropertyChanged("dbmlAreaRow");
            }
        }

        /// <summary>
        /// Created in OnLoad, and every service call in this class goes through it, so the
        /// intDistrictId setter must not run before OnLoad.
        /// </summary>
        private IMasterWCFagent _Agent;
        public IMasterWCFagent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        private int _intDistrictId;
        private int _intTehsilId;
        /// <summary>
        /// Set after a duplicate is reported during an add or edit, so that later duplicate hits
        /// keep failing validation; only the Escape key clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = false;
        private int _intbusinessProcessId = 0;
        private string _ViewTitle = "";
        private bool _AllowGridEdit = false;
        /// <summary>
        /// bbtnAdd and bbtnEdit record which edit mode the grid is in. The add and edit commands
        /// each set one and clear the other, and focus changes or Escape clear both.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// Focused row handle saved when add or edit begins; AreaEditCompleted puts focus back on
        /// it.
        /// </summary>
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        private GridControl _Propgrd;
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Sets up the agent and the commands, then asks the view to focus the district lookup
        /// while no district is chosen. Any exception is shown in a message box and swallowed, so
        /// construction still completes.
        /// </summary>
        public AreaMasterViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();

                if (intDistrictId == 0)
                {
                    // Sends the lookup name to recipients registered under the AreaViewModel
                    // token; CheckValidate and the right-click handler use the same message for
                    // the district and tehsil lookups.
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("lkpDistrict", "AreaViewModel");
                }

            }

            catch (Exception ex)
            {
                // Reports the assembly, class and method names with the message instead of
                // rethrowing; most handlers below end with this same call.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region: Commands
        /// <summary>
        /// The Prism DelegateCommands receive the grid or the selection as a plain object
        /// parameter, while the RelayCommands below receive typed grid or key event args.
        /// </summary>
        public ICommand cmdGetAllArea { get; private set; }
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdRefreshDistrict { get; private set; }
        public ICommand cmdRefreshTehsil { get; private set; }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<KeyEventArgs> cmdRefreshLookup { get; private set; }
        #endregion

        #region :OnLoad
        /// <summary>
        /// The agent must exist before any command or property setter uses it. The district load
        /// starts here and finishes asynchronously in DistrictGetByStateIdCompleted.
        /// </summary>
        private void OnLoad()
        {
            Agent = new MasterWCFagent();
            // Passes 1 as the state id; the district refresh commands pass the same value.
            Agent.DistrictGetByStateId(1, DistrictGetByStateIdCompleted);
            cmdGetAllArea = new DelegateCommand<object>(this.onGetAllArea);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            cmdRefreshDistrict = new DelegateCommand<object>(oncmdRefreshDistrict);
            cmdRefreshTehsil = new DelegateCommand<object>(oncmdRefreshTehsil);
            cmdRefreshLookup = new RelayCommand<KeyEventArgs>(oncmdRefreshLookup);
        }
        #endregion

        #region Properties
        #region Public Properties

        /// <summary>
        /// Bound to the district lookup; a value of 0 means no district is chosen, which blocks
        /// fetching and the right-click actions.
        /// </summary>
        public int intDistrictId
        {
            get { return _intDistrictId; }
            set
            {
                if (_intDistrictId != value) intTehsilId = 0;
                _intDistrictId = value;
                this.RaisePropertyChanged("intDistrictId");
                // Every assignment reloads the tehsil list, even if the value is unchanged.
                // intTehsilId is reset when the district changes, until the tehsil lookup sets it.
                Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
            }
        }

        /// <summary>
        /// A value of 0 means no tehsil is chosen; CheckValidate, refresh and the context menu all
        /// test for it.
        /// </summary>
        public int intTehsilId
        {
            get { return _intTehsilId; }
            set
            {
                _intTehsilId = value;
                this.RaisePropertyChanged("intTehsilId");
            }
        }

        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged("IsOperation");

            }
        }

        /// <summary>
        /// Shows or hides the Add menu item, and IsVisibleOther does the same for the other menu
        /// items; both are set by the right-click handler.
        /// </summary>
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged("IsVisibleAdd");

            }
        }

        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");

            }
        }

        /// <summary>
        /// Parsed from the navigation parameters in OnNavigatedTo, and 0 when the parameter is not
        /// a number.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);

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

        /// <summary>
        /// Gates row validation: oncmdValidateRow only checks and saves while this is true. Add,
        /// edit and the right-click handler set it, and focus changes, Escape and the end of
        /// validation clear it.
        /// </summary>
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
                
            }
        }

        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");
            }
        }

        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged("bbtnEdit");
            }
        }

        /// <summary>
        /// Raises no change notification; it is only bookkeeping inside this class.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }

       /// <summary>
       /// Reset to false when CheckValidate refuses a fetch.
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
        #endregion

        #region create Custome Property
       public string txtHeader
       {
           get { return _txtHeader; }
           set
           {
               _txtHeader = value;
               RaisePropertyChanged("txtHeader");
           }
       }
        /// <summary>
        /// Holds the last duplicate message set by AreaCodeDuplicacy or AreaNameDuplicacy;
        /// validation shows it when it rejects a duplicate.
        /// </summary>
        public string strMessage
        {
            get { return _strMessage; }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }

        public string lblValidation
        {
            get { return _lblValidation; }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");

            }

        }

        /// <summary>
        /// Grid remembered from the add or edit command. SetFocusedGridColumn, the key handling and
        /// the edit callback all use it, and it stays null until one of those commands has run.
        /// </summary>
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                _Propgrd = value;
            }
        }

        #endregion
        #endregion

        #region Command Methods

        /// <summary>
        /// Starts a new row: saves the current focus, moves focus to the grid's new-item row and
        /// opens the editor on the Area column. Setting bbtnAdd marks the coming validation as an
        /// insert attempt, and AllowGridEdit lets oncmdValidateRow act on it.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Area"];
                // NewItemRowHandle is a negative handle, which is how oncmdValidateRow later tells
                // an insert apart from an update.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            } 
        }

        /// <summary>
        /// Edits the focused row in place and does nothing while no row is tracked in dbmlAreaRow.
        /// Unlike add, it keeps the current focus, and AreaEditCompleted restores that saved
        /// handle.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                
                if (dbmlAreaRow == null)
                { return; }
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Area"];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Expects the selected items as an ObservableCollection of objects and deletes the first
        /// one after confirmation; declining reloads the area list instead.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    ObservableCollection<Object> items = new ObservableCollection<Object>(obj as ObservableCollection<Object>);
                    dbmlArea temp = (dbmlArea)items.FirstOrDefault();
                    int intId = temp.AreaId;
                    if (Common.commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                    // The callback binds the area list that the service returns for this tehsil.
                    Agent.AreaDelete(intId, intTehsilId, AreaDeleteCompleted);
                    // Moves the saved row handle back one row; AreaEditCompleted is the only
                    // reader of that handle.
                    intRowHandle = intRowHandle - 1;
                    }
                    else
                    {
                        Agent.AreaGetByTehsilId(intTehsilId,AreaGetByTehsilIdCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Reloads areas only when the parameter is non-null and both lookups are chosen; each
        /// missing lookup gets its own message, and the district is checked first.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                 if (obj != null)
                    if (intDistrictId > 0)
                    {
                        if (intTehsilId > 0)
                        {
                            Agent.AreaGetByTehsilId(intTehsilId, AreaGetByTehsilIdCompleted);
                        }
                        else
                        {
                            Common.commonStatic.MessageBoxInformation("Please Select Tehsil !");
                        }
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxInformation("Please Select District !");
                    }
                            
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the district list with the same state id that OnLoad uses.
        /// </summary>
        private void oncmdRefreshDistrict(object obj)
        {
            try
            {
                Agent.DistrictGetByStateId(1, DistrictGetByStateIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does nothing while no district is chosen; the intDistrictId setter already reloads
        /// tehsils on each assignment.
        /// </summary>
        private void oncmdRefreshTehsil(object obj)
        {
            try
            {
                if (intDistrictId != 0)
                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Tracks the focused area and leaves edit mode when focus moves between rows with
        /// different AreaIds, with a null row counting as AreaId 0. For example, moving from AreaId
        /// 7 to AreaId 9 clears AllowGridEdit, bbtnAdd and bbtnEdit, while moving between two rows
        /// that both have id 0 leaves them set.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int intOldRowHandle = 0;
                int intNewRowHandle = 0;
                // dbmlAreaRow follows the newly focused row, so the edit command's null check
                // passes once a row with data has been focused.
                dbmlAreaRow = (dbmlArea)obj.NewRow;
                dbmlArea objOldItem = (dbmlArea)obj.NewRow;
                dbmlArea objNewItem = (dbmlArea)obj.OldRow;
                if (objOldItem != null) { intOldRowHandle = objOldItem.AreaId; }
                if (objNewItem != null) { intNewRowHandle = objNewItem.AreaId; }
                if (intOldRowHandle == intNewRowHandle) { }
                else
                {
                    AllowGridEdit = false;
                    bbtnAdd = bbtnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the grid's row validation: checks the required fields, rejects duplicates, then
        /// inserts a new row or updates an existing one after confirmation. Setting IsValid to
        /// false keeps the grid on the row. The early returns skip the AllowGridEdit reset at the
        /// end, so after a failed check the grid stays editable for a correction.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlAreaRow = (dbmlArea)obj.Row;
                    if (dbmlAreaRow != null)
                    {

                        // Outside edit mode the row is neither checked nor saved.
                        if (AllowGridEdit)
                        {
                            string strDescription = dbmlAreaRow.Area;
                            string strCode = dbmlAreaRow.AreaCode;
                            // Required fields are checked in the order English name, Hindi name,
                            // code, and only the first missing one is reported, with its column
                            // focused. AreaHindi is rejected only when null, so an empty string
                            // passes.
                            if (strDescription == null || strDescription == string.Empty)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \" Area English Name\".");
                                SetFocusedGridColumn("Area");
                                obj.IsValid = false;
                                return;
                            }
                            else if (dbmlAreaRow.AreaHindi == null)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \" Area  Hindi Name\".");
                                SetFocusedGridColumn("AreaHindi");
                                obj.IsValid = false;
                                return;
                            }
                            else if (strCode == null || strCode == string.Empty)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \" Area Code\".");
                                SetFocusedGridColumn("AreaCode");
                                obj.IsValid = false;
                                return;
                            }
                            else
                            {
                                // Each check can set strMessage and move the editor, so the
                                // message shown comes from the last check that ran. When both code
                                // and name are duplicates, the code check in the condition runs
                                // last and short-circuits the name check, so the code message is
                                // shown with the AreaCode column focused.
                                AreaCodeDuplicacy(strCode);
                                AreaNameDuplicacy(strDescription);
                                if (AreaCodeDuplicacy(strCode) || AreaNameDuplicacy(strDescription))
                                {
                                    // While IsOperation is set, repeat attempts keep failing. With
                                    // neither the add nor the edit flag set, the duplicate is let
                                    // through; otherwise the first hit sets IsOperation and
                                    // rejects the row.
                                    if (IsOperation)
                                    {
                                        obj.IsValid = false;
                                        Common.commonStatic.MessageBoxInformation(strMessage);
                                    }
                                    else if (!bbtnAdd && !bbtnEdit)
                                    {
                                        obj.IsValid = true;
                                    }
                                    else if (bbtnAdd)
                                    {
                                        obj.IsValid = false;
                                        IsOperation = true;
                                        Common.commonStatic.MessageBoxInformation(strMessage);
                                    }
                                    else if (bbtnEdit)
                                    {
                                        obj.IsValid = false;
                                        IsOperation = true;
                                        Common.commonStatic.MessageBoxInformation(strMessage);
                                    }

                                    return;
                                }
                                else
                                {
                                    // A negative handle is the new-item row, which is sent as
                                    // RecordMode 1 with create and update stamps for an insert.
                                    // Any other handle is an existing row, sent as RecordMode 2
                                    // with only the update stamps.
                                    if (obj.RowHandle < 0)
                                    {
                                        dbmlAreaRow.RecordMode = 1;
                                        dbmlAreaRow.DistrictId = intDistrictId;
                                        dbmlAreaRow.TehsilId = intTehsilId;
                                        dbmlAreaRow.UpdateId = Common.SecurityInfoClient.UserId;
                                        // Only the date part of the local time is stored.
                                        dbmlAreaRow.UpdateDate = DateTime.Now.Date;
                                        dbmlAreaRow.CreateId = Common.SecurityInfoClient.UserId;
                                        dbmlAreaRow.CreateDate = DateTime.Now.Date;
                                        if (Common.commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                        {
                                            Agent.AreaInsert(dbmlAreaRow, AreaInsertCompleted);
                                        }
                                        else
                                        {
                                            // Declining the save removes the unsaved row from the
                                            // bound list before reloading from the service.
                                            this.objListAreaGetByTehsilId.Remove(dbmlAreaRow);
                                            Agent.AreaGetByTehsilId(intTehsilId, AreaGetByTehsilIdCompleted);
                                        }
                                    }
                                    else
                                    {
                                        dbmlAreaRow.RecordMode = 2;
                                        dbmlAreaRow.DistrictId = intDistrictId;
                                        dbmlAreaRow.TehsilId = intTehsilId;
                                        dbmlAreaRow.UpdateId = Common.SecurityInfoClient.UserId;
                                        dbmlAreaRow.UpdateDate = DateTime.Now.Date;
                                        if (Common.commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                        {
                                            Agent.AreaEdit(dbmlAreaRow, AreaEditCompleted);
                                        }
                                        else
                                        {
                                            // Declining the update reloads the list so the grid
                                            // shows the stored values again, and focus goes back
                                            // to the same row handle.
                                            Agent.AreaGetByTehsilId(intTehsilId, AreaGetByTehsilIdCompleted);
                                            propGrd.View.FocusedRowHandle = obj.RowHandle;
                                        }

                                    }
                                }
                            }

                        }
                    }
                    // Reached after a save, after a declined save, or when the row was not
                    // checked; it leaves edit mode but keeps the values of bbtnAdd and bbtnEdit.
                    AllowGridEdit = false;

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Returns false when the district or the tehsil is 0, showing a message and requesting
        /// focus on the missing lookup; the district is checked first.
        /// </summary>
        private  bool CheckValidate()
        {
             if (intDistrictId == 0)
            {
               Common.commonStatic.MessageBoxInformation("Please Select \"District\".");
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("lkpDistrict", "AreaViewModel");
                return false;
            }
            else if (intTehsilId == 0)
            {
                Common.commonStatic.MessageBoxInformation("Please Select \"Tehsil\".");
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("lkpIsland", "AreaViewModel");
                return false;
            }
             return true;
        }

        /// <summary>
        /// Fetch command. Once CheckValidate passes, both ids are non-zero, so the messages in the
        /// else branches can only appear for negative ids.
        /// </summary>
        private void onGetAllArea(object obj)
        {
            try
            {
                if (!CheckValidate() )
                {
                    isBusy=false;
                    return;
                }
                if (intDistrictId > 0)
                {
                    if (intTehsilId > 0)
                    {
                        Agent.AreaGetByTehsilId(intTehsilId, AreaGetByTehsilIdCompleted);
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxInformation("Please Select \"Tehsil\".");
                        
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxInformation("Please Select \"District\".");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the context-menu visibility on right-click. During an add or edit both menu groups
        /// are hidden and the grid stays editable. Otherwise, for a grid, a missing lookup hides
        /// the menu and gets a focus request; with both lookups set, Add is offered and the other
        /// items only when a data row with handle 0 or more is focused.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {

                    Type type = obj.GetType();
                    if (bbtnAdd || bbtnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {

                        // Matches the exact runtime type name, so a subclass of GridControl is not
                        // handled here.
                        if (type.Name == "GridControl")
                        {
                            GridControl grd = (GridControl)obj;
                            if (intDistrictId == 0)
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                Common.commonStatic.MessageBoxInformation("Please Select District");
                                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("lkpDistrict", "AreaViewModel");
                                return;
                            }
                            if (intTehsilId == 0)
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                Common.commonStatic.MessageBoxInformation("Please Select Tehsil");
                                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("lkpIsland", "AreaViewModel");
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Escape abandons an add or edit: it clears all mode flags and reloads the list, which
        /// replaces any typed values. Return on the AreaCode column of the last visible row commits
        /// the focused row's edit.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.AreaGetByTehsilId(intTehsilId, AreaGetByTehsilIdCompleted);
                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["AreaCode"])
                        {
                            // For example, with 5 visible rows the commit happens only when the
                            // focused handle is 4.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// F5 reloads whichever lookup raised the key. The source's string form is matched against
        /// full DevExpress type names to read the control's Name, and the names lkpDistrict and
        /// lkpIsland lead to the district and tehsil reloads. Any other source or name does
        /// nothing.
        /// </summary>
        private void oncmdRefreshLookup(KeyEventArgs e)
        {
          try
          {
              if (e.Key == Key.F5)
              {
                  if (e != null)
                  {
                      object objet = null;
                      if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.TableView")
                      {
                          TableView table = (TableView)e.Source;
                          objet = table.Name;
                      }

                      if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.LookUp.LookUpEdit")
                      {
                          DevExpress.Xpf.Grid.LookUp.LookUpEdit lkup = (DevExpress.Xpf.Grid.LookUp.LookUpEdit)e.Source;
                          objet = lkup.Name;
                      }

                      switch (Convert.ToString(objet))
                      {
                          case "lkpDistrict":
                              Agent.DistrictGetByStateId(1, DistrictGetByStateIdCompleted);
                              break;
                          case "lkpIsland":
                              Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                              break;
                      }


                  }

              }
          }
                    catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
          }
        #endregion

        #region :Duplicacy
        
        /// <summary>
        /// Returns true when another row in the current list has the same code, and then sets
        /// strMessage and focuses AreaCode. If the query throws, for example while no list is
        /// loaded, the error is shown and false is returned.
        /// </summary>
        private bool AreaCodeDuplicacy(string strCode)
        {
            bool blnFlg = false;
            ObservableCollection<dbmlArea> FltItem;
            try
            {
                // The typed code and each stored code are compared ignoring case. The
                // row with the same AreaId as the row being validated is skipped, so an edited row
                // never counts as a duplicate of itself.
                FltItem = new ObservableCollection<dbmlArea>(from t in objListAreaGetByTehsilId
                                                             where string.Equals(t.AreaCode, strCode, StringComparison.OrdinalIgnoreCase) && !(t.AreaId == dbmlAreaRow.AreaId)
                                                             select t);

                if(FltItem !=null && FltItem.Count >0 )
                {
                    blnFlg =true;
                    strMessage ="Duplicate\"Code\" not Allowed!";
                    SetFocusedGridColumn("AreaCode");
                }
                
                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnFlg;
        }

        /// <summary>
        /// Same check for the English name, with both sides upper-cased and the row's own AreaId
        /// again skipped. A stored row with a null Area makes the query throw; the error is shown
        /// and false is returned.
        /// </summary>
        private bool AreaNameDuplicacy(string strDes)
        {
            bool blnFlg = false;
            ObservableCollection<dbmlArea> FltItem;
            try
            {
                FltItem = new ObservableCollection<dbmlArea>(from t in objListAreaGetByTehsilId
                                                             where t.Area.ToUpper() == strDes.ToUpper() && !(t.AreaId == dbmlAreaRow.AreaId)
                                                             select t);

                if(FltItem !=null && FltItem.Count >0 )
                {
                    blnFlg =true;
                    strMessage ="Duplicate\"Area Name\" not Allowed!";
                    SetFocusedGridColumn("Area");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnFlg;
        }
        #endregion

        #region SetFocusedGridColumn
        /// <summary>
        /// Moves the editor to the named column of propGrd. This relies on add or edit having set
        /// propGrd, and throws otherwise; the calling handler's catch then reports it.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        #endregion
        #region :CallBack Method
        /// <summary>
        /// A StatusId of 1 marks success in every service result handled below, and any other id
        /// shows the status text. Here a successful but empty result also shows a not-found
        /// message.
        /// </summary>
        private void AreaGetByTehsilIdCompleted(object sender, AreaGetByTehsilIdCompletedEventArgs e)
        {
            try
            {

                returndbmlArea retAreaLst = e.Result;
                if (retAreaLst.objdbmlStatus.StatusId == 1)
                {
                    objListAreaGetByTehsilId = retAreaLst.objdbmlArea;
                    if (objListAreaGetByTehsilId.Count == 0)
                    {
                        Common.commonStatic.MessageBoxInformation("Record Not Found.");
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxError(retAreaLst.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Fills the district lookup; on failure the service's status text is shown.
        /// </summary>
        public void DistrictGetByStateIdCompleted(object sender, DistrictGetByStateIdCompletedEventArgs e)
        {
            try
            {

                returndbmlDistrict objdbmlDistrictRetList = e.Result;
                if (objdbmlDistrictRetList.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDistrictList = objdbmlDistrictRetList.objdbmlDistrict;

                }
                else
                {
                    Common.commonStatic.MessageBoxError(objdbmlDistrictRetList.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Fills the tehsil lookup for the district that was requested.
        /// </summary>
        private void TehsilGetByDistrictIdCompleted(object sender, TehsilGetByDistrictIdCompletedEventArgs e)
        {
            try
            {

                returndbmlTehsil objdbmlTehsilRetList = e.Result;
                if (objdbmlTehsilRetList.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlTehsilGetByDistrictId = objdbmlTehsilRetList.objdbmlTehsil;

                }
                else
                {
                    Common.commonStatic.MessageBoxError(objdbmlTehsilRetList.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces the list and refocuses the row handle saved when the add or edit began.
        /// </summary>
        public void AreaEditCompleted(object sender, AreaEditCompletedEventArgs e)
        {
            try
            {
                returndbmlArea retAreaLst = e.Result;
                if (retAreaLst.objdbmlStatus.StatusId == 1)
                {
                    objListAreaGetByTehsilId = retAreaLst.objdbmlArea;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    Common.commonStatic.MessageBoxError(retAreaLst.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Binds the list returned after the insert; focus is not restored here.
        /// </summary>
        private void AreaInsertCompleted(object sender, AreaInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlArea retAreaLst = e.Result;
                if (retAreaLst.objdbmlStatus.StatusId == 1)
                {
                    objListAreaGetByTehsilId = retAreaLst.objdbmlArea;
                }
                else
                {
                    Common.commonStatic.MessageBoxError(retAreaLst.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// A failure whose status text contains "REFERENCE constraint" gets a short cannot-delete
        /// message; other failures show the raw status.
        /// </summary>
        private void AreaDeleteCompleted(object sender, AreaDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlArea retAreaLst = e.Result;
                if (retAreaLst.objdbmlStatus.StatusId == 1)
                {
                    objListAreaGetByTehsilId = retAreaLst.objdbmlArea;
                }
                else
                {
                    if (retAreaLst.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        Common.commonStatic.MessageBoxInformation("This Area can not be deleted.");
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxError(retAreaLst.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Confirm NavigationRequest
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// When false, navigating away goes ahead without a prompt.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value;
            RaisePropertyChanged(() => ConfirmNavigation);

            }
            
        }
        /// <summary>
        /// Called by Prism before leaving the view. With confirmation on, the continuation runs
        /// with the user's answer from the interaction request's callback, and navigation goes on
        /// only when that answer is true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation) { continuationCallback(true); return; }
            // Raise the navigation interaction request to the view so it can prompt the user to confirm. 
            this.navigationInteractionRequest.Raise(
                new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"

                },
                c => continuationCallback(c.Confirmed)
            );
        }
        
        /// <summary>
        /// Returning true makes the region reuse this instance for any navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;  
        }

        /// <summary>
        /// Nothing is saved or cleared when leaving.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }
        #endregion

        /// <summary>
        /// Reads the BusinessProcessId parameter, stores it and looks up the matching business
        /// process to build the title; nothing changes when the parameter is missing or empty.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            
            if (!string.IsNullOrEmpty(id))
            {
                int intbpId = 0;
                int.TryParse(id, out intbpId);
                intBusinessProcessId = intbpId;
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
             

                // With both Hindi and English titles the result is "Hindi / English". Otherwise
                // the non-empty one is used, Hindi first, and with neither the BusinessProcessName
                // is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                   ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                RaisePropertyChanged("CurrentItem");
            }
        }
    }
}
