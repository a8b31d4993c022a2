/*
 * Runs a two-grid master-detail editor for banks and their branches, backed by a WCF agent whose
 * asynchronous completion handlers update the bound collections. Banks are requested once at
 * construction, and every bank callback replaces the whole list with the one the service returns.
 * Branches are fetched per bank into a shared cache, and the branch grid shows that cache filtered
 * by the selected bank. Grid commands take the DevExpress GridControl as their parameter, set
 * add/edit flags and a stored row handle, and row validation then chooses between insert and
 * update. The completion callbacks restore focus from that stored handle, and the navigation hooks
 * build the view title from the business process list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using Common;
using Common.ServiceAgent;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Grid;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model for the bank and branch screen; it also answers Prism's navigation confirmation
    /// and navigation-target questions through the interface members at the end.
    /// </summary>
    public class BankBranchViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the view whether to leave; the view answers
        /// through the Confirmation callback, whose Confirmed value is passed on to Prism.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Mode flags shared by both grids. The add and edit commands of either grid set them, the
        /// focused-row handlers clear them, and the right-click handlers read them to decide which
        /// menu items to show.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;
        private Common.SmartePDSService.dbmlBank _objdbmlBankRow;
        /// <summary>
        /// Full bank list bound to the bank grid; each bank callback assigns the list returned by
        /// the service instead of patching individual rows.
        /// </summary>
        private ObservableCollection<dbmlBank> _objdbmlBankList = new ObservableCollection<dbmlBank>();
        /// <summary>
        /// Branches of the selected bank only, bound to the branch grid. Refresh and
        /// Refresh_FocusedRowChanged refill this instance from the cache.
        /// </summary>
        private ObservableCollection<dbmlBankBranch> _objdbmlBankBranchList = new ObservableCollection<dbmlBankBranch>();
        private Common.SmartePDSService.dbmlBankBranch _objdbmlBankBranchRow;
        /// <summary>
        /// Cache of branches across every bank fetched so far. It starts empty and grows only
        /// through by-bank fetch callbacks and insert callbacks, so a bank's branches appear after
        /// that bank was double-clicked or its branches refreshed at least once.
        /// </summary>
        private ObservableCollection<dbmlBankBranch> _objGlobaldbmlBankBranchList = new ObservableCollection<dbmlBankBranch>();

        /// <summary>
        /// Set to false while a branch row is being added or edited, so the bank cannot be switched
        /// under a pending branch edit; the cancel, edit-completion and branch focus-change paths
        /// set it back to true.
        /// </summary>
        private bool _IsEnablegrdBank = true;
        private bool _blnIsVisibleAddRefreshBank = true;
        private bool _blnIsVisibleAddRefreshBankBranch = true;
        private bool _blnIsVisibleOtherBank = false;
        private bool _blnIsVisibleOtherBankBranch = false;

        /// <summary>
        /// Row handle captured by the edit and add commands before the grid moves focus, and read
        /// by the completion callbacks to put focus back; one value serves both grids.
        /// </summary>
        private int _intRowHandle = 0;

        /// <summary>
        /// Placeholder grids until the edit or add commands store the GridControl received as a
        /// command parameter; the key handlers, SetFocusedGridColumn and the completion callbacks
        /// act on whichever grid was stored.
        /// </summary>
        private GridControl _PropgrdBank = new GridControl();
        private GridControl _PropgrdBankBranch = new GridControl();
        private bool _AllowGridEditBank = false;
        private bool _AllowGridEditBankBranch = false;
        private int _businessProcessId;
        private bool _isBusy = false;
        private string _ViewTitle = "";
        /// <summary>
        /// Id of the branch being edited, captured in oncmdEditBankBranch and used by the update
        /// step of Refresh to find the cached row to replace.
        /// </summary>
        int intBankBranchId = 0;
        private bool _confirmNavigation;

        private Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent _Agent;

        /// <summary>
        /// The bank list request is started before OnLoad creates the commands; its result arrives
        /// later in BankGetAllCompleted, which fills objdbmlBankList while the view is binding.
        /// </summary>
        public BankBranchViewModel(IDataService dataService,
            IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                // If the agent creation or this call throws, the catch below reports it and OnLoad
                // does not run, so no commands are created.
                Agent.BankGetAll(BankGetAllCompleted);
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                         MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                         MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region Mandatory Property

        #region Bank

        public ObservableCollection<dbmlBank> objdbmlBankList
        {
            get
            {
                return _objdbmlBankList;
            }
            set
            {
                _objdbmlBankList = value;
                RaisePropertyChanged("objdbmlBankList");
            }
        }
        #endregion

        #region BankBranch

        public ObservableCollection<dbmlBankBranch> objdbmlBankBranchList
        {
            get
            {
                return _objdbmlBankBranchList;
            }
            set
            {
                _objdbmlBankBranchList = value;
                RaisePropertyChanged("objdbmlBankBranchList");
            }
        }

        public ObservableCollection<dbmlBankBranch> objGlobaldbmlBankBranchList
        {
            get
            {
                return _objGlobaldbmlBankBranchList;
            }
            set
            {
                _objGlobaldbmlBankBranchList = value;
                RaisePropertyChanged("objGlobaldbmlBankBranchList");
            }
        }
        #endregion

        /// <summary>
        /// Setting the selected bank immediately refilters the branch grid from the cache, so
        /// branch rows follow the bank grid's focus without a service call.
        /// </summary>
        public dbmlBank objdbmlBankRow
        {
            get
            {
                return _objdbmlBankRow;
            }
            set
            {
                _objdbmlBankRow = value;
                RaisePropertyChanged("objdbmlBankRow");
                // Runs after the notification so that objdbmlBankRow already returns the new bank
                // when the filter reads it.
                Refresh_FocusedRowChanged("dbmlBankBranch");
            }
        }

        public dbmlBankBranch objdbmlBankBranchRow
        {
            get
            {
                return _objdbmlBankBranchRow;
            }
            set
            {
                _objdbmlBankBranchRow = value;
                RaisePropertyChanged("objdbmlBankBranchRow");
            }
        }

        public bool IsEnablegrdBank { get { return _IsEnablegrdBank; } set { _IsEnablegrdBank = value; RaisePropertyChanged("IsEnablegrdBank"); } }
        public bool IsVisibleAddRefreshBank { get { return _blnIsVisibleAddRefreshBank; } set { _blnIsVisibleAddRefreshBank = value; RaisePropertyChanged("IsVisibleAddRefreshBank"); } }
        public bool IsVisibleAddRefreshBankBranch { get { return _blnIsVisibleAddRefreshBankBranch; } set { _blnIsVisibleAddRefreshBankBranch = value; RaisePropertyChanged("IsVisibleAddRefreshBankBranch"); } }
        public bool IsVisibleOtherBank { get { return _blnIsVisibleOtherBank; } set { _blnIsVisibleOtherBank = value; RaisePropertyChanged("IsVisibleOtherBank"); } }
        public bool IsVisibleOtherBankBranch { get { return _blnIsVisibleOtherBankBranch; } set { _blnIsVisibleOtherBankBranch = value; RaisePropertyChanged("IsVisibleOtherBankBranch"); } }

        /// <summary>
        /// Raises no change notification; it is kept only to restore focus after a save or delete.
        /// </summary>
        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }
        private GridControl propGrdBank
        {
            get
            {
                return _PropgrdBank;
            }
            set
            {
                _PropgrdBank = value;
            }
        }

        private GridControl propGrdBankBranch
        {
            get
            {
                return _PropgrdBankBranch;
            }
            set
            {
                _PropgrdBankBranch = value;
            }
        }
        public bool AllowGridEditBank
        {
            get
            {
                return _AllowGridEditBank;
            }
            set
            {
                _AllowGridEditBank = value;
                RaisePropertyChanged("AllowGridEditBank");
            }
        }

        public bool AllowGridEditBankBranch
        {
            get
            {
                return _AllowGridEditBankBranch;
            }
            set
            {
                _AllowGridEditBankBranch = value;
                RaisePropertyChanged("AllowGridEditBankBranch");
            }
        }

        /// <summary>
        /// Filled from the navigation parameter in OnNavigatedTo.
        /// </summary>
        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }
            set
            {
                _businessProcessId = value;
                this.RaisePropertyChanged<int>(() => this.BusinessProcessId);
            }
        }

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

        public Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent Agent
        {
            get { return _Agent; }
            set
            {
                _Agent = value;
            }
        }
        #endregion

        #region "Commands"
        //BankBranchVM
        public ICommand cmdAddBank { get; private set; }
        public ICommand cmdEditBank { get; private set; }
        public ICommand cmdDeleteBank { get; private set; }
        public ICommand cmdRefreshBank { get; private set; }

        public ICommand cmdAddBankBranch { get; private set; }
        public ICommand cmdEditBankBranch { get; private set; }
        public ICommand cmdDeleteBankBranch { get; private set; }
        public ICommand cmdRefreshBankBranch { get; private set; }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowBank { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedBank { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUpBank { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownBank { get; private set; }
        public ICommand cmdMouseDoubleClickBank { get; private set; }


        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowBankBranch { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedBankBranch { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownBankBranch { get; private set; }
        public ICommand cmdMouseDoubleClickBankBranch { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUpBankBranch { get; private set; }
        #endregion

        #region "Method"
        /// <summary>
        /// Moves the stored branch grid to the named column and opens its editor, so the user lands
        /// on the cell that failed validation.
        /// </summary>
        void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrdBankBranch.CurrentColumn = propGrdBankBranch.Columns[strColumnFieldName];
            propGrdBankBranch.View.ShowEditor();
        }

        /// <summary>
        /// Returns true when another bank in the list has the same name, ignoring case. The validated
        /// bank is excluded by its BankId. An exception is reported and counts as no duplicate.
        /// </summary>
        bool BankNameDuplicacy(string strCode, int intBankId)
        {
            try
            {
               // Case-insensitive match by upper-casing both sides. Example: with banks "Axis" (id
               // 1) and "City" (id 2), renaming bank 2 to "AXIS" matches bank 1 and returns true,
               // while saving bank 1 as "axis" excludes itself by id and returns false.
               var uu= objdbmlBankList.Where(t => t.Bank.ToUpper() == strCode.ToUpper() && t.BankId != intBankId);
                ObservableCollection<dbmlBank> lst = new ObservableCollection<dbmlBank>(uu);
                // The filtered copy is never null; the count alone decides the duplicate case.
                if (lst != null && lst.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Bank Name\". not Allowed.");
                    SetFocusedGridColumn("Bank");
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                         MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                         MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                return false;
            }
         
        }


        /// <summary>
        /// Looks for the branch code only among the selected bank's displayed branches, skipping
        /// the row whose BankBranchId equals that of the focused branch row. On a match it shows a
        /// message, focuses the code column and returns true. An exception, for example from a
        /// listed row with a null code, is reported and counts as no duplicate.
        /// </summary>
        bool BankBranchCodeDuplicacy(string strCode)
        {
            try
            {
              var uu=  objdbmlBankBranchList.Where(t => t.BankBranchCode.ToUpper() == strCode.ToUpper() && t.BankBranchId != objdbmlBankBranchRow.BankBranchId);
                ObservableCollection<dbmlBankBranch> lst = new ObservableCollection<dbmlBankBranch>(uu);
                if (lst != null && lst.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Branch Code\". not Allowed.");
                    SetFocusedGridColumn("BankBranchCode");
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                         MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                         MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same rule as the branch code check, applied to the IFSC code: case-insensitive, limited
        /// to the displayed branches of the selected bank, excluding the focused branch by id, and
        /// returning false after reporting any exception.
        /// </summary>
        bool IFSCCodeDuplicacy(string strCode)
        {
            try
            {
              var uu=  objdbmlBankBranchList.Where(t => t.IFSCCode.ToUpper() == strCode.ToUpper() && t.BankBranchId != objdbmlBankBranchRow.BankBranchId);
                ObservableCollection<dbmlBankBranch> lst = new ObservableCollection<dbmlBankBranch>(uu);
                if (lst != null && lst.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"IFSC Code\". not Allowed.");
                    SetFocusedGridColumn("IFSCCode");
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                         MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                         MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Acts only when the name is "dbmlBankBranch"; any other name does nothing. With a bank
        /// selected, the branches carrying its BankId are taken from the cache and passed with the
        /// displayed list to GeneralColl.CopyCollection; with no bank selected the displayed list
        /// is cleared.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {
            try
            {
                if (strdbmlListName == "dbmlBankBranch")
                {
                    if (objdbmlBankRow != null)
                    {

                        var uu = objGlobaldbmlBankBranchList.Where(t => t.BankId == objdbmlBankRow.BankId);
                        ObservableCollection<dbmlBankBranch> lst = new ObservableCollection<dbmlBankBranch>(uu);
                        GeneralColl<dbmlBankBranch>.CopyCollection(lst, objdbmlBankBranchList);
                    }
                    else
                    { 
                        objdbmlBankBranchList.Clear();
                    }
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
        /// <summary>
        /// Central merge step for every branch callback and cancel path. A result whose status id
        /// is not 1 shows the server message and returns before any list is touched. A null result
        /// skips that check, which the cancel paths use with all flags false to simply refilter the
        /// displayed list from the cache. Otherwise each set flag applies its change to the cache,
        /// the displayed list is rebuilt, and focus is restored.
        /// </summary>
        void Refresh(Common.SmartePDSService.returndbmlBankBranch objReturndbml,
            bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            try
            {
                if (objReturndbml != null)
                {
                    #region Status
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        return;
                    }
                    #endregion
                }
                #region Adding
                if (blnAdd)
                {
                    // Only the first returned branch is taken as the newly inserted row.
                    objGlobaldbmlBankBranchList.Add(objReturndbml.objdbmlBankBranch.FirstOrDefault());
                }
                #endregion

                #region Update
                if (blnEdit)
                {
                    // Replaces the edited row in place. Example: with 5 cached rows and the edited
                    // branch at index 2, RemoveAt leaves 4, Add appends the server copy at index
                    // 4, and Move(4, 2) puts it back at index 2 so the row order stays the same.
                    dbmlBankBranch objItem = objGlobaldbmlBankBranchList.FirstOrDefault(it => it.BankBranchId == intBankBranchId);
                    int index = objGlobaldbmlBankBranchList.IndexOf(objItem);
                    objGlobaldbmlBankBranchList.RemoveAt(index);
                    objGlobaldbmlBankBranchList.Add(objReturndbml.objdbmlBankBranch.FirstOrDefault());
                    objGlobaldbmlBankBranchList.Move(objGlobaldbmlBankBranchList.Count - 1, index);
                }
                #endregion

                #region Delete
                if (blnDelete)
                {
                    // Removes by the id of the branch focused when the callback runs. ToList takes
                    // a snapshot of the matches first, because removing from the collection while
                    // enumerating the live query would throw.
                    foreach (var item in objGlobaldbmlBankBranchList.Where(item1 => item1.BankBranchId == objdbmlBankBranchRow.BankBranchId).ToList())
                    {
                        objGlobaldbmlBankBranchList.Remove(item);
                    }
                }
                #endregion

                #region Refresh
                if (blnRefresh)
                {
                    if (objGlobaldbmlBankBranchList != null)
                    {
                        // Drops the selected bank's cached branches and appends the fetched list,
                        // so a refresh replaces rather than duplicates them; cached rows of other
                        // banks are left alone.
                        foreach (var item in objGlobaldbmlBankBranchList.Where(item4 => item4.BankId == objdbmlBankRow.BankId).ToList())
                        {
                            objGlobaldbmlBankBranchList.Remove(item);
                        }

                        foreach (var item in objReturndbml.objdbmlBankBranch.ToList())
                        {
                            objGlobaldbmlBankBranchList.Add(item);
                        }
                    }

                }
                #endregion
                // Runs for every flag combination, including the cancel call with none set, so the
                // displayed list always ends up matching the cache for the selected bank.
                var uu = objGlobaldbmlBankBranchList.Where(t => t.BankId == objdbmlBankRow.BankId);
                ObservableCollection<dbmlBankBranch> lst = new ObservableCollection<dbmlBankBranch>(uu);
                GeneralColl<dbmlBankBranch>.CopyCollection(lst, objdbmlBankBranchList);

                //Index FocusedRowHandle
                if (propGrdBankBranch != null && propGrdBankBranch.View != null)
                {
                    // Add and edit return focus to the handle stored by their command; delete
                    // focuses the row one above it, so with a stored handle of 3 the focus lands
                    // on row 2.
                    if (blnAdd) { propGrdBankBranch.View.FocusedRowHandle = intRowHandle; }
                    if (blnEdit) { propGrdBankBranch.View.FocusedRowHandle = intRowHandle; }
                    if (blnDelete) { propGrdBankBranch.View.FocusedRowHandle = intRowHandle - 1; }
                    // A refresh only resets the stored handle to 0 and leaves the focus where the
                    // grid puts it.
                    if (blnRefresh) { intRowHandle = 0; }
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
        #endregion

        #region "OnLoad"
        /// <summary>
        /// Wires every command to its handler. The button commands take the grid as an object
        /// parameter, while the grid-event commands take the typed DevExpress event args or a
        /// KeyEventArgs.
        /// </summary>
        private void OnLoad()
        {
            cmdAddBank = new DelegateCommand<object>(oncmdAddBank);
            cmdEditBank = new DelegateCommand<object>(oncmdEditBank);
            cmdDeleteBank = new DelegateCommand<object>(oncmdDeleteBank);
            cmdRefreshBank = new DelegateCommand<object>(oncmdRefreshBank);
            cmdValidateRowBank = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRowBank);
            cmdMouseDoubleClickBank = new DelegateCommand<object>(oncmdMouseDoubleClickBank);
            cmdFocusedRowChangedBank = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChangedBank);
            cmdPreviewKeyDownBank = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDownBank);
            cmdMouseRightButtonUpBank = new RelayCommand<object>(oncmdMouseRightButtonUpBank);


            cmdAddBankBranch = new DelegateCommand<object>(oncmdAddBankBranch);
            cmdEditBankBranch = new DelegateCommand<object>(oncmdEditBankBranch);
            cmdDeleteBankBranch = new DelegateCommand<object>(oncmdDeleteBankBranch);
            cmdRefreshBankBranch = new DelegateCommand<object>(oncmdRefreshBankBranch);
            cmdValidateRowBankBranch = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRowBankBranch);
            cmdFocusedRowChangedBankBranch = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChangedBankBranch);
            cmdPreviewKeyDownBankBranch = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDownBankBranch);

            cmdMouseRightButtonUpBankBranch = new RelayCommand<object>(oncmdMouseRightButtonUpBankBranch);



        }
        #endregion


        #region Commands Logic

        #region for Common Master Bank Branch
        /// <summary>
        /// Starts a new bank by focusing the grid's new-item row and opening the Bank editor.
        /// Unlike edit, it stores neither the grid nor the row handle; the negative handle of the
        /// new-item row is what later makes validation choose insert.
        /// </summary>
        private void oncmdAddBank(object obj)
        {
            try
            {
                if (obj == null) { return; }
                var parameter = (GridControl)obj;
                parameter.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEditBank = true;
                parameter.CurrentColumn = parameter.Columns["Bank"];
                parameter.View.ShowEditor();
                blnAdd = true;
                blnEdit = false;

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                           MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Needs a selected bank. It stores the grid and its focused handle so BankEditCompleted
        /// can focus the same row after the list is replaced, then opens the Bank editor and
        /// switches to edit mode.
        /// </summary>
        private void oncmdEditBank(object obj)
        {
            try
            {
                if (obj == null) { return; }
                if (objdbmlBankRow == null) { return; }

                var parameter = (GridControl)obj;
                propGrdBank = (GridControl)obj;
                intRowHandle = propGrdBank.View.FocusedRowHandle;


                AllowGridEditBank = true;

                parameter.CurrentColumn = parameter.Columns["Bank"];
                parameter.View.ShowEditor();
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

        /// <summary>
        /// A delete is requested only when the selected bank shows no branches in the branch grid;
        /// when branches are shown nothing happens. Declining the confirmation reloads all banks
        /// from the service.
        /// </summary>
        private void oncmdDeleteBank(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objdbmlBankRow != null)
                    {
                        if (objdbmlBankBranchList.Count == 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                            {
                                Agent.BankDelete(objdbmlBankRow.BankId, BankDeleteCompleted);
                            }
                            else
                            {
                                Agent.BankGetAll(BankGetAllCompleted);
                            }
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record cannot deleted.link record available.");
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
        /// Reloads all banks; BankGetAllCompleted replaces the bound list.
        /// </summary>
        private void oncmdRefreshBank(object obj)
        {
            try
            {
                Agent.BankGetAll(BankGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                           MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when the bank grid validates a row. A blank name or a duplicate name marks the row
        /// invalid and returns, leaving editing enabled so the user can correct the cell. Otherwise
        /// the user confirms and the row is inserted or updated, or, on decline, the banks are
        /// reloaded so the edit is discarded.
        /// </summary>
        private void oncmdValidateRowBank(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlBank selectedItem = (dbmlBank)obj.Row;
                    if (selectedItem != null)
                    {
                        if (selectedItem.Bank == null || selectedItem.Bank == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Bank Name\".");
                            return;
                        }

                        // Audit fields are stamped on every save attempt, for inserts and updates
                        // alike, before the duplicate check runs.
                        selectedItem.CreateId = SecurityInfoClient.UserId;
                        selectedItem.CreateDate = DateTime.Now;
                        selectedItem.UpdateId = SecurityInfoClient.UserId;
                        selectedItem.UpdateDate = DateTime.Now;
                        if (BankNameDuplicacy(selectedItem.Bank, selectedItem.BankId))
                        {
                            obj.IsValid = false;
                            return;
                        }

                        // A negative handle marks the new-item row that oncmdAddBank focuses, so
                        // it becomes an insert with RecordMode 1; any data row becomes an update
                        // with RecordMode 2.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == MessageBoxResult.Yes)
                            {
                                selectedItem.RecordMode = 1;
                                Agent.BankInsert(selectedItem, BankInsertCompleted);
                            }
                            else
                            {
                                Agent.BankGetAll(BankGetAllCompleted);
                            }
                        }
                        else
                        {

                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                selectedItem.RecordMode = 2;
                                Agent.BankEdit(selectedItem, BankEditCompleted);
                            }
                            else
                            {
                                Agent.BankGetAll(BankGetAllCompleted);
                            }
                        }
                    }
                }
                // Reached after a save, update or decline, and also when the args or row are null;
                // the early returns above skip it.
                AllowGridEditBank = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                           MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Compares the BankIds of the old and new focused rows, using 0 when a row is absent.
        /// Example: moving from bank 4 to bank 7 ends add/edit mode and disables editing; if both
        /// sides give the same id, for instance both absent, the mode is kept.
        /// </summary>
        private void oncmdFocusedRowChangedBank(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int FocusedRowHandleOld = 0;
                int FocusedRowHandleNew = 0;

                dbmlBank objBankNew = (dbmlBank)obj.NewRow;
                dbmlBank objBankOld = (dbmlBank)obj.OldRow;
                if (objBankNew != null)
                {
                    FocusedRowHandleNew = objBankNew.BankId;
                }
                if (objBankOld != null)
                {
                    FocusedRowHandleOld = objBankOld.BankId;
                }

                if (FocusedRowHandleOld != FocusedRowHandleNew)
                {
                    AllowGridEditBank = false;
                    blnAdd = false;
                    blnEdit = false;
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
        /// Escape discards pending bank edits by reloading the list and disables editing. Return
        /// commits only in the Bank column of the last visible row: with 5 visible rows that is
        /// handle 4. The commit triggers row validation and with it the save flow.
        /// </summary>
        private void oncmdPreviewKeyDownBank(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == System.Windows.Input.Key.Escape)
                {
                    Agent.BankGetAll(BankGetAllCompleted);
                    AllowGridEditBank = false;
                }
                if (obj.Key == System.Windows.Input.Key.Return)
                {
                    if (propGrdBank != null && propGrdBank.View != null)
                    {
                        //Setting for AfterEditVlaidation
                        if (propGrdBank.CurrentColumn == propGrdBank.Columns["Bank"])
                        {
                            if (propGrdBank.View.FocusedRowHandle == propGrdBank.VisibleRowCount - 1)
                            {
                                propGrdBank.View.CommitEditing(true);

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
        /// Fetches the selected bank's branches from the service; BankBranchGetByBankIdCompleted
        /// merges them into the cache with the refresh flag set.
        /// </summary>
        private void oncmdMouseDoubleClickBank(object obj)
        {
            try
            {
                if (objdbmlBankRow != null)
                {
                    int intBankid = objdbmlBankRow.BankId;
                    Agent.BankBranchGetByBankId(intBankid, BankBranchGetByBankIdCompleted);
                    IsEnablegrdBank = true;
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
        /// Sets the bank context-menu visibility from the mode flags. While adding or editing, both
        /// item groups are hidden and editing stays on. Otherwise a negative focused handle,
        /// meaning no data row, shows only add/refresh, and a data row shows the other items too.
        /// </summary>
        private void oncmdMouseRightButtonUpBank(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    // The type check compares only the simple type name, so a parameter of another
                    // type is ignored.
                    if (type.Name == "GridControl")
                    {
                        if (blnAdd == true || blnEdit == true)
                        {
                            IsVisibleOtherBank = IsVisibleAddRefreshBank = false;
                            AllowGridEditBank = true;
                        }
                        else
                        {
                            GridControl Grd = (GridControl)obj;

                            if (Grd != null)
                            {
                                if (Grd.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOtherBank = false;
                                    IsVisibleAddRefreshBank = true;
                                }
                                else
                                {
                                    IsVisibleOtherBank = true;
                                    IsVisibleAddRefreshBank = true;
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
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region BankBranch

        /// <summary>
        /// Requires a selected bank. The grid and its current handle are stored before focus moves
        /// to the new-item row, so the insert callback can return focus to the row that was focused
        /// before. The bank grid is locked until the branch edit ends.
        /// </summary>
        private void oncmdAddBankBranch(object obj)
        {
            try
            {
                if (obj == null) { return; }
                if (objdbmlBankRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Bank Name");
                    return;
                }

                var parameter = (GridControl)obj;
                propGrdBankBranch = (GridControl)obj;
                intRowHandle = propGrdBankBranch.View.FocusedRowHandle;

                parameter.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEditBankBranch = true;
                parameter.CurrentColumn = parameter.Columns["BankBranchCode"];
                parameter.View.ShowEditor();
                IsEnablegrdBank = false;
                blnAdd = true;
                blnEdit = false;

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                           MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Requires a selected bank and branch. It records the branch id for the update step of
        /// Refresh, stores the grid and the focused handle, opens the code editor, and locks the
        /// bank grid.
        /// </summary>
        private void oncmdEditBankBranch(object obj)
        {
            try
            {
                if (obj == null) { return; }
                if (objdbmlBankRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Bank Name");
                    return;
                }
                if (objdbmlBankBranchRow == null) { return; }
                var parameter = (GridControl)obj;
                intBankBranchId = objdbmlBankBranchRow.BankBranchId;

                propGrdBankBranch = (GridControl)obj;
                AllowGridEditBankBranch = true;
                intRowHandle = propGrdBankBranch.View.FocusedRowHandle;

                parameter.CurrentColumn = parameter.Columns["BankBranchCode"];
                parameter.View.ShowEditor();
                IsEnablegrdBank = false;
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

        /// <summary>
        /// Needs both a selected branch and a selected bank. The delete callback removes the branch
        /// from the cache; declining the confirmation only refilters the displayed list from the
        /// cache.
        /// </summary>
        private void oncmdDeleteBankBranch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if ((objdbmlBankBranchRow != null) && (objdbmlBankRow != null))
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                        {
                            Agent.BankBranchDelete(objdbmlBankBranchRow.BankBranchId, objdbmlBankRow.BankId, BankBranchDeleteCompleted);
                        }
                        else
                        {
                            Refresh(null, false, false, false, false);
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
        /// Refetches the selected bank's branches; without a selected bank it only shows a message.
        /// </summary>
        private void oncmdRefreshBankBranch(object obj)
        {
            try
            {
                if (objdbmlBankRow != null)
                {
                    Agent.BankBranchGetByBankId(objdbmlBankRow.BankId, BankBranchGetByBankIdCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select Bank Name");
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
        /// Checks run in a fixed order: code, name and IFSC must be non-empty, then the code and
        /// the IFSC code must be unique among the displayed branches. The first failure marks the
        /// row invalid, focuses its column and returns. A passing row gets audit fields and the
        /// selected bank's id, then is inserted (RecordMode 1) or updated after confirmation.
        /// Declining refilters from the cache and unlocks the bank grid.
        /// </summary>
        private void oncmdValidateRowBankBranch(GridRowValidationEventArgs obj)
        {
            try
            {

                if ((obj != null) && (objdbmlBankRow != null))
                {
                    dbmlBankBranch selectedItem = (dbmlBankBranch)obj.Row;
                    if (selectedItem != null)
                    {
                        if (selectedItem.BankBranchCode == null || selectedItem.BankBranchCode == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Branch Code\".");
                            SetFocusedGridColumn("BankBranchCode");
                            return;
                        }
                        if (selectedItem.BankBranch == null || selectedItem.BankBranch == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Branch Name\".");
                            SetFocusedGridColumn("BankBranch");
                            return;
                        }
                        if (selectedItem.IFSCCode == null || selectedItem.IFSCCode == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"IFSC Code\".");
                            SetFocusedGridColumn("IFSCCode");
                            return;
                        }

                        if (BankBranchCodeDuplicacy(selectedItem.BankBranchCode))
                        {
                            obj.IsValid = false;
                            return;
                        }

                        if (IFSCCodeDuplicacy(selectedItem.IFSCCode))
                        {
                            obj.IsValid = false;
                            return;
                        }
                        selectedItem.CreateId = SecurityInfoClient.UserId;
                        selectedItem.CreateDate = DateTime.Now;
                        selectedItem.UpdateId = SecurityInfoClient.UserId;
                        selectedItem.UpdateDate = DateTime.Now;

                        // Sets the parent bank, so a new branch row belongs to the selected bank.
                        selectedItem.BankId = objdbmlBankRow.BankId;

                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == MessageBoxResult.Yes)
                            {
                                selectedItem.RecordMode = 1;
                                Agent.BankBranchInsert(selectedItem, BankBranchInsertCompleted);
                            }
                            else
                            {
                                Refresh(null, false, false, false, false);
                                IsEnablegrdBank = true;
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                Agent.BankBranchEdit(selectedItem, BankBranchEditCompleted);
                            }
                            else
                            {
                                Refresh(null, false, false, false, false);
                                IsEnablegrdBank = true;
                            }
                        }
                    }
                }
                // As in the bank handler, the early returns above leave branch editing enabled.
                AllowGridEditBankBranch = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                               MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same id comparison as the bank grid, using BankBranchId. A real change of focused branch
        /// also unlocks the bank grid along with ending add/edit mode.
        /// </summary>
        private void oncmdFocusedRowChangedBankBranch(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int FocusedRowHandleOld = 0;
                int FocusedRowHandleNew = 0;

                dbmlBankBranch objBankBranchNew = (dbmlBankBranch)obj.NewRow;
                dbmlBankBranch objBankBranchOld = (dbmlBankBranch)obj.OldRow;
                if (objBankBranchNew != null)
                {
                    FocusedRowHandleNew = objBankBranchNew.BankBranchId;
                }
                if (objBankBranchOld != null)
                {
                    FocusedRowHandleOld = objBankBranchOld.BankBranchId;
                }

                if (FocusedRowHandleOld != FocusedRowHandleNew)
                {
                    AllowGridEditBankBranch = false;
                    IsEnablegrdBank = true;
                    blnAdd = false;
                    blnEdit = false;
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
        /// Escape cancels a branch edit by refiltering the displayed list from the cache and
        /// unlocking both grids' editing state. Return commits only from the BranchAddress column
        /// on the last visible row, which fires row validation.
        /// </summary>
        private void oncmdPreviewKeyDownBankBranch(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == System.Windows.Input.Key.Escape)
                {
                    Refresh(null, false, false, false, false);
                    IsEnablegrdBank = true;
                    AllowGridEditBankBranch = false;
                }

                if (obj.Key == System.Windows.Input.Key.Return)
                {
                    if (propGrdBankBranch != null && propGrdBankBranch.View != null)
                    {
                        if (propGrdBankBranch.CurrentColumn == propGrdBankBranch.Columns["BranchAddress"])
                        {
                            if (propGrdBankBranch.View.FocusedRowHandle == propGrdBankBranch.VisibleRowCount - 1)
                            {
                                propGrdBankBranch.View.CommitEditing(true);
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
        /// Same visibility rules as the bank context menu, applied to the branch menu flags and
        /// branch editing.
        /// </summary>
        private void oncmdMouseRightButtonUpBankBranch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if (blnAdd == true || blnEdit == true)
                        {
                            IsVisibleOtherBankBranch = IsVisibleAddRefreshBankBranch = false;
                            AllowGridEditBankBranch = true;
                        }
                        else
                        {
                            GridControl Grd = (GridControl)obj;

                            if (Grd != null)
                            {
                                if (Grd.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOtherBankBranch = false;
                                    IsVisibleAddRefreshBankBranch = true;
                                }
                                else
                                {
                                    IsVisibleOtherBankBranch = true;
                                    IsVisibleAddRefreshBankBranch = true;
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
                           MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region AsynCallback
        #region for Common Master Bank
        /// <summary>
        /// Status id 1 means success and replaces the bound bank list; any other status shows the
        /// server message. The finally block clears isBusy even when reading the result throws.
        /// </summary>
        private void BankGetAllCompleted(object sender, BankGetAllCompletedEventArgs e)
        {
            try
            {
                try
                {
                    Common.SmartePDSService.returndbmlBank objReturndbml = e.Result;
                    if (objReturndbml.objdbmlStatus.StatusId == 1)
                    {
                        objdbmlBankList = objReturndbml.objdbmlBank;
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// The insert result carries the full bank list, which replaces the bound list.
        /// </summary>
        private void BankInsertCompleted(object sender, BankInsertCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlBank objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBankList = objReturndbml.objdbmlBank;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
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
        /// Besides replacing the list, focus returns to the handle stored by oncmdEditBank.
        /// </summary>
        private void BankEditCompleted(object sender, BankEditCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlBank objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBankList = objReturndbml.objdbmlBank;
                    propGrdBank.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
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
        /// The delete result carries the remaining banks, which replace the bound list.
        /// </summary>
        private void BankDeleteCompleted(object sender, BankDeleteCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlBank objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBankList = objReturndbml.objdbmlBank;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region BankBranch
        /// <summary>
        /// Merges with the refresh flag, replacing the cached branches of the bank selected when
        /// the callback runs; isBusy is cleared in the finally block whatever happens.
        /// </summary>
        private void BankBranchGetByBankIdCompleted(object sender, BankBranchGetByBankIdCompletedEventArgs e)
        {
            try
            {
                try
                {
                    Refresh(e.Result, false, false, false, true);
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Merges with the add flag, so the first returned branch is appended to the cache.
        /// </summary>
        private void BankBranchInsertCompleted(object sender, BankBranchInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Merges with the edit flag and then unlocks the bank grid, ending the branch edit.
        /// </summary>
        private void BankBranchEditCompleted(object sender, BankBranchEditCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, true, false, false);
                IsEnablegrdBank = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Merges with the delete flag, removing the focused branch from the cache.
        /// </summary>
        private void BankBranchDeleteCompleted(object sender, BankBranchDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region "INavigationAware"
        #region "IConfirmNavigationRequest"
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        public bool ConfirmNavigation
        {
            get { return this._confirmNavigation; }
            set
            {
                this._confirmNavigation = value;
                this.RaisePropertyChanged<bool>(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// With ConfirmNavigation off, navigation continues at once. Otherwise the view is asked
        /// through the interaction request, and the user's answer is passed to Prism's
        /// continuation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to this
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
        /// Runs only when a BusinessProcessId parameter is given; without one, the id and title
        /// keep their previous values.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intBusinessProcessID;
                // TryParse leaves 0 when the text is not a number.
                Int32.TryParse(id, out intBusinessProcessID);
                BusinessProcessId = intBusinessProcessID;

                base.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " +
                      Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // The title is chosen from the process item: both titles give "Hindi / English",
                // otherwise the Hindi title, then the English title, then BusinessProcessName.
                if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi) + " / " +
                        Convert.ToString(base.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) ? Convert.ToString(base.CurrentItem.ViewTitleHindi) :
                                !string.IsNullOrEmpty(base.CurrentItem.ViewTitle) ? Convert.ToString(base.CurrentItem.ViewTitle) :
                                base.CurrentItem.BusinessProcessName;
                }

                // CurrentItem is set on the base class, so this explicit notification refreshes
                // the bindings that read it.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
        #endregion
    }
}
