/*
 * Lets a user keep the opening stock entries of one godown in a DevExpress grid. OnLoad fills the
 * godown, commodity, category, scheme, allocation type and unit lists, some through asynchronous
 * callbacks and some through blocking calls, and sets up the commands. Choosing a godown through
 * rowGodown calls Refresh, which reloads that godown's entries into listGodownOpening. The Add and
 * Edit commands turn on grid editing and record which mode is active. Row validation then checks
 * the row, stamps audit fields, asks for confirmation and inserts or edits through the agent;
 * every server reply that succeeds replaces the whole list with the list the server sends back.
 * Focus moves, Escape and the right-click handler reset or read the same AllowGridEdit, bbtnAdd
 * and bbtnEdit flags, so these flags carry the editing state between the commands.
 */
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace MasterModule.ViewModels
{
    public class OpeningStockViewModel : VMbase, IConfirmNavigationRequest,INavigationAware
    {
        /// <summary>
        /// ConfirmNavigationRequest raises this request only while ConfirmNavigation is true, and
        /// NavigationInteractionRequest exposes it to the view.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Read only by OnNavigatedTo, which puts it into the text of its error message.
        /// </summary>
        private string _strModuleViewName = "OpeningStockViewModel";
        #region Property
        /// <summary>
        /// Starts true, so Add is offered before any right-click has been handled;
        /// oncmdMouseRightButtonUp sets it after that.
        /// </summary>
        private bool _blnIsVisibleAdd = true;
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set { _blnIsVisibleAdd = value; RaisePropertyChanged("IsVisibleAdd"); }
        }
        /// <summary>
        /// Becomes true only when the grid is right-clicked with a godown selected, no add or edit
        /// pending, and a real data row focused (handle zero or more).
        /// </summary>
        private bool _blnIsVisibleOther = false;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); }
        }
        /// <summary>
        /// OnLoad creates this agent. Godown, commodity, property and unit lists come back through
        /// callbacks, but the opening insert, edit, delete and get-by-godown calls return their
        /// result directly and block until the reply arrives.
        /// </summary>
        public IMasterWCFagent Agent { get; set; }
        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }
        
        private string _lblTitle;

        public string lblTitle
        {
            get { return _lblTitle; }
            set { _lblTitle = value; RaisePropertyChanged("lblTitle"); }
        }
        #endregion
        int intFRHandle = 0;
        GridControl grdControl = null;
        /// <summary>
        /// The grid passed to Add, Edit or right-click. Add and Edit set it before they turn
        /// AllowGridEdit on, so validation and the Return key handling can use it.
        /// </summary>
        GridControl propGrd;
        /// <summary>
        /// Used only in OnLoad, for the blocking category and scheme list calls.
        /// </summary>
        Common.ServiceAgent.CommodityWCFAgent.CommodityWCFAgent AgentCommodity = new Common.ServiceAgent.CommodityWCFAgent.CommodityWCFAgent();
        bool _isBusy = false, _AllowGridEdit = false, _bbtnAdd = false, _bbtnEdit = false;
        int _intRowHandle = 0;
        /// <summary>
        /// oncmdValidateRow checks and saves a row only while this is true. Add, Edit and a
        /// right-click during a pending add or edit set it; it is cleared after a validation that
        /// does not fail a field check, when focus moves to a different record, and on Escape.
        /// </summary>
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); }
        }
        /// <summary>
        /// bbtnAdd and bbtnEdit record which editing mode is active. At most one is true after Add
        /// or Edit; focus changes and Escape clear both. While either is set, right-click hides the
        /// menu entries instead of offering them.
        /// </summary>
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set { _bbtnAdd = value; RaisePropertyChanged("bbtnAdd"); }
        }
        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set { _bbtnEdit = value; RaisePropertyChanged("bbtnEdit"); }
        }

        /// <summary>
        /// Add and Edit store the focused handle here; the setter raises no change notification.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        private Common.SmartePDSService.dbmlGodown _rowGodown;
        /// <summary>
        /// Setting a godown reloads its opening entries at once through Refresh. A null godown or
        /// one with GodownId 0 empties the grid instead.
        /// </summary>
        public Common.SmartePDSService.dbmlGodown rowGodown
        {
            get { return _rowGodown; }
            set
            {
                _rowGodown = value;
                RaisePropertyChanged("rowGodown"); 
                Refresh();
            }
        }
        private ObservableCollection<Common.SmartePDSService.dbmlGodown> _listGodown;
        /// <summary>
        /// Filled by GodownGetAllCompleted once the asynchronous load succeeds; it stays null until
        /// then.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlGodown> listGodown
        {
            get { return _listGodown; }
            set { _listGodown = value; RaisePropertyChanged("listGodown"); }
        }       
        private Common.SmartePDSService.dbmlGodownOpening _rowGodownOpening;
        /// <summary>
        /// Delete uses this row, so it must be set to a saved row (GodownOpeningId above zero)
        /// before deleting.
        /// </summary>
        public Common.SmartePDSService.dbmlGodownOpening rowGodownOpening
        {
            get { return _rowGodownOpening; }
            set
            {
                _rowGodownOpening = value;
                RaisePropertyChanged("rowGodownOpening");
            }
        }
        private ObservableCollection<Common.SmartePDSService.dbmlGodownOpening> _listGodownOpening;
        /// <summary>
        /// Insert, edit, delete and Refresh replace this collection with the server's list for the
        /// godown. Only the no-godown branch of Refresh clears it in place.
        /// </summary>
        public ObservableCollection<Common.SmartePDSService.dbmlGodownOpening> listGodownOpening
        {
            get { return _listGodownOpening; }
            set { _listGodownOpening = value; RaisePropertyChanged("listGodownOpening"); }
        }
        private ObservableCollection<Common.SmartePDSService.dbmlCommodityCategory> _listCommodityCategory;
        public ObservableCollection<Common.SmartePDSService.dbmlCommodityCategory> listCommodityCategory
        {
            get { return _listCommodityCategory; }
            set { _listCommodityCategory = value; RaisePropertyChanged("listCommodityCategory"); }
        }
        private ObservableCollection<Common.SmartePDSService.dbmlSchemeCategory> _listSchemeCategory;
        public ObservableCollection<Common.SmartePDSService.dbmlSchemeCategory> listSchemeCategory
        {
            get { return _listSchemeCategory; }
            set { _listSchemeCategory = value; RaisePropertyChanged("listSchemeCategory"); }
        }
        private ObservableCollection<Common.SmartePDSService.dbmlCommodity> _listCommodity;
        public ObservableCollection<Common.SmartePDSService.dbmlCommodity> listCommodity
        {
            get { return _listCommodity; }
            set { _listCommodity = value; RaisePropertyChanged("listCommodity"); }
        }
        /// <summary>
        /// Filled from the property list that OnLoad asks for by property type id 58.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlProperties> _listAllocationType;
        public ObservableCollection<Common.SmartePDSService.dbmlProperties> listAllocationType
        {
            get { return _listAllocationType; }
            set { _listAllocationType = value; RaisePropertyChanged("listAllocationType"); }
        }
        /// <summary>
        /// Filled only when the unit load succeeds; validation requires a unit id on every row.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlUOM> _listUOM;
        public ObservableCollection<Common.SmartePDSService.dbmlUOM> listUOM
        {
            get { return _listUOM; }
            set { _listUOM = value; RaisePropertyChanged("listUOM"); }
        }
        #region   Contructor
        /// <summary>
        /// Any exception from OnLoad is shown in a message box and not rethrown. The view model is
        /// still built, holding whatever OnLoad set before the failure.
        /// </summary>
        public OpeningStockViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region OnLoad Function
        /// <summary>
        /// Agent must exist before the asynchronous calls start. The two AgentCommodity calls
        /// block; if one throws, the property and unit loads and the empty opening list that follow
        /// are skipped. The commands are created before those calls, so they exist even then. The
        /// empty list gives the grid a collection before any godown is chosen.
        /// </summary>
        private void OnLoad()
        {
            Agent = new MasterWCFagent();
            Agent.GodownGetAll(GodownGetAllCompleted);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            // These commands receive the grid's own event arguments, so the view has to pass the
            // DevExpress argument types named here.
            cmdValidateRow = new GalaSoft.MvvmLight.Command.RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new GalaSoft.MvvmLight.Command.RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdPreviewKeyDown = new GalaSoft.MvvmLight.Command.RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            Agent.CommodityGetAll(CommodityGetAllCompleted);
            listCommodityCategory = AgentCommodity.CommodityCategoryGetAll().objdbmlCommodityCategory;
            listSchemeCategory = AgentCommodity.SchemeCategoryViewGetAll().objdbmlSchemeCategory;
            Agent.PropertiesGetByPropertyTypeId(58, PropertiesGetByPropertyTypeIdCompleted);
            Agent.UOMGetAll(UOMGetAllCompleted);            
            listGodownOpening = new ObservableCollection<Common.SmartePDSService.dbmlGodownOpening>();
        }
        #endregion
        #region command declaration
        /// <summary>
        /// Only OnLoad assigns the command properties; the setters are private.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }        
        public ICommand cmdRefreshDistrict { get; private set; }
        public ICommand cmdRefreshTehsil { get; private set; }        
        public GalaSoft.MvvmLight.Command.RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<KeyEventArgs> cmdRefreshLookup { get; private set; }
        #endregion
        #region command function definition
        /// <summary>
        /// Expects the GridControl as the command parameter; any other type fails the cast, and the
        /// catch shows the exception. Add mode is set before focus moves, so the editing flags are
        /// on when the new row is entered.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                bbtnAdd = true;
                bbtnEdit = false;
                AllowGridEdit = true;
                GridControl grd = ((GridControl)obj);
                propGrd = ((GridControl)obj);
                // Stores the row that had focus before the move to the new item row.
                intRowHandle = propGrd.View.FocusedRowHandle;
                // Moves focus to the grid's new item row and opens the editor on CommodityId, so a
                // new entry starts with the commodity.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                grd.CurrentColumn = grd.Columns["CommodityId"];
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Works like Add but keeps the focused row, so the existing entry opens for editing on its
        /// CommodityId cell.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                GridControl grd = ((GridControl)obj);
                propGrd = ((GridControl)obj);
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["CommodityId"];
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs only when a godown is selected and rowGodownOpening is a saved row with id above
        /// zero; otherwise it does nothing and shows no message. After Yes, the server deletes the
        /// row and returns the godown's current list. A refused delete shows the server's status
        /// text and leaves the list unchanged.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (rowGodown != null && rowGodownOpening != null && rowGodownOpening.GodownOpeningId > 0)
                {
                    MessageBoxResult messageBoxResult = commonStatic.MessageBoxConfirmation("Do you want to Delete");
                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        Common.SmartePDSService.returndbmlGodownOpening objInsert = Agent.GodownOpeningDelete(rowGodownOpening.GodownOpeningId, rowGodown.GodownId);
                        if (objInsert.Status.StatusId == 1)
                        {
                            listGodownOpening = objInsert.listGodownOpening;
                            commonStatic.MessageBoxInformation("Data Delete Successfully.");
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation(objInsert.Status.Status);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdRefresh(object obj)
        {
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Compares the GodownOpeningId of the old and new focused rows, and counts a missing row
        /// as 0. For example, moving from id 12 to id 15 clears all editing flags, but moving
        /// between two unsaved rows (both 0) or from no row to an unsaved row keeps them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int intFRHandleOld = 0, intFRHandleNew = 0;

                // A direct cast, so a row that is not a dbmlGodownOpening throws, and the catch
                // shows the exception.
                Common.SmartePDSService.dbmlGodownOpening rows = (Common.SmartePDSService.dbmlGodownOpening)obj.NewRow;

                Common.SmartePDSService.dbmlGodownOpening rowsOld = (Common.SmartePDSService.dbmlGodownOpening)obj.OldRow;

                if (rows != null)
                {
                    intFRHandleNew = rows.GodownOpeningId;
                }

                if (rowsOld != null)
                {
                    intFRHandleOld = rowsOld.GodownOpeningId;
                }

                if (intFRHandleOld != intFRHandleNew)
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
        /// Puts the current column and editor back on the named field of propGrd, so the user lands
        /// on the value that failed the check.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        /// <summary>
        /// Fields are checked in a fixed order: date, commodity, category, scheme, allocation type,
        /// quantity, unit. The first failure shows a message, refocuses that column, marks the row
        /// invalid and returns. That return skips the AllowGridEdit reset at the end, so editing
        /// stays on for the correction.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // The validated row is stored in rowGodownOpening before any check. Delete
                    // later uses this field, which the grid's focused row also sets.
                    rowGodownOpening = (Common.SmartePDSService.dbmlGodownOpening)obj.Row;
                    if (rowGodownOpening != null && AllowGridEdit == true)
                    {
                        if (rowGodownOpening.Date == null)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Date.");
                            SetFocusedGridColumn("Date");
                            obj.IsValid = false;
                            return;
                        }
                        if (rowGodownOpening.CommodityId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Commodity.");
                            SetFocusedGridColumn("CommodityId");
                            obj.IsValid = false;
                            return;
                        }
                        if (rowGodownOpening.CategoryId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Category.");
                            SetFocusedGridColumn("CategoryId");
                            obj.IsValid = false;
                            return;
                        }
                        if (rowGodownOpening.SchemeId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Scheme.");
                            SetFocusedGridColumn("SchemeId");
                            obj.IsValid = false;
                            return;
                        }
                        if (rowGodownOpening.AllocationTypeId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Allocation Type.");
                            SetFocusedGridColumn("AllocationTypeId");
                            obj.IsValid = false;
                            return;
                        }
                        if (rowGodownOpening.Balance == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Quantity.");
                            SetFocusedGridColumn("Balance");
                            obj.IsValid = false;
                            return;
                        }
                        // UOMId is the only checked field that can be null, so it is tested both
                        // for null and for zero.
                        if (rowGodownOpening.UOMId == null || rowGodownOpening.UOMId == 0)
                        {
                            commonStatic.MessageBoxInformation("Please Enter Unit.");
                            SetFocusedGridColumn("UOMId");
                            obj.IsValid = false;
                            return;
                        }                        
                        // Before any save, both quantities are reset to 0, the record mode is set
                        // to 1 and the row is tied to the selected godown, so rowGodown must be
                        // set here. Create and update are both stamped with the current user and
                        // today's date, with the time removed, on edits as well as inserts.
                        rowGodownOpening.QuantityIn = 0;
                        rowGodownOpening.QuantityOut = 0;
                        rowGodownOpening.RecordMode = (byte)1;
                        rowGodownOpening.GodownId = rowGodown.GodownId;                        
                        rowGodownOpening.UpdateId = SecurityInfoClient.UserId;
                        rowGodownOpening.UpdateDate = DateTime.Now.Date;
                        rowGodownOpening.CreateId = SecurityInfoClient.UserId;
                        rowGodownOpening.CreateDate = DateTime.Now.Date;
                        // Answering No reloads the godown's entries, which drops the values typed
                        // into the grid.
                        if(commonStatic.MessageBoxConfirmation("Do you want to Save?")== MessageBoxResult.Yes)
                        {
                            // An id of 0 marks a row that was never saved, so it is inserted; any
                            // other id is sent as an edit.
                            if (rowGodownOpening.GodownOpeningId == 0)
                            {
                                Common.SmartePDSService.returndbmlGodownOpening objInsert = Agent.GodownOpeningInsert(rowGodownOpening);
                                if (objInsert.Status.StatusId == 1)
                                {
                                    listGodownOpening = objInsert.listGodownOpening;
                                    commonStatic.MessageBoxInformation("Data Save Successfully.");
                                }
                                else
                                {
                                    // After a refused insert, the reload keeps the grid from
                                    // showing values the server did not store.
                                    commonStatic.MessageBoxInformation(objInsert.Status.Status);
                                    Refresh();
                                }
                            }
                            else
                            {
                                Common.SmartePDSService.returndbmlGodownOpening objInsert = Agent.GodownOpeningEdit(rowGodownOpening);
                                if (objInsert.Status.StatusId == 1)
                                {
                                    listGodownOpening = objInsert.listGodownOpening;
                                    commonStatic.MessageBoxInformation("Data Save Successfully.");
                                }
                                else
                                {
                                    commonStatic.MessageBoxInformation(objInsert.Status.Status);
                                    Refresh();
                                }
                            }
                        }
                        else
                        {
                            Refresh();
                        }
                    }
                    // Reached after a save, a refusal or a cancel, or when validation ran while
                    // editing was off; a failed field check never gets here.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }           
        }
        /// <summary>
        /// Loads without waiting for a callback, so the list has changed by the time the call
        /// returns. A refused load shows the status text and leaves the current list as it was.
        /// </summary>
        private void Refresh()
        {           
            if (rowGodown != null && rowGodown.GodownId > 0)
            {
                Common.SmartePDSService.returndbmlGodownOpening objInsert = Agent.GodownOpeningGetByGodownId(rowGodown.GodownId);
                if (objInsert.Status.StatusId == 1)
                {
                    listGodownOpening = objInsert.listGodownOpening;
                }
                else
                {
                    commonStatic.MessageBoxInformation(objInsert.Status.Status);
                }
            }
            else
            {
                // When the list already exists it is cleared in place, so the grid keeps the same
                // collection.
                if (listGodownOpening == null)
                {
                    listGodownOpening = new ObservableCollection<Common.SmartePDSService.dbmlGodownOpening>();
                }
                else
                {
                    listGodownOpening.Clear();
                }
            }
        }
        /// <summary>
        /// Sets which context menu entries are visible. A pending add or edit hides both entries
        /// and keeps editing on. The grid check compares the type's exact name, so a class derived
        /// from GridControl does not pass.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();

                    if (bbtnAdd == true || bbtnEdit == true)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                        return;
                    }

                    if (type.Name == "GridControl")
                    {
                        propGrd = ((GridControl)obj);
                        // With no godown selected, both entries are hidden and the user is told to
                        // select one. The "lkpDistrict" message is then sent through Messenger
                        // with the "AreaViewModel" token.
                        if (rowGodown == null || rowGodown.GodownId == 0)
                        {
                            IsVisibleAdd = false;
                            IsVisibleOther = false;
                            commonStatic.MessageBoxInformation("Please Select Godown");
                            Messenger.Default.Send("lkpDistrict", "AreaViewModel");
                            return;
                        }                        
                        if (propGrd != null)
                        {
                            // A handle of zero or more is a data row, so edit and delete options
                            // can apply. A negative handle, such as no row or the new item row,
                            // offers Add alone.
                            if (propGrd.View.FocusedRowHandle >= 0)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Escape cancels any add or edit: it clears the flags and reloads from the server, which
        /// throws away unsaved grid values.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Refresh();
                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["UOMId"])
                        {
                            // The edit is committed only when Return is pressed on the UOMId
                            // column of the last visible row.
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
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
        #endregion
        #region WCF Event
        /// <summary>
        /// Runs when the asynchronous godown load completes. As in the other load checks, StatusId
        /// 1 counts as success and any other value shows the server's status text.
        /// </summary>
        private void GodownGetAllCompleted(object sender, Common.SmartePDSService.GodownGetAllCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    listGodown = e.Result.objdbmlGodown;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs when the commodity load started in OnLoad completes; it fills listCommodity only
        /// when the status is 1.
        /// </summary>
        private void CommodityGetAllCompleted(object sender, Common.SmartePDSService.CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    listCommodity = e.Result.objdbmlCommodity;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, Common.SmartePDSService.PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                // Unlike the other callbacks, this one does not check the status, so a refused result
                // is taken as it comes.
                listAllocationType = e.Result.objdbmlProperties;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UOMGetAllCompleted(object sender, Common.SmartePDSService.UOMGetAllCompletedEventArgs e)
        {
            try
            {
                // A refused unit load is ignored without a message, which leaves listUOM unchanged.
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    listUOM = e.Result.objdbmlUOM;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region ConfirmNavigationRequest Interface
        /// <summary>
        /// Exposes the confirmation request for the view to handle.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        /// <summary>
        /// Indicates whether or not the user will be asked to confirm navigation.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// While this is false, which is its default, ConfirmNavigationRequest lets every
        /// navigation go ahead without asking.
        /// </summary>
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
        /// Calls continuationCallback either at once with true, or later with the user's answer
        /// from the raised confirmation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, System.Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
        }
        #endregion
        #region INavigationAware
        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to the view,
        /// so its lists and flags stay as they were between visits.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads the BusinessProcessId query parameter and looks it up in
        /// commonStatic.dbmlBusinessProcessList to set CurrentItem and the title. A non-numeric id,
        /// or one with no match, throws here; the catch shows a box naming the method and
        /// _strModuleViewName.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                var id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                    RaisePropertyChanged("CurrentItem");

                    // When both titles exist they are joined as "Hindi / English"; otherwise the
                    // Hindi title is used, and failing that the plain ViewTitle, which may be
                    // null.
                    if (CurrentItem.ViewTitleHindi != null && CurrentItem.ViewTitle != null)
                        lblTitle = CurrentItem.ViewTitleHindi + " / " + CurrentItem.ViewTitle;
                    else if (CurrentItem.ViewTitleHindi != null)
                        lblTitle = CurrentItem.ViewTitleHindi;
                    else
                        lblTitle = CurrentItem.ViewTitle;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }
        #endregion

    }
}
