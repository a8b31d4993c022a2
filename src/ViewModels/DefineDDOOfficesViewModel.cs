/*
 * Drives a WPF screen that maintains DDO office records and their addresses, the contractors
 * linked to each office, and the schools linked to each office-contractor pair, all through the
 * MasterWCFagent service agent. Navigation sets intBusinessProcessId, and many handlers compare it
 * with fixed ids (1143, 1144, 1174, 1175) to choose which grid and row type they act on. A toolbar
 * command runs an Add/Edit/Save/Cancel/Delete/Search cycle over objdbmlMDMDDORow and the address
 * user control. Snapshot copies are kept in the Global fields and in objdbmlAddressRowTemp so that
 * Cancel can restore them. Grid commands receive controls from the view, then edit, validate and
 * insert link rows, some through synchronous agent calls and some through completion callbacks
 * that replace the bound collections. The search child window and the address control must be
 * handed in through their commands before any toolbar action that uses them.
 */
using Common;
using Common.SmartePDSService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows.Forms;
using MasterModule.ChildWindow;
using System.Windows;
using Common.CustomControls;
using DevExpress.Xpf.Grid;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent;
using Common.ServiceAgent.CommonWCFAgent;

namespace MasterModule.ViewModels
{
    public class DefineDDOOfficesViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// Holds the grid most recently passed in by a right-click or by the add and edit commands.
        /// The Return-key handler and oncmdInitNewRow act on whichever grid was stored here last.
        /// </summary>
        GridControl propGrd;
        /// <summary>
        /// These three flags control the visibility of grid context-menu items.
        /// oncmdMouseRightButtonUp sets them from whether a data row is focused; add/refresh starts
        /// visible and stays visible.
        /// </summary>
        private bool _IsVisibleDelete = false;
        private bool _IsVisibleOther = false;
        private bool _IsVisibleAddRefresh = true;
        /// <summary>
        /// Gates editing in the bound grids. It starts true, and only oncmdAdd and oncmdEdit turn
        /// it back on. Saves, reloads, deletes and focus changes set it to false again.
        /// </summary>
        private bool _AllowGridEdit = true;
        /// <summary>
        /// blnAdd and blnEdit record whether a grid row is being added or edited. Their properties
        /// raise no change notification, so bindings to them are not refreshed when they change.
        /// </summary>
        private bool _blnAdd = true;
        private bool _blnEdit = true;
        /// <summary>
        /// Created in the constructor, raised by ConfirmNavigationRequest when ConfirmNavigation is
        /// set, and exposed to the view through NavigationInteractionRequest.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        ObservableCollection<dbmlMDMContractor> _objdbmlMDMContractorList = new ObservableCollection<dbmlMDMContractor>();
        /// <summary>
        /// Form mode for the toolbar cycle: Add sets IsAdd and Edit sets IsEdit. A successful save,
        /// a cancel, or loading a searched office clears both. Save and SetSave pick insert or
        /// update from these flags, checking IsAdd first.
        /// </summary>
        bool IsAdd = false;
        bool IsEdit = false;
        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        /// <summary>
        /// Service agent for the master-data calls. Calls that take a callback run asynchronously
        /// and pass their results to the Completed handlers in this class. Delete, insert, edit,
        /// server date and the school lookup instead return their results directly to the caller.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Makes SetSearchedDocument load the address control's lookup data only for the first
        /// office loaded from search, after which the flag is false. Add reloads that data on every
        /// use without reading this flag.
        /// </summary>
        bool IsLoadPreData = true;
        /// <summary>
        /// Id of the office currently on the form. It is set when a searched office is loaded or
        /// when an insert returns its key, and it is the key that Delete sends to the service.
        /// </summary>
        Int32 intPKMDMDDOId = 0;
        /// <summary>
        /// True only between Add or Edit and the following save, cancel, delete or load, while the
        /// form fields accept input.
        /// </summary>
        bool _EnableControl = false;
        /// <summary>
        /// Initial toolbar state enables only Add, Search and Close. ButtonEnableDisable changes
        /// all seven flags together after that.
        /// </summary>
        bool _IsAddEnable = true;
        bool _IsEditEnable = false;
        bool _IsSearchEnable = true;
        bool _IsCloseEnable = true;
        bool _IsDeleteEnable = false;
        bool _IsSaveEnable = false;
        bool _IsCancelEnable = false;
        /// <summary>
        /// Read once from the signed-in session when the view model is created; later changes in
        /// SecurityInfoClient are not picked up unless the property is set again.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        string _ViewTitle = "";
        /// <summary>
        /// The focused grid row handle, captured when a grid add or edit starts.
        /// </summary>
        int _intRowHandle = 0;
        /// <summary>
        /// isBusy covers form loads and saves. isBusyCon covers loading the school links of a
        /// contractor link.
        /// </summary>
        bool _isBusy = false;
        bool _isBusyCon = false;
        /// <summary>
        /// Snapshot of the present address, taken when an office is loaded from search or an edit
        /// is saved. Cancel copies it back into the address control. ClearAll replaces it with a
        /// blank address.
        /// </summary>
        dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();
        /// <summary>
        /// The school link selected in the school-link grid. oncmdMouseDoubleClickSchoolAll
        /// replaces it with a new row that it fills and inserts.
        /// </summary>
        dbmlMDMContractorSchoolLink _objdbmlMDMContractorSchoolLinkRow = new dbmlMDMContractorSchoolLink();
        /// <summary>
        /// objdbmlMDMDDOList is the office list bound to the grids. MDMDDOGetAllCompleted copies it
        /// into objGlobaldbmlMDMDDOList each time the list is loaded.
        /// </summary>
        ObservableCollection<dbmlMDMDDO> _objdbmlMDMDDOList = new ObservableCollection<dbmlMDMDDO>();
        ObservableCollection<dbmlMDMDDO> _objGlobaldbmlMDMDDOList = new ObservableCollection<dbmlMDMDDO>();
        dbmlMDMDDO _objdbmlMDMDDORow;
        /// <summary>
        /// Snapshot of the office row that Cancel copies back. oncmdValidateRow for process 1143
        /// instead points it at the same object as the current row, so in that case it is not a
        /// separate copy.
        /// </summary>
        dbmlMDMDDO _objGlobaldbmlMDMDDORow = new dbmlMDMDDO();
        ObservableCollection<dbmlMDMContractorSchoolLink> _objdbmlMDMContractorSchoolLinkList = new ObservableCollection<dbmlMDMContractorSchoolLink>();
        ObservableCollection<dbmlMDMContractorSchoolLink> _objGLobaldbmlMDMContractorSchoolLinkList = new ObservableCollection<dbmlMDMContractorSchoolLink>();
        dbmlMDMContractorSchoolLink _objGlobaldbmlMDMContractorSchoolLinkRow = new dbmlMDMContractorSchoolLink();
        ObservableCollection<dbmlMDMDDOContractorLink> _objdbmlMDMDDOContractorLinkList = new ObservableCollection<dbmlMDMDDOContractorLink>();
        ObservableCollection<dbmlMDMDDOContractorLink> _objGLobaldbmlMDMDDOContractorLinkList = new ObservableCollection<dbmlMDMDDOContractorLink>();
        /// <summary>
        /// The selected office-contractor link. Assigning it runs the setter's school-link fetch
        /// for process 1144. oncmdValidateRow makes the Global field refer to the same object.
        /// </summary>
        dbmlMDMDDOContractorLink _objdbmlMDMDDOContractorLinkRow;
        dbmlMDMDDOContractorLink _objGlobaldbmlMDMDDOContractorLinkRow;
        ObservableCollection<dbmlMDMContractor> _objGlobaldbmlMDMContractorList = new ObservableCollection<dbmlMDMContractor>();
        dbmlMDMContractor _objdbmlMDMContractorRow;
        dbmlMDMContractor _objGlobaldbmlMDMContractorRow;
        ObservableCollection<dbmlMDMSchool> _objdbmlMDMSchoolList = new ObservableCollection<dbmlMDMSchool>();
        ObservableCollection<dbmlMDMSchool> _objGlobaldbmlMDMSchoolList = new ObservableCollection<dbmlMDMSchool>();
        dbmlMDMSchool _objdbmlMDMSchoolRow;
        dbmlMDMSchool _objGlobaldbmlMDMSchoolRow;
        /// <summary>
        /// Both controls are captured from the view through cmdGDLoadSearch and
        /// cmducPresentAddress. They are null until then.
        /// </summary>
        ChildWindow.cwMDMDDOSearch objcwMDMDDOSearch;
        ucPresentAddress objucPresentAddress;
        /// <summary>
        /// Last successful result of MDMDDOGetByMDMDDOId; SetSearchedDocument reads the office and
        /// address lists from here.
        /// </summary>
        returndbmlMDMDDO objreturndbmlMDMDDO;
        /// <summary>
        /// Backing field for intBusinessProcessId, which OnNavigatedTo fills from the navigation
        /// query.
        /// </summary>
        int _intbusinessProcessId;
        public bool IsVisibleDelete
        {
            get
            {
                return _IsVisibleDelete;
            }
            set
            {
                _IsVisibleDelete = value;
                RaisePropertyChanged("IsVisibleDelete");
            }
        }

        public bool IsVisibleOther
        {
            get
            {
                return _IsVisibleOther;
            }
            set
            {
                _IsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }

        public bool IsVisibleAddRefresh
        {
            get
            {
                return _IsVisibleAddRefresh;
            }
            set
            {
                _IsVisibleAddRefresh = value;
                RaisePropertyChanged("IsVisibleAddRefresh");
            }
        }

        public bool AllowGridEdit
        {
            get
            {
                return _AllowGridEdit;
            }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }

        public bool blnAdd
        {
            get
            {
                return _blnAdd;
            }
            set
            {
                _blnAdd = value;
            }
        }

        public bool blnEdit
        {
            get
            {
                return _blnEdit;
            }
            set
            {
                _blnEdit = value;
            }
        }

        #region Event
        /// <summary>
        /// Escape discards pending grid edits for the current process: it reloads that process's
        /// whole list from the service and locks the grid, but only when a row of that kind is
        /// selected. Return on the TerminateDate column of the last visible row commits the open
        /// row edit. Any other key does nothing.
        /// </summary>
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    if (intBusinessProcessId == 1143)
                    {
                        if (objdbmlMDMDDORow != null)
                        {
                            Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
                            AllowGridEdit = false;
                        }
                    }
                    if (intBusinessProcessId == 1174)
                    {
                        if (objdbmlMDMContractorRow != null)
                        {
                            Agent.MDMContractorGetAll(MDMContractorGetAllCompleted);
                            AllowGridEdit = false;
                        }
                    }
                    if (intBusinessProcessId == 1175)
                    {
                        if (objdbmlMDMSchoolRow != null)
                        {
                            Agent.MDMSchoolGetAll(MDMSchoolGetAllCompleted);
                            AllowGridEdit = false;
                        }
                    }
                   
                }

                if (obj.Key == Key.Return)
                {
                    // Needs a grid to have been stored in propGrd first by a right-click or an add
                    // or edit command; otherwise Return is ignored.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["TerminateDate"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                bool blnResult = propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported through ExceptionHandleClass with the assembly, class
                // and method names and the message, then swallowed, so the command returns
                // normally; the handlers below follow the same pattern.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
               MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion Event
        /// <summary>
        /// Stores the right-clicked grid in propGrd and sets the context-menu flags. With a
        /// negative focused handle, such as the new-item row or no selection, only add/refresh is
        /// shown; with a data row focused, for example handle 3, delete and the other items are
        /// shown too. The match is on the exact runtime type name, so a class derived from
        /// GridControl is not stored.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        propGrd = (GridControl)obj;
                        if (propGrd != null)
                        {
                            if (propGrd.View.FocusedRowHandle < 0)
                            {
                                IsVisibleDelete = false;
                                IsVisibleOther = false;
                                IsVisibleAddRefresh = true;
                            }
                            else
                            {
                                IsVisibleDelete = true;
                                IsVisibleOther = true;
                                IsVisibleAddRefresh = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region Public Properties
        public ObservableCollection<dbmlMDMContractor> objdbmlMDMContractorList
        {
            get
            {
                return _objdbmlMDMContractorList;
            }
            set
            {
                _objdbmlMDMContractorList = value;
                RaisePropertyChanged("objdbmlMDMContractorList");
            }
        }
        #region [Events]
        /// <summary>
        /// Replaces the bound contractor list with the service result when the status is OK, and
        /// otherwise shows the service's status text. isBusy is cleared in the finally block on
        /// every path, including after an exception.
        /// </summary>
        private void MDMContractorGetAllCompleted(object sender, MDMContractorGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractor objreturndbmlMDMContractor = e.Result;
                if (objreturndbmlMDMContractor.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMContractorList = objreturndbmlMDMContractor.objdbmlMDMContractor;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlMDMContractor.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
             MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
             MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        #endregion [Events]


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
        public string dateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }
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
        /// <summary>
        /// Filled by OnNavigatedTo from the query string. Handlers compare it with fixed ids to
        /// decide which grid and row type to use; for any other value those branches do nothing.
        /// </summary>
        public int intBusinessProcessId
        {
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }
        public int intRowHandle
        {
            get
            {
                return _intRowHandle;
            }
            set
            {
                _intRowHandle = value;
            }
        }
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }
        public bool isBusyCon
        {
            get { return _isBusyCon; }
            set
            {
                _isBusyCon = value;
                RaisePropertyChanged("isBusyCon");
            }
        }
        public dbmlAddress objdbmlAddressRowTemp
        {
            get { return _objdbmlAddressRowTemp; }
            set { _objdbmlAddressRowTemp = value; }
        }
        public dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLinkRow
        {
            get { return _objdbmlMDMContractorSchoolLinkRow; }
            set { _objdbmlMDMContractorSchoolLinkRow = value; RaisePropertyChanged("objdbmlMDMContractorSchoolLinkRow"); }
        }
        #region dbmlMDMDDO
        public ObservableCollection<dbmlMDMDDO> objdbmlMDMDDOList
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
        public ObservableCollection<dbmlMDMDDO> objGlobaldbmlMDMDDOList
        {
            get
            {
                return _objGlobaldbmlMDMDDOList;
            }
            set
            {
                _objGlobaldbmlMDMDDOList = value;
            }
        }
        /// <summary>
        /// Every non-null assignment starts an asynchronous fetch of that office's contractor
        /// links, including for the blank row that ClearAll assigns. Copying fields into the
        /// existing object with CopyObject does not go through this setter and starts no fetch.
        /// </summary>
        public dbmlMDMDDO objdbmlMDMDDORow
        {
            get
            {
                return _objdbmlMDMDDORow;
            }
            set
            {
                _objdbmlMDMDDORow = value;
                RaisePropertyChanged("objdbmlMDMDDORow");
                if (objdbmlMDMDDORow != null)
                {
                    Agent.MDMDDOContractorLinkGetByMDMDDOId(objdbmlMDMDDORow.MDMDDOId, MDMDDOContractorLinkGetByMDMDDOIdCompleted);
                }
            }
        }
        public dbmlMDMDDO objGlobaldbmlMDMDDORow
        {
            get
            {
                return _objGlobaldbmlMDMDDORow;
            }
            set
            {
                _objGlobaldbmlMDMDDORow = value;
            }
        }
        #endregion dbmlMDMDDO
        #region btn Event
        /// <summary>
        /// Bound to the toolbar buttons; the command parameter's string value selects the action in
        /// oncmdbtnEvent.
        /// </summary>
        public ICommand cmdbtnEvent { get; private set; }
        /// <summary>
        /// Runs the form cycle: the parameter's text picks Add, Edit, Delete, Save, Cancel or
        /// Search. A null parameter or any other text does nothing.
        /// </summary>
        private void oncmdbtnEvent(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                switch (obj.ToString())
                {

                    // Add starts from a blank office and address. It reloads the address control's
                    // lookup data and presets the state from the signed-in session and the address
                    // type from the present-address type. objucPresentAddress must already be
                    // captured through cmducPresentAddress; otherwise the address lines throw and
                    // the catch below reports the error.
                    case "Add":
                        ClearAll();
                        IsAdd = true;
                        IsEdit = false;
                        // Only Save, Cancel and Close stay enabled while a new office is being
                        // entered.
                        ButtonEnableDisable(false, false, false, false, true, true, true);
                        LoadPreRequiredData();
                        EnableControl = true;
                        objucPresentAddress.EnabledControl = true;
                        objucPresentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                        objucPresentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                        objucPresentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                        objucPresentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                        objucPresentAddress.blnIsSearchedAddress = false;
                        // Sends the string "txtCode" through the default messenger to recipients
                        // registered under the "DefineDDOOfficesView" token; Edit sends the same
                        // message.
                        Messenger.Default.Send<string>("txtCode", "DefineDDOOfficesView");
                        break;

                    // Edit changes no data and takes no new snapshot. Cancel restores the copies
                    // made when the office was loaded or last saved, so Edit only works as
                    // expected after a search or a save has filled those copies.
                    case "Edit":
                        IsAdd = false;
                        IsEdit = true;
                        EnableControl = true;
                        objucPresentAddress.EnabledControl = true;
                        ButtonEnableDisable(false, false, false, false, true, true, true);
                        Messenger.Default.Send<string>("txtCode", "DefineDDOOfficesView");
                        break;

                    // After confirmation, deletes synchronously using intPKMDMDDOId as the key. On
                    // success the form is cleared and locked, and only Add, Search and Close stay
                    // enabled. On failure the service's status text is shown and the form is left
                    // as it was.
                    case "Delete":
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                        {
                            returndbmlStatus objreturndbmlStatus = Agent.MDMDDODelete(intPKMDMDDOId);
                            if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)StatusList.OK)
                            {
                                ButtonEnableDisable(true, false, false, true, false, false, true);
                                EnableControl = false;
                                ClearAll();
                                commonStatic.MessageBoxInformation("Delete Successfully!");
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                            }
                        }
                        break;

                    // Save checks CheckValidate first, then asks for confirmation. SetSave stamps
                    // dates and user ids. The office row and the control's present address are
                    // then wrapped as one-element lists in a returndbmlMDMDDO, the shape that both
                    // MDMDDOInsert and MDMDDOEdit receive.
                    case "Save":
                        if (CheckValidate())
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                            {
                                returndbmlMDMDDO objreturndbmlMDMDDO = new returndbmlMDMDDO();
                                // This local list shadows the objdbmlMDMDDOList property, so the
                                // list bound to the grid does not change.
                                ObservableCollection<dbmlMDMDDO> objdbmlMDMDDOList = new ObservableCollection<dbmlMDMDDO>();
                                ObservableCollection<dbmlAddress> objdbmlAddressList = new ObservableCollection<dbmlAddress>();
                                SetSave();
                                objdbmlMDMDDOList.Add(objdbmlMDMDDORow);
                                objdbmlAddressList.Add(objucPresentAddress.objdbmlAddressRow);
                                objreturndbmlMDMDDO.objdbmlMDMDDO = objdbmlMDMDDOList;
                                objreturndbmlMDMDDO.objdbmlAddress = objdbmlAddressList;
                                // On insert success, the new key from objdbmlPKTable becomes
                                // intPKMDMDDOId and the office is reloaded by that id.
                                // MDMDDOGetByMDMDDOIdCompleted then refills the form, resets the
                                // buttons and clears isBusy, which stays true until that callback
                                // runs.
                                if (IsAdd)
                                {
                                    isBusy = true;
                                    returndbmlMDMDDO objreturndbmlMDMDDOInsert = Agent.MDMDDOInsert(objreturndbmlMDMDDO);
                                    if (objreturndbmlMDMDDOInsert.objdbmlStatus.StatusId == (int)StatusList.OK)
                                    {
                                        IsAdd = IsEdit = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        intPKMDMDDOId = objreturndbmlMDMDDOInsert.objdbmlPKTable.PKTableId;
                                        Agent.MDMDDOGetByMDMDDOId(intPKMDMDDOId, MDMDDOGetByMDMDDOIdCompleted);
                                      
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMDDOInsert.objdbmlStatus.Status);
                                    }
                                }
                                else if (IsEdit)
                                {
                                    isBusy = true;
                                    returndbmlMDMDDO objreturndbmlMDMDDOEdit = Agent.MDMDDOEdit(objreturndbmlMDMDDO);
                                    if (objreturndbmlMDMDDOEdit != null && objreturndbmlMDMDDOEdit.objdbmlStatus.StatusId == (int)StatusList.OK)
                                    {
                                        EnableControl = false;
                                        IsAdd = false;
                                        IsEdit = false;
                                        objucPresentAddress.EnabledControl = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        GeneralColl<dbmlMDMDDO>.CopyObject(objdbmlMDMDDORow, objGlobaldbmlMDMDDORow);
                                        GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                                        isBusy = false;
                                        ButtonEnableDisable(true, true, true, true, false, false, true);
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMDDOEdit.objdbmlStatus.Status);
                                    }
                                }
                            }
                        }
                        break;

                    // Each branch clears both mode flags itself, so at most one branch runs.
                    // Cancel after Add blanks the form and returns to the Add/Search/Close state.
                    // Cancel after Edit keeps the office loaded, restores its snapshots and
                    // re-enables Edit and Delete.
                    case "Cancel":
                        if (IsAdd)
                        {
                            ClearAll();
                            IsAdd = false;
                            IsEdit = false;
                            EnableControl = false;
                            objucPresentAddress.EnabledControl = false;
                            ButtonEnableDisable(true, false, false, true, false, false, true);
                        }
                        if (IsEdit)
                        {
                            IsAdd = false;
                            IsEdit = false;
                            EnableControl = false;
                            objucPresentAddress.EnabledControl = false;
                            // CopyObject takes the source first and the target second. The
                            // snapshots taken at load or save time are copied back over the edited office
                            // and address.
                            GeneralColl<dbmlMDMDDO>.CopyObject(objGlobaldbmlMDMDDORow, objdbmlMDMDDORow);
                            GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);
                            ButtonEnableDisable(true, true, true, true, false, false, true);
                        }
                        break;

                    // The list request is asynchronous and the window opens at once, so the search
                    // grid fills only when MDMDDOGetAllCompleted arrives. objcwMDMDDOSearch must
                    // have been captured through cmdGDLoadSearch first.
                    case "Search":
                        Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
                        ShowSearchWindow(true);
                        break;

                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Shows or hides the captured search dialog. Errors, including a window that was never
        /// captured, are reported here and are not passed on to the caller.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwMDMDDOSearch.ShowHandlerDialog();
                }
                else
                {
                    objcwMDMDDOSearch.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
               MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion btn Event

        #region DevExpress Grid Events

        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        /// <summary>
        /// Captures the search child window from the load event's OriginalSource on the first call
        /// only; later loads keep the first instance. The cast throws if the source is a different
        /// element.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null && objcwMDMDDOSearch == null)
            {
                objcwMDMDDOSearch = (ChildWindow.cwMDMDDOSearch)obj.OriginalSource;
            }
        }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// When the double-clicked grid is grdMDMDDO and a data row with an MDMDDOId value is
        /// focused, starts loading that office by id; MDMDDOGetByMDMDDOIdCompleted fills the form
        /// later. Grids with other names fall through. The hide after the type check runs on every
        /// path that does not throw, so the window ends hidden even after the show in the else
        /// branch.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    DevExpress.Xpf.Grid.GridControl GControl = new GridControl();
                    GControl = obj as DevExpress.Xpf.Grid.GridControl;
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        switch (GControl.Name)
                        {
                            case "grdMDMDDO":
                                {
                                    if (GControl.View.FocusedRowHandle >= 0 && GControl.GetFocusedRowCellValue("MDMDDOId") != null)
                                    {
                                        Agent.MDMDDOGetByMDMDDOId(Convert.ToInt32(GControl.GetFocusedRowCellValue("MDMDDOId")), MDMDDOGetByMDMDDOIdCompleted);
                                        ShowSearchWindow(false);
                                    }
                                    else
                                    {
                                        ShowSearchWindow(true);
                                    }
                                    break;
                                }
                        }

                    }
                }
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
               MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public RelayCommand<object> cmducPresentAddress { get; private set; }
        /// <summary>
        /// Keeps only the first address user control the view passes in. Add, Edit, Save, Cancel,
        /// ClearAll, LoadPreRequiredData and SetSearchedDocument all read or write through this
        /// instance.
        /// </summary>
        private void oncmducPresentAddress(object obj)
        {
            if (obj != null && objucPresentAddress == null)
            {
                objucPresentAddress = (ucPresentAddress)obj;
            }
        }
        #endregion DevExpress Grid Events

        #endregion Public Properties

        #region Private Method
        /// <summary>
        /// Stamps the office with the server's date rather than the client clock, using a
        /// synchronous call on every save. An insert also copies the navigation id into BPId on
        /// both office and address and resets MDMDDOId to 0; the new key comes back in the insert
        /// result. An update only refreshes the update date and user and turns on isBusy.
        /// </summary>
        private void SetSave()
        {
            DateTime ServerDate = Agent.GetServerDate();
            if (IsAdd)
            {

                objdbmlMDMDDORow.BPId = intBusinessProcessId;
                objdbmlMDMDDORow.DocumentDate = ServerDate;
                objdbmlMDMDDORow.CreateDate = ServerDate;
                objdbmlMDMDDORow.UpdateDate = ServerDate;
                objdbmlMDMDDORow.CreateId = SecurityInfoClient.UserId;
                objdbmlMDMDDORow.UpdateId = SecurityInfoClient.UserId;
                objdbmlMDMDDORow.MDMDDOId = 0;
                objucPresentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;

            }
            else if (IsEdit)
            {
                isBusy = true;
                objdbmlMDMDDORow.UpdateDate = ServerDate;
                objdbmlMDMDDORow.UpdateId = SecurityInfoClient.UserId;

            }
        }
        /// <summary>
        /// Fills the form from objreturndbmlMDMDDO after a load by id. It clears the form, loads
        /// the address lookup data on the first call only, locks the form with Add, Edit, Delete,
        /// Search and Close enabled, then copies the first office into the current row and into its
        /// snapshot. Errors are rethrown to the completion handler, which reports them.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                ClearAll();
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                IsAdd = IsEdit = false;
                EnableControl = false;
                objucPresentAddress.EnabledControl = false;
                objucPresentAddress.blnIsSearchedAddress = false;
                ButtonEnableDisable(true, true, true, true, false, false, true);
                // An empty office list makes FirstOrDefault return null, and reading MDMDDOId then
                // throws. That exception reaches the completion handler's catch.
                intPKMDMDDOId = objreturndbmlMDMDDO.objdbmlMDMDDO.FirstOrDefault().MDMDDOId;
                GeneralColl<dbmlMDMDDO>.CopyObject(objreturndbmlMDMDDO.objdbmlMDMDDO.FirstOrDefault(), objdbmlMDMDDORow);
                GeneralColl<dbmlMDMDDO>.CopyObject(objdbmlMDMDDORow, objGlobaldbmlMDMDDORow);
                // The first address is copied into the control's current object, and the next line
                // then replaces that object with the list's present-address entry. The control
                // therefore ends up holding the present address, or a blank one when none exists,
                // not the first address.
                GeneralColl<dbmlAddress>.CopyObject(objreturndbmlMDMDDO.objdbmlAddress.FirstOrDefault(), objucPresentAddress.objdbmlAddressRow);
                // Assigns the list's own object to the control instead of copying it, so edits
                // made in the control change that object inside objreturndbmlMDMDDO.
                objucPresentAddress.objdbmlAddressRow = objreturndbmlMDMDDO.objdbmlAddress.Where(itm=>itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                if (objucPresentAddress.objdbmlAddressRow == null)
                {
                    objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                }
                isBusy = false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Collects one line for each missing field and shows them all together, returning false if
        /// any are missing. English and local-language fields are checked as pairs, and the
        /// locality needs both values. For example, a row with no Code and no ContactNo shows
        /// "enter Code" and "enter Contact No." and returns false. A null office skips every check
        /// and returns true; an exception shows its message and returns false.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnResult = true;
            string strResult = string.Empty;
            try
            {
                if (objdbmlMDMDDORow != null)
                {

                    if (string.IsNullOrEmpty(objdbmlMDMDDORow.Code))
                        strResult += "enter Code \n";

                    if (string.IsNullOrEmpty(objdbmlMDMDDORow.DDOName) || string.IsNullOrEmpty(objdbmlMDMDDORow.DDONameLL))
                        strResult += "enter DDO Name\n";

                    if (string.IsNullOrEmpty(objdbmlMDMDDORow.ContactPerson) || string.IsNullOrEmpty(objdbmlMDMDDORow.ContactPersonLL))
                        strResult += "enter Contact Person Name\n";

                    if (string.IsNullOrEmpty(objdbmlMDMDDORow.ContactDesignation))
                        strResult += "enter Designation \n";

                    if (string.IsNullOrEmpty(objdbmlMDMDDORow.ContactNo))
                        strResult += "enter Contact No.\n";

                    if (!objdbmlMDMDDORow.ActiveDate.HasValue)
                        strResult += "enter Active Date \n";

                    // Reads the address control directly, so it throws if the control was never
                    // captured; the catch then turns that into a false result.
                    if (string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                        strResult += "Select Applicant's Locality \n";

                    if (strResult != null && strResult != "")
                    {
                        blnResult = false;
                        commonStatic.MessageBoxInformation(strResult);
                    }
                }
            }
            catch (Exception ex)
            {
                blnResult = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnResult;
        }
        /// <summary>
        /// Sets all seven toolbar flags in one call, and each flag raises its own change
        /// notification. The parameter order is Add, Edit, Delete, Search, Save, Cancel, Close,
        /// even though Save is assigned last in the body.
        /// </summary>
        private void ButtonEnableDisable(bool blnAdd, bool blnEdit, bool blnDelete, bool blnSearch, bool blnSave, bool blnCancel, bool blnClose)
        {
            try
            {
                IsAddEnable = blnAdd;
                IsEditEnable = blnEdit;
                IsDeleteEnable = blnDelete;
                IsSearchEnable = blnSearch;
                IsCancelEnable = blnCancel;
                IsCloseEnable = blnClose;
                IsSaveEnable = blnSave;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
              , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces the address, office row and address snapshot with new blank objects instead of
        /// clearing their fields, so bindings see new instances. Assigning the office row starts a
        /// contractor-link fetch for the blank row. The office snapshot in objGlobaldbmlMDMDDORow
        /// is left unchanged.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlMDMDDORow = new dbmlMDMDDO();
                objdbmlAddressRowTemp = new dbmlAddress();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion Private Method
        /// <summary>
        /// Delegates to the address control's own LoadData, so the control must have been captured
        /// through cmducPresentAddress.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPresentAddress.LoadData();
        }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        /// <summary>
        /// Builds the command objects and, for process 1144, starts loading all offices,
        /// contractors and schools at once. OnNavigatedTo calls this after setting
        /// intBusinessProcessId, so the id check sees the navigated value; each navigation builds
        /// fresh command objects.
        /// </summary>
        private void CommaniIntialize()
        {
            cmducPresentAddress = new RelayCommand<object>(oncmducPresentAddress);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdMouseDoubleClickSchool = new DelegateCommand<object>(oncmdMouseDoubleClickSchool);
            cmdMouseDoubleClickSchoolAll = new DelegateCommand<object>(oncmdMouseDoubleClickSchoolAll);
            cmdMouseDoubleClickDDO = new DelegateCommand<object>(oncmdMouseDoubleClickDDO);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            
            cmdMouseDoubleClickContractorLink = new DelegateCommand<object>(oncmdMouseDoubleClickContractorLink);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
            cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
            cmdbtnEvent = new DelegateCommand<object>(oncmdbtnEvent);
            if (intBusinessProcessId == 1144)
            {
                Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
                Agent.MDMContractorGetAll(MDMContractorGetAllCompleted);
                Agent.MDMSchoolGetAll(MDMSchoolGetAllCompleted);
            }
        }
        #region [Events]
        /// <summary>
        /// On an OK status, keeps the result in the objreturndbmlMDMDDO field and fills the form
        /// through SetSearchedDocument. On any other status, clears isBusy and shows the service's
        /// status text.
        /// </summary>
        void MDMDDOGetByMDMDDOIdCompleted(object sender, MDMDDOGetByMDMDDOIdCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMDDO objreturndbmlMDMDDO = e.Result;
                if (objreturndbmlMDMDDO != null && objreturndbmlMDMDDO.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    this.objreturndbmlMDMDDO = objreturndbmlMDMDDO;
                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlMDMDDO.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }      
        /// <summary>
        /// Replaces the bound office list with the service result, then copies it into
        /// objGlobaldbmlMDMDDOList. Escape, Search and the declined-update branch all refresh
        /// through this handler.
        /// </summary>
        void MDMDDOGetAllCompleted(object sender, MDMDDOGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMDDO objreturndbmlMDMDDO = e.Result;
                if (objreturndbmlMDMDDO.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMDDOList = objreturndbmlMDMDDO.objdbmlMDMDDO;
                    GeneralColl<dbmlMDMDDO>.CopyCollection(objdbmlMDMDDOList, objGlobaldbmlMDMDDOList);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlMDMDDO.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
            MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
            MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        } 
        #endregion [Events]
        #region Constructor
        /// <summary>
        /// The constructor only creates the interaction request that ConfirmNavigationRequest
        /// raises. Commands and data loading wait until OnNavigatedTo.
        /// </summary>
        public DefineDDOOfficesViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region IConfirmNavigationRequest Implementation
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        private bool _confirmNavigation;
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
        /// When ConfirmNavigation is set, shows a yes/no confirmation and passes the user's answer
        /// to Prism's continuation callback. Otherwise navigation continues immediately.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }
        /// <summary>
        /// Lets this instance be reused only when the requested BusinessProcessId equals the id of
        /// the process it was opened for. Before any navigation CurrentItem is null, so the answer
        /// is false. Convert.ToInt32 turns a missing parameter into 0 and throws on text that is
        /// not a number.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool blnResult = false;
            string strQueryBusinessProcessId = navigationContext.Parameters["BusinessProcessId"];
            if (CurrentItem != null)
            {
                if (CurrentItem.BusinessProcessId == Convert.ToInt32(strQueryBusinessProcessId))
                {
                    blnResult = true;
                }
            }
            return blnResult;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// With a non-empty BusinessProcessId, this looks up the matching process in
        /// commonStatic.dbmlBusinessProcessList, stores the id, builds the title and creates the
        /// commands. If no entry matches, CurrentItem is null and the title lines throw.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string strQueryBusinessProcessId = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(strQueryBusinessProcessId))
            {
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(strQueryBusinessProcessId));
                int intBPId = 0;
                // TryParse would give 0 for text that is not a number, but the lookup above uses
                // Convert.ToInt32, which throws on such text before this line runs.
                int.TryParse(strQueryBusinessProcessId, out intBPId);
                intBusinessProcessId = intBPId;
                // When both titles are set the result is "Hindi / English". When only one is set
                // it is used alone, and when neither is set BusinessProcessName is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(CurrentItem.ViewTitle) ?
                        Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName));
                }
                RaisePropertyChanged("CurrentItem");
                CommaniIntialize();
                
            }
        }
        #endregion IConfirmNavigationRequest
        #region dbmlMDMContractorSchoolLink
        public ObservableCollection<dbmlMDMContractorSchoolLink> objdbmlMDMContractorSchoolLinkList
        {
            get
            {
                return _objdbmlMDMContractorSchoolLinkList;
            }
            set
            {
                _objdbmlMDMContractorSchoolLinkList = value;
                RaisePropertyChanged("objdbmlMDMContractorSchoolLinkList");
            }
        }
        public ObservableCollection<dbmlMDMContractorSchoolLink> objGLobaldbmlMDMContractorSchoolLinkList
        {
            get
            {
                return _objGLobaldbmlMDMContractorSchoolLinkList;
            }
            set
            {
                _objGLobaldbmlMDMContractorSchoolLinkList = value;
            }
        }
        public dbmlMDMContractorSchoolLink objGlobaldbmlMDMContractorSchoolLinkRow
        {
            get
            {
                return _objGlobaldbmlMDMContractorSchoolLinkRow;
            }
            set
            {
                _objGlobaldbmlMDMContractorSchoolLinkRow = value;
            }
        }
        #endregion dbmlMDMContractorSchoolLink
        #region dbmlMDMDDOContractorLink
        public ObservableCollection<dbmlMDMDDOContractorLink> objdbmlMDMDDOContractorLinkList
        {
            get { return _objdbmlMDMDDOContractorLinkList; }
            set { _objdbmlMDMDDOContractorLinkList = value; RaisePropertyChanged("objdbmlMDMDDOContractorLinkList"); }
        }
        public ObservableCollection<dbmlMDMDDOContractorLink> objGLobaldbmlMDMDDOContractorLinkList
        {
            get
            {
                return _objGLobaldbmlMDMDDOContractorLinkList;
            }
            set
            {
                _objGLobaldbmlMDMDDOContractorLinkList = value;
            }
        }
        public dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLinkRow
        {
            get
            {
                return _objdbmlMDMDDOContractorLinkRow;
            }
            set
            {
                // For process 1144, each assignment locks the grid and loads the school links for
                // the selected office and contractor. When there is no office or no link, the
                // school list is emptied in place, so the grid keeps the same collection object.
                _objdbmlMDMDDOContractorLinkRow = value;
                RaisePropertyChanged("objdbmlMDMDDOContractorLinkRow");
                if (intBusinessProcessId == 1144)
                {
                    AllowGridEdit = false;
                    if (objdbmlMDMDDORow != null && objdbmlMDMDDOContractorLinkRow!=null)
                    {
                        Agent.MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(objdbmlMDMDDORow.MDMDDOId, objdbmlMDMDDOContractorLinkRow.MDMContractorId, MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompleted);
                    }
                    else
                    {
                        objdbmlMDMContractorSchoolLinkList.Clear();
                    }
                }
            }
        }
        public dbmlMDMDDOContractorLink objGlobaldbmlMDMDDOContractorLinkRow
        {
            get
            {
                return _objGlobaldbmlMDMDDOContractorLinkRow;
            }
            set
            {
                _objGlobaldbmlMDMDDOContractorLinkRow = value;
            }
        }
        #endregion dbmlMDMDDOContractorLink
        #region dbmlMDMContractor

        public ObservableCollection<dbmlMDMContractor> objGlobaldbmlMDMContractorList
        {
            get { return _objGlobaldbmlMDMContractorList; }
            set { _objGlobaldbmlMDMContractorList = value; }
        }
        public dbmlMDMContractor objdbmlMDMContractorRow
        {
            get
            {
                return _objdbmlMDMContractorRow;
            }
            set
            {
                _objdbmlMDMContractorRow = value;
                RaisePropertyChanged("objdbmlMDMContractorRow");
            }
        }
        public dbmlMDMContractor objGlobaldbmlMDMContractorRow
        {
            get { return _objGlobaldbmlMDMContractorRow; }
            set { _objGlobaldbmlMDMContractorRow = value; }
        }
        #endregion dbmlMDMContractor

        #region dbmlMDMSchool
        public ObservableCollection<dbmlMDMSchool> objdbmlMDMSchoolList
        {
            get
            {
                return _objdbmlMDMSchoolList;
            }
            set
            {
                _objdbmlMDMSchoolList = value;
                RaisePropertyChanged("objdbmlMDMSchoolList");
            }
        }
        public ObservableCollection<dbmlMDMSchool> objGlobaldbmlMDMSchoolList
        {
            get { return _objGlobaldbmlMDMSchoolList; }
            set { _objGlobaldbmlMDMSchoolList = value; }
        }
        public dbmlMDMSchool objdbmlMDMSchoolRow
        {
            get
            {
                return _objdbmlMDMSchoolRow;
            }
            set
            {
                _objdbmlMDMSchoolRow = value;
                RaisePropertyChanged("objdbmlMDMSchoolRow");
            }
        }
        public dbmlMDMSchool objGlobaldbmlMDMSchoolRow
        {
            get
            {
                return _objGlobaldbmlMDMSchoolRow;
            }
            set
            {
                _objGlobaldbmlMDMSchoolRow = value;
            }
        }
        #endregion dbmlMDMSchool
        #region DevExpress Properties
        public ICommand cmdAdd { get; private set; }
        /// <summary>
        /// The text "Refresh" reloads the contractor links of the current office. Any other
        /// parameter must be a grid: the method moves focus to the new-item row, enables editing
        /// and opens the editor. For process 1144 it first puts the cursor on MDMContractorId and
        /// stops with a message if no office is selected.
        /// </summary>
        private void oncmdAdd(object obj)
        {

            try
            {
                if (obj == null)
                {
                    return;
                }
                if (obj.ToString() == "Refresh")
                {
                    Agent.MDMDDOContractorLinkGetByMDMDDOId(objdbmlMDMDDORow.MDMDDOId, MDMDDOContractorLinkGetByMDMDDOIdCompleted);
                    return;
                }
                // Any parameter other than "Refresh" is cast to GridControl, and a different type
                // throws and is reported by the catch.
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                if (intBusinessProcessId == 1144)
                {
                    propGrd.CurrentColumn = propGrd.Columns["MDMContractorId"];
                    if (objdbmlMDMDDORow == null)
                    {
                        commonStatic.MessageBoxInformation("Please Select DDO Office.");
                        return;
                    }
                }
                propGrd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                blnAdd = true;
                blnEdit = false;
                propGrd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
               MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Starts editing the focused row of the given grid in the Code column. It returns early
        /// when the process's row type (office, contractor or school) has no selection. It records
        /// the row handle and switches the grid to edit mode.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {

                if (obj == null)
                {
                    return;
                }
                if (intBusinessProcessId == 1143)
                {
                    if (objdbmlMDMDDORow == null)
                    {
                        return;
                    }
                }
                if (intBusinessProcessId == 1174)
                {
                    if (objdbmlMDMContractorRow == null)
                    {
                        return;
                    }
                }
                if (intBusinessProcessId == 1175)
                {
                    if (objdbmlMDMSchoolRow == null)
                    {
                        return;
                    }
                }
               
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                AllowGridEdit = true;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Code"];
                grd.View.ShowEditor();
                blnAdd = false;
                blnEdit = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            
        }
        public ICommand cmdDelete { get; private set; }
        /// <summary>
        /// For process 1144, the selected contractor link is logically deleted only when the loaded
        /// school-link list is empty. For example, with two school links loaded, the delete is
        /// refused with a message. The completion handler then reloads the office's contractor
        /// links.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (intBusinessProcessId == 1144)
                    {
                        if (objdbmlMDMDDOContractorLinkRow != null)
                        {
                            if (objdbmlMDMContractorSchoolLinkList.Count == 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                                {
                                    Agent.MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(objdbmlMDMDDOContractorLinkRow.MDMDDOContractorLinkId, MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompleted);
                                }
                            }
                            else
                            {
                                commonStatic.MessageBoxInformation("Record Cannot deleted.Link Record Available");
                            }
                        }
                    }
                    if (intBusinessProcessId == 1143)
                    {
                        if (objdbmlMDMDDORow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                            {
                                
                            }
                        }
                    }
                    if (intBusinessProcessId == 1174)
                    {
                        if (objdbmlMDMContractorRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                            {
                                
                            }
                        }
                    }
                    if (intBusinessProcessId == 1175)
                    {
                        if (objdbmlMDMSchoolRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                            {
                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
             MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
             MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        /// <summary>
        /// Validates and saves a grid row when its edit is committed. The branch is chosen by
        /// process id, and setting IsValid to false keeps the row in edit mode with a message. In
        /// most paths the grid is locked again afterwards.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (intBusinessProcessId == 1144)
                    {
                        // The chained assignment makes the selected and Global link refer to the
                        // same row object. Assigning the selected link also runs its setter, which
                        // loads that contractor's school links.
                        objdbmlMDMDDOContractorLinkRow = objGlobaldbmlMDMDDOContractorLinkRow = (dbmlMDMDDOContractorLink)obj.Row;
                        if (objdbmlMDMDDOContractorLinkRow != null)
                        {
                            objdbmlMDMDDOContractorLinkRow.CreateId = SecurityInfoClient.UserId;
                            objdbmlMDMDDOContractorLinkRow.CreateDate = DateTime.Now;
                            objdbmlMDMDDOContractorLinkRow.UpdateId = SecurityInfoClient.UserId;
                            objdbmlMDMDDOContractorLinkRow.UpdateDate = DateTime.Now;
                            objdbmlMDMDDOContractorLinkRow.MDMDDOId = objdbmlMDMDDORow.MDMDDOId;
                            // Counts other links to the same contractor, skipping the row itself
                            // by its link id. For example, if the list already has link 5 for
                            // contractor 7, a new row with id 0 for contractor 7 gives a count of
                            // 1 and is rejected.
                            int intCount = objdbmlMDMDDOContractorLinkList.Where(item => item.MDMDDOContractorLinkId != objdbmlMDMDDOContractorLinkRow.MDMDDOContractorLinkId && item.MDMContractorId == objdbmlMDMDDOContractorLinkRow.MDMContractorId).Count(); 
                            if (intCount < 1)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                                {
                                    // The insert is asynchronous.
                                    // MDMDDOContractorLinkInsertCompleted later writes the
                                    // returned key into the row that still has link id 0.
                                    objdbmlMDMDDOContractorLinkRow.RecordMode = (byte)RecordMode.Insert;
                                    Agent.MDMDDOContractorLinkInsert(objdbmlMDMDDOContractorLinkRow, MDMDDOContractorLinkInsertCompleted);
                               }
                            }
                            else
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Record already exist.");
                                AllowGridEdit = false;
                                return;
                            }
                        }
                        AllowGridEdit = false;
                    }
                    if (intBusinessProcessId == 1143)
                    {
                        // Office rows are checked in order: Code, English name, local-language
                        // name, then Active Date. The first missing value marks the row invalid
                        // and stops the check.
                        objdbmlMDMDDORow = objGlobaldbmlMDMDDORow = (dbmlMDMDDO)obj.Row;
                        if (objdbmlMDMDDORow != null)
                        {
                            if (objdbmlMDMDDORow.Code == null || objdbmlMDMDDORow.Code==string.Empty)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Code\".");
                                return;
                            }
                            else if (objdbmlMDMDDORow.DDOName == null || objdbmlMDMDDORow.DDOName == string.Empty)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"DDO Office English Name\".");
                                return;
                            }
                            else if (objdbmlMDMDDORow.DDONameLL == null || objdbmlMDMDDORow.DDONameLL == string.Empty)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"DDO Office Hindi Name\".");
                                return;
                            }
                            else if (!objdbmlMDMDDORow.ActiveDate.HasValue)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Active Date\".");
                                return;
                            }
                            objdbmlMDMDDORow.CreateId = SecurityInfoClient.UserId;
                            objdbmlMDMDDORow.CreateDate = DateTime.Now;
                            objdbmlMDMDDORow.UpdateId = SecurityInfoClient.UserId;
                            objdbmlMDMDDORow.UpdateDate = DateTime.Now;
                            // A negative row handle is the grid's new-item row. Declining the save
                            // removes the new row from the list. Declining an update reloads the
                            // whole office list, which drops the unsaved edit.
                            if (obj.RowHandle < 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                                {
                                }
                                else
                                {
                                    objdbmlMDMDDOList.Remove(objdbmlMDMDDORow);
                                }
                            }
                            else
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                                {
                                }
                                else
                                {
                                    Agent.MDMDDOGetAll(MDMDDOGetAllCompleted);
                                }
                            }
                        }
                    }
                    AllowGridEdit = false;
                }
                if (intBusinessProcessId == 1174)
                {
                    // Contractor rows get audit stamps without any field checks. A confirmed new
                    // row is wrapped as a one-element list and inserted synchronously, and the
                    // returned object replaces the local wrapper.
                    objdbmlMDMContractorRow = objGlobaldbmlMDMContractorRow = (dbmlMDMContractor)obj.Row;
                    if (objdbmlMDMContractorRow != null)
                    {
                        objdbmlMDMContractorRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlMDMContractorRow.CreateDate = DateTime.Now;
                        objdbmlMDMContractorRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlMDMContractorRow.UpdateDate = DateTime.Now;
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                            {

                                returndbmlMDMContractor objreturndbmlMDMContractor = new returndbmlMDMContractor();
                                objreturndbmlMDMContractor.objdbmlMDMContractor = new ObservableCollection<dbmlMDMContractor>();
                                objreturndbmlMDMContractor.objdbmlMDMContractor.Add(objdbmlMDMContractorRow);
                                objreturndbmlMDMContractor = Agent.MDMContractorInsert(objreturndbmlMDMContractor);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                            {
                            }
                            else
                            {
                                Agent.MDMContractorGetAll(MDMContractorGetAllCompleted);
                            }
                        }
                    }
                    AllowGridEdit = false;
                }
                if (intBusinessProcessId == 1175)
                {
                    // School rows need Code and both names before they are stamped. Declining
                    // works as it does for offices: a new row is removed, and a declined update
                    // reloads the school list.
                    objdbmlMDMSchoolRow = objGlobaldbmlMDMSchoolRow = (dbmlMDMSchool)obj.Row;
                    if (objdbmlMDMSchoolRow != null)
                    {
                        if (objdbmlMDMSchoolRow.Code == null || objdbmlMDMSchoolRow.Code == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            return;
                        }
                        else if (objdbmlMDMSchoolRow.SchoolName == null || objdbmlMDMSchoolRow.SchoolName == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"School Office English Name\".");
                            return;
                        }
                        else if (objdbmlMDMSchoolRow.SchoolNameLL == null || objdbmlMDMSchoolRow.SchoolNameLL == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"School Office Hindi Name\".");
                            return;
                        }
                        objdbmlMDMSchoolRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlMDMSchoolRow.CreateDate = DateTime.Now;
                        objdbmlMDMSchoolRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlMDMSchoolRow.UpdateDate = DateTime.Now;
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                            {
                            }
                            else
                            {
                                objdbmlMDMSchoolList.Remove(objdbmlMDMSchoolRow);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                            {
                            }
                            else
                            {
                                Agent.MDMSchoolGetAll(MDMSchoolGetAllCompleted);
                            }
                        }
                    }
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        /// <summary>
        /// For processes 1143, 1174 and 1175, compares the ids of the old and new focused rows,
        /// treating a null row as 0. When they differ, the grid is locked and both grid modes are
        /// cleared. For example, moving from office 5 to office 8 locks the grid, while refocusing
        /// office 5 does not.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int intOldRowID = 0;
                int intNewRowID = 0;

                if (intBusinessProcessId == 1144)
                {
                    dbmlMDMDDOContractorLink objnewValue = new dbmlMDMDDOContractorLink(); 
                    dbmlMDMDDOContractorLink objoldValue = new dbmlMDMDDOContractorLink();
                    if (objnewValue != null)
                    {
                        intNewRowID = objnewValue.MDMDDOContractorLinkId;
                    }
                    if (objoldValue != null)
                    {
                        intOldRowID = objoldValue.MDMDDOContractorLinkId;
                    }
                    if (intOldRowID != intNewRowID)
                    {
                        AllowGridEdit = false;
                        blnAdd = false;
                        blnEdit = false;
                    }
                }
                if (intBusinessProcessId == 1143)
                {
                    dbmlMDMDDO objnewValue = (dbmlMDMDDO)obj.NewRow;
                    dbmlMDMDDO objoldValue = (dbmlMDMDDO)obj.OldRow;
                    if (objnewValue != null)
                    {
                        intNewRowID = objnewValue.MDMDDOId;
                    }
                    if (objoldValue != null)
                    {
                        intOldRowID = objoldValue.MDMDDOId;
                    }
                    if (intOldRowID != intNewRowID)
                    {
                        AllowGridEdit = false;
                        blnAdd = false;
                        blnEdit = false;
                    }
                }
                if (intBusinessProcessId == 1174)
                {
                    dbmlMDMContractor objnewValue = (dbmlMDMContractor)obj.NewRow;
                    dbmlMDMContractor objoldValue = (dbmlMDMContractor)obj.OldRow;
                    if (objnewValue != null)
                    {
                        intNewRowID = objnewValue.MDMContractorId;
                    }
                    if (objoldValue != null)
                    {
                        intOldRowID = objoldValue.MDMContractorId;
                    }
                    if (intOldRowID != intNewRowID)
                    {
                        AllowGridEdit = false;
                        blnAdd = false;
                        blnEdit = false;
                    }
                }
                if (intBusinessProcessId == 1175)
                {
                    dbmlMDMSchool objnewValue = (dbmlMDMSchool)obj.NewRow;
                    dbmlMDMSchool objoldValue = (dbmlMDMSchool)obj.OldRow;
                    if (objnewValue != null)
                    {
                        intNewRowID = objnewValue.MDMSchoolId;
                    }
                    if (objoldValue != null)
                    {
                        intOldRowID = objoldValue.MDMSchoolId;
                    }
                    if (intOldRowID != intNewRowID)
                    {
                        AllowGridEdit = false;
                        blnAdd = false;
                        blnEdit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public ICommand cmdMouseDoubleClickDDO { get; private set; }
        /// <summary>
        /// Double-clicking an office reloads its contractor links, through the same request that
        /// selecting the office starts.
        /// </summary>
        private void oncmdMouseDoubleClickDDO(object obj)
        {

            if (objdbmlMDMDDORow != null)
            {
                Agent.MDMDDOContractorLinkGetByMDMDDOId(objdbmlMDMDDORow.MDMDDOId, MDMDDOContractorLinkGetByMDMDDOIdCompleted);
            }
        }
        public ICommand cmdMouseDoubleClickContractorLink { get; private set; }
        /// <summary>
        /// Shows the isBusyCon indicator and loads the school links for the selected office and
        /// contractor; the completion handler clears the indicator in its finally block.
        /// </summary>
        private void oncmdMouseDoubleClickContractorLink(object obj)
        {
            if (objdbmlMDMDDOContractorLinkRow != null)
            {
                isBusyCon = true;
                Agent.MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(objdbmlMDMDDORow.MDMDDOId, objdbmlMDMDDOContractorLinkRow.MDMContractorId, MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompleted);
            }
        }
        public ICommand cmdMouseDoubleClickSchool { get; private set; }
        /// <summary>
        /// Double-clicking a linked school asks whether to delete it, then sends a logical delete
        /// by its link id. The Global row is set to the same object as the selected link, not a
        /// copy.
        /// </summary>
        private void oncmdMouseDoubleClickSchool(object obj)
        {
            try
            {
                if (objdbmlMDMContractorSchoolLinkRow != null)
                {

                    objGlobaldbmlMDMContractorSchoolLinkRow = objdbmlMDMContractorSchoolLinkRow;

                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                    {
                        Agent.MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(objdbmlMDMContractorSchoolLinkRow.MDMContractorSchoolLinkId, MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompleted);
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select Contractor.");
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
             MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
             MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// On success, removes objdbmlMDMContractorSchoolLinkRow from the list. That is whichever
        /// link is selected when the reply arrives, which is the deleted one only if the selection
        /// has not changed meanwhile.
        /// </summary>
        void MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompleted(object sender, MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMContractorSchoolLinkList.Remove(objdbmlMDMContractorSchoolLinkRow);
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public ICommand cmdMouseDoubleClickSchoolAll { get; private set; }
        /// <summary>
        /// Links the selected school to the selected office-contractor pair. It builds a new link
        /// row, rejects a school already in the loaded list, and asks the service whether that
        /// school is already linked to the contractor. After confirmation it inserts the link
        /// synchronously and appends it to the list.
        /// </summary>
        private void oncmdMouseDoubleClickSchoolAll(object obj)
        {
            try
            {
                Int32 intCount;
                // A new link object is assigned before the guards, so the stamps below go onto a
                // fresh row rather than onto the selected link. The assignment raises a change
                // notification that clears the grid's selection binding.
                objdbmlMDMContractorSchoolLinkRow = new dbmlMDMContractorSchoolLink();
                if (objdbmlMDMDDOContractorLinkRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Contractor Name.");
                    return;
                }
                if (objdbmlMDMDDORow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select DDO Name.");
                    return;
                }
                if (objdbmlMDMContractorSchoolLinkRow != null)
                {
                    objdbmlMDMContractorSchoolLinkRow.CreateId = SecurityInfoClient.UserId;
                    objdbmlMDMContractorSchoolLinkRow.CreateDate = DateTime.Now;
                    objdbmlMDMContractorSchoolLinkRow.UpdateId = SecurityInfoClient.UserId;
                    objdbmlMDMContractorSchoolLinkRow.UpdateDate = DateTime.Now;
                    objdbmlMDMContractorSchoolLinkRow.MDMDDOId = objdbmlMDMDDORow.MDMDDOId;
                    objdbmlMDMContractorSchoolLinkRow.MDMSchoolId = objdbmlMDMSchoolRow.MDMSchoolId;
                    objdbmlMDMContractorSchoolLinkRow.MDMContractorId = objdbmlMDMDDOContractorLinkRow.MDMContractorId;
                    // Local duplicate check by school id. For example, if school 12 is already in
                    // the loaded list, selecting school 12 again shows "Record already exist." and
                    // stops before any service call.
                    if (objdbmlMDMContractorSchoolLinkList.Count > 0)
                    {
                        intCount = objdbmlMDMContractorSchoolLinkList.Where(item => item.MDMSchoolId == objdbmlMDMSchoolRow.MDMSchoolId).Count();
                        if (intCount >= 1)
                        {
                            commonStatic.MessageBoxInformation("Record already exist.");
                            return;
                        }
                    }
                    // Synchronous lookup by school and contractor. Any row returned means an
                    // existing link, and its office and contractor names are shown before the
                    // method stops.
                    returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink = Agent.GetContractorNameViewGetBySchoolIdContractorId(objdbmlMDMSchoolRow.MDMSchoolId, objdbmlMDMDDOContractorLinkRow.MDMContractorId);
                    if (objreturndbmlMDMContractorSchoolLink.objdbmlStatus.StatusId == (int)StatusList.OK)
                    {
                        if (objreturndbmlMDMContractorSchoolLink.objdbmlGetContractorNameViewView != null && objreturndbmlMDMContractorSchoolLink.objdbmlGetContractorNameViewView.Count>0)
                        {
                            string strContractorName = objreturndbmlMDMContractorSchoolLink.objdbmlGetContractorNameViewView.FirstOrDefault().ContractorName;
                            string strDDOName = objreturndbmlMDMContractorSchoolLink.objdbmlGetContractorNameViewView.FirstOrDefault().DDOName;
                            commonStatic.MessageBoxInformation("This Record already Link To \n DDO Office Name : " + strDDOName + " &. \n Contractor Name : " + strContractorName);
                            return;
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation(objreturndbmlMDMContractorSchoolLink.objdbmlStatus.Status);
                    }
                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Link School.") == System.Windows.MessageBoxResult.Yes)
                    {
                        objGlobaldbmlMDMContractorSchoolLinkRow = objdbmlMDMContractorSchoolLinkRow;
                        // ReferenceNo is set to the text "0", and both dates are set to today at
                        // midnight.
                        objdbmlMDMContractorSchoolLinkRow.ReferenceNo ="0";
                        objdbmlMDMContractorSchoolLinkRow.ReferenceDate = Convert.ToDateTime(DateTime.Now.Date);
                        objdbmlMDMContractorSchoolLinkRow.ValidFrom = Convert.ToDateTime(DateTime.Now.Date);
                        returndbmlStatus objreturndbmlStatus = Agent.MDMContractorSchoolLinkInsert(objdbmlMDMContractorSchoolLinkRow);
                        if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)StatusList.OK)
                        {  
                            // The key returned in objPKTable is stored on the row before it is
                            // added, so a later double-click delete can send the real link id.
                            objdbmlMDMContractorSchoolLinkRow.MDMContractorSchoolLinkId = objreturndbmlStatus.objPKTable.PKTableId;
                            objdbmlMDMContractorSchoolLinkList.Add(objdbmlMDMContractorSchoolLinkRow);
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation(objreturndbmlStatus.objdbmlStatus.Status);
                        }
                    }
                }
                AllowGridEdit = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// After an editor closes in a date column, checks the edited row and shows a message when
        /// Active Date is not later than now, or when Terminate Date is not later than Active Date.
        /// It only warns and does not reset the value. A null ActiveDate makes the lifted
        /// comparison false, so no message appears.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            try
            {
                if (intBusinessProcessId == 1143)
                {
                    dbmlMDMDDO objDDO = new dbmlMDMDDO();
                    objDDO = (dbmlMDMDDO)obj.Row;
                    if (obj.Column.Name == "colActiveDate")
                    {
                        if (objDDO != null)
                        {
                            DateTime sysDate = DateTime.Now;
                            // DateTime.Now includes the time of day. An Active Date of today at
                            // midnight is therefore earlier than now and gets the message, and
                            // only a later date passes.
                            if (sysDate >= objDDO.ActiveDate)
                            {
                                commonStatic.MessageBoxInformation("\"Active Date\" Should not be less than current Date.");
                                return;
                            }
                        }
                    }
                    if (obj.Column.Name == "colTerminateDate")
                    {
                        if (objDDO != null)
                        {
                            // An equal Terminate Date also triggers the message, because the check
                            // is greater-than-or-equal. For example, both dates on the same day
                            // are rejected.
                            if (objDDO.ActiveDate >= objDDO.TerminateDate)
                            {
                                commonStatic.MessageBoxInformation("\"Termination Date\" Should not be less than Active Date.");
                                return;
                            }
                        }
                    }
                }
                if (intBusinessProcessId == 1174)
                {
                    dbmlMDMContractor objContractor = new dbmlMDMContractor();
                    objContractor = (dbmlMDMContractor)obj.Row;
                    if (obj.Column.Name == "colActiveDate")
                    {
                        if (objContractor != null)
                        {
                            DateTime sysDate = DateTime.Now;
                            if (sysDate >= objContractor.ActiveDate)
                            {
                                commonStatic.MessageBoxInformation("\"Active Date\" Should not be less than current Date.");
                                return;
                            }
                        }
                    }
                    if (obj.Column.Name == "colTerminateDate")
                    {
                        if (objContractor != null)
                        {
                            if (objContractor.ActiveDate >= objContractor.TerminateDate)
                            {
                                commonStatic.MessageBoxInformation("\"Termination Date\" Should not be less than Active Date.");
                                return;
                            }
                        }
                    }
                }
                if (intBusinessProcessId == 1175)
                {
                    dbmlMDMSchool objSchool = new dbmlMDMSchool();
                    objSchool = (dbmlMDMSchool)obj.Row;
                    if (obj.Column.Name == "colActiveDate")
                    {
                        if (objSchool != null)
                        {
                            DateTime sysDate = DateTime.Now;
                            if (sysDate >= objSchool.ActiveDate)
                            {
                                commonStatic.MessageBoxInformation("\"Active Date\" Should not be less than current Date.");
                                return;
                            }
                        }
                    }
                    if (obj.Column.Name == "colTerminateDate")
                    {
                        if (objSchool != null)
                        {
                            if (objSchool.ActiveDate >= objSchool.TerminateDate)
                            {
                                commonStatic.MessageBoxInformation("\"Termination Date\" Should not be less than Active Date.");
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// When the stored grid is grdSchool, sets Active Date and Terminate Date to today's date
        /// at midnight. The values are written to objdbmlMDMSchoolRow, the currently selected
        /// school row.
        /// </summary>
        private void oncmdInitNewRow(InitNewRowEventArgs obj)
        {
            try
            {
                if (propGrd != null && propGrd.Name == "grdSchool")
                {
                    if (objdbmlMDMSchoolRow != null)
                    {
                        objdbmlMDMSchoolRow.ActiveDate = DateTime.Now.Date;
                        objdbmlMDMSchoolRow.TerminateDate = DateTime.Now.Date;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces the school-link list on an OK status. Any other status is dropped without a
        /// message.
        /// </summary>
        void MDMContractorSchoolLinkViewGetAllCompleted(object sender, MDMContractorSchoolLinkViewGetAllCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMContractorSchoolLinkList = e.Result.listMDMContractorSchoolLink;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region [Events]
        /// <summary>
        /// A non-empty result replaces the bound school-link list. An empty result clears the
        /// existing collection in place. isBusyCon is cleared on every path, and again in the
        /// finally block.
        /// </summary>
        void MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompleted(object sender, MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    if (e.Result.listMDMContractorSchoolLink.Count >0)
                    {
                        objdbmlMDMContractorSchoolLinkList = e.Result.listMDMContractorSchoolLink;
                        isBusyCon = false;
                    }
                    else
                    {
                        isBusyCon = false;
                        objdbmlMDMContractorSchoolLinkList.Clear();
                    }
                }
                else
                {
                    isBusyCon = false;
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusyCon = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusyCon = false;
            }
        }
        /// <summary>
        /// Replaces the bound contractor-link list on an OK status and locks the grid. Office
        /// selection, Refresh, double-click and delete completion all refresh through this handler.
        /// </summary>
        void MDMDDOContractorLinkGetByMDMDDOIdCompleted(object sender, MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMDDOContractorLinkList = e.Result.objdbmlMDMDDOContractorLink;
                    AllowGridEdit = false;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// The first link whose id is still 0 is taken to be the row just inserted, and it receives
        /// the returned key. If no such row exists, the lookup returns null, the assignment throws
        /// and the catch reports it.
        /// </summary>
        void MDMDDOContractorLinkInsertCompleted(object sender, MDMDDOContractorLinkInsertCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMDDOContractorLinkList.FirstOrDefault(i => i.MDMDDOContractorLinkId == 0).MDMDDOContractorLinkId = Convert.ToInt32(e.Result.objPKTable.PKTableId);
                    AllowGridEdit = false;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// After a successful logical delete, reloads the current office's contractor links, so the
        /// deleted link drops out of the grid.
        /// </summary>
        void MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompleted(object sender, MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    AllowGridEdit = false;
                    if (objdbmlMDMDDORow != null)
                    {
                        Agent.MDMDDOContractorLinkGetByMDMDDOId(objdbmlMDMDDORow.MDMDDOId, MDMDDOContractorLinkGetByMDMDDOIdCompleted);
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Replaces the bound school list on an OK status and otherwise shows the service's status
        /// text. isBusy is cleared only when an exception occurs.
        /// </summary>
        void MDMSchoolGetAllCompleted(object sender, MDMSchoolGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMSchool objreturndbmlMDMSchool = e.Result;
                if (objreturndbmlMDMSchool.objdbmlStatus.StatusId == (int)StatusList.OK)
                {
                    objdbmlMDMSchoolList = objreturndbmlMDMSchool.objdbmlMDMSchool;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlMDMSchool.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
             MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
             MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion [Events]

        #endregion Public Properties
    }
}
