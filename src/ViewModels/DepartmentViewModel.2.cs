/*
 * Backs an editable grid of department records. It loads the list through the master service
 * agent, switches the grid between add, edit and read-only modes, and checks and saves a row when
 * the grid validates it. The Add and Edit commands capture the grid, record the focused row handle
 * and set blnAdd or blnEdit; row validation reads those flags to decide how a duplicate is
 * reported, then asks for confirmation and calls insert or edit on the agent. Each agent call
 * names a completion handler that replaces dbmlDepartmentList wholesale when the returned status
 * id is 1, so the grid rebinds to the server's copy after every save, delete or reload. Moving
 * focus to another row and pressing Escape clear the mode flags; Escape in the preview handler and
 * any declined confirmation also reload the list, discarding unsaved edits.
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
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

#endregion


namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmNavigationRequest so Prism consults it before leaving the view; whether
    /// the user is actually asked depends on ConfirmNavigation.
    /// </summary>
    public class DepartmentViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Fields

        /// <summary>
        /// Fields
        /// </summary>

        // Controls Declaration
        #region Control Declarations

        bool blnAdd = false;

        /// <summary>
        /// blnEdit and the blnAdd flag above it hold the grid's mode: oncmdAdd sets only blnAdd,
        /// oncmdEdit sets only blnEdit, and row validation reads them to choose how a duplicate is
        /// reported. With both false, a duplicate row is neither rejected nor saved.
        /// </summary>
        bool blnEdit = false;

        /// <summary>
        /// Created once in the constructor and raised by ConfirmNavigationRequest; the callback
        /// passed with it carries the user's answer back to Prism.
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
        /// Caption for the busy indicator; CheckPlWait rewrites it as "&lt;count&gt; of 1" after
        /// each successful load.
        /// </summary>
        private string _PropLoadingText = "0 of 1...";

        /// <summary>
        /// Counts successful DepartmentGetAll results; CheckPlWait clears isBusy only when this
        /// reaches exactly 1, which is the first successful load.
        /// </summary>
        private int _intCountLookupData = 0;

        private bool _isBusy = false;

        /// <summary>
        /// Row handle remembered by Add and Edit, lowered by one after a confirmed delete, and
        /// restored as the focused row when an edit completes. Its property raises no change
        /// notification, so bindings do not see updates.
        /// </summary>
        private int _intRowHandle = 0;

        private bool _CanColumnEdit = false;

        #region Service agents

        /// <summary>
        /// Grid captured by oncmdAdd and oncmdEdit; it is null until one of them has run.
        /// SetFocusedGridColumn and DepartmentEditCompleted use it directly and so depend on that
        /// order, while the preview key handler checks it for null first.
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
        /// Service agent created in the constructor; each of its Department calls takes the handler
        /// that receives the result.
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
        /// Grid source; replaced as a whole by every successful completion handler and searched by
        /// the two duplicate checks.
        /// </summary>
        private ObservableCollection<dbmlDepartment> _dbmlDepartmentList;
        public ObservableCollection<dbmlDepartment> dbmlDepartmentList
        {
            get { return _dbmlDepartmentList; }
            set
            {
                _dbmlDepartmentList = value;
                this.RaisePropertyChanged("dbmlDepartmentList");
            }
        }

        /// <summary>
        /// Row the grid last focused or validated; Edit and Delete act on it, and the duplicate
        /// checks exclude its id so a row never clashes with itself.
        /// </summary>
        private dbmlDepartment _dbmlDepartmentRow;
        public dbmlDepartment dbmlDepartmentRow
        {
            get { return _dbmlDepartmentRow; }
            set
            {
                _dbmlDepartmentRow = value;
                this.RaisePropertyChanged("dbmlDepartmentRow");
            }
        }

        #endregion

        #region Command Delaraction
        /// <summary>
        /// Add and Edit expect the GridControl as their parameter and cast it; Delete and Refresh
        /// only test their parameter for null.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        /// <summary>
        /// Bound to the grid's row validation; the handler vetoes a row by setting IsValid to
        /// false.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        /// <summary>
        /// KeyDown handles Escape and F5; PreviewKeyDown handles Escape with a reload and Return
        /// for committing the last row.
        /// </summary>
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdKeyDown { get; private set; }
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        #endregion

        #endregion

        public void get_PfMenu(object obj)
        {
        }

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
        /// True only when a data row (handle 0 or more) is focused and no add or edit is in
        /// progress, as decided by the right-click handler.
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
        /// Editing switch for the grid. Add, Edit and a right-click during add or edit turn it on;
        /// focus moving to a different department, Escape in the preview handler and the end of a
        /// validation that was not rejected turn it off.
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
        /// When false, ConfirmNavigationRequest lets navigation proceed without asking the user.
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
        /// Parsed from the BusinessProcessId navigation parameter; a value that int.TryParse cannot
        /// read becomes 0.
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
        /// Set true in the constructor before the first load and cleared by CheckPlWait once that
        /// load succeeds; if the first load fails, it stays true.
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
        /// Cleared together with the mode flags when Escape reaches OncmdKeyDown.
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
        /// Sets the busy state, starts the first load and wires each command to its handler. An
        /// exception is shown through the common handler rather than thrown, so the view model is
        /// still created, and any command assigned after the failing line stays null.
        /// </summary>
        public DepartmentViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {

            try
            {
                isBusy = true;
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                // The load is started before the commands exist; its result arrives in
                // DepartmentGetAllCompleted, which fills the list and advances the count read by
                // CheckPlWait.
                Agent.DepartmentGetAll(DepartmentGetAllCompleted);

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
                // Every handler in this class reports failures this way: assembly name, class
                // name, method name and message go to the common message-box handler, and the
                // exception is not rethrown.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  exc.Message.ToString());
            }
        }

        #region Methods

        /// <summary>
        /// Keeps dbmlDepartmentRow in step with the focused row and leaves add or edit mode when
        /// focus lands on a department with a different id. A null row counts as id 0, so moving
        /// between a null row and a row with id 0 keeps the mode; for example, going from id 4 to
        /// id 7 clears AllowGridEdit and both flags, while staying on id 4 leaves them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {

            try
            {
                int intOldRow = 0;
                int intNewRow = 0;

                // A direct cast, so a focused row of another type throws and is reported by the
                // handler below.
                dbmlDepartmentRow = (dbmlDepartment)(obj.NewRow);

                dbmlDepartment newoDedinition = (dbmlDepartment)(obj.NewRow);
                dbmlDepartment oldoDedinition = (dbmlDepartment)(obj.OldRow);

                if (newoDedinition != null)
                {
                    intNewRow = newoDedinition.DepartmentId;
                }
                if (oldoDedinition != null)
                {
                    intOldRow = oldoDedinition.DepartmentId;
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
        /// Makes the named field the current column and opens its editor so the user can fill the
        /// missing value. It needs propGrd to have been set by Add or Edit; otherwise the caller's
        /// exception handler reports the failure.
        /// </summary>
        private void SetFocusedGridColumn(String strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// Runs when the grid validates a row: rejects an empty name or code, then a duplicate code
        /// or name, and otherwise asks the user before inserting or updating through the agent.
        /// Each rejection sets IsValid to false and returns early, which skips the final
        /// AllowGridEdit = false, so the grid stays editable for correction. Accepted rows go to
        /// the server, and the completion handler replaces the whole list with the server's copy.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {


            try
            {
                if (obj != null)
                {
                    dbmlDepartment dbmlDedinition = (dbmlDepartment)(obj.Row);
                    dbmlDepartmentRow = (dbmlDepartment)(obj.Row);

                    string strDepartmentName = dbmlDepartmentRow.DepartmentName;
                    string strCode = dbmlDepartmentRow.DepartmentCode;

                    #region Check

                    // Name is checked before code, so a row missing both reports only the name and
                    // focuses the DepartmentName column.
                    if (strDepartmentName == null || strDepartmentName == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                        SetFocusedGridColumn("DepartmentName");
                        obj.IsValid = false;
                        return;
                    }

                    if (strCode == null || strCode == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Code\".");
                        SetFocusedGridColumn("DepartmentCode");
                        obj.IsValid = false;
                        return;
                    }

                    DepartmentCodeDuplicacy(strCode);
                    DepartmentNameDuplicacy(strDepartmentName);

                    // A code clash takes precedence: when the code is duplicated the name is not
                    // examined. In add mode the rejection also sends "DepartmentCodeFocus" through
                    // the MVVM Light messenger under the "DepartmentViewFocus" token; in edit mode
                    // only the message box appears. With neither flag set, a duplicate passes
                    // through this branch without rejecting or saving the row.
                    if (DepartmentCodeDuplicacy(strCode))
                    {
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Code is not Allow!!");
                            Messenger.Default.Send<string>("DepartmentCodeFocus", "DepartmentViewFocus");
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
                    else if (DepartmentNameDuplicacy(strDepartmentName))
                    {
                        // Reached only when the code is unique; the name is matched
                        // case-insensitively, just like the code.
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Name is not Allow!!");
                            Messenger.Default.Send<string>("DepartmentCodeFocus", "DepartmentViewFocus");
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

                        // A negative handle marks the grid's new-item row, so this is an insert;
                        // existing rows have handles of 0 or more and take the update branch.
                        if (obj.RowHandle < 0)
                        {
                            // Fixed values for a new row: DepartmentId 0, DbId 1 and UpdateId 1.
                            // The later UpdateDate assignment wins, so the stored value is today's
                            // date at midnight.
                            dbmlDedinition.UpdateDate = System.DateTime.Now;
                            dbmlDedinition.DbId = 1;
                            dbmlDedinition.DepartmentId = 0;
                            dbmlDedinition.UpdateId = 1;
                            dbmlDedinition.UpdateDate = System.DateTime.Now.Date;

                            if (commonStatic.MessageBoxConfirmation("Do you want to Insert?") == MessageBoxResult.Yes)
                            {
                                Agent.DepartmentInsert(dbmlDedinition, DepartmentInsertCompleted);
                            }
                            else
                            {
                                // Declining removes the unsaved row from the bound list and
                                // reloads, so the grid shows only server data again.
                                dbmlDepartmentList.Remove(dbmlDedinition);
                                Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                // DepartmentEditCompleted restores focus to intRowHandle once the
                                // list has been replaced.
                                Agent.DepartmentEdit(dbmlDedinition, DepartmentEditCompleted);
                            }
                            else
                                Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                        }

                        #endregion
                    }
                    #endregion
                }
                // Reached after a save, after a declined confirmation and when obj is null;
                // rejected rows return before this line.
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
        /// Escape leaves add or edit mode without reloading the list or touching AllowGridEdit; F5
        /// reloads the list, which also advances the load counter.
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
                    Agent.DepartmentGetAll(DepartmentGetAllCompleted);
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
        /// Escape here abandons any edit by clearing both flags, disabling editing and reloading
        /// the list from the server. Return commits the pending edit only when the current column
        /// is DepartmentName and the focused row is the last visible one; for example, with
        /// VisibleRowCount 5 the commit happens on row handle 4. On other rows or columns this
        /// handler does nothing with Return.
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
                    Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                }

                if (obj.Key == Key.Return)
                {
                    // propGrd stays null until Add or Edit has run, so before then Return is
                    // ignored here.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DepartmentName"])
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
        /// Starts an add: casts the parameter to GridControl, keeps it in propGrd, records the
        /// focused row handle, then moves focus to the grid's new-item row at the first column with
        /// its editor open. A parameter that is not a GridControl throws on the cast and is
        /// reported by the handler.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;

                propGrd = (GridControl)obj;

                // Saved before focus moves to the new-item row, so intRowHandle holds the row the
                // user was on.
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
        /// Starts editing the focused department: does nothing when no row is focused, otherwise
        /// captures the grid, records its focused handle, makes the first column current, enables
        /// editing and opens the editor. The cast runs before the null-row check, so a wrong
        /// parameter type is reported even with no row focused.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;

                if (dbmlDepartmentRow == null)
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
        /// Deletes the focused department, identified by its DepartmentId, after the user confirms;
        /// declining reloads the list. The parameter is only tested for null.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (dbmlDepartmentRow == null)
                    {
                        return;
                    }
                    if (dbmlDepartmentRow != null)
                    {
                        int Id = dbmlDepartmentRow.DepartmentId;

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            Agent.DepartmentDelete(Id, DepartmentDeleteCompleted);
                            // Lowers the remembered handle by one as the row is removed, e.g. from
                            // 3 to 2; DepartmentEditCompleted reads it later unless Add or Edit
                            // overwrite it first.
                            intRowHandle -= 1;
                        }
                        else
                        {
                            Agent.DepartmentGetAll(DepartmentGetAllCompleted);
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
        /// Reloads the list when the command carries a parameter; a null parameter does nothing.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Agent.DepartmentGetAll(DepartmentGetAllCompleted);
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
        /// Sets the context-menu state on right-click. During add or edit both menu flags go false
        /// and editing stays on. Otherwise, for a GridControl parameter, IsVisibleAdd is true and
        /// IsVisibleOther is true only when a data row (handle 0 or more) is focused, so with the
        /// new-item row focused only adding is offered.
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

                        // Compares the exact runtime type name, so a subclass of GridControl with
                        // another name leaves both flags unchanged.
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

        #region rGet
        /// <summary>
        /// Handles every list load. Status id 1 means success: the list is replaced and the load
        /// count advances through CheckPlWait; any other id shows the returned status text and
        /// leaves the list and busy state as they were.
        /// </summary>
        private void DepartmentGetAllCompleted(object sender, DepartmentGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = result.objdbmlDepartment;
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
        /// Insert result: on status id 1 the returned list replaces the grid source; unlike an
        /// edit, focus is not restored here.
        /// </summary>
        private void DepartmentInsertCompleted(object sender, DepartmentInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = result.objdbmlDepartment;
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
        #region Edit

        /// <summary>
        /// Edit result: on status id 1 replaces the list and then sets the grid's focused row to
        /// intRowHandle. propGrd must have been set by Add or Edit; if it is null, the exception is
        /// reported after the list has already been replaced.
        /// </summary>
        private void DepartmentEditCompleted(object sender, DepartmentEditCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = result.objdbmlDepartment;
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

        #region Delete
        /// <summary>
        /// Delete result: replaces the list with the server copy on status id 1, otherwise shows
        /// the status text.
        /// </summary>
        private void DepartmentDeleteCompleted(object sender, DepartmentDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = result.objdbmlDepartment;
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
        /// Exposes the confirmation request that ConfirmNavigationRequest raises.
        /// </summary>
        public InteractionRequest<Confirmation> NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Prism calls this before navigating away. When ConfirmNavigation is false navigation
        /// continues at once; otherwise a confirmation is raised and the user's answer goes to the
        /// callback, true to continue and false to stay.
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
        /// whatever the parameters.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters and, when it is present, looks up
        /// the matching business process into CurrentItem and builds ViewTitle from it. A missing
        /// or empty parameter leaves all of these unchanged.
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

                // Both titles present gives "ViewTitleHindi / ViewTitle", e.g. "A" and "B" give "A
                // / B"; otherwise the first non-empty of ViewTitleHindi and ViewTitle is used, and
                // with both empty the BusinessProcessName.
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
        /// Writes "&lt;count&gt; of 1" to the caption and clears isBusy only when the count is
        /// exactly 1. Each later successful load raises the count, so a second load shows "2 of 1"
        /// and leaves isBusy unchanged.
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

        #region Department

        /// <summary>
        /// True when another department already uses this code, ignoring case and excluding the
        /// current row by DepartmentId; for example "hr" clashes with an existing "HR" under a
        /// different id, but not with the row's own saved code. Any exception, such as a null list,
        /// an entry with a null code or no current row, is shown through the handler and the method
        /// returns false, so the row counts as unique.
        /// </summary>
        private bool DepartmentCodeDuplicacy(string strCode)
        {
            bool blnvalue = false;

            try
            {
                ObservableCollection<dbmlDepartment> ocdbmlDepartment = new ObservableCollection<dbmlDepartment>(dbmlDepartmentList.Where(t => t.DepartmentCode.ToUpper() == strCode.ToUpper() && t.DepartmentId != dbmlDepartmentRow.DepartmentId));

                if (ocdbmlDepartment != null && ocdbmlDepartment.Count > 0)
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
        /// Same rule as the code check, applied to DepartmentName: a case-insensitive match against
        /// other ids, and false on any exception.
        /// </summary>
        private bool DepartmentNameDuplicacy(string strDes)
        {
            bool blnvalue = false;

            try
            {
                ObservableCollection<dbmlDepartment> ocdbmlDepartment = new ObservableCollection<dbmlDepartment>(dbmlDepartmentList.Where(t => t.DepartmentName.ToUpper() == strDes.ToUpper() && t.DepartmentId != dbmlDepartmentRow.DepartmentId));

                if (ocdbmlDepartment != null && ocdbmlDepartment.Count > 0)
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
