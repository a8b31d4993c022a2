/*
 * Drives an equipment master screen with two linked parts: a tree of equipment records edited
 * through a modal child window, and a grid of dated rates for the selected equipment edited in
 * place. Tree results come back from the WCF agent into callbacks, which patch the master list
 * GlobledbmlEquipementTreeList in RefreshData and then pass it with the bound list to
 * GeneralColl.CopyCollection. Rate results go through Refresh or EquipementRateRefresh the same
 * way: listGlobleEquipementRate is a cache that can hold rates for several equipments, and
 * listEquipementRate shows only the selected one. Selecting a tree row selects the flat equipment
 * row with the same EquipementId and the reverse, and every change of the flat row refilters the
 * rate grid from the cache. Commands receive DevExpress controls or the child window as parameters
 * and keep them in fields, so cmdGDLoad must register the window before add or edit, and callbacks
 * can restore focus to saved row handles.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using Common;
using Common.SmartePDSService;
using System.Windows.Input;
using System.Linq;
using MasterModule.ChildWindow;



#endregion

namespace MasterModule.ViewModels
{
    #region Class

    /// <summary>
    /// Prism calls ConfirmNavigationRequest before leaving this view and OnNavigatedTo on arrival;
    /// the rest of the class is driven by bound commands and WCF completion callbacks.
    /// </summary>
    public class EquipmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Private Variable
        /// <summary>
        /// Tree control passed to the last add, add child, edit or delete command; the tree
        /// callbacks use it to put focus back on TreeFocusRowHandle. It stays null until one of
        /// those commands runs, which is why the callbacks test it first.
        /// </summary>
        private TreeListControl objTreeControl;
        /// <summary>
        /// Child window registered by cmdGDLoad and shown by add, add child and edit; cancel and
        /// the insert and edit callbacks hide it. If it was never registered, showing it throws and
        /// the calling command's catch block shows the exception message.
        /// </summary>
        private EquipmentChild objEquipmentChild;
        /// <summary>
        /// Id of the row being edited or deleted, captured before the service call so RefreshData
        /// can find the old entry in the master list when the reply arrives, even if the selection
        /// has moved since.
        /// </summary>
        private int intGlobleEquipementId = 0;
        /// <summary>
        /// WCF agent used for every service call here; the tree and rate write calls take a
        /// completion callback, while EquipementRateGetByEquipmentId returns its result directly to
        /// the caller.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        bool blnUserDup = false;
        bool blnAdd = false;
        bool blnEdit = false;
        /// <summary>
        /// Raised by ConfirmNavigationRequest; the view binds to it through
        /// NavigationInteractionRequest to show the prompt and send the user's answer back.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest = new InteractionRequest<Confirmation>();

        private dbmlEquipementTree _objdbmlEquipementTreeRow;
        private dbmlEquipement _objdbmlEquipementRow;

        /// <summary>
        /// Master tree list that RefreshData edits by mode; after each change it is passed with the
        /// bound list to GeneralColl.CopyCollection.
        /// </summary>
        private ObservableCollection<dbmlEquipementTree> _GlobledbmlEquipementTreeList = new ObservableCollection<dbmlEquipementTree>();
        /// <summary>
        /// Tree list exposed to the view through objdbmlEquipementTreeList; lookups for selection,
        /// duplicate names and child checks all run against it.
        /// </summary>
        private ObservableCollection<dbmlEquipementTree> _objdbmlEquipementTreeList = new ObservableCollection<dbmlEquipementTree>();
        private ObservableCollection<dbmlEquipement> _GlobleEquipementList = new ObservableCollection<dbmlEquipement>();
        /// <summary>
        /// Flat equipment rows taken from the objdbmlEquipement part of each successful tree
        /// result; the tree-row setter searches it by EquipementId to keep the flat selection in
        /// step.
        /// </summary>
        private ObservableCollection<dbmlEquipement> _objdbmlEquipementList = new ObservableCollection<dbmlEquipement>();


        #endregion
        /// <summary>
        /// Rate row last captured by row validation or set through rowEquipementRate; the delete
        /// callback removes cached rates whose id equals this row's EquipementRateId.
        /// </summary>
        private dbmlEquipementRate _rowdbmlEquipementRate;
        /// <summary>
        /// Same row object captured at validation; after an insert, Refresh writes the new key from
        /// the service into it and adds it to the cache, and after an edit it replaces the cached
        /// entry with the same id.
        /// </summary>
        private dbmlEquipementRate _rowPkEquipementRate;
        /// <summary>
        /// Rate cache keyed by EquipementId; a fetch replaces only the entries of the selected
        /// equipment, so rates of equipment viewed earlier stay here and are counted by the tree
        /// delete check.
        /// </summary>
        private ObservableCollection<dbmlEquipementRate> _GlobleEquipementRateList = new ObservableCollection<dbmlEquipementRate>();
        /// <summary>
        /// Rates of the selected equipment only, rebuilt from the cache by Refresh,
        /// EquipementRateRefresh and Refresh_FocusedRowChanged.
        /// </summary>
        private ObservableCollection<dbmlEquipementRate> _objdbmlEquipementRateList = new ObservableCollection<dbmlEquipementRate>();
        /// <summary>
        /// Set true by the top-level add and false by add child, which copies the parent's
        /// ValidMonth into the new row.
        /// </summary>
        private bool _IsEnableValidity = true;
        private string _ViewTitle = "";


        /// <summary>
        /// Cleared in the finally blocks of RefreshData and the tree load callback and in several
        /// catch blocks.
        /// </summary>
        private bool _isBusy = false;
        private string _lblTitle;
        private int _businessProcessId;
        private bool _IsAddOperation = false;
        private bool _IsEditOperation = false;
        /// <summary>
        /// Rate grid row handle saved when a grid add or edit starts; the edit callback focuses it
        /// again, the insert callback moves it to the last row of the filtered list, and a
        /// confirmed delete lowers it by one.
        /// </summary>
        private int _intRowHandle = 0;
        /// <summary>
        /// This flag and the next are switched off by a grid edit and back on by row validation or
        /// by a focus change to a different rate.
        /// </summary>
        private bool _IsEnabledEquipmentBuilder = true;
        private bool _IsEnabledEquipmentDetail = true;

        private int _intGridOperation;
        /// <summary>
        /// True only between a grid add or edit command and the next validation, focus change to
        /// another rate, or Escape; row validation saves nothing while it is false.
        /// </summary>
        private bool _AllowGridEQPRateEdit = false;
        /// <summary>
        /// Kind of grid edit in progress: validation inserts only for a negative row handle with
        /// IsAddGrd set, and updates only for a handle of zero or more with IsEditGrd set.
        /// </summary>
        private bool IsAddGrd = false;
        private bool IsEditGrd = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = true;
        /// <summary>
        /// Rate grid used for focus and editor calls. It starts as a new, unnamed GridControl, so
        /// until a real grid is stored by add, edit or validation, the focus-change handler's name
        /// check fails and it leaves the flags alone.
        /// </summary>
        private GridControl _Propgrd = new GridControl();
        /// <summary>
        /// Tree row handle saved before add, edit or delete; the load and edit callbacks restore
        /// it, and the delete callback focuses the handle one above it.
        /// </summary>
        private int _TreeFocusRowHandle = 0;
        private int _intGroupParentId = 0;

        private bool _blnIsVisibleAddRefresh = true;
        /// <summary>
        /// Tree stored by cmdtrelstEquipementLoaded; the right-click handler declares a local of
        /// the same name, so it reads its parameter rather than this field.
        /// </summary>
        TreeListControl objTreeList = new TreeListControl();
        /// <summary>
        /// EquipementId read from the focused row of grdItem on a double-click.
        /// </summary>
        int intPkEquipmentId = 0;
        /// <summary>
        /// Name typed in the child window, kept apart from the row until Save copies it into
        /// EquipementName, so the duplicate check compares the typed text and a cancelled edit
        /// leaves the row's name as it was.
        /// </summary>
        string _strName;
        /// <summary>
        /// While false, ConfirmNavigationRequest lets navigation go ahead without asking.
        /// </summary>
        private bool _confirmNavigation;


        #region Item
        /// <summary>
        /// Raises no change notification; RefreshData reassigns it on a full reload and then copies
        /// it into the bound list, which is what the view sees.
        /// </summary>
        public ObservableCollection<dbmlEquipementTree> GlobledbmlEquipementTreeList
        {
            get { return _GlobledbmlEquipementTreeList; }
            set
            {
                _GlobledbmlEquipementTreeList = value;
            }
        }

        /// <summary>
        /// Setting a different tree row raises the change and then selects the flat row with the
        /// same EquipementId. That flat setter looks the tree row up again, finds the one already
        /// set, and the inequality test stops the round trip. Example: choosing tree row 7 selects
        /// flat row 7, which finds tree row 7 again and stops. If no flat row matches, the flat row
        /// becomes null and the rate grid is cleared.
        /// </summary>
        public dbmlEquipementTree objdbmlEquipementTreeRow
        {
            get { return _objdbmlEquipementTreeRow; }
            set
            {
                if (_objdbmlEquipementTreeRow != value)
                {
                    _objdbmlEquipementTreeRow = value;
                    this.RaisePropertyChanged("objdbmlEquipementTreeRow");
                    if (objdbmlEquipementList != null && objdbmlEquipementTreeRow != null)
                    {
                        objdbmlEquipementRow = objdbmlEquipementList.Where(item => item.EquipementId == objdbmlEquipementTreeRow.EquipementId).FirstOrDefault();
                    }

                }
            }
        }

        /// <summary>
        /// Assigned by RefreshData only when it is null; otherwise the same collection instance is
        /// refilled, so view bindings keep pointing at it.
        /// </summary>
        public ObservableCollection<dbmlEquipementTree> objdbmlEquipementTreeList
        {
            get { return _objdbmlEquipementTreeList; }
            set
            {
                _objdbmlEquipementTreeList = value;
                this.RaisePropertyChanged("objdbmlEquipementTreeList");
            }
        }

        public ObservableCollection<dbmlEquipement> GlobleEquipementList
        {
            get { return _GlobleEquipementList; }
            set
            {
                _GlobleEquipementList = value;
            }
        }

        /// <summary>
        /// Replaced wholesale on every successful tree result, so a flat row object selected
        /// earlier may no longer be in this list afterwards.
        /// </summary>
        public ObservableCollection<dbmlEquipement> objdbmlEquipementList
        {
            get { return _objdbmlEquipementList; }
            set
            {
                _objdbmlEquipementList = value;
                this.RaisePropertyChanged("objdbmlEquipementList");
            }
        }

        /// <summary>
        /// Besides keeping the tree selection in step, every real change refilters the rate grid
        /// from the cache through Refresh_FocusedRowChanged, so selecting equipment never calls the
        /// service for rates by itself.
        /// </summary>
        public dbmlEquipement objdbmlEquipementRow
        {
            get { return _objdbmlEquipementRow; }
            set
            {
                if (_objdbmlEquipementRow != value)
                {

                    _objdbmlEquipementRow = value;
                    this.RaisePropertyChanged("objdbmlEquipementRow");
                    if (objdbmlEquipementTreeList != null && objdbmlEquipementRow != null)
                    {
                        objdbmlEquipementTreeRow = objdbmlEquipementTreeList.Where(item => item.EquipementId == objdbmlEquipementRow.EquipementId).FirstOrDefault();
                    }
                    Refresh_FocusedRowChanged("dbmlEquipementRate");

                }
            }
        }
        /// <summary>
        /// No change notification; the view sees rates only through listEquipementRate.
        /// </summary>
        public ObservableCollection<dbmlEquipementRate> listGlobleEquipementRate
        {
            get { return _GlobleEquipementRateList; }
            set
            {
                _GlobleEquipementRateList = value;
            }
        }
        /// <summary>
        /// Raises a change only when the collection is replaced, as in the constructor; the refresh
        /// methods keep the same instance and pass it to GeneralColl.CopyCollection.
        /// </summary>
        public ObservableCollection<dbmlEquipementRate> listEquipementRate
        {
            get { return _objdbmlEquipementRateList; }
            set
            {
                _objdbmlEquipementRateList = value;
                this.RaisePropertyChanged("listEquipementRate");
            }
        }
        /// <summary>
        /// Only a real change raises the notification, so assigning the same row again is silent.
        /// </summary>
        public dbmlEquipementRate rowEquipementRate
        {
            get { return _rowdbmlEquipementRate; }
            set
            {
                if (_rowdbmlEquipementRate != value)
                {

                    _rowdbmlEquipementRate = value;
                    this.RaisePropertyChanged("rowEquipementRate");
                }
            }
        }

        /// <summary>
        /// Plain property with no notification; validation writes the backing field directly
        /// together with rowEquipementRate.
        /// </summary>
        public dbmlEquipementRate rowPkEquipementRate
        {
            get { return _rowPkEquipementRate; }
            set
            {
                _rowPkEquipementRate = value;
            }
        }

        public bool IsEnableValidity
        {
            get { return _IsEnableValidity; }
            set
            {
                _IsEnableValidity = value;
                this.RaisePropertyChanged("IsEnableValidity");
            }
        }
        #endregion
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        public string lblTitle
        {
            get { return _lblTitle; }
            set
            {
                _lblTitle = value;
                this.RaisePropertyChanged("lblTitle");
            }
        }
        /// <summary>
        /// Uses the expression overload of RaisePropertyChanged, so the property name follows
        /// renames.
        /// </summary>
        public Int32 BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                this.RaisePropertyChanged<Int32>(() => this.BusinessProcessId);

            }
        }

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                this._isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        /// <summary>
        /// No notification; Save reads it only to decide whether to stamp CreateId and CreateDate,
        /// while insert against edit is decided by EquipementId.
        /// </summary>
        public bool IsAddOperation
        {
            get { return _IsAddOperation; }
            set
            {
                _IsAddOperation = value;
            }
        }
        public bool IsEditOperation
        {
            get { return _IsEditOperation; }
            set
            {
                _IsEditOperation = value;
            }
        }

        /// <summary>
        /// No notification; the grid focus is moved to this value only by the rate edit callback.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        public bool IsEnabledEquipmentBuilder
        {
            get { return _IsEnabledEquipmentBuilder; }
            set
            {
                _IsEnabledEquipmentBuilder = value;
                this.RaisePropertyChanged("IsEnabledEquipmentBuilder");
            }
        }
        public bool IsEnabledEquipmentDetail
        {
            get { return _IsEnabledEquipmentDetail; }
            set
            {
                _IsEnabledEquipmentDetail = value;
                this.RaisePropertyChanged("IsEnabledEquipmentDetail");
            }
        }

        /// <summary>
        /// Bound so the rate grid allows editing only while a grid add or edit is in progress.
        /// </summary>
        public bool AllowGridEQPRateEdit
        {
            get { return _AllowGridEQPRateEdit; }
            set
            {
                _AllowGridEQPRateEdit = value;
                this.RaisePropertyChanged("AllowGridEQPRateEdit");
            }
        }


        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                this.RaisePropertyChanged("IsVisibleAdd");
            }
        }

        /// <summary>
        /// Set by the tree right-click handler: true when a real row is focused, false otherwise.
        /// </summary>
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                this.RaisePropertyChanged("IsVisibleOther");
            }
        }



        /// <summary>
        /// Private wrapper around _Propgrd with no notification; the view never binds to it.
        /// </summary>
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                _Propgrd = value;
            }
        }


        public int GridOperation
        {
            get { return _intGridOperation; }
            set { _intGridOperation = value; }
        }

        /// <summary>
        /// Raises a change so the view can follow it, although the callbacks also set the tree's
        /// FocusedRowHandle directly.
        /// </summary>
        public int TreeFocusRowHandle
        {
            get { return _TreeFocusRowHandle; }
            set
            {
                _TreeFocusRowHandle = value;
                this.RaisePropertyChanged("TreeFocusRowHandle");
            }
        }

        public int GroupParentId
        {
            get { return _intGroupParentId; }
            set
            {
                _intGroupParentId = value;
                this.RaisePropertyChanged("GroupParentId");

            }
        }

        /// <summary>
        /// Text bound to the child window's name field; Add and Add Child clear it and Edit loads
        /// it from the selected row.
        /// </summary>
        public string Name
        {
            get { return _strName; }
            set
            {
                _strName = value;
                this.RaisePropertyChanged("Name");
            }
        }

        public bool IsVisibleAddRefresh
        {
            get { return _blnIsVisibleAddRefresh; }
            set
            {
                _blnIsVisibleAddRefresh = value;
                this.RaisePropertyChanged("IsVisibleAddRefresh");
            }
        }

        #region Constructor

        /// <summary>
        /// Wires every command and starts the first asynchronous tree load; the result is handled
        /// in EquipementTreeGetAllCompleted, which selects the first tree row.
        /// </summary>
        public EquipmentViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {

            try
            {


                #region Initialization

                // cmdGDLoad and cmdtrelstEquipementLoaded capture the child window and the tree
                // control when the view raises them.
                cmdGDLoad = new RelayCommand<object>(oncmdGDLoad);
                cmdbbtnAdd = new DelegateCommand<object>(oncmdbbtnAdd);
                cmdbbtnAddChild = new DelegateCommand<object>(oncmdbbtnAddChild);
                cmdbbtnEdit = new DelegateCommand<object>(oncmdbbtnEdit);
                cmdbbtnDelete = new DelegateCommand<object>(oncmdbbtnDelete);
                cmdbbtnRefresh = new DelegateCommand<object>(oncmdbbtnRefresh);
                cmdbtnSave = new DelegateCommand<object>(oncmdbtnSave);
                cmdbtnCancel = new DelegateCommand<object>(oncmdbtnCancel);
                cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
                cmdtrelstEquipementLoaded = new RelayCommand<object>(oncmdtrelstEquipementLoaded);
                // Starts the initial load as soon as the tree commands exist.
                Agent.EquipementTreeGetAll(EquipementTreeGetAllCompleted);

                //~~Equipment Rates~~~~~~~~~~~~~~~~~~~~~~~~~~
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
                cmdMouseRightButtonUpEQpRate = new DelegateCommand<object>(oncmdMouseRightButtonUpEQPRate);
                cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
                // These three take the grid's event arguments, so validation can set IsValid and
                // the focus handler can compare the old and new rows.
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);

                // Replaces the collections built by the field initializers; assigning
                // listEquipementRate raises its change so the grid binds to this instance.
                this.rowEquipementRate = new dbmlEquipementRate();
                this.listGlobleEquipementRate = new ObservableCollection<dbmlEquipementRate>();
                this.listEquipementRate = new ObservableCollection<dbmlEquipementRate>();

                #endregion

            }
            catch (Exception ex)
            {
                // Any failure while wiring commands is shown in a message box instead of failing
                // view model construction.
                this.isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Function


        /// <summary>
        /// Returns false when another tree row, not the one with id intId, under the same parent as
        /// the selected tree row has the same name, ignoring case and surrounding spaces. Example:
        /// "Pump " and "PUMP" under parent 3 clash, but the same name under parent 4 is allowed.
        /// Excluding intId lets an edit keep its own name; a new row has id 0, so any saved row can
        /// clash with it. If the query throws, for example on a null EquipementName, the message is
        /// shown and true is returned.
        /// </summary>
        private bool EquipementNameValidate(string strName, int intId)
        {
            bool isSave = true;
            ObservableCollection<dbmlEquipementTree> _objUserDup = null;
            try
            {
                // The parent is taken from objdbmlEquipementTreeRow, which Add and Add Child set
                // before the dialog opens, so the check runs among the new row's future siblings.
                _objUserDup = new ObservableCollection<dbmlEquipementTree>(objdbmlEquipementTreeList.Where(t => t.EquipementId != intId).Where(t => t.EquipementName.ToUpper().Trim() == strName.ToUpper().Trim()).Where(t => t.ParentEquipementId == objdbmlEquipementTreeRow.ParentEquipementId));
                if (_objUserDup != null && _objUserDup.Count > 0) { isSave = false; }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return isSave;
        }

        /// <summary>
        /// Needs objEquipmentChild already registered by cmdGDLoad.
        /// </summary>
        private void ShowChildWindow()
        {
            objEquipmentChild.ShowHandlerDialog();
        }

        /// <summary>
        /// Applies one tree service result to the master list by mode, then refreshes the bound
        /// list. With blnRefresh and table name "flag" it replaces the master list with the
        /// result's tree. Otherwise it appends the returned row for an add, swaps it in at the old
        /// position for an edit, or removes rows with intGlobleEquipementId for a delete. A status
        /// other than 1 shows the error and changes nothing, and the finally block clears isBusy
        /// even on that early return.
        /// </summary>
        private void RefreshData(returndbmlEquipementTree objdbmlEquipementTree, bool blnAddNew, bool blnEditNew, bool blnDeleteNew, bool blnRefresh = false, string strTableName = "")
        {
            int intIndex = -1;
            List<dbmlEquipementTree> objLit = null;
            dbmlEquipementTree objdbmlEquipTreeDelete = null;
            try
            {

                // A StatusId of 1 is treated as success here and in every callback in this class;
                // any other value shows the Status text.
                if (objdbmlEquipementTree.objdbmlStatus.StatusId != 1)
                {
                    // Error
                    commonStatic.MessageBoxError(objdbmlEquipementTree.objdbmlStatus.Status);
                    return;
                }
                // The flat list is replaced on every successful call, whatever the mode, so the
                // tree-to-flat lookups always use the latest server data.
                objdbmlEquipementList = objdbmlEquipementTree.objdbmlEquipement;

                if (GlobledbmlEquipementTreeList == null)
                {
                    GlobledbmlEquipementTreeList = new ObservableCollection<dbmlEquipementTree>();
                }
                if (objdbmlEquipementTreeList == null)
                {
                    objdbmlEquipementTreeList = new ObservableCollection<dbmlEquipementTree>();
                }
                if (blnRefresh)
                {
                    // Compared lowercased and trimmed, so the "Flag" passed by the load callback
                    // matches; any other name with blnRefresh set changes nothing in the master
                    // list but still copies it.
                    if (strTableName.ToLower().Trim() == "flag")
                    {
                        if (GlobledbmlEquipementTreeList != null && GlobledbmlEquipementTreeList.Count > 0)
                        {
                            // Copied to a List first so the loop below does not enumerate the
                            // collection it is removing from.
                            objLit = GlobledbmlEquipementTreeList.ToList();
                            if (objLit.Count > 0)
                            {
                                // Empty the GlobleList
                                foreach (dbmlEquipementTree objDelete in objLit)
                                {
                                    GlobledbmlEquipementTreeList.Remove(objDelete);
                                }
                            }
                        }
                        // The master field now points at the service's own collection; the emptied
                        // old collection is left for anything still holding it.
                        GlobledbmlEquipementTreeList = objdbmlEquipementTree.objdbmlEquipementTree;
                    }

                }
                else
                {

                    // Add New
                    if (blnAddNew)
                    {
                        // An insert result carries the new row first; FirstOrDefault adds null if
                        // the result's tree is empty.
                        GlobledbmlEquipementTreeList.Add(objdbmlEquipementTree.objdbmlEquipementTree.FirstOrDefault());
                    }
                    // Edit New
                    if (blnEditNew)
                    {
                        // Every match is removed and the index of the last one is kept. Example:
                        // master [A(1), B(5), C(9)] while editing id 5 gives index 1, removal
                        // leaves [A, C], the append gives [A, C, B'], and Move(2, 1) restores [A,
                        // B', C]. If no row has the id, the index stays -1 and the move throws
                        // after the append, ending in the catch message.
                        objLit = GlobledbmlEquipementTreeList.Where(item => item.EquipementId == intGlobleEquipementId).ToList();
                        intIndex = -1;
                        foreach (dbmlEquipementTree objUpdate in objLit)
                        {
                            objdbmlEquipTreeDelete = objUpdate;
                            intIndex = GlobledbmlEquipementTreeList.IndexOf(objdbmlEquipTreeDelete);
                            GlobledbmlEquipementTreeList.Remove(objdbmlEquipTreeDelete);
                        }
                        GlobledbmlEquipementTreeList.Add(objdbmlEquipementTree.objdbmlEquipementTree.FirstOrDefault());
                        GlobledbmlEquipementTreeList.Move(GlobledbmlEquipementTreeList.Count - 1, intIndex);

                    }
                    // Delete New
                    if (blnDeleteNew)
                    {
                        // A delete result is not read here; rows are removed by the id captured
                        // when the delete was confirmed.
                        objLit = GlobledbmlEquipementTreeList.Where(item => item.EquipementId == intGlobleEquipementId).ToList();
                        foreach (dbmlEquipementTree objDelete in objLit)
                        {
                            objdbmlEquipTreeDelete = objDelete;
                            GlobledbmlEquipementTreeList.Remove(objdbmlEquipTreeDelete);
                        }
                    }

                }

                // Runs for all three modes and the reload, so the bound list always ends up
                // matching the master list after a successful result.
                GeneralColl<dbmlEquipementTree>.CopyCollection(GlobledbmlEquipementTreeList, objdbmlEquipementTreeList);


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Runs even after the early status return.
                this.isBusy = false;
            }

        }

        #endregion

        #region Command------------tree Equipment--------------

        /// <summary>
        /// Handlers for these commands cast their parameter to the control they expect, such as the
        /// tree, the grid or the child window, so the view must pass that control as the command
        /// parameter.
        /// </summary>
        public RelayCommand<object> cmdGDLoad { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdbbtnAdd { get; private set; }
        public ICommand cmdbbtnAddChild { get; private set; }
        public ICommand cmdbbtnEdit { get; private set; }
        public ICommand cmdbbtnDelete { get; private set; }
        public ICommand cmdbtnSave { get; private set; }
        public ICommand cmdbtnCancel { get; private set; }
        public ICommand cmdbbtnRefresh { get; private set; }
        public RelayCommand<object> cmdtrelstEquipementLoaded { get; private set; }


        //------------Equipment Rates----------------
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUpEQpRate { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        /// <summary>
        /// Typed relay commands that receive the grid's own event arguments rather than a control.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        #endregion

        #region Command Function

        /// <summary>
        /// Any parameter that is not an EquipmentChild is ignored and the previously stored window,
        /// if any, stays in place.
        /// </summary>
        private void oncmdGDLoad(object obj)
        {
            if (obj is EquipmentChild)
            {
                objEquipmentChild = obj as EquipmentChild;
            }
        }

        /// <summary>
        /// Prepares a new sibling of the focused tree row and opens the dialog. The new row takes
        /// the focused row's ParentEquipementId; with parent 0, or nothing selected, LevelNo and
        /// SrNo are 0. Otherwise both are the focused row's values plus one: focused row with
        /// parent 8, LevelNo 2, SrNo 4 gives a new row with parent 8, LevelNo 3, SrNo 5. A null
        /// LevelNo or SrNo stays null through the lifted addition.
        /// </summary>
        private void oncmdbbtnAdd(object obj)
        {
            int intParentEqpId = 0;
            Nullable<int> intParLvlNo = 0;
            Nullable<int> intParSrNo = 0;

            try
            {
                IsAddOperation = true;
                IsEditOperation = false;

                IsEnableValidity = true;
                Name = "";



                // A parameter that is not a TreeListControl throws here, and a null parameter
                // throws on the next line; both end in the catch message before any row is
                // created.
                objTreeControl = (TreeListControl)obj;
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;

                if (objdbmlEquipementTreeRow != null)
                {
                    intParentEqpId = objdbmlEquipementTreeRow.ParentEquipementId;

                    intParLvlNo = objdbmlEquipementTreeRow.LevelNo;
                    intParSrNo = objdbmlEquipementTreeRow.SrNo;
                }

                // Replacing the selection runs the tree-row setter, which looks for a flat row
                // with id 0 and, when none matches, clears the rate grid while the dialog is open.
                objdbmlEquipementTreeRow = new dbmlEquipementTree();

                objdbmlEquipementTreeRow.ParentEquipementId = intParentEqpId;

                if (intParentEqpId == 0)
                {
                    objdbmlEquipementTreeRow.LevelNo = 0;
                    objdbmlEquipementTreeRow.SrNo = 0;
                }
                else
                {
                    objdbmlEquipementTreeRow.LevelNo = intParLvlNo + 1;
                    objdbmlEquipementTreeRow.SrNo = intParSrNo + 1;
                }
                // Only the date part is stored as the update date for a new row.
                objdbmlEquipementTreeRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlEquipementTreeRow.UpdateDate = DateTime.Now.Date;
                // The dialog stays open until Save succeeds in a callback or Cancel is pressed.
                ShowChildWindow();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares a child of the focused tree row: its parent is the focused EquipementId,
        /// LevelNo and SrNo are the focused row's values plus one, and it inherits ValidMonth.
        /// Example: focused id 12 with LevelNo 1, SrNo 3 and ValidMonth null first gets ValidMonth
        /// 0 on itself, then the child gets parent 12, LevelNo 2, SrNo 4, ValidMonth 0. SrNo is
        /// read with .Value, so a null SrNo throws and is reported, while a null LevelNo gives a
        /// null LevelNo.
        /// </summary>
        private void oncmdbbtnAddChild(object obj)
        {
            Nullable<int> intParentEqpId = 0;
            Nullable<int> intParLvlNo = 0;
            Nullable<int> intParSrNo = 0;
            Nullable<int> intParValidMon = 0;

            try
            {
                IsAddOperation = true;
                IsEditOperation = false;

                IsEnableValidity = false;
                Name = "";

                objTreeControl = (TreeListControl)obj;
                // With nothing selected it returns here, after the add flags and Name were already
                // reset above.
                if (objdbmlEquipementTreeRow == null)
                {
                    return;
                }
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;

                if (objdbmlEquipementTreeRow != null)
                {
                    intParentEqpId = objdbmlEquipementTreeRow.EquipementId;
                    intParLvlNo = objdbmlEquipementTreeRow.LevelNo;
                    intParSrNo = objdbmlEquipementTreeRow.SrNo;

                    if (objdbmlEquipementTreeRow.ValidMonth == null)
                    {
                        // The null ValidMonth is replaced on the focused row object itself, not on
                        // a copy; a later reload from Cancel brings back the server value.
                        objdbmlEquipementTreeRow.ValidMonth = 0;
                    }
                    intParValidMon = objdbmlEquipementTreeRow.ValidMonth;
                }

                objdbmlEquipementTreeRow = new dbmlEquipementTree();
                objdbmlEquipementTreeRow.ParentEquipementId = (int)intParentEqpId;
                objdbmlEquipementTreeRow.ValidMonth = intParValidMon;
                objdbmlEquipementTreeRow.LevelNo = intParLvlNo + 1;
                objdbmlEquipementTreeRow.SrNo = intParSrNo.Value + 1;
                objdbmlEquipementTreeRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlEquipementTreeRow.UpdateDate = DateTime.Now.Date;
                ShowChildWindow();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Edits the selected tree row object in place and opens the dialog with its name copied
        /// into Name; without a selection nothing happens. Because the row is edited in place,
        /// Cancel reloads the whole tree to bring back server values.
        /// </summary>
        private void oncmdbbtnEdit(object obj)
        {

            try
            {
                IsAddOperation = false;
                IsEditOperation = true;
                objTreeControl = (TreeListControl)obj;
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;

                if (objdbmlEquipementTreeRow != null)
                {
                    // Saved so the edit callback can find and replace this row in the master list.
                    intGlobleEquipementId = (int)objdbmlEquipementTreeRow.EquipementId;

                    Name = objdbmlEquipementTreeRow.EquipementName;
                    // Stamped with the full current time, where the add commands store the date
                    // only.
                    objdbmlEquipementTreeRow.UpdateDate = DateTime.Now;
                    objdbmlEquipementTreeRow.UpdateId = SecurityInfoClient.UserId;
                    ShowChildWindow();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected tree row after confirmation, refusing when it has child rows in the
        /// tree or any rates in the cache. The rate count only sees rates fetched into
        /// listGlobleEquipementRate so far. Example: equipment 5 whose rates were loaded earlier
        /// with two entries is refused; equipment whose rates were never fetched passes this check.
        /// A null parameter returns before anything is checked.
        /// </summary>
        private void oncmdbbtnDelete(object obj)
        {

            try
            {
                if (obj == null)
                {
                    return;
                }

                if (objdbmlEquipementTreeRow != null)
                {
                    int intEquipementId = Convert.ToInt32(objdbmlEquipementTreeRow.EquipementId);

                    // Children are found by ParentEquipementId equal to the selected id, over the
                    // bound tree list.
                    ObservableCollection<dbmlEquipementTree> objdbmlEquipChild = new ObservableCollection<dbmlEquipementTree>(objdbmlEquipementTreeList.Where(item => item.ParentEquipementId == intEquipementId));
                    int intEquipementRateCount = (listGlobleEquipementRate.Where(a => a.EquipementId == intEquipementId)).Count();

                    if (objdbmlEquipChild.Count > 0 || intEquipementRateCount > 0)
                    {

                        commonStatic.MessageBoxInformation("This Equipment should not be deleted, it is linked with child record available.");
                    }
                    else
                    {
                        if (objdbmlEquipementTreeList.Count > 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to delete?") == MessageBoxResult.Yes)
                            {
                                // The id and focus handle are stored only after the user confirms,
                                // just before the service call.
                                intGlobleEquipementId = Convert.ToInt32(objdbmlEquipementTreeRow.EquipementId);
                                objTreeControl = (TreeListControl)obj;
                                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;
                                Agent.EquipementTreeDelete(intEquipementId, EquipementTreeDeleteCompleted);
                            }
                        }
                    }
                    // Whatever happened above, including a declined delete or a refusal, an empty
                    // rate grid makes the selected flat row a fresh dbmlEquipement carrying only
                    // this id and fetches its rates from the service, so the grid fills if that
                    // equipment has rates.
                    if (listEquipementRate.Count == 0)
                    {
                        objdbmlEquipementRow = new dbmlEquipement();
                        objdbmlEquipementRow.EquipementId = intEquipementId;
                        RefreshEquipementRate();
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the whole tree from the service; a null parameter does nothing.
        /// </summary>
        private void oncmdbbtnRefresh(object obj)
        {

            try
            {
                if (obj == null)
                {
                    return;
                }
                Agent.EquipementTreeGetAll(EquipementTreeGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates the dialog in this order: non-blank Name, Name unique under the same parent,
        /// non-blank EquipementCode. It then stamps office, database and name and sends the row to
        /// the service. EquipementId above 0 means edit, otherwise insert; IsAddOperation only
        /// decides the creation stamps. Each failure shows a message and leaves the dialog open,
        /// and the success callbacks close it.
        /// </summary>
        private void oncmdbtnSave(object obj)
        {

            try
            {


                if (objdbmlEquipementTreeRow != null)
                {
                    if (Name == null || Name.Trim() == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Equipment Name Blank Not Allowed");
                        return;
                    }
                    if (this.EquipementNameValidate(Name, objdbmlEquipementTreeRow.EquipementId))
                    {

                        if (objdbmlEquipementTreeRow.EquipementCode == null || objdbmlEquipementTreeRow.EquipementCode.Trim() == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Equipment Code Blank Not Allowed");
                            return;
                        }
                        // OfficeId, DbId and the typed Name are written into the row only after
                        // all checks pass, so a refused save leaves them unchanged.
                        objdbmlEquipementTreeRow.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlEquipementTreeRow.DbId = (byte)SecurityInfoClient.DBId;
                        objdbmlEquipementTreeRow.EquipementName = Name;
                        if (IsAddOperation)
                        {
                            objdbmlEquipementTreeRow.CreateId = SecurityInfoClient.UserId;
                            objdbmlEquipementTreeRow.CreateDate = DateTime.Now.Date;

                        }
                        if (objdbmlEquipementTreeRow.EquipementId > 0)
                        {
                            Agent.EquipementTreeEdit(objdbmlEquipementTreeRow, EquipementTreeEditCompleted);
                        }
                        else
                        {
                            Agent.EquipementTreeInsert(objdbmlEquipementTreeRow, EquipementTreeInsertCompleted);
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Duplicate Equipment Name Not Allowed " );

                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the whole tree before hiding the dialog, which throws away changes already
        /// written into the selected row object, such as the stamps set by Edit or the ValidMonth
        /// default set by Add Child.
        /// </summary>
        private void oncmdbtnCancel(object obj)
        {
            try
            {
                Agent.EquipementTreeGetAll(EquipementTreeGetAllCompleted);
                objEquipmentChild.HideHandlerDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Shows the other context menu items only when a real row is focused, meaning a handle of
        /// 0 or more in the tree or grid. The control kind is matched by the exact runtime type
        /// name, so any other type, including a subclass with a different name, leaves
        /// IsVisibleOther unchanged.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type objType = obj.GetType();
                    if (objType.Name == "TreeListControl")
                    {
                        // This local hides the objTreeList field; the stored tree is not touched
                        // here.
                        TreeListControl objTreeList = (TreeListControl)obj;
                        if (objTreeList != null)
                        {
                            if (objTreeList.View.FocusedRowHandle >= 0)
                            {
                                IsVisibleOther = true;
                            }
                            else
                            {
                                IsVisibleOther = false;
                            }
                        }
                    }
                    else if (objType.Name == "GridControl")
                    {
                        GridControl objGridCtrl = (GridControl)obj;
                        if (objGridCtrl != null)
                        {
                            if (objGridCtrl.View.FocusedRowHandle >= 0)
                            {
                                IsVisibleOther = true;
                            }
                            else
                            {
                                IsVisibleOther = false;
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
        /// Keeps the tree passed when the tree raises its loaded command; other parameter types are
        /// ignored.
        /// </summary>
        private void oncmdtrelstEquipementLoaded(object obj)
        {
            if (obj is TreeListControl)
            {
                objTreeList = obj as TreeListControl;
            }
        }


        //------------------Equipment Rates--------------------

        private void RefreshEquipementRate()
        {
            // Fetches the selected equipment's rates synchronously and, on status 1, replaces that
            // equipment's entries in the cache. It expects objdbmlEquipementRow to be non-null,
            // since its EquipementId is read before the call.
            returndbmlEquipementRate _EquipementRate = Agent.EquipementRateGetByEquipmentId(objdbmlEquipementRow.EquipementId);
            if (_EquipementRate.objdbmlStatus.StatusId == 1)
            {
                EquipementRateRefresh(_EquipementRate);
            }
            else
            {
                commonStatic.MessageBoxError(_EquipementRate.objdbmlStatus.Status);
            }
        }

        /// <summary>
        /// Starts adding a rate row in the grid: requires both a tree and a flat selection, saves
        /// the grid and its focused handle, moves focus to the WefDate column of a negative row
        /// handle and opens the editor. Row validation later treats the negative handle with
        /// IsAddGrd set as an insert.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (objdbmlEquipementTreeRow == null)
                {
                    return;
                }

                if (objdbmlEquipementRow == null)
                {
                    return;
                }



                rowEquipementRate = new dbmlEquipementRate();

                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["WefDate"];
                // The edit flags are set only after this focus move; if the move raises
                // cmdFocusedRowChanged for a different rate, that handler clears them, and setting
                // them afterwards keeps the add active.
                grd.View.FocusedRowHandle = -Int32.MaxValue;
                AllowGridEQPRateEdit = true;
                IsAddGrd = true;
                IsEditGrd = false;

                grd.View.ShowEditor();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts editing the focused rate row in place: saves the grid and handle, focuses
        /// WefDate, disables the equipment panels until validation or a focus change, and marks the
        /// edit as an update.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (objdbmlEquipementTreeRow == null)
                {
                    return;
                }

                if (objdbmlEquipementRow == null)
                {
                    return;
                }

                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["WefDate"];
                this.IsEnabledEquipmentBuilder = false;
                this.IsEnabledEquipmentDetail = false;

                AllowGridEQPRateEdit = true;
                IsAddGrd = false;
                IsEditGrd = true;

                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the first selected rate after confirmation; the parameter must be an
        /// ObservableCollection&lt;object&gt; of selected rows. Any other type makes the copy
        /// constructor throw and ends in the catch message. Rows with id 0, not yet saved, are
        /// skipped. A declined delete reloads the rates from the service.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {

                if (obj != null)
                {
                    if (objdbmlEquipementTreeRow == null)
                    {
                        return;
                    }

                    if (objdbmlEquipementRow == null)
                    {
                        return;
                    }

                    ObservableCollection<object> objCol = new ObservableCollection<object>(obj as ObservableCollection<object>);

                    dbmlEquipementRate objTemp = (dbmlEquipementRate)objCol.FirstOrDefault();
                    if (objTemp != null)
                    {
                        if (objTemp.EquipementRateId > 0)
                        {
                            int rowDelete = objTemp.EquipementRateId;

                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                // The delete callback removes cached entries whose id matches
                                // rowEquipementRate, not objTemp, so the two need to refer to the
                                // same rate.
                                Agent.EquipementRateDelete(rowDelete, EquipementRateDeleteCompleted);
                                intRowHandle = intRowHandle - 1;
                            }
                            else
                            {
                                RefreshEquipementRate();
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
        /// Reloads the selected equipment's rates from the service; a null parameter does nothing.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {

                if (obj != null)
                    RefreshEquipementRate();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the cursor back into the named column of the stored grid and reopens its editor, as
        /// after a rejected effective date.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            this.propGrd.CurrentColumn = this.propGrd.Columns[strColumnFieldName];
            this.propGrd.View.ShowEditor();
        }


        /// <summary>
        /// Saves a rate row when the grid validates it, but only for the grid named
        /// grdEquipementRate while an add or edit is allowed. The row gets the selected equipment's
        /// id, is rejected when another cached rate of that equipment has the same WefDate, and is
        /// then inserted or updated after the user confirms. Declining either prompt reloads the
        /// rates, dropping the typed values. In every case except a rejected date, editing is
        /// switched off and the equipment panels are enabled again afterwards.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            int intsppMonth = 0;
            try
            {
                if (propGrd == null)
                {
                    return;
                }

                if (obj != null)
                {
                    // The grid is taken from the event source, so later focus calls use the grid
                    // that raised validation.
                    this.propGrd = (GridControl)obj.OriginalSource;
                    rowEquipementRate = _rowPkEquipementRate = (dbmlEquipementRate)obj.Row;
                    if (this.propGrd.Name == "grdEquipementRate" && AllowGridEQPRateEdit == true)
                    {
                        if (rowEquipementRate != null)
                        {
                            rowEquipementRate.EquipementId = objdbmlEquipementRow.EquipementId;

                            // Counts cached rates of the same equipment with the same WefDate and
                            // a different id. Example: saved rate 4 dated d, and a new row with id
                            // 0 dated d, gives a count of 1 and the row is rejected; editing rate
                            // 4 itself excludes it and passes.
                            intsppMonth = this.listGlobleEquipementRate.Where(a => a.WefDate == rowEquipementRate.WefDate && a.EquipementId == objdbmlEquipementRow.EquipementId && a.EquipementRateId != rowEquipementRate.EquipementRateId).ToList().Count;
                            if (intsppMonth >= 1)
                            {
                                commonStatic.MessageBoxInformation("Effective Date already exists.");
                                obj.IsValid = false;
                                this.SetFocusedGridColumn("WefDate");
                                // Returns before the flags are reset, so editing stays allowed and
                                // the panels stay disabled while the user corrects the date.
                                return;
                            }

                            // A negative handle is the new row started by the add command; a
                            // handle of 0 or more is an existing row.
                            if (obj.RowHandle < 0)
                            {
                                if (IsAddGrd == true)
                                {
                                    if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                    {
                                        Agent.EquipementRateInsert(this.rowEquipementRate, EquipementRateInsertCompleted);
                                    }
                                    else
                                    {
                                        RefreshEquipementRate();
                                    }
                                }
                            }
                            else
                            {
                                if (IsEditGrd == true)
                                {
                                    if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                    {
                                        Agent.EquipementRateEdit(this.rowEquipementRate, EquipementRateEditCompleted);
                                    }
                                    else
                                    {
                                        RefreshEquipementRate();
                                    }
                                }
                            }
                        }
                    }
                }
                AllowGridEQPRateEdit = false;
                this.IsEnabledEquipmentBuilder = true;
                this.IsEnabledEquipmentDetail = true;


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Treats a move to a different rate as abandoning any grid edit: it clears the edit flags
        /// and re-enables the equipment panels. Ids are compared only when the stored grid is
        /// grdEquipementRate; otherwise both stay 0 and nothing is reset. Moving between two
        /// unsaved rows, both with id 0, also resets nothing.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                if (propGrd != null)
                {
                    int intEIdo = 0;
                    int intEIdn = 0;
                    if (this.propGrd.Name == "grdEquipementRate")
                    {
                        if (obj.NewRow is dbmlEquipementRate)
                        {
                            dbmlEquipementRate _objNewRow = obj.NewRow as dbmlEquipementRate;
                            intEIdo = _objNewRow.EquipementRateId;

                        }
                        if (obj.OldRow is dbmlEquipementRate)
                        {
                            dbmlEquipementRate _objOldRow = obj.OldRow as dbmlEquipementRate;
                            intEIdn = _objOldRow.EquipementRateId;
                        }
                    }
                    if (intEIdo != intEIdn)
                    {
                        AllowGridEQPRateEdit = false;
                        // Chained assignment: both panels are enabled and both edit kinds are
                        // cleared.
                        this.IsEnabledEquipmentBuilder = IsEnabledEquipmentDetail = true;
                        IsEditGrd = this.IsAddGrd = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Escape cancels the grid edit and rebuilds the visible rates from the cache without a
        /// service call. Enter in the Rate column of the last visible row commits the row, so
        /// finishing the final cell runs row validation. Example: with VisibleRowCount 5, only
        /// focused handle 4 commits.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    this.IsAddGrd = false;
                    this.IsEditGrd = false;
                    this.AllowGridEQPRateEdit = false;
                    Refresh_FocusedRowChanged("dbmlEquipementRate");
                }
                if (obj.Key == Key.Enter)
                {
                    if (propGrd != null)
                    {
                        if (this.propGrd.View != null)
                        {
                            if (this.propGrd.CurrentColumn == this.propGrd.Columns["Rate"])
                            {
                                if (this.propGrd.View.FocusedRowHandle == this.propGrd.VisibleRowCount - 1)
                                {
                                    this.propGrd.View.CommitEditing(true, true);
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

        private void oncmdMouseRightButtonUpEQPRate(object obj)
        {
            try
            {
                if (obj != null)
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On a double-click on the grid named grdItem with a real focused row, it loads the rates
        /// of that row's equipment. The cell value must box an int, since the unboxing cast throws
        /// for any other type.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (obj != null)
                {
                    GridControl grdObj = new GridControl();
                    grdObj = obj as GridControl;
                    Type objType = obj.GetType();

                    if (objType.Name == "GridControl")
                    {
                        if (grdObj.Name == "grdItem")
                        {
                            if (grdObj.View.FocusedRowHandle >= 0 && grdObj.GetFocusedRowCellValue("EquipementId") != null)
                            {
                                intPkEquipmentId = (int)grdObj.GetFocusedRowCellValue("EquipementId");
                                // The id is written into the current equipment row object rather
                                // than selecting another row, so neither property setter runs;
                                // RefreshEquipementRate then fetches and filters by this id.
                                objdbmlEquipementRow.EquipementId = 0;
                                objdbmlEquipementRow.EquipementId = intPkEquipmentId;

                                RefreshEquipementRate();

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
        /// Applies one rate service result to the cache and rebuilds the visible rates. A null
        /// result does nothing and a bad status shows the error. An insert takes the new key from
        /// objPKTable and appends the captured row. An edit swaps it in at the old position. A
        /// delete removes entries with rowEquipementRate's id. Then the rates of the selected
        /// equipment are filtered into listEquipementRate.
        /// </summary>
        private void Refresh(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {

            dbmlEquipementRate TempdbmlEquipementRate;
            int intIndex = -1;
            List<dbmlEquipementRate> objLit = null;
            ObservableCollection<dbmlEquipementRate> objdbmlEquipementRateList;
            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    return;
                }

                if (blnAdd)
                {
                    // The server's new primary key goes into the captured row object before it
                    // enters the cache, so later edits and deletes find it by id.
                    rowPkEquipementRate.EquipementRateId = objReturndbml.objPKTable.PKTableId;

                    listGlobleEquipementRate.Add(rowPkEquipementRate);
                }

                if (blnEdit)
                {
                    // Keeps the old position. Example: cache [r3, r8, r9] editing r8 gives index
                    // 1, removal leaves [r3, r9], the append gives [r3, r9, r8'], and Move(2, 1)
                    // restores [r3, r8', r9]. If no cached rate has the id, IndexOf gives -1 and
                    // RemoveAt throws into the catch message.
                    TempdbmlEquipementRate = listGlobleEquipementRate.Where(it => it.EquipementRateId == rowPkEquipementRate.EquipementRateId).FirstOrDefault();
                    intIndex = listGlobleEquipementRate.IndexOf(TempdbmlEquipementRate);
                    listGlobleEquipementRate.RemoveAt(intIndex);
                    listGlobleEquipementRate.Add(rowPkEquipementRate);
                    listGlobleEquipementRate.Move(listGlobleEquipementRate.Count - 1, intIndex);
                }

                if (blnDelete)
                {
                    objLit = listGlobleEquipementRate.Where(item1 => item1.EquipementRateId == rowEquipementRate.EquipementRateId).ToList();
                    foreach (dbmlEquipementRate objUpdate in objLit)
                    {
                        listGlobleEquipementRate.Remove(objUpdate);
                    }
                }

                // The filter runs even when no mode flag is set, so the call also just refreshes
                // the visible rates.
                objdbmlEquipementRateList = new ObservableCollection<dbmlEquipementRate>(listGlobleEquipementRate.Where(t => t.EquipementId == objdbmlEquipementRow.EquipementId));
                GeneralColl<dbmlEquipementRate>.CopyCollection(objdbmlEquipementRateList, listEquipementRate);


            }
            catch (Exception ex)
            {
                this.isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces the selected equipment's cached rates with the fetched ones and rebuilds the
        /// visible list; rates of other equipment stay cached. Example: cache holds rates for
        /// equipment 2 and 5 with 5 selected, so 5's entries are removed, the fetched ones
        /// appended, and 2's kept. Fetched rates are appended without checking their EquipementId;
        /// the filter then shows only those of the selected id. A null result skips the replacement
        /// but still filters.
        /// </summary>
        private void EquipementRateRefresh(returndbmlEquipementRate EquipementRate)
        {
            dbmlEquipementRate _dbmlEquipementRate;
            List<dbmlEquipementRate> _objdlist;
            List<dbmlEquipementRate> _objllist;
            ObservableCollection<dbmlEquipementRate> _objdbmlEquipementRateListCopy;

            try
            {
                if (EquipementRate != null && listGlobleEquipementRate != null)
                {
                    _objllist = listGlobleEquipementRate.Where(item4 => item4.EquipementId == objdbmlEquipementRow.EquipementId).ToList();
                    foreach (dbmlEquipementRate islList in _objllist)
                    {
                        _dbmlEquipementRate = islList;
                        listGlobleEquipementRate.Remove(_dbmlEquipementRate);
                    }

                    _objdlist = EquipementRate.objdbmlEquipementRate.ToList<dbmlEquipementRate>();

                    foreach (dbmlEquipementRate dlist in _objdlist)
                    {
                        _dbmlEquipementRate = dlist;
                        listGlobleEquipementRate.Add(_dbmlEquipementRate);
                    }
                }

                _objdbmlEquipementRateListCopy = new ObservableCollection<dbmlEquipementRate>(listGlobleEquipementRate.Where(t => t.EquipementId == objdbmlEquipementRow.EquipementId));
                GeneralColl<dbmlEquipementRate>.CopyCollection(_objdbmlEquipementRateListCopy, listEquipementRate);

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the visible rates from the cache without calling the service, for the list name
        /// "dbmlEquipementRate" only; any other name does nothing. With no equipment selected the
        /// grid is cleared. Called by the flat-row setter on each selection change and by Escape in
        /// the grid.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {

            ObservableCollection<dbmlEquipementRate> _objdbmlEquipementRateListCopy;

            try
            {
                if (strdbmlListName == "dbmlEquipementRate")
                {
                    if (objdbmlEquipementRow != null)
                    {

                        _objdbmlEquipementRateListCopy = new ObservableCollection<dbmlEquipementRate>(listGlobleEquipementRate.Where(t => t.EquipementId == objdbmlEquipementRow.EquipementId));
                        GeneralColl<dbmlEquipementRate>.CopyCollection(_objdbmlEquipementRateListCopy, listEquipementRate);
                    }
                    else
                    {
                        listEquipementRate.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                this.isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion

        #region Equpment Completed Event

        /// <summary>
        /// Handles a full tree reload: RefreshData replaces the master list, the first bound row is
        /// selected, which through the setters also selects its flat row and refilters rates, and
        /// tree focus returns to the saved handle. A null result throws into the catch, and isBusy
        /// is cleared either way.
        /// </summary>
        private void EquipementTreeGetAllCompleted(object sender, EquipementTreeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEquipementTree objdbmlEquipementTree = e.Result;
                if (objdbmlEquipementTree.objdbmlStatus.StatusId == 1)
                {
                    RefreshData(objdbmlEquipementTree, false, false, false, true, "Flag");
                    if (objdbmlEquipementTreeList != null && objdbmlEquipementTreeList.Count > 0)
                    {
                        // Selecting the first row starts the setter chain before focus is moved,
                        // so the selection follows the data even when no tree control is stored.
                        objdbmlEquipementTreeRow = objdbmlEquipementTreeList.ElementAt(0);
                    }
                    if (objTreeControl != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                    }

                }
                else
                {
                    // Error
                    commonStatic.MessageBoxError(objdbmlEquipementTree.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                this.isBusy = false;
            }
        }

        /// <summary>
        /// Handles an insert reply: the new id is read from the first returned row before
        /// RefreshData appends it, the new row is then selected in the bound list, and the dialog
        /// closes. An empty result throws on the id read and leaves the dialog open; a bad status
        /// shows the error and also leaves it open.
        /// </summary>
        private void EquipementTreeInsertCompleted(object sender, EquipementTreeInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlEquipementTree objdbmlEquipementTree = e.Result;
                int intEquipementId = 0;
                if (objdbmlEquipementTree.objdbmlStatus.StatusId == 1)
                {
                    intEquipementId = objdbmlEquipementTree.objdbmlEquipementTree.FirstOrDefault().EquipementId;
                    RefreshData(objdbmlEquipementTree, true, false, false, false, "");
                    objdbmlEquipementTreeRow = objdbmlEquipementTreeList.Where(item => item.EquipementId == intEquipementId).FirstOrDefault();
                    objEquipmentChild.HideHandlerDialog();
                }

                else
                {
                    // Error
                    commonStatic.MessageBoxError(objdbmlEquipementTree.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles an edit reply: RefreshData swaps the edited row in at its old position, the
        /// first bound row is selected rather than the edited one, focus returns to the saved
        /// handle and the dialog closes. A bad status leaves the dialog open with the error shown.
        /// </summary>
        private void EquipementTreeEditCompleted(object sender, EquipementTreeEditCompletedEventArgs e)
        {
            try
            {
                returndbmlEquipementTree objdbmlEquipementTree = e.Result;
                if (objdbmlEquipementTree.objdbmlStatus.StatusId == 1)
                {
                    RefreshData(objdbmlEquipementTree, false, true, false, false, "");
                    if (objdbmlEquipementTreeList != null && objdbmlEquipementTreeList.Count > 0)
                    {
                        objdbmlEquipementTreeRow = objdbmlEquipementTreeList.ElementAt(0);
                    }
                    if (objTreeControl != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                    }
                    objEquipmentChild.HideHandlerDialog();
                }

                else
                {
                    // Error
                    commonStatic.MessageBoxError(objdbmlEquipementTree.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles a delete reply: rows with the captured id leave the master list and focus moves
        /// to the handle above the deleted one. Example: deleting at handle 4 focuses 3; deleting
        /// at handle 0 sets -1.
        /// </summary>
        private void EquipementTreeDeleteCompleted(object sender, EquipementTreeDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlEquipementTree objdbmlEquipementTree = e.Result;
                if (objdbmlEquipementTree.objdbmlStatus.StatusId == 1)
                {
                    RefreshData(objdbmlEquipementTree, false, false, true, false, "");
                    if (objTreeControl != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle - 1;
                    }

                }
                else
                {
                    // Error 
                    commonStatic.MessageBoxError(objdbmlEquipementTree.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        //~~Equipment Rates~~~~~~~~~~~~~~~~~~
        private void EquipementRateGetByEquipementRateIdCompleted(object sender, EquipementRateGetByEquipementRateIdCompletedEventArgs e)
        {
            try
            {
                // The reply is handed to EquipementRateRefresh, which replaces the selected
                // equipment's cached rates; isBusy is cleared afterwards even on failure.
                EquipementRateRefresh(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                this.isBusy = false;
            }
        }

        private void EquipementRateInsertCompleted(object sender, EquipementRateInsertCompletedEventArgs e)
        {
            try
            {
                // Refresh adds the new rate last in the cache and Where keeps order, so the last
                // index of the filtered list is the new row's position in the grid.
                this.Refresh(e.Result, true, false, false);
                this.intRowHandle = intRowHandle;
                this.intRowHandle = this.listEquipementRate.Count - 1;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        private void EquipementRateEditCompleted(object sender, EquipementRateEditCompletedEventArgs e)
        {
            try
            {
                // The grid focus goes back to the handle saved by the edit command once the
                // updated row has been swapped in.
                this.Refresh(e.Result, false, true, false);
                this.propGrd.View.FocusedRowHandle = intRowHandle;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void EquipementRateDeleteCompleted(object sender, EquipementRateDeleteCompletedEventArgs e)
        {
            try
            {
                // Removes the deleted rate by rowEquipementRate's id and rebuilds the visible
                // list; the focus handle was already lowered when the delete was confirmed.
                this.Refresh(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void EquipementRateGetByEquipementIdCompleted(object sender, EquipementRateGetByEquipementIdCompletedEventArgs e)
        {
            try
            {
                // Same refresh as the by-rate-id reply, without clearing isBusy.
                this.EquipementRateRefresh(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {

            }
        }


        #endregion



        #region IConfirmNavigationRequest Members
        /// <summary>
        /// Exposed for the view's interaction trigger, which shows the confirmation raised below.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest { get { return this.navigationInteractionRequest; } }

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                this.RaisePropertyChanged<bool>(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// With ConfirmNavigation false, Prism is told to continue at once. Otherwise a
        /// confirmation prompt is raised and the user's answer is passed on, where false makes
        /// Prism cancel the navigation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }
                    , c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware
        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to the view, so
        /// OnNavigatedTo can run again on the same view model.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Sets the business process and view title from the navigation parameters; with no
        /// BusinessProcessId parameter nothing changes. TryParse leaves 0 for non-numeric text,
        /// while the lookup converts the same text again with Convert.ToInt32 and throws on it,
        /// with no catch in this method.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int parsedId = 0;
                Int32.TryParse(id, out parsedId);
                this.BusinessProcessId = parsedId;
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                // This parameter-based title is replaced by one of the branches below whenever
                // CurrentItem is found; if no business process matches, reading CurrentItem
                // throws.
                this.ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // Both titles give "Hindi / English". With only one, that one is used; with
                // neither, the BusinessProcessName. Example: empty ViewTitleHindi and ViewTitle
                // "Equipment" give "Equipment".
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = !string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName;
                }
                // Raised explicitly once CurrentItem and the title are both set, so bindings on
                // CurrentItem refresh after this navigation.
                this.RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion INavigationAware
    }
    #endregion
}
