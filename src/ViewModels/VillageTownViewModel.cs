/*
 * Runs a grid screen where the user picks a district and then a tehsil, loads the village and town
 * rows for that tehsil through an asynchronous WCF agent, and adds, edits or deletes those rows in
 * place. Each agent call is given a completion handler that checks the returned status and
 * replaces the bound collection, so after a save or delete the grid shows the list the service
 * sent back. The add and edit commands put the grid into edit mode through the shared
 * AllowGridEdit, bbtnAdd and bbtnEdit flags. The row-validation command then checks the required
 * fields and looks for duplicates in the loaded list before sending an insert or an update. The
 * grid arrives as a command parameter and is kept in propGrd, which later handlers use to move
 * focus, and Prism navigation sets the view title from the business process id it is passed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Microsoft.Practices.Prism.Modularity;
using MasterModule.Views;
using System.Windows.Controls;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model for the village/town master screen. It acts as a Prism navigation target and can
    /// ask the user to confirm before navigating away.
    /// </summary>
    public class VillageTownViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Properties
        /// <summary>
        /// Set to true after a duplicate has been rejected during an add or edit. While it is true,
        /// every further duplicate is rejected at once, and only Escape clears it.
        /// </summary>
        private bool _IsOperation = false;
        /// <summary>
        /// Starts true, so the context menu's add item is visible until a right-click decides
        /// otherwise.
        /// </summary>
        private bool _blnIsVisibleAdd = true;
        private string _ViewTitle = "";
        /// <summary>
        /// Off by default. Row validation runs its checks and saves only while this is true.
        /// </summary>
        private bool _AllowGridEdit = false;

        private ObservableCollection<dbmlProperties> _objdbmlProperties;
        private ObservableCollection<dbmlDistrict> _objdbmlDistrictList;
        private ObservableCollection<dbmlTehsil> _objListdbmlTehsilGetByDistrictId;
        private ObservableCollection<dbmlVillageTown> _objListVillageTownGetByTehsilId;
        /// <summary>
        /// The row that is focused or being validated. The duplicate checks leave out this row's
        /// own VillageTownId so it does not match itself.
        /// </summary>
        private dbmlVillageTown _dbmlVillageTownRow;

        /// <summary>
        /// Created in OnLoad. Every service call and every change to intDistrictId goes through it,
        /// so it must exist before either happens.
        /// </summary>
        private IMasterWCFagent _Agent = null;

        /// <summary>
        /// Giving this a new value resets the tehsil id to 0 through the intDistrictId setter.
        /// </summary>
        private int _intDistrictId;
        private int _intTehsilId;
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// The grid row handle saved when an add or edit starts. VillageTownEditCompleted refocuses
        /// it and a confirmed delete lowers it by one.
        /// </summary>
        private int _intRowHandle  = 0;
        private bool _isBusy = false;
        private bool _blnIsVisibleOther = false;

        private int _intbusinessProcessId;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        /// <summary>
        /// The grid from the last add or edit command. It stays null until one of them runs, and
        /// validation and the Return key handler rely on it.
        /// </summary>
        private GridControl _Propgrd;
        #endregion

        #region constructor

        /// <summary>
        /// Raised by ConfirmNavigationRequest so the view can show a yes/no dialog before leaving.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest = new InteractionRequest<Confirmation>();

        /// <summary>
        /// Builds the commands and starts the district load. intDistrictId is still 0 at this
        /// point, so the view is also asked to focus the district lookup. Any exception is shown in
        /// a message box instead of being thrown to the caller.
        /// </summary>
        public VillageTownViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            #region StatementCompleted

            try
            {
                OnLoad();
                if (this.intDistrictId == 0)
                {
                    // MvvmLight sends the lookup name with this class's name as the token, so only
                    // recipients registered with that token receive the focus request.
                    Messenger.Default.Send(string.Format("{0}", "lkpDistrict"), this.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                // Reports the assembly name, the declaring type, the method name and the exception
                // text. Every handler in this class uses the same pattern.
                ExceptionHandleClass.MessageBoxExceptionHandle(
                    Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                    System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }

            #endregion
        }

        #endregion
        public ICommand cmdGetAllVillageTown { get; private set; }
        /// <summary>
        /// The agent has to be created before anything else here, because DistrictGetAll and the
        /// intDistrictId setter both call it. The district list arrives later through
        /// DistrictGetAllCompleted.
        /// </summary>
        private void OnLoad()
        {
            _Agent = new MasterWCFagent();
            Agent.DistrictGetAll(DistrictGetAllCompleted);

            // Prism DelegateCommand<object> handles the commands that take an untyped parameter.
            // MvvmLight RelayCommand handles the ones bound to typed grid or keyboard event args.
            cmdGetAllVillageTown = new DelegateCommand<object>(onGetAllVillageTown);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdPreviewKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdPreviewKeyDown);
            cmdRefreshDistrict = new DelegateCommand<object>(oncmdRefreshDistrict);
            cmdRefreshTehsil = new DelegateCommand<object>(oncmdRefreshTehsil);
            cmdRefreshLookup = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdRefreshLookup);
        }

        #region Public Properties

        public ObservableCollection<dbmlProperties> objdbmlProperties
        {
            get { return _objdbmlProperties; }
            set
            {
                _objdbmlProperties = value;
                RaisePropertyChanged(() => this.objdbmlProperties);
            }
        }

        public ObservableCollection<dbmlDistrict> objdbmlDistrictList
        {
            get { return _objdbmlDistrictList; }
            set
            {
                _objdbmlDistrictList = value;
                RaisePropertyChanged(() => this.objdbmlDistrictList);
            }
        }

        public ObservableCollection<dbmlTehsil> objListdbmlTehsilGetByDistrictId
        {
            get { return _objListdbmlTehsilGetByDistrictId; }
            set
            {
                _objListdbmlTehsilGetByDistrictId = value;
                RaisePropertyChanged(() => this.objListdbmlTehsilGetByDistrictId);
            }
        }

        public ObservableCollection<dbmlVillageTown> objListVillageTownGetByTehsilId
        {
            get { return _objListVillageTownGetByTehsilId; }
            set
            {
                _objListVillageTownGetByTehsilId = value;
                RaisePropertyChanged(() => this.objListVillageTownGetByTehsilId);
            }
        }
        public dbmlVillageTown dbmlVillageTownRow
        {
            get { return _dbmlVillageTownRow; }
            set
            {
                _dbmlVillageTownRow = value;
                RaisePropertyChanged(() => this.dbmlVillageTownRow);
            }
        }

        public IMasterWCFagent Agent
        {
            get { return _Agent; }
            set
            {
                _Agent = value;
            }
        }

        /// <summary>
        /// Selecting a district fills the tehsil list for that district.
        /// </summary>
        public int intDistrictId
        {
            get { return _intDistrictId; }
            // A changed district resets the tehsil before the new id is stored, so a tehsil from
            // the old district is not kept. For example, moving from district 3 to 5 sets
            // intTehsilId to 0 and requests the tehsils of 5. Setting 5 again keeps the tehsil but
            // still sends the request again.
            set
            {
                if (_intDistrictId != value) intTehsilId = 0;
                _intDistrictId = value;
                RaisePropertyChanged(() => this.intDistrictId);
                Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
            }
        }

        public int intTehsilId
        {
            get { return _intTehsilId; }
            set
            {
                _intTehsilId = value;
                RaisePropertyChanged(() => this.intTehsilId);
            }
        }

        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged(() => this.IsOperation);
            }
        }
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged(() => this.IsVisibleAdd);
            }
        }
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged(() => this.IsVisibleOther);
            }
        }

        /// <summary>
        /// Filled from the BusinessProcessId navigation parameter in OnNavigatedTo.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                base.RaisePropertyChanged(() => intBusinessProcessId);
            }
        }
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged(() => this.ViewTitle);
            }
        }

        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged(() => this.AllowGridEdit);
            }
        }

        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged(() => this.bbtnAdd);
            }
        }

        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged(() => this.bbtnEdit);
            }
        }
        /// <summary>
        /// Internal bookkeeping only, so changing it raises no change notification.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => this.isBusy);
            }
        }

        public string txtHeader
        {
            get { return _txtHeader; }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged(() => this.txtHeader);
            }
        }

        public string strMessage
        {
            get { return _strMessage; }
            set
            {
                _strMessage = value;
                RaisePropertyChanged(() => this.strMessage);
            }
        }
        public string lblValidation
        {
            get { return _lblValidation; }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged(() => this.lblValidation);
            }
        }

        /// <summary>
        /// Private and without notification. It only gives the command handlers access to the grid
        /// captured by add or edit.
        /// </summary>
        private GridControl propGrd
        {
            set
            {
                _Propgrd = value;
            }
            get
            {
                return _Propgrd;
            }
        }

        #endregion

        #region Command's Definition

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdRefreshDistrict { get; private set; }
        public ICommand cmdRefreshTehsil { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdRefreshLookup { get; private set; }

        /// <summary>
        /// Checks the district before the tehsil. For whichever is missing it shows a message, asks
        /// the view to focus "lkpDistrict" or "lkpIsland" respectively, and returns false. It
        /// returns true only when both ids are nonzero.
        /// </summary>
        private bool CheckValidate()
        {
            if (this.intDistrictId == 0)
            {
                commonStatic.MessageBoxInformation("Please Select \"District\".");
                Messenger.Default.Send(string.Format("{0}", "lkpDistrict"), this.GetType().Name);
                return false;
            }
            else if (this.intTehsilId == 0)
            {
                commonStatic.MessageBoxInformation("Please Select \"Tehsil\".");
                Messenger.Default.Send(string.Format("{0}", "lkpIsland"), this.GetType().Name);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Loads the rows for the chosen tehsil together with the property list. The two requests
        /// complete independently, each through its own handler. Once CheckValidate passes, both
        /// ids are nonzero, so the inner else branches are reached only for negative ids.
        /// </summary>
        private void onGetAllVillageTown(object obj)
        {
            #region StatementCompleted

            try
            {
                if (CheckValidate() == false)
                {
                    // Clears the busy indicator so a rejected request does not leave the view
                    // looking busy.
                    isBusy = false;
                    return;
                }

                if (this.intDistrictId > 0)
                {
                    if (this.intTehsilId > 0)
                    {
                        Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                        // Fills objdbmlProperties with the properties of type "VillageTown".
                        Agent.PropertiesGetByPropertyType("VillageTown", PropertiesGetByPropertyTypeCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select \"Tehsil\".");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select \"District\".");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Starts adding a row. The parameter must be the GridControl; anything else fails the
        /// cast, and the catch reports it. The handler remembers the focused row, puts the cursor
        /// on the VillageTownPropertyId column of the new item row, switches on add mode and opens
        /// the editor.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            #region StatementCompleted

            try
            {
                GridControl gridControl = (GridControl)obj;
                propGrd = (GridControl)obj;
                // Read before focus moves to the new item row, so it holds the row the user was
                // on.
                intRowHandle = propGrd.View.FocusedRowHandle;
                gridControl.CurrentColumn = gridControl.Columns["VillageTownPropertyId"];
                // The new item row has a negative handle. oncmdValidateRow uses a negative handle
                // to choose insert over update.
                gridControl.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                // The flags are set after the focus move because a focus change between rows with
                // different ids runs oncmdFocusedRowChanged, which clears them.
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                gridControl.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Starts editing the focused row, and does nothing when no row is focused. Unlike add, it
        /// leaves focus where it is and sets bbtnEdit, so validation later sends an update for the
        /// row's non-negative handle.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            #region StatementCompleted

            try
            {
                GridControl gridControl = (GridControl)obj;
                if (dbmlVillageTownRow == null)
                    return;

                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                gridControl.CurrentColumn = gridControl.Columns["VillageTownPropertyId"];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                gridControl.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Deletes the first item of the selection passed in as an
        /// ObservableCollection&lt;object&gt;. Only that item is deleted, and only after the user
        /// confirms.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            #region StatementCompleted

            try
            {
                if (obj != null)
                {
                    ObservableCollection<object> objtblMenu = new ObservableCollection<object>((obj as ObservableCollection<object>));

                    dbmlVillageTown objdbmlVillageTown = (dbmlVillageTown)objtblMenu.FirstOrDefault();
                    // rowcount holds the VillageTownId of the selected row, which is the key the
                    // delete call needs.
                    int rowcount = objdbmlVillageTown.VillageTownId;

                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        // The tehsil id goes with the delete so the service can return that
                        // tehsil's updated list to VillageTownDeleteCompleted. The saved handle
                        // drops by one, for example from 4 to 3.
                        Agent.VillageTownDelete(rowcount, intTehsilId, VillageTownDeleteCompleted);
                        intRowHandle -= 1;
                    }
                    else
                    {
                        // Declining still reloads the list from the service.
                        Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Reloads the rows and properties, like cmdGetAllVillageTown, but without focusing any
        /// lookup. Every non-null object is assignable to object, so the outer test only skips a
        /// null parameter.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            #region StatementCompleted

            try
            {
                if (!(obj == null || typeof(object).IsAssignableFrom(obj.GetType()) == false))
                {
                    if (this.intDistrictId > 0)
                    {
                        if (this.intTehsilId > 0)
                        {
                            Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                            Agent.PropertiesGetByPropertyType("VillageTown", PropertiesGetByPropertyTypeCompleted);
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation("Please Select Tehsil !");
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select District !");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Requests the district list again, for example after new districts were added elsewhere.
        /// </summary>
        private void oncmdRefreshDistrict(object obj)
        {
            #region StatementCompleted

            try
            {
                Agent.DistrictGetAll(DistrictGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Reloads the tehsils only when a district is chosen. With district 0 it does nothing.
        /// </summary>
        private void oncmdRefreshTehsil(object obj)
        {
            #region StatementCompleted

            try
            {
                if (intDistrictId != 0)
                    Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }
        /// <summary>
        /// Tracks focus. The newly focused row becomes the current row. When the focus really moves
        /// to a different VillageTownId, add and edit mode end, with a null row counting as id 0.
        /// Moving from id 12 to id 15 clears the flags, while two unsaved rows that both have id 0
        /// do not.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            #region StatementCompleted

            try
            {
                int OldRowHandle = 0; int NewRowHandle = 0;
                // Keeping dbmlVillageTownRow in step with focus matters because oncmdEdit checks
                // it and the duplicate checks exclude its id.
                dbmlVillageTownRow = (dbmlVillageTown)obj.NewRow;
                dbmlVillageTown NewRow = (dbmlVillageTown)obj.NewRow;
                dbmlVillageTown OldRow = (dbmlVillageTown)obj.OldRow;
                if (NewRow != null)
                {
                    NewRowHandle = NewRow.VillageTownId;
                }
                if (OldRow != null)
                {
                    OldRowHandle = OldRow.VillageTownId;
                }
                if (OldRowHandle != NewRowHandle)
                {
                    AllowGridEdit = false;
                    bbtnAdd = bbtnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// The save path for the grid. It runs only in edit mode. It checks the required fields in
        /// the order property, English name, code, Hindi name, then looks for duplicate codes and
        /// names, and finally confirms and sends an insert or an update. Every early return skips
        /// the reset of AllowGridEdit at the end, so a rejected row stays editable for correction.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            #region StatementCompleted

            try
            {
                if (obj != null)
                {
                    dbmlVillageTownRow = (dbmlVillageTown)obj.Row;

                    if (dbmlVillageTownRow != null)
                    {
                        // Outside edit mode the row is accepted without any checks and without a
                        // save.
                        if (AllowGridEdit == true)
                        {
                            string strDesc = dbmlVillageTownRow.VillageTown;
                            string strCode = dbmlVillageTownRow.VillageTownCode;
                            int intPropertyId = dbmlVillageTownRow.VillageTownPropertyId;
                            // A property id of 0 means no property was picked.
                            if (dbmlVillageTownRow.VillageTownPropertyId == 0)
                            {
                                commonStatic.MessageBoxInformation("Please enter \" VillageTown Property\".");
                                SetFocusedGridColumn("VillageTownPropertyId");
                                obj.IsValid = false;
                                return;
                            }
                            else if (strDesc == null || strDesc == string.Empty)
                            {
                                commonStatic.MessageBoxInformation("Please enter \" Village Town English Name\".");
                                SetFocusedGridColumn("VillageTown");
                                obj.IsValid = false;
                                return;
                            }
                            else if (strCode == null || strCode == string.Empty)
                            {
                                commonStatic.MessageBoxInformation("Please enter \" Village Town Code\".");
                                SetFocusedGridColumn("VillageTownCode");
                                obj.IsValid = false;
                                return;
                            }
                            else if (dbmlVillageTownRow.VillageTownHindi == null)
                            {
                                commonStatic.MessageBoxInformation("Please enter \" Village Town Hindi Name\".");
                                SetFocusedGridColumn("VillageTownHindi");
                                obj.IsValid = false;
                                return;
                            }

                            VillageTownCodeDuplicacy(strCode);
                            VillageTownNameDuplicacy(strDesc);
                            // If both the code and the name are duplicates, strMessage ends up
                            // holding the code message, because the code check in this condition
                            // runs last and || skips the name check.
                            if (VillageTownCodeDuplicacy(strCode) || VillageTownNameDuplicacy(strDesc))
                            {
                                // A duplicate was already reported in this add or edit, so the row
                                // is rejected again with the same message.
                                if (IsOperation)
                                {
                                    obj.IsValid = false;
                                    commonStatic.MessageBoxInformation(strMessage);
                                    return;
                                }
                                else if (bbtnAdd == false && bbtnEdit == false)
                                {
                                    obj.IsValid = true;
                                    return;
                                }
                                else if (bbtnAdd)
                                {
                                    obj.IsValid = false;
                                    IsOperation = true;
                                    commonStatic.MessageBoxInformation(strMessage);
                                    return;
                                }
                                else if (bbtnEdit)
                                {
                                    obj.IsValid = false;
                                    IsOperation = true;
                                    commonStatic.MessageBoxInformation(strMessage);
                                    return;
                                }
                            }
                            else
                            {
                                // A negative handle is the new item row, so the row is inserted.
                                // The district and tehsil come from the current selection, StateId
                                // is fixed at 1, and the create and update stamps use the current
                                // user and today's date without the time.
                                if (obj.RowHandle < 0)
                                {
                                    dbmlVillageTownRow.RecordMode = (byte)RecordMode.Insert;
                                    dbmlVillageTownRow.StateId = 1;
                                    dbmlVillageTownRow.DistrictId = intDistrictId;
                                    dbmlVillageTownRow.TehsilId = intTehsilId;
                                    dbmlVillageTownRow.UpdateId = SecurityInfoClient.UserId;
                                    dbmlVillageTownRow.UpdateDate = DateTime.Now.Date;
                                    dbmlVillageTownRow.CreateId = SecurityInfoClient.UserId;
                                    dbmlVillageTownRow.CreateDate = DateTime.Now.Date;

                                    if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                    {
                                        Agent.VillageTownInsert(dbmlVillageTownRow, VillageTownInsertCompleted);
                                    }
                                    else
                                    {
                                        // Declining drops the unsaved row from the bound list and
                                        // reloads the list from the service.
                                        objListVillageTownGetByTehsilId.Remove(dbmlVillageTownRow);
                                        Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                                    }
                                }
                                else
                                {
                                    // An existing row is updated. Only the update stamps change;
                                    // CreateId and CreateDate keep their stored values.
                                    dbmlVillageTownRow.RecordMode = (byte)RecordMode.Update;
                                    dbmlVillageTownRow.StateId = 1;
                                    dbmlVillageTownRow.DistrictId = intDistrictId;
                                    dbmlVillageTownRow.TehsilId = intTehsilId;
                                    dbmlVillageTownRow.UpdateId = SecurityInfoClient.UserId;
                                    dbmlVillageTownRow.UpdateDate = DateTime.Now.Date;

                                    if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                    {
                                        Agent.VillageTownEdit(dbmlVillageTownRow, VillageTownEditCompleted);
                                    }
                                    else
                                    {
                                        Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                                        // Focus returns to the row that was being validated once
                                        // the reload has been requested.
                                        propGrd.View.FocusedRowHandle = obj.RowHandle;
                                    }
                                }
                            }
                        }
                    }
                    // Reached after a save request, after a declined save, outside edit mode, or
                    // when the row is null. In every one of these cases the grid leaves edit mode.
                    AllowGridEdit = false;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Decides which context-menu items are shown on right-click. During an add or edit both
        /// items are hidden and editing stays on. Otherwise, on the grid, the district and tehsil
        /// must be chosen. A focused data row (handle 0 or more) then shows both items, and any
        /// other handle shows only the add item.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            #region StatementCompleted

            try
            {
                if (!(obj == null || typeof(object).IsAssignableFrom(obj.GetType()) == false))
                {
                    Type gridType = obj.GetType();
                    if (bbtnAdd == true || bbtnEdit == true)
                    {

                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Compares the exact runtime type name, so only a GridControl itself
                        // passes this test.
                        if (gridType.Name == "GridControl")
                        {
                            GridControl gridControl = (GridControl)obj;

                            if (this.intDistrictId == 0)
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                commonStatic.MessageBoxInformation("Please Select District");
                                Messenger.Default.Send(string.Format("{0}", "lkpDistrict"), this.GetType().Name);
                                return;
                            }
                            else if (this.intTehsilId == 0)
                            {
                                IsVisibleAdd = false;
                                IsVisibleOther = false;
                                commonStatic.MessageBoxInformation("Please Select Tehsil");
                                Messenger.Default.Send(string.Format("{0}", "lkpIsland"), this.GetType().Name);
                                return;
                            }
                            else
                            {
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

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Escape cancels an add or edit: it clears every edit flag and reloads the rows and
        /// properties, which discards unsaved grid edits. Return commits editing only when the
        /// cursor is in the VillageTownCode column of the last visible row. For example, with 5
        /// visible rows the focused handle must be 4, and the commit then triggers row validation.
        /// </summary>
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            #region StatementCompleted

            try
            {
                if (obj.Key == Key.Escape)
                {

                    this.IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.VillageTownGetByTehsilId(intTehsilId, VillageTownGetByTehsilIdCompleted);
                    Agent.PropertiesGetByPropertyType("VillageTown", PropertiesGetByPropertyTypeCompleted);

                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null)
                    {
                        if (propGrd.View != null)
                        {
                            if (propGrd.CurrentColumn == propGrd.Columns["VillageTownCode"])
                            {
                                if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                                {
                                    propGrd.View.CommitEditing(true, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// On F5, reloads the lookup that raised the key. The source is recognised by comparing its
        /// string form with the two control type names and then reading its Name. Any other source
        /// becomes null and matches no case. "lkpDistrict" reloads the districts and "lkpIsland"
        /// reloads the tehsils of the current district.
        /// </summary>
        private void oncmdRefreshLookup(System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F5)
                {

                    if (e != null)
                    {

                        object src;

                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.TableView")
                            src = ((DevExpress.Xpf.Grid.TableView)e.Source).Name;
                        else if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.LookUp.LookUpEdit")
                            src = ((DevExpress.Xpf.Grid.LookUp.LookUpEdit)e.Source).Name;
                        else
                            src = null;

                        switch (Convert.ToString(src))
                        {
                            case "lkpDistrict":
                                Agent.DistrictGetAll(DistrictGetAllCompleted);
                                break;

                            case "lkpIsland":
                                Agent.TehsilGetByDistrictId(intDistrictId, TehsilGetByDistrictIdCompleted);
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true when another loaded row already has this code. In that case it also sets
        /// strMessage and puts the cursor on the code column. If an exception occurs it is reported
        /// and the method returns false.
        /// </summary>
        private bool VillageTownCodeDuplicacy(string strCode)
        {
            #region StatementCompleted

            bool isDuplicate = false;

            try
            {
                ObservableCollection<dbmlVillageTown> lstDuplicate;
                // The entered code and each stored code are compared ignoring case, so an
                // entered "ab1" matches a stored "AB1" or "ab1". The row being validated is also in the
                // list, and leaving out its own VillageTownId keeps it from matching itself.
                lstDuplicate = new ObservableCollection<dbmlVillageTown>(objListVillageTownGetByTehsilId.Where
                                                    (t => string.Equals(t.VillageTownCode, strCode, StringComparison.OrdinalIgnoreCase) && t.VillageTownId != dbmlVillageTownRow.VillageTownId));

                if (!(lstDuplicate == null || lstDuplicate.Count <= 0))
                {
                    isDuplicate = true;
                    strMessage = "Duplicate\"Code\" not Allowed!";
                    SetFocusedGridColumn("VillageTownCode");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }

            return isDuplicate;

            #endregion
        }

        /// <summary>
        /// Returns true when another loaded row has the same English name, with both sides
        /// upper-cased, so "Rampur" matches "RAMPUR". It leaves out the validated row's own id,
        /// sets strMessage and focuses the name column. If an exception occurs it is reported and
        /// the method returns false.
        /// </summary>
        private bool VillageTownNameDuplicacy(string strDes)
        {
            #region StatementCompleted

            bool isDuplicate = false;

            try
            {
                ObservableCollection<dbmlVillageTown> lstDuplicate;
                lstDuplicate = new ObservableCollection<dbmlVillageTown>(objListVillageTownGetByTehsilId.Where
                                                (t => t.VillageTown.ToUpper() == strDes.ToUpper() && t.VillageTownId != dbmlVillageTownRow.VillageTownId));

                if (!(lstDuplicate == null || lstDuplicate.Count <= 0))
                {
                    isDuplicate = true;
                    strMessage = "Duplicate\"Village Town English Name\" not Allowed!";
                    SetFocusedGridColumn("VillageTown");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }

            return isDuplicate;

            #endregion
        }

        /// <summary>
        /// Moves the grid cursor to the column with the given field name and opens its editor, so
        /// validation messages leave the user on the cell to fix. It needs propGrd to be set.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            #region StatementCompleted

            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();

            #endregion
        }

        #endregion

        #region WCF Service Methods

        /// <summary>
        /// Only StatusId 1 counts as success, and then the whole bound list is replaced. An empty
        /// result also shows "Record Not Found." Any other status shows the service's status text
        /// as an error.
        /// </summary>
        private void VillageTownGetByTehsilIdCompleted(object sender, VillageTownGetByTehsilIdCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlVillageTown objOutput = (returndbmlVillageTown)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objListVillageTownGetByTehsilId = objOutput.objdbmlVillageTown;
                    if (objListVillageTownGetByTehsilId.Count == 0)
                    {
                        commonStatic.MessageBoxInformation("Record Not Found.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Replaces the district list on StatusId 1. Any other status shows the service's status
        /// text as an error.
        /// </summary>
        public void DistrictGetAllCompleted(object sender, DistrictGetAllCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlDistrict objOutput = (returndbmlDistrict)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDistrictList = objOutput.objdbmlDistrict;
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }
            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Replaces the tehsil list for the chosen district on StatusId 1. Any other status shows
        /// the service's status text as an error.
        /// </summary>
        private void TehsilGetByDistrictIdCompleted(object sender, TehsilGetByDistrictIdCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlTehsil objOutput = (returndbmlTehsil)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlTehsilGetByDistrictId = objOutput.objdbmlTehsil; ;
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }

            #endregion
        }

        /// <summary>
        /// Replaces the property list on StatusId 1. Any other status shows the service's status
        /// text as an error.
        /// </summary>
        private void PropertiesGetByPropertyTypeCompleted(object sender, PropertiesGetByPropertyTypeCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlProperties objOutput = (returndbmlProperties)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objdbmlProperties = objOutput.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }
            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// On success the service returns the refreshed list. Focus then goes back to the handle
        /// saved when the edit began: an edit started on handle 3 ends with handle 3 focused again.
        /// </summary>
        public void VillageTownEditCompleted(object sender, VillageTownEditCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlVillageTown objOutput = (returndbmlVillageTown)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objListVillageTownGetByTehsilId = objOutput.objdbmlVillageTown;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// On success the list returned by the service replaces the bound list. Unlike an edit,
        /// focus is not restored.
        /// </summary>
        private void VillageTownInsertCompleted(object sender, VillageTownInsertCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlVillageTown objOutput = (returndbmlVillageTown)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objListVillageTownGetByTehsilId = objOutput.objdbmlVillageTown;
                }
                else
                {
                    commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// On success the returned list replaces the bound one. A failure whose text contains
        /// "REFERENCE constraint", the wording of a foreign-key conflict, means the record is still
        /// in use, so a plain "can not be deleted" message is shown instead of the raw error.
        /// </summary>
        private void VillageTownDeleteCompleted(object sender, VillageTownDeleteCompletedEventArgs e)
        {
            #region StatementCompleted

            try
            {
                returndbmlVillageTown objOutput = (returndbmlVillageTown)e.Result;

                if (objOutput.objdbmlStatus.StatusId == 1)
                {
                    objListVillageTownGetByTehsilId = objOutput.objdbmlVillageTown;
                }
                else
                {
                    if (objOutput.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        commonStatic.MessageBoxInformation("This VillageTown can not be deleted.");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objOutput.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            #endregion
        }
        #endregion

        #region Public Methods and Delegates
        /// <summary>
        /// Lets the view bind an interaction trigger that shows the confirmation raised before
        /// navigating away.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return navigationInteractionRequest;
            }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// While false, navigation goes ahead without asking the user.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before navigating away. continuationCallback receives the user's answer
        /// when confirmation is on, or true straight away when it is off.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            #region UseAsCallBack
            if (ConfirmNavigation)
            {
                navigationInteractionRequest.Raise(new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                }, c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }

            #endregion
        }
        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Nothing is saved or cleared when the view is left.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Reads the BusinessProcessId parameter, stores it, and looks up the matching business
        /// process from the shared list. The title is then built from it: with both a Hindi and an
        /// English title it reads "Hindi / English", with only one it uses that one, and with
        /// neither it falls back to BusinessProcessName. A missing or empty id leaves everything
        /// unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            #region StatementCompleted
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int bpid;
                // A non-numeric id leaves bpid at 0.
                Int32.TryParse(id, out bpid);
                intBusinessProcessId = bpid;
                base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !String.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // CurrentItem lives on the base class, so a change notification is raised here by
                // name to refresh its bindings.
                RaisePropertyChanged("CurrentItem");

            }
            #endregion
        }

        #endregion
    }
}
