/*
 * Backs a screen that keeps a tree of user groups and assigns users to a group for a chosen
 * office. It talks to a WCF service agent, and every call finishes later in a callback handler.
 * Construction starts three loads (offices, groups, users) and wires the commands; each completion
 * handler checks the returned status and, on success, replaces a bound collection whole. Group
 * add, child add and edit put a row in objdbmlUserGroupRow and open a modal UserGroupDetail dialog
 * whose save and cancel commands come back here. Link operations use the current group, office and
 * user selections together, so the link list is cleared when the focused group or the office
 * changes. Prism navigation hooks set the view title from a business process list and can ask
 * before leaving.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using MasterModule.ChildWindow;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Represents the RoleViewModel
    /// </summary>
    public class RoleViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region  --[ Fields Declaration ]--

        /// <summary>
        /// Raised by ConfirmNavigationRequest when ConfirmNavigation is true; the view sees it
        /// through NavigationInteractionRequest and returns the user's choice.
        /// </summary>
        private readonly InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Created once in the constructor and shared by every service call; results arrive in the
        /// matching Completed handler, not as return values.
        /// </summary>
        private MasterWCFagent Agent;
        /// <summary>
        /// Assigned only by oncmdUserGrpLoaded, which receives the tree control as its command
        /// parameter.
        /// </summary>
        private TreeListControl treUserGroup;
        string _strModuleViewName = "RoleViewModel";
        private ObservableCollection<dbmlUserGroup> _objdbmlUserGroup;
        private ObservableCollection<dbmlOffice> _objdbmlOffice;
        private ObservableCollection<dbmlUser> _objdbmlUser;
        /// <summary>
        /// Current selections in the office, group and user grids; the link commands read all three
        /// together, and CheckValidate checks the group and office ones.
        /// </summary>
        private dbmlOffice _objdbmlOfficeRow;
        private dbmlUserGroup _objdbmlUserGroupRow;
        private dbmlUser _objdbmlUserRow;
        /// <summary>
        /// Users linked to the selected group and office, shown in the link grid; replaced whole by
        /// the link fetch, insert and delete completions, and emptied when the focused group or the
        /// office changes.
        /// </summary>
        private ObservableCollection<dbmlUser> _objdbmlUserGroupLink;
        /// <summary>
        /// Row picked in the link grid; its UserId is the one removed by
        /// oncmdMouseDoubleClickUserRole.
        /// </summary>
        private dbmlUser _objdbmlUserGroupLinkRow;
        private int _businessProcessId;
        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation continue without asking.
        /// </summary>
        private bool _confirmNavigation;

        //Information
        private int _intRowHandle = 0;
        //Authorization
        bool blnAdd = false;
        bool blnEdit = false;
        private bool _canEditColumn = false;
        #endregion ------------------------

        #region  --[ User Group Commands - ICommand ]--

        public ICommand cmdDeleteUserRole { get; private set; }

        #endregion ------------------------

        #region [Office Property]

        public ICommand cmdAddUserGroup { get; private set; }
        public ICommand cmdAddChildUserGroup { get; private set; }
        public ICommand cmdEditUserGroup { get; private set; }
        public ICommand cmdDeleteUserGroup { get; private set; }
        public ICommand cmdSaveUserGroup { get; private set; }
        public ICommand cmdCancelUserGroup { get; private set; }
        public ICommand cmdUserGrpFocusedRowChanged { get; private set; }
        public ICommand cmdUserGrpGotFocus { get; private set; }
        public ICommand cmdUserGrpLostFocus { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<TreeListControl> cmdValidateRow { get; private set; }
        public RelayCommand<KeyEventArgs> cmdUserGrpKeyDown { get; private set; }
        public DelegateCommand<object> cmdMouseDoubleClick { get; private set; }
        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickUserRole { get; private set; }
        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickOffice { get; private set; }
        /// <summary>
        /// Lowered by one each time a link delete is sent; nothing else in this class changes it.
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
        /// <summary>
        /// Set back to false by the insert, edit and link completion handlers before they check the
        /// status, so it ends false whether the call succeeded or not.
        /// </summary>
        public bool CanEditColumn
        {
            get
            {
                return _canEditColumn;
            }
            set
            {
                _canEditColumn = value;
                RaisePropertyChanged("CanEditColumn");
            }
        }
        /// <summary>
        /// Replacing the whole collection through this setter is what refreshes the group tree;
        /// completion handlers assign a new list rather than changing items in place.
        /// </summary>
        public ObservableCollection<dbmlUserGroup> objdbmlUserGroup
        {
            get { return _objdbmlUserGroup; }
            set
            {
                _objdbmlUserGroup = value;
                this.RaisePropertyChanged("objdbmlUserGroup");
            }
        }
        public ObservableCollection<dbmlOffice> objdbmlOffice
        {
            get { return _objdbmlOffice; }
            set
            {
                _objdbmlOffice = value;
                this.RaisePropertyChanged("objdbmlOffice");
            }
        }
        public ObservableCollection<dbmlUser> objdbmlUser
        {
            get { return _objdbmlUser; }
            set
            {
                _objdbmlUser = value;
                this.RaisePropertyChanged("objdbmlUser");
            }
        }
        public dbmlOffice objdbmlOfficeRow
        {
            get { return _objdbmlOfficeRow; }
            set
            {
                if (_objdbmlOfficeRow != value && objdbmlUserGroupLink != null && objdbmlUserGroupLink.Count > 0)
                {
                    // The link grid listed users of the previous office; clearing it stops a
                    // double-click delete from pairing those users with the new office.
                    objdbmlUserGroupLink.Clear();
                }
                _objdbmlOfficeRow = value;
                this.RaisePropertyChanged("objdbmlOfficeRow");
            }
        }
        /// <summary>
        /// Also serves as the editing buffer: the add commands overwrite it with a new unsaved row,
        /// and save sends whatever object it holds at that moment.
        /// </summary>
        public dbmlUserGroup objdbmlUserGroupRow
        {
            get { return _objdbmlUserGroupRow; }
            set
            {
                _objdbmlUserGroupRow = value;
                this.RaisePropertyChanged("objdbmlUserGroupRow");
            }
        }
        public dbmlUser objdbmlUserRow
        {
            get { return _objdbmlUserRow; }
            set
            {
                _objdbmlUserRow = value;
                this.RaisePropertyChanged("objdbmlUserRow");
            }
        }
        public ObservableCollection<dbmlUser> objdbmlUserGroupLink
        {
            get { return _objdbmlUserGroupLink; }
            set
            {
                _objdbmlUserGroupLink = value;
                this.RaisePropertyChanged("objdbmlUserGroupLink");
            }
        }
        public dbmlUser objdbmlUserGroupLinkRow
        {
            get { return _objdbmlUserGroupLinkRow; }
            set
            {
                _objdbmlUserGroupLinkRow = value;
                this.RaisePropertyChanged("objdbmlUserGroupLinkRow");
            }
        }
        /// <summary>
        /// Set true once a link insert has been sent; this class never sets it back to false.
        /// </summary>
        public bool IsAddOperation
        {
            get
            {
                return _IsAddOperation;
            }
            set
            {
                _IsAddOperation = value;
            }
        }
        bool _IsAddOperation = false;
        #endregion [Office Property]

        #region  --[ Constructors ]--

        string _ViewTitle = "";

        public RoleViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation>();
                
                //--[ User Group ]--
                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                // The three loads go out back to back without waiting; each completion fills its
                // own collection, so the code does not depend on the order they arrive in.
                this.Agent.OfficeGetAll(OfficeGetAllCompleted);
                this.Agent.UserGroupGetAll(UserGroupGetAllCompleted);
                this.Agent.UserGetAll(UserGetAllCompleted);
                //--[ User Group ]--
                cmdAddUserGroup = new DelegateCommand<object>(oncmdAddUserGroup);
                cmdAddChildUserGroup = new DelegateCommand<object>(oncmdAddChildUserGroup);
                cmdEditUserGroup = new DelegateCommand<object>(oncmdEditUserGroup);
                cmdDeleteUserGroup = new DelegateCommand<object>(oncmdDeleteUserGroup);
                cmdSaveUserGroup = new DelegateCommand<object>(oncmdSaveUserGroup);
                cmdCancelUserGroup = new DelegateCommand<object>(oncmdCancelUserGroup);
                cmdUserGrpFocusedRowChanged = new DelegateCommand<object>(oncmdUserGrpFocusedRowChanged);
                cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
                cmdMouseDoubleClickUserRole = new RelayCommand<MouseButtonEventArgs>(oncmdMouseDoubleClickUserRole);
                cmdMouseDoubleClickOffice = new RelayCommand<MouseButtonEventArgs>(oncmdMouseDoubleClickOffice);
                cmdUserGrpKeyDown = new RelayCommand<KeyEventArgs>(OncmdUserGrpKeyDown);
            }
            catch (Exception ex)
            {
                // Each command handler and each service completion handler here catches every
                // exception and reports it through this call with assembly, class, method name and
                // message; nothing is rethrown, so a failed step leaves state as far as it got.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion ------------------------

        #region [OfficeEvents]
        /// <summary>
        /// Add User Group when Click
        /// </summary>
        private void oncmdAddUserGroup(object obj)
        {
            try
            {
                
                // Adds a sibling: the new row takes the selected row's parent and level. A
                // selection with ParentUserGroupId 3 and LevelNo 2 gives parent 3, level 2; with
                // nothing selected the row becomes a root with parent 0 and level 0.
                int intParentId = 0;
                int intlevelno = 0;
                if (objdbmlUserGroupRow != null)
                {
                    intParentId = objdbmlUserGroupRow.ParentUserGroupId;
                    intlevelno = objdbmlUserGroupRow.LevelNo.Value;
                }
                // The dialog works on a new object that is not yet in objdbmlUserGroup;
                // UserGroupId 0 is what later makes save pick insert instead of edit.
                objdbmlUserGroupRow = new dbmlUserGroup();
                objdbmlUserGroupRow.ParentUserGroupId = intParentId;
                objdbmlUserGroupRow.UserGroupId = 0;
                objdbmlUserGroupRow.LevelNo = intlevelno;
                objdbmlUserGroupRow.SrNo = 0;
                objdbmlUserGroupRow.TempSrNo = 0;
                UserGroupDetail obj_UserGroupDetail = new UserGroupDetail(this);
                obj_UserGroupDetail.ShowInTaskbar = false;
                obj_UserGroupDetail.Owner = Application.Current.MainWindow;
                obj_UserGroupDetail.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Opens modally, owned by and centred on the main window; the dialog receives this
                // view model, and save and cancel expect the dialog window itself as their command
                // parameter.
                obj_UserGroupDetail.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdAddChildUserGroup(object obj)
        {
            try
            {
                // Adds a child of the selected row: the parent is that row's own id and the level
                // goes one deeper. Selecting id 7 at level 2 gives parent 7, level 3; with no
                // selection the row gets parent 0, level 1.
                int iduserparent = 0;
                int intlevelno = 0;
                if (objdbmlUserGroupRow != null)
                {
                    iduserparent = objdbmlUserGroupRow.UserGroupId;
                    intlevelno = objdbmlUserGroupRow.LevelNo.Value;
                }
                objdbmlUserGroupRow = new dbmlUserGroup();
                objdbmlUserGroupRow.ParentUserGroupId = iduserparent;
                objdbmlUserGroupRow.UserGroupId = 0;
                objdbmlUserGroupRow.LevelNo = intlevelno + 1;
                objdbmlUserGroupRow.SrNo = 0;
                objdbmlUserGroupRow.TempSrNo = 0;
                UserGroupDetail obj_UserGroupDetail = new UserGroupDetail(this);
                obj_UserGroupDetail.ShowInTaskbar = false;
                obj_UserGroupDetail.Owner = Application.Current.MainWindow;
                obj_UserGroupDetail.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                obj_UserGroupDetail.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdEditUserGroup(object obj)
        {
            try
            {
                // Opens the dialog on objdbmlUserGroupRow as it stands, without copying, so the
                // dialog works on the same object the tree shows; cancel reloads the list from the
                // service, which replaces that object.
                UserGroupDetail obj_UserGroupDetail = new UserGroupDetail(this);
                obj_UserGroupDetail.ShowInTaskbar = false;
                obj_UserGroupDetail.Owner = Application.Current.MainWindow;
                obj_UserGroupDetail.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                obj_UserGroupDetail.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdDeleteUserGroup(object obj)
        {
            try
            {
                // Reads the selected row's id; with no selection this throws and the catch reports
                // it.
                int intUserGroupId = Convert.ToInt32(objdbmlUserGroupRow.UserGroupId);

                // Rows built by the add commands carry id 0; such a row is refused with a message
                // and nothing is sent.
                if (intUserGroupId == 0)
                {
                    commonStatic.MessageBoxInformation("This User Group should not be deleted, it is link with Voucher Login");
                    return;
                }

                if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                {
                    // Deletion runs asynchronously; the tree only changes when
                    // UserGroupDeleteCompleted replaces the list.
                    Agent.UserGroupDelete(intUserGroupId, UserGroupDeleteCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdSaveUserGroup(object obj)
        {
            try
            {
                if (objdbmlUserGroupRow != null)
                {
                    // The duplicate check runs against the loaded list before anything is sent; on
                    // a clash the message shows and the dialog stays open.
                    if (GroupNameValidate(objdbmlUserGroupRow.GroupName, objdbmlUserGroupRow.UserGroupId))
                    {
                        // An id above zero marks an existing group, so edit; zero or below marks a
                        // new row, so insert.
                        if (objdbmlUserGroupRow.UserGroupId > 0)
                        {
                            Agent.UserGroupEdit(objdbmlUserGroupRow, UserGroupEditCompleted);
                        }
                        else
                        {
                            Agent.UserGroupInsert(objdbmlUserGroupRow, UserGroupInsertCompleted);
                        }
                        //Parameter
                        UserGroupDetail obj_UserGroupDetail = (UserGroupDetail)obj;
                        // The dialog is hidden right after the call is sent, before the service
                        // answers; a failed save only shows up as the error box from the
                        // completion handler.
                        obj_UserGroupDetail.Hide();
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Group Name is Duplicate not allow");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private bool GroupNameValidate(string strGrpName,int intId)
        {
            // Starts as true, so if the query throws (for example on a null name or a list not yet
            // loaded) the error is reported and saving is still allowed.
            bool blnAllowToSave = true;
            ObservableCollection<dbmlUserGroup> objResult;
            try
            {
                // Names are compared trimmed and upper-cased, skipping the row with the same id so
                // an edit may keep its own name. With 'Admin' stored as id 4, saving ' admin ' as
                // id 0 matches and is refused, while saving it as id 4 passes.
                objResult = new ObservableCollection<dbmlUserGroup>(objdbmlUserGroup.Where(t => t.UserGroupId != intId).Where
                    (t => t.GroupName.ToUpper().Trim() == strGrpName.ToUpper().Trim()));
                if (objResult.Count > 0)
                {
                    blnAllowToSave = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnAllowToSave;
        }
        private void oncmdCancelUserGroup(object obj)
        {
            try
            {
                // Fetching the whole group list again replaces every row object, including the one
                // the dialog changed, so the tree shows stored values once the response arrives.
                Agent.UserGroupGetAll(UserGroupGetAllCompleted);
                UserGroupDetail obj_UserGroupDetail = (UserGroupDetail)obj;
                obj_UserGroupDetail.Hide();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                // A null parameter ends the command silently; otherwise a link is added only after
                // the group and office checks and a confirmation.
                if (obj != null)
                {
                    GridControl gridCntrl = new GridControl();
                    gridCntrl = (obj as GridControl);
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if (gridCntrl.Name == "grdUsers")
                        {
                     
                        }
                    }

                    //Check Validation
                    if (!CheckValidate())
                    {
                        return;
                    }

                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Role.") == MessageBoxResult.Yes)
                    {
                        // The link takes group, office and user from the three current selections,
                        // with 0 as the first argument; the reply's user list replaces the link
                        // grid.
                        Agent.UserGroupLinkInsert(0, objdbmlUserGroupRow.UserGroupId, objdbmlOfficeRow.OfficeId, objdbmlUserRow.UserId, UserGroupLinkInsertCompleted);
                        IsAddOperation = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private bool CheckValidate()
        {
            // The group is checked before the office, so with neither selected only the group
            // message appears; the user selection is not checked here.
            if (objdbmlUserGroupRow == null)
            {
                commonStatic.MessageBoxInformation("Please select group name.");
                return false;
            }
            if (objdbmlOfficeRow == null)
            {
                commonStatic.MessageBoxInformation("Please select office name.");
                return false;
            }
            return true;
        }
        private void oncmdMouseDoubleClickUserRole(MouseButtonEventArgs objparameter)
        {
            try
            {
                // Null event arguments or no selected link row end the command without any prompt.
                if (objparameter != null)
                {
                    //Get Double Click Row
                    if (objdbmlUserGroupLinkRow != null)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // Group and office come from the current selections, not from the link
                            // row, so the link grid must still list users of this same group and
                            // office; the focus handler and the office setter clear it on a group
                            // or office change for that reason.
                            Agent.UserGroupLinkDelete(objdbmlUserGroupRow.UserGroupId, objdbmlOfficeRow.OfficeId, objdbmlUserGroupLinkRow.UserId, UserGroupLinkDeleteCompleted);
                            // The counter drops when the delete is sent, whatever the service
                            // later returns.
                            intRowHandle -= 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void OncmdUserGrpKeyDown(KeyEventArgs e)
        {
            try
            {
                // F5 is the only key handled; it reloads the group tree from the service.
                if (e.Key == Key.F5)
                {
                    Agent.UserGroupGetAll(UserGroupGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdUserGrpFocusedRowChanged(object obj)
        {
            try
            {
                // The command parameter must be the tree control; any other object fails the cast
                // and the catch reports it.
                TreeListControl gridView = (TreeListControl)obj;
                if (gridView.View.FocusedNode != null)
                {
                    // FocusedRowData.Row is the bound data item, so the selection is the same
                    // instance held in objdbmlUserGroup.
                    objdbmlUserGroupRow = (dbmlUserGroup)gridView.View.FocusedRowData.Row;
                    // Same clearing rule as the office setter, applied when the focused group
                    // changes.
                    if (objdbmlUserGroupLink != null && objdbmlUserGroupLink.Count > 0)
                    {
                        objdbmlUserGroupLink.Clear();
                    }
                    // Moves keyboard focus back to the tree after the selection update.
                    gridView.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdUserGrpLoaded(object obj)
        {
            try
            {
                // Stores the tree control in treUserGroup; any other parameter fails the cast.
                treUserGroup = (TreeListControl)obj;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdMouseDoubleClickOffice(MouseButtonEventArgs objparameter)
        {
            try
            {
                if (objparameter != null)
                {
                    //Check Validation
                    if (!CheckValidate())
                    {
                        return;
                    }
                    // Asks for the users already linked to the selected group and office; the
                    // reply fills the link grid in UserGetByUserGroupIdOfficeIdCompleted.
                    Agent.UserGetByUserGroupIdOfficeId(objdbmlUserGroupRow.UserGroupId,  objdbmlOfficeRow.OfficeId, UserGetByUserGroupIdOfficeIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region [Module ViewTitle]
        public string ViewTitle
        {
            get
            {
                return _ViewTitle;
            }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }
        #endregion

        #region [INavigationAware BusinessProcess]

        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        #region IConfirmNavigationRequest Members

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before navigating away; passing true to continuationCallback lets
        /// navigation go on, false cancels it.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if(ConfirmNavigation==false)

                continuationCallback(true);

            else
            {
                // Raise shows the confirmation through whatever the view attached to
                // NavigationInteractionRequest, and the user's Confirmed answer goes straight back
                // to Prism.
                this.navigationInteractionRequest.Raise(
                                         new Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation
                                         {
                                             Content = "Proceed with navigation?",
                                             Title = "Confirm Navigation"
                                         },
                                         c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Returning true makes Prism reuse this existing instance for any navigation request to
        /// the view instead of creating a new one.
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
            // Without a BusinessProcessId parameter nothing changes, so the title and CurrentItem
            // keep their previous values.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int key;
                // TryParse leaves key at 0 when id is not a whole number, so BusinessProcessId
                // becomes 0 in that case.
                int.TryParse(id, out key);
                BusinessProcessId = key;

                this.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Title rule: with ViewTitleHindi "A" and ViewTitle "B" the title is "A / B"; with
                // only "B" it is "B"; with both empty it falls back to BusinessProcessName.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                // CurrentItem is announced by name after the title is set, so bindings read it
                // again.
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion

        #endregion ------------------------

        #region  --[ Service Events Handler ]--

        #region [OfficeService]
        private void OfficeGetAllCompleted(object sender, OfficeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlOffice obj = e.Result;
                // Status 1 and 50 both count as success in the load, insert and edit handlers; any
                // other status shows its Status text as an error and leaves the collection
                // unchanged.
                if (obj.objdbmlStatus.StatusId == 1 || obj.objdbmlStatus.StatusId == 50)
                {
                    this.objdbmlOffice = obj.objdbmlOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGetAllCompleted(object sender, UserGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUser obj = e.Result;
                if (obj.objdbmlStatus.StatusId == 1 || obj.objdbmlStatus.StatusId == 50)
                {
                    this.objdbmlUser = obj.objdbmlUser;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGroupGetAllCompleted(object sender, UserGroupGetAllCompletedEventArgs e)
        {
            
            try
            {
                returndbmlUserGroup obj = e.Result;
                if (obj.objdbmlStatus.StatusId == 1 || obj.objdbmlStatus.StatusId == 50)
                {
                    // A new collection replaces the old one, so a row object still held in
                    // objdbmlUserGroupRow is no longer part of the tree.
                    this.objdbmlUserGroup = obj.objdbmlUserGroup;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        private void UserGroupInsertCompleted(object sender, UserGroupInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlUserGroup obj = e.Result;
                CanEditColumn = false;
                // The reply carries the whole group list, which replaces the tree instead of
                // adding only the new row.
                if (obj.objdbmlStatus.StatusId == 1 || obj.objdbmlStatus.StatusId == 50)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroup = obj.objdbmlUserGroup;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGroupEditCompleted(object sender, UserGroupEditCompletedEventArgs e)
        {
            try
            {
                returndbmlUserGroup obj = e.Result;
                CanEditColumn = false;
                if (obj.objdbmlStatus.StatusId == 1 || obj.objdbmlStatus.StatusId == 50)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroup = obj.objdbmlUserGroup;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGroupDeleteCompleted(object sender, UserGroupDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlUserGroup obj = e.Result;
                // Delete accepts only status 1, unlike the load, insert and edit handlers, which
                // also accept 50.
                if (obj.objdbmlStatus.StatusId == 1)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroup = obj.objdbmlUserGroup;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGetByUserGroupIdOfficeIdCompleted(object sender, UserGetByUserGroupIdOfficeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlUser obj = e.Result;
                CanEditColumn = false;
                if (obj.objdbmlStatus.StatusId == 1)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroupLink = obj.objdbmlUser;
                    // An empty list is still assigned, clearing the link grid, and then the
                    // message says no links exist; a null list is assigned without a message.
                    if (objdbmlUserGroupLink != null && objdbmlUserGroupLink.Count == 0)
                    {
                        commonStatic.MessageBoxInformation("User's role is not available");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGroupLinkInsertCompleted(object sender, UserGroupLinkInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlUser obj = e.Result;
                CanEditColumn = false;
                // The returned user list replaces the link grid; only status 1 counts as success
                // here.
                if (obj.objdbmlStatus.StatusId == 1)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroupLink = obj.objdbmlUser;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void UserGroupLinkDeleteCompleted(object sender, UserGroupLinkDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlUser obj = e.Result;
                CanEditColumn = false;
                // After a delete the service returns the users still linked, and they replace the
                // link grid.
                if (obj.objdbmlStatus.StatusId == 1)
                {
                    //Refresh Grid View
                    this.objdbmlUserGroupLink = obj.objdbmlUser;
                }
                else
                {
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion [OfficeService]
        #endregion ------------------------
    }
}
