/*
 * Backs a contractor master screen: it adds, edits, deletes and looks up contractor records, each
 * with one present address, and sends every operation through the master WCF agent. Prism
 * navigation supplies the BusinessProcessId, which sets the title and creates the commands through
 * InitializeCommands. The view then hands over the address user control and the search child
 * window through cmducPresentAddress and cmdGDLoadSearch. Most button actions use these two
 * objects without null checks, so both must arrive first. All toolbar buttons route through
 * oncmdbtnEvent, where the IsAdd and IsEdit flags choose between insert and update on Save and
 * decide what Cancel restores. Loaded records are applied in SetSearchedDocument, which also takes
 * the contractor and address snapshots that Cancel puts back after an edit.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using Common;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Microsoft.Practices.Prism.ViewModel;
using MasterModule.ChildWindow;
using System.Windows;
using Unity;
using DevExpress.Data;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Reflection;
using DevExpress.Xpf.Grid;
using Common.CustomControls;
using System.Windows.Controls;
using Common.SmartePDSService;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Xceed.Wpf.Toolkit;
namespace MasterModule.ViewModels
{
    public class DefineContractorsViewModel : VMbase, IConfirmNavigationRequest,INavigationAware
    {
        #region "Local Variable"
        /// <summary>
        /// Mode flags. Add sets only IsAdd and Edit sets only IsEdit. A successful save, Cancel or
        /// a freshly loaded record clears both, so at most one is true at a time. Save and Cancel
        /// branch on them.
        /// </summary>
        private bool IsAdd = false;
        private bool IsEdit = false;
        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        /// <summary>
        /// Agent makes every contractor call. Insert, edit, delete and the server date are
        /// synchronous. Get-all and get-by-id are asynchronous and report back through the
        /// *Completed handlers below.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Raised by ConfirmNavigationRequest and exposed through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Stays true until the first record is applied in SetSearchedDocument, so on that path the
        /// address control's data is loaded only once. The Add button reloads it every time.
        /// </summary>
        private bool IsLoadPreData = true;
        /// <summary>
        /// Address user control received through cmducPresentAddress. It is null until then, yet
        /// the Add, Edit, Cancel, Save and ClearAll paths dereference it.
        /// </summary>
        private Common.CustomControls.ucPresentAddress objucPresentAddress;

        /// <summary>
        /// Search child window captured by cmdGDLoadSearch. ShowSearchWindow uses it without a null
        /// check.
        /// </summary>
        private MasterModule.ChildWindow.cwDefineContractorsSearchView objcwDefineContractorsSearchView;

        /// <summary>
        /// Last successful get-by-id result, kept by MDMContractorGetByMDMContractorIdCompleted and
        /// read by SetSearchedDocument.
        /// </summary>
        returndbmlMDMContractor objreturndbmlMDMContractor;
        /// <summary>
        /// Key of the record on screen. It is set from a loaded record or from the insert result,
        /// and Delete sends it to the agent. It is 0 before any record has been loaded or inserted.
        /// </summary>
        int intPKMDMContractorId = 0;
        /// <summary>
        /// Set from the navigation parameter; SetSave stamps it as BPId on new contractor and
        /// address rows.
        /// </summary>
        private int _intbusinessProcessId;

        #endregion
        /// <summary>
        /// Creates only the interaction request. The commands are built later in OnNavigatedTo, so
        /// they stay null until the first navigation that carries a BusinessProcessId.
        /// </summary>
        public DefineContractorsViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
            : base()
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
        /// Makes the contractor fields editable. It is set true only by Add and Edit, and the
        /// address control's own EnabledControl is switched alongside it everywhere.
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
        /// Read once from SecurityInfoClient when the view model is constructed.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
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

        /// <summary>
        /// The seven Is*Enable flags start in the idle state, with Add, Search and Close on and the
        /// rest off. ButtonEnableDisable switches them together.
        /// </summary>
        bool _IsAddEnable = true;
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
        public int intBusinessProcessId
        {
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => this.intBusinessProcessId);
            }
        }

        bool _isBusy = false;
        /// <summary>
        /// Busy indicator. Save sets it for both insert and update. After an insert it stays true
        /// until SetSearchedDocument finishes applying the reloaded record.
        /// </summary>
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        /// <summary>
        /// Snapshot of the address as last loaded or saved. Cancel after Edit copies it back into
        /// the address control. The setter raises no change notification.
        /// </summary>
        dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();
        public dbmlAddress objdbmlAddressRowTemp
        {
            get
            {
                return _objdbmlAddressRowTemp;
            }
            set
            {
                _objdbmlAddressRowTemp = value;
            }
        }

        /// <summary>
        /// Rows shown in the search window; MDMContractorGetAllCompleted replaces the whole
        /// collection.
        /// </summary>
        ObservableCollection<dbmlMDMContractor> _objdbmlMDMContractorList = new ObservableCollection<dbmlMDMContractor>();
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

        /// <summary>
        /// Filled from the same get-all result through CopyCollection; the setter raises no change
        /// notification.
        /// </summary>
        ObservableCollection<dbmlMDMContractor> _objGlobaldbmlMDMContractorList = new ObservableCollection<dbmlMDMContractor>();
        public ObservableCollection<dbmlMDMContractor> objGlobaldbmlMDMContractorList
        {
            get
            {
                return _objGlobaldbmlMDMContractorList;
            }
            set
            {
                _objGlobaldbmlMDMContractorList = value;
            }
        }

        /// <summary>
        /// Row bound to the edit fields. It stays null until ClearAll or a load assigns one, and
        /// CheckValidate skips every check while it is null.
        /// </summary>
        dbmlMDMContractor _objdbmlMDMContractorRow;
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
        /// <summary>
        /// Contractor snapshot, set when a record is loaded or an edit is saved, and restored by
        /// Cancel after Edit.
        /// </summary>
        dbmlMDMContractor _objGlobaldbmlMDMContractorRow = new dbmlMDMContractor();
        public dbmlMDMContractor objGlobaldbmlMDMContractorRow
        {
            get
            {
                return _objGlobaldbmlMDMContractorRow;
            }
            set
            {
                _objGlobaldbmlMDMContractorRow = value;
                RaisePropertyChanged("objGlobaldbmlMDMContractorRow");
            }
        }
        #endregion
        #region ICommands
        public ICommand cmdbtnEvent { get; private set; }
        /// <summary>
        /// Single handler for all toolbar buttons. The string form of the command parameter selects
        /// the action, and a null parameter does nothing. Exceptions are shown through
        /// ExceptionHandleClass instead of propagating to the binding.
        /// </summary>
        private void oncmdbtnEvent(object obj)
        {
            try
            {
                if (obj == null)
                    return;
                string s = obj.ToString();
                switch (s)
                {
                    case "Add":
                        // Starts from empty rows and preloads the address control. It then fills
                        // the state and the present address type from the signed-in session, so
                        // the user enters only the remaining fields.
                        ClearAll();
                        IsAdd = true;
                        IsEdit = false;
                        // Arguments are Add, Edit, Delete, Search, Save, Cancel, Close, so only
                        // Save, Cancel and Close stay enabled while a record is being entered.
                        ButtonEnableDisable(false, false, false, false, true, true, true);
                        LoadPreRequiredData();
                        EnableControl = true;
                        objucPresentAddress.EnabledControl = true;
                        objucPresentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                        objucPresentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                        objucPresentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                        objucPresentAddress.objdbmlAddressRow.AddressTypePropId =CommonHardCodeFunctions.GetPresentAddressTypeId();
                        objucPresentAddress.blnIsSearchedAddress = false;
                        // Sends "txtCode" through the default Messenger under the
                        // "DefineContractorsView" token; whatever listens for that token reacts to
                        // it.
                        MessengerExtensions.Send<String>(Messenger.Default, "txtCode", "DefineContractorsView");
                        break;
                    // Edit keeps the loaded row without clearing it, so Cancel can restore from
                    // the snapshot taken at load or save time.
                    case "Edit":
                        IsAdd = false;
                        IsEdit = true;
                       
                        EnableControl = true;
                        objucPresentAddress.EnabledControl = true;
                        ButtonEnableDisable(false, false, false, false, true, true, true);
                        MessengerExtensions.Send<String>(Messenger.Default, "txtCode", "DefineContractorsView");
                        break;
                    case "Delete":
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // Delete is synchronous and goes by intPKMDMContractorId, so it acts
                            // on the record last loaded or inserted. StatusId 1 means success in
                            // every agent result handled here.
                            returndbmlStatus objreturndbmlStatus = Agent.MDMContractorDelete(intPKMDMContractorId);

                            if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                            {
                                // After deletion the form is empty, so Edit and Delete are turned
                                // off and Add, Search and Close stay on.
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
                    case "Save":
                        // Validation runs before the confirmation prompt, so an incomplete form
                        // never reaches the question.
                        if (CheckValidate())
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                returndbmlMDMContractor objreturndbmlMDMContractorTemp = new returndbmlMDMContractor();
                                ObservableCollection<dbmlMDMContractor> objdbmlMDMContractorListTemp = new ObservableCollection<dbmlMDMContractor>();
                                ObservableCollection<dbmlAddress> objdbmlAddressListTemp = new ObservableCollection<dbmlAddress>();
                                // SetSave stamps dates, user ids and, for a new row, the business
                                // process before the rows are wrapped, so the agent receives these
                                // values.
                                SetSave();

                                // The agent takes lists, so the contractor row and the
                                // present-address row are each wrapped in a one-item collection
                                // inside a returndbmlMDMContractor.
                                objdbmlMDMContractorListTemp.Add(objdbmlMDMContractorRow);
                                objdbmlAddressListTemp.Add(objucPresentAddress.objdbmlAddressRow);

                                objreturndbmlMDMContractorTemp.objdbmlMDMContractor = objdbmlMDMContractorListTemp;
                                objreturndbmlMDMContractorTemp.objdbmlAddress = objdbmlAddressListTemp;
                              
                                if (IsAdd)
                                {
                                    isBusy = true;
                                    returndbmlMDMContractor objreturndbmlMDMContractorInsert = new returndbmlMDMContractor();

                                    objreturndbmlMDMContractorInsert = Agent.MDMContractorInsert(objreturndbmlMDMContractorTemp);

                                    if (objreturndbmlMDMContractorInsert.objdbmlStatus.StatusId == 1)
                                    {
                                        // The form is not reset here. The new key from
                                        // objdbmlPKTable.PKTableId reloads the saved record
                                        // asynchronously, and
                                        // MDMContractorGetByMDMContractorIdCompleted then sets the
                                        // buttons and snapshots and clears isBusy.
                                        IsAdd = IsEdit = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        intPKMDMContractorId = objreturndbmlMDMContractorInsert.objdbmlPKTable.PKTableId;
                                        Agent.MDMContractorGetByMDMContractorId(intPKMDMContractorId, MDMContractorGetByMDMContractorIdCompleted);
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMContractorInsert.objdbmlStatus.Status);
                                    }
                                }
                                else if (IsEdit)
                                {
                                    isBusy = true;
                                    returndbmlMDMContractor objreturndbmlMDMContractorEdit = new returndbmlMDMContractor();

                                    objreturndbmlMDMContractorEdit = Agent.MDMContractorEdit(objreturndbmlMDMContractorTemp);

                                    // On success the form returns to read-only mode at once; no
                                    // reload happens, unlike the insert path.
                                    if (objreturndbmlMDMContractorEdit != null && objreturndbmlMDMContractorEdit.objdbmlStatus.StatusId == 1)
                                    {
                                        EnableControl = false;
                                        IsAdd = false;
                                        IsEdit = false;
                                        objucPresentAddress.EnabledControl = false;
                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        isBusy = false;
                                        ButtonEnableDisable(true, true, true, true, false, false, true);
                                        // The row and address go to CopyObject together with the
                                        // snapshot fields, in the reverse order of the Cancel
                                        // branch. This refreshes the snapshots to the saved
                                        // values, so a later Edit then Cancel returns to this
                                        // state.
                                        GeneralColl<dbmlMDMContractor>.CopyObject(objdbmlMDMContractorRow, objGlobaldbmlMDMContractorRow);
                                        GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                                    }
                                    else
                                    {
                                        isBusy = false;
                                        commonStatic.MessageBoxError(objreturndbmlMDMContractorEdit.objdbmlStatus.Status);
                                    }
                                }
                            }
                        }
                        break;
                    case "Cancel":
                        {
                            // At most one block runs, because IsAdd and IsEdit are never both true
                            // and the Add block also clears IsEdit. When neither flag is set,
                            // Cancel does nothing.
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

                                // Puts back the snapshots taken in SetSearchedDocument or after
                                // the last successful edit save, undoing unsaved changes.
                                GeneralColl<dbmlMDMContractor>.CopyObject(objGlobaldbmlMDMContractorRow, this.objdbmlMDMContractorRow);
                                GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);
                                ButtonEnableDisable(true, true, true, true, false, false, true);
                            }
                        }
                        break;
                    case "Search":
                        // The list request is asynchronous, so the window opens at once and its
                        // rows appear when MDMContractorGetAllCompleted replaces
                        // objdbmlMDMContractorList.
                        Agent.MDMContractorGetAll(MDMContractorGetAllCompleted);
                        ShowSearchWindow(true);
                        break;
                }
            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Callback for the search list. On StatusId 1 it replaces the bound list and passes it,
        /// together with objGlobaldbmlMDMContractorList, to CopyCollection; otherwise it shows the
        /// returned status text.
        /// </summary>
        private void MDMContractorGetAllCompleted(object sender, MDMContractorGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractor objRetTemp = e.Result;
                if (objRetTemp.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMDMContractorList = objRetTemp.objdbmlMDMContractor;
                    GeneralColl<dbmlMDMContractor>.CopyCollection(objdbmlMDMContractorList, objGlobaldbmlMDMContractorList);
                }
                else
                    commonStatic.MessageBoxError(objRetTemp.objdbmlStatus.Status);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Shows the captured search window when blnShow is true and hides it when false.
        /// cmdGDLoadSearch must have captured the window first.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwDefineContractorsSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwDefineContractorsSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Callback shared by the double-click lookup and the reload after an insert. A result with
        /// StatusId 1 is kept and applied through SetSearchedDocument. Anything that method
        /// rethrows lands in this catch, which also clears isBusy.
        /// </summary>
        private void MDMContractorGetByMDMContractorIdCompleted(object sender, MDMContractorGetByMDMContractorIdCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractor objTemp = e.Result;
                if (objTemp != null && objTemp.objdbmlStatus.StatusId == 1)
                {
                    objreturndbmlMDMContractor = objTemp;
                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objTemp.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Applies objreturndbmlMDMContractor to the form in read-only mode. It clears the form,
        /// loads address data on the first call only, enables Add, Edit, Delete, Search and Close,
        /// then fills the contractor row and address and refreshes both Cancel snapshots. The outer
        /// catch rethrows to the callback.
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
                // Takes the first contractor in the result. With an empty list, FirstOrDefault
                // yields null, this line throws, and the caller's catch reports the exception.
                intPKMDMContractorId = objreturndbmlMDMContractor.objdbmlMDMContractor.FirstOrDefault().MDMContractorId;
                GeneralColl<dbmlMDMContractor>.CopyObject(objreturndbmlMDMContractor.objdbmlMDMContractor.FirstOrDefault(), objdbmlMDMContractorRow);
                GeneralColl<dbmlMDMContractor>.CopyObject(objdbmlMDMContractorRow, objGlobaldbmlMDMContractorRow);
                // ClearAll has just assigned a fresh row, so the else branch is the usual path.
                if (objucPresentAddress.objdbmlAddressRow == null)
                {
                    objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                }
                else
                {
                    try
                    {
                        GeneralColl<dbmlAddress>.CopyObject(objreturndbmlMDMContractor.objdbmlAddress.FirstOrDefault(), objucPresentAddress.objdbmlAddressRow);
                        // The control ends up holding the address whose AddressTypePropId is the
                        // present-address type; the first address is copied in before that. When
                        // no address has that type, the null check below substitutes an empty row.
                        // Exceptions in this block are swallowed and isBusy is still cleared.
                        objucPresentAddress.objdbmlAddressRow = objreturndbmlMDMContractor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                        GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                        if (objucPresentAddress.objdbmlAddressRow == null)
                        {
                            objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                

                isBusy = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the audit fields from the server's clock, not the local one. A new row also gets
        /// BPId on contractor and address, both user ids, and MDMContractorId 0 so the insert
        /// supplies the key. An edit changes only UpdateDate and UpdateId. With neither flag set,
        /// it only fetches the date.
        /// </summary>
        private void SetSave()
        {
            DateTime ServerDateTime = Agent.GetServerDate();
            if (IsAdd)
            {
                objdbmlMDMContractorRow.BPId = intBusinessProcessId;
                objdbmlMDMContractorRow.DocumentDate = ServerDateTime;
                objdbmlMDMContractorRow.CreateDate = ServerDateTime;
                objdbmlMDMContractorRow.UpdateDate = ServerDateTime;
                objdbmlMDMContractorRow.CreateId = SecurityInfoClient.UserId;
                objdbmlMDMContractorRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlMDMContractorRow.MDMContractorId = 0;

                objucPresentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
            }
            else if (IsEdit)
            {
                isBusy = true;
                objdbmlMDMContractorRow.UpdateDate = ServerDateTime;
                objdbmlMDMContractorRow.UpdateId = SecurityInfoClient.UserId;

            }
        }

        /// <summary>
        /// Collects every missing field into one message instead of stopping at the first. Example:
        /// an empty Code and no ActiveDate give "enter Code \nenter Active Date \n" in one box and
        /// a result of false. Name, contact person and locality each need both language fields. A
        /// null row returns true; any exception shows its message and returns false.
        /// </summary>
        private bool CheckValidate()
        {
            bool result = true;
            string sMessage = string.Empty;
            try
            {
                if (objdbmlMDMContractorRow != null)
                {
                    if (string.IsNullOrEmpty(objdbmlMDMContractorRow.Code))
                    {
                        sMessage += "enter Code \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMContractorRow.ContractorName) || string.IsNullOrEmpty(objdbmlMDMContractorRow.ContractorNameLL))
                    {
                        sMessage += "enter Contractor Name\n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMContractorRow.ContactPerson) || string.IsNullOrEmpty(objdbmlMDMContractorRow.ContactPersonLL))
                    {
                        sMessage += "enter Contact Person Name\n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMContractorRow.ContactDesignation))
                    {
                        sMessage += "enter Designation \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlMDMContractorRow.ContactNo))
                    {
                        sMessage += "enter Contact No.\n";
                    }
                    if (!objdbmlMDMContractorRow.ActiveDate.HasValue)
                    {
                        sMessage += "enter Active Date \n";
                    }

                    if (string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                    {
                        sMessage += "Select Contact Person's Locality \n";
                    }
                    if (sMessage != null && sMessage != "")
                    {
                        result = false;
                        commonStatic.MessageBoxInformation(sMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Parameters run Add, Edit, Delete, Search, Save, Cancel, Close. Each flag raises its own
        /// change notification.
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
        /// Replaces the edit row, the address row and the address snapshot with new empty objects,
        /// leaving the contractor snapshot untouched. The address control must already have been
        /// captured.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlMDMContractorRow = new dbmlMDMContractor();
                objdbmlAddressRowTemp = new dbmlAddress();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Has the address user control load its own data, which it needs before a new or loaded
        /// address can be shown.
        /// </summary>
        private void LoadPreRequiredData()
        {
           
             objucPresentAddress.LoadData();
            
             
        }

        #endregion

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        bool _confirmNavigation;

        /// <summary>
        /// When true, leaving the view first asks the user; when false, which is the default,
        /// navigation goes ahead. Nothing in this class sets it.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Prism calls this before navigating away. continuationCallback receives true to go on or
        /// false to stay, either from the user's answer to the confirmation or straight away.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (this.ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Lets Prism reuse this instance when the requested BusinessProcessId equals the one in
        /// CurrentItem. A missing parameter converts to 0. Before the first navigation CurrentItem
        /// is null, so the answer is false.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool result = false;
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Nothing is saved or released when leaving the view.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// The body runs only when BusinessProcessId is present. It stores the id, finds the
        /// matching entry in commonStatic.dbmlBusinessProcessList, builds the title and creates the
        /// commands.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int BusinessId;
                // TryParse leaves 0 in BusinessId when the text is not a number.
                Int32.TryParse(id, out BusinessId);
                intBusinessProcessId = BusinessId;

                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Title rule. If ViewTitleHindi is "A" and ViewTitle is "B", the title is "A / B".
                // If only one is set, that one is used alone. If neither is set,
                // BusinessProcessName is used.
                if (!String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = (!String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi)) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : (!String.IsNullOrEmpty(this.CurrentItem.ViewTitle)) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName;
                }

                // Announces the CurrentItem change by name after it has been assigned.
                RaisePropertyChanged("CurrentItem");

                // The commands are rebuilt on each such navigation, replacing earlier instances.
                // Their auto-property setters raise no change notification.
                InitializeCommands();
            }
        }
        #endregion
        #region "cmdLoadPdsCommand"
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        /// <summary>
        /// Runs when the search child window loads and keeps the event's OriginalSource cast to
        /// cwDefineContractorsSearchView. Only the first capture is stored; later events are
        /// ignored.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null)
            {

                if (objcwDefineContractorsSearchView == null)
                {
                    objcwDefineContractorsSearchView = (MasterModule.ChildWindow.cwDefineContractorsSearchView)obj.OriginalSource;
                }
            }
        }
        #endregion "cmdLoadPdsCommand"

        #region "cmdMouseDoubleClick"
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// Handles a double-click in the search window. Only a grid whose runtime type name is
        /// exactly GridControl and whose Name is grdMDMDDO counts. Its focused row's
        /// MDMContractorId starts an asynchronous load into the form. The window is hidden at the
        /// end in every case, including after an exception.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {

                    GridControl grdtmp = new GridControl();
                    grdtmp = obj as GridControl;

                    Type type = obj.GetType();

                    if (type.Name == "GridControl")
                    {
                        if (((GridControl)(grdtmp)).Name == "grdMDMDDO")
                        {

                            // A negative row handle means no data row is focused, so no lookup is
                            // made.
                            if (grdtmp.View.FocusedRowHandle >= 0 && grdtmp.GetFocusedRowCellValue("MDMContractorId") != null)
                            {
                                Agent.MDMContractorGetByMDMContractorId(Convert.ToInt32(grdtmp.GetFocusedRowCellValue("MDMContractorId")), MDMContractorGetByMDMContractorIdCompleted);
                                ShowSearchWindow(false);
                            }
                            else
                            {
                              ShowSearchWindow(true);
                            }
                        }
                    }
                }
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion "cmdMouseDoubleClick"


        #region "cmducPresentAddress"
        public GalaSoft.MvvmLight.Command.RelayCommand<Object> cmducPresentAddress { get; private set; }
        /// <summary>
        /// Keeps the address user control passed as the parameter; only the first one is stored.
        /// The cast throws for any other type, and nothing here catches it.
        /// </summary>
        private void oncmducPresentAddress(Object obj)
        {
            if (obj != null)
            {
                if (objucPresentAddress == null)
                {
                    objucPresentAddress = (ucPresentAddress)obj;
                }
            }
        }
        #endregion "cmducPresentAddress"



        /// <summary>
        /// Wraps each handler in a command. The two capture commands use RelayCommand; the button
        /// and double-click handlers use DelegateCommand.
        /// </summary>
        private void InitializeCommands()
        {
            cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
            cmdMouseDoubleClickSearch = new DelegateCommand<Object>(oncmdMouseDoubleClickSearch);
            cmdbtnEvent = new DelegateCommand<object>(oncmdbtnEvent);
            cmducPresentAddress = new RelayCommand<Object>(oncmducPresentAddress);
        }
    }
}
