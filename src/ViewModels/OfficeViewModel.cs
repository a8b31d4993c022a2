/*
 * Backs an office master screen: it loads lookup lists (districts, tehsils, villages and towns,
 * office types, employees, head offices and offices) through agent calls, and each completion
 * handler assigns one bound property. Offices are added and edited directly in a grid. The Add and
 * Edit commands capture the grid and set mode flags, and row validation then checks required
 * fields and duplicate names, stamps audit fields and calls insert or edit, whose completions
 * reload the office list. A separate present-address control is handed in through
 * cmducPresentAddress. It is loaded on double-click and edited, saved or cancelled through three
 * commands, with a temporary copy kept for rollback. The address control and the grid must both be
 * supplied before the address and validation paths run, because those paths dereference them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Microsoft.Practices.Prism.Events;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Common;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism;
using Common.CustomControls;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmNavigationRequest, so Prism asks ConfirmNavigationRequest before leaving
    /// the view, and also calls the IsNavigationTarget, OnNavigatedTo and OnNavigatedFrom callbacks
    /// at the end of the class.
    /// </summary>
    public class OfficeViewModel : Common.VMbase, IConfirmNavigationRequest
    {
        #region Declaration

        /// <summary>
        /// Raised by ConfirmNavigationRequest only when ConfirmNavigation is true; the view reaches
        /// it through NavigationInteractionRequest to show the dialog.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Stays null until oncmducPresentAddress receives the control; every address method below
        /// dereferences it, so the view must execute cmducPresentAddress before any address command
        /// or double-click.
        /// </summary>
        ucPresentAddress objucPresentAddress;
        /// <summary>
        /// Used for all callback-based lookup and office calls; each call names the handler that
        /// receives its result.
        /// </summary>
        public IMasterWCFagent Agent { get; set; }

        private ObservableCollection<dbmlEmployee> _objlistEmployee;
        private ObservableCollection<dbmlVillageTown> _objlistVillageTown;
        private ObservableCollection<dbmlProperties> _objdbmlPropertiesOfficeType;
        private ObservableCollection<dbmlDistrict> _objdbmlDistrictList;
        private ObservableCollection<dbmlTehsil> _objdbmlTehsilList;
        private ObservableCollection<dbmlTehsil> _objListdbmlTehsilGetByDistrictId;
        private ObservableCollection<HeadOffice> _objListdbmlHeadOffice;
        /// <summary>
        /// The office row currently focused or being validated; set by focus changes and by row
        /// validation, and read by Edit, the duplicate check and the address commands.
        /// </summary>
        private dbmlOffice _dbmlOfficeRow;
        /// <summary>
        /// Backing field for intDistrictId; its setter also resets the tehsil and requests the
        /// district's tehsils.
        /// </summary>
        private int _intDistrictId;
        private Int32 _intTehsilId;
        /// <summary>
        /// Captured in oncmdEditOffice so the address save in oncmdSaveOffice links to the office
        /// being edited, even if dbmlOfficeRow changes before Save is pressed.
        /// </summary>
        int OfficeId = 0;

        /// <summary>
        /// Makes the double-click handler call LoadPreRequiredData only the first time; it is set
        /// to false after the first load.
        /// </summary>
        bool IsLoadPreData = true;
        /// <summary>
        /// A second agent used for address work; AddressInsert and AddressEdit return their status
        /// directly, while AddressGetByBPIdDocId reports through a callback.
        /// </summary>
        MasterWCFagent AgentMater = new MasterWCFagent();

        /// <summary>
        /// Holds the offices whose type equals GetOfficeTypeDFSOPropertyId; it is rebuilt each time
        /// ListOfficeGetAll is assigned and when the type editor closes.
        /// </summary>
        private ObservableCollection<dbmlOffice> _objListOfficeGetByDFSO = new ObservableCollection<dbmlOffice>();

        private ObservableCollection<dbmlOffice> _objListOfficeGetAll = new ObservableCollection<dbmlOffice>();

        private bool _blnIsVisibleOther;

        /// <summary>
        /// Set to true after a duplicate name rejects an Add or Edit, so later validations of the
        /// same row are rejected straight away; the Escape key clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;

        /// <summary>
        /// oncmdValidateRow does nothing unless this is true. Add and Edit set it; validation that
        /// falls through, a focus move to a different office and Escape clear it.
        /// </summary>
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Together with _bbtnEdit, records whether the grid is in add mode or edit mode; the
        /// duplicate-name branch of validation reads both flags.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        private int _intbusinessProcessId;
        /// <summary>
        /// The focused row handle captured by Add or Edit; OfficeEditCompleted refocuses it, and a
        /// confirmed delete lowers it by one.
        /// </summary>
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        private string _ViewTitle = "";
        /// <summary>
        /// The grid captured by oncmdAdd or oncmdEdit; it stays null until one of them runs, and
        /// SetFocusedGridColumn, the Enter key and OfficeEditCompleted all use it.
        /// </summary>
        private GridControl _Propgrd;
        private bool _confirmNavigation;
        #endregion Declaration

        #region Constructor

        /// <summary>
        /// Creates the interaction request and the agent, then lets OnLoad start the lookups and
        /// build the commands; an exception is reported through ExceptionHandleClass and
        /// construction still completes.
        /// </summary>
        public OfficeViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                OnLoad();
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        #endregion Constructor

        #region "Delegate Command"

        /// <summary>
        /// Starts every initial lookup. The head offices come back synchronously; the rest complete
        /// later in no fixed order, so each handler sets only its own property. The commands are
        /// created after the calls are issued.
        /// </summary>
        private void OnLoad()
        {
            // HeadOffice returns its collection directly, so head offices are already in place
            // when OnLoad returns.
            objListdbmlHeadOffice = Agent.HeadOffice();

            Agent.DistrictGetAll(new EventHandler<Common.SmartePDSService.DistrictGetAllCompletedEventArgs>(DistrictGetAllCompleted));
            // Asks for the properties of the office-type property type; the completion fills
            // listPropertiesOfficeType for the office-type column.
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetOfficeTypePropertyTypeId(), new EventHandler<Common.SmartePDSService.PropertiesGetByPropertyTypeIdCompletedEventArgs>(PropertiesGetByPropertyTypeIdCompleted));

            // Employees are filtered by the designation id from CommonHardCodeFunctions; the
            // completion fills listEmployee.
            Agent.EmployeeGetByDesignationId(CommonHardCodeFunctions.GetDesignationId(), new EventHandler<Common.SmartePDSService.EmployeeGetByDesignationIdCompletedEventArgs>(EmployeeGetByDesignationIdCompleted));

            // Loads every office. The completion assigns ListOfficeGetAll, whose setter also
            // rebuilds ListOfficeGetByDFSO.
            Agent.OfficeGetAll(new EventHandler<Common.SmartePDSService.OfficeGetAllCompletedEventArgs>(OfficeGetAllCompleted));

            Agent.TehsilGetAll(new EventHandler<Common.SmartePDSService.TehsilGetAllCompletedEventArgs>(TehsilGetAllCompleted));
            Agent.VillageTownGetAll(new EventHandler<VillageTownGetAllCompletedEventArgs>(VillageTownGetAllCompleted));


            // Grid and button commands take a plain object, usually the GridControl passed from
            // the view; the grid event commands below are typed RelayCommands that receive the
            // DevExpress event arguments.
            cmdGetAllOffice = new DelegateCommand<object>(onGetAllOffice);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdEditOffice = new DelegateCommand<object>(oncmdEditOffice);
            cmdSaveOffice = new DelegateCommand<object>(oncmdSaveOffice);
            cmdCancelOffice = new DelegateCommand<object>(oncmdCancelOffice);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            cmdRefreshLookup = new RelayCommand<KeyEventArgs>(oncmdRefreshLookup);
            cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
            cmdRefreshDistrict = new DelegateCommand<object>(oncmdRefreshDistrict);
            cmdRefreshTehsil = new DelegateCommand<object>(oncmdRefreshTehsil);
            cmducPresentAddress = new RelayCommand<object>(oncmducPresentAddress);

            // Sends the same "lkpDistrict" message, with the "OfficeViewModel" token, that
            // CheckValidate sends when no district is chosen.
            Messenger.Default.Send<string>("lkpDistrict", "OfficeViewModel");
        }

        /// <summary>
        /// Filled by EmployeeGetByDesignationIdCompleted when its call reports StatusId 1.
        /// </summary>
        public ObservableCollection<dbmlEmployee> listEmployee
        {
            get { return this._objlistEmployee; }
            set { this._objlistEmployee = value; this.RaisePropertyChanged("listEmployee"); }
        }

        /// <summary>
        /// Filled by VillageTownGetAllCompleted.
        /// </summary>
        public ObservableCollection<dbmlVillageTown> listVillageTown
        {
            get { return this._objlistVillageTown; }
            set { this._objlistVillageTown = value; this.RaisePropertyChanged("listVillageTown"); }
        }

        public ObservableCollection<dbmlProperties> listPropertiesOfficeType
        {
            get { return this._objdbmlPropertiesOfficeType; }
            set
            {
                this._objdbmlPropertiesOfficeType = value;
                this.RaisePropertyChanged("listPropertiesOfficeType");
            }
        }


        /// <summary>
        /// Filled by DistrictGetAllCompleted on load, by the district refresh command and by F5 on
        /// the lkpDistrict lookup.
        /// </summary>
        public ObservableCollection<dbmlDistrict> objdbmlDistrictList
        {
            get { return _objdbmlDistrictList; }
            set
            {
                _objdbmlDistrictList = value;
                RaisePropertyChanged("objdbmlDistrictList");
            }
        }

        /// <summary>
        /// Every tehsil, from TehsilGetAll; the district-filtered list is kept separately in
        /// objListdbmlTehsilGetByDistrictId.
        /// </summary>
        public ObservableCollection<dbmlTehsil> objdbmlTehsilList
        {
            get { return _objdbmlTehsilList; }
            set
            {
                _objdbmlTehsilList = value;
                RaisePropertyChanged("objdbmlTehsilList");
            }
        }

        /// <summary>
        /// Replaced each time intDistrictId is assigned, and by the tehsil refresh command and F5
        /// on lkpIsland.
        /// </summary>
        public ObservableCollection<dbmlTehsil> objListdbmlTehsilGetByDistrictId
        {
            get { return _objListdbmlTehsilGetByDistrictId; }
            set
            {
                _objListdbmlTehsilGetByDistrictId = value;
                this.RaisePropertyChanged("objListdbmlTehsilGetByDistrictId");
            }
        }

        public ObservableCollection<HeadOffice> objListdbmlHeadOffice
        {
            get { return _objListdbmlHeadOffice; }
            set
            {
                _objListdbmlHeadOffice = value;
                this.RaisePropertyChanged("objListdbmlHeadOffice");
            }
        }

        public ObservableCollection<dbmlOffice> ListOfficeGetByDFSO
        {
            get { return this._objListOfficeGetByDFSO; }
            set
            {
                this._objListOfficeGetByDFSO = value;
                this.RaisePropertyChanged("ListOfficeGetByDFSO");
            }
        }


        /// <summary>
        /// Holds either all offices or one tehsil's offices, depending on which call completed
        /// last; every office handler writes here.
        /// </summary>
        public ObservableCollection<dbmlOffice> ListOfficeGetAll
        {
            get { return this._objListOfficeGetAll; }
            set
            {
                this._objListOfficeGetAll = value;
                this.RaisePropertyChanged("ListOfficeGetAll");

                // Derives the DFSO subset from the new list. For example, offices with type ids 5,
                // 7 and 5 and a DFSO id of 5 give a subset of the first and third. A null value
                // would make Where throw, and the calling handler's catch would report it.
                ListOfficeGetByDFSO = new ObservableCollection<dbmlOffice>(ListOfficeGetAll.Where(a => a.OfficeTypePropId == CommonHardCodeFunctions.GetOfficeTypeDFSOPropertyId()  ).ToList());


            }
        }

        /// <summary>
        /// Any non-null row enables the Edit Office button and disables Save and Cancel; assigning
        /// null leaves the address buttons unchanged.
        /// </summary>
        public dbmlOffice dbmlOfficeRow
        {
            get { return this._dbmlOfficeRow; }
            set
            {
                this._dbmlOfficeRow = value;
                this.RaisePropertyChanged("dbmlOfficeRow");
                if (dbmlOfficeRow != null)
                {
                    EnableDisableOfficeButtonControl(true, false, false);
                }
            }
        }

        public int intDistrictId
        {
            get { return this._intDistrictId; }
            set
            {
                // The tehsil is cleared only when the district actually changes; assigning the
                // same id keeps the chosen tehsil.
                if (this._intDistrictId != value) intTehsilId = 0;
                this._intDistrictId = value;
                this.RaisePropertyChanged("intDistrictId");

                // Every change, including a change to 0, reloads the tehsils for that district.
                // intTehsilId is reset when the district changes, until another tehsil is picked.
                Agent.TehsilGetByDistrictId(intDistrictId, new EventHandler<TehsilGetByDistrictIdCompletedEventArgs>(TehsilGetByDistrictIdCompleted));
            }
        }

        /// <summary>
        /// Read by onGetAllOffice, CheckValidate, the Escape reload and the delete call;
        /// intDistrictId resets it to 0.
        /// </summary>
        public Int32 intTehsilId
        {
            get { return this._intTehsilId; }
            set
            {
                this._intTehsilId = value;
                this.RaisePropertyChanged("intTehsilId");

            }
        }

        /// <summary>
        /// Sticky rejection flag for duplicate names during Add or Edit; see oncmdValidateRow.
        /// </summary>
        public bool IsOperation
        {
            get { return this._IsOperation; }
            set { this._IsOperation = value; this.RaisePropertyChanged("IsOperation"); }
        }
        /// <summary>
        /// Set by the right-click handler to control the context menu; Add stays visible in both of
        /// its branches.
        /// </summary>
        public bool IsVisibleAdd
        {
            get { return this._blnIsVisibleAdd; }
            set { this._blnIsVisibleAdd = value; this.RaisePropertyChanged("IsVisibleAdd"); }
        }
        /// <summary>
        /// True only after a right-click while a real data row (handle 0 or above) is focused.
        /// </summary>
        public bool IsVisibleOther
        {
            get { return this._blnIsVisibleOther; }
            set { this._blnIsVisibleOther = value; this.RaisePropertyChanged("IsVisibleOther"); }
        }
        /// <summary>
        /// Set from the navigation parameter in OnNavigatedTo; used as the business process id for
        /// address lookups and inserts.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                this.RaisePropertyChanged(() => intBusinessProcessId);
            }
        }
        public bool AllowGridEdit
        {
            get { return this._AllowGridEdit; }
            set { this._AllowGridEdit = value; this.RaisePropertyChanged("AllowGridEdit"); }
        }
        public bool bbtnAdd
        {
            get { return this._bbtnAdd; }
            set
            { this._bbtnAdd = value; this.RaisePropertyChanged("bbtnAdd"); }
        }
        public bool bbtnEdit
        {
            get { return this._bbtnEdit; }
            set
            { this._bbtnEdit = value; this.RaisePropertyChanged("bbtnEdit"); }
        }
        /// <summary>
        /// Raises no change notification; only this class reads it.
        /// </summary>
        public int intRowHandle
        {
            get { return this._intRowHandle; }
            set
            { this._intRowHandle = value; }
        }
        /// <summary>
        /// Only onGetAllOffice sets it, to false, when validation fails.
        /// </summary>
        public bool isBusy
        {
            get { return this._isBusy; }
            set
            {
                this._isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        #endregion "Delegate Command"

        #region validation and property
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
        /// Filled by OfficeNameDuplicacy with the duplicate-name text that oncmdValidateRow then
        /// shows.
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

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                this._ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        //Duplicacy
        private bool OfficeNameDuplicacy(string strDes)
        {
            bool blnIsfound = false;
            ObservableCollection<dbmlOffice> ol = new ObservableCollection<dbmlOffice>();
            try
            {
                ol = new ObservableCollection<dbmlOffice>(ListOfficeGetAll.Where(t => t.OfficeName.ToUpper() == strDes.ToUpper() && t.OfficeId != dbmlOfficeRow.OfficeId));
                if (ol != null && ol.Count > 0)
                {
                    blnIsfound = true; strMessage = "Duplicate \"Office English Name\" not Allowed!"; SetFocusedGridColumn("OfficeName");
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            return blnIsfound;
        }

        /// <summary>
        /// Checks the district first, then the tehsil, and stops at the first missing one. The
        /// message names the lookup the view should return to, and "lkpIsland" is the same name the
        /// F5 handler treats as the tehsil lookup.
        /// </summary>
        private bool CheckValidate()
        {
            if (intDistrictId == 0)
            { commonStatic.MessageBoxInformation("Please Select \"District\"."); Messenger.Default.Send<string>("lkpDistrict", "OfficeViewModel"); return false; }
            else if (intTehsilId == 0)
            { commonStatic.MessageBoxInformation("Please Select \"Tehsil\"."); Messenger.Default.Send<string>("lkpIsland", "OfficeViewModel"); return false; }
            else
                return true;
        }

        /// <summary>
        /// Requires propGrd to be set and the field name to exist in its Columns; it then opens the
        /// editor on that column.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            this.propGrd.CurrentColumn = this.propGrd.Columns[strColumnFieldName];
            this.propGrd.View.ShowEditor();
        }
        #endregion validation and property

        #region Command
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdGetAllTehsil { get; private set; }
        public ICommand cmdRefreshDistrict { get; private set; }
        public ICommand cmdRefreshTehsil { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<KeyEventArgs> cmdRefreshLookup { get; private set; }

        /// <summary>
        /// Settable only from within the class, by oncmdAdd and oncmdEdit.
        /// </summary>
        private GridControl propGrd
        {
            get { return this._Propgrd; }
            set { this._Propgrd = value; }
        }

        /// <summary>
        /// The parameter must be the office GridControl. Focus moves to the new-item row, whose
        /// negative handle later sends validation to the insert branch. AllowGridEdit is set after
        /// the focus move, and oncmdFocusedRowChanged clears it when the office id changes, so this
        /// order keeps Add in edit mode if the focus change is handled during that assignment.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                this.propGrd = (GridControl)obj;

                // Saves the row that was focused before the move, for refocusing after a later
                // edit completion.
                this.intRowHandle = propGrd.View.FocusedRowHandle;

                grd.CurrentColumn = grd.Columns["OfficeName"];
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                this.AllowGridEdit = true;
                this.bbtnAdd = true;
                this.bbtnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Does nothing while no office row is focused. Otherwise it stays on the current row, so
        /// validation sees a handle of 0 or more and takes the update branch.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (dbmlOfficeRow == null)
                {
                    return;
                }
                this.propGrd = (GridControl)obj;

                this.intRowHandle = propGrd.View.FocusedRowHandle;

                grd.CurrentColumn = grd.Columns["OfficeName"];
                this.AllowGridEdit = true;
                this.bbtnAdd = false;
                this.bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Expects the grid's selected items as an ObservableCollection&lt;object&gt;, and only the
        /// first item is used. Another argument type, or an empty selection, ends in the catch
        /// because the copy or the OfficeId read throws.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    ObservableCollection<Object> ol = new ObservableCollection<Object>(obj as ObservableCollection<object>);
                    dbmlOffice dbmlRdo = (dbmlOffice)ol.FirstOrDefault();
                    int intOfficeId = dbmlRdo.OfficeId;

                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                    {
                        // Deletes by office id and also passes the current tehsil id; the
                        // completion reloads all offices.
                        Agent.OfficeDelete(intOfficeId, this.intTehsilId, new EventHandler<OfficeDeleteCompletedEventArgs>(OfficeDeleteCompleted));
                        // Lowers the stored handle by one, for example from 3 to 2.
                        this.intRowHandle = this.intRowHandle - 1;
                    }
                    else
                    {
                        // Declining still reloads the full office list.
                        Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));
                    }

                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Loads only the chosen tehsil's offices into ListOfficeGetAll. CheckValidate rejects ids
        /// of 0, and the nested checks below require ids above 0, so a negative id passes
        /// CheckValidate and still gets a message here.
        /// </summary>
        private void onGetAllOffice(object obj)
        {
            try
            {
                if (!CheckValidate())
                { isBusy = false; return; }
                if (intDistrictId > 0)
                {
                    if (intTehsilId > 0)
                    {
                        Agent.OfficeGetByTehsilId(intTehsilId, new EventHandler<OfficeGetByTehsilIdCompletedEventArgs>(this.OfficeGetByTehsilIdCompleted));
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select \"Tehsil\".");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select \"District\".");
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Reloads every office, not just the chosen tehsil's offices.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        private void oncmdRefreshDistrict(object obj)
        {
            try
            {
                Agent.DistrictGetAll(new EventHandler<Common.SmartePDSService.DistrictGetAllCompletedEventArgs>(this.DistrictGetAllCompleted));
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Skips the call when no district is chosen, unlike the intDistrictId setter, which also
        /// reloads for 0.
        /// </summary>
        private void oncmdRefreshTehsil(object obj)
        {
            try
            {
                if (this.intDistrictId != 0)
                    Agent.TehsilGetByDistrictId(intDistrictId, new EventHandler<TehsilGetByDistrictIdCompletedEventArgs>(TehsilGetByDistrictIdCompleted));
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Keeps dbmlOfficeRow in step with the grid focus and ends editing when focus moves to a
        /// different office. A missing row counts as id 0, so moving from a null row to an unsaved
        /// row with id 0 keeps editing enabled, while moving from office 4 to office 7 ends it.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                this.dbmlOfficeRow = (dbmlOffice)obj.NewRow;

                int intOldSelectedRow = 0;
                int intNewSelectedRow = 0;

                dbmlOffice objNewRow = (dbmlOffice)obj.NewRow;
                dbmlOffice objOldRow = (dbmlOffice)obj.OldRow;

                if (objNewRow != null)
                {
                    intNewSelectedRow = objNewRow.OfficeId;
                }

                if (objOldRow != null)
                {
                    intOldSelectedRow = objOldRow.OfficeId;
                }
                if (intOldSelectedRow != intNewSelectedRow)
                    this.AllowGridEdit = false;
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }
        /// <summary>
        /// Runs only in Add or Edit mode. The required fields are checked in order: English name,
        /// Hindi name, office type, then head office. The first missing one shows a message,
        /// focuses its column and marks the row invalid. An early return leaves AllowGridEdit true,
        /// so the user can correct the row and it is validated again.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null && AllowGridEdit == true)
                {
                    GridControl grd = (GridControl)obj.OriginalSource;
                    dbmlOffice row = (dbmlOffice)obj.Row;

                    this.dbmlOfficeRow = (dbmlOffice)obj.Row;
                    if (dbmlOfficeRow != null)
                    {
                        string offname = dbmlOfficeRow.OfficeName;
                        string offhin = dbmlOfficeRow.OfficeHindiName;

                        if (offname == null || offname == string.Empty)
                        { commonStatic.MessageBoxInformation("Please enter \"Office English Name\"."); SetFocusedGridColumn("OfficeName"); obj.IsValid = false; return; }

                        if (offhin == null || offhin == string.Empty)
                        { commonStatic.MessageBoxInformation("Please enter \"Office Hindi Name\"."); SetFocusedGridColumn("OfficeHindiName"); obj.IsValid = false; return; }

                        // Both null and 0 count as not chosen for the type and head office ids.
                        if (dbmlOfficeRow.OfficeTypePropId == null || dbmlOfficeRow.OfficeTypePropId == 0)
                        { commonStatic.MessageBoxInformation("Please Select \"Head Office Type\"."); SetFocusedGridColumn("OfficeTypePropId"); obj.IsValid = false; return; }

                        if (dbmlOfficeRow.HeadOffice == null || dbmlOfficeRow.HeadOffice == 0)
                        { commonStatic.MessageBoxInformation("Please Select \"Head Office\"."); SetFocusedGridColumn("HeadOffice"); obj.IsValid = false; return; }


                        // The result of this first call is not used; the call in the condition
                        // below decides, and each call sets the message and the focus again.
                        OfficeNameDuplicacy(offname);
                        if (OfficeNameDuplicacy(offname))
                        {
                            // A row already rejected once is rejected again. With neither Add nor
                            // Edit flagged, the row is accepted without saving. In Add or Edit
                            // mode the first rejection sets IsOperation. For example, a duplicate
                            // in Add mode is rejected and sets the flag, and the next attempt is
                            // rejected through the first branch until Escape clears it.
                            if (IsOperation == true)
                            {
                                obj.IsValid = false; commonStatic.MessageBoxInformation(strMessage); return;
                            }
                            else if (bbtnAdd == false && bbtnEdit == false)
                            {
                                obj.IsValid = true; return;
                            }
                            else if (bbtnAdd == true)
                            {
                                obj.IsValid = false;
                                IsOperation = true;
                                commonStatic.MessageBoxInformation(strMessage); return;
                            }
                            else if (bbtnEdit == true)
                            {
                                obj.IsValid = false;
                                IsOperation = true;
                                commonStatic.MessageBoxInformation(strMessage); return;
                            }
                        }
                        else
                        {
                            // A negative handle means the new-item row, so the row is inserted; a
                            // handle of 0 or more means an existing row, so it is updated.
                            if (obj.RowHandle < 0)
                            {
                                char headoffice1 = Convert.ToChar(row.HeadOffice);

                                if (headoffice1 == '\0' && dbmlOfficeRow.HeadOffice == null)
                                {
                                    grd.CurrentColumn = grd.Columns["HeadOffice"];
                                    commonStatic.MessageBoxInformation("Please Select HeadOffice!");
                                    grd.CurrentColumn = grd.Columns["HeadOffice"];
                                    grd.Focus();
                                    grd.CurrentColumn = grd.Columns["HeadOffice"];
                                    obj.IsValid = false;
                                    return;
                                }
                                // RecordMode 1 marks an insert and 2 marks an update. Audit ids
                                // come from the signed-in user, dates are today's date with the
                                // time dropped, and StateId is fixed at 1.
                                row.RecordMode = 1;
                                row.CreateId = Common.SecurityInfoClient.UserId;
                                row.CreateDate = System.DateTime.Now.Date;
                                row.UpdateId = Common.SecurityInfoClient.UserId;
                                row.UpdateDate = System.DateTime.Now.Date;

                                row.StateId = 1;
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    Agent.OfficeInsert(row, new EventHandler<OfficeInsertCompletedEventArgs>(this.OfficeInsertCompleted));
                                }
                                else
                                {
                                    // Declining removes the unsaved row from the bound list and
                                    // then reloads all offices from the service.
                                    ListOfficeGetAll.Remove(row);
                                    Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));
                                }
                            }
                            else
                            {
                                row.RecordMode = 2;
                                row.UpdateId = Common.SecurityInfoClient.UserId;
                                row.UpdateDate = System.DateTime.Now.Date;
                                row.StateId = 1;
                                // Declining the update reloads all offices and refocuses the same
                                // row handle, which drops the unsaved changes.
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    Agent.OfficeEdit(row, new EventHandler<OfficeEditCompletedEventArgs>(this.OfficeEditCompleted));
                                }
                                else
                                {
                                    Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));
                                    this.propGrd.View.FocusedRowHandle = obj.RowHandle;
                                }
                            }
                        }
                    }
                    // Reached after a save, a decline or a null row, but not after any early
                    // return, so editing ends only once the row has been handled.
                    this.AllowGridEdit = false;
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Only the exact type name GridControl is handled. A focused data row shows every menu
        /// item; a negative handle, such as the new-item row or no focus, hides every item except
        /// Add.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj == null)
                    return;
                Type t = obj.GetType();
                if (t.Name == "GridControl")
                {
                    GridControl grd = (GridControl)obj;
                    if (grd != null)
                    {
                        if (grd.View.FocusedRowHandle >= 0)
                        {
                            this.IsVisibleOther = true;
                            this.IsVisibleAdd = true;
                        }
                        else
                        {
                            this.IsVisibleOther = false;
                            this.IsVisibleAdd = true;
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Escape leaves Add or Edit mode, clears the duplicate flag and reloads the
                // current tehsil's offices, which drops the unsaved grid edits.
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.OfficeGetByTehsilId(intTehsilId, new EventHandler<OfficeGetByTehsilIdCompletedEventArgs>(this.OfficeGetByTehsilIdCompleted));
                }

                // Enter commits the row only while the OfficeCode column is current on the last
                // visible row, so that validation and saving follow the last field of the last
                // row.
                if (obj.Key == Key.Return)
                {
                    if (this.propGrd != null && this.propGrd.View != null)
                    {
                        if (this.propGrd.CurrentColumn == this.propGrd.Columns["OfficeCode"])
                        {
                            if (this.propGrd.View.FocusedRowHandle == this.propGrd.VisibleRowCount - 1)
                            {
                                this.propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// F5 refreshes the lookup that has focus. The source is matched by comparing its string
        /// form with a type name, and then by its Name: lkpDistrict reloads districts, and
        /// lkpIsland reloads the current district's tehsils.
        /// </summary>
        private void oncmdRefreshLookup(KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F5)
                {
                    if (e != null)
                    {
                        object objSender = null;
                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.TableView")
                        {
                            objSender = ((TableView)e.Source).Name;
                        }

                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.LookUp.LookUpEdit")
                        {
                            objSender = ((DevExpress.Xpf.Grid.LookUp.LookUpEdit)e.Source).Name;
                        }


                        switch (Convert.ToString(objSender))
                        {
                            case "lkpDistrict":
                                Agent.DistrictGetAll(new EventHandler<DistrictGetAllCompletedEventArgs>(DistrictGetAllCompleted));
                                break;

                            case "lkpIsland":
                                Agent.TehsilGetByDistrictId(intDistrictId, new EventHandler<TehsilGetByDistrictIdCompletedEventArgs>(TehsilGetByDistrictIdCompleted));
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        /// <summary>
        /// When the office-type editor closes, a DFSO office has its ControlOfficeId cleared. Any
        /// other type rebuilds the DFSO list from ListOfficeGetAll so the control-office lookup
        /// shows the current offices. Nothing happens before propGrd is set or without a row.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            try
            {
                if ((this.propGrd == null) || (obj == null))
                {
                    return;
                }

                if (this.propGrd != null)
                {
                    dbmlOffice dbml = new dbmlOffice();
                    dbml = (dbmlOffice)obj.Row;

                    if (dbml == null)
                    {
                        return;
                    }

                    if (obj.Column.FieldName == "OfficeTypePropId")
                    {
                        //DFSO : ControlOfficeId is Null
                        if (dbml.OfficeTypePropId == CommonHardCodeFunctions.GetOfficeTypeDFSOPropertyId())
                        {
                            dbml.ControlOfficeId = null;
                        }
                        else
                        {
                            ListOfficeGetByDFSO = new ObservableCollection<dbmlOffice>(ListOfficeGetAll.Where(a => a.OfficeTypePropId == CommonHardCodeFunctions.GetOfficeTypeDFSOPropertyId()).ToList());
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        #endregion Command

        #region Methods

        #region
        public ICommand cmdGetAllOffice { get; private set; }

        #endregion

        #region "EDIT OFFICE ADDRESS"

        /// <summary>
        /// Snapshot of the address taken by oncmdEditOffice; oncmdCancelOffice copies it back. It
        /// starts as an empty dbmlAddress, which Cancel restores if no edit ran first.
        /// </summary>
        public dbmlAddress objdbmlAddressRowTemp
        { get { return _objdbmlAddressRowTemp; } set { this._objdbmlAddressRowTemp = value; } }

        private dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();

        public bool IsEnableOfficeMain
        {
            get { return this._IsEnableOfficeMain; }
            set
            { this._IsEnableOfficeMain = value; this.RaisePropertyChanged("IsEnableOfficeMain"); }
        }
        private bool _IsEnableOfficeMain = false;

        public bool EnabledOfficeControl
        {
            get { return this._EnabledOfficeControl; }
            set
            { this._EnabledOfficeControl = value; this.RaisePropertyChanged("EnabledOfficeControl"); }
        }
        private bool _EnabledOfficeControl = false;

        /// <summary>
        /// Enabled while an address is being viewed; EnableDisableOfficeButtonControl switches it
        /// with Save and Cancel.
        /// </summary>
        public bool IsEnabledBtnEditOffice
        {
            get { return this._IsEnabledBtnEditOffice; }
            set
            { this._IsEnabledBtnEditOffice = value; this.RaisePropertyChanged("IsEnabledBtnEditOffice"); }
        }
        private bool _IsEnabledBtnEditOffice = false;

        public bool IsEnabledBtnSaveOffice
        {
            get { return this._IsEnabledBtnSaveOffice; }
            set
            { this._IsEnabledBtnSaveOffice = value; this.RaisePropertyChanged("IsEnabledBtnSaveOffice"); }
        }
        private bool _IsEnabledBtnSaveOffice = false;

        public bool IsEnabledBtnCancelOffice
        {
            get { return this._IsEnabledBtnCancelOffice; }
            set
            { this._IsEnabledBtnCancelOffice = value; this.RaisePropertyChanged("IsEnabledBtnCancelOffice"); }
        }
        private bool _IsEnabledBtnCancelOffice = false;

        /// <summary>
        /// Two combinations are used: (true, false, false) for viewing and (false, true, true)
        /// while an address edit is open.
        /// </summary>
        private void EnableDisableOfficeButtonControl(bool blnEditOffice, bool blnSaveOffice, bool blnCancelOffice)
        {
            IsEnabledBtnEditOffice = blnEditOffice;
            IsEnabledBtnSaveOffice = blnSaveOffice;
            IsEnabledBtnCancelOffice = blnCancelOffice;
        }

        /// <summary>
        /// Needs objucPresentAddress to be set, or it throws a NullReferenceException.
        /// </summary>
        private void LoadPreRequiredData()
        {
            this.objucPresentAddress.LoadData();
        }
        /// <summary>
        /// Collects every missing field into one message, one line each, rather than stopping at
        /// the first. For example, a missing locality and a missing tehsil give two lines and a
        /// result of false. Locality needs both its English and Hindi text, and 0 and null both
        /// count as missing for the ids. An exception is shown and also gives false.
        /// </summary>
        private bool CheckValidateAddress()
        {
            bool blnisfind = true;
            String strmsg = string.Empty;

            try
            {
                if (String.IsNullOrEmpty(this.objucPresentAddress.objdbmlAddressRow.Locality) || String.IsNullOrEmpty(this.objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                { strmsg = strmsg + "Select Applicant's Locality \n"; }
                if (this.objucPresentAddress.objdbmlAddressRow.DistrictId == 0 || this.objucPresentAddress.objdbmlAddressRow.DistrictId == null)
                { strmsg = strmsg + "Select Applicant's District \n"; }
                if (this.objucPresentAddress.objdbmlAddressRow.TehsilId == 0 || this.objucPresentAddress.objdbmlAddressRow.TehsilId == null)
                { strmsg = strmsg + "Select Applicant's Tehsil \n"; }
                if (this.objucPresentAddress.objdbmlAddressRow.VillageTownId == 0 || this.objucPresentAddress.objdbmlAddressRow.VillageTownId == null)
                { strmsg = strmsg + "Select  Applicant's Village / Town \n"; }
                if (this.objucPresentAddress.objdbmlAddressRow.StateId == 0 || this.objucPresentAddress.objdbmlAddressRow.StateId == null)
                { strmsg = strmsg + "Select  Applicant's State \n"; }
                if (strmsg != null && strmsg != "")
                {
                    blnisfind = false;
                    commonStatic.MessageBoxInformation(strmsg);
                }
            }
            catch (Exception objEx) { blnisfind = false; commonStatic.MessageBoxInformation(objEx.Message); }
            return blnisfind;
        }

        public ICommand cmdEditOffice { get; private set; }
        public ICommand cmdSaveOffice { get; private set; }
        public ICommand cmdCancelOffice { get; private set; }

        /// <summary>
        /// Needs a focused office. It loads the control's data, unlocks it, sets StateId to 1 and
        /// switches the buttons to edit mode. It then records the office id for Save and copies the
        /// current address into the snapshot used by Cancel.
        /// </summary>
        private void oncmdEditOffice(object obj)
        {
            try
            {
                if (this.dbmlOfficeRow != null)
                {
                    LoadPreRequiredData();
                    this.objucPresentAddress.blnIsSearchedAddress = false;
                    this.objucPresentAddress.EnabledControl = true;
                    this.objucPresentAddress.objdbmlAddressRow.StateId = 1;
                    EnableDisableOfficeButtonControl(false, true, true);
                    OfficeId = this.dbmlOfficeRow.OfficeId;
                    GeneralColl<dbmlAddress>.CopyObject(this.objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Runs only after the address check and a confirmation. AddressId 0 means the office has
        /// no stored address yet, so the row is inserted; otherwise it is edited. StatusId 1 means
        /// success, as it does in every handler here.
        /// </summary>
        private void oncmdSaveOffice(object obj)
        {
            try
            {
                if (CheckValidateAddress())
                {
                    dbmlAddress objdbmlAddressRow = new dbmlAddress();
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {

                        if (this.objucPresentAddress.objdbmlAddressRow.AddressId == 0)
                        {
                            // A new address takes its state from the signed-in user's settings and
                            // is linked through BPId and DocId to the business process and to the
                            // office captured by Edit Office.
                            this.objucPresentAddress.objdbmlAddressRow.StateId = Common.SecurityInfoClient.StateId;
                            this.objucPresentAddress.objdbmlAddressRow.StateHindi = Common.SecurityInfoClient.StateHindi;
                            this.objucPresentAddress.objdbmlAddressRow.State = Common.SecurityInfoClient.StateEnglish;
                            this.objucPresentAddress.objdbmlAddressRow.AddressId = 0;
                            this.objucPresentAddress.objdbmlAddressRow.BPId = this.intBusinessProcessId;
                            this.objucPresentAddress.objdbmlAddressRow.DocId = this.OfficeId;
                            this.objucPresentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();

                            // Called synchronously, so its status can be read straight away; on
                            // success the address is fetched again through the callback to refresh
                            // the control.
                            returndbmlStatus objsreturndbmlAddress = AgentMater.AddressInsert(this.objucPresentAddress.objdbmlAddressRow);
                            if (objsreturndbmlAddress.objdbmlStatus.StatusId == 1)
                            {
                                this.objucPresentAddress.EnabledControl = false;
                                EnableDisableOfficeButtonControl(true, false, false);
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");

                                AgentMater.AddressGetByBPIdDocId(this.intBusinessProcessId, this.OfficeId, new EventHandler<Common.SmartePDSService.AddressGetByBPIdDocIdCompletedEventArgs>(AddressGetByBPIdDocIdCompleted));
                            }
                            else
                            {
                                commonStatic.MessageBoxInformation(objsreturndbmlAddress.objdbmlStatus.Status);
                            }
                        }
                        else
                        {
                            returndbmlStatus objsreturndbmlAddress = AgentMater.AddressEdit(this.objucPresentAddress.objdbmlAddressRow);
                            if (objsreturndbmlAddress.objdbmlStatus.StatusId == 1)
                            {
                                this.objucPresentAddress.EnabledControl = false;
                                EnableDisableOfficeButtonControl(true, false, false);
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                            }
                            else
                            {
                                commonStatic.MessageBoxInformation(objsreturndbmlAddress.objdbmlStatus.Status);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Locks the control, switches the buttons back to viewing and restores the snapshot over
        /// the control's row, dropping unsaved changes.
        /// </summary>
        private void oncmdCancelOffice(object obj)
        {
            try
            {
                this.objucPresentAddress.EnabledControl = false;
                this.objucPresentAddress.blnIsSearchedAddress = true;
                EnableDisableOfficeButtonControl(true, false, false);
                GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Acts only on the grid named grdOffice when a real row with a non-null OfficeId cell is
        /// focused and dbmlOfficeRow is set. The address fetch is asynchronous, and its completion
        /// sets blnIsSearchedAddress to true and fills the control.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (obj == null)
                    return;
                GridControl grd = new GridControl();
                grd = obj as GridControl;
                Type t = obj.GetType();
                if (t.Name == "GridControl" && ((FrameworkElement)grd).Name == "grdOffice")
                {
                    if (grd.View.FocusedRowHandle >= 0 && grd.GetFocusedRowCellValue("OfficeId") != null)
                    {
                        if (this.dbmlOfficeRow != null)
                        {
                            AgentMater.AddressGetByBPIdDocId(this.intBusinessProcessId, this.dbmlOfficeRow.OfficeId, new EventHandler<Common.SmartePDSService.AddressGetByBPIdDocIdCompletedEventArgs>(AddressGetByBPIdDocIdCompleted));
                            
                            // Loads the control's lookup data only once per view model, on the
                            // first double-click.
                            if (IsLoadPreData) 
                            {
                                this.LoadPreRequiredData();
                                IsLoadPreData = false;
                            }
                            this.objucPresentAddress.blnIsSearchedAddress = false;
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        public RelayCommand<object> cmducPresentAddress { get; private set; }
        /// <summary>
        /// This is used to initialize the present address control
        /// </summary>
        /// <param name="obj"></param>
        private void oncmducPresentAddress(object obj)
        {
            // Only the first non-null control is kept, and VisiblememoEditAddress runs once at
            // that point; later invocations are ignored.
            if (obj != null)
            {
                if (objucPresentAddress == null)
                {
                    objucPresentAddress = (ucPresentAddress)obj;
                    objucPresentAddress.VisiblememoEditAddress();
                }
            }
        }

        #endregion

        #endregion

        #region SAP Events

        /// <summary>
        /// Fills the office-type list; a non-success status shows its Status text as an error and
        /// leaves the old list in place.
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, Common.SmartePDSService.PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties returndbmlProperties = e.Result;
                if (returndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    listPropertiesOfficeType = returndbmlProperties.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Public handler with the same pattern: on StatusId 1 it replaces the district list,
        /// otherwise it shows the status text.
        /// </summary>
        public void DistrictGetAllCompleted(object sender, Common.SmartePDSService.DistrictGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict returndbmlDistrict = e.Result;
                if (returndbmlDistrict.objdbmlStatus.StatusId == 1)
                {
                    this.objdbmlDistrictList = returndbmlDistrict.objdbmlDistrict;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlDistrict.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Replaces the list of every tehsil; it is not filtered by district.
        /// </summary>
        public void TehsilGetAllCompleted(object sender, Common.SmartePDSService.TehsilGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlTehsil returndbmlTehsil = e.Result;
                if (returndbmlTehsil.objdbmlStatus.StatusId == 1)
                {
                    this.objdbmlTehsilList = returndbmlTehsil.objdbmlTehsil;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlTehsil.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Fills the village and town list used by the view; it runs once, from OnLoad.
        /// </summary>
        private void VillageTownGetAllCompleted(object sender, VillageTownGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlVillageTown returndbmlVillageTown = e.Result;
                if (returndbmlVillageTown.objdbmlStatus.StatusId == 1)
                {
                    this.listVillageTown = returndbmlVillageTown.objdbmlVillageTown;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlVillageTown.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Replaces the district-filtered tehsil list. Responses arrive asynchronously, so after
        /// two quick district changes the list shows whichever response completes last.
        /// </summary>
        private void TehsilGetByDistrictIdCompleted(object sender, Common.SmartePDSService.TehsilGetByDistrictIdCompletedEventArgs e)
        {
            try
            {
                returndbmlTehsil returndbmlTehsil = e.Result;
                if (returndbmlTehsil.objdbmlStatus.StatusId == 1)
                {
                    this.objListdbmlTehsilGetByDistrictId = returndbmlTehsil.objdbmlTehsil;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlTehsil.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Fills listEmployee with the employees of the hard-coded designation.
        /// </summary>
        private void EmployeeGetByDesignationIdCompleted(object sender, Common.SmartePDSService.EmployeeGetByDesignationIdCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee returndbmlEmployee = e.Result;
                if (returndbmlEmployee.objdbmlStatus.StatusId == 1)
                {
                    this.listEmployee = returndbmlEmployee.objdbmlEmployee;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlEmployee.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Puts the selected tehsil's offices into ListOfficeGetAll, which also rebuilds the DFSO
        /// subset.
        /// </summary>
        private void OfficeGetByTehsilIdCompleted(object sender, OfficeGetByTehsilIdCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice returndbmlOffice = e.Result;
                if (returndbmlOffice.objdbmlStatus.StatusId == 1)
                {
                    this.ListOfficeGetAll = returndbmlOffice.objdbmlOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlOffice.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// On success it assigns the returned list and then reloads every office. A failure whose
        /// status text contains "REFERENCE constraint" is shown as a short information message;
        /// other failures show the raw status.
        /// </summary>
        private void OfficeDeleteCompleted(object sender, OfficeDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice returndbmlOffice = e.Result;
                if (returndbmlOffice.objdbmlStatus.StatusId == 1)
                {
                    this.ListOfficeGetAll = returndbmlOffice.objdbmlOffice;
                    Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));
                }
                else
                {
                    if (returndbmlOffice.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        commonStatic.MessageBoxInformation("This Office can not be deleted.");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(returndbmlOffice.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// On success it assigns the returned list, reloads every office and refocuses the handle
        /// saved by Add or Edit, which requires propGrd.
        /// </summary>
        public void OfficeEditCompleted(object sender, OfficeEditCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice returndbmlOffice = e.Result;

                if (returndbmlOffice.objdbmlStatus.StatusId == 1)
                {
                    this.ListOfficeGetAll = returndbmlOffice.objdbmlOffice;
                    Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));

                    this.propGrd.View.FocusedRowHandle = intRowHandle;
                }

                else
                {
                    commonStatic.MessageBoxError(returndbmlOffice.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// On success it assigns the returned list and reloads every office; on failure it shows
        /// the status and does not remove the unsaved row.
        /// </summary>
        private void OfficeInsertCompleted(object sender, OfficeInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice returndbmlOffice = e.Result;

                if (returndbmlOffice.objdbmlStatus.StatusId == 1)
                {
                    this.ListOfficeGetAll = returndbmlOffice.objdbmlOffice;
                    Agent.OfficeGetAll(new EventHandler<OfficeGetAllCompletedEventArgs>(this.OfficeGetAllCompleted));

                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlOffice.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Target of every reload. It replaces ListOfficeGetAll, including any tehsil-filtered list
        /// loaded earlier.
        /// </summary>
        private void OfficeGetAllCompleted(object sender, OfficeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice returndbmlOffice = e.Result;
                if (returndbmlOffice.objdbmlStatus.StatusId == 1)
                {
                    this.ListOfficeGetAll = returndbmlOffice.objdbmlOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlOffice.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally { }
        }

        /// <summary>
        /// Shows the first address for this business process and office, or a new empty dbmlAddress
        /// when none exists, so the control never holds null after a successful fetch.
        /// </summary>
        private void AddressGetByBPIdDocIdCompleted(object sender, Common.SmartePDSService.AddressGetByBPIdDocIdCompletedEventArgs e)
        {
            try
            {
                returndbmlAddress returndbmlAddress = e.Result;
                if (returndbmlAddress.objdbmlStatus.StatusId == 1)
                {
                    this.objucPresentAddress.blnIsSearchedAddress = true;
                    this.objucPresentAddress.objdbmlAddressRow = returndbmlAddress.objdbmlAddress.FirstOrDefault();
                    if (this.objucPresentAddress.objdbmlAddressRow == null)
                    {
                        this.objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                    }
                    EnableDisableOfficeButtonControl(true, false, false);
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlAddress.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        #endregion

        #region "Confirm Navigation"

        public IInteractionRequest NavigationInteractionRequest { get { return this.navigationInteractionRequest; } }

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
        /// When ConfirmNavigation is true the user is asked, and the answer is passed to Prism;
        /// otherwise navigation goes ahead straight away.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (this.ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation() { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Returns true for every request, so Prism reuses this instance for each navigation to the
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Reads the BusinessProcessId parameter. TryParse leaves 0 for non-numeric text, but
        /// Convert.ToInt32 in the lookup then throws, and this method has no catch. The id must
        /// also match an entry in commonStatic.dbmlBusinessProcessList, because CurrentItem is
        /// dereferenced without a null check.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int Id;
                int.TryParse(id, out Id);
                intBusinessProcessId = Id;

                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Both titles give "Hindi / English". Otherwise the Hindi title is used, then the
                // English title, then BusinessProcessName; for example, only an English title
                // "Office" gives "Office".
                if (!String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = !String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : !String.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName;
                }

                // Raised by name once the title is set, so bindings to CurrentItem refresh.
                this.RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion


    }
}
