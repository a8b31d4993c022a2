/*
 * Drives a grid editor for the tehsils of one chosen district, talking to a remote agent through
 * asynchronous calls whose completion handlers update the view. Loading the view wires the
 * commands and requests the district list. Picking a district loads its offices, and the get-all
 * command loads its tehsils. Add and Edit put the grid into edit mode through AllowGridEdit,
 * bbtnAdd and bbtnEdit. Row validation then checks the fields and duplicates before inserting or
 * updating after user confirmation. Completion handlers patch a cache that spans districts,
 * GlobaldbmlTehsilList, and copy the current district's slice into the bound collection before
 * restoring grid focus.
 */
#region Assembly Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;
using System.Web;


using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Interactivity;

using Common;
using Common.ServiceAgent.MasterWCFAgent;

using MasterModule.Services;
using System.Reflection;
using Common.SmartePDSService;
#endregion

namespace MasterModule.ViewModels
{
    public class TehsilViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Variable Declaration

        /// <summary>
        /// Single agent shared by every remote call in this view model; each call passes the
        /// handler that will receive its result.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Raised by ConfirmNavigationRequest when navigation needs the user's confirmation; the
        /// view binds to it through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private int _intDistrictId;
        private string _strList;

        /// <summary>
        /// Set once a duplicate was reported during an add or edit, so later validations of the
        /// same row keep failing until Escape clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = false;
        ObservableCollection<dbmlOffice> _objdbmlOfficelist = new ObservableCollection<dbmlOffice>();
        bool _AllowGridEdit = false;
        private int _intbusinessProcessId;

        string _ViewTitle = "";
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        /// <summary>
        /// bbtnAdd and bbtnEdit record which edit mode the grid is in; when both are false,
        /// validation accepts rows without saving.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// Grid row handle remembered when Add or Edit starts, used to put focus back after the
        /// list is rebuilt.
        /// </summary>
        private int _intRowHandle = 0;
        /// <summary>
        /// Id of the row sent for deletion, read by Refresh once the delete completes, since
        /// GlobalTehsilRow does not refer to that row.
        /// </summary>
        private int _intDeleteTehsilId = 0;
        private bool _isBusy = false;

        /// <summary>
        /// Grid passed in as the parameter of the Add or Edit command; it stays null until one of
        /// them has run, which is why the refresh and key handlers check it.
        /// </summary>
        GridControl _Propgrd;

        ObservableCollection<dbmlDistrict> _objListdbmlDistrictGetAll;
        ObservableCollection<dbmlTehsil> _objListdbmlTehsilGetByDistrictId;
        /// <summary>
        /// Cache of tehsils for every district loaded so far; the bound list is always rebuilt from
        /// the entries whose DistrictId matches intDistrictId.
        /// </summary>
        ObservableCollection<dbmlTehsil> _GlobaldbmlTehsilList = new ObservableCollection<dbmlTehsil>();
        dbmlTehsil _dbmlTehsilRow;
        /// <summary>
        /// The row last passed through validation, kept so the insert and edit completions can
        /// patch the cache with it.
        /// </summary>
        dbmlTehsil _GlobalTehsilRow = new dbmlTehsil();
        private bool _confirmNavigation;
        #endregion

        #region Constructor And Service Call
        /// <summary>
        /// The injected services are not stored; construction only wires commands and starts the
        /// district request, and any exception is reported through the shared handler.
        /// </summary>
        public TehsilViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
             
                // Must run after the interaction request exists, since OnLoad may start remote
                // calls whose handlers assume a built object.
                OnLoad();
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Onload
        /// <summary>
        /// This function is used to call the initial loading task.
        /// </summary>
        private void OnLoad()
        {
            #region Coreesponding C option to function calling

            // Commands are created here rather than in their declarations, so bindings must read
            // them after construction.
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);

            cmdGetAllTehsil = new DelegateCommand<object>(onGetAllTehsil);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            #endregion
            // Requests districts for state id 1, the same value written to StateId when a tehsil
            // is saved; the list arrives in DistrictGetByStateIdCompleted.
            Agent.DistrictGetByStateId(1, DistrictGetByStateIdCompleted);
        }
        #endregion

        #region Property

        #region Parameter Property
        /// <summary>
        /// District chosen in the view; every tehsil query, duplicate check and save is scoped to
        /// this value.
        /// </summary>
        public int intDistrictId
        {
            get
            {
                return _intDistrictId;
            }
            set
            {
                _intDistrictId = value;
                this.RaisePropertyChanged("intDistrictId");
                // Only a positive id triggers the office request; setting 0 clears the choice
                // without a remote call, and CheckValidate then blocks loading.
                if (intDistrictId > 0)
                {
                    isBusy = true;
                    // Offices are reloaded on every district change so the office column only
                    // offers offices for that district; the completion handler clears isBusy.
                    Agent.OfficeGetByAFSOOfficeIdDistrictId(CommonHardCodeFunctions.GetAFSOOfficePropertyId(), intDistrictId, OfficeGetByAFSOOfficeIdDistrictIdCompleted);
                }
            }
        }
        public string strList
        {
            get
            {
                return _strList;
            }
            set
            {
                _strList = value;
                this.RaisePropertyChanged("strList");
            }
        }
        /// <summary>
        /// Cleared only by the Escape key, which also leaves add and edit mode.
        /// </summary>
        public bool IsOperation
        {
            get
            {
                return _IsOperation;
            }
            set
            {
                _IsOperation = value;
                this.RaisePropertyChanged("IsOperation");
            }
        }
        public bool IsVisibleAdd
        {
            get
            {
                return _blnIsVisibleAdd;
            }
            set
            {
                _blnIsVisibleAdd = value;
                this.RaisePropertyChanged("IsVisibleAdd");
            }
        }
        public bool IsVisibleOther
        {
            get
            {
                return _blnIsVisibleOther;
            }
            set
            {
                _blnIsVisibleOther = value;
                this.RaisePropertyChanged("IsVisibleOther");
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
                RaisePropertyChanged(() => intBusinessProcessId);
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
                this.RaisePropertyChanged("AllowGridEdit");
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
                this.RaisePropertyChanged("ViewTitle");
            }

        }
        /// <summary>
        /// Set true by oncmdAdd; validation treats a duplicate as blocking while this is set.
        /// </summary>
        public bool bbtnAdd
        {
            get
            {
                return _bbtnAdd;
            }
            set
            {
                _bbtnAdd = value;
                this.RaisePropertyChanged("bbtnAdd");


            }
        }
        public bool bbtnEdit
        {
            get
            {
                return _bbtnEdit;
            }
            set
            {
                _bbtnEdit = value;
                this.RaisePropertyChanged("bbtnEdit");


            }
        }
        /// <summary>
        /// Plain field wrapper with no change notification, since the view never binds to it.
        /// </summary>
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

        #endregion

        #region Variable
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
        public string txtHeader
        {
            get
            {
                return _txtHeader;
            }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged("txtHeader");
            }
        }
        public string strMessage
        {
            get
            {
                return _strMessage;
            }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }
        public string lblValidation
        {
            get
            {
                return _lblValidation;
            }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");
            }
        }
        #endregion
        #region Grid Property

        private GridControl propGrd
        {
            get
            {
                return this._Propgrd;
            }
            set
            {
                this._Propgrd = value;
            }
        }
        #endregion

        #region Database Colllection
        public ObservableCollection<dbmlDistrict> objListdbmlDistrictGetAll
        {
            get
            {
                return this._objListdbmlDistrictGetAll;
            }
            set
            {
                this._objListdbmlDistrictGetAll = value;
                this.RaisePropertyChanged("objListdbmlDistrictGetAll");
            }
        }
        public ObservableCollection<dbmlOffice> objdbmlOfficelist
        {
            get
            {
                return this._objdbmlOfficelist;
            }
            set
            {
                this._objdbmlOfficelist = value;
                this.RaisePropertyChanged("objdbmlOfficelist");
            }
        }
        public ObservableCollection<dbmlTehsil> objListdbmlTehsilGetByDistrictId
        {
            get
            {
                return this._objListdbmlTehsilGetByDistrictId;
            }
            set
            {
                this._objListdbmlTehsilGetByDistrictId = value;
                this.RaisePropertyChanged("objListdbmlTehsilGetByDistrictId");
            }
        }
        /// <summary>
        /// No change notification: this is a cache read by the refresh methods, not a binding
        /// source.
        /// </summary>
        public ObservableCollection<dbmlTehsil> GlobaldbmlTehsilList
        {
            get
            {
                return _GlobaldbmlTehsilList;
            }
            set
            {
                this._GlobaldbmlTehsilList = value;
            }
        }
        #endregion

        #region Current Item

        public dbmlTehsil TehsilRow
        {
            get
            {

                return this._dbmlTehsilRow;
            }
            set
            {
                this._dbmlTehsilRow = value;
                this.RaisePropertyChanged("TehsilRow");
            }
        }
        /// <summary>
        /// Assigned from the validated row in oncmdValidateRow; Refresh reads its TehsilId after
        /// insert or edit completes.
        /// </summary>
        public dbmlTehsil GlobalTehsilRow
        {
            get
            {

                return this._GlobalTehsilRow;
            }
            set
            {
                this._GlobalTehsilRow = value;
            }
        }
        #endregion
        #endregion

        #region DelegateCommand
        /// <summary>
        /// Parameter-less ICommand commands use Prism DelegateCommand; the grid event commands
        /// below use MvvmLight RelayCommand with typed event args.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdGetAllTehsil { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        /// <summary>
        /// Declared but never assigned in this class, so it stays null.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGotFocusDistrict { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        #endregion

        #region delegate command function
        /// <summary>
        /// Loads both tehsils and offices for the chosen district; a district id of 0 is stopped by
        /// CheckValidate before any call is made.
        /// </summary>
        private void onGetAllTehsil(object obj)
        {
            try
            {
                if (!CheckValidate())
                {
                    isBusy = false;
                    return;
                }
                if (intDistrictId > 0)
                {
                    isBusy = true;
                    // The two requests run in parallel and finish in any order; tehsils feed
                    // TehsilRefresh and offices replace objdbmlOfficelist.
                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                    Agent.OfficeGetByAFSOOfficeIdDistrictId(CommonHardCodeFunctions.GetAFSOOfficePropertyId(), intDistrictId, OfficeGetByAFSOOfficeIdDistrictIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Runs right after the requests are issued, not when they finish; the completion
                // handlers also clear isBusy.
                isBusy = false;

            }
        }
        /// <summary>
        /// Expects the GridControl as the command parameter; a different object fails the cast and
        /// ends in the catch.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                // The focused handle is saved before focus moves to the new-item row, so the
                // previous position can be restored after saving.
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Tehsil"];
                // Moving focus to NewItemRowHandle gives the row a negative handle, which
                // oncmdValidateRow reads as an insert.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grd.View.ShowEditor();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same setup as add but keeps the focused row, so validation sees a non-negative handle
        /// and updates; does nothing when no row is selected.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (TehsilRow == null) return;
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Tehsil"];
                AllowGridEdit = true;

                bbtnAdd = false;
                bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Expects the grid's selected rows as an ObservableCollection&lt;object&gt; and deletes
        /// only the first; another parameter type or an empty selection throws and is reported by
        /// the catch.
        /// </summary>
        private void oncmdDelete(object obj)
        {


            try
            {
                if (obj != null)
                {
                    ObservableCollection<object> selectedTehsilUsers = new ObservableCollection<object>(obj as ObservableCollection<object>);
                    var result = (dbmlTehsil)selectedTehsilUsers.FirstOrDefault();
                    int id = result.TehsilId;
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        // Stored before the call so TehsilDeleteCompleted can find which cached
                        // entries to drop.
                        _intDeleteTehsilId = id;
                        Agent.TehsilDelete(id, TehsilDeleteCompleted);
                        // Adjusted here, and Refresh focuses intRowHandle - 1 after the delete;
                        // with the handle at 3 when delete starts, focus ends on handle 1.
                        intRowHandle = intRowHandle - 1;
                    }
                    else
                    {
                        // Declining reloads the district's tehsils so the grid shows the server's
                        // rows again.
                        Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdRefresh(object obj)
        {
            try
            {
                // Needs a non-null parameter and a chosen district; otherwise nothing happens and
                // no message is shown.
                if (obj != null)
                    if (intDistrictId != 0)
                        Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Keeps TehsilRow on the focused row and leaves edit mode whenever focus moves to a row
        /// with a different TehsilId.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int oldHandle = 0;
                int newHandle = 0;

                TehsilRow = (dbmlTehsil)obj.NewRow;

                dbmlTehsil NewHandle = (dbmlTehsil)obj.NewRow;
                dbmlTehsil OldHandle = (dbmlTehsil)obj.OldRow;

                // A null row counts as id 0, so moving from a row with id 5 to the empty new-item
                // row (id 0) leaves edit mode, while moving between two rows both with id 0 does
                // not.
                if (NewHandle != null)
                {
                    newHandle = NewHandle.TehsilId;
                }
                if (OldHandle != null)
                {
                    oldHandle = OldHandle.TehsilId;
                }
                if (oldHandle != newHandle)
                {
                    AllowGridEdit = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Escape abandons the current add or edit and reloads from the server; Enter can commit
        /// the last row.
        /// </summary>
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);

                }
                if (obj.Key == Key.Return)
                {
                    // Enter commits only when the TehsilCode column is current on the last visible
                    // row, so Enter elsewhere keeps normal grid navigation.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["TehsilCode"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                // CommitEditing raises row validation, which leads to
                                // oncmdValidateRow and a possible save.
                                propGrd.View.CommitEditing(true, true);
                            }
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Moves the grid cursor to the named column and opens its editor so the user can correct
        /// the value; needs propGrd to be set by Add or Edit first.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        
        /// <summary>
        /// Runs when the grid validates a row; it checks required fields and duplicates, then saves
        /// through the agent. Setting IsValid false keeps the grid on the row until corrected.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // TehsilRow and GlobalTehsilRow both point at the grid's row object, so edits
                    // typed in the grid are what gets sent and later cached.
                    TehsilRow = GlobalTehsilRow = (dbmlTehsil)obj.Row;
                    // Outside edit mode the row is not checked or saved; only AllowGridEdit is
                    // reset at the end.
                    if (TehsilRow != null && AllowGridEdit == true)
                    {
                        
                        string strTehsil = TehsilRow.Tehsil;
                        string strTehsilCode = TehsilRow.TehsilCode;
                        #region Textbox Validation
                        if (strTehsil == null || strTehsil == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Tehsil English Name\".");
                            SetFocusedGridColumn("Tehsil");
                            obj.IsValid = false;
                            // Each failed check returns early, skipping the reset of AllowGridEdit
                            // below, so the grid stays editable for the correction.
                            return;
                        }
                        if(strTehsilCode == null || strTehsilCode == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Tehsil Code\".");
                            SetFocusedGridColumn("TehsilCode");
                            obj.IsValid = false;
                            return;
                        }
                        // Only null is rejected here; an empty Hindi name passes, unlike the two
                        // English checks above.
                        if (TehsilRow.TehsilHindi == null)
                        {
                            commonStatic.MessageBoxInformation("Please enter \" Tehsil Hindi Name\".");
                            SetFocusedGridColumn("TehsilHindi");
                            obj.IsValid = false;
                            return;
                        }
                        // OfficeId is nullable; both null and 0 count as no office chosen.
                        if (TehsilRow.OfficeId == null || TehsilRow.OfficeId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please select \" Office Name \".");
                            SetFocusedGridColumn("OfficeId");
                            obj.IsValid = false;
                            return;
                        }
                        TehsilCodeDuplicacy(strTehsilCode);
                        TehsilNameDuplicacy(strTehsil);
                        #endregion


                        #region Duplicacy


                        // The checks short-circuit, so strMessage ends up from the first match; if
                        // both code and name clash, the name check at 662 set the name message,
                        // but the code check here sets the code message again, and that one is
                        // shown.
                        if (TehsilCodeDuplicacy(strTehsilCode) || TehsilNameDuplicacy(strTehsil))
                        {
                            if (IsOperation == true)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            else if (bbtnAdd == false && bbtnEdit == false)
                            {
                                // With neither add nor edit active, a duplicate row is accepted
                                // without saving.
                                obj.IsValid = true;
                                return;
                            }
                            else if (bbtnAdd == true)
                            {
                                obj.IsValid = false;
                                // IsOperation makes later validations of this row fail at once
                                // with the same message until Escape resets it.
                                IsOperation = true;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            else if (bbtnEdit == true)
                            {

                                obj.IsValid = false;
                                IsOperation = true;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }

                        }
                        #endregion Duplicacy

                        else
                        {
                            #region Insert / Edit
                            // A negative handle marks the new-item row set up by oncmdAdd, so this
                            // branch inserts and the other one updates an existing row.
                            if (obj.RowHandle < 0)
                            {
                                TehsilRow.RecordMode = Convert.ToByte(ModeType.Create);
                                TehsilRow.StateId = 1;
                                TehsilRow.DistrictId = intDistrictId;
                                TehsilRow.UpdateId = SecurityInfoClient.UserId;
                                // Dates keep only the day part; both the create and update fields
                                // are stamped on insert.
                                TehsilRow.UpdateDate = System.DateTime.Now.Date;
                                TehsilRow.CreateId = SecurityInfoClient.UserId;
                                TehsilRow.CreateDate = System.DateTime.Now.Date;
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    Agent.TehsilInsert(TehsilRow, TehsilInsertCompleted);
                                }

                                else
                                {
                                    // Declining removes the unsaved row from the bound list and
                                    // reloads, so no local-only row remains.
                                    objListdbmlTehsilGetByDistrictId.Remove(TehsilRow);
                                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                                }
                            }
                            else
                            {
                                // Update keeps the original create fields and only restamps the
                                // update id and date.
                                TehsilRow.RecordMode = Convert.ToByte(ModeType.Update);
                                TehsilRow.StateId = 1;
                                TehsilRow.DistrictId = intDistrictId;
                                TehsilRow.UpdateId = SecurityInfoClient.UserId;
                                TehsilRow.UpdateDate = System.DateTime.Now.Date;
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    Agent.TehsilEdit(TehsilRow, TehsilEditCompleted);
                                }
                                else
                                {
                                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                                }

                            }
                            #endregion Insert / Edit
                        }

                    }
                    // Reached only when no check returned early: after a save request, after the
                    // user declines, or outside edit mode.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns false and shows a message when no district is chosen.
        /// </summary>
        private bool CheckValidate()
        {
            if (intDistrictId == 0)
            {
                commonStatic.MessageBoxInformation("Please Select \"District\".");
                // Sends the string "lkpDistrict" on the default messenger with token
                // "ContactFlagViewModel"; only recipients registered for that token receive it.
                Messenger.Default.Send<string>("lkpDistrict", "ContactFlagViewModel");
                return false;

            }
            return true;
        }
        /// <summary>
        /// Sets the visibility flags for the grid's right-click options from the current mode and
        /// focused row.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type d = obj.GetType();
                    // Compares the runtime type name, so only an object whose type is named
                    // exactly GridControl is handled; anything else is ignored.
                    if (d.Name.ToString() == "GridControl")
                    {
                        GridControl grid = (GridControl)obj;
                        

                        // While adding or editing, both option groups are hidden and editing stays
                        // on.
                        if (bbtnAdd == true || bbtnEdit == true)
                        {
                            IsVisibleOther = false;
                            IsVisibleAdd = false;
                            AllowGridEdit = true;
                        }
                        else
                        {
                            if (intDistrictId == 0)
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                commonStatic.MessageBoxInformation("Please Select District");
                                return;
                            }
                            if (grid != null)
                            {
                                // A real row (handle 0 or more) shows both Add and the other
                                // options; the new-item row or no focus (negative handle) shows
                                // only Add.
                                if (grid.View.FocusedRowHandle >= 0)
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
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region"Duplicacy Fuction"
        /// <summary>
        ///Check Code Duplicacy
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        private bool TehsilCodeDuplicacy(string strCode)
        {
            // Compares codes ordinal and case-insensitively, skipping entries with the same
            // TehsilId as the row being validated so an edited row does not clash with itself.
            bool blnCode = false;

            try
            {
                ObservableCollection<dbmlTehsil> objdbmlTehsil = new ObservableCollection<dbmlTehsil>(objListdbmlTehsilGetByDistrictId.Where(t => string.Equals(t.TehsilCode, strCode, StringComparison.OrdinalIgnoreCase) && t.TehsilId != TehsilRow.TehsilId));
                if (objdbmlTehsil != null && objdbmlTehsil.Count > 0)
                {
                    blnCode = true;
                    // Written only on a match, so strMessage keeps its previous text when there is
                    // no duplicate.
                    strMessage = "Duplicate \"Tehsil Code\" not Allowed";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnCode;
        }
        /// <summary>
        /// Check Description Duplicacy
        /// </summary>
        /// <param name="strDes"></param>
        /// <returns></returns>
        private bool TehsilNameDuplicacy(string strDes)
        {
            // Compares names after ToUpper, so "Rampur" and "RAMPUR" clash; an entry with a null
            // name in the list throws, and the catch leaves the result false.
            bool blnDesc = false;

            try
            {
                ObservableCollection<dbmlTehsil> objdbmlTehsil = new ObservableCollection<dbmlTehsil>(objListdbmlTehsilGetByDistrictId.Where(t => t.Tehsil.ToUpper() == strDes.ToUpper() && t.TehsilId != TehsilRow.TehsilId));
                if (objdbmlTehsil != null && objdbmlTehsil.Count > 0)
                {
                    blnDesc = true;
                    strMessage = "Duplicate \"Tehsil English Name\" not Allowed";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDesc;
        }

        #endregion

        #region Refresh data

        /// <summary>
        /// Applies the result of an insert, edit or delete to the cache, then rebuilds the bound
        /// list and places grid focus; exactly one flag is set by each completion handler.
        /// </summary>
        private void Refresh(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {

            dbmlTehsil currentrow;
            int index;
            List<dbmlTehsil> objList;

            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml != null)
                {
                    // Status id 1 is treated as success; any other status shows the server's
                    // status text and leaves the cache unchanged.
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        return;
                    }
                }

                if (blnAdd)
                {
                    // The new row gets the primary key returned by the server before it is cached,
                    // so later edits and duplicate checks match it by id.
                    GlobalTehsilRow.TehsilId = objReturndbml.objPKTable.PKTableId;
                    GlobaldbmlTehsilList.Add(GlobalTehsilRow);
                }
                if (blnEdit)
                {
                    // Replaces the cached row in place: with [A(1), B(2), C(3)] and B edited,
                    // index is 1, removal gives [A, C], adding gives [A, C, B'], and Move(2, 1)
                    // restores [A, B', C].
                    currentrow = GlobaldbmlTehsilList.FirstOrDefault(a => a.TehsilId == GlobalTehsilRow.TehsilId);
                    index = GlobaldbmlTehsilList.IndexOf(currentrow);
                    GlobaldbmlTehsilList.RemoveAt(index);
                    GlobaldbmlTehsilList.Add(GlobalTehsilRow);
                    GlobaldbmlTehsilList.Move(GlobaldbmlTehsilList.Count - 1, index);
                }
                if (blnDelete)
                {
                    // Uses the id of the row sent for deletion, not GlobalTehsilRow. Every cached
                    // entry with that TehsilId is removed.
                    objList = GlobaldbmlTehsilList.Where(a => a.TehsilId == _intDeleteTehsilId).ToList<dbmlTehsil>();
                    foreach (dbmlTehsil item in objList)
                    {
                        GlobaldbmlTehsilList.Remove(item);
                    }
                }

                // Only rows of the current district are copied to the bound list; cached rows of
                // other districts stay hidden but kept.
                ObservableCollection<dbmlTehsil> objdbmlTehsil = new ObservableCollection<dbmlTehsil>(GlobaldbmlTehsilList.Where(t => t.DistrictId == intDistrictId));


                GeneralColl<dbmlTehsil>.CopyCollection(objdbmlTehsil, objListdbmlTehsilGetByDistrictId);

                #region propGrd

                if (propGrd != null && propGrd.View != null)
                {
                    if (blnAdd)
                    {
                        // After an insert, focus goes to the last row, where the appended row ends
                        // up.
                        propGrd.View.FocusedRowHandle = objListdbmlTehsilGetByDistrictId.Count - 1;
                    }

                    if (blnEdit)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;

                    }
                    if (blnDelete)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle - 1;
                    }


                }
                #endregion
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// This Function is used To refersh the data which come from database after view operation like Insert,Update and Delete
        /// </summary>
        /// <param name="Tehsil"></param>
        private void TehsilRefresh(returndbmlTehsil Tehsil)
        {

            // Replaces the current district's cached rows with the server list, leaving other
            // districts' rows in the cache, then rebuilds the bound list.
            try
            {
                // The bound list is created lazily so the copy below always has a target.
                if (objListdbmlTehsilGetByDistrictId == null)
                {
                    objListdbmlTehsilGetByDistrictId = new ObservableCollection<dbmlTehsil>();
                }
                if (Tehsil != null && GlobaldbmlTehsilList != null)
                {
                    // Rows to remove are gathered into a separate list first, since removing from
                    // the collection while enumerating it would throw.
                    List<dbmlTehsil> objForDelete = GlobaldbmlTehsilList.Where(a => a.DistrictId == intDistrictId).ToList<dbmlTehsil>();
                    dbmlTehsil objItemForDelete;
                    foreach (var itemForDelete in objForDelete)
                    {
                        objItemForDelete = itemForDelete as dbmlTehsil;
                        GlobaldbmlTehsilList.Remove(objItemForDelete);
                    }


                    List<dbmlTehsil> objNew = Tehsil.objdbmlTehsil.ToList<dbmlTehsil>();
                    dbmlTehsil objItemNew;
                    foreach (var item in objNew)
                    {
                        objItemNew = item as dbmlTehsil;
                        GlobaldbmlTehsilList.Add(objItemNew);
                    }
                }
                ObservableCollection<dbmlTehsil> objdbmlTehsil = new ObservableCollection<dbmlTehsil>(GlobaldbmlTehsilList.Where(t => t.DistrictId == intDistrictId));
                GeneralColl<dbmlTehsil>.CopyCollection(objdbmlTehsil, objListdbmlTehsilGetByDistrictId);

                // Restores the handle saved when Add or Edit started; before any Add or Edit
                // propGrd is null and focus is left alone.
                if (propGrd != null)
                    propGrd.View.FocusedRowHandle = intRowHandle;

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region AgentEvent
        /// <summary>
        /// On status 1 the district list bound to the district picker is replaced; otherwise the
        /// server's status text is shown.
        /// </summary>
        private void DistrictGetByStateIdCompleted(object sender, DistrictGetByStateIdCompletedEventArgs e)
        {

            try
            {
                returndbmlDistrict objreturnDistrict = e.Result;
                if (objreturnDistrict.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlDistrictGetAll = objreturnDistrict.objdbmlDistrict;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnDistrict.objdbmlStatus.Status);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Passes a successful result to TehsilRefresh; isBusy is cleared in every case, including
        /// errors.
        /// </summary>
        void TehsilGetByDistrictIdCompleted(object sender, TehsilGetByDistrictIdCompletedEventArgs e)
        {
            try
            {
                returndbmlTehsil objreturnTehsil = e.Result;
                if (objreturnTehsil.objdbmlStatus.StatusId == 1)
                {
                    TehsilRefresh(e.Result);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnTehsil.objdbmlStatus.Status);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Replaces the office list offered for OfficeId on success; isBusy is cleared either way.
        /// </summary>
        void OfficeGetByAFSOOfficeIdDistrictIdCompleted(object sender, OfficeGetByAFSOOfficeIdDistrictIdCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice objreturnOffice = e.Result;
                if (objreturnOffice.objdbmlStatus.StatusId == 1)
                {
                    objdbmlOfficelist = objreturnOffice.objdbmlOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnOffice.objdbmlStatus.Status);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Edit, insert and delete completions differ only in which flag they pass to Refresh; none
        /// of them changes isBusy.
        /// </summary>
        public void TehsilEditCompleted(object sender, TehsilEditCompletedEventArgs e)
        {
            try
            {

                Refresh(e.Result, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        void TehsilInsertCompleted(object sender, TehsilInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        void TehsilDeleteCompleted(object sender, TehsilDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                (Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        
        #endregion
        #region NavigationAware
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }
        /// <summary>
        /// When true, leaving this view asks the user first; when false, navigation goes ahead at
        /// once.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return this._confirmNavigation; }
            set
            {
                this._confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        /// <summary>
        /// Prism calls this before navigating away; the callback must be invoked exactly once, with
        /// true to allow or false to cancel.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (this.ConfirmNavigation == false)
            {
                continuationCallback(true);             
              
            }
            else
            {
               
                // The user's choice in the confirmation dialog is passed on as the continuation
                // result.
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });

            }
        }
        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reads BusinessProcessId from the navigation parameters as a string; when missing or
            // empty, the title and process id stay unchanged.
            object id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty((string)id))
            {
                int x;
                // TryParse leaves x at 0 for text that is not a number.
                Int32.TryParse((string)id, out x);
                intBusinessProcessId = x;
                // Looks up the business process with the same id in the shared list held by
                // commonStatic to build the title.
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    // With both titles set, the view title is "Hindi / English".
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    // Otherwise whichever title is non-empty is used, falling back to
                    // BusinessProcessName when both are empty.
                    ViewTitle = (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi)) ? Convert.ToString(CurrentItem.ViewTitleHindi) : ((!string.IsNullOrEmpty(CurrentItem.ViewTitle)) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName);
                }
                // Raised by name so bindings on CurrentItem refresh after the lookup.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion 

    }
}
