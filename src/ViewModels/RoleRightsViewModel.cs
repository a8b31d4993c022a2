/*
 * Backs a screen that assigns rights and linked elements to user groups for each business process
 * and workflow. Each server call goes through one service agent and returns through a matching
 * Completed method, which stores the result in a bound property. The user works down a chain:
 * focusing a business process loads its workflows and elements, double-clicking a workflow loads
 * the properties that can be granted and enables the user-group grid, and focusing or
 * double-clicking a user group loads that group's current rights and element links into two list
 * boxes. Changing a list-box selection sends the whole selected set back to the server as a
 * replacement. The UserRightsUpdated flag is cleared while the code itself replaces a selection
 * list, so the edit handlers ignore those changes and only save changes the user makes.
 */
#region :::References:::
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Reflection;

using GalaSoft.MvvmLight.Messaging;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using Common;
using Microsoft.Practices.Prism.Commands;

using System.Windows;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Grid;

using System.Windows.Forms;
using DevExpress.Xpf.Editors;
#endregion

namespace MasterModule.ViewModels
{
    public class RoleRightsViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region ::Global Declaration::
        /// <summary>
        /// Shared service agent for every request in this view model. Each call takes a callback,
        /// and results are handled only in the Completed methods, never as return values.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the user before leaving the view. The view
        /// gets it through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private System.Windows.Forms.TreeView objBPTreeControl;
        /// <summary>
        /// Holds the rights list box once its Loaded command has run. oncmdEditValueChanged reads
        /// its EditValue, so the list box must be loaded before any rights edit is processed.
        /// </summary>
        private ListBoxEdit objListBoxEdit;
        /// <summary>
        /// Holds the element-link list box once its Loaded command has run.
        /// oncmdEditValueChangedLinkElement reads its EditValue in the same way.
        /// </summary>
        private ListBoxEdit objListBoxEditLink;
        private bool _isBusy = false;
        /// <summary>
        /// Set to true in the constructor. It is cleared in the finally block of
        /// BusinessProcessGetAllCompleted, or when the user-group load fails.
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
        private bool _isBusyCheckBox = false;
        /// <summary>
        /// Busy indicator for loading a user group's rights. It is set before the three per-group
        /// requests and cleared in the finally blocks of the issuing handler and of the rights and
        /// link callbacks.
        /// </summary>
        public bool isBusyCheckBox
        {
            get
            {
                return _isBusyCheckBox;
            }
            set
            {
                _isBusyCheckBox = value;
                RaisePropertyChanged("isBusyCheckBox");
            }
        }

        string _ViewTitle = "";
        /// <summary>
        /// Heading text composed in OnNavigatedTo from the navigated business process.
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
        private System.Collections.Generic.List<object> _objBPElementList;
        /// <summary>
        /// Selected ElementId values of the element-link list box. It is rebuilt from the server's
        /// link rows and emptied whenever the user-group focus changes.
        /// </summary>
        public System.Collections.Generic.List<object> objBPElementList
        {
            get
            {
                return _objBPElementList;
            }
            set
            {
                _objBPElementList = value;
                this.RaisePropertyChanged("objBPElementList");
            }
        }
        private System.Collections.Generic.List<object> _objUserRightsList;
        /// <summary>
        /// Selected PropertyId values of the rights list box. Each update assigns a new list rather
        /// than changing the old one, so the binding always sees a new reference.
        /// </summary>
        public System.Collections.Generic.List<object> objUserRightsList
        {
            get
            {
                return _objUserRightsList;
            }
            set
            {
                _objUserRightsList = value;
                this.RaisePropertyChanged("objUserRightsList");
            }
        }
        private bool _IsEnabledListBox = false;
        /// <summary>
        /// Enables the list boxes only after a group's rights or links have arrived. Any change of
        /// business process, workflow or user-group focus sets it to false again.
        /// </summary>
        public bool IsEnabledListBox
        {
            get
            {
                return _IsEnabledListBox;
            }
            set
            {
                _IsEnabledListBox = value;
                RaisePropertyChanged("IsEnabledListBox");
            }
        }
        private bool _IsEnabledRole = false;
        /// <summary>
        /// Enabled by a workflow double-click and disabled again when the business-process focus
        /// changes.
        /// </summary>
        public bool IsEnabledRole
        {
            get
            {
                return _IsEnabledRole;
            }
            set
            {
                _IsEnabledRole = value;
                RaisePropertyChanged("IsEnabledRole");
            }
        }
        private bool _IsEnabledWorkFlow = false;
        /// <summary>
        /// Enabled once a business process row has been focused.
        /// </summary>
        public bool IsEnabledWorkFlow
        {
            get
            {
                return _IsEnabledWorkFlow;
            }
            set
            {
                _IsEnabledWorkFlow = value;
                RaisePropertyChanged("IsEnabledWorkFlow");
            }
        }
        private bool IsWorkFlow = false;
        /// <summary>
        /// The public property reads and writes the private field of the swapped name. It raises no
        /// change notification. A user-group double-click sets the field to true.
        /// </summary>
        public bool _IsWorkFlow
        {
            get
            {
                return IsWorkFlow;
            }
            set
            {
                IsWorkFlow = value;
            }
        }
        private dbmlBusinessProcess _objdbmlBussineProcessRow;

        /// <summary>
        /// Business process taken from the focused tree row. Its BusinessProcessId feeds every
        /// workflow, element, rights and link request.
        /// </summary>
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return _objdbmlBussineProcessRow; }
            set { _objdbmlBussineProcessRow = value; RaisePropertyChanged("objdbmlBussineProcessRow"); }
        }

        private dbmlWorkFlow _objdbmlWorkFlowRow;

        /// <summary>
        /// Read by the handlers but not assigned here, so its value comes through the public
        /// setter. The user-group handlers check it for null, and the edit handlers assume it is
        /// already set.
        /// </summary>
        public dbmlWorkFlow objdbmlWorkFlowRow
        {
            get { return _objdbmlWorkFlowRow; }
            set { _objdbmlWorkFlowRow = value; RaisePropertyChanged("objdbmlWorkFlowRow"); }
        }

        private dbmlBPWFElementLink _objdbmlBPWFElementLinkRow;

        public dbmlBPWFElementLink objdbmlBPWFElementLinkRow
        {
            get { return _objdbmlBPWFElementLinkRow; }
            set { _objdbmlBPWFElementLinkRow = value; RaisePropertyChanged("objdbmlBPWFElementLinkRow"); }
        }
        private int _businessProcessId;

        /// <summary>
        /// Id parsed from the navigation parameter in OnNavigatedTo. It is 0 when the parameter is
        /// not a valid integer.
        /// </summary>
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; RaisePropertyChanged(() => BusinessProcessId); }
        }
        private ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;

        /// <summary>
        /// All business processes returned by BusinessProcessGetAll. A user-group double-click does
        /// nothing while this is null or empty.
        /// </summary>
        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess
        {
            get { return _objListdbmlBusinessProcess; }
            set { _objListdbmlBusinessProcess = value; RaisePropertyChanged("objListdbmlBusinessProcess"); }
        }

        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;

        /// <summary>
        /// Workflows of the focused business process, replaced on each successful WorkFlowGetByBPId
        /// result.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; RaisePropertyChanged("objdbmlWorkFlow"); }
        }

        private ObservableCollection<dbmlUserGroup> _objdbmlUserGroup;

        /// <summary>
        /// All user groups, filled when UserGroupGetAll returns status 1 or 50.
        /// </summary>
        public ObservableCollection<dbmlUserGroup> objdbmlUserGroup
        {
            get { return _objdbmlUserGroup; }
            set { _objdbmlUserGroup = value; RaisePropertyChanged("objdbmlUserGroup"); }
        }

        private ObservableCollection<dbmlBPWFElementLink> _objdbmlBPWFElementLinkList;

        /// <summary>
        /// Rows returned by the last successful element-link save.
        /// </summary>
        private ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList
        {
            get { return _objdbmlBPWFElementLinkList; }
            set { _objdbmlBPWFElementLinkList = value; RaisePropertyChanged("objdbmlBPWFElementLinkList"); }
        }

        private ObservableCollection<dbmlProperties> _objListRightsPropertiesGetByBusinessProcessIdWorkFlowId;

        /// <summary>
        /// Properties that can be granted for the current business process and workflow, loaded on
        /// a workflow double-click.
        /// </summary>
        public ObservableCollection<dbmlProperties> objListRightsPropertiesGetByBusinessProcessIdWorkFlowId
        {
            get { return _objListRightsPropertiesGetByBusinessProcessIdWorkFlowId; }
            set { _objListRightsPropertiesGetByBusinessProcessIdWorkFlowId = value; RaisePropertyChanged("objListRightsPropertiesGetByBusinessProcessIdWorkFlowId"); }
        }

        private ObservableCollection<dbmlBPWFElementLink> _objListBPWFElementLinkGetByBusinessProcessWorkFlowId;

        public ObservableCollection<dbmlBPWFElementLink> objListBPWFElementLinkGetByBusinessProcessWorkFlowId
        {
            get { return _objListBPWFElementLinkGetByBusinessProcessWorkFlowId; }
            set { _objListBPWFElementLinkGetByBusinessProcessWorkFlowId = value; RaisePropertyChanged("objListBPWFElementLinkGetByBusinessProcessWorkFlowId"); }
        }

        private ObservableCollection<dbmlProperties> _objRightPropertiesList;

        public ObservableCollection<dbmlProperties> objRightPropertiesList
        {
            get { return _objRightPropertiesList; }
            set { _objRightPropertiesList = value; RaisePropertyChanged("objRightPropertiesList"); }
        }

        private dbmlUserGroup _objdbmlUserGroupRow;

        /// <summary>
        /// The user-group focus handler checks this for null before it assigns it from the focused
        /// row. Its first value must therefore come through this public setter.
        /// </summary>
        public dbmlUserGroup objdbmlUserGroupRow
        {
            get { return _objdbmlUserGroupRow; }
            set { _objdbmlUserGroupRow = value; RaisePropertyChanged("objdbmlUserGroupRow"); }
        }

        private ObservableCollection<dbmlUserGroup> _objListdbmlUserGroup;

        public ObservableCollection<dbmlUserGroup> objListdbmlUserGroup
        {
            get { return _objListdbmlUserGroup; }
            set { _objListdbmlUserGroup = value; RaisePropertyChanged("objListdbmlUserGroup"); }
        }
        private ObservableCollection<dbmlUserRights> _objdbmlUserRights;

        /// <summary>
        /// Rights rows returned by the last successful rights save.
        /// </summary>
        public ObservableCollection<dbmlUserRights> objdbmlUserRights
        {
            get { return _objdbmlUserRights; }
            set { _objdbmlUserRights = value; RaisePropertyChanged("objdbmlUserRights"); }
        }
        private ObservableCollection<dbmlBPWFElementLink> _objBPWFElementLinkGetByBusinessProcessWorkFlowId = new ObservableCollection<dbmlBPWFElementLink>();

        /// <summary>
        /// A group's current element links. It is the source of the ElementId selection in
        /// objBPElementList.
        /// </summary>
        public ObservableCollection<dbmlBPWFElementLink> objBPWFElementLinkGetByBusinessProcessWorkFlowId
        {
            get { return _objBPWFElementLinkGetByBusinessProcessWorkFlowId; }
            set { _objBPWFElementLinkGetByBusinessProcessWorkFlowId = value; RaisePropertyChanged("objBPWFElementLinkGetByBusinessProcessWorkFlowId"); }
        }
        private ObservableCollection<dbmlUserRights> _objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId = new ObservableCollection<dbmlUserRights>();

        /// <summary>
        /// A group's current rights rows. It is the source of the PropertyId selection in
        /// objUserRightsList.
        /// </summary>
        public ObservableCollection<dbmlUserRights> objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId
        {
            get { return _objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId; }
            set { _objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId = value; RaisePropertyChanged("objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId"); }
        }
        private ObservableCollection<dbmlWorkFlow> _objListdbmlWorkFlowGetAll;

        public ObservableCollection<dbmlWorkFlow> objListdbmlWorkFlowGetAll
        {
            get { return _objListdbmlWorkFlowGetAll; }
            set { _objListdbmlWorkFlowGetAll = value; RaisePropertyChanged("objListdbmlWorkFlowGetAll"); }
        }
        private ObservableCollection<dbmlBPElement> _objdbmlBPElementList = new ObservableCollection<dbmlBPElement>();

        /// <summary>
        /// Elements of the focused business process, loaded by BPElementGetByBPId.
        /// </summary>
        public ObservableCollection<dbmlBPElement> objdbmlBPElementList
        {
            get { return _objdbmlBPElementList; }
            set { _objdbmlBPElementList = value; RaisePropertyChanged("objdbmlBPElementList"); }
        }
        private dbmlBPElement _objdbmlBPElementRow;

        public dbmlBPElement objdbmlBPElementRow
        {
            get { return _objdbmlBPElementRow; }
            set { _objdbmlBPElementRow = value; RaisePropertyChanged("objdbmlBPElementRow"); }
        }
        bool blnUserGroupDoubleClick;
        #endregion
        /// <summary>
        /// Commands typed as ICommand are DelegateCommand&lt;object&gt; handlers that receive the
        /// control itself as their parameter. The RelayCommand properties receive the raw event
        /// arguments.
        /// </summary>
        public ICommand cmdBPFocusedRowChanged { get; private set; }
        public ICommand cmdBPFocusedRowChangedLinkElement { get; private set; }
        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickBP { get; private set; }
        public ICommand cmdEditValueChanged { get; private set; }
        public ICommand cmdEditValueChangedLinkElement { get; private set; }
        public ICommand cmdSecParListBoxLoaded { get; private set; }
        public ICommand cmdSecParListBoxLoadedLinkElement { get; private set; }
        public ICommand cmdUserGroupFocusedRowChanged { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdWorkFlowFocusedRowChanged { get; set; }
        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickWorkFlow { get; private set; }
        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickUserGroup { get; private set; }

        /// <summary>
        /// Starts the two independent master-data loads before it wires the commands. Any exception
        /// is reported through a message box instead of being rethrown, so construction still
        /// completes.
        /// </summary>
        public RoleRightsViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                #region Events
                // Stays true until the business-process list callback runs.
                isBusy = true;
                //Prism
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                //Master Data view loaded method call[Get all data using WCF]
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                //Master Data view loaded method call[Get all role data using WCF]
                Agent.UserGroupGetAll(UserGroupGetAllCompleted);
                // These handlers cast the parameter to TreeListControl or ListBoxEdit, so the view
                // must bind the control as CommandParameter.
                cmdBPFocusedRowChanged = new DelegateCommand<object>(oncmdBPFocusedRowChanged);
                cmdWorkFlowFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdWorkFlowFocusedRowChanged);
                cmdMouseDoubleClickWorkFlow = new RelayCommand<MouseButtonEventArgs>(oncmdMouseDoubleClickWorkFlow);
                cmdMouseDoubleClickUserGroup = new RelayCommand<MouseButtonEventArgs>(oncmdMouseDoubleClickUserGroup);
                cmdEditValueChanged = new DelegateCommand<object>(oncmdEditValueChanged);
                cmdEditValueChangedLinkElement = new DelegateCommand<object>(oncmdEditValueChangedLinkElement);
                cmdSecParListBoxLoaded = new DelegateCommand<object>(oncmdSecParListBoxLoaded);
                cmdSecParListBoxLoadedLinkElement = new DelegateCommand<object>(oncmdSecParListBoxLoadedLinkElement);
                cmdBPFocusedRowChangedLinkElement = new DelegateCommand<object>(oncmdBPFocusedRowChangedLinkElement);
                cmdUserGroupFocusedRowChanged = new DelegateCommand<object>(oncmdUserGroupFocusedRowChanged);
                #endregion
            }
            catch (Exception ex)
            {
                // Reports the assembly, class, method and exception message. The same pattern is
                // used in every handler here.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void RefreshFun()
        {
            try
            {
                

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }       

        #region Completed Events
        /// <summary>
        /// Only status 1 replaces the list. Any other status leaves the previous list and shows
        /// nothing, and the finally block clears isBusy on every path.
        /// </summary>
        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlBusinessProcess = objreturnView.objdbmlBusinessProcess;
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

        /// <summary>
        /// Accepts status 1 or 50 as success. Any other status clears isBusy and shows the returned
        /// Status text.
        /// </summary>
        private void UserGroupGetAllCompleted(object sender, UserGroupGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUserGroup objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1 || objreturnView.objdbmlStatus.StatusId == 50)
                {
                    objdbmlUserGroup = objreturnView.objdbmlUserGroup;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturnView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region cmdBPFocusedRowChanged
        /// <summary>
        /// Reads the business process from the focused node and requests its workflows and
        /// elements. It then empties the rights selection and disables the role grid and list box,
        /// so nothing from the previous process stays editable.
        /// </summary>
        private void oncmdBPFocusedRowChanged(object obj)
        {
            try
            {
                TreeListControl tlst = (TreeListControl)obj;
                if (tlst.View.FocusedNode != null)
                {
                    // The focused row data is cast directly, so this tree list must be bound to
                    // dbmlBusinessProcess rows.
                    objdbmlBussineProcessRow = (dbmlBusinessProcess)((DataViewBase)tlst.View).FocusedRowData.Row;
                    if (objdbmlBussineProcessRow != null)
                    {
                        Agent.WorkFlowGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, WorkFlowGetByBPIdCompleted);
                        Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompletedLookUp);
                        IsEnabledWorkFlow = true;
                        // Clearing the flag makes oncmdEditValueChanged return at once if the list
                        // box reports a change while the empty list is bound. Without it, clearing
                        // the selection would save an empty rights set.
                        UserRightsUpdated = false;
                        objUserRightsList = new List<object>();
                        UserRightsUpdated = true;
                        IsEnabledListBox = false;
                        IsEnabledRole = false;
                        tlst.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region cmdBPFocusedRowChangedLinkElement
        /// <summary>
        /// Same sequence as oncmdBPFocusedRowChanged, bound to the tree used with the element-link
        /// list.
        /// </summary>
        private void oncmdBPFocusedRowChangedLinkElement(object obj)
        {
            try
            {
                TreeListControl tlst = (TreeListControl)obj;
                if (tlst.View.FocusedNode != null)
                {
                    objdbmlBussineProcessRow = (dbmlBusinessProcess)((DataViewBase)tlst.View).FocusedRowData.Row;
                    if (objdbmlBussineProcessRow != null)
                    {
                        Agent.WorkFlowGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, WorkFlowGetByBPIdCompleted);
                        Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompletedLookUp);
                        IsEnabledWorkFlow = true;
                        UserRightsUpdated = false;
                        objUserRightsList = new List<object>();
                        UserRightsUpdated = true;
                        IsEnabledListBox = false;
                        IsEnabledRole = false;
                        tlst.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Changing the focused workflow only disables the list box. The grids keep their data
        /// until a workflow double-click or group selection reloads it.
        /// </summary>
        private void oncmdWorkFlowFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            IsEnabledListBox = false;
        }
        /// <summary>
        /// Needs event arguments, a non-empty business-process list and a current business process,
        /// user group and workflow. It then issues three independent per-group requests, and each
        /// result updates its own property in its own callback, whatever order they return in.
        /// </summary>
        private void oncmdMouseDoubleClickUserGroup(MouseButtonEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objListdbmlBusinessProcess != null && objListdbmlBusinessProcess.Count > 0)
                    {
                        if (objdbmlBussineProcessRow != null && objdbmlUserGroupRow != null && objdbmlWorkFlowRow!=null)
                        {
                            isBusyCheckBox = true;
                            Agent.WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlUserGroupRow.UserGroupId, WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompleted);
                            Agent.UserRightsGetByBPIdWorkFlowIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowRow.WorkFlowId, objdbmlUserGroupRow.UserGroupId, UserRightsGetByBPIdWorkFlowIdUserGroupIdCompleted);
                            Agent.BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowRow.WorkFlowId, objdbmlUserGroupRow.UserGroupId, BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompleted);
                            blnUserGroupDoubleClick = true;
                            IsWorkFlow = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isBusyCheckBox = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Runs as soon as the requests are issued. The rights and link callbacks clear the
                // flag again when their results arrive.
                isBusyCheckBox = false;
            }
        }

        /// <summary>
        /// Needs a current business process and workflow. It loads the properties that can be
        /// granted and reloads the process elements, then enables the user-group grid and keeps the
        /// list box disabled until a group is chosen.
        /// </summary>
        private void oncmdMouseDoubleClickWorkFlow(MouseButtonEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objdbmlBussineProcessRow != null)
                    {
                        if (objdbmlWorkFlowRow != null)
                        {
                            Agent.RightsPropertiesGetByBusinessProcessIdWorkFlowId(objdbmlBussineProcessRow.BusinessProcessId,objdbmlWorkFlowRow.WorkFlowId, RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompleted);  
                            Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompletedLookUp);
                            IsEnabledRole = true;
                            IsEnabledListBox = false;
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
        /// Calls RefreshFun only while a business process row is current.
        /// </summary>
        private void oncmdMouseDoubleClickBP(MouseButtonEventArgs obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {                   
                        RefreshFun();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion CallMethods
        #region oncmdEditValueChanged
        /// <summary>
        /// Saves the rights selection as a full replacement set for the current business process,
        /// workflow and user group. For example, selecting properties 3 and 7 sends two rows that
        /// differ only in PropertyId, each with UserRightsId 0, and clearing every item sends an
        /// empty list.
        /// </summary>
        private void oncmdEditValueChanged(object obj)
        {
            try
            {
                // Returns while the code itself is replacing objUserRightsList, so only changes
                // the user makes are saved.
                if (!UserRightsUpdated) return;

                #region Updated listbox edit method
                ObservableCollection<dbmlUserRights> objdbmlUserRightsList = new ObservableCollection<dbmlUserRights>();
                // EditValue is cast to a list of boxed ints. A null EditValue makes the loop
                // throw, and the catch block reports the error.
                List<object> SelectedPropItemsId = (List<object>)objListBoxEdit.EditValue;
                dbmlUserRights objdbmlUserRights = new dbmlUserRights();
                foreach (var objReq in SelectedPropItemsId)
                {
                    objdbmlUserRights = new dbmlUserRights();
                    objdbmlUserRights.BusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                    objdbmlUserRights.PropertyId = (int)objReq;
                    objdbmlUserRights.WorkFlowId = objdbmlWorkFlowRow.WorkFlowId;
                    objdbmlUserRights.UserGroupId = objdbmlUserGroupRow.UserGroupId;
                    objdbmlUserRights.UserRightsId = 0;
                    objdbmlUserRightsList.Add(objdbmlUserRights);
                }
                Agent.UserRightsEdit(objdbmlUserRightsList,objdbmlBussineProcessRow.BusinessProcessId,objdbmlWorkFlowRow.WorkFlowId,objdbmlUserGroupRow.UserGroupId ,UserRightsEditCompleted);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region oncmdEditValueChangedLinkElement
        /// <summary>
        /// Saves the element-link selection as a full replacement set for the current business
        /// process, workflow and user group. Each selected ElementId becomes one row with
        /// BPWFElementLinkId 0 and both dates set to the current local time.
        /// </summary>
        private void oncmdEditValueChangedLinkElement(object obj)
        {
            try
            {
                // Uses the same UserRightsUpdated guard as the rights handler, because the link
                // callback sets that same flag while it rebuilds objBPElementList.
                if (!UserRightsUpdated) return;

                #region Updated listbox edit method
                ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFELink = new ObservableCollection<dbmlBPWFElementLink>();
                List<object> SelectedPropItemsId = (List<object>)objListBoxEditLink.EditValue;
                dbmlBPWFElementLink objdbmlBPWFEL = new dbmlBPWFElementLink();
                foreach (var objReq in SelectedPropItemsId)
                {
                    objdbmlBPWFEL = new dbmlBPWFElementLink();
                    objdbmlBPWFEL.BusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                    objdbmlBPWFEL.WorkflowId = objdbmlWorkFlowRow.WorkFlowId;
                    objdbmlBPWFEL.UserGroupId = objdbmlUserGroupRow.UserGroupId;
                    objdbmlBPWFEL.BPWFElementLinkId = 0;
                    objdbmlBPWFEL.CreateDate = DateTime.Now;
                    objdbmlBPWFEL.ElementId = (int)objReq;
                    objdbmlBPWFEL.UpdateDate = DateTime.Now;
                    objdbmlBPWFELink.Add(objdbmlBPWFEL);
                }
                Agent.BPWFElementLinkEdit(objdbmlBPWFELink, objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowRow.WorkFlowId, objdbmlUserGroupRow.UserGroupId, BPWFElementLinkEditCompleted);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #endregion

        #region oncmdSecParListBoxLoaded
        /// <summary>
        /// Keeps a reference to the rights list box so its EditValue can be read when a rights edit
        /// is saved.
        /// </summary>
        private void oncmdSecParListBoxLoaded(object obj)
        {
            try
            {
                if (obj != null)
                {
                    objListBoxEdit = (ListBoxEdit)obj;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Keeps a reference to the element-link list box for oncmdEditValueChangedLinkElement.
        /// </summary>
        private void oncmdSecParListBoxLoadedLinkElement(object obj)
        {
            try
            {
                if (obj != null)
                {
                    objListBoxEditLink = (ListBoxEdit)obj;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdUserGroupFocusedRowChanged
        /// <summary>
        /// When a business process, user group and workflow are all already set, takes the group
        /// from the focused row and requests its workflow rights, rights and element links. The
        /// reset after that block runs in either case: it empties both selections and disables the
        /// list box until the callbacks enable it again.
        /// </summary>
        private void oncmdUserGroupFocusedRowChanged(object obj)
        {
            try
            {
                TreeListControl tlst = (TreeListControl)obj;
                if (tlst.View.FocusedNode != null)
                {
                    // The group row is tested before it is assigned from the focused row, so this
                    // branch runs only once a group has already been set.
                    if (objdbmlBussineProcessRow != null && objdbmlUserGroupRow != null && objdbmlWorkFlowRow != null)
                    {
                        objdbmlUserGroupRow = (dbmlUserGroup)((DataViewBase)tlst.View).FocusedRowData.Row;
                        if (objdbmlUserGroupRow != null)
                        {
                            isBusyCheckBox = true;
                            Agent.WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlUserGroupRow.UserGroupId, WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompleted);
                            Agent.UserRightsGetByBPIdWorkFlowIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowRow.WorkFlowId, objdbmlUserGroupRow.UserGroupId, UserRightsGetByBPIdWorkFlowIdUserGroupIdCompleted);
                            Agent.BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowRow.WorkFlowId, objdbmlUserGroupRow.UserGroupId, BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompleted);
                        }
                    }
                    // Clearing the guard stops both edit handlers from saving the emptied
                    // selections as the user's changes.
                    UserRightsUpdated = false;
                    objUserRightsList = new List<object>();
                    objBPElementList = new List<object>();
                    UserRightsUpdated = true;
                    IsEnabledListBox = false;
                    tlst.Focus();
                }
            }
            catch (Exception ex)
            {
                isBusyCheckBox = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region WorkFlowGetByBPIdCompleted
        /// <summary>
        /// Status 1 replaces the workflow list. Any other status shows the returned Status text and
        /// leaves the previous list.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objdbmlWorkFlow = objreturnView.objdbmlWorkFlow;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompleted
        /// <summary>
        /// Status 1 replaces the properties that can be granted. Any other status leaves the
        /// previous list without a message.
        /// </summary>
        private void RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompleted(object sender, RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objListRightsPropertiesGetByBusinessProcessIdWorkFlowId = objreturnView.objdbmlProperties;
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        
        #region Events
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }
        bool _confirmNavigation;
        /// <summary>
        /// False by default, so ConfirmNavigationRequest lets navigation continue without asking.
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


        //For doing something before navigationContext away from the page
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Continues at once when no confirmation is required.
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The Confirmed value of the dialog result decides whether navigation goes on.
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });
            }
        }

        //Tells Region whether to use current/new object
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region reuse this instance for every navigation to the
            // view.
            return true;
        }

        //Actions to be taken before navigationContext 
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        //Actions to be taken after navigationContext 
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reads the BusinessProcessId parameter. A missing or empty value leaves the current
            // title and item unchanged.
            string id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                // TryParse leaves 0 in the out variable when the text is not an integer.
                int currentSelectedItemIndex; int.TryParse(id, out currentSelectedItemIndex);
                BusinessProcessId = currentSelectedItemIndex;
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Both titles present gives "ViewTitleHindi / ViewTitle", for example "A / B".
                // Otherwise the first non-empty title is used, and BusinessProcessName when both
                // are empty.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                else
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;

                    // Runs after either title branch to announce the new CurrentItem.
                    RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
        /// <summary>
        /// Shared guard for both edit handlers. Code that replaces a selection list sets it to
        /// false before the assignment and back to true afterwards.
        /// </summary>
        bool UserRightsUpdated = true;
        bool LinkElementUpdated = true;

        #region BPElementGetByBPIdCompletedLookUp
        /// <summary>
        /// Status 1 replaces the element list. Any other status shows the returned Status text.
        /// </summary>
        private void BPElementGetByBPIdCompletedLookUp(object sender, BPElementGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBPElement objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBPElementList = objreturnView.objdbmlBPElement;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region UserRightsEditCompleted
        /// <summary>
        /// On status 1, stores the saved rights and, while a business process and user group are
        /// set, requests that group's workflow rights again.
        /// </summary>
        private void UserRightsEditCompleted(object sender, UserRightsEditCompletedEventArgs e)
        {
            try
            {
                returndbmlUserRights objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objdbmlUserRights = objreturnView.objdbmlUserRights;
                    if (objdbmlBussineProcessRow != null && objdbmlUserGroupRow != null)
                    {                     
                        Agent.WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlUserGroupRow.UserGroupId, WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompleted);
                    }
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region BPWFElementLinkEditCompleted
        /// <summary>
        /// On status 1, stores the saved link rows. Any other status leaves the previous rows.
        /// </summary>
        private void BPWFElementLinkEditCompleted(object sender, BPWFElementLinkEditCompletedEventArgs e)
        {
            try
            {
                returndbmlBPWFElementLink objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBPWFElementLinkList = objreturnView.objdbmlBPWFElementLink;
                    if (objdbmlBussineProcessRow !=null && objdbmlUserGroupRow!= null)
                    {                        
                    }
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region ##### Completed Methods ######
        private void WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompleted(object sender, WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Projects each returned row to its PropertyId and assigns the result as the new
        /// selection, with the guard cleared so no save follows. For example, rows with PropertyId
        /// 4 and 9 give the selection [4, 9] and enable the list box.
        /// </summary>
        private void UserRightsGetByBPIdWorkFlowIdUserGroupIdCompleted(object sender, UserRightsGetByBPIdWorkFlowIdUserGroupIdCompletedEventArgs e)
        {
            try
            {
                returndbmlUserRights objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId = objreturnView.objdbmlUserRights;
                    UserRightsUpdated = false;
                    objUserRightsList = new List<object>(objdbmlUserRightsGetByBPIdWorkFlowIdUserGroupId.Select(r => (object)r.PropertyId));
                    UserRightsUpdated = true;
                    IsEnabledListBox = true;

                }
            }
            catch (Exception ex)
            {
                isBusyCheckBox = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusyCheckBox = false;
            }
        }

        /// <summary>
        /// Projects each returned link to its ElementId and assigns the result to objBPElementList
        /// under the same guard. For example, links to elements 2 and 5 give the selection [2, 5]
        /// and enable the list box.
        /// </summary>
        private void BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompleted(object sender, BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBPWFElementLink objreturnView = e.Result;
                if (objreturnView.objdbmlStatus.StatusId == 1)
                {
                    objBPWFElementLinkGetByBusinessProcessWorkFlowId = objreturnView.objdbmlBPWFElementLink;
                    UserRightsUpdated = false;
                    objBPElementList = new List<object>(objBPWFElementLinkGetByBusinessProcessWorkFlowId.Select(re => (object)re.ElementId));
                    UserRightsUpdated = true;
                    IsEnabledListBox = true;
                }
            }
            catch (Exception ex)
            {
                isBusyCheckBox = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusyCheckBox = false;
            }
        }
        #endregion  
    }    
}
