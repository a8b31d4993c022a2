/*
 * Drives a screen that edits a tree of business process rows through an asynchronous service
 * agent. The constructor wires the commands and starts four loads: the menu-type properties, the
 * full process list behind the tree, and two copies of the lookup list. Three of these callbacks
 * count toward the loading text. The screen has two modes. In browsing mode the tree is enabled
 * and Add, Add Child, Edit and Delete are on. In editing mode the tree is locked, the form inputs
 * open, and only Save and Cancel are on. Add, Add Child and Edit fill or reuse the form row
 * objDbmlBusinessProcessRow and enter editing mode. Save and Delete call the agent, and each
 * completion callback replaces the whole list with the server's copy, goes back to browsing and
 * puts tree focus back on the remembered row handle.
 */
#region NameSpaces..
using System.Collections.ObjectModel;
using System;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Input;
using System.Linq;
using System.Reflection;
#endregion

namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Besides the editing logic, the class takes part in Prism region navigation: it can ask
    /// before leaving and picks up a row id when navigated to.
    /// </summary>
    public class BusinessProcessViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Global Variables And Declertions..
        /// <summary>
        /// The tree captured by the last Add, Add Child, Edit or Delete command. The completion
        /// callbacks use it to restore focus, and Cancel uses it to reload the form row; while it
        /// is null those steps are skipped.
        /// </summary>
        private TreeListControl objTreeControl;
        /// <summary>
        /// Row handle of the tree row that was focused when a command ran, kept so focus can be put
        /// back after a server reply swaps in a new list.
        /// </summary>
        private int _TreeFocusRowHandle = 0;
        /// <summary>
        /// Root id of the row focused most recently, found by RecursiveGetRootId. Save stamps it
        /// into LinkRootId on new rows. Add creates a sibling and Add Child creates a child of the
        /// focused row, so either way the new row shares this root.
        /// </summary>
        private int intLinkRootId;
        public int TreeFocusRowHandle
        {
            get
            {
                return _TreeFocusRowHandle;
            }
            set
            {
                _TreeFocusRowHandle = value;
                this.RaisePropertyChanged("TreeFocusRowHandle");
            }
        }
        private bool _ParentLookUpEnabled = false;
        public bool ParentLookUpEnabled
        {
            get
            {
                return _ParentLookUpEnabled;
            }
            set
            {
                _ParentLookUpEnabled = value;
                this.RaisePropertyChanged("ParentLookUpEnabled");
            }
        }
        private bool _IsChecked = false;
        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                _IsChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        private bool _AllowEdit = false;
        public bool AllowEdit
        {
            get
            {
                return _AllowEdit;
            }
            set
            {
                _AllowEdit = value;
                this.RaisePropertyChanged("AllowEdit");
            }
        }

        /// <summary>
        /// Progress text for the counted loads. CheckPlWait rewrites it as "n of 2" each time one
        /// of them returns.
        /// </summary>
        private string _PropLoadingText = "0 of 2...";
        public string PropLoadingText
        {
            get
            {
                return _PropLoadingText;
            }
            set
            {
                _PropLoadingText = value;
                this.RaisePropertyChanged("PropLoadingText");
            }
        }

        /// <summary>
        /// Number of counted load callbacks that have returned, successfully or not. It is never
        /// reset here, so each refresh adds one more.
        /// </summary>
        private int _intCountLookupData = 0;
        public int intCountLookupData
        {
            get
            {
                return _intCountLookupData;
            }
            set
            {
                _intCountLookupData = value;
                this.RaisePropertyChanged("intCountLookupData");
            }
        }

        /// <summary>
        /// Busy flag for the loading indicator. CheckPlWait clears it once two counted loads are
        /// in, and the load callbacks clear it at once if they throw.
        /// </summary>
        private bool _isBusy = false;
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }
        #endregion
        #region ConstructorAndVoidMethods.
        /// <summary>
        /// Prism interaction request that the view listens to through NavigationInteractionRequest.
        /// ConfirmNavigationRequest raises it to ask the user before leaving.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest =
            new InteractionRequest<Confirmation>();
        public int intRowHandle { get; set; }
        private GridControl _Propgrd;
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

        public IMasterWCFagent Agent { get; set; }
        private bool _ControlEnabled = false;
        public bool ControlEnabled
        {
            get
            {
                return _ControlEnabled;
            }
            set
            {
                _ControlEnabled = value;
                this.RaisePropertyChanged("ControlEnabled");
            }
        }
        private bool _IsTreeEnabled = true;
        public bool IsTreeEnabled
        {
            get
            {
                return _IsTreeEnabled;
            }
            set
            {
                _IsTreeEnabled = value;
                this.RaisePropertyChanged("IsTreeEnabled");
            }
        }
        private bool _IsAddEnable = true;
        public bool IsAddEnable
        {
            get
            {
                return _IsAddEnable;
            }
            set
            {
                _IsAddEnable = value;
                this.RaisePropertyChanged("IsAddEnable");
            }
        }
        private bool _IsAddChildEnable = true;
        public bool IsAddChildEnable
        {
            get
            {
                return _IsAddChildEnable;
            }
            set
            {
                _IsAddChildEnable = value;
                this.RaisePropertyChanged("IsAddChildEnable");
            }
        }
        private bool _IsEditEnable = false;
        public bool IsEditEnable
        {
            get
            {
                return _IsEditEnable;
            }
            set
            {
                _IsEditEnable = value;
                this.RaisePropertyChanged("IsEditEnable");
            }
        }
        private bool _IsDeleteEnable = false;
        public bool IsDeleteEnable
        {
            get
            {
                return _IsDeleteEnable;
            }
            set
            {
                _IsDeleteEnable = value;
                this.RaisePropertyChanged("IsDeleteEnable");
            }
        }
        private bool _IsSaveEnable = false;
        public bool IsSaveEnable
        {
            get
            {
                return _IsSaveEnable;
            }
            set
            {
                _IsSaveEnable = value;
                this.RaisePropertyChanged("IsSaveEnable");
            }
        }
        private bool _IsCancelEnable = false;
        public bool IsCancelEnable
        {
            get
            {
                return _IsCancelEnable;
            }
            set
            {
                _IsCancelEnable = value;
                this.RaisePropertyChanged("IsCancelEnable");
            }
        }
        private bool _canEditColumn = false;
        public bool CanEditColumn
        {
            get
            {
                return _canEditColumn;
            }
            set
            {
                _canEditColumn = value;
                this.RaisePropertyChanged("CanEditColumn");
            }
        }
        public ObservableCollection<dbmlProperties> listProperties
        {
            get
            {
                return _objdbmlProperties;
            }
            set
            {
                _objdbmlProperties = value;
                this.RaisePropertyChanged("listProperties");
            }
        }

        /// <summary>
        /// Menu-type properties, filled by PropertiesGetByPropertyTypeIdCompleted. It starts as an
        /// empty collection so bindings have a list before the reply arrives.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlProperties = new ObservableCollection<dbmlProperties>();

        /// <summary>
        /// Full list of rows shown in the tree. Every insert, edit, delete and refresh reply
        /// replaces this collection outright instead of changing it in place.
        /// </summary>
        private ObservableCollection<dbmlBusinessProcess> _objDbmlBusinessProcess;
        public ObservableCollection<dbmlBusinessProcess> objDbmlBusinessProcess
        {
            get
            { return _objDbmlBusinessProcess; }
            set
            {
                _objDbmlBusinessProcess = value;
                this.RaisePropertyChanged("objDbmlBusinessProcess");
            }

        }
        /// <summary>
        /// Lookup list used for choosing a parent. Its input is only enabled while editing an
        /// existing row, not while adding one.
        /// </summary>
        private ObservableCollection<dbmlBusinessProcess> _objDbmlBusinessProcessParentLookUp;
        public ObservableCollection<dbmlBusinessProcess> objDbmlBusinessProcessParentLookUp
        {
            get
            { return _objDbmlBusinessProcessParentLookUp; }
            set
            {
                _objDbmlBusinessProcessParentLookUp = value;
                this.RaisePropertyChanged("objDbmlBusinessProcessParentLookUp");
            }

        }
        private ObservableCollection<dbmlBusinessProcess> _objDbmlBusinessProcessModuleLookUp;
        public ObservableCollection<dbmlBusinessProcess> objDbmlBusinessProcessModuleLookUp
        {
            get
            { return _objDbmlBusinessProcessModuleLookUp; }
            set
            {
                _objDbmlBusinessProcessModuleLookUp = value;
                this.RaisePropertyChanged("objDbmlBusinessProcessModuleLookUp");
            }
        }

        /// <summary>
        /// The row bound to the form. While browsing it is the focused tree row itself. During Add
        /// or Add Child it is a new object with BusinessProcessId 0, which tells Save to insert
        /// instead of edit.
        /// </summary>
        private dbmlBusinessProcess _objDbmlBusinessProcessRow;
        public dbmlBusinessProcess objDbmlBusinessProcessRow
        {
            get
            {
                return _objDbmlBusinessProcessRow;
            }
            set
            {
                _objDbmlBusinessProcessRow = value;
                this.RaisePropertyChanged("objDbmlBusinessProcessRow");
            }
        }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public ICommand cmdMoveDown { get; private set; }
        public ICommand cmdMoveUp { get; private set; }
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdAddChild { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdFocusedRowChanged { get; private set; }
        public ICommand cmdExportxlsx { get; private set; }

        /// <summary>
        /// Sets the six button flags together. The screen uses two patterns: (true, true, true,
        /// true, false, false) for browsing and (false, false, false, false, true, true) for
        /// editing. Any exception raised while setting the flags is shown through the shared
        /// exception message box.
        /// </summary>
        private void ButtonEnableDisable(bool blnAdd, bool blnAddChild, bool blnEdit, bool blnDelete, bool blnSave, bool blnCancel)
        {
            try
            {
                IsAddEnable = blnAdd;
                IsEditEnable = blnEdit;
                IsDeleteEnable = blnDelete;
                IsSaveEnable = blnSave;
                IsCancelEnable = blnCancel;
                IsAddChildEnable = blnAddChild;
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        public BusinessProcessViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // The agent is created here rather than taken from the parameters, and every later
            // server call goes through it.
            Agent = new MasterWCFagent();
            cmdtrelstContactFlagLoaded = new RelayCommand<object>(oncmdtrelstContactFlagLoaded);
            cmdExportxlsx = new DelegateCommand<TreeListControl>(oncmdExportxlsx);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(OnShowRowDetails);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdAddChild = new DelegateCommand<object>(oncmdAddChild);
            cmdSave = new DelegateCommand<object>(oncmdSave);
            cmdCancel = new DelegateCommand<object>(oncmdCancel);
            cmdbbtnRefresh = new DelegateCommand<object>(oncmdbbtnRefresh);
            cmdFocusedRowChanged = new DelegateCommand<object>(oncmdFocusedRowChanged);
            // Four requests start without waiting, and their replies can arrive in any order. Each
            // reply writes only its own collection. Only the full list and the two lookup replies
            // advance intCountLookupData.
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetMenuTypePropertiesTypeId(), PropertiesGetByPropertyTypeIdCompleted);
            Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
            // The same lookup service is called twice with different callbacks, so the parent
            // lookup and the module lookup each get their own collection instance.
            Agent.BusinessProcessGetAllForLookUp(BusinessProcessGetAllForLookUpCompleted);
            Agent.BusinessProcessGetAllForLookUp(BusinessProcessGetAllForLookUpModuleCompleted);
        }

        public RelayCommand<object> cmdtrelstContactFlagLoaded { get; private set; }
        public ICommand cmdbbtnRefresh { get; private set; }

        private void oncmdExportxlsx(TreeListControl objTreeListControl)
        {
            try
            {
                libraryClass objlibraryClass = new libraryClass();
                // exportToXlsTree reports success by returning the string "Done". Any other string
                // is treated as an error message and shown as is.
                string strResult = objlibraryClass.exportToXlsTree(objTreeListControl);
                if (strResult != "Done")
                {
                    commonStatic.MessageBoxError(strResult);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        private void oncmdAdd(object obj)
        {
            try
            {
                dbmlBusinessProcess objdbmlBusinessProcessNew = new dbmlBusinessProcess();
                TreeListControl objTreeControl = (TreeListControl)obj;
                // FocusedRowData.Row is null when no row has focus, and the check below stops the
                // command in that case.
                objdbmlBusinessProcessNew = (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row;
                if (objdbmlBusinessProcessNew == null)
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                    return;
                }
                // The new row becomes a sibling of the focused row, so it copies that row's
                // parent. The comparison below uses lifted nullable equality: a null parent
                // matches only other null parents, not rows whose parent is 0.
                int? intParentId = objdbmlBusinessProcessNew.ParentBusinessProcessId;
                this.objTreeControl = (TreeListControl)obj;
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;
                if (objdbmlBusinessProcessNew != null)
                {
                    // Max over a nullable selector gives the highest BPSrNo among the siblings, or
                    // null if all of them are null. Example: siblings numbered 1, 2 and 4 give the
                    // new row BPSrNo 4. The focused row is one of the siblings, so the set is not
                    // empty.
                    int? intSrNo = objDbmlBusinessProcess.Where(i => (i.ParentBusinessProcessId == intParentId)).Max(item => item.BPSrNo);
                    objDbmlBusinessProcessRow = new dbmlBusinessProcess();
                    objDbmlBusinessProcessRow.ParentBusinessProcessId = objdbmlBusinessProcessNew.ParentBusinessProcessId;
                    objDbmlBusinessProcessRow.LevelNo = objdbmlBusinessProcessNew.LevelNo;
                    objDbmlBusinessProcessRow.BPSrNo = intSrNo;
                }
                else
                {
                    objDbmlBusinessProcessRow.ParentBusinessProcessId = 0;
                    objDbmlBusinessProcessRow.LevelNo = 0;
                    objDbmlBusinessProcessRow.BPSrNo = 1;
                }
                // An id of 0 tells oncmdSave to call insert.
                objDbmlBusinessProcessRow.BusinessProcessId = 0;
                IsTreeEnabled = false;
                ControlEnabled = true;
                ButtonEnableDisable(false, false, false, false, true, true);
                // Publishes the name of the module serial input under this view model's token.
                // oncmdSave uses the same message pattern to point at a field that failed
                // validation.
                Messenger.Default.Send<string>("txtModuleSrNo", null, "BusinessProcessViewModel");
                // IsChecked stays true while a new row is being entered and is cleared only by
                // BusinessProcessInsertCompleted.
                IsChecked = true;
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        private void oncmdAddChild(object obj)
        {
            try
            {
                dbmlBusinessProcess objdbmlBusinessProcessNew = new dbmlBusinessProcess();
                TreeListControl objTreeControl = (TreeListControl)obj;
                objdbmlBusinessProcessNew = (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row;
                if (objdbmlBusinessProcessNew != null)
                {
                    this.objTreeControl = (TreeListControl)obj;
                    TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;
                    // The focused row becomes the parent, so the new row's level is one deeper and
                    // its module serial number is inherited. A null LevelNo stays null after the
                    // +1, because nullable arithmetic keeps null.
                    int intBPId = objdbmlBusinessProcessNew.BusinessProcessId;
                    int? intLevelNo = objdbmlBusinessProcessNew.LevelNo;
                    int? intModuleSrNo = objdbmlBusinessProcessNew.ModuleSrNo;
                    if (objdbmlBusinessProcessNew != null)
                    {
                        // Highest BPSrNo among the focused row's existing children, with 0 when it
                        // has none. Example: focused row 7 at level 2 with children numbered 1 and
                        // 3 gives a new row with parent 7, level 3 and BPSrNo 3. With no children,
                        // BPSrNo is 0.
                        int? intBPSrNo = objDbmlBusinessProcess.Where(i => (i.ParentBusinessProcessId == intBPId)).Max(item => item.BPSrNo);
                        if (!intBPSrNo.HasValue)
                        {
                            intBPSrNo = 0;
                        }
                        objDbmlBusinessProcessRow = new dbmlBusinessProcess();
                        objDbmlBusinessProcessRow.BusinessProcessId = 0;
                        objDbmlBusinessProcessRow.LevelNo = intLevelNo + 1;
                        objDbmlBusinessProcessRow.ParentBusinessProcessId = intBPId;
                        objDbmlBusinessProcessRow.ModuleSrNo = intModuleSrNo;
                        objDbmlBusinessProcessRow.BPSrNo = intBPSrNo;
                        ControlEnabled = true;
                        IsTreeEnabled = false;
                        ButtonEnableDisable(false, false, false, false, true, true);
                        Messenger.Default.Send<string>("txtModuleSrNo", null, "BusinessProcessViewModel");
                        IsChecked = true;
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please select First Record !");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        private void oncmdEdit(object obj)
        {
            try
            {
                dbmlBusinessProcess objdbmlBusinessProcessNew = new dbmlBusinessProcess();
                TreeListControl objTreeControl = (TreeListControl)obj;
                // Edit reuses objDbmlBusinessProcessRow, which was set when this row got focus, so
                // the form edits that tree row object directly.
                objdbmlBusinessProcessNew = (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row;
                this.objTreeControl = (TreeListControl)obj;
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;
                if (objdbmlBusinessProcessNew != null)
                {
                    IsTreeEnabled = false;
                    ControlEnabled = true;
                    // The parent lookup opens only here, so a row's parent can be changed while
                    // editing but not while adding.
                    ParentLookUpEnabled = true;
                    ButtonEnableDisable(false, false, false, false, true, true);
                    Messenger.Default.Send<string>("txtModuleSrNo", null, "BusinessProcessViewModel");
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        private void oncmdDelete(object obj)
        {
            try
            {
                TreeListControl objTreeControl = (TreeListControl)obj;
                this.objTreeControl = (TreeListControl)obj;
                TreeFocusRowHandle = objTreeControl.View.FocusedRowHandle;
                // This checks the focused node rather than the row data, because the has-children
                // rule below needs the node.
                if (objTreeControl.View.FocusedNode != null)
                {
                    // Only leaf rows can be deleted. A row with children is refused before the
                    // confirmation is shown.
                    if (objTreeControl.View.FocusedNode.HasChildren)
                    {
                        commonStatic.MessageBoxInformation("Can not delete Business Process having child Business Process.");
                        return;
                    }

                    if (commonStatic.MessageBoxConfirmation("Do you want to delete") == System.Windows.MessageBoxResult.Yes)
                    {
                        // The id comes from the form row. While browsing, oncmdFocusedRowChanged
                        // keeps that row equal to the focused node. The tree is refocused later,
                        // in BusinessProcessDeleteCompleted, one handle above the remembered one.
                        Agent.BusinessProcessDelete(objDbmlBusinessProcessRow.BusinessProcessId, BusinessProcessDeleteCompleted);
                        intRowHandle -= 1;
                    }
                    else
                    {
                        // When the user declines, the screen goes back to browsing and the form is
                        // rebound to the focused row.
                        IsTreeEnabled = true;
                        ControlEnabled = false;
                        ParentLookUpEnabled = false;
                        ButtonEnableDisable(true, true, true, true, false, false);
                        objDbmlBusinessProcessRow = (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row;
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        private void oncmdSave(object obj)
        {
            try
            {
                TreeListControl objTreeControl = (TreeListControl)obj;
                // With no form row, Save does nothing and the screen stays in its current mode.
                if (objDbmlBusinessProcessRow != null)
                {
                    // Required fields are checked in this order: name, menu type, view title, tab
                    // title, page title. The first one that fails shows a message, sends that
                    // input's name and stops the save. A string of only spaces passes these
                    // checks.
                    if (objDbmlBusinessProcessRow.BusinessProcessName == null || objDbmlBusinessProcessRow.BusinessProcessName == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Business Process Name\".");
                        Messenger.Default.Send<string>("txtBusinessProcessName", null, "BusinessProcessViewModel");
                        return;
                    }
                    // MenuTypeId is nullable, and both null and 0 count as no selection.
                    if (objDbmlBusinessProcessRow.MenuTypeId == 0 || objDbmlBusinessProcessRow.MenuTypeId == null)
                    {
                        commonStatic.MessageBoxInformation("Please select \"Menu Type\".");
                        Messenger.Default.Send<string>("lookUpMenuType", null, "BusinessProcessViewModel");
                        return;
                    }
                    if (objDbmlBusinessProcessRow.ViewTitle == null || objDbmlBusinessProcessRow.ViewTitle == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"View Title\".");
                        Messenger.Default.Send<string>("txtViewTitle", null, "BusinessProcessViewModel");
                        return;
                    }
                    if (objDbmlBusinessProcessRow.TabTitle == null || objDbmlBusinessProcessRow.TabTitle == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Tab Title\".");
                        Messenger.Default.Send<string>("txtTabtitle", null, "BusinessProcessViewModel");
                        return;
                    }
                    if (objDbmlBusinessProcessRow.PageTitle == null || objDbmlBusinessProcessRow.PageTitle == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Page Title\".");
                        Messenger.Default.Send<string>("txtPageTitle", null, "BusinessProcessViewModel");
                        return;
                    }
                    // Fields the form does not set are filled here only for new rows. Both user
                    // ids come from the signed-in client, and UpdateDate is today's date at
                    // midnight, local time.
                    if (objDbmlBusinessProcessRow.BusinessProcessId == 0)
                    {
                        objDbmlBusinessProcessRow.ModuleSrNo = 1;
                        objDbmlBusinessProcessRow.UpdateId = SecurityInfoClient.UserId;
                        objDbmlBusinessProcessRow.UpdateDate = DateTime.Now.Date;
                        objDbmlBusinessProcessRow.CreateId = SecurityInfoClient.UserId;
                        objDbmlBusinessProcessRow.TempSrNo = 1;
                        objDbmlBusinessProcessRow.LinkRootId = intLinkRootId;
                        Agent.BusinessProcessInsert(objDbmlBusinessProcessRow, BusinessProcessInsertCompleted);
                    }
                    else
                    {
                        // An existing row is sent with its current values and its stored audit
                        // fields unchanged.
                        Agent.BusinessProcessEdit(objDbmlBusinessProcessRow, BusinessProcessEditCompleted);
                    }
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        /// <summary>
        /// Returns the screen to browsing and makes the focused tree row the form row again.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                IsTreeEnabled = true;
                ControlEnabled = false;
                ParentLookUpEnabled = false;
                ButtonEnableDisable(true, true, true, true, false, false);
                // If no tree has been captured yet, the form gets an empty row instead of reading
                // focus from a missing control.
                objDbmlBusinessProcessRow = objTreeControl != null ? (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row : new dbmlBusinessProcess();
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void oncmdFocusedRowChanged(object obj)
        {
            try
            {
                TreeListControl objTreeControl = (TreeListControl)obj;
                // When no row has focus, the form row becomes null and the root lookup is skipped,
                // so intLinkRootId keeps its previous value.
                objDbmlBusinessProcessRow = (dbmlBusinessProcess)objTreeControl.View.FocusedRowData.Row;
                if (objDbmlBusinessProcessRow != null)
                {
                    // The root is worked out on every focus change so it is ready when Save
                    // inserts a new row under the same root.
                    intLinkRootId = RecursiveGetRootId(objDbmlBusinessProcessRow.BusinessProcessId);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the loaded tree only when one was already stored. While the field is null, this
        /// leaves it unset.
        /// </summary>
        private void oncmdtrelstContactFlagLoaded(object obj)
        {
            if (objTreeControl != null)
            {
                objTreeControl = obj as TreeListControl;
            }
        }

        private void oncmdbbtnRefresh(object obj)
        {
            try
            {
                // A refresh without a command parameter is ignored.
                if (obj == null) { return; }
                // Only the full list is reloaded. Its callback adds another count to
                // intCountLookupData.
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void OnShowRowDetails(GridRowValidationEventArgs obj)
        {
        }

        /// <summary>
        /// Walks up the parent links until it reaches a row whose ParentBusinessProcessId is 0 or
        /// null, and returns that row's id, so a top-level row is its own root. Example: row 12 has
        /// parent 5 and row 5 has parent 0, so 12 and 5 both give 5. Every id on the way must be in
        /// objDbmlBusinessProcess, and the links must not form a cycle.
        /// </summary>
        private int RecursiveGetRootId(int intBPId)
        {
            int rt = intBPId;
            // FirstOrDefault returns null for an unknown id, and the property access then throws
            // NullReferenceException. GetValueOrDefault turns a null parent into 0, so a null
            // parent and a parent of 0 both end the walk.
            int intRootId = objDbmlBusinessProcess.Where(itm => itm.BusinessProcessId == intBPId).FirstOrDefault().ParentBusinessProcessId.GetValueOrDefault();
            if (intRootId == 0)
            {
            }
            else
            {
                // Each step moves up one level, so the recursion depth equals the row's depth in
                // the tree.
                rt = RecursiveGetRootId(intRootId);
            }
            return rt;
        }
        #endregion

        #region SiverLightRelatedResult.
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties result = e.Result;
                // A StatusId of 1 is the success case. Any other value shows the status text the
                // server sent and leaves the current list unchanged.
                if (result.objdbmlStatus.StatusId == 1)
                {
                    // The request was made with the menu-type property type id. This reply does
                    // not count toward the loading progress.
                    listProperties = result.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void BusinessProcessEditCompleted(object sender, BusinessProcessEditCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    objDbmlBusinessProcess = new ObservableCollection<dbmlBusinessProcess>();
                    // The server's full list replaces the tree's collection, so the edited row
                    // shown afterwards is the server's copy.
                    objDbmlBusinessProcess = result.objdbmlBusinessProcess;
                    ButtonEnableDisable(true, true, true, true, false, false);
                    ControlEnabled = false;
                    IsTreeEnabled = true;
                    if (objTreeControl != null)
                    {
                        // The row handle saved by the command is refocused and that node expanded,
                        // so the user lands back on the row they edited.
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                        objTreeControl.View.ExpandNode(TreeFocusRowHandle);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void BusinessProcessInsertCompleted(object sender, BusinessProcessInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    // The full list returned after the insert replaces the tree data. Focus then
                    // goes back to the handle that was focused when Add or Add Child was pressed,
                    // not to the new row.
                    objDbmlBusinessProcess = result.objdbmlBusinessProcess;
                    ButtonEnableDisable(true, true, true, true, false, false);
                    ControlEnabled = false;
                    IsTreeEnabled = true;
                    IsChecked = false;
                    if (objTreeControl != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                        objTreeControl.View.ExpandNode(TreeFocusRowHandle);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    // Browsing mode is set only when rows came back. With an empty list the flags
                    // keep their current values, which at startup enable Add and Add Child and
                    // keep Edit and Delete off.
                    objDbmlBusinessProcess = result.objdbmlBusinessProcess;
                    if (objDbmlBusinessProcess.Count > 0)
                    {
                        IsTreeEnabled = true;
                        ControlEnabled = false;
                        ParentLookUpEnabled = false;
                        ButtonEnableDisable(true, true, true, true, false, false);
                    }
                    // On the first load the tree may not be captured yet, so focus and expansion
                    // are only applied when both the control and its view exist.
                    if (objTreeControl != null && objTreeControl.View != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                        objTreeControl.View.ExpandAllNodes();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
                // The counter advances even when the status is a failure, so an error reply still
                // moves the loading text on.
                intCountLookupData = intCountLookupData + 1;
                CheckPlWait();
            }
            catch (Exception ExceptionObj)
            {
                // On an exception the counter is skipped, so the busy flag is cleared directly
                // here instead.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void BusinessProcessDeleteCompleted(object sender, BusinessProcessDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    objDbmlBusinessProcess = result.objdbmlBusinessProcess;
                    ButtonEnableDisable(true, true, true, true, false, false);
                    ControlEnabled = false;
                    IsTreeEnabled = true;
                    if (objTreeControl != null)
                    {
                        // Focus moves to the row just above the deleted one. Example: deleting the
                        // row at handle 5 focuses and expands handle 4.
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle - 1;
                        objTreeControl.View.ExpandNode(TreeFocusRowHandle - 1);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ExceptionObj)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }

        private void CheckPlWait()
        {
            // The constructor starts three counted loads, so isBusy clears when any two have
            // returned. Trace: first reply "1 of 2", second "2 of 2" and not busy, third "3 of 2".
            if (intCountLookupData >= 2)
            {
                PropLoadingText = intCountLookupData.ToString() + " of 2";
                isBusy = false;
            }
            else
            {
                PropLoadingText = intCountLookupData.ToString() + " of 2";
            }
        }

        private void BusinessProcessGetAllForLookUpCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {

            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    // This fills the parent lookup. The tree is refocused here as well, in case
                    // this reply arrives after the tree has been captured.
                    objDbmlBusinessProcessParentLookUp = result.objdbmlBusinessProcess;
                    if (objTreeControl != null && objTreeControl.View != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                        objTreeControl.View.ExpandAllNodes();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
                intCountLookupData = intCountLookupData + 1;
                CheckPlWait();
            }
            catch (Exception ExceptionObj)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }

        }

        private void BusinessProcessGetAllForLookUpModuleCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess result = e.Result;
                if (result.objdbmlStatus.StatusId == 1)
                {
                    // This holds the same service data as the parent lookup, but in a separate
                    // collection for the module input.
                    objDbmlBusinessProcessModuleLookUp = result.objdbmlBusinessProcess;
                    if (objTreeControl != null && objTreeControl.View != null)
                    {
                        objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                        objTreeControl.View.ExpandAllNodes();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
                intCountLookupData = intCountLookupData + 1;
                CheckPlWait();
            }
            catch (Exception ExceptionObj)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ExceptionObj.Message.ToString());
            }
        }
        #endregion

        #region Implimentation
        /// <summary>
        /// Starts false, so navigation away goes ahead without a prompt unless something sets this
        /// flag.
        /// </summary>
        public bool ConfirmNavigation { get { return _confirmNavigation; }
            set { _confirmNavigation = value;
                this.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        private bool _confirmNavigation;

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // When confirmation is on, Prism waits for the user's answer and passes Confirmed to
            // the callback. Otherwise navigation continues at once.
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
        }


        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this one instance for every navigation to the view
            // instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The parameters indexer gives the query value as a string. A missing or empty value
            // leaves CurrentItem unchanged.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {

                // Convert.ToInt32 runs for each item and throws on a non-numeric id. When no item
                // matches, CurrentItem becomes null.
                base.CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                // CurrentItem is set on the base class, so the change is raised here by name for
                // the bindings.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion

    }
}
