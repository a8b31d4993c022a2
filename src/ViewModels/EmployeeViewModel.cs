/*
 * Runs an employee master screen with an editable grid. The constructor starts four asynchronous
 * loads (employees, departments, designations, offices) through a WCF agent, and each completion
 * handler advances a shared progress counter. Grid events arrive as commands and switch the add
 * and edit flags on or off. They also capture the GridControl so later steps can move focus within
 * it. When a row is committed, it is validated against a snapshot list for blank and duplicate
 * codes and names, then inserted or updated through the agent. Each completion handler replaces
 * the lists with the server's result and refocuses the grid. Prism navigation sets the view title
 * and asks for confirmation before leaving the view.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using MasterModule.Services;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Common.ServiceAgent;
using System.Reflection;


namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements Prism's navigation-confirmation interfaces alongside the shared VMbase, so the
    /// region manager asks this view model before navigating away and passes it the
    /// BusinessProcessId parameter on arrival.
    /// </summary>
    public class EmployeeViewModel : Common.VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        #region Property Declaration
        /// <summary>
        /// Add mode: set by the Add command and cleared by Escape or by focus moving to a different
        /// employee; while it or blnEdit is true, a right-click keeps the grid editable instead of
        /// recomputing which menu items are visible.
        /// </summary>
        private bool blnAdd = false;
        /// <summary>
        /// Edit mode, the counterpart of blnAdd; the two are never both set true by the commands
        /// here.
        /// </summary>
        private bool blnEdit = false;
        /// <summary>
        /// Backing store for the grid's rows; every successful load, insert, edit or delete
        /// replaces it wholesale with the server's returned collection.
        /// </summary>
        private ObservableCollection<dbmlEmployee> _dbmlEmployeeList;
        public ObservableCollection<dbmlEmployee> dbmlEmployeeList
        {
            get { return _dbmlEmployeeList; }
            set { _dbmlEmployeeList = value; RaisePropertyChanged("dbmlEmployeeList"); }
        }
        /// <summary>
        /// Separate collection built from the same employee objects after each server reload. A row
        /// just typed into the grid is not in it, so duplicate checks compare only against saved
        /// records.
        /// </summary>
        private ObservableCollection<dbmlEmployee> _dbmlEmployeeTempList;
        public ObservableCollection<dbmlEmployee> dbmlEmployeeTempList
        {
            get { return _dbmlEmployeeTempList; }
            set { _dbmlEmployeeTempList = value; RaisePropertyChanged("dbmlEmployeeTempList"); }
        }
        private ObservableCollection<dbmlDepartment> _dbmlDepartmentList;
        public ObservableCollection<dbmlDepartment> dbmlDepartmentList
        {
            get { return _dbmlDepartmentList; }
            set { _dbmlDepartmentList = value; RaisePropertyChanged("dbmlDepartmentList"); }
        }
        private ObservableCollection<dbmlDesignation> _dbmlDesignationList;
        public ObservableCollection<dbmlDesignation> dbmlDesignationList
        {
            get { return _dbmlDesignationList; }
            set { _dbmlDesignationList = value; RaisePropertyChanged("dbmlDesignationList"); }
        }
        private ObservableCollection<dbmlOffice> _dbmlOfficeList;
        /// <summary>
        /// Exposed as listOffice rather than following the dbml…List pattern of the other lookups,
        /// so bindings must use this name.
        /// </summary>
        public ObservableCollection<dbmlOffice> listOffice
        {
            get { return _dbmlOfficeList; }
            set { _dbmlOfficeList = value; RaisePropertyChanged("listOffice"); }
        }
        /// <summary>
        /// Service agent created in the constructor; every server call and its completion callback
        /// goes through it.
        /// </summary>
        private Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent _Agent;
        public Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        /// <summary>
        /// Starts true so the Add menu item is visible before any right-click has set it.
        /// </summary>
        private bool _blnIsVisibleAdd = true;
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set { _blnIsVisibleAdd = value; RaisePropertyChanged("IsVisibleAdd"); }
        }
        private bool _blnIsVisibleOther;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); }
        }
        /// <summary>
        /// Bound to the grid's editability; true only between an Add or Edit command (or a
        /// right-click during those modes) and the next successful validation, Escape, or move to
        /// another employee.
        /// </summary>
        private bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); }
        }
        private string _ViewTitle;
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }
        private int _businessProcessId;
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; RaisePropertyChanged(() => this.BusinessProcessId); }
        }
        /// <summary>
        /// Focused row handle saved before an add, edit or delete, used by the completion handlers
        /// to put focus back after the list is replaced.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        /// <summary>
        /// The grid's focused employee, set on every focus change. The duplicate checks use its
        /// EmployeeId to exclude the row being validated from its own comparison.
        /// </summary>
        private dbmlEmployee _dbmlEmployeeRow;
        public dbmlEmployee dbmlEmployeeRow
        {
            get { return _dbmlEmployeeRow; }
            set { _dbmlEmployeeRow = value; RaisePropertyChanged("dbmlEmployeeRow"); }
        }

        /// <summary>
        /// When true, leaving the view first raises a confirmation dialog; it defaults to false, so
        /// navigation proceeds without asking.
        /// </summary>
        private bool _confirmNavigation;

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => this.ConfirmNavigation); }
        }
        /// <summary>
        /// Grid captured from the event sources of focus, editor and command events; it stays null
        /// until one of those has run, and the completion handlers and SetFocusedGridColumn
        /// dereference it.
        /// </summary>
        private GridControl _Propgrd;
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        private bool _EmployeeColumnEdit = false;
        public bool EmployeeColumnEdit
        {
            get { return _EmployeeColumnEdit; }
            set { _EmployeeColumnEdit = value; RaisePropertyChanged("EmployeeColumnEdit"); }
        }
        /// <summary>
        /// Progress text for the four lookup loads, rewritten by CheckPlWait as "n of 3".
        /// </summary>
        private string _PropLoadingText = "0 of 3...";
        public string PropLoadingText
        {
            get { return _PropLoadingText; }
            set { _PropLoadingText = value; RaisePropertyChanged("PropLoadingText"); }
        }

        /// <summary>
        /// Incremented by each successful get-all completion, including later employee reloads from
        /// F5, Escape, Refresh or a declined confirmation, and read only by CheckPlWait.
        /// </summary>
        private int _intCountLookupData = 0;
        public int intCountLookupData
        {
            get { return _intCountLookupData; }
            set { _intCountLookupData = value; RaisePropertyChanged("intCountLookupData"); }
        }

        private bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true when another saved employee has the same name, compared case-insensitively
        /// through ToUpper; "smith" matches "SMITH" unless that record shares the focused row's
        /// EmployeeId. Any exception, such as a null name in the list, is shown in a message box
        /// and the method returns false.
        /// </summary>
        private bool EmployeeNameDuplicacy(string strName)
        {
            bool blnDuplicacy = false;
            ObservableCollection<dbmlEmployee> tempList;
            try
            {
                // Excluding the focused row's id lets an existing employee keep its own name when
                // re-saved; a row still being added has not been saved, so it is absent from the
                // temp list anyway.
                tempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeTempList.Where(t => t.EmployeeName.ToUpper() == strName.ToUpper() && t.EmployeeId != dbmlEmployeeRow.EmployeeId));
                if (tempList != null && tempList.Count > 0)
                {
                    blnDuplicacy = true;
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicacy;
        }
        /// <summary>
        /// Same rule as EmployeeNameDuplicacy applied to EmployeeCode: a case-insensitive match on
        /// any other saved employee counts as a duplicate, and on an exception it reports no
        /// duplicate.
        /// </summary>
        private bool EmployeeCodeDuplicacy(string strCode)
        {
            bool blnDuplicacy = false;
            ObservableCollection<dbmlEmployee> tempList;
            try
            {
                tempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeTempList.Where(t => t.EmployeeCode.ToUpper() == strCode.ToUpper() && t.EmployeeId != dbmlEmployeeRow.EmployeeId));
                if (tempList != null && tempList.Count > 0)
                {
                    blnDuplicacy = true;
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicacy;
        }

        /// <summary>
        /// Turns the lookup counter into progress text and clears isBusy only when the counter
        /// equals exactly 3. For example, after two completions the text reads "2 of 3" and isBusy
        /// is left unchanged; any other count also just updates the text.
        /// </summary>
        private void CheckPlWait()
        {
            if (intCountLookupData == 3)
            {
                //Hide pl wait
                PropLoadingText = intCountLookupData.ToString() + " of 3";
                isBusy = false;
            }
            else
            {
                PropLoadingText = intCountLookupData.ToString() + " of 3";
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// Commands bound from the view. The DelegateCommand ones receive the GridControl as their
        /// parameter, and the RelayCommand ones receive the DevExpress or WPF event args of the
        /// grid event they are wired to.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        public RelayCommand<EditorEventArgs> cmdgrdEmployeeShownEditor { get; private set; }
        public RelayCommand<KeyEventArgs> cmdKeyDown { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public ICommand cmdRefresh { get; private set; }

        public ICommand cmdExportToXLS { get; private set; }

        #endregion

        #region Constructor
        /// <summary>
        /// The IDataService, event aggregator and region manager parameters are accepted but not
        /// stored. All four loads start before any command exists; their responses arrive later
        /// through the completion handlers, whatever order they come back in.
        /// </summary>
        public EmployeeViewModel(IDataService dataService, Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, Microsoft.Practices.Prism.Regions.IRegionManager regionManager)
        {
            try
            {
                // Must exist before navigation can call ConfirmNavigationRequest, since that
                // method raises it directly.
                this.navigationInteractionRequest = new Microsoft.Practices.Prism.Interactivity.InteractionRequest.InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation>();

                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                Agent.EmployeeGetAll(EmployeeGetAllCompleted);

                Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                Agent.DesignationGetAll(DesignationGetAllCompleted);
                Agent.OfficeGetAll(OfficeGetAllCompleted);
                cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
                cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);

                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
                cmdgrdEmployeeShownEditor = new RelayCommand<EditorEventArgs>(oncmdgrdEmployeeShownEditor);
                cmdKeyDown = new RelayCommand<KeyEventArgs>(OncmdKeyDown);

                cmdExportToXLS = new DelegateCommand<object>(oncmdExportToXLS);

            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Records the newly focused employee and leaves add or edit mode whenever focus lands on a
        /// different EmployeeId. A null row on either side counts as id 0, so moving from nothing
        /// to the new-item row (id 0) keeps the current mode, while moving from employee 5 to
        /// employee 7 clears it.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int oldID = 0;
                int newID = 0;
                dbmlEmployeeRow = (dbmlEmployee)obj.NewRow;

                dbmlEmployee dbmlnewData = (dbmlEmployee)(obj.NewRow);
                dbmlEmployee dbmlOldData = (dbmlEmployee)(obj.OldRow);
                if (dbmlnewData != null)
                {
                    newID = dbmlnewData.EmployeeId;
                }
                if (dbmlOldData != null)
                {
                    oldID = dbmlOldData.EmployeeId;
                }
                if (oldID != newID)
                {
                    AllowGridEdit = false;
                    blnAdd = blnEdit = false;
                }

                // Assumes the event source is a view whose Parent is the GridControl; any other
                // parent makes the cast throw and the error is shown by the catch below.
                propGrd = (GridControl)((System.Windows.FrameworkElement)obj.Source).Parent;


            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Moves the cursor to the column with this field name and opens its editor, so the user
        /// lands on the field a validation message refers to; it needs propGrd to have been
        /// captured already.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        /// <summary>
        /// Runs when a grid row is committed. Checks run in this order: blank code, duplicate code,
        /// blank name, duplicate name, and for new rows a missing office. The first failure shows a
        /// message, sets IsValid to false so the grid keeps the row open, and returns before
        /// AllowGridEdit is cleared. Only a row that passes every check reaches the confirmation
        /// and the server call.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlEmployee dbmlObjRow = (dbmlEmployee)obj.Row;
                    string strCode;
                    string strName;
                    // The grid gives uncommitted new rows a negative handle, which is how an
                    // insert is told apart from an update here.
                    if (obj.RowHandle < 0)//New Row
                    {
                        strCode = Convert.ToString(dbmlObjRow.EmployeeCode);
                        if (strCode == null || strCode == string.Empty)
                        {
                            Common.commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            SetFocusedGridColumn("EmployeeCode");
                            obj.IsValid = false;
                            return;
                        }
                        if (!EmployeeCodeDuplicacy(strCode))
                        {
                            strName = Convert.ToString(dbmlObjRow.EmployeeName);
                            if (strName == null || strName == string.Empty)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                                SetFocusedGridColumn("EmployeeName");
                                obj.IsValid = false;
                                return;
                            }
                            if (!EmployeeNameDuplicacy(strName))
                            {
                                // Treats both null and 0 as no office chosen; this check applies
                                // only to new rows, so an existing row is never re-checked for
                                // office.
                                if (dbmlObjRow.OfficeId == null || dbmlObjRow.OfficeId == 0)
                                {
                                    Common.commonStatic.MessageBoxInformation("Select \"Office\".");
                                    SetFocusedGridColumn("OfficeId");
                                    obj.IsValid = false;
                                    return;
                                }

                                // Server-bound fields are stamped on the row object itself: id 0
                                // for a new record, DbId 1, the signed-in user from
                                // SecurityInfoClient, and today's date with no time part.
                                dbmlObjRow.EmployeeId = 0;
                                dbmlObjRow.DbId = 1;
                                dbmlObjRow.UpdateId = Common.SecurityInfoClient.UserId;
                                dbmlObjRow.UpdateDate = DateTime.Now.Date;

                                if (Common.commonStatic.MessageBoxConfirmation("Do you want to Insert") == System.Windows.MessageBoxResult.Yes)
                                {
                                    Agent.EmployeeInsert(dbmlObjRow, EmployeeInsertCompleted);
                                }
                                else
                                {
                                    // Declining reloads the whole list from the server, which
                                    // drops the unsaved new row from the grid; the reload's
                                    // completion also advances the lookup counter.
                                    Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                                }
                            }
                            else
                            {
                                Common.commonStatic.MessageBoxInformation("Duplicate Name is not Allow");
                                obj.IsValid = false;
                                return;
                            }
                        }
                        else
                        {
                            Common.commonStatic.MessageBoxInformation("Duplicate Code is not Allow");
                            obj.IsValid = false;
                            return;
                        }
                    }
                    else // Existing Row
                    {
                        strCode = Convert.ToString(dbmlObjRow.EmployeeCode);
                        if (strCode == null || strCode == string.Empty)
                        {
                            Common.commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            SetFocusedGridColumn("EmployeeCode");
                            obj.IsValid = false;
                            return;
                        }
                        if (!EmployeeCodeDuplicacy(strCode))
                        {
                            strName = Convert.ToString(dbmlObjRow.EmployeeName);
                            if (strName == null || strName == string.Empty)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                                SetFocusedGridColumn("EmployeeName");
                                obj.IsValid = false;
                                return;
                            }
                            if (!EmployeeNameDuplicacy(strName))
                            {
                                if (Common.commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                                {
                                    // The updated list arrives in EmployeeEditCompleted, which
                                    // restores focus to intRowHandle.
                                    Agent.EmployeeEdit(dbmlObjRow, EmployeeEditCompleted);
                                }
                                else
                                {
                                    // Declining the update reloads from the server, overwriting
                                    // the in-grid changes with the saved values.
                                    Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                                }
                            }
                            else
                            {
                                Common.commonStatic.MessageBoxInformation("Duplicate Name is not Allow");
                                obj.IsValid = false;
                                return;
                            }
                        }
                        else
                        {
                            Common.commonStatic.MessageBoxInformation("Duplicate Code is not Allow");
                            obj.IsValid = false;
                            return;
                        }
                    }
                }
                // Reached only when validation passes, or when no event args were passed, and ends
                // edit mode in the grid.
                AllowGridEdit = false;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// When an editor closes while the grid is editable, a change in the designation column
        /// copies the chosen designation's name onto the focused employee's Designation field. The
        /// lookup uses the editor's EditValue as a DesignationId, and a value of "0" skips the
        /// lookup. Code and name columns need no extra work here.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            TableView view;
            string strID;
            try
            {
                view = (TableView)obj.Source;
                if (AllowGridEdit)
                {
                    switch (obj.Column.Name)
                    {
                        case "colEmployeeCode":
                            break;
                        case "colEmployeeName":
                            break;
                        case "colEmpDesignation":
                            if (obj.Value != null)
                            {
                                strID = ((object)obj.Value).ToString();
                            }
                            else
                            {
                                strID = string.Empty;
                            }
                            if (strID != "0")
                            {
                                // With no matching designation id, Designation keeps its previous
                                // text; if several match, the first is used.
                                ObservableCollection<dbmlDesignation> tempList = new ObservableCollection<dbmlDesignation>(dbmlDesignationList.Where(t => t.DesignationId == Convert.ToInt32(obj.Editor.EditValue)));
                                if (tempList != null && tempList.Count > 0)
                                {
                                    dbmlEmployeeRow.Designation = tempList.ElementAt(0).DesignationName;
                                }
                            }
                            break;
                        default: break;
                    }
                }

            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Captures the grid from the shown editor's source, so propGrd is available even if the
        /// user starts editing without a focus change or an Add or Edit command.
        /// </summary>
        private void oncmdgrdEmployeeShownEditor(EditorEventArgs e)
        {
            try
            {
                propGrd = (GridControl)((System.Windows.FrameworkElement)e.Source).Parent;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Escape only turns off EmployeeColumnEdit; F5 reloads all employees, which replaces the
        /// grid's rows and advances the lookup counter through EmployeeGetAllCompleted.
        /// </summary>
        private void OncmdKeyDown(KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Escape)
                {
                    EmployeeColumnEdit = false;
                }
                if (e.Key == System.Windows.Input.Key.F5)
                {
                    Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sets which context-menu items appear on right-click. During add or edit, both groups are
        /// hidden and the grid stays editable. Otherwise, a focused data row (handle 0 or above)
        /// shows Add and the other items, while a negative handle (no row, or the new-item row)
        /// shows only Add.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type newType = obj.GetType();
                    if (blnAdd || blnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Compares the exact runtime type name, so a subclass of GridControl
                        // passed here leaves the visibility flags unchanged.
                        if (newType.Name == "GridControl")
                        {
                            GridControl grd = (GridControl)obj;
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
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Escape cancels add or edit mode and reloads from the server, discarding any unsaved row.
        /// Enter in the DesignationId column of the last visible row commits the edit. That commit
        /// fires row validation, so tabbing through a new row ends in a save prompt. For example,
        /// with 10 visible rows, Enter commits only when FocusedRowHandle is 9.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == System.Windows.Input.Key.Escape)
                {
                    blnAdd = false;
                    blnEdit = false;
                    AllowGridEdit = false;
                    Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                }
                if (obj.Key == System.Windows.Input.Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DesignationId"])
                        {
                            if (propGrd.View.FocusedRowHandle == (propGrd.VisibleRowCount - 1))
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Saves the current focus for later restoring, moves focus to the grid's new-item row at
        /// its first column, and opens the editor with add mode on. A parameter that is not a
        /// GridControl throws on the cast and is reported by the catch.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;

                grd.CurrentColumn = grd.Columns[0];
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                blnAdd = true;
                blnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Does nothing when no employee is focused. Otherwise it turns on edit mode for the
        /// focused row, starting at the first column; validation on commit then treats the row as
        /// an update because its handle is not negative.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (dbmlEmployeeRow == null)
                {
                    return;
                }

                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns[0];
                AllowGridEdit = true;
                blnAdd = false;
                blnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Requires both a non-null parameter and a focused employee. A confirmed delete sends the
        /// id to the server; declining reloads the list. In both cases intRowHandle ends as the
        /// currently focused handle, and EmployeeDeleteCompleted later focuses the row above it:
        /// deleting at handle 4 leaves focus on row 3.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (dbmlEmployeeRow == null)
                    {
                        return;
                    }
                    if (dbmlEmployeeRow != null)
                    {
                        if (Common.commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.EmployeeDelete(dbmlEmployeeRow.EmployeeId, EmployeeDeleteCompleted);
                            intRowHandle -= 1;
                        }
                        else
                        {
                            Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                        }
                        intRowHandle = propGrd.View.FocusedRowHandle;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the employee list only when the view supplies a non-null parameter; like every
        /// reload, the completion advances the lookup counter.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Agent.EmployeeGetAll(EmployeeGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdExportToXLS(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                TableView tableVw = (TableView)grd.View;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        #endregion

        #region WCF
        /// <summary>
        /// StatusId 1 marks success in every completion handler here. On success the office list is
        /// replaced and the lookup counter advances; on failure the server's status text is shown
        /// and the counter is left unchanged, so CheckPlWait is not called.
        /// </summary>
        private void OfficeGetAllCompleted(object sender, OfficeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    listOffice = res.objdbmlOffice;
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same success and counter handling as the office load; the stored designation list is
        /// also what oncmdHiddenEditor searches when a designation is picked.
        /// </summary>
        private void DesignationGetAllCompleted(object sender, DesignationGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    dbmlDesignationList = res.objdbmlDesignation;
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same success and counter handling as the office load, filling the department list.
        /// </summary>
        private void DepartmentGetAllCompleted(object sender, DepartmentGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = res.objdbmlDepartment;
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces both employee lists with the server's copy after an update and refocuses the
        /// row handle saved when editing began; this handler does not touch the lookup counter.
        /// </summary>
        private void EmployeeEditCompleted(object sender, EmployeeEditCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    dbmlEmployeeList = res.objdbmlEmployee;
                    dbmlEmployeeTempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeList);
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the initial load and every later reload from the commands and keys above. The
        /// bound list and the duplicate-check snapshot are both rebuilt from one result, so they
        /// always hold the same saved employees afterward.
        /// </summary>
        private void EmployeeGetAllCompleted(object sender, EmployeeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    //get the dbmlEmployee list
                    dbmlEmployeeList = res.objdbmlEmployee;
                    //get list as temporary list for basis of validatin not to save having existing name.
                    dbmlEmployeeTempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeList);
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// After an insert, both lists are rebuilt from the returned collection and focus moves to
        /// the grid's last row.
        /// </summary>
        private void EmployeeInsertCompleted(object sender, EmployeeInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    dbmlEmployeeList = res.objdbmlEmployee;
                    dbmlEmployeeTempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeList);
                    propGrd.View.MoveLastRow();
                }
                else
                {
                    Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On success it rebuilds both lists and focuses one row above the saved handle. On
        /// failure, a status containing "REFERENCE constraint" means other records still point to
        /// this employee, so a plain information message replaces the raw error.
        /// </summary>
        private void EmployeeDeleteCompleted(object sender, EmployeeDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    dbmlEmployeeList = res.objdbmlEmployee;
                    dbmlEmployeeTempList = new ObservableCollection<dbmlEmployee>(dbmlEmployeeList);
                    propGrd.View.FocusedRowHandle = intRowHandle - 1;
                }
                else
                {
                    if (res.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        Common.commonStatic.MessageBoxInformation("This Employee is used anywhere so it is not deleted");
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        #endregion

        #region Navigationinterface Member

        /// <summary>
        /// Created in the constructor and exposed through NavigationInteractionRequest so the view
        /// can show the dialog that ConfirmNavigationRequest raises.
        /// </summary>
        private readonly Microsoft.Practices.Prism.Interactivity.InteractionRequest.InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation> navigationInteractionRequest;
        public Microsoft.Practices.Prism.Interactivity.InteractionRequest.IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Prism calls this before leaving the view. With ConfirmNavigation off, navigation
        /// continues at once; with it on, the user's choice in the dialog is passed to
        /// continuationCallback, and a false value cancels the navigation.
        /// </summary>
        public void ConfirmNavigationRequest(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(
                    new Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, (c) => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Always true, so Prism reuses this instance for any navigation to this view instead of
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters and picks the matching entry from
        /// commonStatic.dbmlBusinessProcessList for the title. The id must be numeric and present
        /// in that list: Convert.ToInt32 and the CurrentItem property reads are not inside a try
        /// block. A missing or empty parameter leaves the title and CurrentItem unchanged.
        /// </summary>
        public void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intBusinessProcessID;
                int.TryParse(id, out intBusinessProcessID);
                BusinessProcessId = intBusinessProcessID;
                this.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title precedence: both titles joined as "ViewTitleHindi / ViewTitle" (for
                // example "A" and "B" give "A / B"), then whichever one is present, and
                // BusinessProcessName when both are empty.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi))
                    {
                        ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                    }
                    else if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                    }
                    else
                    {
                        ViewTitle = CurrentItem.BusinessProcessName;
                    }
                }
                // CurrentItem is set directly rather than through a notifying setter here, so the
                // change is announced explicitly for bindings on it.
                RaisePropertyChanged("CurrentItem");
            }
        }


        #endregion
    }
}
