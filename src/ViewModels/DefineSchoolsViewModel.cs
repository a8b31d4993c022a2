/*
 * View model for a school master-data screen that lets a user add, edit, delete and search school
 * records, each stored as a school row plus a present address held by a separate address user
 * control. Navigation drives setup: OnNavigatedTo reads BusinessProcessId, builds the title,
 * creates the commands and requests the DDO office list and the medium lookup. The view hands over
 * the search child window and the address control through two load commands, and most later steps
 * dereference those captured controls, so those commands must have run first. Every toolbar click
 * goes through one command that switches on the button name and moves the screen between empty,
 * viewing and editing states using the IsAdd and IsEdit flags and ButtonEnableDisable. Loaded and
 * saved values are copied into snapshot objects that Cancel copies back, and service replies treat
 * StatusId 1 as success and otherwise show the returned Status text.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using Common;
using MasterModule.ChildWindow;
using Common.CustomControls;
using MasterModule.Services;


namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements Prism's confirming and plain navigation callbacks, so the region manager can ask
    /// before leaving this view and can reuse this instance when the incoming BusinessProcessId
    /// matches the current item.
    /// </summary>
    public class DefineSchoolsViewModel : VMbase, IConfirmNavigationRequest,INavigationAware
    {
        /// <summary>
        /// Mode flags for Save and Cancel: the Add button sets IsAdd and clears IsEdit, the Edit
        /// button does the reverse, and delete-free paths such as a successful save, Cancel and a
        /// record load clear both, so at most one is true at a time.
        /// </summary>
        bool IsAdd = false;
        bool IsEdit = false;
        Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        /// <summary>
        /// Service agent for every school, DDO and lookup call here; some of its methods return
        /// their result directly (insert, edit, delete, server date) while others report through a
        /// completion callback.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Makes the first record loaded through SetSearchedDocument call LoadPreRequiredData once;
        /// the Add button reloads that data every time regardless of this flag.
        /// </summary>
        bool IsLoadPreData = true;
        /// <summary>
        /// Key of the record on screen; it is set when a record is loaded and after a successful
        /// insert, and the Delete button sends it to the service.
        /// </summary>
        Int32 intPKMDMSchoolId = 0;
        /// <summary>
        /// Raised by ConfirmNavigationRequest and exposed through NavigationInteractionRequest so
        /// the view can show the prompt.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Search child window captured from its Loaded event by oncmdGDLoadSearch;
        /// ShowSearchWindow depends on it being set.
        /// </summary>
        MasterModule.ChildWindow.cwDefineSchoolsSearchView objcwDefineSchoolsSearchView;
        /// <summary>
        /// Address user control captured by oncmducPresentAddress; its objdbmlAddressRow is the
        /// address that is validated, saved, cleared and restored together with the school row.
        /// </summary>
        Common.CustomControls.ucPresentAddress objucPresentAddress;
        /// <summary>
        /// Last successful reply from a fetch by id; SetSearchedDocument reads the school and
        /// address collections from it.
        /// </summary>
        Common.SmartePDSService.returndbmlMDMSchool objreturndbmlMDMSchool;

        /// <summary>
        /// Only the navigation interaction request is created here; commands and data loads wait
        /// for OnNavigatedTo, so the command properties stay null until a navigation carries a
        /// BusinessProcessId.
        /// </summary>
        public DefineSchoolsViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region "Properties"


        bool _EnableControl = false;
        /// <summary>
        /// Edit state of the school fields; every place that changes it in the button handler also
        /// sets the address control's EnabledControl to the same value so both parts of the form
        /// lock and unlock together.
        /// </summary>
        public bool EnableControl
        {
            get
            {
                return _EnableControl;
            }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }

        /// <summary>
        /// Read once from the client session when the view model is created.
        /// </summary>
        string _dateFormat = Common.SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get { return _dateFormat; }
            set { _dateFormat = value; RaisePropertyChanged("dateFormat"); }
        }

        bool _IsAddEnable = true;
        /// <summary>
        /// The seven button flags are normally set together through ButtonEnableDisable; their
        /// starting values, with only Add, Search and Close on, match the empty-screen state.
        /// </summary>
        public bool IsAddEnable
        {
            get
            {
                return _IsAddEnable;
            }
            set
            {
                _IsAddEnable = value;
                RaisePropertyChanged("IsAddEnable");
            }
        }
        bool _IsEditEnable = false;
        public bool IsEditEnable
        {
            get
            {
                return _IsEditEnable;
            }
            set
            {
                _IsEditEnable = value;
                RaisePropertyChanged("IsEditEnable");
            }
        }
        bool _IsSearchEnable = true;
        public bool IsSearchEnable
        {
            get
            {
                return _IsSearchEnable;
            }
            set
            {
                _IsSearchEnable = value;
                RaisePropertyChanged("IsSearchEnable");
            }
        }

        bool _IsCloseEnable = true;
        public bool IsCloseEnable
        {
            get
            {
                return _IsCloseEnable;
            }
            set
            {
                _IsCloseEnable = value;
                RaisePropertyChanged("IsCloseEnable");
            }
        }
        bool _IsDeleteEnable = false;
        public bool IsDeleteEnable
        {
            get
            {
                return _IsDeleteEnable;
            }
            set
            {
                _IsDeleteEnable = value;
                RaisePropertyChanged("IsDeleteEnable");
            }
        }
        bool _IsSaveEnable = false;
        public bool IsSaveEnable
        {
            get
            {
                return _IsSaveEnable;
            }
            set
            {
                _IsSaveEnable = value;
                RaisePropertyChanged("IsSaveEnable");
            }
        }
        bool _IsCancelEnable = false;
        public bool IsCancelEnable
        {
            get
            {
                return _IsCancelEnable;
            }
            set
            {
                _IsCancelEnable = value;
                RaisePropertyChanged("IsCancelEnable");
            }
        }
        string _ViewTitle = "";
        /// <summary>
        /// Built in OnNavigatedTo from the current business process, combining the Hindi and
        /// English titles when both exist.
        /// </summary>
        public string ViewTitle
        {
            get
            {
                return _ViewTitle;
            }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        int _intbusinessProcessId;
        /// <summary>
        /// Business process taken from the navigation parameter; SetSave stamps it as BPId on new
        /// school and address rows.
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
        private bool _isBusy = false;
        /// <summary>
        /// Set while service work is pending; InitializeCommands turns it on, the DDO and lookup
        /// callbacks turn it off in their finally blocks, and SetSearchedDocument turns it off
        /// after a record load.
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

        Common.SmartePDSService.dbmlAddress _objdbmlAddressRowTemp = new Common.SmartePDSService.dbmlAddress();
        /// <summary>
        /// Snapshot of the address as last loaded or saved, copied back into the address control on
        /// Cancel during edit; its setter raises no change notification, and ClearAll replaces it
        /// with an empty object.
        /// </summary>
        public Common.SmartePDSService.dbmlAddress objdbmlAddressRowTemp
        {
            get { return _objdbmlAddressRowTemp; }
            set
            {
                _objdbmlAddressRowTemp = value;
            }
        }

        ObservableCollection<Common.SmartePDSService.dbmlMDMSchool> _objdbmlMDMSchoolList = new ObservableCollection<Common.SmartePDSService.dbmlMDMSchool>();
        /// <summary>
        /// Bound school list filled by MDMSchoolGetAllCompleted; each search replaces the whole
        /// collection with the one from the reply.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlMDMSchool> objdbmlMDMSchoolList
        {
            get { return _objdbmlMDMSchoolList; }
            set
            {
                _objdbmlMDMSchoolList = value;
                RaisePropertyChanged("objdbmlMDMSchoolList");
            }
        }

        ObservableCollection<Common.SmartePDSService.dbmlMDMSchool> _objGlobaldbmlMDMSchoolList = new ObservableCollection<Common.SmartePDSService.dbmlMDMSchool>();
        /// <summary>
        /// Second collection filled by copying objdbmlMDMSchoolList after each search load; its
        /// setter raises no change notification.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlMDMSchool> objGlobaldbmlMDMSchoolList
        {
            get { return _objGlobaldbmlMDMSchoolList; }
            set
            {
                _objGlobaldbmlMDMSchoolList = value;
            }
        }

        Common.SmartePDSService.dbmlMDMSchool _objdbmlMDMSchoolRow;
        /// <summary>
        /// School row bound to the form; Save sends this very object, and ClearAll replaces it with
        /// a new empty row rather than clearing its fields.
        /// </summary>
        public Common.SmartePDSService.dbmlMDMSchool objdbmlMDMSchoolRow
        {
            get { return _objdbmlMDMSchoolRow; }
            set
            {
                _objdbmlMDMSchoolRow = value;
                RaisePropertyChanged("objdbmlMDMSchoolRow");
            }
        }

        Common.SmartePDSService.dbmlMDMSchool _objGlobaldbmlMDMSchoolRow = new Common.SmartePDSService.dbmlMDMSchool();
        /// <summary>
        /// Snapshot of the school row taken when a record is loaded or an edit is saved; Cancel
        /// during edit copies it back into objdbmlMDMSchoolRow. ClearAll leaves it as it was.
        /// </summary>
        public Common.SmartePDSService.dbmlMDMSchool objGlobaldbmlMDMSchoolRow
        {
            get { return _objGlobaldbmlMDMSchoolRow; }
            set
            {
                _objGlobaldbmlMDMSchoolRow = value;
                RaisePropertyChanged("objGlobaldbmlMDMSchoolRow");
            }
        }

        ObservableCollection<Common.SmartePDSService.dbmlMDMDDO> _objdbmlMDMDDOList = new ObservableCollection<Common.SmartePDSService.dbmlMDMDDO>();
        /// <summary>
        /// DDO office choices, loaded on navigation and by cmdRefreshDDOOffice; validation requires
        /// the row's MDMDDOId to be non-zero.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlMDMDDO> objdbmlMDMDDOList
        {
            get
            {
                return _objdbmlMDMDDOList;
            }
            set
            {
                _objdbmlMDMDDOList = value;
                RaisePropertyChanged("objdbmlMDMDDOList");
            }
        }

        ObservableCollection<Common.SmartePDSService.dbmlMastersCollection> _objdbmlMastersCollectionList = new ObservableCollection<Common.SmartePDSService.dbmlMastersCollection>();
        /// <summary>
        /// Lookup entries fetched for the business process id from GetMediumMasterCollectionBPId;
        /// validation requires the row's MediumMasterCollectionId to be non-zero.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlMastersCollection> objdbmlMastersCollectionList
        {
            get
            {
                return _objdbmlMastersCollectionList;
            }
            set
            {
                _objdbmlMastersCollectionList = value;
                RaisePropertyChanged("objdbmlMastersCollectionList");
            }
        }

        
        #endregion

        #region Commands

        /// <summary>
        /// Single command for all toolbar buttons; the command parameter is the button name matched
        /// in the switch.
        /// </summary>
        public ICommand cmdbtnEvent { get; private set; }
        private void oncmdbtnEvent(object obj)
        {
            try
            {
                // A null parameter does nothing, and a name not listed below falls through the
                // switch without effect.
                if (obj == null) { return; }
                string strButtonName = obj.ToString();
                // ButtonEnableDisable takes Add, Edit, Delete, Search, Save, Cancel, Close; for
                // example (false, false, false, false, true, true, true) leaves only Save, Cancel
                // and Close enabled, the editing state both Add and Edit use.
                switch (strButtonName)
                {
                    case "Add": //Add Button Event
                        // Clearing comes before the mode change so the new record starts from
                        // fresh school and address objects.
                        this.ClearAll();
                        this.IsAdd = true;
                        this.IsEdit = false;
                        this.ButtonEnableDisable(false, false, false, false, true, true, true);
                        // Reloads the address control's own data on every Add, unlike the one-time
                        // load gated by IsLoadPreData.
                        this.LoadPreRequiredData();
                        this.EnableControl = true;
                        this.objucPresentAddress.EnabledControl = true;
                        // The new address defaults to the session's state in both language fields
                        // and to the present-address type, which is the type SetSearchedDocument
                        // later selects when the record is loaded again.
                        this.objucPresentAddress.objdbmlAddressRow.StateId = Common.SecurityInfoClient.StateId;
                        this.objucPresentAddress.objdbmlAddressRow.StateHindi = Common.SecurityInfoClient.StateHindi;
                        this.objucPresentAddress.objdbmlAddressRow.State = Common.SecurityInfoClient.StateEnglish;
                        this.objucPresentAddress.objdbmlAddressRow.AddressTypePropId = Common.CommonHardCodeFunctions.GetPresentAddressTypeId();
                        this.objucPresentAddress.blnIsSearchedAddress = false;

                        //  Focus Code text box
                        Messenger.Default.Send("txtCode", "DefineSchoolsView");
                        break;

                    case "Edit": //Edit Button Event
                        // Edits the record already on screen in place; nothing is cleared, so the
                        // snapshots taken at load time remain available for Cancel.
                        this.IsAdd = false;
                        this.IsEdit = true;
                        this.EnableControl = true;
                        this.objucPresentAddress.EnabledControl = true;
                        this.ButtonEnableDisable(false, false, false, false, true, true, true);
                        
                        //  Focus Code text box
                        Messenger.Default.Send("txtCode", "DefineSchoolsView");
                        break;

                    case "Delete": //Delete Button Event
                        // Delete works on intPKMDMSchoolId, the key of the loaded record, through
                        // a call that returns its status directly rather than through a callback.
                        MessageBoxResult _result = commonStatic.MessageBoxConfirmation("Do you want to Delete");
                        if (_result == MessageBoxResult.Yes)
                        {
                            Common.SmartePDSService.returndbmlStatus objStatus = Agent.MDMSchoolDelete(intPKMDMSchoolId);
                            if (objStatus.objdbmlStatus.StatusId == 1)
                            {
                                // (true, false, false, true, false, false, true) is the empty
                                // state with only Add, Search and Close enabled, since nothing is
                                // loaded after a deletion.
                                ButtonEnableDisable(true, false, false, true, false, false, true);
                                this.EnableControl = false;
                                this.ClearAll();
                                commonStatic.MessageBoxInformation("Delete Successfully!");

                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(objStatus.objdbmlStatus.Status);
                            }
                        }
                        break;

                    case "Save":  //Save Button Event
                        // Validation runs before the confirmation prompt, so an incomplete form
                        // shows its list of missing fields and never reaches the question.
                        if (CheckValidate())
                        {
                            MessageBoxResult _result1 = commonStatic.MessageBoxConfirmation("Do you want to Save");
                            if (_result1 == MessageBoxResult.Yes)
                            {
                                Common.SmartePDSService.returndbmlMDMSchool objreturndbmlSave = new Common.SmartePDSService.returndbmlMDMSchool();
                                ObservableCollection<Common.SmartePDSService.dbmlMDMSchool> objTransdbmlMDMSchool = new ObservableCollection<Common.SmartePDSService.dbmlMDMSchool>();
                                ObservableCollection<Common.SmartePDSService.dbmlAddress> objTransdbmlAddress = new ObservableCollection<Common.SmartePDSService.dbmlAddress>();

                                // SetSave stamps dates and user ids on the bound row before it is
                                // wrapped, so the objects shown on screen are the ones sent to the
                                // service.
                                this.SetSave();
                                // The service takes collections, so the school row and the
                                // control's address row are each wrapped in a one-item collection
                                // inside a single request object.
                                objTransdbmlMDMSchool.Add(objdbmlMDMSchoolRow);
                                objTransdbmlAddress.Add(objucPresentAddress.objdbmlAddressRow);

                                objreturndbmlSave.objdbmlMDMSchool = objTransdbmlMDMSchool;
                                objreturndbmlSave.objdbmlAddress = objTransdbmlAddress;
                                // IsAdd and IsEdit choose between insert and edit; with neither
                                // set, Save asks for confirmation but sends nothing.
                                if (IsAdd)
                                {
                                    isBusy = true;
                                    Common.SmartePDSService.returndbmlMDMSchool objreturndbmlMDMSchoolSave = Agent.MDMSchoolInsert(objreturndbmlSave);
                                    if (objreturndbmlMDMSchoolSave.objdbmlStatus.StatusId == 1)
                                    {
                                        IsAdd = IsEdit = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        // The new key comes back in objdbmlPKTable; the record is
                                        // then fetched by that key, and the callback runs
                                        // SetSearchedDocument, which reloads the form, takes the
                                        // snapshots, sets the viewing buttons and clears isBusy.
                                        this.intPKMDMSchoolId = objreturndbmlMDMSchoolSave.objdbmlPKTable.PKTableId;
                                        Agent.MDMSchoolGetByMDMSchoolId(intPKMDMSchoolId, MDMSchoolGetByMDMSchoolIdCompleted);
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMSchoolSave.objdbmlStatus.Status);
                                    }
                                }
                                else if (IsEdit)
                                {
                                    // The edit call returns directly and nothing is fetched again
                                    // afterwards, so the form keeps the values the user typed.
                                    Common.SmartePDSService.returndbmlMDMSchool objreturndbmlMDMSchoolEdit = Agent.MDMSchoolEdit(objreturndbmlSave);
                                    if (objreturndbmlMDMSchoolEdit != null && objreturndbmlMDMSchoolEdit.objdbmlStatus.StatusId == 1)
                                    {
                                        isBusy = true;
                                        this.EnableControl = false;
                                        this.IsAdd = false;
                                        this.IsEdit = false;
                                        objucPresentAddress.EnabledControl = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        // After a successful edit the saved values become the new
                                        // snapshots, so a later Cancel restores these rather than
                                        // the values from before the edit.
                                        GeneralColl<Common.SmartePDSService.dbmlMDMSchool>.CopyObject(this.objdbmlMDMSchoolRow, objGlobaldbmlMDMSchoolRow);
                                        GeneralColl<Common.SmartePDSService.dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                                        isBusy = false;
                                        // (true, true, true, true, false, false, true) is the
                                        // viewing state with a record loaded: everything except
                                        // Save and Cancel.
                                        this.ButtonEnableDisable(true, true, true, true, false, false, true);
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMSchoolEdit.objdbmlStatus.Status);
                                    }

                                }
                            }
                        }
                        break;

                    case "Cancel": //cancel Button Event
                        // Cancel in add mode discards the new record entirely; because it also
                        // clears IsEdit, the edit branch below is skipped. With neither flag set,
                        // Cancel does nothing.
                        if (IsAdd)
                        {
                            this.ClearAll();
                            IsAdd = false;
                            IsEdit = false;
                            this.EnableControl = false;
                            objucPresentAddress.EnabledControl = false;
                            this.ButtonEnableDisable(true, false, false, true, false, false, true);
                        }
                        // Cancel in edit mode locks the form again and returns the buttons to the
                        // viewing state after restoring the snapshots.
                        if (IsEdit)
                        {
                            IsAdd = false;
                            IsEdit = false;
                            this.EnableControl = false;
                            objucPresentAddress.EnabledControl = false;
                            // Restores the snapshots taken when the record was loaded or saved. The values
                            // are copied into the bound objects themselves, not swapped for new
                            // ones.
                            GeneralColl<Common.SmartePDSService.dbmlMDMSchool>.CopyObject(objGlobaldbmlMDMSchoolRow, objdbmlMDMSchoolRow);
                            GeneralColl<Common.SmartePDSService.dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);

                        this.ButtonEnableDisable(true, true, true, true, false, false, true);
                        }
                        break;
                    case "Search": //Search Button Event
                        // The list request is asynchronous, so the window opens at once and its
                        // grid fills when MDMSchoolGetAllCompleted runs.
                        Agent.MDMSchoolGetAll(MDMSchoolGetAllCompleted);
                        ShowSearchWindow(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdRefreshDDOOffice { get; private set; }
        /// <summary>
        /// Reloads the DDO office list; its callback clears isBusy whatever the outcome.
        /// </summary>
        private void oncmdRefreshDDOOffice(object obj)
        {
            Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
        }
        public ICommand cmdRefreshSchoollookUp { get; private set; }
        /// <summary>
        /// Reloads the lookup list for the business process id returned by
        /// GetMediumMasterCollectionBPId.
        /// </summary>
        private void oncmdRefreshSchoollookUp(object obj)
        {
            Agent.MastersCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetMediumMasterCollectionBPId(), MastersCollectionGetByBusinessProcessIdCompleted);
        }

        ///Display Search Window
        private void ShowSearchWindow(Boolean blnShow)
        {
            try
            {
                // If the child window has not been captured yet, the exception from either call is
                // reported by the catch below instead of propagating.
                if (blnShow)
                {
                    objcwDefineSchoolsSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwDefineSchoolsSearchView.HideHandlerDialog();
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #region Load

        //Load Search View    
        public RelayCommand<System.Windows.RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        private void oncmdGDLoadSearch(System.Windows.RoutedEventArgs obj)
        {

            // Only the first non-null event is kept; later Loaded events leave the captured window
            // unchanged. OriginalSource is cast to the search window type, so the command has to
            // be bound to that window's load.
            if (obj != null && objcwDefineSchoolsSearchView == null)
            {
                objcwDefineSchoolsSearchView = (MasterModule.ChildWindow.cwDefineSchoolsSearchView)obj.OriginalSource;
            }
        }
        #endregion Load

        //MouseDoubleClick Event for Search
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// Handles a double-click in the search window; only a GridControl named grdMDMDDO is acted
        /// on.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    GridControl grdDetail = new GridControl();
                    grdDetail = obj as GridControl;
                    Type t = obj.GetType();
                    switch (t.Name)
                    {
                        case "GridControl":
                            if (grdDetail.Name == "grdMDMDDO")
                            {
                                // A non-negative focused row handle with a MDMSchoolId value means
                                // a school row is selected; its id is fetched and the reply fills
                                // the form through MDMSchoolGetByMDMSchoolIdCompleted.
                                if (grdDetail.View.FocusedRowHandle >= 0 && grdDetail.GetFocusedRowCellValue("MDMSchoolId") != null)
                                {
                                    Agent.MDMSchoolGetByMDMSchoolId(Convert.ToInt32(grdDetail.GetFocusedRowCellValue("MDMSchoolId")), MDMSchoolGetByMDMSchoolIdCompleted);
                                    ShowSearchWindow(false);
                                }
                                else //not selected anything
                                {
                                    ShowSearchWindow(true);
                                }
                            }
                            break;
                    }
                }
                // Runs after the switch for every sender, including a null one or a grid with
                // another name, and hides the window.
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmducPresentAddress { get; private set; }
        private void oncmducPresentAddress(object obj)
        {
            // Captures the address user control once from the command parameter; Add, Save,
            // Cancel, validation, ClearAll and record loading all dereference it.
            if (obj != null && objucPresentAddress == null)
            {
                objucPresentAddress = (Common.CustomControls.ucPresentAddress)obj;
            }
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Fetches the server date once and uses it for every stamp, so document, create and update
        /// dates match. In add mode the key is forced to 0, creator and updater are both the
        /// session user and the address gets the same BPId; in edit mode only update date and user
        /// change, keeping the creation stamps.
        /// </summary>
        private void SetSave()
        {
            DateTime dttServer = Agent.GetServerDate();
            if (IsAdd)
            {
                this.objdbmlMDMSchoolRow.BPId = intBusinessProcessId;
                this.objdbmlMDMSchoolRow.DocumentDate = dttServer;
                this.objdbmlMDMSchoolRow.CreateDate = dttServer;
                this.objdbmlMDMSchoolRow.UpdateDate = dttServer;
                this.objdbmlMDMSchoolRow.CreateId = Common.SecurityInfoClient.UserId;
                this.objdbmlMDMSchoolRow.UpdateId = Common.SecurityInfoClient.UserId;
                this.objdbmlMDMSchoolRow.MDMSchoolId = 0;

                this.objucPresentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;

            }
            else if (IsEdit)
            {
                isBusy = true;
                this.objdbmlMDMSchoolRow.UpdateDate = dttServer;
                this.objdbmlMDMSchoolRow.UpdateId = Common.SecurityInfoClient.UserId;
            }

        }
        /// <summary>
        /// Copies the reply held in objreturndbmlMDMSchool into the form and sets the viewing
        /// state.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                // ClearAll comes first so the copies below land in fresh row objects; the
                // snapshots are taken from those objects afterwards.
                this.ClearAll();

                if (IsLoadPreData)
                { LoadPreRequiredData(); IsLoadPreData = false; }
                IsAdd = IsEdit = false;
                this.EnableControl = false;
                this.objucPresentAddress.EnabledControl = false;
                objucPresentAddress.blnIsSearchedAddress = false;
                this.ButtonEnableDisable(true, true, true, true, false, false, true);

                // The first school in the reply is the one shown; its id becomes intPKMDMSchoolId
                // for Delete.
                intPKMDMSchoolId = this.objreturndbmlMDMSchool.objdbmlMDMSchool.FirstOrDefault().MDMSchoolId;
                GeneralColl<Common.SmartePDSService.dbmlMDMSchool>.CopyObject(this.objreturndbmlMDMSchool.objdbmlMDMSchool.FirstOrDefault(), objdbmlMDMSchoolRow);
                GeneralColl<Common.SmartePDSService.dbmlMDMSchool>.CopyObject(this.objdbmlMDMSchoolRow, objGlobaldbmlMDMSchoolRow);

                // The first address is copied into the control's current object, then the property
                // is replaced by the address whose type is the present-address type, and that one
                // is copied into the snapshot used by Cancel.
                GeneralColl<Common.SmartePDSService.dbmlAddress>.CopyObject(this.objreturndbmlMDMSchool.objdbmlAddress.FirstOrDefault(), objucPresentAddress.objdbmlAddressRow);

                objucPresentAddress.objdbmlAddressRow = this.objreturndbmlMDMSchool.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                GeneralColl<Common.SmartePDSService.dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                // When the reply has no present-type address, the control gets a new empty address
                // rather than null.
                if (objucPresentAddress.objdbmlAddressRow == null) { objucPresentAddress.objdbmlAddressRow = new Common.SmartePDSService.dbmlAddress(); }
                isBusy = false;
            }
            catch (Exception)
            {

                // Rethrown to the caller; the completion handler's catch clears isBusy and reports
                // it.
                throw;
            }
        }
        /// <summary>
        /// Collects one line per missing field and shows them together in one message, returning
        /// false if any line was added. For example, an empty Code and MDMDDOId 0 produce two
        /// lines, enter Code and select DDO Office. School name and contact person need both
        /// language fields, and the locality check reads the address control's row. With
        /// objdbmlMDMSchoolRow null no check runs and the result is true.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnReturn = true;
            string strMessage = string.Empty;
            try
            {
                if (objdbmlMDMSchoolRow != null)
                {
                    if (string.IsNullOrEmpty(objdbmlMDMSchoolRow.Code))
                    {
                        strMessage = strMessage + "enter Code \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMSchoolRow.SchoolName) || string.IsNullOrEmpty(objdbmlMDMSchoolRow.SchoolNameLL))
                    {
                        strMessage = strMessage + "enter School Name\n";
                    }
                    if (objdbmlMDMSchoolRow.MDMDDOId == 0)
                    {
                        strMessage = strMessage + "select DDO Office \n";
                    }
                    if (objdbmlMDMSchoolRow.MediumMasterCollectionId == 0)
                    {
                        strMessage = strMessage + "select Medium \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMSchoolRow.ContactPerson) || string.IsNullOrEmpty(objdbmlMDMSchoolRow.ContactPersonLL))
                    {
                        strMessage = strMessage + "enter Contact Person Name\n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMSchoolRow.ContactDesignation))
                    {
                        strMessage = strMessage + "enter Designation \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMSchoolRow.ContactNo))
                    {
                        strMessage = strMessage + "enter Contact No.\n";
                    }
                    if (objdbmlMDMSchoolRow.ActiveDate == null)
                    {
                        strMessage = strMessage + "enter Active Date \n";
                    }
                    if (string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                    {
                        strMessage = strMessage + "Select Contact Person's Locality \n";
                    }
                    if (strMessage != null && strMessage != "")
                    {
                        blnReturn = false;
                        commonStatic.MessageBoxInformation(strMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during the checks fails validation and shows its message.
                blnReturn = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnReturn;
        }

        /// <summary>
        /// Parameter order is Add, Edit, Delete, Search, Save, Cancel, Close, which differs from
        /// the order the properties are assigned; each assignment raises its own change
        /// notification.
        /// </summary>
        private void ButtonEnableDisable(bool blnAdd, bool blnEdit, bool blnDelete, bool blnSearch, bool blnSave, bool blnCancel, bool blnClose)
        {

            try
            {
                this.IsAddEnable = blnAdd;
                this.IsEditEnable = blnEdit;
                this.IsDeleteEnable = blnDelete;
                this.IsSearchEnable = blnSearch;
                this.IsCancelEnable = blnCancel;
                this.IsCloseEnable = blnClose;
                this.IsSaveEnable = blnSave;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces the address control's row, the bound school row and the address snapshot with
        /// new empty objects; the school snapshot and intPKMDMSchoolId are not reset. If the
        /// address control has not been captured, the failure goes to the handler below.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objucPresentAddress.objdbmlAddressRow = new Common.SmartePDSService.dbmlAddress();
                objdbmlMDMSchoolRow = new Common.SmartePDSService.dbmlMDMSchool();
                objdbmlAddressRowTemp = new Common.SmartePDSService.dbmlAddress();
                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Asks the address control to load its own data; called on every Add and on the first
        /// record load.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPresentAddress.LoadData();

        }
        #endregion

        #region WCF Events
        /// <summary>
        /// Completion for a fetch by id, used both after a search double-click and after an insert.
        /// On success the reply is stored first because SetSearchedDocument reads it from the
        /// field.
        /// </summary>
        private void MDMSchoolGetByMDMSchoolIdCompleted(object sender, Common.SmartePDSService.MDMSchoolGetByMDMSchoolIdCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlMDMSchool objreturndbmlTemp = e.Result;
                if (objreturndbmlTemp != null && objreturndbmlTemp.objdbmlStatus.StatusId == 1)
                {
                    objreturndbmlMDMSchool = objreturndbmlTemp;
                    this.SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlTemp.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Does not touch isBusy; a failed status is shown as an error and leaves both school lists
        /// as they were.
        /// </summary>
        private void MDMSchoolGetAllCompleted(object sender, Common.SmartePDSService.MDMSchoolGetAllCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlMDMSchool objreturndbmlOut = e.Result;
                // The search window lists this copy of the schools.
                if (objreturndbmlOut.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMDMSchoolList = objreturndbmlOut.objdbmlMDMSchool;
                    GeneralColl<Common.SmartePDSService.dbmlMDMSchool>.CopyCollection(objdbmlMDMSchoolList, objGlobaldbmlMDMSchoolList);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlOut.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs after the navigation load and after each refresh; isBusy is cleared in finally on
        /// success, failure and exception alike.
        /// </summary>
        private void MDMDDOGetAllCompleted(object sender, Common.SmartePDSService.MDMDDOGetAllCompletedEventArgs e)
        {
            try
            {

                Common.SmartePDSService.returndbmlMDMDDO objreturndbmlOut = e.Result;
                if (objreturndbmlOut.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMDMDDOList = objreturndbmlOut.objdbmlMDMDDO;

                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlOut.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally { isBusy = false; }
        }
        private void MastersCollectionGetByBusinessProcessIdCompleted(object sender, Common.SmartePDSService.MastersCollectionGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                // This local shares its name with the objreturndbmlMDMSchool field but holds a
                // lookup reply; the field is not changed here.
                Common.SmartePDSService.returndbmlMastersCollection objreturndbmlMDMSchool = e.Result;
                if (objreturndbmlMDMSchool != null && objreturndbmlMDMSchool.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMastersCollectionList = objreturndbmlMDMSchool.objdbmlMastersCollection;

                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlMDMSchool.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally { isBusy = false; }
        }
        #endregion

        #region INavigationAware Members  

        /// <summary>
        /// Bound by the view so it can display the confirmation raised in ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }
        bool _confirmNavigation;
        /// <summary>
        /// When true, leaving the view first asks the user; it starts false, so navigation away
        /// proceeds without a prompt until it is set.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }
            set
            {
                this._confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (this.ConfirmNavigation)
            {
                // The Confirmed answer is passed straight to Prism's continuation, so declining
                // the prompt cancels the navigation.
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Prism reuses this instance only when the incoming BusinessProcessId equals the current
        /// item's; Convert.ToInt32 turns a missing parameter into 0. CurrentItem is set in
        /// OnNavigatedTo, so before the first navigation this returns false.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool blnReturn = false;
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                blnReturn = true;
            }

            return blnReturn;
        }

        /// <summary>
        /// Nothing is released on leaving, so a reused instance keeps its form contents and
        /// captured controls.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            int id;
            string ids;
            ids = navigationContext.Parameters["BusinessProcessId"];

            // Without a BusinessProcessId nothing happens, so the commands stay unset.
            if (!string.IsNullOrEmpty(ids))
            {
                // TryParse leaves id at 0 when the text is not a number.
                int.TryParse(ids, out id);
                this.intBusinessProcessId = id;
                // The current item is looked up in the shared business process list; for Hindi
                // title A and English title B the title becomes "A / B", with only one of them
                // that one is used, and with neither the business process name.
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(ids));
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName);
                }
                RaisePropertyChanged("CurrentItem");
                // Commands are rebuilt and both lists requested again on every navigation that
                // carries an id.
                this.InitializeCommands();
            }
        }
        #endregion
        #region Initialization Methods

        /// <summary>
        /// Sets isBusy before the two asynchronous loads, whose callbacks clear it in finally. The
        /// command properties raise no change notification when assigned here.
        /// </summary>
        private void InitializeCommands()
        {
            isBusy = true;
            cmdGDLoadSearch = new RelayCommand<System.Windows.RoutedEventArgs>(oncmdGDLoadSearch);
            cmdMouseDoubleClickSearch = new DelegateCommand<Object>(oncmdMouseDoubleClickSearch);
            cmdbtnEvent = new DelegateCommand<object>(oncmdbtnEvent);
            cmdRefreshDDOOffice = new DelegateCommand<object>(oncmdRefreshDDOOffice);
            cmdRefreshSchoollookUp = new DelegateCommand<object>(oncmdRefreshSchoollookUp);
            cmducPresentAddress = new RelayCommand<object>(oncmducPresentAddress);
            Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
            Agent.MastersCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetMediumMasterCollectionBPId(), MastersCollectionGetByBusinessProcessIdCompleted);
        }

        #endregion
    }
}
