/*
 * Backs an editable grid of designation records. It loads the list through the master service
 * agent, switches the grid between add, edit and read-only modes, and checks and saves a row when
 * the grid validates it. The Add and Edit commands capture the grid, record the focused row handle
 * and set blnAdd or blnEdit; row validation reads those flags to pick how a duplicate is reported,
 * then confirms with the user and calls insert or edit on the agent. Each agent call names a
 * completion handler that replaces dbmlDesignationList wholesale when the returned status id is 1,
 * so the grid rebinds to the server's copy after every change. Moving focus to another row and
 * pressing Escape clear the mode flags; Escape in the preview handler and declined confirmations
 * also reload the list, discarding unsaved edits.
 */
#region NameSpaces.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

using MasterModule.Services;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;

using System.Data;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using DevExpress.Xpf.Grid;

#endregion


namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmNavigationRequest so Prism consults it before leaving the view;
    /// ConfirmNavigation decides whether the user is asked.
    /// </summary>
    public class DesignationViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Fields

        /// <summary>
        /// Fields
        /// </summary>

        // Controls Declaration
        #region Control Declarations

        bool blnAdd = false;

        /// <summary>
        /// blnEdit and blnAdd above it form the grid's mode: oncmdAdd sets only blnAdd, oncmdEdit
        /// sets only blnEdit, and validation reads them to decide how a duplicate is reported. With
        /// both false, a duplicate is neither rejected nor saved.
        /// </summary>
        bool blnEdit = false;

        /// <summary>
        /// Created once in the constructor and raised by ConfirmNavigationRequest, whose callback
        /// returns the user's choice to Prism.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        private bool _blnIsVisibleOther;

        private bool _confirmNavigation;

        private string _ViewTitle;

        private int _businessProcessId;

        private ICommand m_ButtonCommand;
        #endregion
        private bool _blnIsVisibleAdd = true;

        private bool _AllowGridEdit = false;

        /// <summary>
        /// Busy-indicator caption; CheckPlWait rewrites it as "&lt;count&gt; of 1" after each
        /// successful load.
        /// </summary>
        private string _PropLoadingText = "0 of 1...";

        /// <summary>
        /// Counts successful DesignationGetAll results; only the value 1, reached on the first
        /// success, makes CheckPlWait clear isBusy.
        /// </summary>
        private int _intCountLookupData = 0;

        private bool _isBusy = false;

        /// <summary>
        /// Row handle recorded by Add and Edit, lowered by one after a confirmed delete, and
        /// refocused when an edit completes. Its property raises no change notification.
        /// </summary>
        private int _intRowHandle = 0;

        private bool _CanColumnEdit = false;

        #region Service agents

        /// <summary>
        /// Grid captured by oncmdAdd and oncmdEdit and null before either runs.
        /// SetFocusedGridColumn and DesignationEditCompleted use it directly and rely on that
        /// order; the preview key handler tests it for null.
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

        /// <summary>
        /// Service agent created in the constructor; each Designation call takes the handler that
        /// receives its result.
        /// </summary>
        private IMasterWCFagent _Agent;
        public IMasterWCFagent Agent
        {
            get { return _Agent; }
            set
            {
                _Agent = value;
            }
        }

        #endregion

        #region Dbml objects

        /// <summary>
        /// Grid source; every successful completion handler replaces it as a whole, and the
        /// duplicate checks search it.
        /// </summary>
        private ObservableCollection<dbmlDesignation> _dbmlDesignationList;
        public ObservableCollection<dbmlDesignation> dbmlDesignationList
        {
            get { return _dbmlDesignationList; }
            set
            {
                _dbmlDesignationList = value;
                this.RaisePropertyChanged("dbmlDesignationList");
            }
        }

        /// <summary>
        /// Row the grid last focused or validated; Edit and Delete act on it, and the duplicate
        /// checks skip its id.
        /// </summary>
        private dbmlDesignation _dbmlDesignationRow;
        public dbmlDesignation dbmlDesignationRow
        {
            get { return _dbmlDesignationRow; }
            set
            {
                _dbmlDesignationRow = value;
                this.RaisePropertyChanged("dbmlDesignationRow");
            }
        }

        #endregion


        #region Command Delaraction

        /// <summary>
        /// Add and Edit expect the GridControl as their parameter and cast it; Delete and Refresh
        /// only test theirs for null.
        /// </summary>
        public ICommand cmdAdd { get; private set; }

        public ICommand cmdEdit { get; private set; }

        public ICommand cmdDelete { get; private set; }

        public ICommand cmdRefresh { get; private set; }

        public ICommand cmdMouseRightButtonUp { get; private set; }

        /// <summary>
        /// Bound to grid row validation; setting IsValid to false in the handler vetoes the row.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }

        /// <summary>
        /// Fired when grid focus moves; keeps the current row and the mode flags in step.
        /// </summary>
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

     
        /// <summary>
        /// KeyDown handles Escape and F5; PreviewKeyDown, below, handles Escape with a reload and
        /// Return for committing the last row.
        /// </summary>
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdKeyDown { get; private set; }

        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        #endregion

        #endregion

        /// <summary>
        /// Starts true; the right-click handler hides it only while an add or edit is in progress.
        /// </summary>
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

        /// <summary>
        /// True only when a data row (handle 0 or more) is focused outside add or edit mode, as set
        /// by the right-click handler.
        /// </summary>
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

        /// <summary>
        /// Grid editing switch. Add, Edit and a right-click during add or edit set it; moving to a
        /// different designation, Escape in the preview handler and the end of a validation that
        /// was not rejected clear it.
        /// </summary>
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

        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation proceed without a prompt.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }

            set
            {
                this._confirmNavigation = value;
                this.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Filled in OnNavigatedTo from the business process record.
        /// </summary>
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
        /// Parsed from the BusinessProcessId navigation parameter; unreadable text gives 0.
        /// </summary>
        public int BusinessProcessId
        {
            get
            {
                return this._businessProcessId;
            }
            set
            {
                this._businessProcessId = value;
                this.RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        public ICommand ButtonCommand
        {
            get { return m_ButtonCommand; }
            set { m_ButtonCommand = value; }
        }

        public string PropLoadingText
        {
            get { return _PropLoadingText; }
            set
            {
                _PropLoadingText = value;
                this.RaisePropertyChanged("PropLoadingText");
            }
        }

        public int intCountLookupData
        {
            get { return _intCountLookupData; }
            set
            {
                _intCountLookupData = value;
                this.RaisePropertyChanged("intCountLookupData");
            }
        }

        /// <summary>
        /// Set true before the first load and cleared by CheckPlWait when it succeeds; a failed
        /// first load leaves it true.
        /// </summary>
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }

        /// <summary>
        /// Cleared along with the mode flags when Escape reaches OncmdKeyDown.
        /// </summary>
        public bool CanColumnEdit
        {
            get { return _CanColumnEdit; }
            set
            {
                _CanColumnEdit = value;
                RaisePropertyChanged("CanColumnEdit");
            }
        }

        /// <summary>
        /// Sets the busy state, starts the first load and binds each command to its handler. An
        /// exception is reported through the common handler instead of being thrown, so
        /// construction completes and commands after the failing line stay null.
        /// </summary>
        public DesignationViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {

            try
            {
                isBusy = true;
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                // Started before the commands are created; DesignationGetAllCompleted receives the
                // result, fills the list and advances the load count.
                Agent.DesignationGetAll(DesignationGetAllCompleted);

                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdRefresh = new DelegateCommand<object>(oncmdRefresh);





                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);


                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);

                cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);

                cmdKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(OncmdKeyDown);
                cmdPreviewKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdPreviewKeyDown);


            }
            catch (Exception exc)
            {
                // All handlers here report failures this way, passing assembly, class and method
                // names with the message to the common message-box handler without rethrowing.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  exc.Message.ToString());
            }
        }

        #region Methods

        /// <summary>
        /// Tracks the focused designation in dbmlDesignationRow and leaves add or edit mode when
        /// focus reaches a row with a different id. A null row counts as id 0; for example, moving
        /// from id 2 to id 9 clears AllowGridEdit and both flags, while moving from a null row to a
        /// row with id 0 keeps them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {

            try
            {
                int intOldRow = 0;
                int intNewRow = 0;

                // A direct cast; a focused row of another type throws and is reported below.
                dbmlDesignationRow = (dbmlDesignation)(obj.NewRow);

                dbmlDesignation newoDedinition = (dbmlDesignation)(obj.NewRow);
                dbmlDesignation oldoDedinition = (dbmlDesignation)(obj.OldRow);

                if (newoDedinition != null)
                {
                    intNewRow = newoDedinition.DesignationId;
                }
                if (oldoDedinition != null)
                {
                    intOldRow = oldoDedinition.DesignationId;
                }

                if (!(intOldRow == intNewRow))
                {
                    AllowGridEdit = false;
                    blnAdd = blnEdit = false;
                }

            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  exc.Message.ToString());
            }

        }

        /// <summary>
        /// Makes the named field current and opens its editor so the missing value can be entered.
        /// It needs propGrd from Add or Edit; without it, the calling handler reports the
        /// exception.
        /// </summary>
        private void SetFocusedGridColumn(String strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// Called when the grid validates a row: rejects an empty name or code, then a duplicate
        /// code or name, and otherwise confirms with the user before inserting or updating through
        /// the agent. Each rejection sets IsValid to false and returns before the final
        /// AllowGridEdit = false, leaving the grid editable so the user can correct the row. The
        /// completion handlers replace the list with the server's copy after a save.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {


            try
            {
                if (obj != null)
                {
                    dbmlDesignation dbmlDedinition = (dbmlDesignation)(obj.Row);
                    dbmlDesignationRow = (dbmlDesignation)(obj.Row);

                    string strDesignationName = dbmlDesignationRow.DesignationName;
                    string strCode = dbmlDesignationRow.DesignationCode;

                    #region Check

                    // Name comes first, so a row missing both values reports the name and focuses
                    // the DesignationName column.
                    if (strDesignationName == null || strDesignationName == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                        SetFocusedGridColumn("DesignationName");
                        obj.IsValid = false;
                        return;
                    }

                    if (strCode == null || strCode == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Code\".");
                        SetFocusedGridColumn("DesignationCode");
                        obj.IsValid = false;
                        return;
                    }

                    DesignationCodeDuplicacy(strCode);
                    DesignationNameDuplicacy(strDesignationName);

                    // A duplicate code wins over a duplicate name, which is then not checked. Add
                    // mode also sends "DesignationCodeFocus" through the MVVM Light messenger
                    // under the "DesignationViewFocus" token; edit mode shows only the message. If
                    // neither flag is set, the row passes this branch without rejection or saving.
                    if (DesignationCodeDuplicacy(strCode))
                    {
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Code is not Allow!!");
                            Messenger.Default.Send<string>("DesignationCodeFocus", "DesignationViewFocus");
                            obj.IsValid = false;
                            return;
                        }
                        else if (blnEdit)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Code is not Allow!!");
                            obj.IsValid = false;
                            return;
                        }
                    }
                    else if (DesignationNameDuplicacy(strDesignationName))
                    {
                        // Reached only when the code is unique; the name comparison ignores case
                        // just as the code comparison does.
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Name is not Allow!!");
                            Messenger.Default.Send<string>("DesignationCodeFocus", "DesignationViewFocus");
                            obj.IsValid = false;
                            return;
                        }
                        else if (blnEdit)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Name is not Allow!!");
                            obj.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        #region Save or Update

                        // A negative handle identifies the grid's new-item row and means insert;
                        // existing rows have handles of 0 or more and are updated.
                        if (obj.RowHandle < 0)
                        {
                            // Fixed values for a new row: DesignationId 0, DbId 1 and UpdateId 1.
                            // The second UpdateDate assignment wins, leaving today's date at
                            // midnight.
                            dbmlDedinition.UpdateDate = System.DateTime.Now;
                            dbmlDedinition.DbId = 1;
                            dbmlDedinition.DesignationId = 0;
                            dbmlDedinition.UpdateId = 1;
                            dbmlDedinition.UpdateDate = System.DateTime.Now.Date;

                            if (commonStatic.MessageBoxConfirmation("Do you want to Insert?") == MessageBoxResult.Yes)
                            {
                                Agent.DesignationInsert(dbmlDedinition, DesignationInsertCompleted);
                            }
                            else
                            {
                                // Declining drops the unsaved row from the bound list and reloads
                                // so the grid matches the server again.
                                dbmlDesignationList.Remove(dbmlDedinition);
                                Agent.DesignationGetAll(DesignationGetAllCompleted);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                // DesignationEditCompleted refocuses intRowHandle once the new
                                // list is in place.
                                Agent.DesignationEdit(dbmlDedinition, DesignationEditCompleted);
                            }
                            else
                                Agent.DesignationGetAll(DesignationGetAllCompleted);
                        }

                        #endregion
                    }
                    #endregion
                }
                // Runs after a save, after a declined confirmation and when obj is null;
                // rejections return earlier.
                AllowGridEdit = false;
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  exc.Message.ToString());
            }
        }

        /// <summary>
        /// Escape ends add or edit mode without a reload and without changing AllowGridEdit; F5
        /// reloads the list and so advances the load count.
        /// </summary>
        private void OncmdKeyDown(KeyEventArgs e)
        {
            try
            {

                if (e.Key == Key.Escape)
                {
                    CanColumnEdit = false;
                    blnAdd = false;
                    blnEdit = false;
                }
                if (e.Key == Key.F5)
                {
                    Agent.DesignationGetAll(DesignationGetAllCompleted);
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  exc.Message.ToString());
            }
        }

        /// <summary>
        /// Escape abandons editing: both flags and AllowGridEdit are cleared and the list is
        /// reloaded from the server. Return commits the pending edit only when DesignationName is
        /// the current column and the focused row is the last visible one; with VisibleRowCount 3,
        /// for example, that is row handle 2. Elsewhere this handler does nothing with Return.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    blnAdd = false;
                    blnEdit = false;
                    AllowGridEdit = false;
                    Agent.DesignationGetAll(DesignationGetAllCompleted);
                }

                if (obj.Key == Key.Return)
                {
                    // propGrd stays null until Add or Edit runs, so Return is ignored here before
                    // then.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DesignationName"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                 System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                 System.Reflection.MethodBase.GetCurrentMethod().Name,
                 exc.Message.ToString());
            }
        }

        /// <summary>
        /// Starts an add: casts the parameter to GridControl, stores it in propGrd, records the
        /// focused row handle, then focuses the grid's new-item row at the first column and opens
        /// its editor. A non-grid parameter fails the cast and is reported by the handler.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;

                propGrd = (GridControl)obj;

                // Taken before focus moves to the new-item row, so it records the row the user was
                // on.
                intRowHandle = propGrd.View.FocusedRowHandle;

                grd.CurrentColumn = grd.Columns[0];

                /// Add New Row
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;

                AllowGridEdit = true;

                blnAdd = true;
                blnEdit = false;

                grd.View.ShowEditor();

            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }
        }

        /// <summary>
        /// Starts editing the focused designation: returns when no row is focused, otherwise
        /// captures the grid, records its focused handle, makes the first column current, enables
        /// editing and opens the editor. The cast comes first, so a wrong parameter type is
        /// reported even with no row focused.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;

                if (dbmlDesignationRow == null)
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
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the focused designation by DesignationId once the user confirms; declining
        /// reloads the list. The parameter is only tested for null.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (dbmlDesignationRow == null)
                    {
                        return;
                    }
                    if (dbmlDesignationRow != null)
                    {
                        int Id = dbmlDesignationRow.DesignationId;

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            Agent.DesignationDelete(Id, DesignationDeleteCompleted);
                            // Drops the remembered handle by one with the removed row, e.g. 5
                            // becomes 4; DesignationEditCompleted reads it later unless Add or
                            // Edit replace it first.
                            intRowHandle -= 1;
                        }
                        else
                        {
                            Agent.DesignationGetAll(DesignationGetAllCompleted);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the list only when the command has a parameter; null does nothing.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Agent.DesignationGetAll(DesignationGetAllCompleted);
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }
        }

        /// <summary>
        /// Decides context-menu visibility on right-click. During add or edit both flags go false
        /// and editing stays enabled. Otherwise, for a GridControl parameter, IsVisibleAdd is true
        /// and IsVisibleOther is true only when a data row (handle 0 or more) is focused, so on the
        /// new-item row only adding is offered.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {

            try
            {
                if (obj != null)
                {

                    System.Type theType = obj.GetType();
                    if (blnAdd || blnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {

                        // Matches the exact runtime type name, so a GridControl subclass under
                        // another name leaves both flags as they were.
                        if (theType.Name == "GridControl")
                        {
                            GridControl gridControl = (GridControl)obj;
                            if (gridControl != null)
                            {
                                if (gridControl.View.FocusedRowHandle >= 0)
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
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    exc.Message.ToString());
            }
        }


        #endregion

        #region Events Area

        #region Edit
        /// <summary>
        /// Edit result: on status id 1 the list is replaced and the grid's focused row set back to
        /// intRowHandle. This needs propGrd from Add or Edit; if it is null, the exception is
        /// reported after the list has been replaced.
        /// </summary>
        private void DesignationEditCompleted(object sender, DesignationEditCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDesignationList = result.objdbmlDesignation;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    exc.Message.ToString());
            }
        }
        #endregion

        #region rGet
        /// <summary>
        /// Handles every list load. On status id 1 the list is replaced and the load count advances
        /// through CheckPlWait; any other id shows the returned status text and leaves the list and
        /// busy state untouched.
        /// </summary>
        private void DesignationGetAllCompleted(object sender, DesignationGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDesignationList = result.objdbmlDesignation;
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    exc.Message.ToString());
            }
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert result: the returned list replaces the grid source on status id 1; focus is not
        /// restored here, unlike after an edit.
        /// </summary>
        private void DesignationInsertCompleted(object sender, DesignationInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDesignationList = result.objdbmlDesignation;
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }

            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    exc.Message.ToString());
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete result: on status id 1 the server's list replaces the grid source, otherwise the
        /// status text is shown.
        /// </summary>
        private void DesignationDeleteCompleted(object sender, DesignationDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlDesignation result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDesignationList = result.objdbmlDesignation;
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }

            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    exc.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region NavigationValidation

        /// <summary>
        /// Exposes, through the IInteractionRequest interface, the confirmation request raised by
        /// ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Prism calls this before leaving the view. With ConfirmNavigation false navigation goes
        /// ahead at once; otherwise a confirmation is raised and its answer goes to the callback,
        /// true to continue and false to stay.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c =>
                    {
                        continuationCallback(c.Confirmed);
                    });
            }
        }
        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view,
        /// regardless of parameters.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters and, when present, puts the
        /// matching business process into CurrentItem and builds ViewTitle from it. A missing or
        /// empty parameter leaves them all unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int num;
                int.TryParse(id, out num);
                BusinessProcessId = num;



                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // With both titles set the result is "ViewTitleHindi / ViewTitle", e.g. "A" and
                // "B" give "A / B"; otherwise the first non-empty of the two, and with both empty
                // the BusinessProcessName.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                else
                    ViewTitle = !string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) :
                                    (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName);

                // Raised by name after the lookup so bindings to CurrentItem refresh.
                RaisePropertyChanged("CurrentItem");
            }





        }

        #endregion


        #region User Defined Method

        /// <summary>
        /// Sets the caption to "&lt;count&gt; of 1" and clears isBusy only when the count is
        /// exactly 1. Later successful loads keep raising the count, so a second one shows "2 of 1"
        /// and leaves isBusy as it is.
        /// </summary>
        void CheckPlWait()
        {
            if (intCountLookupData == 1)
            {
                PropLoadingText = intCountLookupData.ToString() + " of 1";
                isBusy = false;
            }
            else
            {
                PropLoadingText = intCountLookupData.ToString() + " of 1";
            }
        }

        #region Designation

        /// <summary>
        /// True when a different designation already uses this code, ignoring case and excluding
        /// the current row by DesignationId; "mgr" clashes with an existing "MGR" under another id
        /// but not with the row's own saved code. Any exception, such as a null list, an entry with
        /// a null code or no current row, is reported and the method returns false, treating the
        /// row as unique.
        /// </summary>
        private bool DesignationCodeDuplicacy(string strCode)
        {
            bool blnvalue = false;

            try
            {
                ObservableCollection<dbmlDesignation> ocdbmlDesignation = new ObservableCollection<dbmlDesignation>(dbmlDesignationList.Where(t => t.DesignationCode.ToUpper() == strCode.ToUpper() && t.DesignationId != dbmlDesignationRow.DesignationId));

                if (ocdbmlDesignation != null && ocdbmlDesignation.Count > 0)
                {
                    blnvalue = true;
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }

            return blnvalue;
        }

        /// <summary>
        /// The code rule applied to DesignationName: a case-insensitive match against other ids,
        /// with false on any exception.
        /// </summary>
        private bool DesignationNameDuplicacy(string strDes)
        {
            bool blnvalue = false;

            try
            {
                ObservableCollection<dbmlDesignation> ocdbmlDesignation = new ObservableCollection<dbmlDesignation>(dbmlDesignationList.Where(t => t.DesignationName.ToUpper() == strDes.ToUpper() && t.DesignationId != dbmlDesignationRow.DesignationId));

                if (ocdbmlDesignation != null && ocdbmlDesignation.Count > 0)
                {
                    blnvalue = true;
                }
            }
            catch (Exception exc)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   exc.Message.ToString());
            }

            return blnvalue;
        }

        #endregion

        #endregion
    }

}
