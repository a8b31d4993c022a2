/*
 * Lists, adds and edits users through the master WCF agent. The constructor starts four
 * independent loads (user groups, employees, office type properties and users), and only the user
 * load clears isBusy. The fields bind to objdbmlUserRow, which is always a copy of the focused
 * user or a new one, so the grid's items change only when a saved list comes back. Save validates,
 * asks for confirmation and sends an insert or an edit; UserSaved then replaces the list,
 * refocuses the saved user and closes the fields. While a mode flag is set, focus changes in the
 * grid do not touch the fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model for the user screen: the users are listed in the grid, the focused one is shown in the
    /// fields, and Add or Edit opens the fields until Save or Cancel. Focus requests go to the view through the
    /// DevExpress messenger with the token "UserViewModel".
    /// </summary>
    public class UserViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Variable Declaration
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Focus messages go out under this token, so only recipients registered for it receive the
        /// control names.
        /// </summary>
        private const string strFocusToken = "UserViewModel";
        /// <summary>
        /// Add and edit mode: at most one is true. Save does nothing while both are false, and
        /// oncmdFocusedRowChanged leaves the fields alone while either is true.
        /// </summary>
        private bool blnAdd = false;
        private bool blnEdit = false;
        private bool _isBusy = false;
        private string _ViewTitle = "";
        /// <summary>
        /// Set only from the navigation parameter; 0 when the parameter is not a number.
        /// </summary>
        private int _businessProcessId;
        private bool _confirmNavigation;
        private bool _IsEnabledControl = false;
        private bool _IsAddEnable = true;
        private bool _IsEditEnable = false;
        private bool _IsSaveEnable = false;
        private bool _IsCancelEnable = false;
        /// <summary>
        /// Held apart from the user object and compared with its Password in CheckValidate;
        /// ShowSelectedUser seeds it with the stored password, and Add clears it.
        /// </summary>
        private string _strConfirmPassword = string.Empty;
        private ObservableCollection<dbmlUser> _listUser = new ObservableCollection<dbmlUser>();
        private ObservableCollection<dbmlUserGroup> _listUserGroup = new ObservableCollection<dbmlUserGroup>();
        private ObservableCollection<dbmlEmployee> _listEmployee = new ObservableCollection<dbmlEmployee>();
        private ObservableCollection<dbmlProperties> _listPortalLoginType = new ObservableCollection<dbmlProperties>();
        /// <summary>
        /// Starts as an empty user, so the fields have an object to bind to before any user is
        /// focused.
        /// </summary>
        private dbmlUser _objdbmlUserRow = new dbmlUser();
        /// <summary>
        /// The focused grid item itself, updated on every focus change even during add or edit;
        /// ShowSelectedUser copies it, and IsEditEnable depends on it being non-null.
        /// </summary>
        private dbmlUser _objdbmlUserSelectedRow;
        #endregion

        #region Properties
        public Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent Agent { get; set; }

        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; RaisePropertyChanged(() => BusinessProcessId); }
        }

        /// <summary>The fields are open only while a user is added or edited.</summary>
        public bool IsEnabledControl
        {
            get { return _IsEnabledControl; }
            set { _IsEnabledControl = value; RaisePropertyChanged("IsEnabledControl"); }
        }

        public bool IsAddEnable
        {
            get { return _IsAddEnable; }
            set { _IsAddEnable = value; RaisePropertyChanged("IsAddEnable"); }
        }

        public bool IsEditEnable
        {
            get { return _IsEditEnable; }
            set { _IsEditEnable = value; RaisePropertyChanged("IsEditEnable"); }
        }

        public bool IsSaveEnable
        {
            get { return _IsSaveEnable; }
            set { _IsSaveEnable = value; RaisePropertyChanged("IsSaveEnable"); }
        }

        public bool IsCancelEnable
        {
            get { return _IsCancelEnable; }
            set { _IsCancelEnable = value; RaisePropertyChanged("IsCancelEnable"); }
        }

        public string strConfirmPassword
        {
            get { return _strConfirmPassword; }
            set { _strConfirmPassword = value; RaisePropertyChanged("strConfirmPassword"); }
        }

        public ObservableCollection<dbmlUser> listUser
        {
            get { return _listUser; }
            set { _listUser = value; RaisePropertyChanged("listUser"); }
        }

        /// <summary>The user types are the user groups (roles).</summary>
        public ObservableCollection<dbmlUserGroup> listUserGroup
        {
            get { return _listUserGroup; }
            set { _listUserGroup = value; RaisePropertyChanged("listUserGroup"); }
        }

        public ObservableCollection<dbmlEmployee> listEmployee
        {
            get { return _listEmployee; }
            set { _listEmployee = value; RaisePropertyChanged("listEmployee"); }
        }

        /// <summary>The portal login types are the office types the user logs in for.</summary>
        public ObservableCollection<dbmlProperties> listPortalLoginType
        {
            get { return _listPortalLoginType; }
            set { _listPortalLoginType = value; RaisePropertyChanged("listPortalLoginType"); }
        }

        /// <summary>The user the fields show: a copy of the focused user, or the new one.</summary>
        public dbmlUser objdbmlUserRow
        {
            get { return _objdbmlUserRow; }
            set { _objdbmlUserRow = value; RaisePropertyChanged("objdbmlUserRow"); }
        }

        public dbmlUser objdbmlUserSelectedRow
        {
            get { return _objdbmlUserSelectedRow; }
            set { _objdbmlUserSelectedRow = value; RaisePropertyChanged("objdbmlUserSelectedRow"); }
        }
        #endregion

        #region Command
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        #endregion

        #region Constructor
        public UserViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // isBusy stays true until UserGetAllCompleted runs; the catch clears it when the
                // loads cannot even be started, since then no callback would.
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                OnLoad();
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Methods
        private void OnLoad()
        {
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdSave = new DelegateCommand<object>(oncmdSave);
            cmdCancel = new DelegateCommand<object>(oncmdCancel);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);

            // The four requests do not wait for each other, and their callbacks may come in any
            // order; the lookups can still arrive after the user list has cleared isBusy.
            Agent.UserGroupGetAll(UserGroupGetAllCompleted);
            Agent.EmployeeGetAll(EmployeeGetAllCompleted);
            // The portal login types are the properties of the office type property type id that
            // CommonHardCodeFunctions supplies.
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetOfficeTypePropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);
            Agent.UserGetAll(UserGetAllCompleted);
        }

        private void SetFocus(string strControlName)
        {
            // Sends the control's name through the DevExpress default messenger under
            // strFocusToken.
            DevExpress.Xpf.Mvvm.Messenger.Default.Send<string>(strControlName, strFocusToken);
        }

        /// <summary>Add and Edit open the fields; Save and Cancel close them again.</summary>
        private void EnableDisableControl(bool blnOpen)
        {
            IsEnabledControl = blnOpen;
            IsAddEnable = !blnOpen;
            // Edit is offered only while the fields are closed and a user is focused: closing with
            // no user focused leaves Add on and Edit, Save and Cancel off.
            IsEditEnable = !blnOpen && objdbmlUserSelectedRow != null;
            IsSaveEnable = blnOpen;
            IsCancelEnable = blnOpen;
        }

        /// <summary>The fields show a copy, so that Cancel leaves the listed user as it was.</summary>
        private void ShowSelectedUser()
        {
            dbmlUser objdbmlUser = new dbmlUser();
            // With no focused user, the fields show a blank dbmlUser.
            if (objdbmlUserSelectedRow != null)
            {
                GeneralColl<dbmlUser>.CopyObject(objdbmlUserSelectedRow, objdbmlUser);
            }
            objdbmlUserRow = objdbmlUser;
            // Seeding the confirmation with the stored password lets an edit that leaves the
            // password alone pass the match check in CheckValidate.
            strConfirmPassword = objdbmlUser.Password;
        }

        /// <summary>Returns true when another user already signs in with this login id (case is ignored).</summary>
        private bool LoginIdDuplicacy(string strLoginId)
        {
            bool blnDuplicacy = false;
            try
            {
                // Compares upper-cased ids and skips the user being edited by UserId, so keeping
                // one's own login id is not a duplicate; for example, CLERK1 in the fields matches
                // a listed clerk1. Only the list loaded on this screen is searched.
                blnDuplicacy = listUser.Any(t => t.LoginId != null && t.LoginId.ToUpper() == strLoginId.ToUpper() && t.UserId != objdbmlUserRow.UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicacy;
        }

        /// <summary>Checks the fields in their order on the screen; the first missing one gets the focus.</summary>
        private bool CheckValidate()
        {
            // A UserGroupId of 0 counts as no user type chosen; EmployeeId is nullable, and both
            // null and 0 are refused.
            if (objdbmlUserRow.UserGroupId == 0)
            {
                commonStatic.MessageBoxInformation("Please select \"User Type\".");
                SetFocus("lkpUserType");
                return false;
            }
            if (objdbmlUserRow.EmployeeId == null || objdbmlUserRow.EmployeeId == 0)
            {
                commonStatic.MessageBoxInformation("Please select \"Employee\".");
                SetFocus("lkpEmployee");
                return false;
            }
            if (string.IsNullOrEmpty(objdbmlUserRow.UserName))
            {
                commonStatic.MessageBoxInformation("Please enter \"User Name\".");
                SetFocus("txtUserName");
                return false;
            }
            if (string.IsNullOrEmpty(objdbmlUserRow.LoginId))
            {
                commonStatic.MessageBoxInformation("Please enter \"Login Id\".");
                SetFocus("txtLoginId");
                return false;
            }
            // The duplicate test comes after the empty test, so LoginIdDuplicacy never sees a null
            // or empty login id.
            if (LoginIdDuplicacy(objdbmlUserRow.LoginId))
            {
                commonStatic.MessageBoxInformation("Duplicate \"Login Id\" is not Allow");
                SetFocus("txtLoginId");
                return false;
            }
            if (string.IsNullOrEmpty(objdbmlUserRow.Password))
            {
                commonStatic.MessageBoxInformation("Please enter \"Password\".");
                SetFocus("txtPassword");
                return false;
            }
            // The comparison is exact and case-sensitive: Abc against abc fails.
            if (objdbmlUserRow.Password != strConfirmPassword)
            {
                commonStatic.MessageBoxInformation("Confirm password not match");
                SetFocus("txtConfirmPassword");
                return false;
            }
            if (objdbmlUserRow.StartDate == null)
            {
                commonStatic.MessageBoxInformation("Please select \"Start Date\".");
                SetFocus("dtStartDate");
                return false;
            }
            // End Date is optional; the same day as Start Date passes, and a day earlier fails.
            if (objdbmlUserRow.EndDate != null && objdbmlUserRow.EndDate < objdbmlUserRow.StartDate)
            {
                commonStatic.MessageBoxInformation("\"End Date\" must not be before \"Start Date\".");
                SetFocus("dtEndDate");
                return false;
            }
            return true;
        }
        #endregion

        #region Command Methods
        private void oncmdAdd(object obj)
        {
            try
            {
                blnAdd = true;
                blnEdit = false;
                // A new user starts with today's date, with the time stripped, as its Start Date.
                objdbmlUserRow = new dbmlUser { StartDate = DateTime.Now.Date };
                strConfirmPassword = string.Empty;
                EnableDisableControl(true);
                SetFocus("lkpUserType");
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
                if (objdbmlUserSelectedRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select a user.");
                    return;
                }
                blnAdd = false;
                blnEdit = true;
                // Edit works on a fresh copy of the focused user, so values typed into the fields
                // reach the grid only through a saved list.
                ShowSelectedUser();
                EnableDisableControl(true);
                SetFocus("txtUserName");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdSave(object obj)
        {
            try
            {
                // Save outside add or edit mode does nothing; a failed check has already shown its
                // message and moved the focus.
                if (!(blnAdd || blnEdit) || !CheckValidate())
                {
                    return;
                }
                // Declining leaves the fields open with the typed values, so Save can be pressed
                // again.
                if (commonStatic.MessageBoxConfirmation(blnAdd ? "Do you want to Save" : "Do you want to Update") != MessageBoxResult.Yes)
                {
                    return;
                }
                // UpdateDate keeps the full current time here, not just the date.
                objdbmlUserRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlUserRow.UpdateDate = DateTime.Now;
                // isBusy is cleared by the insert or edit callback in its finally block, or by the
                // catch below if the call cannot be started.
                isBusy = true;
                if (blnAdd)
                {
                    // An insert always goes out with UserId 0, so its callback cannot find the new
                    // user by id.
                    objdbmlUserRow.UserId = 0;
                    Agent.UserInsert(objdbmlUserRow, UserInsertCompleted);
                }
                else
                {
                    Agent.UserEdit(objdbmlUserRow, UserEditCompleted);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdCancel(object obj)
        {
            try
            {
                // Cancel throws away the typed values by copying the focused user again; after a
                // focus change during edit, that is the newly focused user, not the one being
                // edited.
                blnAdd = blnEdit = false;
                ShowSelectedUser();
                EnableDisableControl(false);
                SetFocus("btnAdd");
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
                // Only the user list is reloaded; isBusy is not raised here, though the callback
                // clears it.
                Agent.UserGetAll(UserGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>While a user is added or edited the fields keep their values; otherwise they follow the grid.</summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                // The focused user is recorded even during add or edit, while the fields keep
                // objdbmlUserRow; since Save sends objdbmlUserRow, an edit still saves the user
                // that was copied.
                objdbmlUserSelectedRow = (dbmlUser)obj.NewRow;
                if (!blnAdd && !blnEdit)
                {
                    ShowSelectedUser();
                    EnableDisableControl(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region WCF
        private void UserGetAllCompleted(object sender, UserGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUser res = e.Result;
                // A StatusId of 1 replaces listUser; any other value shows the returned Status
                // text. isBusy is cleared in finally whatever the outcome.
                if (res.objdbmlStatus.StatusId == 1)
                {
                    listUser = res.objdbmlUser;
                }
                else
                {
                    commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// The lookup callbacks follow one pattern: a StatusId of 1 replaces the list, and anything
        /// else shows Status. None of them touches isBusy.
        /// </summary>
        private void UserGroupGetAllCompleted(object sender, UserGroupGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUserGroup res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    listUserGroup = res.objdbmlUserGroup;
                }
                else
                {
                    commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void EmployeeGetAllCompleted(object sender, EmployeeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    listEmployee = res.objdbmlEmployee;
                }
                else
                {
                    commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties res = e.Result;
                if (res.objdbmlStatus.StatusId == 1)
                {
                    listPortalLoginType = res.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(res.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Insert and edit answer the whole list; the saved user is focused and shown closed.</summary>
        private void UserSaved(returndbmlUser res, Func<dbmlUser, bool> savedUser)
        {
            // listUser is replaced first so the search runs on the new list.
            // objdbmlUserSelectedRow is set before ShowSelectedUser copies it and before
            // EnableDisableControl reads it for IsEditEnable. If no user matches, the fields go
            // blank and Edit stays off. A failed save keeps the mode and the fields open for
            // another try.
            if (res.objdbmlStatus.StatusId == 1)
            {
                listUser = res.objdbmlUser;
                objdbmlUserSelectedRow = listUser.LastOrDefault(savedUser);
                blnAdd = blnEdit = false;
                ShowSelectedUser();
                EnableDisableControl(false);
                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                SetFocus("btnAdd");
            }
            else
            {
                commonStatic.MessageBoxError(res.objdbmlStatus.Status);
            }
        }

        private void UserInsertCompleted(object sender, UserInsertCompletedEventArgs e)
        {
            try
            {
                // The login id is read from the fields before UserSaved replaces them; the match
                // is case-sensitive, and LastOrDefault takes the last of several matches.
                string strLoginId = objdbmlUserRow.LoginId;
                UserSaved(e.Result, u => u.LoginId == strLoginId);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        private void UserEditCompleted(object sender, UserEditCompletedEventArgs e)
        {
            try
            {
                // An edit keeps its UserId, so the saved user is found by id.
                int intUserId = objdbmlUserRow.UserId;
                UserSaved(e.Result, u => u.UserId == intUserId);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        #endregion

        #region Navigation
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // With ConfirmNavigation false, navigation goes on at once; otherwise the user's
            // answer in the Confirmation is passed to Prism's continuation.
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for each navigation to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intId;
                // A non-numeric parameter leaves intId at 0 after TryParse; CurrentItem becomes
                // the first process in commonStatic.dbmlBusinessProcessList with that id.
                int.TryParse(id, out intId);
                BusinessProcessId = intId;
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == intId);
                // Both titles set gives A / B, with ViewTitleHindi first; with only one set, that
                // one is used, and with neither the title falls back to BusinessProcessName.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
