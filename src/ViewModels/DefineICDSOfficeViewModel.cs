/*
 * Drives a screen for creating, editing, deleting and looking up ICDS office records, each saved
 * together with one present-address row held by an address user control. String parameters on a
 * single button command move the screen between browse, add and edit modes, and toggle seven bound
 * button flags to match. Save validates, stamps audit fields with the server date, and sends the
 * office row and address row together in one returndbmlICDSOffice. A successful insert, or a
 * double-click in the search window, fetches the record by id, and the callback loads it through
 * SetSearchedDocument, which also takes the snapshots that Cancel restores in edit mode. The
 * address control and the search child window come from view events through two capture commands,
 * and both must be captured before the button actions run, because those actions use them
 * directly. Navigation reads a BusinessProcessId parameter that sets the title and the
 * business-process id stamped on new rows.
 */
using System.Reflection;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MasterModule.ChildWindow;
using MasterModule.Services;
using DelegateCommand = DevExpress.Xpf.Mvvm.DelegateCommand<object>;
using System.Windows.Input;

namespace MasterModule.ViewModels
{
    public class DefineICDSOfficeViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Mode flags. Add and Edit set exactly one of them, and a successful save, a cancel or a
        /// record load clears both. Save and Cancel pick their branch from these flags.
        /// </summary>
        private bool IsAdd = false;
        private bool IsEdit = false;
        readonly Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        readonly Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Stays true until the first search load, so that load fills the address control's lookup
        /// data once. Add reloads that data on every call anyway.
        /// </summary>
        private bool IsLoadPreData = true;
        /// <summary>
        /// Key of the record on screen. Delete sends it, and it is set after a successful insert
        /// and on every search load.
        /// </summary>
        int intPKICDSOfficeId = 0;
        #region Variable_Declaration

        /// <summary>
        /// Bound enable state for the office fields. The address control is switched separately
        /// through its EnabledControl, and every mode change sets both.
        /// </summary>
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }
        private bool _EnableControl = false;
        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }
        /// <summary>
        /// Read from SecurityInfoClient once, when the view model is created.
        /// </summary>
        private string _dateFormat = SecurityInfoClient.DateFormat;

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

        public bool IsSearchEnable
        {
            get { return _IsSearchEnable; }
            set
            {
                _IsSearchEnable = value;
                RaisePropertyChanged("IsSearchEnable");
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

        public bool IsDeleteEnable
        {
            get { return _IsDeleteEnable; }
            set
            {
                _IsDeleteEnable = value;
                RaisePropertyChanged("IsDeleteEnable");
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
        /// Set from the navigation parameter in OnNavigatedTo, and copied into BPId of the office
        /// and address rows on Add.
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

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        /// <summary>
        /// Snapshot of the address as last loaded or saved. Cancel in edit mode copies it back into
        /// the control's live row. It raises no change notification because nothing binds to it.
        /// </summary>
        public dbmlAddress objdbmlAddressRowTemp
        {
            get { return _objdbmlAddressRowTemp; }
            set { _objdbmlAddressRowTemp = value; }
        }

        /// <summary>
        /// List shown in the search window. Each Search replaces the whole collection in the GetAll
        /// callback.
        /// </summary>
        public ObservableCollection<dbmlICDSOffice> objdbmlICDSOfficeList
        {
            get { return _objdbmlICDSOfficeList; }
            set
            {
                _objdbmlICDSOfficeList = value;
                RaisePropertyChanged("objdbmlICDSOfficeList");
            }
        }

        public ObservableCollection<dbmlICDSOffice> objGlobaldbmlICDSOfficeList
        {
            get { return _objGlobaldbmlICDSOfficeList; }
            set { _objGlobaldbmlICDSOfficeList = value; }
        }

        /// <summary>
        /// Live row bound to the office fields. Edit changes it in place, and ClearAll swaps in a
        /// new instance.
        /// </summary>
        public dbmlICDSOffice objdbmlICDSOfficeRow
        {
            get { return _objdbmlICDSOfficeRow; }
            set
            {
                _objdbmlICDSOfficeRow = value;
                RaisePropertyChanged("objdbmlICDSOfficeRow");
            }
        }

        /// <summary>
        /// Snapshot partner of objdbmlICDSOfficeRow, refreshed on load and after a successful edit
        /// save.
        /// </summary>
        public dbmlICDSOffice objGlobaldbmlICDSOfficeRow
        {
            get { return _objGlobaldbmlICDSOfficeRow; }
            set
            {
                _objGlobaldbmlICDSOfficeRow = value;
                RaisePropertyChanged("objGlobaldbmlICDSOfficeRow");
            }
        }
        #endregion


        #region Command
        /// <summary>
        /// The parameter's text picks the action: Add, Edit, Delete, Save, Cancel or Search. A null
        /// parameter returns at once, and any other text falls through the switch and does nothing.
        /// </summary>
        public ICommand cmdbtnEvent { get; private set; }
        void oncmdbtnEvent(object obj)
        {
            try
            {
                if (obj == null) return;
                switch (obj.ToString())
                {
                    case "Add":
                        {
                            // ClearAll runs first so the new record starts from fresh row objects,
                            // not the ones still held by the snapshots.
                            ClearAll();
                            IsAdd = true; IsEdit = false;
                            // Arguments are in the order Add, Edit, Delete, Search, Save, Cancel,
                            // Close, so only Save, Cancel and Close stay usable while adding.
                            ButtonEnableDisable(false, false, false, false, true, true, true);
                            LoadPreRequiredData();
                            EnableControl = true;
                            objucPresentAddress.EnabledControl = true;
                            // A new address defaults to the session's state in both languages and
                            // is typed as the present address.
                            objucPresentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                            objucPresentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                            objucPresentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                            objucPresentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                            objucPresentAddress.blnIsSearchedAddress = false;
                            // Sends the string "txtCode" to receivers registered under the
                            // "DefineICDSOfficeView" token, the same message Edit sends.
                            DevExpress.Xpf.Mvvm.Messenger.Default.Send<string>("txtCode", "DefineICDSOfficeView");
                            break;
                        }
                    case "Edit":
                        {
                            // Nothing is cleared or copied here, so edits go straight into the
                            // loaded rows. The snapshots from the last load or save are what
                            // Cancel uses to undo.
                            IsAdd = false; IsEdit = true;
                            EnableControl = true;
                            objucPresentAddress.EnabledControl = true;
                            ButtonEnableDisable(false, false, false, false, true, true, true);
                            DevExpress.Xpf.Mvvm.Messenger.Default.Send<string>("txtCode", "DefineICDSOfficeView");
                            break;
                        }
                    case "Delete":
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                // A synchronous call. A StatusId of 1 means success here and in
                                // every other service result this class checks.
                                returndbmlStatus objreturndbmlStatus = Agent.ICDSOfficeDelete(intPKICDSOfficeId);
                                if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                                {
                                    // After a delete only Add, Search and Close are enabled, the
                                    // same state as after cancelling an add.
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
                        }
                    case "Save":
                        {
                            // CheckValidate shows its own message listing the missing fields, so a
                            // failed check just skips the save without a second prompt.
                            if (CheckValidate())
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    returndbmlICDSOffice objReturndbmlICDSOffice = new returndbmlICDSOffice();
                                    ObservableCollection<dbmlICDSOffice> _objdbmlICDSOfficeList = new ObservableCollection<dbmlICDSOffice>();
                                    ObservableCollection<dbmlAddress> _objdbmlAddressList = new ObservableCollection<dbmlAddress>();
                                    // SetSave stamps the live rows before they are wrapped, so the
                                    // request carries the audit fields and, on add, the zeroed
                                    // ICDSOfficeId.
                                    SetSave();
                                    _objdbmlICDSOfficeList.Add(objdbmlICDSOfficeRow);
                                    _objdbmlAddressList.Add(objucPresentAddress.objdbmlAddressRow);
                                    objReturndbmlICDSOffice.objdbmlICDSOffice = _objdbmlICDSOfficeList;
                                    objReturndbmlICDSOffice.objdbmlAddress = _objdbmlAddressList;
                                    if (IsAdd)
                                    {
                                        returndbmlICDSOffice objreturndbmlICDSOffice;
                                        isBusy = true;
                                        // On success the buttons and the busy flag are not reset
                                        // here. The fetch started below completes through
                                        // ICDSOfficeGetByICDSOfficeIdCompleted, and
                                        // SetSearchedDocument resets both and reloads the saved
                                        // record.
                                        objreturndbmlICDSOffice = Agent.ICDSOfficeInsert(objReturndbmlICDSOffice);
                                        if (objreturndbmlICDSOffice.objdbmlStatus.StatusId == 1)
                                        {
                                            IsAdd = IsEdit = false;
                                            commonStatic.MessageBoxInformation("Data Saved Successfully!");

                                            // The server returns the new key in objdbmlPKTable,
                                            // and it becomes the key that Delete and the fetch
                                            // use.
                                            intPKICDSOfficeId = objreturndbmlICDSOffice.objdbmlPKTable.PKTableId;
                                            Agent.ICDSOfficeGetByICDSOfficeId(intPKICDSOfficeId, ICDSOfficeGetByICDSOfficeIdCompleted);
                                        }
                                        else
                                        {
                                            isBusy = false;
                                            commonStatic.MessageBoxError(objreturndbmlICDSOffice.objdbmlStatus.Status);
                                        }
                                    }
                                    else if (IsEdit)
                                    {
                                        returndbmlICDSOffice returndbmlICDSOffice;
                                        isBusy = true;
                                        returndbmlICDSOffice = Agent.ICDSOfficeEdit(objReturndbmlICDSOffice);
                                        if (returndbmlICDSOffice != null && returndbmlICDSOffice.objdbmlStatus.StatusId == 1)
                                        {
                                            EnableControl = false;
                                            IsAdd = false;
                                            IsEdit = false;
                                            objucPresentAddress.EnabledControl = false;
                                            commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                            // Copying the saved live rows into the snapshots means
                                            // a later Edit followed by Cancel falls back to these
                                            // saved values, not the values loaded earlier.
                                            GeneralColl<dbmlICDSOffice>.CopyObject(objdbmlICDSOfficeRow, objGlobaldbmlICDSOfficeRow);
                                            GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                                            isBusy = false;
                                            ButtonEnableDisable(true, true, true, true, false, false, true);
                                        }
                                        else
                                        {
                                            isBusy = false;
                                            commonStatic.MessageBoxError(returndbmlICDSOffice.objdbmlStatus.Status);
                                        }
                                    }

                                }
                            }
                            break;
                        }
                    case "Cancel":
                        {
                            // The add branch clears IsEdit as well, so the edit check below is
                            // false after it runs, and a single Cancel never takes both branches.
                            if (IsAdd)
                            {
                                ClearAll();
                                IsAdd = false; IsEdit = false;
                                EnableControl = false;
                                objucPresentAddress.EnabledControl = false;
                                ButtonEnableDisable(true, false, false, true, false, false, true);
                            }
                            if (IsEdit)
                            {
                                IsAdd = false; IsEdit = false;
                                EnableControl = false;
                                objucPresentAddress.EnabledControl = false;
                                // Edit works on the live rows, so Cancel undoes changes by copying
                                // the snapshots taken at load or save back in.
                                GeneralColl<dbmlICDSOffice>.CopyObject(objGlobaldbmlICDSOfficeRow, objdbmlICDSOfficeRow);
                                GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);
                                ButtonEnableDisable(true, true, true, true, false, false, true);
                            }

                            break;
                        }
                    case "Search":
                        {
                            // The list loads asynchronously while the window opens at once, so the
                            // grid fills when ICDSOfficeGetAllCompleted runs.
                            Agent.ICDSOfficeGetAll(ICDSOfficeGetAllCompleted);
                            ShowSearchWindow(true);
                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Uses the child window captured by cmdGDLoadSearch. If it has not been captured yet, the
        /// call throws and the error is shown through the shared handler.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    obcwICDSOfficeSearchView.ShowHandlerDialog();
                }
                else
                {
                    obcwICDSOfficeSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private cwICDSOfficeSearchView obcwICDSOfficeSearchView;
        /// <summary>
        /// Receives the child window's routed event and keeps its OriginalSource. Only the first
        /// capture is stored, and later events are ignored.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null && obcwICDSOfficeSearchView == null)
            {
                obcwICDSOfficeSearchView = (cwICDSOfficeSearchView)obj.OriginalSource;
            }
        }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// Loads an office when a row in the search grid is double-clicked. The command reacts only
        /// to a GridControl named "grdMDMDDO".
        /// </summary>
        void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    DevExpress.Xpf.Grid.GridControl grdTest = new DevExpress.Xpf.Grid.GridControl();
                    grdTest = obj as DevExpress.Xpf.Grid.GridControl;
                    var typeName = obj.GetType();
                    if (typeName.Name == "GridControl")
                    {
                        if (grdTest.Name == "grdMDMDDO")
                        {
                            // A negative row handle means no data row is focused. A row with no
                            // ICDSOfficeId value is also skipped.
                            if (grdTest.View.FocusedRowHandle >= 0 && grdTest.GetFocusedRowCellValue("ICDSOfficeId") != null)
                            {
                                // The fetch is asynchronous. The record appears on screen when
                                // ICDSOfficeGetByICDSOfficeIdCompleted runs SetSearchedDocument.
                                Agent.ICDSOfficeGetByICDSOfficeId(Convert.ToInt32(grdTest.GetFocusedRowCellValue("ICDSOfficeId")), ICDSOfficeGetByICDSOfficeIdCompleted);
                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                    }

                }
                // Runs on every path that does not throw, including a null parameter or a grid
                // with another name.
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        public RelayCommand<object> cmducPresentAddress { get; private set; }
        /// <summary>
        /// Keeps the first address user control passed in by the view. Add, Edit, Save, Cancel,
        /// ClearAll and record loading all use it directly.
        /// </summary>
        void oncmducPresentAddress(object obj)
        {
            if (obj != null && objucPresentAddress == null)
            {
                objucPresentAddress = (ucPresentAddress)obj;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// One server date is fetched per save, so on add the document, create and update dates are
        /// equal. ICDSOfficeId is set to 0 so the insert assigns the key, which is then read back
        /// from objdbmlPKTable. An edit only refreshes the update stamp and user and sets the busy
        /// flag.
        /// </summary>
        void SetSave()
        {
            DateTime dtServerDate = Agent.GetServerDate();
            if (IsAdd)
            {

                objdbmlICDSOfficeRow.BPId = intBusinessProcessId;
                objdbmlICDSOfficeRow.DocumentDate = dtServerDate;
                objdbmlICDSOfficeRow.CreateDate = dtServerDate;
                objdbmlICDSOfficeRow.UpdateDate = dtServerDate;
                objdbmlICDSOfficeRow.CreateId = SecurityInfoClient.UserId;
                objdbmlICDSOfficeRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlICDSOfficeRow.ICDSOfficeId = 0;
                objucPresentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
            }
            else if (IsEdit)
            {
                isBusy = true;
                objdbmlICDSOfficeRow.UpdateDate = dtServerDate;
                objdbmlICDSOfficeRow.UpdateId = SecurityInfoClient.UserId;
            }
        }

        /// <summary>
        /// Puts a fetched record on screen in browse mode. It reads the result stored in
        /// objreturndbmlICDSOffice by the fetch callback. The result must hold at least one office
        /// row: with none, FirstOrDefault gives null, the property access throws, and the catch
        /// rethrows it to the caller.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                ClearAll();
                if (IsLoadPreData == true)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                IsAdd = IsEdit = false;
                EnableControl = false;
                objucPresentAddress.EnabledControl = false;
                objucPresentAddress.blnIsSearchedAddress = false;

                // Browse state: Add, Edit, Delete, Search and Close are enabled, while Save and
                // Cancel are off.
                ButtonEnableDisable(true, true, true, true, false, false, true);
                intPKICDSOfficeId = objreturndbmlICDSOffice.objdbmlICDSOffice.FirstOrDefault().ICDSOfficeId;
                // The fetched office is copied into the new live row, and that row is then copied
                // into the snapshot that Cancel restores.
                GeneralColl<dbmlICDSOffice>.CopyObject(
                                    objreturndbmlICDSOffice.objdbmlICDSOffice.FirstOrDefault(),
                                    objdbmlICDSOfficeRow);
                GeneralColl<dbmlICDSOffice>.CopyObject(objdbmlICDSOfficeRow, objGlobaldbmlICDSOfficeRow);
                // The first returned address is copied into the control's current row. The next
                // line then swaps in the returned present-type address by reference.
                GeneralColl<dbmlAddress>.CopyObject(
                                        objreturndbmlICDSOffice.objdbmlAddress.FirstOrDefault(),
                                        objucPresentAddress.objdbmlAddressRow);

                objucPresentAddress.objdbmlAddressRow = objreturndbmlICDSOffice.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                // Snapshot of the present address, used by Cancel and refreshed after an edit
                // save.
                GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);

                // If no present-type address came back, the control is given a blank row.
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
        /// Gathers every missing item into one message and shows it once. For example, an empty
        /// Code and ContactNo give "enter Code \nenter Contact No.\n" and a result of false. The
        /// name, the contact person and the locality each need both of their two fields filled. A
        /// null office row skips all checks and returns true. Any exception counts as invalid and
        /// its message is shown.
        /// </summary>
        private bool CheckValidate()
        {
            bool blValidate = true;
            string ErrorMessage = string.Empty;
            try
            {
                if (objdbmlICDSOfficeRow != null)
                {
                    if (string.IsNullOrEmpty(objdbmlICDSOfficeRow.Code))
                    {
                        ErrorMessage = ErrorMessage + "enter Code \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlICDSOfficeRow.ICDSOfficeName) || string.IsNullOrEmpty(objdbmlICDSOfficeRow.ICDSOfficeLL))
                    {
                        ErrorMessage = ErrorMessage + "enter ICDS Office Name\n";
                    }
                    if (string.IsNullOrEmpty(objdbmlICDSOfficeRow.ContactPerson) || string.IsNullOrEmpty(objdbmlICDSOfficeRow.ContactPersonLL))
                    {
                        ErrorMessage = ErrorMessage + "enter Contact Person Name\n";
                    }
                    if (string.IsNullOrEmpty(objdbmlICDSOfficeRow.ContactDesignation))
                    {
                        ErrorMessage = ErrorMessage + "enter Designation \n";
                    }
                    if (string.IsNullOrEmpty(objdbmlICDSOfficeRow.ContactNo))
                    {
                        ErrorMessage = ErrorMessage + "enter Contact No.\n";
                    }
                    if (objdbmlICDSOfficeRow.ActiveDate == null)
                    {
                        ErrorMessage = ErrorMessage + "enter Active Date \n";
                    }
                    if (string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                    {
                        ErrorMessage = ErrorMessage + "Select Contact Person's Locality \n";
                    }
                    if (ErrorMessage != null && ErrorMessage != "")
                    {
                        blValidate = false;
                        commonStatic.MessageBoxInformation(ErrorMessage);
                    }
                }

            }
            catch (Exception ex)
            {
                blValidate = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blValidate;
        }
        /// <summary>
        /// Each argument goes to the bound flag of the same name. Only the parameter order matters
        /// to callers: Add, Edit, Delete, Search, Save, Cancel, Close.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces the rows with new objects instead of clearing them, so the snapshot objects
        /// keep their old values. If the address control has not been captured, the first line
        /// throws, the remaining lines do not run, and the error is shown.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlICDSOfficeRow = new dbmlICDSOffice();
                objdbmlAddressRowTemp = new dbmlAddress();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Asks the address control to load its own data. Add calls this every time, and record
        /// loading calls it only the first time.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPresentAddress.LoadData();
        }

        /// <summary>
        /// Called from the constructor, so the commands exist before the view binds to them.
        /// </summary>
        private void InitializeCommands()
        {
            cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
            cmdMouseDoubleClickSearch = new DelegateCommand(oncmdMouseDoubleClickSearch);
            cmdbtnEvent = new DelegateCommand(oncmdbtnEvent);
            cmducPresentAddress = new RelayCommand<object>(oncmducPresentAddress);
        }


        #endregion

        #region Entity_Declaration

        private bool _IsAddEnable = true;

        private bool _IsEditEnable = false;

        private bool _IsSearchEnable = true;

        private bool _IsCloseEnable = true;

        private bool _IsDeleteEnable = false;

        private bool _IsSaveEnable = false;

        private bool _IsCancelEnable = false;

        private string _ViewTitle = "";

        private int _intbusinessProcessId;

        private bool _isBusy = false;

        /// <summary>
        /// Every row and list field starts as an empty object so bindings have a target before any
        /// load.
        /// </summary>
        private dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();

        private ObservableCollection<dbmlICDSOffice> _objdbmlICDSOfficeList = new ObservableCollection<dbmlICDSOffice>();

        private ObservableCollection<dbmlICDSOffice> _objGlobaldbmlICDSOfficeList = new ObservableCollection<dbmlICDSOffice>();
        private dbmlICDSOffice _objdbmlICDSOfficeRow = new dbmlICDSOffice();
        private dbmlICDSOffice _objGlobaldbmlICDSOfficeRow = new dbmlICDSOffice();

        private ucPresentAddress objucPresentAddress;


        /// <summary>
        /// The last successful fetch result. ICDSOfficeGetByICDSOfficeIdCompleted sets it, and
        /// SetSearchedDocument reads it.
        /// </summary>
        returndbmlICDSOffice objreturndbmlICDSOffice = new returndbmlICDSOffice();
        #endregion
        /// <summary>
        /// Creates the navigation interaction request and the commands.
        /// </summary>
        public DefineICDSOfficeViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                InitializeCommands();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        } // End of DefineICDSOfficeViewModel
        /// <summary>
        /// Shared completion for the fetch after an insert and the fetch after a grid double-click.
        /// A null result shows "Record not found", and any other failure shows the service's status
        /// text.
        /// </summary>
        void ICDSOfficeGetByICDSOfficeIdCompleted(object sender, ICDSOfficeGetByICDSOfficeIdCompletedEventArgs e)
        {
            returndbmlICDSOffice objSearchreturndbmlICDSOffice = e.Result;
            if (objSearchreturndbmlICDSOffice != null && objSearchreturndbmlICDSOffice.objdbmlStatus.StatusId == 1)
            {
                objreturndbmlICDSOffice = objSearchreturndbmlICDSOffice;
                SetSearchedDocument();
            }
            else
            {
                isBusy = false;
                commonStatic.MessageBoxError(objSearchreturndbmlICDSOffice != null ? objSearchreturndbmlICDSOffice.objdbmlStatus.Status : "Record not found");
            }
        }
        /// <summary>
        /// Fills the search window's list of offices.
        /// </summary>
        void ICDSOfficeGetAllCompleted(object sender, ICDSOfficeGetAllCompletedEventArgs e)
        {
            try
            {
                // A null e.Result throws here, and the catch shows the error through the shared
                // handler.
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    // Replaces the whole collection, which raises a change so the search grid
                    // rebinds.
                    objdbmlICDSOfficeList = e.Result.objdbmlICDSOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Exposed so the view can show the confirmation raised by ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return navigationInteractionRequest;
            }
        }

        /// <summary>
        /// Defaults to false, so navigation away proceeds without a prompt unless this is set.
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

        /// <summary>
        /// When confirmation is on, it raises a Confirmation and passes the user's answer to the
        /// continuation. Otherwise it allows navigation at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(
                new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                },
                c =>
                {
                    continuationCallback(c.Confirmed);
                });
        }

        /// <summary>
        /// The region reuses this instance only when the requested BusinessProcessId equals the one
        /// in CurrentItem. Otherwise it creates a new view. Convert.ToInt32 gives 0 for a null
        /// parameter and throws for non-numeric text.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool result = false;
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                result = true;
            }

            return result;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// The id is parsed twice. TryParse leaves 0 on bad text, while the Convert.ToInt32 used in
        /// the lookup throws for non-numeric text.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int Id;
                int.TryParse(id, out Id);
                intBusinessProcessId = Id;
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                #region ViewTitle
                // The title uses both languages when both exist, for example "X / Y". Otherwise it
                // uses whichever one is present, and with neither it uses BusinessProcessName.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                                !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                #endregion

                RaisePropertyChanged("CurrentItem");
            }
        }

        /// <summary>
        /// Created in the constructor and exposed through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation;


    }//End of Main Class
} // End of NameSpace
