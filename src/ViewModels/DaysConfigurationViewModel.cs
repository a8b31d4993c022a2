/*
 * Maintains a grid of day-count configuration records: it loads every record through a WCF agent,
 * lets the user add or edit rows in place in the grid, checks each committed row, and sends
 * inserts, updates and deletes back to the service. Loaded data goes into a master collection,
 * which is then copied into the bound list the grid shows; insert and edit responses patch the
 * master collection through Refresh, which copies it again. The flags bbtnAdd, bbtnEdit,
 * AllowGridEdit and IsOperation are shared state. The add and edit commands set them; focus
 * changes, Escape and row validation clear them; oncmdValidateRow reads them to decide whether to
 * save or reject a row. The grid reaches this class only as a command parameter, so propGrd stays
 * null until an add or edit runs, and the load and Refresh callbacks skip restoring focus until
 * then. Navigation parameters supply the business process id, and the view title is built from the
 * matching process.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using System.Reflection;
using MasterModule.Services;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Linq;

namespace MasterModule.ViewModels
{
    public class DaysConfigurationViewModel : VMbase, IConfirmNavigationRequest, INavigationAware  
    {
        /// <summary>
        /// One agent serves every service call; each call takes a completion callback that runs
        /// when the response arrives.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Created in the constructor and exposed through NavigationInteractionRequest;
        /// ConfirmNavigationRequest raises it only when ConfirmNavigation is true.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Set by the right-click handler to show or hide the context menu items other than Add.
        /// </summary>
        private bool _blnIsVisibleOther;
        #region Variable Declaration

        /// <summary>
        /// Becomes true once a duplicate description has been reported during an add or edit; later
        /// duplicate validations then reject the row at once. Only Escape clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        /// <summary>
        /// True while an add or edit is in progress; oncmdValidateRow checks and saves a row only
        /// while this is set.
        /// </summary>
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Add mode; the add command sets it and clears _bbtnEdit, and the edit command does the
        /// reverse.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// Grid row handle recorded by add or edit, used to restore focus after a reload or an
        /// update.
        /// </summary>
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private int _intbusinessProcessId;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        private string _ViewTitle = "";
        /// <summary>
        /// Id of the record being edited, captured in oncmdEdit; Refresh uses it to find the master
        /// entry to replace once the update returns.
        /// </summary>
        private int intId = 0;

        /// <summary>
        /// The grid passed in by the add or edit command; the other handlers use it to move focus
        /// and open editors.
        /// </summary>
        GridControl _Propgrd;
        /// <summary>
        /// List bound to the grid; each full load builds a new one.
        /// </summary>
        ObservableCollection<dbmlDaysConfiguration> _objListdbmlDaysConfigurationGetAll;
        /// <summary>
        /// Master list as returned by the service; Refresh changes this list and then copies it
        /// into the bound list.
        /// </summary>
        ObservableCollection<dbmlDaysConfiguration> _objGlobalListdbmlDaysConfigurationGetAll;
        /// <summary>
        /// Row that is currently focused or being validated; the duplicate checks use its Id to
        /// exclude the row itself, and delete reads it.
        /// </summary>
        dbmlDaysConfiguration _dbmlDaysConfigurationRow = null;
        private bool _confirmNavigation;

        #endregion Variable Declaration


        #region Constructor

        /// <summary>
        /// Sets isBusy before the load starts, so the view stays busy until the finally block of
        /// DaysConfigurationGetAllCompleted clears it; if setup or the load request throws, busy is
        /// cleared here instead.
        /// </summary>
        public DaysConfigurationViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                this.isBusy = true;
                // Created before OnLoad, so the request object exists even if loading fails.
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                this.OnLoad();
            }
            catch (Exception ex)
            {
                this.isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }

        }
        #endregion Constructor

        #region UI Events

        /// <summary>
        /// Wires every command before starting the asynchronous load, so the bindings have working
        /// commands while the first response is still pending.
        /// </summary>
        private void OnLoad()
        {
            this.cmdAdd = new DelegateCommand<Object>(this.oncmdAdd);
            this.cmdDelete = new DelegateCommand<Object>(this.oncmdDelete);
            this.cmdEdit = new DelegateCommand<Object>(this.oncmdEdit);
            this.cmdRefresh = new DelegateCommand<Object>(this.oncmdRefresh);
            this.cmdMouseRightButtonUp = new DelegateCommand<Object>(this.oncmdMouseRightButtonUp);
            // The RelayCommands take typed DevExpress event arguments, so the view has to pass the
            // event args themselves as the command parameter.
            this.cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(this.oncmdValidateRow);
            this.cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(this.oncmdFocusedRowChanged);
            this.cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(this.oncmdPreviewKeyDown);
            // Starts the first full load; the rows appear only when
            // DaysConfigurationGetAllCompleted runs.
            this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);

        }
        #endregion UI Events

        #region Properties

        public bool IsOperation
        {
            get { return this._IsOperation; }
            set
            {
                this._IsOperation = value;
                this.RaisePropertyChanged("IsOperation");
            }
        }

        public bool IsVisibleAdd
        {
            get { return this._blnIsVisibleAdd; }
            set
            {
                this._blnIsVisibleAdd = value;
                this.RaisePropertyChanged("IsVisibleAdd");
            }
        }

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
        /// Uses the expression form of change notification instead of a string name.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                base.RaisePropertyChanged(() => this.intBusinessProcessId);
            }
        }


        public bool AllowGridEdit
        {
            get { return this._AllowGridEdit; }
            set
            {
                this._AllowGridEdit = value;
                this.RaisePropertyChanged("AllowGridEdit");
            }
        }

        public bool bbtnAdd
        {
            get { return this._bbtnAdd; }
            set
            {
                this._bbtnAdd = value;
                this.RaisePropertyChanged("bbtnAdd");
            }
        }

        public bool bbtnEdit
        {
            get { return this._bbtnEdit; }
            set
            {
                this._bbtnEdit = value;
                this.RaisePropertyChanged("bbtnEdit");
            }
        }

        /// <summary>
        /// Raises no change notification, because only the handlers that move grid focus use this
        /// value.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }

        public bool isBusy
        {
            get { return this._isBusy; }
            set
            {
                this._isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        public string txtHeader
        {
            get { return this._txtHeader; }
            set
            {
                this._txtHeader = value;
                base.RaisePropertyChanged("txtHeader");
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

        public string strMessage
        {
            get { return this._strMessage; }
            set
            {
                this._strMessage = value;
                base.RaisePropertyChanged("strMessage");
            }
        }

        public string lblValidation
        {
            get { return this._lblValidation; }
            set
            {
                this._lblValidation = value;
                base.RaisePropertyChanged("lblValidation");
            }
        }

        /// <summary>
        /// Private and not bound; holds the grid reference that the add and edit commands capture.
        /// </summary>
        GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }


        /// <summary>
        /// Assigning a new collection raises a change notification so the grid binds to the new
        /// list.
        /// </summary>
        public ObservableCollection<dbmlDaysConfiguration> objListdbmlDaysConfigurationGetAll
        {
            get { return _objListdbmlDaysConfigurationGetAll; }
            set
            {
                _objListdbmlDaysConfigurationGetAll = value;
                this.RaisePropertyChanged("objListdbmlDaysConfigurationGetAll");
            }

        }


        /// <summary>
        /// Not bound, so it raises no notification; it is the source that CopyCollection copies
        /// from.
        /// </summary>
        public ObservableCollection<dbmlDaysConfiguration> objGlobalListdbmlDaysConfigurationGetAll
        {
            get { return _objGlobalListdbmlDaysConfigurationGetAll; }
            set { _objGlobalListdbmlDaysConfigurationGetAll = value; }
        }

        public dbmlDaysConfiguration dbmlDaysConfigurationRow
        {
            get { return _dbmlDaysConfigurationRow; }
            set
            {
                _dbmlDaysConfigurationRow = value;
                this.RaisePropertyChanged("dbmlDaysConfigurationRow");
            }
        }

        /// <summary>
        /// Returns true when another record, one with a different Id from the current row, has the
        /// same Days value as the number parsed from strCode, and sets strMessage. Example: strCode
        /// "7", an existing record with Id 3 and Days 7, current row Id 5 gives true. If strCode is
        /// not numeric, Convert.ToInt32 throws, the catch shows the error, and false is returned.
        /// </summary>
        private bool DaysConfigurationCodeDuplicacy(string strCode)
        {
            bool blnDuplicate = false;
            try
            {
                ObservableCollection<dbmlDaysConfiguration> objlst = new ObservableCollection<dbmlDaysConfiguration>(objListdbmlDaysConfigurationGetAll.Where(t => t.Days == Convert.ToInt32(strCode.ToUpper()) && t.Id != dbmlDaysConfigurationRow.Id));
                if (objlst != null && objlst.Count > 0)
                {
                    blnDuplicate = true;

                    strMessage = "Duplicate \"Days \" not Allow!";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicate;
        }

        /// <summary>
        /// Compares descriptions without regard to case and leaves out the current row by Id.
        /// Example: typing "week" while a record with Id 2 holds "WEEK" and the current row has Id
        /// 5 gives true and sets strMessage. An empty list gives false, and any exception is
        /// reported and also gives false.
        /// </summary>
        private bool DaysConfigurationNameDuplicacy(string strDes)
        {
            bool blnDuplicate = false;
            try
            {
                ObservableCollection<dbmlDaysConfiguration> objlst = new ObservableCollection<dbmlDaysConfiguration>(objListdbmlDaysConfigurationGetAll.Where(t => t.Description.ToUpper() == strDes.ToUpper() && t.Id != dbmlDaysConfigurationRow.Id));
                if (objlst != null && objlst.Count > 0)
                {
                    blnDuplicate = true;
                    strMessage = "Duplicate \"Description\" not Allow!";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicate;
        }

        /// <summary>
        /// Moves the grid's current column to the named field and opens its editor, so the user
        /// lands on the field that failed validation. It needs propGrd, which is set by add or
        /// edit.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            ((DataControlBase)propGrd).CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }



        #endregion Properties

        #region Event Section

        /// <summary>
        /// Bound by the view; the setters are private and each command is assigned once, in OnLoad.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }


        /// <summary>
        /// The parameter has to be the GridControl; any other object fails the cast and the catch
        /// reports it. It records the focused handle so later reloads can return focus there, then
        /// switches to add mode.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl Grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                this.intRowHandle = propGrd.View.FocusedRowHandle;
                ((DataControlBase)Grd).CurrentColumn = Grd.Columns[0];
                // Focus moves to the grid's new item row, so the editor opens there rather than
                // on an existing record.
                Grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                // The mode flags are set before ShowEditor, so the validation that follows the
                // edit sees AllowGridEdit and bbtnAdd already set.
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                Grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does nothing when no row is focused; otherwise it enters edit mode on the focused row at
        /// the first column.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl Grd = (GridControl)obj;
                if (dbmlDaysConfigurationRow == null)
                {
                    return;
                }
                propGrd = (GridControl)obj;
                this.intRowHandle = propGrd.View.FocusedRowHandle;
                // Saved now because Refresh needs the original Id to find the master entry to
                // replace after the update returns.
                intId = dbmlDaysConfigurationRow.Id;
                ((DataControlBase)Grd).CurrentColumn = Grd.Columns[0];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                Grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Expects the selected rows as an ObservableCollection&lt;object&gt;; only the first
        /// selected row is deleted, and only if its Id is above 0.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {

                    if (dbmlDaysConfigurationRow == null)
                    {
                        return;
                    }
                    // The selection is copied into a new collection before the first row is read.
                    ObservableCollection<Object> RowList = new ObservableCollection<object>(obj as ObservableCollection<Object>);
                    dbmlDaysConfiguration dblRow = (dbmlDaysConfiguration)RowList.FirstOrDefault();
                    if (dblRow != null && dblRow.Id > 0)
                    {
                        int intTestId = dblRow.Id;
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // The delete is asynchronous; the row leaves the bound list only when
                            // DaysConfigurationDeleteCompleted reports success.
                            this.Agent.DaysConfigurationDelete(intTestId, DaysConfigurationDeleteCompleted);
                            // Lowers the remembered handle so the reload after the delete focuses
                            // one row earlier; for example, a remembered 4 becomes 3.
                            this.intRowHandle--;
                        }
                        else
                        {
                            // Declining still reloads the full list from the service and replaces
                            // the bound collection.
                            this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads only when some parameter is passed; its value is not otherwise read.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                    this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when the grid commits a row. Checks happen in this order: Description is required,
        /// Days must be non-zero, and the Description must be unique. Only then does the user
        /// confirm an insert or an update. Setting IsValid to false keeps the row in the editor so
        /// the user can correct it.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {

            try
            {
                if (obj != null)
                {
                    dbmlDaysConfiguration dblR = (dbmlDaysConfiguration)obj.Row;
                    dbmlDaysConfigurationRow = (dbmlDaysConfiguration)obj.Row;

                    // Rows committed while no add or edit is active skip every check and are never
                    // sent to the service.
                    if (dbmlDaysConfigurationRow != null && AllowGridEdit)
                    {
                        string strname = dbmlDaysConfigurationRow.Description;
                        // Days is turned into text so that a zero value can be caught by comparing
                        // against "0"; for example, Days 0 gives "0" and is rejected.
                        string strDays = Convert.ToString(dbmlDaysConfigurationRow.Days);
                        if (strname == null || strname == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Description\".");

                            SetFocusedGridColumn("Description");
                            obj.IsValid = false;
                            return;
                        }
                        if (strDays == null || strDays == "0")
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Days\".");
                            SetFocusedGridColumn("Days");
                            obj.IsValid = false;
                            return;
                        }

                        DaysConfigurationNameDuplicacy(strname);
                        // A duplicate description either rejects the row or, with no add or edit
                        // mode active, lets the commit through without saving.
                        if (DaysConfigurationNameDuplicacy(strname))
                        {
                            // Once a duplicate has been reported, every later duplicate is
                            // rejected at once until Escape clears IsOperation.
                            if (IsOperation)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }

                            else
                            {
                                // Neither add nor edit mode is active, so the grid accepts the row
                                // and nothing is sent to the service.
                                if (!bbtnAdd && !bbtnEdit)
                                {
                                    obj.IsValid = true;
                                    return;
                                }
                                else
                                {
                                    // The add and edit branches act the same way: reject the row,
                                    // mark IsOperation and show the duplicate message.
                                    if (bbtnAdd)
                                    {
                                        obj.IsValid = false;
                                        IsOperation = true;
                                        commonStatic.MessageBoxInformation(strMessage);
                                        return;
                                    }
                                    if (bbtnEdit)
                                    {
                                        obj.IsValid = false;
                                        IsOperation = true;
                                        commonStatic.MessageBoxInformation(strMessage);
                                        return;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // The grid's new item row has a negative handle, so a negative
                            // RowHandle means an insert and any other value means an update of an
                            // existing record.
                            if (obj.RowHandle < 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    this.Agent.DaysConfigurationInsert(dblR, DaysConfigurationInsertCompleted);
                                }
                                else
                                {
                                    // Declining reloads the list, which replaces the bound
                                    // collection and so drops the unsaved values.
                                    this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
                                }
                            }
                            else
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    this.Agent.DaysConfigurationEdit(dblR, DaysConfigurationEditCompleted);
                                }
                                else
                                {
                                    this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
                                }
                            }
                        }
                    }
                    // The early returns above skip this line, so a rejected row stays in edit
                    // mode, while a saved or declined row leaves it.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Tracks the focused row. Moving to a record with a different Id cancels add and edit
        /// mode. A null row counts as Id 0; for example, moving from Id 3 to Id 7 clears the flags,
        /// while moving between two null rows keeps them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int WardId = 0;
                int WardId1 = 0;
                dbmlDaysConfigurationRow = (dbmlDaysConfiguration)obj.NewRow;
                dbmlDaysConfiguration NewRow = (dbmlDaysConfiguration)obj.NewRow;
                dbmlDaysConfiguration OldRow = (dbmlDaysConfiguration)obj.OldRow;


                if (NewRow != null)
                {
                    WardId1 = NewRow.Id;
                }
                if (OldRow != null)
                {
                    WardId = OldRow.Id;
                }

                if (WardId != WardId1)
                {
                    AllowGridEdit = false;
                    bbtnAdd = bbtnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Escape cancels every mode and reloads the list, so the service data replaces any edits
        /// not yet saved. Enter commits editing only in the Days column of the last visible row.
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
                    this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
                }

                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (((DataControlBase)propGrd).CurrentColumn == propGrd.Columns["Days"])
                        {
                            // The last visible row has handle VisibleRowCount - 1; for example,
                            // with 5 rows visible, Enter commits only on handle 4.
                            if (propGrd.View.FocusedRowHandle == ((DataControlBase)propGrd).VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the context menu. In add or edit mode it hides both item groups and keeps
        /// AllowGridEdit on. Otherwise Add stays visible, and the other items appear only when a
        /// real row (handle 0 or above) is focused.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    System.Type type = obj.GetType();

                    if (bbtnAdd || bbtnEdit)
                    {
                        this.IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // The check compares the exact runtime type name, so an object of any
                        // other type leaves the visibility flags as they were.
                        if (type.Name == "GridControl")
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

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion Event Section


        #region WCF Events

        /// <summary>
        /// A StatusId of 1 means success. The service list becomes the master collection, and a new
        /// bound collection is filled from it, so later patches to the master list reach the grid
        /// only through CopyCollection. Focus then returns to the remembered handle. The finally
        /// block clears busy on every path.
        /// </summary>
        private void DaysConfigurationGetAllCompleted(object sender, DaysConfigurationGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDaysConfiguration objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlDaysConfigurationGetAll = new ObservableCollection<dbmlDaysConfiguration>();
                    objGlobalListdbmlDaysConfigurationGetAll = objReturndbml.objDaysConfigurationList;
                    GeneralColl<dbmlDaysConfiguration>.CopyCollection(objGlobalListdbmlDaysConfigurationGetAll, objListdbmlDaysConfigurationGetAll);
                    if (propGrd != null)
                        propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    // A failed status shows the service's own message and leaves the current lists
                    // as they are.
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                this.isBusy = false;
            }
        }

        /// <summary>
        /// On success, Refresh patches the master list in edit mode, keeping the updated record in
        /// its old position instead of reloading the whole list.
        /// </summary>
        public void DaysConfigurationEditCompleted(object sender, DaysConfigurationUpdateCompletedEventArgs e)
        {
            try
            {
                returndbmlDaysConfiguration objDaysConfigurationdbmlReturn = e.Result;
                if (objDaysConfigurationdbmlReturn.objdbmlStatus.StatusId == 1)
                {
                    this.Refresh(e.Result, false, true, false, false);
                }
                else
                {
                    commonStatic.MessageBoxError(objDaysConfigurationdbmlReturn.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On success, Refresh appends the returned record to the master list and focuses the last
        /// row.
        /// </summary>
        private void DaysConfigurationInsertCompleted(object sender, DaysConfigurationInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlDaysConfiguration objDaysConfigurationdbmlReturn = e.Result;
                if (objDaysConfigurationdbmlReturn.objdbmlStatus.StatusId == 1)
                {
                    this.Refresh(e.Result, true, false, false, false);
                }
                else
                {
                    commonStatic.MessageBoxError(objDaysConfigurationdbmlReturn.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The delete result carries only a status. On success, the bound list drops the items
        /// whose Id matches the focused row, and a full reload follows.
        /// </summary>
        private void DaysConfigurationDeleteCompleted(object sender, DaysConfigurationDeleteCompletedEventArgs e)
        {
            try
            {
                dbmlStatus objDaysConfigurationdbmlStatus = e.Result;
                if (objDaysConfigurationdbmlStatus.StatusId == 1)
                {
                    if (dbmlDaysConfigurationRow != null && dbmlDaysConfigurationRow.Id > 0)
                    {
                        List<dbmlDaysConfiguration> objlst = objListdbmlDaysConfigurationGetAll.Where(item1 => item1.Id == dbmlDaysConfigurationRow.Id).ToList();
                        foreach (var item in objlst)
                        {
                            objListdbmlDaysConfigurationGetAll.Remove(item);
                        }
                        this.Agent.DaysConfigurationGetAll(DaysConfigurationGetAllCompleted);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objDaysConfigurationdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Applies a single-record service response to the master list without a reload, copies the
        /// master list into the bound list, and then moves grid focus. Example edit: master [A(1),
        /// B(2), C(3)] with intId 2 gives index 1, removing it gives [A, C], appending B' gives [A,
        /// C, B'], and Move(2, 1) gives [A, B', C].
        /// </summary>
        private void Refresh(returndbmlDaysConfiguration objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            try
            {
                if (objReturndbml != null)
                {
                    // A failed status stops here, so neither list changes.
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        return;
                    }
                }
                if (blnAdd)
                {
                    // Only the first record in the response is added.
                    objGlobalListdbmlDaysConfigurationGetAll.Add(objReturndbml.objDaysConfigurationList.FirstOrDefault());
                }
                if (blnEdit)
                {
                    dbmlDaysConfiguration SelectedEditRow = objGlobalListdbmlDaysConfigurationGetAll.Where(it => it.Id == intId).FirstOrDefault();
                    // If no entry has Id intId, IndexOf returns -1 and RemoveAt throws; the catch
                    // below reports it, and the lists are not copied.
                    int intIndex = objGlobalListdbmlDaysConfigurationGetAll.IndexOf(SelectedEditRow);
                    objGlobalListdbmlDaysConfigurationGetAll.RemoveAt(intIndex);
                    objGlobalListdbmlDaysConfigurationGetAll.Add(objReturndbml.objDaysConfigurationList.FirstOrDefault());
                    objGlobalListdbmlDaysConfigurationGetAll.Move(objGlobalListdbmlDaysConfigurationGetAll.Count - 1, intIndex);

                }
                GeneralColl<dbmlDaysConfiguration>.CopyCollection(objGlobalListdbmlDaysConfigurationGetAll, objListdbmlDaysConfigurationGetAll);
                if (propGrd != null && propGrd.View != null)
                {
                    if (blnAdd)
                    {
                        // A new record is appended at the end of the master list, so focus goes to
                        // the last row, Count - 1.
                        propGrd.View.FocusedRowHandle = objListdbmlDaysConfigurationGetAll.Count - 1;
                    }
                    if (blnEdit)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnDelete)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle - 1;
                    }
                    if (blnRefresh)
                    {
                        // A refresh clears the remembered handle, so the next reload focuses row
                        // 0.
                        intRowHandle = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Busy is cleared here too, so an exception does not leave the view locked.
                this.isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion WCF Events


        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Raised when someone attempts to navigate away from this view model.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Asks the user whether navigation away from this view model is okay.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            //Do not confirm navigation.
            if (!this.ConfirmNavigation)
            {
                // With ConfirmNavigation false, its default, navigation goes ahead at once.
                continuationCallback(true);
            }
            else
            {
                // Navigation waits until the user answers the dialog, and the answer is passed to
                // the continuation callback.
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    (c) => { continuationCallback(c.Confirmed); });
            }
        }

        /// <summary>
        /// Should this Presenter allow the navigation request to navigate.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            //Allow navigation.
            return true;
        }

        /// <summary>
        /// This is invoked when the view model is being navigated away from.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// This is invoked when the view model has become active.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The parameter arrives as a string. An empty or missing value leaves the id and the
            // title unchanged.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intId;
                Int32.TryParse(id, out intId);
                intBusinessProcessId = intId;

                // Takes the first process in the shared list whose id matches the navigation
                // parameter.
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Title rule: when both titles are set, the result is "Hindi / English" (for
                // example "A / B"); otherwise whichever title is set; otherwise
                // BusinessProcessName.
                if (!String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !String.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : (!String.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName);
                }

                // CurrentItem was assigned directly above, so its change is raised here for the
                // view.
                base.RaisePropertyChanged("CurrentItem");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view should confirm a navigation request.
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
                base.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }
        #endregion

    }
}
