/*
 * Backs an inline-editable grid of departments. The list is fetched through a WCF agent and edited
 * in place, and each insert, update or delete goes back to the agent. On success, the callback
 * replaces the whole bound list with the collection the service returns. Grid commands arrive from
 * the view with the DevExpress GridControl or event args as their parameter, and Add and Edit
 * capture that grid so validation, key handling and the edit callback can later move focus. Two
 * private flags, blnAdd and blnEdit, record which mode the user entered, and row validation reads
 * them when it finds a duplicate. A load counter and busy flag keep a progress indicator up until
 * the first list arrives, and Prism navigation supplies the business process id that sets the view
 * title.
 */
#pragma warning disable 1591

namespace MasterModule.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MasterModule.Services;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Regions;    
    using System.Windows.Input;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Command;
    using System.Collections.ObjectModel;
    using Common.ServiceAgent.MasterWCFAgent;
    using Common.SmartePDSService;
    using DevExpress.Xpf.Grid;
    using System.Windows.Controls;
    using Common;
    using System.Windows;
    using System.Reflection;

    /// <summary>
    /// View model for the department master view; it implements the Prism navigation interfaces so
    /// region navigation can pass parameters to it and, optionally, ask for confirmation before
    /// leaving.
    /// </summary>
    public class DepartmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Global variable

        /// <summary>
        /// True while the user is entering a new row through cmdAdd; every assignment in this class
        /// keeps it from being true together with blnEdit.
        /// </summary>
        bool blnAdd = false;
        /// <summary>
        /// True while an existing row is edited through cmdEdit; it is cleared when focus moves to
        /// another department, on Escape, or when an add starts.
        /// </summary>
        bool blnEdit = false;
        private bool _blnIsVisibleAdd = true;
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Progress text shown while loading; CheckPlWait rewrites it as "&lt;loaded&gt; of 1"
        /// after each list load.
        /// </summary>
        private string _PropLoadingText = "0 of 1...";
        /// <summary>
        /// Counts successful DepartmentGetAll completions; CheckPlWait compares it against one
        /// expected lookup.
        /// </summary>
        private int _intCountLookupData = 0;
        private bool _isBusy = false;
        private bool _CanColumnEdit = false;

        /// <summary>
        /// Raised by ConfirmNavigationRequest so the view can show a yes/no dialog before
        /// navigating away.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        private ObservableCollection<dbmlDepartment> _dbmlDepartmentList;
        private IMasterWCFagent _Agent;
        private bool _blnIsVisibleOther;

        private string _ViewTitle;
        private int _businessProcessId;

        /// <summary>
        /// Row the grid last reported as focused or validated; the duplicate checks exclude any
        /// department with its DepartmentId.
        /// </summary>
        private dbmlDepartment _dbmlDepartmentRow;

        /// <summary>
        /// Grid row handle saved when Add or Edit starts; DepartmentEditCompleted uses it to put
        /// focus back after the list is replaced.
        /// </summary>
        private int _intRowHandle = 0;

        private bool _confirmNavigation;

        ICommand m_ButtonCommand;

        /// <summary>
        /// Grid taken from the command parameter of Add or Edit; it stays null until one of them
        /// runs. SetFocusedGridColumn, the Return key handling and the edit callback all read it.
        /// </summary>
        GridControl _Propgrd;

        private GridControl propGrd
        {
            get
            {
                return _Propgrd;
            }
            set
            {
                _Propgrd = value;
            }
        }

        #endregion

        #region constructor

        public DepartmentViewModel(IDataService dataService, IEventAggregator eventAggregator,
            IRegionManager regionManager)
        {
            try
            {
                // The busy indicator stays on until the first DepartmentGetAll completes and
                // CheckPlWait sees the counter reach 1.
                isBusy = true;

                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                // The list arrives asynchronously in DepartmentGetAllCompleted; until then
                // dbmlDepartmentList is null.
                Agent.DepartmentGetAll(DepartmentGetAllCompleted);

                // Add, Edit, Delete, Refresh and right-click receive the grid control or another
                // sender as an untyped parameter, while the RelayCommands receive typed DevExpress
                // or WPF event args.
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdKeyDown = new RelayCommand<KeyEventArgs>(OncmdKeyDown);
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        #endregion

        #region Propertyies

        public ObservableCollection<dbmlDepartment> dbmlDepartmentList
        {
            get
            {
                return _dbmlDepartmentList;
            }
            set
            {
                _dbmlDepartmentList = value;
                RaisePropertyChanged("dbmlDepartmentList");
            }
        }

        /// <summary>
        /// Its setter raises no change notification; the constructor assigns it before any command
        /// can run.
        /// </summary>
        public IMasterWCFagent Agent
        {
            get
            {
                return _Agent;
            }
            set
            {
                _Agent = value;
            }
        }

        /// <summary>
        /// Visibility of the Add context-menu item, recomputed on each right-click by
        /// oncmdMouseRightButtonUp.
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
                RaisePropertyChanged("IsVisibleAdd");
            }
        }

        /// <summary>
        /// Visibility of the context-menu items that act on an existing row; it is set true only
        /// when a data row (handle 0 or more) is focused and no add or edit is in progress.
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
                RaisePropertyChanged("IsVisibleOther");
            }
        }

        /// <summary>
        /// Bound as the grid's edit permission; Add and Edit turn it on, while validation, focus
        /// moving to another department, or Escape in the preview handler turn it off.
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
                RaisePropertyChanged("AllowGridEdit");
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

        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }
            set
            {
                _businessProcessId = value;
                // Uses the expression overload, so the property name comes from the lambda rather
                // than from a string.
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        public dbmlDepartment dbmlDepartmentRow
        {
            get
            {
                return _dbmlDepartmentRow;
            }
            set
            {
                _dbmlDepartmentRow = value;
                RaisePropertyChanged("dbmlDepartmentRow");
            }
        }

        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation proceed without asking.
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
        public ICommand ButtonCommand
        {
            get
            {
                return this.m_ButtonCommand;
            }

            set
            {
                this.m_ButtonCommand = value;
            }
        }
        public string PropLoadingText
        {
            get
            {
                return _PropLoadingText;
            }
            set
            {
                _PropLoadingText = value;
                RaisePropertyChanged("PropLoadingText");
            }
        }
        public int intCountLookupData
        {
            get
            {
                return _intCountLookupData;
            }
            set
            {
                _intCountLookupData = value;
                RaisePropertyChanged("intCountLookupData");
            }
        }
        /// <summary>
        /// Set true in the constructor and cleared only by CheckPlWait, once exactly one list load
        /// has completed.
        /// </summary>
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

        /// <summary>
        /// Cleared by Escape in OncmdKeyDown; it is separate from AllowGridEdit, which the preview
        /// key handler clears.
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
        /// Its setter raises no notification; the value is read back only by
        /// DepartmentEditCompleted.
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

        #region Command property


        public ICommand cmdAdd
        {
            get;
            private set;
        }

        public ICommand cmdEdit
        {
            get;
            private set;
        }

        public ICommand cmdDelete
        {
            get;
            private set;
        }


        public ICommand cmdMouseRightButtonUp
        {
            get;
            private set;
        }

        public ICommand cmdRefresh
        {
            get;
            private set;
        }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown
        {
            get;
            private set;
        }

        public RelayCommand<KeyEventArgs> cmdKeyDown
        {
            get;
            private set;
        }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow
        {
            get;
            private set;
        }

        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged
        {
            get;
            private set;
        }
        #endregion

        #region Private Function

        /// <summary>
        /// With one expected lookup, the first completion gives a count of 1, the text "1 of 1" and
        /// isBusy false. Later refreshes raise the count to 2, 3 and so on, which changes only the
        /// text (for example "2 of 1") and leaves isBusy as it is.
        /// </summary>
        private void CheckPlWait()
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

        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int oldRowId = 0;
                int newRowId = 0;

                // Keeps the focused row for Edit, Delete and the duplicate checks; it becomes null
                // when no row is focused.
                dbmlDepartmentRow = (dbmlDepartment)obj.NewRow;
                dbmlDepartment row = (dbmlDepartment)obj.NewRow;
                dbmlDepartment Oldrow = (dbmlDepartment)obj.OldRow;

                // A missing row counts as id 0, so moving between no row and a row with id 0 is
                // not treated as a change of department.
                if (row != null)
                {
                    newRowId = row.DepartmentId;
                }

                if (Oldrow != null)
                {
                    oldRowId = Oldrow.DepartmentId;
                }

                // Focus moved to a different department, so any add or edit in progress is dropped
                // and the grid becomes read-only again.
                if (oldRowId != newRowId)
                {
                    AllowGridEdit = false;
                    blnAdd = blnEdit = false;
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// Moves the grid's current cell to the named column in the focused row and opens its
        /// editor, so the user lands on the field that failed validation.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                // obj is the DevExpress row validation event args; setting IsValid to false keeps
                // the row in edit mode.
                if (obj != null)
                {
                    var fieldvalue = (dbmlDepartment)obj.Row;

                    // The validated row becomes the current one, so the duplicate checks below
                    // skip this row's own DepartmentId.
                    dbmlDepartmentRow = (dbmlDepartment)obj.Row;

                    string strDepartmentName = dbmlDepartmentRow.DepartmentName;

                    string strDepartmentCode = dbmlDepartmentRow.DepartmentCode;


                    // Checks run in a fixed order: name, code, code duplicate, then name
                    // duplicate. Each failure returns after one message, so the user sees one
                    // problem at a time.
                    if (strDepartmentName == null || strDepartmentName == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                        SetFocusedGridColumn("DepartmentName");
                        
                        obj.IsValid = false;
                        return;
                    }

                    if (strDepartmentCode == null || strDepartmentCode == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Code\".");
                        SetFocusedGridColumn("DepartmentCode");
                        
                        obj.IsValid = false;
                        return;
                    }

                    // These two results are discarded; the checks are evaluated again in the
                    // conditions below.
                    DepartmentCodeDuplicacy(strDepartmentCode);
                    DepartmentNameDuplicacy(strDepartmentName);

                    // Matching ignores case against other departments, so code "hr" collides with
                    // an existing "HR" of id 3 when the edited row has id 5. If a duplicate is
                    // found while neither blnAdd nor blnEdit is set, no message is shown and
                    // IsValid is left unchanged.
                    if (DepartmentCodeDuplicacy(strDepartmentCode))
                    {
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Code is not Allow!!");
                            // Only in add mode is a focus message sent to the view under the
                            // "DepartmentViewFocus" token; edit mode just shows the message.
                            Messenger.Default.Send("DepartmentCodeFocus", "DepartmentViewFocus");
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
                        // The name check runs only when the code is unique, so a row that
                        // duplicates both code and name shows only the code message.
                        if (blnAdd)
                        {
                            commonStatic.MessageBoxInformation("Duplicate Name is not Allow!!");
                            Messenger.Default.Send("DepartmentCodeFocus", "DepartmentViewFocus");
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
                        // DevExpress gives the new item row a negative handle, so a handle below 0
                        // marks a row not yet stored by the service.
                        if (obj.RowHandle < 0)
                        {
                            #region New Row

                            // Before sending, the row is stamped with DbId and UpdateId of 1, a
                            // DepartmentId of 0, and the current date. The second UpdateDate
                            // assignment replaces the full timestamp with the date at midnight.
                            fieldvalue.UpdateDate = System.DateTime.Now;
                            fieldvalue.DbId = 1;
                            fieldvalue.DepartmentId = 0;
                            fieldvalue.UpdateId = 1;
                            fieldvalue.UpdateDate = System.DateTime.Now.Date;

                            if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
                            {
                                Agent.DepartmentInsert(fieldvalue, DepartmentInsertCompleted);
                            }
                            else
                            {
                                // Declining removes the pending row from the bound list so it does
                                // not remain as an unsaved entry.
                                dbmlDepartmentList.Remove(fieldvalue);
                            }

                            #endregion
                        }
                        else
                        {
                            #region Update

                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                Agent.DepartmentEdit(fieldvalue, DepartmentEditCompleted);
                            }
                            else
                            {
                                // Declining reloads the whole list from the service, which throws
                                // away the local edit.
                                Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                            }

                            #endregion
                        }
                    }

                }

                // Reached on every path that does not return early, including a sent insert or
                // update, so editing closes once the row passes validation.
                AllowGridEdit = false;
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdAdd(object obj)
        {
            try
            {
                // The parameter must be a GridControl; any other type throws and is reported by
                // the catch block.
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                // Remembers the focused handle before focus jumps to the new item row, for
                // DepartmentEditCompleted to restore later.
                intRowHandle = propGrd.View.FocusedRowHandle;

                grd.CurrentColumn = grd.Columns[0];

                // Focusing GridControl.NewItemRowHandle puts the user on the grid's new item row,
                // and ShowEditor below opens its first column for typing.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;

                AllowGridEdit = true;
                blnAdd = true;
                blnEdit = false;
                grd.View.ShowEditor();

            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;

                // Edit needs a focused department from oncmdFocusedRowChanged; without one it
                // returns before capturing the grid or changing modes.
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
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdDelete(object obj)
        {
            try
            {
                // obj is the command parameter; when it is null nothing happens, even if a row is
                // focused.
                if (obj != null)
                {
                    if (dbmlDepartmentRow == null)
                    {
                        return;
                    }

                    if (dbmlDepartmentRow != null)
                    {
                        int intAccountId = dbmlDepartmentRow.DepartmentId;

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // The service call is asynchronous and the list is replaced in
                            // DepartmentDeleteCompleted. The remembered handle moves up one row so
                            // a later refocus lands above the removed row.
                            Agent.DepartmentDelete(intAccountId, DepartmentDeleteCompleted);
                            intRowHandle = intRowHandle - 1;
                        }
                        else
                        {
                            // Declining a delete also refreshes the list from the service.
                            Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdRefresh(object obj)
        {
            try
            {
                // A null parameter skips the reload.
                if (obj != null)
                {
                    Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    // The type is compared by its simple name, so only an object whose runtime
                    // type is named exactly GridControl gets the row-based menu state.
                    Type oType = obj.GetType();

                    // During add or edit, both menu groups are hidden and the grid stays editable.
                    if (blnAdd || blnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        if (oType.Name == "GridControl")
                        {
                            GridControl grd = (GridControl)obj;

                            if (grd != null)
                            {
                                // A focused handle of 0 or more is a data row, so row actions are
                                // offered; a negative handle (no row, or the new item row) leaves
                                // only Add.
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
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// Escape leaves add or edit mode; F5 reloads the list from the service.
        /// </summary>
        private void OncmdKeyDown(KeyEventArgs e)
        {
            try
            {
                // This handler clears CanColumnEdit, while oncmdPreviewKeyDown handles Escape by
                // clearing AllowGridEdit and reloading.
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
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Escape abandons add or edit and reloads the list from the service, discarding
                // unsaved changes in the grid.
                if (obj.Key == Key.Escape)
                {
                    blnAdd = false;
                    blnEdit = false;
                    
                    AllowGridEdit = false;
                    Agent.DepartmentGetAll(DepartmentGetAllCompleted);
                }

                if (obj.Key == Key.Return)
                {
                    // propGrd is null until Add or Edit has run, so Return does nothing before
                    // that.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DepartmentName"])
                        {
                            // Return in the DepartmentName column of the last visible row commits
                            // the edit, which leads into row validation; with 5 visible rows, that
                            // is focused handle 4.
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// Returns true if another department in the loaded list has the same code, ignoring case.
        /// The department whose DepartmentId equals dbmlDepartmentRow's is excluded, so an edited
        /// row does not match itself.
        /// </summary>
        private bool DepartmentCodeDuplicacy(string strCode)
        {
            bool blnResult = false;
            try
            {
                // Any exception here, such as a null list, a null code in some row, or a null
                // current row, is reported by the catch block and the method returns false.
                ObservableCollection<dbmlDepartment> DepartmentCollection = new ObservableCollection<dbmlDepartment>(dbmlDepartmentList.
                    Where(t => t.DepartmentCode.ToUpper() == strCode.ToUpper()
                        && t.DepartmentId != this.dbmlDepartmentRow.DepartmentId
                       )
                       );

                if (DepartmentCollection != null && DepartmentCollection.Count > 0)
                {
                    blnResult = true;
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }

            return blnResult;
        }

        /// <summary>
        /// Same test as DepartmentCodeDuplicacy, applied to DepartmentName, with the same false
        /// result on any exception.
        /// </summary>
        private bool DepartmentNameDuplicacy(string strDes)
        {
            bool blnResult = false;
            try
            {
                ObservableCollection<dbmlDepartment> DepartmentCollection = new ObservableCollection<dbmlDepartment>(dbmlDepartmentList.
                    Where(t => t.DepartmentName.ToUpper() == strDes.ToUpper()
                        && t.DepartmentId != this.dbmlDepartmentRow.DepartmentId
                       )
                       );

                if (DepartmentCollection != null && DepartmentCollection.Count > 0)
                {
                    blnResult = true;
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }

            return blnResult;
        }
        #endregion

        #region Region Delegate call back
        /// <summary>
        /// StatusId 1 means success: the returned collection replaces the whole bound list, then
        /// focus goes to the row handle saved when Add or Edit began. Any other status shows the
        /// service's status text as an error.
        /// </summary>
        private void DepartmentEditCompleted(object sender, DepartmentEditCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment objreturndbmlDepartment = e.Result;

                if (objreturndbmlDepartment.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = objreturndbmlDepartment.objdbmlDepartment;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlDepartment.objdbmlStatus.Status);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// Used for the initial load and for every refresh; each success increases the load counter
        /// and updates the loading text and busy flag through CheckPlWait.
        /// </summary>
        private void DepartmentGetAllCompleted(object sender, DepartmentGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment objreturndbmlDepartment = e.Result;

                if (objreturndbmlDepartment.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = objreturndbmlDepartment.objdbmlDepartment;
                    intCountLookupData = intCountLookupData + 1;
                    CheckPlWait();
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlDepartment.objdbmlStatus.Status);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// On success the bound list becomes the collection the service returned, which takes the
        /// place of the local list holding the pending new row.
        /// </summary>
        private void DepartmentInsertCompleted(object sender, DepartmentInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment objreturndbmlDepartment = e.Result;

                if (objreturndbmlDepartment.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = objreturndbmlDepartment.objdbmlDepartment;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlDepartment.objdbmlStatus.Status);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        /// <summary>
        /// On success the returned collection replaces the list. On failure, a status text
        /// containing "REFERENCE constraint" is shown as a short notice that the department was not
        /// deleted, and any other status text is shown as an error.
        /// </summary>
        private void DepartmentDeleteCompleted(object sender, DepartmentDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlDepartment objreturndbmlDepartment = e.Result;

                if (objreturndbmlDepartment.objdbmlStatus.StatusId == 1)
                {
                    dbmlDepartmentList = objreturndbmlDepartment.objdbmlDepartment;
                }
                else
                {
                    if (objreturndbmlDepartment.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        commonStatic.MessageBoxInformation("This Department is not deleted");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturndbmlDepartment.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name
                                        , MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                        , MethodBase.GetCurrentMethod().Name
                                        , EX.Message.ToString()
                                        );
            }
        }

        #endregion

        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Exposed for the view to bind, so it can display the confirmation raised below.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Prism calls this before leaving the view; continuationCallback(true) lets navigation
        /// continue and false cancels it.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The dialog's Confirmed answer is passed straight to Prism as the decision.
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Returning true makes Prism reuse this instance for each navigation request to this view
        /// rather than creating a new one.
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
            int intBusinessProcess;
            // Parameters come from the navigation query; when BusinessProcessId is absent or
            // empty, the id and title are left as they were.
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                // A non-numeric value leaves intBusinessProcess at 0.
                int.TryParse(id, out intBusinessProcess);

                BusinessProcessId = intBusinessProcess;

                // Looks up the matching entry in the shared business process list; the title logic
                // below reads it.
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                #region ViewTitle Assignment

                // Title preference: both titles joined as "Hindi / English" (for example "A /
                // Department"), otherwise whichever one is present, otherwise the business process
                // name.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
                {
                    this.ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                }
                else if (!string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = CurrentItem.BusinessProcessName;
                }
                #endregion
                // CurrentItem is announced explicitly here, after the title has been set.
                RaisePropertyChanged("CurrentItem");
            }

        }
        #endregion
    }
}

#pragma warning restore 1591
