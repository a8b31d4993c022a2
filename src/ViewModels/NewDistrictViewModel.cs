/*
 * Lists, adds, edits and deletes the districts of one chosen state in a grid, working through a
 * service agent. The constructor wires the commands and loads the state list at once. Choosing a
 * different state empties the grid, and the get-all command fetches districts asynchronously;
 * DistrictGetAllCompleted keeps only the rows whose StateId matches. Add and Edit take the grid
 * passed in, remember it and its focused row handle, and open an editor. Row validation then
 * checks required fields and duplicates, asks for confirmation and calls insert or edit, whose
 * callbacks replace the list and refocus the grid. AllowGridEdit, bbtnAdd, bbtnEdit and
 * IsOperation are shared flags that validation, focus changes, Escape and the right-click handler
 * read and reset.
 */
#region NameSpaces

using System;
using System.Reflection;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Common;
using MasterModule.Services;
using System.Windows.Input;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Data;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using DevExpress.Xpf.Grid;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Command;
using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using System.Windows.Documents;

#endregion

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmNavigationRequest, so Prism calls ConfirmNavigationRequest before leaving
    /// the view. RaisePropertyChanged and CurrentItem are reached through the VMbase base class.
    /// </summary>
    public class NewDistrictViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Declerations
        /// <summary>
        /// Starts true and is then driven as the inverse of AllowGridEdit whenever that flag
        /// actually changes.
        /// </summary>
        private bool _IsEnabled = true;
        /// <summary>
        /// Zero means no state is selected. The get-all, add, edit, delete and refresh commands
        /// refuse to run while it is zero.
        /// </summary>
        private int _StateId = 0;
        /// <summary>
        /// One agent serves every call. StateGetAll is used synchronously, while the district calls
        /// take completion callbacks that run the handlers at the end of this class.
        /// </summary>
        private MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Becomes true once a duplicate has been reported during an add or edit. While it is set,
        /// later validations of a duplicate row are rejected at once, and only the Escape key
        /// clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther;
        private int _intbusinessProcessId;
        private ObservableCollection<dbmlState> _listState;
        /// <summary>
        /// Created in the constructor and exposed through NavigationInteractionRequest; it is
        /// raised only from ConfirmNavigationRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Grid captured by the Add or Edit command, null until one of them runs. The key handler
        /// and the get-all callback check it for null before touching it.
        /// </summary>
        private GridControl _Propgrd;
        /// <summary>
        /// Together with bbtnEdit, records whether the current grid edit began from Add or from
        /// Edit. Validation uses the pair to decide how to treat a duplicate.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// Focused row handle saved when Add or Edit starts and decremented by Delete. It is
        /// restored after the list reloads.
        /// </summary>
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private string _ViewTitle = "";
        private ObservableCollection<dbmlDistrict> _objListdbmlDistrictGetAll = new ObservableCollection<dbmlDistrict>();
        private dbmlDistrict _dbmlDistrictRow;
        /// <summary>
        /// Backs ConfirmNavigation. It is false by default, so navigating away goes ahead without
        /// asking.
        /// </summary>
        private bool _confirmNavigation;
        #endregion

        #region Properties

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// This Property is used to access/Set value of Combobox selected Value
        /// </summary>
        public int StateId
        {
            get { return _StateId; }
            set
            {
                // Only a real change of state empties the grid, so setting the same id again keeps
                // the loaded rows. Nothing is refilled here; the list comes back only through
                // cmdGetAllDistrict or another reload.
                if (_StateId != value)
                {
                    objListdbmlDistrictGetAll.Clear();
                }
                _StateId = value;
                RaisePropertyChanged("StateId");
            }
        }

        /// <summary>
        /// This Property is used to access/Set value of Fill Comobobox collection.
        /// </summary>
        public ObservableCollection<dbmlState> listState
        {
            get { return _listState; }
            set
            {
                _listState = value;
                RaisePropertyChanged("listState");
            }
        }

        /// <summary>
        /// Method used to Bind Lookup Collections.
        /// </summary>
        private void BindLookup()
        {
               // Blocking service call made while the constructor runs; it replaces the whole
               // combo box collection.
               listState = Agent.StateGetAll().objdbmlState; 
        
        }


        public ICommand cmdGetAllDistrict { get; private set; }

        /// <summary>
        /// Starts a request only when a state is chosen. isBusy is set here and cleared in
        /// DistrictGetAllCompleted, or in the catch if starting the call throws.
        /// </summary>
        private void oncmdGetAllDistrict(object obj)
        {
            try
            {
                if (StateId != 0)
                {
                    isBusy = true;
                    // Asks for every district. The filter by state is applied in the callback, not
                    // by this call.
                    Agent.DistrictGetAll(DistrictGetAllCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select State.");
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Any error while building the commands or loading the states is shown in a message box
        /// instead of escaping, so the view model is still created.
        /// </summary>
        public NewDistrictViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // Must exist before the view can bind to NavigationInteractionRequest or
                // navigation can raise it.
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Functions
        private void OnLoad()
        {

            // Commands bound to plain clicks are Prism DelegateCommands that receive the grid or
            // selection as a parameter. Commands bound to events are MvvmLight RelayCommands typed
            // to the grid or routed event args. The state lookup is loaded last, after every
            // command exists.
            cmdGetAllDistrict = new DelegateCommand<object>(oncmdGetAllDistrict);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdGotFocusDistrict = new RelayCommand<RoutedEventArgs>(oncmdGotFocusDistrict);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);

            BindLookup();
        }
        /// <summary>
        ///  Property used to verify user operation
        /// </summary>
        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged("IsOperation");
            }
        }

        /// <summary>
        /// This Property is used to Show or Hide Add Button
        /// </summary>
        public bool IsVisibleAdd
        {

            get
            {
                return (_blnIsVisibleAdd);
            }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged("IsVisibleAdd");
            }
        }

        /// <summary>
        /// This Property is used to Show or Hide Edit and Delete Button
        /// </summary>
        public bool IsVisibleOther
        {
            get
            {
                return (_blnIsVisibleOther);
            }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }

        /// <summary>
        ///  This Property is used to access/Set value of the Business Process Id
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

        /// <summary>
        /// This Property is used to allow to of edit of DataGridControl
        /// </summary>
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                // Only a real change flips IsEnabled, keeping it the inverse of this flag.
                // Entering edit mode disables the controls bound to IsEnabled, and leaving it
                // enables them again.
                if (_AllowGridEdit != value)
                {
                    IsEnabled = !value;
                }
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }


        /// <summary>
        /// This Property is used to Enable Add button when user navigate the DataGrid
        /// </summary>
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");

            }
        }

        /// <summary>
        /// This Property is used to Enable Edit button when user navigate the DataGrid
        /// </summary>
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
        /// This Property is used to track the record handle for the current record that the user has selected
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                // Raises no change notification. It is only a saved position for the reload
                // callbacks, not bound to the view.
                _intRowHandle = value;
            }
        }

        /// <summary>
        /// This Property is used to show when data is bound to a control or Any operation is Preforming on Entity/Service Call like Insert,Delete,Edit,Loading etc.
        /// Description: This Property is usefull if you are calling Any Service Call for any operation for example like Insert,Delete, Getting all data etc.
        /// </summary>
        public bool isBusy
        {
            get { return this._isBusy; }
            set { this._isBusy = value; this.RaisePropertyChanged("isBusy"); }
        }

        /// <summary>
        /// This Property is used to bind the Header For the Page.
        /// </summary>
        public string txtHeader
        {
            get { return _txtHeader; }
            set { _txtHeader = value; base.RaisePropertyChanged("txtHeader"); }
        }

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; this.RaisePropertyChanged("ViewTitle"); }
        }

        /// <summary>
        /// This Property is used to store and bind the Message.
        /// </summary>
        public string strMessage
        {
            get { return _strMessage; }
            set { _strMessage = value; base.RaisePropertyChanged("strMessage"); }
        }

        /// <summary>
        /// This Property is used to store and bind the lblValidation.
        /// </summary>
        public string lblValidation
        {
            get { return _lblValidation; }
            set { _lblValidation = value; base.RaisePropertyChanged("lblValidation"); }
        }

        /// <summary>
        /// This Property is used to createinstance of the DataGridControl Type for accessing in any function.
        /// </summary>
        private GridControl propGrd { get { return _Propgrd; } set { _Propgrd = value; } }

        /// <summary>
        /// This Property is used to access/set value for List of District Type for Grid Binding
        /// </summary>
        public ObservableCollection<dbmlDistrict> objListdbmlDistrictGetAll
        {
            get { return this._objListdbmlDistrictGetAll; }
            set { this._objListdbmlDistrictGetAll = value; this.RaisePropertyChanged("objListdbmlDistrictGetAll"); }
        }

        /// <summary>
        /// This Property is used to access/set value for currently selected row or current instance of District
        /// </summary>
        public dbmlDistrict dbmlDistrictRow
        {
            get { return this._dbmlDistrictRow; }
            set { this._dbmlDistrictRow = value; this.RaisePropertyChanged("dbmlDistrictRow"); }
        }


        /// <summary>
        /// Checks whether another district already has the given code.
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        private bool DistrictCodeDuplicacy(string strCode)
        {
            // Sets strMessage as a side effect so the caller can show it. Any exception is
            // reported, and the method then returns false, which counts the code as unique.
            bool blnResult = false;

            try
            {
                // The match is ordinal and ignores case, and the row being validated is excluded
                // by its DistrictId. For example, codes "ab" and "AB" collide unless both rows
                // carry the same DistrictId.
                ObservableCollection<dbmlDistrict> objDuplicate = new ObservableCollection<dbmlDistrict>(objListdbmlDistrictGetAll.Where(t => string.Equals(t.DistrictCode, strCode, StringComparison.OrdinalIgnoreCase) && t.DistrictId != dbmlDistrictRow.DistrictId));

                if (objDuplicate != null && objDuplicate.Count > 0)
                {
                    blnResult = true;
                    strMessage = "Duplicate \"District Code\" not Allow!";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnResult;
        }

        /// <summary>
        /// Checks whether another district already has the given English name.
        /// </summary>
        /// <param name="strDes"></param>
        /// <returns></returns>
        private bool DistrictNameDuplicacy(string strDes)
        {
            bool blnResult = false;

            try
            {
                // Compares upper-cased English names, so the same name in any casing collides.
                // ToUpper uses the current culture, unlike the ordinal comparison used for codes.
                ObservableCollection<dbmlDistrict> objDuplicate = new ObservableCollection<dbmlDistrict>(objListdbmlDistrictGetAll.Where(t => t.DistrictEnglish.ToUpper() == strDes.ToUpper() && t.DistrictId != dbmlDistrictRow.DistrictId));

                if (objDuplicate != null && objDuplicate.Count > 0)
                {
                    blnResult = true;
                    strMessage = "Duplicate \"District English Name\" not Allow!";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnResult;
        }

        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            // Moves the grid cursor to the named column and opens its editor. propGrd must already
            // have been captured by Add or Edit.
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        #endregion

        #region ICommands

        public ICommand cmdAdd { get; private set; }

        public ICommand cmdEdit { get; private set; }

        public ICommand cmdDelete { get; private set; }

        public ICommand cmdRefresh { get; private set; }

        public ICommand cmdMouseRightButtonUp { get; private set; }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }

        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        /// <summary>
        /// Command to get the current row of the grid when it gets focus.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGotFocusDistrict { get; private set; }

        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }


        #endregion

        #region Methods

        /// <summary>
        /// Expects the view to pass its GridControl as the parameter.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {

                if (StateId == 0)
                {
                    commonStatic.MessageBoxInformation("Please Select State.");
                    return;
                }
                else
                {
                    //get the grid object
                    GridControl obGrd = (GridControl)obj;

                    propGrd = (GridControl)obj;
                    // Saved before focus moves to the new-item row, so a later reload can return
                    // the user to the row they were on.
                    intRowHandle = propGrd.View.FocusedRowHandle;

                    //activate writing on  the grid
                    obGrd.CurrentColumn = obGrd.Columns[1];
                    // Focuses the grid's new-item row. Validation treats a committed row with a
                    // negative RowHandle as an insert.
                    obGrd.View.FocusedRowHandle = DataControlBase.NewItemRowHandle;
                    // Setting AllowGridEdit also disables the controls bound to IsEnabled. bbtnAdd
                    // marks this edit as an add for the duplicate handling in validation.
                    AllowGridEdit = true;
                    bbtnAdd = true;
                    bbtnEdit = false;
                    obGrd.View.ShowEditor();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdEdit(object obj)
        {
            try
            {
                if (StateId == 0)
                {
                    commonStatic.MessageBoxInformation("Please Select State.");
                    return;
                }
                else
                {
                    //get the grid object
                    GridControl obGrd = (GridControl)obj;

                    // Does nothing without a current row in dbmlDistrictRow, which the focus
                    // handlers keep up to date. Unlike Add, it leaves the focused row where it is
                    // and only opens the editor on the second column.
                    if (dbmlDistrictRow == null)
                    {
                        return;
                    }

                    propGrd = (GridControl)obj;
                    intRowHandle = propGrd.View.FocusedRowHandle;

                    obGrd.CurrentColumn = obGrd.Columns[1];
                    AllowGridEdit = true;
                    bbtnAdd = false;
                    bbtnEdit = true;

                    obGrd.View.ShowEditor();
                         
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdDelete(object obj)
        {
            try
            {
                if (StateId == 0)
                {
                    commonStatic.MessageBoxInformation("Please Select State.");
                    return;
                }
                else
                {
                // The parameter is the grid's selection as an ObservableCollection<object>. Only
                // the first selected district is deleted, and only when its DistrictId is
                // positive, so a row not yet saved is never sent to the service.
                if (obj != null)
                {
                    if (dbmlDistrictRow == null) { return; }
                    ObservableCollection<object> selectedData = new ObservableCollection<object>(obj as ObservableCollection<object>);
                    dbmlDistrict dbmlObj = (dbmlDistrict)selectedData.FirstOrDefault();

                    if (dbmlObj != null && dbmlObj.DistrictId > 0)
                    {
                        int intLibid = dbmlObj.DistrictId;

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            Agent.DistrictDelete(intLibid, DistrictDeleteCompleted);
                            // Steps the last saved handle back by one, for example from 3 to 2,
                            // for the next reload that restores focus.
                            intRowHandle -= 1;
                        }
                        else
                        {
                            // Declining still reloads the list from the service.
                            Agent.DistrictGetAll(DistrictGetAllCompleted);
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

        private void oncmdRefresh(object obj)
        {
            try
            {
                if (StateId == 0)
                {
                    commonStatic.MessageBoxInformation("Please Select State.");
                    return;
                }
                else
                {
                    // Refresh needs a non-null parameter but makes no other use of it.
                    if (obj != null)
                        Agent.DistrictGetAll(DistrictGetAllCompleted);
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs when the grid commits a row. It records the row as dbmlDistrictRow. Then, only
        /// while AllowGridEdit is set, it checks that the English name, Hindi name and code are
        /// present, checks the code and English name for duplicates, and finally saves. Each failed
        /// check shows a message, refocuses the offending column and sets IsValid to false so the
        /// grid rejects the row.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlDistrict newRow = (dbmlDistrict)obj.Row;
                    dbmlDistrictRow = (dbmlDistrict)obj.Row;

                    if (dbmlDistrictRow != null )
                    {
                        if (AllowGridEdit == true)
                        {
                            string strDistrictEnglish = dbmlDistrictRow.DistrictEnglish;
                            string strDistrictCode = dbmlDistrictRow.DistrictCode;

                            if (strDistrictEnglish == null || strDistrictEnglish == string.Empty)
                            {
                                commonStatic.MessageBoxInformation("Please enter \"District English Name\".");
                                SetFocusedGridColumn("DistrictEnglish");
                                obj.IsValid = false;
                                return;
                            }
                            else if (dbmlDistrictRow.DistrictHindi == null || dbmlDistrictRow.DistrictHindi == string.Empty)
                            {
                                commonStatic.MessageBoxInformation("Please enter \"District Hindi Name\".");
                                SetFocusedGridColumn("DistrictHindi");
                                obj.IsValid = false;
                                return;
                            }
                            else if (strDistrictCode == null)
                            {
                                commonStatic.MessageBoxInformation("Please enter \"District Code\".");
                                SetFocusedGridColumn("DistrictCode");
                                obj.IsValid = false;
                                return;
                            }
                            else
                            {
                                DistrictCodeDuplicacy(strDistrictCode);
                                DistrictNameDuplicacy(strDistrictEnglish);

                                // When both values clash, the code check in this condition runs
                                // last and short-circuits the name check, so strMessage reports
                                // the code.
                                if (DistrictCodeDuplicacy(strDistrictCode) || DistrictNameDuplicacy(strDistrictEnglish))
                                {

                                    // Once a duplicate has been reported, any further duplicate is
                                    // rejected, however the edit began.
                                    if (IsOperation == true)
                                    {
                                        obj.IsValid = false;
                                        commonStatic.MessageBoxInformation(strMessage);
                                        return;

                                    }
                                    else if (bbtnAdd == false && bbtnEdit == false)
                                    {
                                        // A duplicate committed outside an Add or Edit is
                                        // accepted, with no message and no save.
                                        obj.IsValid = true;
                                        return;
                                    }

                                    else if (bbtnAdd == true)
                                    {
                                        obj.IsValid = false;
                                        // Records that a duplicate was reported, so later attempts
                                        // take the first branch until Escape clears the flag.
                                        IsOperation = true;
                                        commonStatic.MessageBoxInformation(strMessage);
                                        return;
                                    }

                                    else if (bbtnEdit == true)
                                    {
                                        obj.IsValid = false;
                                        IsOperation = true;
                                        commonStatic.MessageBoxInformation(strMessage);
                                        return;
                                    }
                                }
                                else
                                {
                                    //Row Inserted
                                    if (obj.RowHandle < 0)
                                    {
                                        // A negative handle marks a row from the new-item row.
                                        // RecordMode is set to 1, and both the create and update
                                        // audit fields get the current user and today's date,
                                        // without a time.
                                        newRow.RecordMode = 1;
                                        newRow.UpdateId = SecurityInfoClient.UserId;
                                        newRow.UpdateDate = DateTime.Now.Date;
                                        newRow.CreateId = SecurityInfoClient.UserId;
                                        newRow.CreateDate = DateTime.Now.Date;

                                        if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                        {
                                            // StateId is stamped only after the user confirms,
                                            // which ties the new district to the chosen state.
                                            newRow.StateId = StateId;
                                            Agent.DistrictInsert(newRow, DistrictInsertCompleted);
                                        }
                                        else
                                        {
                                            // Declining removes the uncommitted row from the local
                                            // list and reloads from the service.
                                            objListdbmlDistrictGetAll.Remove(newRow);
                                            Agent.DistrictGetAll(DistrictGetAllCompleted);
                                        }
                                    }
                                   
                                        else
                                        {
                                            // An existing row gets RecordMode 2, and only the
                                            // update audit fields are refreshed. The create fields
                                            // keep their loaded values.
                                            newRow.RecordMode = 2;
                                            newRow.UpdateId = SecurityInfoClient.UserId;
                                            newRow.UpdateDate = DateTime.Now.Date;
                                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)                                    {
                                            newRow.StateId = StateId; 
                                            Agent.DistrictEdit(newRow, DistrictEditCompleted);
                                            }
                                            else
                                                Agent.DistrictGetAll(DistrictGetAllCompleted);
                                    }
                                }
                            }
                        }
                    }
                    // Every early return above skips this reset, so a rejected or duplicate row
                    // leaves edit mode on for another attempt.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdGotFocusDistrict(RoutedEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // Reads the focused row from the TableView that raised the event. If the
                    // source is any other control, the cast throws and the error is reported.
                    TableView tableView = (TableView)obj.Source;
                    dbmlDistrictRow = (dbmlDistrict)tableView.FocusedRow;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int intOldRowHandle = 0;
                int intNewRowHandle = 0;

                // Keeps dbmlDistrictRow on the newly focused row.
                dbmlDistrictRow = (dbmlDistrict)obj.NewRow;

                dbmlDistrict _OldRow = (dbmlDistrict)obj.NewRow;
                dbmlDistrict _NewRow = (dbmlDistrict)obj.OldRow;

                if (_OldRow != null)
                {
                    intOldRowHandle = _OldRow.DistrictId;
                }

                if (_NewRow != null)
                {
                    intNewRowHandle = _NewRow.DistrictId;
                }

                // Compares the DistrictIds of the event's NewRow and OldRow, counting a null row
                // as 0. When they differ, for example when moving from id 5 to id 7, edit mode and
                // both add/edit flags are cleared. Staying on the same id, or moving between two
                // rows with id 0, leaves them set.
                if (intOldRowHandle != intNewRowHandle)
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

        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Escape abandons any add or edit. All edit flags, IsOperation included, are
                // cleared, and the list is reloaded; a successful reload replaces the grid's
                // contents.
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.DistrictGetAll(DistrictGetAllCompleted);
                }

                // Enter commits the edit, and so triggers row validation, only on the DistrictCode
                // column of the last visible row. For example, with 4 visible rows the focused
                // handle must be 3.
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DistrictCode"])
                        {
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

        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type objType = obj.GetType();
                    // During an add or edit, both item groups are hidden and edit mode is turned
                    // back on.
                    if (bbtnAdd == true || bbtnEdit == true)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Matches the runtime type name exactly, so a subclass of GridControl
                        // falls through with no change.
                        if (objType.Name == "GridControl")
                        {
                            GridControl grdControl = (GridControl)obj;

                            if (grdControl != null)
                            {
                                // A negative focused handle shows only Add. A data row also shows
                                // Edit and Delete.
                                if (grdControl.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOther = false;
                                    IsVisibleAdd = true;
                                }
                                else
                                {
                                    IsVisibleOther = true;
                                    IsVisibleAdd = true;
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

        /// <summary>
        /// Replaces the bound collection instead of editing it, then restores the saved focused row
        /// if a grid has been captured. A StatusId other than 1 shows the service's Status text as
        /// an error. isBusy is cleared on every path, finally included.
        /// </summary>
        void DistrictGetAllCompleted(object sender, DistrictGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    // The filter reads StateId when the callback runs, so a state changed while
                    // the request was pending filters by the new state.
                    objListdbmlDistrictGetAll = new ObservableCollection<dbmlDistrict>(result.objdbmlDistrict.Where(i => i.StateId == StateId)); ;

                    if (propGrd != null)
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    isBusy = false;

                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        public void DistrictEditCompleted(object sender, DistrictEditCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    // On StatusId 1 the returned list is used as it is, without the StateId filter
                    // that DistrictGetAllCompleted applies. Focus then returns to the handle saved
                    // when the edit began.
                    objListdbmlDistrictGetAll = result.objdbmlDistrict;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DistrictInsertCompleted(object sender, DistrictInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlDistrictGetAll = result.objdbmlDistrict;
                    // Focuses the last index of the returned list; for example, 12 districts give
                    // handle 11.
                    propGrd.View.FocusedRowHandle = objListdbmlDistrictGetAll.Count - 1;

                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DistrictDeleteCompleted(object sender, DistrictDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict result = e.Result;

                if (result.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlDistrictGetAll = result.objdbmlDistrict;
                }
                else
                {
                    // A failure whose Status text contains "REFERENCE constraint" is shown as a
                    // plain cannot-delete notice. Any other failure shows the raw Status.
                    if (result.objdbmlStatus.Status.ToString().Contains("REFERENCE constraint"))
                    {
                        commonStatic.MessageBoxInformation("This District can not be deleted.");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        #endregion

        #region Navigation

        /// <summary>
        /// Bindable InteractionRequest that can be used to notify the View of the caption with the requested ContentType.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Indicates whether navigating away has to be confirmed.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return this._confirmNavigation; }
            set
            {
                this._confirmNavigation = value;
                base.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Checks whether the user wants to save his edits  in case that he doesn't confirm, cancel
        /// the navigation.
        /// </summary>
        /// <param name="navigationContext">An instance of System.Uri containing the target Uri</param>
        /// <param name="continuationCallback">The callback triggered by the acknowledgement of the notification has completed.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // When ConfirmNavigation is false, navigation goes ahead at once. Otherwise the view
            // is asked through the interaction request, and the user's Confirmed answer is handed
            // back to Prism.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }
            else
            {
                navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                              (c) => { continuationCallback(c.Confirmed); });
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// This function handles the navigation operation. It takes the parameter Id from navigationContext.Parameters[].
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            // A missing or empty BusinessProcessId leaves the title and CurrentItem untouched.
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                int intViewId = 0;
                int.TryParse(id, out intViewId);

                intBusinessProcessId = intViewId;

                    // Looks up the matching entry in the shared business-process list; the title
                    // fields below are read from it.
                    base.CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();

                    // The title prefers "Hindi / English" when both are set, then either one
                    // alone, then the process name. For example, titles "X" and "Y" give "X / Y".
                    if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(base.CurrentItem.ViewTitle);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi))
                        {
                            ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi);
                        }
                        else if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                        {
                            ViewTitle = Convert.ToString(base.CurrentItem.ViewTitle);
                        }
                        else
                        {
                            ViewTitle = base.CurrentItem.BusinessProcessName;
                        }
                    }
                    // CurrentItem is assigned on the base class, so the change is announced here
                    // by name for bindings.
                    RaisePropertyChanged("CurrentItem");
                }
            }
        #endregion
    }
}
