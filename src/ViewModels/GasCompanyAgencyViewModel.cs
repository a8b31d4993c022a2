/*
 * Runs a two-level master screen: a grid of gas companies and, under the focused company, a grid
 * of that company's gas agencies. Company data comes from asynchronous agent calls, and their
 * completion callbacks replace objdbmlGasCompanyList as a whole. Agency rows are kept in
 * objGlobaldbmlGasAgencyList, a cache that can hold several companies' agencies. The bound
 * objdbmlGasAgencyList is rebuilt from that cache by filtering on the focused company's
 * GasCompanyId. Grid commands share the flags blnAdd and blnEdit and the AllowGridEdit properties,
 * and row validation picks insert or update from the row handle, asks for confirmation, then calls
 * the agent. The agency insert, edit and delete callbacks all pass through Refresh, which patches
 * the cache before filtering it again.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

#endregion

using System.Linq;

namespace MasterModule.ViewModels
{
    /// <summary>
    ///     The view model for the gas company and gas agency master view.
    /// </summary>
    public class GasCompanyAgencyViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Property

        /// <summary>
        /// Backs NavigationInteractionRequest. ConfirmNavigationRequest raises it to ask the user
        /// before leaving the view, but only while ConfirmNavigation is true.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Focused company row. Assigning it through the property also rebuilds the visible agency
        /// list from the cache.
        /// </summary>
        private Common.SmartePDSService.dbmlGasCompany _objdbmlGasCompanyRow;
        /// <summary>
        /// Focused agency row. oncmdValidateRowGasAgency overwrites it with the row being
        /// validated, so afterwards it points at that grid row rather than at the binding's last
        /// value.
        /// </summary>
        private Common.SmartePDSService.dbmlGasAgency _objdbmlGasAgencyRow;

        /// <summary>
        /// Holds the agency row last validated. Refresh reads it when an insert or edit callback
        /// arrives, so it must be set before the agent call is made, as oncmdValidateRowGasAgency
        /// does.
        /// </summary>
        private Common.SmartePDSService.dbmlGasAgency _rowbkpGasAgency;

        /// <summary>
        /// Company rows bound to the company grid. Every company service callback that reports
        /// status 1 replaces this reference with the list the service returns.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlGasCompany> _objdbmlGasCompanyList =
            new ObservableCollection<Common.SmartePDSService.dbmlGasCompany>();

        /// <summary>
        /// Agency rows shown for the focused company. It is filled through
        /// GeneralColl.CopyCollection from a filtered copy of the cache rather than reassigned, so
        /// the grid keeps the same collection instance.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlGasAgency> _objdbmlGasAgencyList =
            new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>();

        /// <summary>
        /// Cache of agency rows loaded so far, which may span several companies. GasAgencyRefresh
        /// swaps out one company's rows in bulk, and Refresh adds, replaces or removes single rows
        /// after a save.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlGasAgency> _objGlobaldbmlGasAgencyList =
            new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>();

        /// <summary>
        /// Enables the company grid. The agency add and edit commands turn it off so the focused
        /// company cannot change during an agency edit. A focus change in the agency grid, Escape,
        /// a declined agency save, or a double click turns it back on.
        /// </summary>
        private bool _IsEnablegrdGasCompany = true;

        /// <summary>
        /// Context-menu visibility flags for both grids, set by the right-click handlers from the
        /// edit flags and the focused row handle.
        /// </summary>
        private bool _blnIsVisibleOtherGasCompany;
        private bool _blnIsVisibleAddRefreshGasCompany = true;
        private bool _blnIsVisibleOtherGasAgency;
        private bool _blnIsVisibleAddRefreshGasAgency = true;
        /// <summary>
        /// Grid row handle captured when an edit starts. It is used to put focus back on the same
        /// row after an edit callback, or after a declined agency update.
        /// </summary>
        private int _intRowHandle = 0;

        /// <summary>
        /// Grid references captured from command parameters by the edit commands. The empty initial
        /// GridControl instances keep them non-null before any edit has started.
        /// </summary>
        private GridControl _PropgrdGasCompany = new GridControl();

        private GridControl _PropgrdGasAgency = new GridControl();

        /// <summary>
        /// Bound editability of each grid. Add, edit and right-click during an edit turn it on,
        /// while validation, Escape and a focus move to another row turn it off.
        /// </summary>
        private bool _AllowGridEditGasCompany = false;

        private bool _AllowGridEditGasAgency = false;

        private int _businessProcessId;

        /// <summary>
        /// Edit-mode flags shared by both grids. Add and edit commands set them, a focus change to
        /// a row with a different id clears them, and the right-click handlers read them to hide
        /// menu items during an edit.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;

        /// <summary>
        /// Service agent used for every data call. Each call takes a completion callback that runs
        /// later, so nothing after a call can assume the data has arrived.
        /// </summary>
        IMasterWCFagent _Agent;

        /// <summary>
        /// Busy indicator. The get-all and get-by-company callbacks clear it in a finally block.
        /// </summary>
        private bool _isBusy = false;

        private string _ViewTitle = "";

        /// <summary>
        /// Id of the agency row being edited, captured by oncmdEditGasAgency.
        /// </summary>
        int intGasAgencyId = 0;
        /// <summary>
        /// Id of the agency whose delete is in flight. It is stored before the call because
        /// GasAgencyDeleteCompleted passes through Refresh, which removes the matching cache rows
        /// by this id.
        /// </summary>
        int intDeleteGasAgencyId = 0;
        #endregion

        #region Constructor

        /// <summary>
        ///     Initialize a new instance of <see cref="GasCompanyAgencyViewModel" />.
        /// </summary>
        /// <param name="dataService">The data service.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="regionManager">The region manager.</param>
        public GasCompanyAgencyViewModel(IDataService dataService, IEventAggregator eventAggregator,
                                            IRegionManager regionManager)
        {
            // The company load is started before OnLoad creates the commands. Because the call is
            // asynchronous, the company list fills in later inside GasCompanyGetAllCompleted, not
            // before the constructor returns.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);

                OnLoad();
            }
            catch (Exception ex)
            {

                // The exception is reported with the assembly name, declaring type name, method
                // name and message, and is not rethrown. Every handler in this class uses this
                // same pattern, so a failing command shows a message box instead of crashing the
                // view.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion

        #region Property

        #region - Propertise For Data Binding -

        /// <summary>
        /// The bound list properties raise change notification by a string name. That string must
        /// match the property name, or the grid will not see a reassigned list.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlGasCompany> objdbmlGasCompanyList
        {
            get { return _objdbmlGasCompanyList; }
            set
            {
                _objdbmlGasCompanyList = value;
                RaisePropertyChanged("objdbmlGasCompanyList");
            }
        }

        public ObservableCollection<Common.SmartePDSService.dbmlGasAgency> objdbmlGasAgencyList
        {
            get { return _objdbmlGasAgencyList; }
            set
            {
                _objdbmlGasAgencyList = value;
                RaisePropertyChanged("objdbmlGasAgencyList");
            }
        }

        public ObservableCollection<Common.SmartePDSService.dbmlGasAgency> objGlobaldbmlGasAgencyList
        {
            get { return _objGlobaldbmlGasAgencyList; }
            set
            {
                _objGlobaldbmlGasAgencyList = value;
                RaisePropertyChanged("objGlobaldbmlGasAgencyList");
            }
        }

        /// <summary>
        /// After notifying, the setter rebuilds the agency grid from the cache for the new company
        /// without calling the service. A company whose agencies were never loaded therefore shows
        /// only what the cache holds until a double click or refresh fetches them.
        /// </summary>
        public Common.SmartePDSService.dbmlGasCompany objdbmlGasCompanyRow
        {
            get { return _objdbmlGasCompanyRow; }
            set
            {
                _objdbmlGasCompanyRow = value;
                RaisePropertyChanged("objdbmlGasCompanyRow");

                Refresh_FocusedRowChanged("dbmlGasAgency");
            }
        }

        public Common.SmartePDSService.dbmlGasAgency objdbmlGasAgencyRow
        {
            get { return _objdbmlGasAgencyRow; }
            set
            {
                _objdbmlGasAgencyRow = value;
                RaisePropertyChanged("objdbmlGasAgencyRow");
            }
        }

        /// <summary>
        /// Not bound and raises no notification. It only carries the validated agency row from
        /// validation to Refresh.
        /// </summary>
        public Common.SmartePDSService.dbmlGasAgency rowbkpGasAgency
        {
            get { return _rowbkpGasAgency; }
            set { _rowbkpGasAgency = value; }
        }

        public bool IsEnablegrdGasCompany
        {
            get { return _IsEnablegrdGasCompany; }
            set
            {
                _IsEnablegrdGasCompany = value;
                RaisePropertyChanged("IsEnablegrdGasCompany");
            }
        }


        public bool IsVisibleAddRefreshGasCompany
        {
            get { return _blnIsVisibleAddRefreshGasCompany; }
            set
            {
                _blnIsVisibleAddRefreshGasCompany = value;
                RaisePropertyChanged("IsVisibleAddRefreshGasCompany");
            }
        }

        public bool IsVisibleAddRefreshGasAgency
        {
            get { return _blnIsVisibleAddRefreshGasAgency; }
            set
            {
                _blnIsVisibleAddRefreshGasAgency = value;
                RaisePropertyChanged("IsVisibleAddRefreshGasAgency");
            }
        }

        public bool IsVisibleOtherGasCompany
        {
            get { return _blnIsVisibleOtherGasCompany; }
            set
            {
                _blnIsVisibleOtherGasCompany = value;
                RaisePropertyChanged("IsVisibleOtherGasCompany");
            }
        }

        public bool IsVisibleOtherGasAgency
        {
            get { return _blnIsVisibleOtherGasAgency; }
            set
            {
                _blnIsVisibleOtherGasAgency = value;
                RaisePropertyChanged("IsVisibleOtherGasAgency");
            }
        }
        /// <summary>
        /// Raises no notification because no binding reads it. The edit commands write it, and edit
        /// callbacks or declined updates read it back.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        /// <summary>
        /// Private and unbound. The company edit command assigns it from its parameter, and the
        /// Enter-key handler and GasCompanyEditCompleted read it.
        /// </summary>
        GridControl propGrdGasCompany
        {
            get { return _PropgrdGasCompany; }
            set { _PropgrdGasCompany = value; }
        }

        /// <summary>
        /// Private and unbound. The agency edit command assigns it, and SetFocusedGridColumn, the
        /// Enter-key handler and GasAgencyEditCompleted use it.
        /// </summary>
        GridControl propGrdGasAgency
        {
            get { return _PropgrdGasAgency; }
            set { _PropgrdGasAgency = value; }
        }

        public bool AllowGridEditGasCompany
        {
            get { return _AllowGridEditGasCompany; }
            set
            {
                _AllowGridEditGasCompany = value;
                RaisePropertyChanged("AllowGridEditGasCompany");
            }
        }

        public bool AllowGridEditGasAgency
        {
            get { return _AllowGridEditGasAgency; }
            set
            {
                _AllowGridEditGasAgency = value;
                RaisePropertyChanged("AllowGridEditGasAgency");
            }
        }


        /// <summary>
        /// Uses the expression overload of RaisePropertyChanged, so the notified name follows the
        /// property if it is renamed. The string-named properties above do not get this.
        /// </summary>
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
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

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        #endregion

        #region - Used Variables -

        /// <summary>
        /// Assigned in the constructor. Every service call in this class goes through it together
        /// with a completion callback.
        /// </summary>
        public IMasterWCFagent Agent
        {
            get { return _Agent; }
            set
            {
                _Agent = value;
            }
        }

        #endregion



        #endregion

        #region Command



        /// <summary>
        /// Command properties have private setters and raise no change notification. They are
        /// assigned in OnLoad, which the constructor calls, so they exist before the view binds to
        /// them.
        /// </summary>
        public ICommand cmdAddGasCompany { get; private set; }
        public ICommand cmdEditGasCompany { get; private set; }
        public ICommand cmdDeleteGasCompany { get; private set; }
        public ICommand cmdRefreshGasCompany { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowGasCompany { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedGasCompany { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUpGasCompany { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownGasCompany { get; private set; }
        public ICommand cmdMouseDoubleClickGasCompany { get; private set; }


        public ICommand cmdAddGasAgency { get; private set; }
        public ICommand cmdEditGasAgency { get; private set; }
        public ICommand cmdDeleteGasAgency { get; private set; }
        public ICommand cmdRefreshGasAgency { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowGasAgency { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedGasAgency { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownGasAgency { get; private set; }
        public ICommand cmdMouseDoubleClickGasAgency { get; private set; }

        public RelayCommand<object> cmdMouseRightButtonUpGasAgency { get; private set; }


        #region - Private Command Methods -



        /// <summary>
        /// Returns true and shows a message when another company in objdbmlGasCompanyList has the
        /// same name, ignoring case through ToUpper. The focused company's own id is excluded, so a
        /// row does not clash with itself. For example, "alpha" collides with an existing "ALPHA"
        /// of id 3 while the focused row has id 5, but not if the focused row is id 3. If
        /// objdbmlGasCompanyRow is null the lambda throws, the exception is reported, and false is
        /// returned.
        /// </summary>
        private bool GasCompanyNameDuplicacy(string strCode)
        {
            bool blnReturn = false;

            try
            {
                var duplicacy = new ObservableCollection<Common.SmartePDSService.dbmlGasCompany>(objdbmlGasCompanyList.Where(t => t.GasCompany.ToUpper() == strCode.ToUpper() && t.GasCompanyId != objdbmlGasCompanyRow.GasCompanyId));

                if (duplicacy != null && duplicacy.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Gas Company \". not allowed.");
                    blnReturn = true;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }

            return blnReturn;
        }

        /// <summary>
        /// Moves the agency grid's current column to the named field and opens its editor, so the
        /// user lands on the field a validation message refers to. It acts on propGrdGasAgency
        /// whatever grid raised the validation.
        /// </summary>
        void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrdGasAgency.CurrentColumn = propGrdGasAgency.Columns[strColumnFieldName];
            propGrdGasAgency.View.ShowEditor();
        }

        /// <summary>
        /// Agency-code version of the duplicate check. It compares codes in the visible agency list
        /// without regard to case and excludes objdbmlGasAgencyRow's id. Because validation first
        /// sets objdbmlGasAgencyRow to the validated row, an edited row is not matched against
        /// itself. On a clash it also moves the editor to the GasAgencyCode column.
        /// </summary>
        private bool GasAgencyCodeDuplicacy(string strCode)
        {
            bool blnReturn = false;

            try
            {
                var duplicacy = new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>(objdbmlGasAgencyList.Where(t => t.GasAgencyCode.ToUpper() == strCode.ToUpper() && t.GasAgencyId != objdbmlGasAgencyRow.GasAgencyId));

                if (duplicacy != null && duplicacy.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Gas Agency Code\". not allowed.");
                    SetFocusedGridColumn("GasAgencyCode");
                    blnReturn = true;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }

            return blnReturn;
        }


        /// <summary>
        /// One grid Focused Row changed then other childgrids Refersh
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {

            // Only the "dbmlGasAgency" key does anything. With a focused company, the cache is
            // filtered on its GasCompanyId and copied into the visible list. With no focused
            // company, the whole cache is cleared, so the next company needs its agencies loaded
            // again from the service.
            try
            {
                if (strdbmlListName == "dbmlGasAgency")
                {
                    if (objdbmlGasCompanyRow != null)
                    {
                        var _objdbmlGasAgency = new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>(objGlobaldbmlGasAgencyList.Where(t => t.GasCompanyId == objdbmlGasCompanyRow.GasCompanyId));
                        GeneralColl<Common.SmartePDSService.dbmlGasAgency>.CopyCollection(_objdbmlGasAgency, objdbmlGasAgencyList);
                    }
                    else
                    {
                        objGlobaldbmlGasAgencyList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears the busy flag so a failure here does not leave the view marked busy.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion


        private void GasAgencyRefresh(Common.SmartePDSService.returndbmlGasAgency GasAgency)
        {

            // With a service result, the focused company's cached rows are swapped for the
            // returned rows. With null, the cache is left alone and only the visible list is
            // rebuilt. Escape and declined saves rely on the null case. Example: the cache holds 2
            // rows for company 1 and 3 for company 2, company 2 is focused, and 4 rows come back.
            // The 3 rows are removed and the 4 appended, leaving 6 cached rows and 4 visible.
            try
            {
                if ((GasAgency != null) && (objGlobaldbmlGasAgencyList != null))
                {
                    // Takes a ToList snapshot before removing, because removing from the
                    // ObservableCollection while enumerating a live Where query over it would
                    // throw InvalidOperationException.
                    var items = objGlobaldbmlGasAgencyList.Where(item4 => item4.GasCompanyId == objdbmlGasCompanyRow.GasCompanyId).ToList();
                    foreach (Common.SmartePDSService.dbmlGasAgency it in items)
                    {
                        Common.SmartePDSService.dbmlGasAgency item = it;
                        objGlobaldbmlGasAgencyList.Remove(item);
                    }

                    List<Common.SmartePDSService.dbmlGasAgency> items2 = GasAgency.objdbmlGasAgency.ToList();
                    foreach (Common.SmartePDSService.dbmlGasAgency it in items2)
                    {
                        Common.SmartePDSService.dbmlGasAgency item = it;                        
                        objGlobaldbmlGasAgencyList.Add(item);
                    }
                }


                // Rebuilds the visible list from the cache whatever the branch above did, so the
                // grid always reflects the focused company's cached rows.
                var _objdbmlGasAgency = new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>(objGlobaldbmlGasAgencyList.Where(t => t.GasCompanyId == objdbmlGasCompanyRow.GasCompanyId));
                GeneralColl<Common.SmartePDSService.dbmlGasAgency>.CopyCollection(_objdbmlGasAgency, objdbmlGasAgencyList);

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies a completed agency insert, edit or delete to the cache, then rebuilds the
        /// visible list. The three bool parameters hide the fields of the same names, so only the
        /// arguments passed by the calling callback count here. A null result returns without any
        /// change.
        /// </summary>
        private void Refresh(Common.SmartePDSService.returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {

            try
            {
                if (objReturndbml == null)
                {
                    return;
                }

                // Status 1 is treated as success. Any other status shows the service's Status text
                // and leaves both lists as they were.
                switch (objReturndbml.objdbmlStatus.StatusId)
                {
                    case 1:
                        if (blnAdd)
                        {

                            // An insert gets the key the service reports in objPKTable.PKTableId.
                            // Without it, later edits and deletes of the row could not find it by
                            // GasAgencyId.
                            rowbkpGasAgency.GasAgencyId = objReturndbml.objPKTable.PKTableId;
                            objGlobaldbmlGasAgencyList.Add(rowbkpGasAgency);
                        }

                        if (blnEdit)
                        {
                            // Replaces the row in place. It is removed at its index, the updated
                            // row is appended, and then it is moved back to that index. Example:
                            // with the cache [A, B, C] and B edited, RemoveAt(1) gives [A, C], Add
                            // gives [A, C, B'], and Move(2, 1) gives [A, B', C].
                            var item = objGlobaldbmlGasAgencyList.FirstOrDefault(it => it.GasAgencyId == rowbkpGasAgency.GasAgencyId);
                            int intindex = objGlobaldbmlGasAgencyList.IndexOf(item);
                            objGlobaldbmlGasAgencyList.RemoveAt(intindex);
                            objGlobaldbmlGasAgencyList.Add(rowbkpGasAgency);
                            objGlobaldbmlGasAgencyList.Move(objGlobaldbmlGasAgencyList.Count - 1, intindex);
                        }

                        if (blnDelete)
                        {
                            // Removes every cached row carrying the id saved by
                            // oncmdDeleteGasAgency, using a ToList snapshot so the collection is
                            // not changed while it is being enumerated.
                            var items = objGlobaldbmlGasAgencyList.Where(item1 => item1.GasAgencyId == intDeleteGasAgencyId).ToList();
                            foreach (Common.SmartePDSService.dbmlGasAgency item in items)
                            {
                                objGlobaldbmlGasAgencyList.Remove(item);
                            }
                        }

                        var _objdbmlGasAgency = new ObservableCollection<Common.SmartePDSService.dbmlGasAgency>(objGlobaldbmlGasAgencyList.Where(t => t.GasCompanyId == objdbmlGasCompanyRow.GasCompanyId));

                        GeneralColl<Common.SmartePDSService.dbmlGasAgency>.CopyCollection(_objdbmlGasAgency, objdbmlGasAgencyList);

                        break;
                    default:
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        break;
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        ///   Method for initialize Command
        /// </summary>
        private void OnLoad()
        {

            // DevExpress DelegateCommand is used for toolbar and menu commands whose parameter is
            // the grid control. MvvmLight RelayCommand is used where typed grid or keyboard event
            // arguments are passed in.
            cmdAddGasCompany = new DelegateCommand<object>(oncmdAddGasCompany);
            cmdEditGasCompany = new DelegateCommand<object>(oncmdEditGasCompany);
            cmdDeleteGasCompany = new DelegateCommand<object>(oncmdDeleteGasCompany);
            cmdRefreshGasCompany = new DelegateCommand<object>(oncmdRefreshGasCompany);
            cmdValidateRowGasCompany = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRowGasCompany);
            cmdMouseDoubleClickGasCompany = new DelegateCommand<object>(oncmdMouseDoubleClickGasCompany);
            cmdFocusedRowChangedGasCompany = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChangedGasCompany);
            cmdPreviewKeyDownGasCompany = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDownGasCompany);            
            cmdMouseRightButtonUpGasCompany = new RelayCommand<object>(oncmdMouseRightButtonUpGasCompany);

            cmdAddGasAgency = new DelegateCommand<object>(oncmdAddGasAgency);
            cmdEditGasAgency = new DelegateCommand<object>(oncmdEditGasAgency);
            cmdDeleteGasAgency = new DelegateCommand<object>(oncmdDeleteGasAgency);
            cmdRefreshGasAgency = new DelegateCommand<object>(oncmdRefreshGasAgency);
            cmdValidateRowGasAgency = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRowGasAgency);
            cmdFocusedRowChangedGasAgency = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChangedGasAgency);
            cmdPreviewKeyDownGasAgency = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDownGasAgency);            
            cmdMouseRightButtonUpGasAgency = new RelayCommand<object>(oncmdMouseRightButtonUpGasAgency);
        }


        #region Command Methods


        #region GasCompany
        /// <summary>
        /// Starts a new company row. The grid passed as the parameter is focused on its new-item
        /// row, editing is enabled, and the editor opens in the GasCompany column. blnAdd is set
        /// after focus moves, so a focus-change event raised by that move does not clear it.
        /// </summary>
        private void oncmdAddGasCompany(object obj)
        {
            try
            {

                if (obj == null)
                {
                    return;
                }

                var gridcontrol = (GridControl)obj;

                // GridControl.NewItemRowHandle is negative, and oncmdValidateRowGasCompany treats
                // a negative handle as an insert.
                gridcontrol.View.FocusedRowHandle = GridControl.NewItemRowHandle;

                AllowGridEditGasCompany = true;
                gridcontrol.CurrentColumn = gridcontrol.Columns["GasCompany"];
                gridcontrol.View.ShowEditor();

                blnAdd = true;
                blnEdit = false;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts an in-place edit of the focused company row. It needs both the grid parameter and
        /// a focused company. It captures the grid and its focused handle so
        /// GasCompanyEditCompleted can put focus back after the list is replaced.
        /// </summary>
        private void oncmdEditGasCompany(object obj)
        {
            try
            {


                if (obj == null)
                {
                    return;
                }

                if (objdbmlGasCompanyRow == null)
                {

                    return;
                }


                var gridcontrol = (GridControl)obj;

                propGrdGasCompany = (GridControl)obj;
                intRowHandle = propGrdGasCompany.View.FocusedRowHandle;

                AllowGridEditGasCompany = true;
                gridcontrol.CurrentColumn = gridcontrol.Columns["GasCompany"];
                gridcontrol.View.ShowEditor();

                blnAdd = false;
                blnEdit = true;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the focused company after confirmation, but refuses while the agency list shown
        /// for it has any rows. Declining the confirmation reloads the company list from the
        /// service. The visible company list is replaced when GasCompanyDeleteCompleted arrives.
        /// </summary>
        private void oncmdDeleteGasCompany(object obj)
        {
            try
            {

                if (obj != null)
                {
                    if (objdbmlGasCompanyRow != null)
                    {
                        if (objdbmlGasAgencyList.Count == 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                Agent.GasCompanyDelete(objdbmlGasCompanyRow.GasCompanyId, GasCompanyDeleteCompleted);
                            }
                            else
                            {
                                Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);
                            }

                        }
                        else
                        {
                            commonStatic.MessageBoxInformation("Record cannot be deleted.Link Record available.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads all companies from the service. The result replaces objdbmlGasCompanyList in
        /// GasCompanyGetAllCompleted.
        /// </summary>
        private void oncmdRefreshGasCompany(object obj)
        {
            try
            {

                Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs when the company grid validates a row. An empty name marks the row invalid and
        /// keeps it in edit. The create and update audit fields are then stamped with the current
        /// user and time, and duplicate names are rejected. A negative row handle means the
        /// new-item row, which is saved with RecordMode 1 through GasCompanyInsert. Any other
        /// handle is updated with RecordMode 2 through GasCompanyEdit.
        /// </summary>
        private void oncmdValidateRowGasCompany(GridRowValidationEventArgs obj)
        {
            try
            {


                if (obj != null)
                {

                    var objGasCompanyEdit = (Common.SmartePDSService.dbmlGasCompany)obj.Row;

                    if (objGasCompanyEdit != null)
                    {
                        if (string.IsNullOrEmpty(objGasCompanyEdit.GasCompany))
                        {
                            // Returning early skips the reset of AllowGridEditGasCompany at the
                            // end, so the grid stays editable for the user to correct the row.
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Gas Company Name\".");
                            return;
                        }
                        objGasCompanyEdit.CreateId = SecurityInfoClient.UserId;
                        objGasCompanyEdit.CreateDate = System.DateTime.Now;
                        objGasCompanyEdit.UpdateId = SecurityInfoClient.UserId;
                        objGasCompanyEdit.UpdateDate = System.DateTime.Now;

                        if (GasCompanyNameDuplicacy(objGasCompanyEdit.GasCompany))
                        {
                            obj.IsValid = false;
                            return;
                        }

                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                objGasCompanyEdit.RecordMode = 1;
                                Agent.GasCompanyInsert(objGasCompanyEdit, GasCompanyInsertCompleted);
                            }
                            else
                            {
                                // Declining reloads the list from the service, which replaces the
                                // in-grid change with stored data.
                                Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);                              
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                objGasCompanyEdit.RecordMode = 2;
                                Agent.GasCompanyEdit(objGasCompanyEdit, GasCompanyEditCompleted);
                            }
                            else
                            {
                                Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);
                            }
                        }
                    }
                }

                // Editing is turned off after the save or update has been sent or declined, and
                // also when the argument or row is null.
                AllowGridEditGasCompany = false;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        /// <summary>
        /// Ends edit mode when focus moves to a row with a different GasCompanyId. A null row
        /// counts as id 0. Example: moving from id 4 to the new-item row (null, so 0) clears the
        /// flags, while a refocus of the same id 4 leaves them as they are.
        /// </summary>
        private void oncmdFocusedRowChangedGasCompany(FocusedRowChangedEventArgs obj)
        {
            try
            {


                int intOldRowId = 0;
                int intNewRowId = 0;

                var objNewRow = (Common.SmartePDSService.dbmlGasCompany)obj.NewRow;
                var objOldRow = (Common.SmartePDSService.dbmlGasCompany)obj.OldRow;

                if (objNewRow != null)
                {
                    intNewRowId = objNewRow.GasCompanyId;
                }

                if (objOldRow != null)
                {
                    intOldRowId = objOldRow.GasCompanyId;
                }

                if (intOldRowId != intNewRowId)
                {
                    AllowGridEditGasCompany = false;
                    blnAdd = false;
                    blnEdit = false;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Escape reloads the company list and turns editing off. Enter commits the row, which
        /// triggers row validation, only when the current column is GasCompany and the focused row
        /// is the last visible one. Example: with 5 visible rows, Enter commits only at handle 4.
        /// </summary>
        private void oncmdPreviewKeyDownGasCompany(KeyEventArgs obj)
        {
            try
            {

                if (obj.Key == Key.Escape)
                {
                    Agent.GasCompanyGetAll(GasCompanyGetAllCompleted);
                    AllowGridEditGasCompany = false;
                }

                if (obj.Key == Key.Return)
                {

                    if (propGrdGasCompany != null)
                    {
                        if (propGrdGasCompany.View != null)
                        {
                            if (propGrdGasCompany.CurrentColumn == propGrdGasCompany.Columns["GasCompany"])
                            {
                                if (propGrdGasCompany.View.FocusedRowHandle == propGrdGasCompany.VisibleRowCount - 1)
                                {
                                    var flag = propGrdGasCompany.View.CommitEditing(true, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the focused company's agencies from the service into the cache, through
        /// GasAgencyGetByGasCompanyIdCompleted, and re-enables the company grid.
        /// </summary>
        private void oncmdMouseDoubleClickGasCompany(object obj)
        {
            try
            {

                if (objdbmlGasCompanyRow != null)
                {

                    int intGasCompanyId = objdbmlGasCompanyRow.GasCompanyId;
                    Agent.GasAgencyGetByGasCompanyId(intGasCompanyId, GasAgencyGetByGasCompanyIdCompleted);
                    IsEnablegrdGasCompany = true;
                }

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the company context menu before it shows. The parameter's runtime type name must be
        /// exactly "GridControl". During an add or edit, both menu groups are hidden and editing
        /// stays enabled. Otherwise add and refresh are shown, and the other items appear only when
        /// a data row is focused (handle 0 or more, not the new-item row).
        /// </summary>
        private void oncmdMouseRightButtonUpGasCompany(object obj)
        {
            try
            {

                if (obj != null)
                {
                    Type objType = obj.GetType();

                    if (objType.Name == "GridControl")
                    {
                        if (blnAdd || blnEdit)
                        {
                            IsVisibleOtherGasCompany = IsVisibleAddRefreshGasCompany = false;
                            AllowGridEditGasCompany = true;  // To Handle Enter case for Master Grid
                        }
                        else
                        {
                            var objGridControl = (GridControl)obj;

                            if (objGridControl != null)
                            {
                                if (objGridControl.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOtherGasCompany = false;
                                    IsVisibleAddRefreshGasCompany = true;
                                }
                                else
                                {
                                    IsVisibleOtherGasCompany = true;
                                    IsVisibleAddRefreshGasCompany = true;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion

        #region GasAgency
        /// <summary>
        /// Starts a new agency row for the focused company, and refuses with a message when no
        /// company is focused. The company grid is disabled so the owning company cannot change
        /// before validation assigns GasCompanyId from it.
        /// </summary>
        private void oncmdAddGasAgency(object obj)
        {
            try
            {

                if (obj == null)
                {
                    return;
                }

                if (objdbmlGasCompanyRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Gas Company");
                    return;
                }

                var gridcontrol = (GridControl)obj;

                gridcontrol.View.FocusedRowHandle = GridControl.NewItemRowHandle;

                AllowGridEditGasAgency = true;
                gridcontrol.CurrentColumn = gridcontrol.Columns["GasAgencyCode"];
                gridcontrol.View.ShowEditor();

                IsEnablegrdGasCompany = false;

                blnAdd = true;
                blnEdit = false;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts an in-place edit of the focused agency. It requires the grid parameter, a focused
        /// agency and a focused company. It captures the agency id, the grid and the focused
        /// handle, opens the editor on GasAgencyCode, and locks the company grid for the length of
        /// the edit.
        /// </summary>
        private void oncmdEditGasAgency(object obj)
        {
            try
            {


                if (obj == null)
                {
                    return;
                }

                if (objdbmlGasAgencyRow == null)
                {

                    return;
                }

                if (objdbmlGasCompanyRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Gas Company");

                    return;
                }

                intGasAgencyId = objdbmlGasAgencyRow.GasAgencyId;

                var gridcontrol = (GridControl)obj;

                propGrdGasAgency = (GridControl)obj;

                AllowGridEditGasAgency = true;

                intRowHandle = propGrdGasAgency.View.FocusedRowHandle;

                gridcontrol.CurrentColumn = gridcontrol.Columns["GasAgencyCode"];
                gridcontrol.View.ShowEditor();

                IsEnablegrdGasCompany = false;

                blnAdd = false;
                blnEdit = true;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the focused agency after confirmation. The id is stored in intDeleteGasAgencyId
        /// before the call so Refresh can remove it from the cache when GasAgencyDeleteCompleted
        /// arrives. The company id is sent along with it.
        /// </summary>
        private void oncmdDeleteGasAgency(object obj)
        {
            try
            {

                if (obj != null)
                {
                    if ((objdbmlGasAgencyRow != null) && (objdbmlGasCompanyRow != null))
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            intDeleteGasAgencyId = objdbmlGasAgencyRow.GasAgencyId;
                            Agent.GasAgencyDelete(objdbmlGasAgencyRow.GasAgencyId, objdbmlGasCompanyRow.GasCompanyId, GasAgencyDeleteCompleted);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the focused company's agencies from the service, or tells the user to select a
        /// company first.
        /// </summary>
        private void oncmdRefreshGasAgency(object obj)
        {
            try
            {

                if (objdbmlGasCompanyRow != null)
                {

                    Agent.GasAgencyGetByGasCompanyId(objdbmlGasCompanyRow.GasCompanyId, GasAgencyGetByGasCompanyIdCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select Gas Company");
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        /// <summary>
        /// Validates an agency row, but only while AllowGridEditGasAgency is on. Otherwise it just
        /// resets the flag. The row is stored in both objdbmlGasAgencyRow and rowbkpGasAgency,
        /// because the later callback's Refresh reads rowbkpGasAgency. A negative handle inserts
        /// with RecordMode 1, and any other handle goes to GasAgencyEdit.
        /// </summary>
        private void oncmdValidateRowGasAgency(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {

                    if (AllowGridEditGasAgency)
                    {
                        if (objdbmlGasCompanyRow != null)
                        {

                            objdbmlGasAgencyRow = rowbkpGasAgency = (Common.SmartePDSService.dbmlGasAgency)obj.Row;

                            if (objdbmlGasAgencyRow != null)
                            {
                                // Code and name are required in that order. Each failure marks the
                                // row invalid and moves the editor to the missing field. Returning
                                // early leaves AllowGridEditGasAgency on so the row can be
                                // corrected.
                                if ((objdbmlGasAgencyRow.GasAgencyCode == null) || (objdbmlGasAgencyRow.GasAgencyCode == string.Empty))
                                {
                                    obj.IsValid = false;
                                    commonStatic.MessageBoxInformation("Please enter \"Gas Agency Code\".");
                                    SetFocusedGridColumn("GasAgencyCode");
                                    return;
                                }

                                if ((objdbmlGasAgencyRow.GasAgency == null) || (objdbmlGasAgencyRow.GasAgency == string.Empty))
                                {
                                    obj.IsValid = false;
                                    commonStatic.MessageBoxInformation("Please enter \"Gas Agency Name\".");
                                    SetFocusedGridColumn("GasAgency");
                                    return;
                                }

                                if (GasAgencyCodeDuplicacy(objdbmlGasAgencyRow.GasAgencyCode))
                                {
                                    obj.IsValid = false;
                                    return;
                                }

                                objdbmlGasAgencyRow.CreateId = SecurityInfoClient.UserId;
                                objdbmlGasAgencyRow.CreateDate = System.DateTime.Now;
                                objdbmlGasAgencyRow.UpdateId = SecurityInfoClient.UserId;
                                objdbmlGasAgencyRow.UpdateDate = System.DateTime.Now;
                                // Ties the row to the focused company. The cache filters in
                                // Refresh and GasAgencyRefresh select rows by this GasCompanyId,
                                // so a row without it would drop out of the grid after saving.
                                objdbmlGasAgencyRow.GasCompanyId = objdbmlGasCompanyRow.GasCompanyId;

                                if (obj.RowHandle < 0)
                                {

                                    if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                    {
                                        objdbmlGasAgencyRow.RecordMode = 1;
                                        Agent.GasAgencyInsert(objdbmlGasAgencyRow, GasAgencyInsertCompleted);
                                    }
                                    else
                                    {
                                        // Declining the insert rebuilds the visible list from the
                                        // cache without a service call and unlocks the company
                                        // grid.
                                        GasAgencyRefresh(null);
                                        IsEnablegrdGasCompany = true;
                                    }

                                }
                                else
                                {
                                    if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                    {
                                        Agent.GasAgencyEdit(objdbmlGasAgencyRow, GasAgencyEditCompleted);
                                    }
                                    else
                                    {
                                        GasAgencyRefresh(null);
                                        // Declining the update also puts focus back on the row
                                        // handle captured when the edit started.
                                        propGrdGasAgency.View.FocusedRowHandle = intRowHandle;
                                        IsEnablegrdGasCompany = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Editing is turned off after the call has been sent, after a declined save, or
                // when preconditions fail.
                AllowGridEditGasAgency = false;

            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same id comparison as the company grid, with null treated as 0. Moving to a different
        /// agency also unlocks the company grid, so leaving a row ends an add or edit even if
        /// nothing was saved.
        /// </summary>
        private void oncmdFocusedRowChangedGasAgency(FocusedRowChangedEventArgs obj)
        {
            try
            {


                int intOldRowId = 0;
                int intNewRowId = 0;

                var objNewRow = (Common.SmartePDSService.dbmlGasAgency)obj.NewRow;
                var objOldRow = (Common.SmartePDSService.dbmlGasAgency)obj.OldRow;

                if (objNewRow != null)
                {
                    intNewRowId = objNewRow.GasAgencyId;
                }

                if (objOldRow != null)
                {
                    intOldRowId = objOldRow.GasAgencyId;
                }

                if (intOldRowId != intNewRowId)
                {
                    AllowGridEditGasAgency = false;
                    IsEnablegrdGasCompany = true;
                    blnAdd = false;
                    blnEdit = false;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Escape rebuilds the visible agency list from the cache, unlocks the company grid and
        /// turns editing off. Enter commits the row, triggering validation, only in the MobileNo
        /// column on the last visible row.
        /// </summary>
        private void oncmdPreviewKeyDownGasAgency(KeyEventArgs obj)
        {
            try
            {

                if (obj.Key == Key.Escape)
                {
                    GasAgencyRefresh(null);
                    IsEnablegrdGasCompany = true;
                    AllowGridEditGasAgency = false;
                }

                if (obj.Key == Key.Return)
                {

                    if (propGrdGasAgency != null)
                    {
                        if (propGrdGasAgency.View != null)
                        {
                            if (propGrdGasAgency.CurrentColumn == propGrdGasAgency.Columns["MobileNo"])
                            {
                                if (propGrdGasAgency.View.FocusedRowHandle == propGrdGasAgency.VisibleRowCount - 1)
                                {
                                    var flag = propGrdGasAgency.View.CommitEditing(true, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same menu logic as the company grid, applied to the agency menu flags. It still requires
        /// the exact runtime type name "GridControl".
        /// </summary>
        private void oncmdMouseRightButtonUpGasAgency(object obj)
        {
            try
            {

                if (obj != null)
                {
                    Type objType = obj.GetType();

                    if (objType.Name == "GridControl")
                    {
                        if (blnAdd || blnEdit)
                        {
                            IsVisibleOtherGasAgency = IsVisibleAddRefreshGasAgency = false;
                            AllowGridEditGasAgency = true;  // To Handle Enter case for Child Grid
                        }
                        else
                        {
                            var objGridControl = (GridControl)obj;

                            if (objGridControl != null)
                            {
                                if (objGridControl.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOtherGasAgency = false;
                                    IsVisibleAddRefreshGasAgency = true;
                                }
                                else
                                {
                                    IsVisibleOtherGasAgency = true;
                                    IsVisibleAddRefreshGasAgency = true;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion


        #endregion


        #endregion

        #region Service Methods


        #region GasCompany
        /// <summary>
        /// Handles the result of every GasCompanyGetAll call: the constructor load, refresh, Escape
        /// and declined saves. Status 1 replaces the company list, and any other status shows the
        /// service message. The outer finally clears isBusy even when reading e.Result throws.
        /// </summary>
        void GasCompanyGetAllCompleted(object sender, Common.SmartePDSService.GasCompanyGetAllCompletedEventArgs e)
        {
            try
            {


                try
                {
                    Common.SmartePDSService.returndbmlGasCompany objReturn = e.Result;

                    switch (objReturn.objdbmlStatus.StatusId)
                    {
                        case 1:
                            objdbmlGasCompanyList = objReturn.objdbmlGasCompany;
                            break;
                        default:
                            commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
                            break;
                    }
                }
                catch (Exception ex)
                {

                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                                   MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                                   MethodBase.GetCurrentMethod().Name,
                                                                   ex.Message.ToString());
                }
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// The insert returns the full company list, so the list is replaced rather than the new
        /// row appended.
        /// </summary>
        void GasCompanyInsertCompleted(object sender, Common.SmartePDSService.GasCompanyInsertCompletedEventArgs e)
        {
            try
            {


                Common.SmartePDSService.returndbmlGasCompany objReturn = e.Result;

                switch (objReturn.objdbmlStatus.StatusId)
                {
                    case 1:
                        objdbmlGasCompanyList = objReturn.objdbmlGasCompany;
                        break;
                    default:
                        commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
                        break;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// After replacing the list, focus goes back to the handle captured by oncmdEditGasCompany.
        /// </summary>
        void GasCompanyEditCompleted(object sender, Common.SmartePDSService.GasCompanyEditCompletedEventArgs e)
        {
            try
            {


                Common.SmartePDSService.returndbmlGasCompany objReturn = e.Result;

                switch (objReturn.objdbmlStatus.StatusId)
                {
                    case 1:
                        objdbmlGasCompanyList = objReturn.objdbmlGasCompany;
                        propGrdGasCompany.View.FocusedRowHandle = intRowHandle;
                        break;
                    default:
                        commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
                        break;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// A successful delete returns the remaining companies, which replace the bound list.
        /// </summary>
        void GasCompanyDeleteCompleted(object sender, Common.SmartePDSService.GasCompanyDeleteCompletedEventArgs e)
        {
            try
            {


                Common.SmartePDSService.returndbmlGasCompany objReturn = e.Result;

                switch (objReturn.objdbmlStatus.StatusId)
                {
                    case 1:
                        objdbmlGasCompanyList = objReturn.objdbmlGasCompany;
                        break ;
                    default:
                        commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
                        break;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        #endregion


        #region GasAgency
        /// <summary>
        /// Passes the service result to GasAgencyRefresh, which replaces the focused company's
        /// cached rows and rebuilds the visible list. isBusy is cleared in the finally whatever
        /// happens.
        /// </summary>
        void GasAgencyGetByGasCompanyIdCompleted(object sender, Common.SmartePDSService.GasAgencyGetByGasCompanyIdCompletedEventArgs e)
        {
            try
            {

                try
                {
                    GasAgencyRefresh(e.Result);
                }
                catch (Exception ex)
                {

                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                                   MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                                   MethodBase.GetCurrentMethod().Name,
                                                                   ex.Message.ToString());
                }
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Applies the insert to the cache through the add branch of Refresh, which assigns the new
        /// key to rowbkpGasAgency.
        /// </summary>
        void GasAgencyInsertCompleted(object sender, Common.SmartePDSService.GasAgencyInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false);
                intRowHandle = intRowHandle; //For New Record
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies the edit through the replace branch of Refresh, then puts focus back on the
        /// captured row handle of the agency grid.
        /// </summary>
        void GasAgencyEditCompleted(object sender, Common.SmartePDSService.GasAgencyEditCompletedEventArgs e)
        {
            try
            {

                Refresh(e.Result, false, true, false);
                propGrdGasAgency.View.FocusedRowHandle = intRowHandle;
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies the delete through the delete branch of Refresh, which removes rows matching
        /// intDeleteGasAgencyId.
        /// </summary>
        void GasAgencyDeleteCompleted(object sender, Common.SmartePDSService.GasAgencyDeleteCompletedEventArgs e)
        {
            try
            {

                Refresh(e.Result, false, false, true);
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        #endregion;

        #endregion


        #region Navigation Methods

        /// <summary>
        /// Exposes the confirmation request that the view shows when ConfirmNavigationRequest
        /// raises it.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        private bool _confirmNavigation;
        /// <summary>
        /// Defaults to false, in which case ConfirmNavigationRequest lets navigation go ahead
        /// without asking.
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
        /// Prism calls this before leaving the view. Calling continuationCallback with true
        /// proceeds, and with false cancels. When confirmation is on, the answer is passed through
        /// as c.Confirmed once the user closes the dialog.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            // Navigation requests have a confirmation callback that you can use to asynchronously 
            // control whether or not the navigation is committed. Here we will raise an 
            // interaction request with a confirmation, and then use the confirmation callback 
            // to control the navigation.
            navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => continuationCallback(c.Confirmed));
        }

        /// <summary>
        /// Returning true tells Prism to reuse this instance for any navigation request to this
        /// view instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }


        /// <summary>
        /// Leaving the view keeps all lists, flags and edit state as they are.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {


        }



        /// <summary>
        /// Reads the BusinessProcessId navigation parameter. When it is present it sets
        /// BusinessProcessId, where a non-numeric value becomes 0 through TryParse. It then finds
        /// the matching entry in commonStatic.dbmlBusinessProcessList and builds ViewTitle from it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int intProductId;
                Int32.TryParse(id, out intProductId);
                BusinessProcessId = intProductId;

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // With both titles present the result is "ViewTitleHindi / ViewTitle", for example
                // "X / Y". Otherwise whichever one is present is used, and with neither,
                // BusinessProcessName is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                                !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                // CurrentItem is notified by name after ViewTitle is set, so bindings to it
                // refresh on every navigation that carries an id.
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}
