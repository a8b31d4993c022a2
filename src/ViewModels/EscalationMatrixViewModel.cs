/*
 * Backs an editable grid of escalation matrix rows, each tied to a business process, a workflow, a
 * number of days and an actor. On construction it builds the grid commands and sends agent
 * requests for the lookup lists and the matrix rows; each completion callback assigns its list
 * only when the returned StatusId is 1. The add and edit commands capture the grid and record its
 * row handle and escalation id. The validate-row command then sends an insert or an update, and
 * those results, like deletes, are applied to the lists by Refresh. The flags AllowGridEdit,
 * bbtnAdd and bbtnEdit hold the edit mode, which the focus, key, right-click and validation
 * commands switch on and off.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Views;

#endregion




namespace MasterModule.ViewModels
{
    public class EscalationMatrixViewModel : VMbase,IConfirmNavigationRequest,INavigationAware
    {
        /// <summary>
        /// One agent instance is shared by every request in this view model, and each request names
        /// its own completion handler.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();



        /// <summary>
        /// Holds the business process id copied from the row when the business process editor
        /// closes.
        /// </summary>
        public int intBPIdId = 0;
        /// <summary>
        /// Escalation id of the row being edited or deleted. The edit and delete commands set it,
        /// and Refresh reads it afterwards to find that row again when the server result arrives.
        /// </summary>
        private int intPkEscalationId = 0;

        #region Properties
        private bool _IsOperation = false;
        public bool IsOperation
        {
            get { return _IsOperation; }
            set { _IsOperation = value; RaisePropertyChanged("IsOperation"); }
        }

        private bool _blnIsVisibleAdd = true;
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set { _blnIsVisibleAdd = value; RaisePropertyChanged("IsVisibleAdd"); }
        }

        private bool _blnIsVisibleOther = false;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); }
        }


        private int _intbusinessProcessId;
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }


        private bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); }
        }

        private bool _bbtnAdd = false;
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");
            }
        }

        private bool _bbtnEdit = false;
        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged("bbtnEdit");
            }
        }


        /// <summary>
        /// Row handle recorded when an add or edit starts, so Refresh can put focus back on it. The
        /// setter raises no change notification because the view never binds to it.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }


        private bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        private string _txtHeader;
        public string txtHeader
        {
            get { return _txtHeader; }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged("txtHeader");
            }
        }

        private string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        private string _strMessage;
        public string strMessage
        {
            get { return _strMessage; }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }

        private string _lblValidation;
        public string lblValidation
        {
            get { return _lblValidation; }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");
            }
        }
        /// <summary>
        /// Grid captured from the add or edit command parameter. Until one of those commands runs
        /// it is null, and the hidden-editor, new-row and key handlers skip their grid work.
        /// </summary>
        private GridControl _Propgrd;
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                _Propgrd = value;
            }

        }

        private DateTime _strFinYear;
        public DateTime strFinYear
        {
            get { return _strFinYear; }
            set
            {
                _strFinYear = value;
                RaisePropertyChanged("strFinYear");
            }
        }

        private DateTime _intYear;
        public DateTime intYear
        {
            get { return _intYear; }
            set { _intYear = value; RaisePropertyChanged("intYear"); }
        }




        private ObservableCollection<dbmlBusinessProcess> _objlistBusinessProcess = new ObservableCollection<dbmlBusinessProcess>();
        public ObservableCollection<dbmlBusinessProcess> listBusinessProcess
        {
            get { return _objlistBusinessProcess; }
            set { _objlistBusinessProcess = value; RaisePropertyChanged("listBusinessProcess"); }
        }

        private ObservableCollection<dbmlWorkFlow> _objlistWorkFlow = new ObservableCollection<dbmlWorkFlow>();
        public ObservableCollection<dbmlWorkFlow> listWorkFlow
        {
            get { return _objlistWorkFlow; }
            set { _objlistWorkFlow = value; RaisePropertyChanged("listWorkFlow"); }
        }

        private ObservableCollection<dbmlEmployee> _objlistEmployee = new ObservableCollection<dbmlEmployee>();
        public ObservableCollection<dbmlEmployee> listEmployee
        {
            get { return _objlistEmployee; }
            set { _objlistEmployee = value; RaisePropertyChanged("listEmployee"); }
        }

        private ObservableCollection<dbmlDesignation> _objlistDesignation = new ObservableCollection<dbmlDesignation>();
        public ObservableCollection<dbmlDesignation> listDesignation
        {
            get { return _objlistDesignation; }
            set { _objlistDesignation = value; RaisePropertyChanged("listDesignation"); }
        }


        /// <summary>
        /// Currently focused or validated row. The focus and validation commands replace it, and
        /// the edit and delete commands do nothing while it is null.
        /// </summary>
        private dbmlEscalationMatrix _objdbmlEscalationMatrixrow;
        public dbmlEscalationMatrix rowEscalationMatrix
        {
            get { return _objdbmlEscalationMatrixrow; }
            set { _objdbmlEscalationMatrixrow = value; RaisePropertyChanged("rowEscalationMatrix"); }
        }


        private ObservableCollection<dbmlEscalationMatrix> _objdbmlEscalationMatrix = new ObservableCollection<dbmlEscalationMatrix>();
        public ObservableCollection<dbmlEscalationMatrix> listEscalationMatrix
        {
            get { return _objdbmlEscalationMatrix; }
            set { _objdbmlEscalationMatrix = value; RaisePropertyChanged("listEscalationMatrix"); }
        }

        /// <summary>
        /// Second list of matrix rows that Refresh updates after inserts and edits; its setter
        /// raises no change notification.
        /// </summary>
        private ObservableCollection<dbmlEscalationMatrix> _objGlobaldbmlEscalationMatrix = new ObservableCollection<dbmlEscalationMatrix>();
        public ObservableCollection<dbmlEscalationMatrix> listGlobalEscalationMatrix
        {
            get { return _objGlobaldbmlEscalationMatrix; }
            set { _objGlobaldbmlEscalationMatrix = value; }
        }


        /// <summary>
        /// Filled from the properties request in OnLoad, which passes the type id returned by
        /// CommonHardCodeFunctions.GetHolidayPropertiesTypeId.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlProperties = new ObservableCollection<dbmlProperties>();
        public ObservableCollection<dbmlProperties> listProperties
        {
            get { return _objdbmlProperties; }
            set { _objdbmlProperties = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// isBusy is set before OnLoad so the view shows as busy while the requests run. If OnLoad
        /// throws, the flag is cleared and the error is shown in a message box instead of escaping
        /// the constructor.
        /// </summary>
        public EscalationMatrixViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception e)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        #endregion

        #region Command
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdGetAll { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<InitNewRowEventArgs> cmdInitNewRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        /// <summary>
        /// Creates the commands before sending any requests, so they exist by the time the view
        /// binds to them. The six agent calls are sent one after another, and each fills its own
        /// collection through its own callback. Whichever callback succeeds first clears isBusy,
        /// even while the other requests are still pending.
        /// </summary>
        private void OnLoad()
        {
            cmdInitNewRow = new RelayCommand<InitNewRowEventArgs>(oncmdInitNewRow);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);

            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetHolidayPropertiesTypeId(), PropertiesGetByPropertyTypeIdCompleted);
            Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
            Agent.WorkFlowGetAll(WorkFlowGetAllCompleted);
            Agent.DesignationGetAll(DesignationGetAllCompleted);
            Agent.EmployeeGetAll(EmployeeGetAllCompleted);
            Agent.EscalationMatrixGetAll(EscalationMatrixGetAllCompleted);
        }

        /// <summary>
        /// Applies the result of an insert, edit or delete to the lists. Exactly one of the three
        /// operation flags is set by each caller. A result whose StatusId is not 1 is shown as an
        /// error and leaves the lists unchanged. A null result skips that status check.
        /// </summary>
        private void Refresh(returndbmlEscalationMatrix objreturndbmlEscalationMatrix, bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            try
            {
                if (objreturndbmlEscalationMatrix != null)
                {
                    if (objreturndbmlEscalationMatrix.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objreturndbmlEscalationMatrix.objdbmlStatus.Status);
                        return;
                    }
                }
                // Insert: the saved row from the server goes into the global list. Then the last
                // row in the grid list with EscalationId 0 is swapped for it at the same index.
                // For example, if the unsaved row sits at index 4 of 5, index 4 now holds the
                // saved row with its new id.
                if (blnAdd)
                {
                     dbmlEscalationMatrix dbmlSaved = objreturndbmlEscalationMatrix.objdbmlEscalationMatrix.FirstOrDefault();
                     listGlobalEscalationMatrix.Add(dbmlSaved);
                     // The grid's unsaved row is replaced by the saved one so it carries the new id.
                     dbmlEscalationMatrix dbmlNewRow = listEscalationMatrix.Where(it => it.EscalationId == 0).LastOrDefault();
                     // Nothing is swapped if there is no unsaved row, or if the server sent back
                     // no row.
                     if (dbmlNewRow != null && dbmlSaved != null)
                     {
                         listEscalationMatrix[listEscalationMatrix.IndexOf(dbmlNewRow)] = dbmlSaved;
                     }
                }
                // Edit: both lists are passed to GeneralColl.CopyCollection. Then the row with the
                // edited id is replaced in the global list by the server's copy.
                if (blnEdit)
                {
                    GeneralColl<dbmlEscalationMatrix>.CopyCollection(listEscalationMatrix, listGlobalEscalationMatrix);
                    dbmlEscalationMatrix dbmlObj = listGlobalEscalationMatrix.Where(it => it.EscalationId == intPkEscalationId).FirstOrDefault();
                    // If no row has intPkEscalationId, IndexOf gives -1 and RemoveAt throws; the
                    // catch below reports that.
                    int intRowHandle = listGlobalEscalationMatrix.IndexOf(dbmlObj);
                    listGlobalEscalationMatrix.RemoveAt(intRowHandle);

                    listGlobalEscalationMatrix.Add(objreturndbmlEscalationMatrix.objdbmlEscalationMatrix.FirstOrDefault());
                    // Keeps the row at its old position. With 5 rows and the edited one at index
                    // 2: after the removal there are 4, after the Add there are 5 with the new row
                    // at index 4, and Move(4, 2) puts it back at index 2.
                    listGlobalEscalationMatrix.Move(listGlobalEscalationMatrix.Count - 1, intRowHandle);
                }
                if (blnDelete)
                {
                    // The matches are copied with ToList first, because removing items from the
                    // collection while the Where query is still enumerating it would throw.
                    List<dbmlEscalationMatrix> itemsToRemove = listEscalationMatrix.Where(item1 => item1.EscalationId == intPkEscalationId).ToList();
                    foreach (var item in itemsToRemove)
                    {
                        listEscalationMatrix.Remove(item);
                    }
                }
                // Focus goes back to the handle recorded when the add or edit started. The refresh
                // flag only resets that handle to 0.
                if (propGrd != null && propGrd.View != null)
                {
                    if (blnAdd)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnEdit)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }

                    if (blnRefresh)
                    {
                        intRowHandle = 0;
                    }
                }
            }
            catch (Exception e)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }


        /// <summary>
        /// Moves the grid's current column to the named field and opens its editor, so the user
        /// lands on the field that failed validation. It needs propGrd to be set already.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// The command parameter must be the GridControl itself, since it is cast directly. The new
        /// row object is created first so rowEscalationMatrix is not null while the new item row is
        /// being filled in.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                rowEscalationMatrix = new dbmlEscalationMatrix();

                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                // Stores the previously focused handle for Refresh to return to after the insert.
                intRowHandle = propGrd.View.FocusedRowHandle;
                // Starts the new row at the column with index 1, then focuses the grid's new item
                // row.
                grd.CurrentColumn = grd.Columns[1];
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;



                // The edit flags are set after the focus move. A focus change that raises the
                // focus-changed command clears these flags when the escalation id changes, so
                // setting them later keeps add mode on.
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Starts an in-place edit of the focused row. Without a selected row it returns before
        /// touching the grid or the flags.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (rowEscalationMatrix == null)
                {
                    return;
                }

                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                // Saves the id that Refresh uses to find and replace this row once the update
                // result comes back.
                intPkEscalationId = rowEscalationMatrix.EscalationId;
                grd.CurrentColumn = grd.Columns[0];

                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected row after a Yes confirmation. The id is stored before the request
        /// is sent, so the delete callback can remove every grid row with that id.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (rowEscalationMatrix == null)
                    {
                        return;
                    }
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        intPkEscalationId = rowEscalationMatrix.EscalationId;
                        Agent.EscalationMatrixDelete(rowEscalationMatrix.EscalationId, EscalationMatrixDeleteCompleted);
                        // The handle is decremented as soon as the request is issued, whatever the
                        // server later returns; for example a handle of 3 becomes 2.
                        intRowHandle = intRowHandle - 1;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads all rows from the server; the callback replaces the grid list as a whole.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Agent.EscalationMatrixGetAll(EscalationMatrixGetAllCompleted);
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }


        /// <summary>
        /// Runs when the grid validates a row. The row is always stored as the current row. Checks
        /// and saving happen only while AllowGridEdit is on, meaning an add or edit has been
        /// started.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlEscalationMatrix objECC = (dbmlEscalationMatrix)obj.Row;
                    rowEscalationMatrix = (dbmlEscalationMatrix)obj.Row;

                    if (rowEscalationMatrix != null && AllowGridEdit)
                    {
                        // The checks run in a fixed order: BPId, WorkflowId, NoOfDays, ActorId.
                        // The first failure marks the row invalid, shows a message, moves the
                        // editor to that column and returns early. That early return skips the
                        // flag reset at the end, so the row stays in edit mode for correction.
                        if (objECC.BPId == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please select Business Process.");
                            SetFocusedGridColumn("BPId");

                            return;
                        }
                        if (objECC.WorkflowId == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please select Work Flow.");
                            SetFocusedGridColumn("WorkflowId");

                            return;
                        }
                        // NoOfDays is text, so both null and empty count as missing; a value of
                        // zero is not rejected here.
                        if (objECC.NoOfDays == null || objECC.NoOfDays == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please select No. Of Days.");
                            SetFocusedGridColumn("NoOfDays");

                            return;
                        }

                        if (objECC.ActorId == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please select Actor.");
                            SetFocusedGridColumn("ActorId");

                            return;
                        }

                        // Both the create and update stamps are set to the current user and time
                        // on every save, whether it is an insert or an update.
                        objECC.CreateId = SecurityInfoClient.UserId;
                        objECC.CreateDate = DateTime.Now;
                        objECC.UpdateId = SecurityInfoClient.UserId;
                        objECC.UpdateDate = DateTime.Now;

                        // A negative handle means the row is the grid's new item row, so it is
                        // inserted; a row with a handle of 0 or more is updated.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == MessageBoxResult.Yes)
                            {
                                Agent.EscalationMatrixInsert(objECC, EscalationMatrixInsertCompleted);
                            }
                            else
                            {
                                // Answering No reloads all rows from the server, which drops the
                                // unsaved values typed into the grid.
                                Agent.EscalationMatrixGetAll(EscalationMatrixGetAllCompleted);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                Agent.EscalationMatrixEdit(objECC, EscalationMatrixEditCompleted);
                            }
                            else
                            {
                                Agent.EscalationMatrixGetAll(EscalationMatrixGetAllCompleted);
                            }
                        }
                    }
                    // Edit mode ends after a save, after a declined save, and after any validation
                    // that happened while editing was off.
                    AllowGridEdit = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }




        /// <summary>
        /// Ends edit mode when focus moves to a row with a different escalation id. A missing row
        /// counts as id 0. So moving from a row with id 5 to one with id 7 clears the flags. Moving
        /// between two unsaved rows, both id 0, keeps them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                Int32 intOldRowId = 0;
                Int32 intNewRowId = 0;
                rowEscalationMatrix = (dbmlEscalationMatrix)obj.NewRow;

                dbmlEscalationMatrix dbmlObjNewRow = (dbmlEscalationMatrix)obj.NewRow;
                dbmlEscalationMatrix dbmlObjOldRow = (dbmlEscalationMatrix)obj.OldRow;

                if (dbmlObjNewRow != null)
                {
                    intNewRowId = dbmlObjNewRow.EscalationId;
                }
                if (dbmlObjOldRow != null)
                {
                    intOldRowId = dbmlObjOldRow.EscalationId;
                }

                if (intOldRowId != intNewRowId)
                {
                    AllowGridEdit = false;
                    bbtnAdd = bbtnEdit = false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Escape cancels: all edit flags are cleared and the rows are reloaded, which discards
        /// unsaved edits.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.EscalationMatrixGetAll(EscalationMatrixGetAllCompleted);

                }
                // Enter in the NotificationReceiverId column on the last visible row commits the
                // edit, which leads to row validation. With 4 visible rows, that is row handle 3.
                // The new item row has a negative handle, so it never matches this check.
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["NotificationReceiverId"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Sets which context menu items are visible. While an add or edit is in progress, both
        /// groups are hidden and editing stays on.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {

            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    if (bbtnAdd || bbtnEdit)
                    {
                        this.IsVisibleOther = false;
                        this.IsVisibleAdd = false;
                        this.AllowGridEdit = true;
                    }
                    else if (type.Name == "GridControl")
                    {
                        GridControl grd = (GridControl)obj;
                        if (grd != null)
                        {
                            // A real row is focused (handle 0 or more), so the other items are
                            // shown along with Add. Otherwise only Add is offered.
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
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }

        }

        /// <summary>
        /// Runs when a cell editor closes. It acts only after a grid has been captured, and only
        /// for the grid named grdEscMatrix.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            try
            {
                if (propGrd == null || obj == null)
                {
                    return;
                }
                if (propGrd != null && propGrd.Name == "grdEscMatrix")
                {
                    dbmlEscalationMatrix dbmlObjRow = new dbmlEscalationMatrix();
                    dbmlObjRow = (dbmlEscalationMatrix)obj.Row;
                    if (dbmlObjRow == null)
                    {
                        return;
                    }

                    // Changing the business process clears the workflow, so a workflow has to be
                    // chosen again for the new process. Validation then rejects the row until that
                    // is done.
                    if (obj.Column.Name == "colBPName")
                    {
                        dbmlObjRow.WorkflowId = 0;
                        intBPIdId = Convert.ToInt32(dbmlObjRow.BPId);
                    }
                }

            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when the grid starts a new row. It renumbers SrNo from 1 in list order; for three
        /// rows that gives 1, 2, 3. Nothing happens before an add or edit has captured the grid.
        /// </summary>
        private void oncmdInitNewRow(InitNewRowEventArgs obj)
        {
            try
            {
                if (propGrd != null && propGrd.Name == "grdEscMatrix")
                {
                    int intCount = 1;
                    foreach (var item in listEscalationMatrix)
                    {
                        item.SrNo = intCount;
                        intCount++;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e.Message.ToString());
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// The lookup callbacks below all share one pattern. A StatusId of 1 assigns the returned
        /// list and clears isBusy. Any other status shows the returned message and leaves the old
        /// list and isBusy as they were. A null result throws inside the try and is reported by the
        /// catch.
        /// </summary>
        private void EmployeeGetAllCompleted(object sender, EmployeeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee objreturndbmlEmployee = e.Result;
                if (objreturndbmlEmployee.objdbmlStatus.StatusId == 1)
                {
                    listEmployee = objreturndbmlEmployee.objdbmlEmployee;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlEmployee.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        private void DesignationGetAllCompleted(object sender, DesignationGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation objreturndbmlDesignation = e.Result;
                if (objreturndbmlDesignation.objdbmlStatus.StatusId == 1)
                {
                    listDesignation = objreturndbmlDesignation.objdbmlDesignation;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlDesignation.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        private void WorkFlowGetAllCompleted(object sender, WorkFlowGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow.objdbmlStatus.StatusId == 1)
                {
                    listWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the business process list used by the BPId column.
        /// </summary>
        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;

                if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
                {
                    listBusinessProcess = objreturndbmlBusinessProcess.objdbmlBusinessProcess;

                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcess.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        /// <summary>
        /// Fills listProperties. Its setter raises no change notification, so a view bound to it
        /// sees only the new collection after rebinding.
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;

                if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    listProperties = objreturndbmlProperties.objdbmlProperties;

                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlProperties.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        /// <summary>
        /// Every reload ends here: startup, refresh, Escape, and a declined save or update. The
        /// whole collection is replaced, so any unsaved rows in the grid are lost.
        /// </summary>
        private void EscalationMatrixGetAllCompleted(object sender, EscalationMatrixGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEscalationMatrix objreturndbmlEscalationMatrix = e.Result;

                if (objreturndbmlEscalationMatrix.objdbmlStatus.StatusId == 1)
                {
                    listEscalationMatrix = objreturndbmlEscalationMatrix.objdbmlEscalationMatrix;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlEscalationMatrix.objdbmlStatus.Status);
                }

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        /// <summary>
        /// An insert result is applied through the add branch of Refresh.
        /// </summary>
        private void EscalationMatrixInsertCompleted(object sender, EscalationMatrixInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false, false);
            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }

        /// <summary>
        /// An update result is applied through the edit branch of Refresh, which uses the id saved
        /// by the edit command.
        /// </summary>
        private void EscalationMatrixEditCompleted(object sender, EscalationMatrixEditCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, true, false, false);
            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }
        /// <summary>
        /// A delete result is applied through the delete branch of Refresh, which uses the id saved
        /// by the delete command.
        /// </summary>
        private void EscalationMatrixDeleteCompleted(object sender, EscalationMatrixDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true, false);

            }
            catch (Exception e1)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.
                                                                   ToString(),
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               e1.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Created in the constructor and raised by ConfirmNavigationRequest to ask the user before
        /// leaving the view.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        #region IConfirmNavigationRequest Members

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        private bool _confirmNavigation;

        public bool ConfirmNavigation
        {
            get
            {
                return _confirmNavigation;
            }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// When ConfirmNavigation is on, the user is asked and the answer is passed to the
        /// continuation, which lets navigation go on or cancels it. When it is off, navigation
        /// continues at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                navigationInteractionRequest.Raise(
                    new Confirmation
                    {
                        Content = "Proceed with navigation?",
                        Title = "Confirm Navigation"

                    },
                    c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view, so
        /// OnNavigatedTo runs again with each new business process id.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads the BusinessProcessId parameter, stores it, looks up the matching business process
        /// in commonStatic.dbmlBusinessProcessList, and builds the view title from it. A missing or
        /// empty parameter leaves all of these unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intParsedId;
                // A non-numeric id is parsed as 0 here. The lookup on the next line converts it
                // again with Convert.ToInt32, which throws for such text.
                Int32.TryParse(id, out intParsedId);
                intBusinessProcessId = intParsedId;
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // When both titles are present they are joined, for example "A" and "B" give "A /
                // B". Otherwise ViewTitleHindi is used if present, then ViewTitle, then
                // BusinessProcessName.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                else
                    ViewTitle = (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName));
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}
