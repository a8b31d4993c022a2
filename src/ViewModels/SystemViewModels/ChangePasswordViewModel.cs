/*
 * Backs a change-password screen: the constructor creates a service agent and wires the save,
 * cancel and validation commands, and the view binds to the old, new and confirm password strings.
 * Save checks the typed values, puts the confirm password into a fresh dbmlUser and sends it
 * through Agent.UserEditPassword, whose asynchronous callback reports the server status in a
 * message box. On navigation the BusinessProcessId parameter picks an entry from the shared
 * commonStatic.dbmlBusinessProcessList to build the bilingual title. Leaving the view goes through
 * ConfirmNavigationRequest, which prompts only when ConfirmNavigation is true.
 */
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Reflection;
using System.Xml.Serialization;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Commands;
using Common.ServiceAgent.MasterWCFAgent;
using DevExpress.Xpf.Core;

namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Implements Prism's IConfirmNavigationRequest, so the region manager asks this instance
    /// before navigating away from the view.
    /// </summary>
    public class ChangePasswordViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; this.RaisePropertyChanged(() => BusinessProcessId); }

        }
        
        /// <summary>
        /// Created once in the constructor and raised only by ConfirmNavigationRequest; the view
        /// reaches it through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// The setter raises no change notification, so replacing the agent is invisible to
        /// bindings; oncmdCPSave always calls whatever instance is current.
        /// </summary>
        public Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        /// <summary>
        /// Notification uses the literal name, so a rename must update the string too or bindings
        /// stop refreshing.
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
        /// Starts as string.Empty and is sent unchanged as the old password; Cancel resets it.
        /// </summary>
        public string strOldPassword
        {
            get { return _strOldPassword; }
            set
            {
                _strOldPassword = value;
                RaisePropertyChanged("strOldPassword");
            }
        }

        /// <summary>
        /// Save compares this against string.Empty exactly, so only a truly empty string blocks it
        /// and a whitespace-only value passes.
        /// </summary>
        public string strNewPassword
        {
            get { return _strNewPassword; }
            set
            {
                _strNewPassword = value;
                RaisePropertyChanged("strNewPassword");
            }
        }

        public string strConfirmPassword
        {
            get { return _strConfirmPassword; }
            set
            {
                _strConfirmPassword = value;
                RaisePropertyChanged("strConfirmPassword");
            }
        }
        public string lblTitle
        {
            get { return _lblTitle; }
            set
            {
                _lblTitle = value;
                RaisePropertyChanged("lblTitle");
            }
        }
        /// <summary>
        /// Replaced by a new instance on every save, and CheckValidate compares its Password.
        /// </summary>
        public Common.SmartePDSService.dbmlUser objdbmlUserRow
        {
            get { return _objdbmlUserRow; }
            set { _objdbmlUserRow = value; RaisePropertyChanged("objdbmlUserRow"); }
        }

        /// <summary>
        /// Built in ButtonInit and bound to the DevExpress editor's validation event for the
        /// confirm box.
        /// </summary>
        public RelayCommand<DevExpress.Xpf.Editors.ValidationEventArgs>
      cmdtxtConfirmPasswordValidateCommand { get; private set; }

        bool _isBusy = false;
        private int _businessProcessId;
        private string _strOldPassword = string.Empty;
        private string _strNewPassword = string.Empty;
        private string _strConfirmPassword = string.Empty;
        private Common.ServiceAgent.MasterWCFAgent.IMasterWCFagent _Agent;
        private string _lblTitle;
        private dbmlUser _objdbmlUserRow;

        /// <summary>
        /// Constructor Method
        /// </summary>
        public ChangePasswordViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // Any exception here is shown in a message box instead of propagating, so the object
            // still exists with whatever was assigned before the failure.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                // Bound commands stay null until this runs, so buttons bound to them would do
                // nothing.
                ButtonInit();
            }
            catch (Exception ex)
            {
                // The handler receives the assembly name, the class name, the method name and the
                // exception message.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, and Trim then treats "   " as
        /// empty too, so both mark the editor invalid.
        /// </summary>
        private void OncmdtxtConfirmPasswordValidateCommand(DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            try
            {
                if (Convert.ToString(e.Value).Trim() == string.Empty)
                {
                    e.IsValid = false;                   
                    e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    e.ErrorContent = "Please enter Confirm Password";
                }
                else
                {
                    // Setting the valid state explicitly clears an error left over from an earlier
                    // failed check.
                    e.IsValid = true;
                    e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;
                    e.ErrorContent = "";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Returns true when no row exists; with row Password "abc" and confirm "abd" it shows a
        /// message and returns false.
        /// </summary>
        private bool CheckValidate()
        {
            if (objdbmlUserRow != null)
            {
                if (objdbmlUserRow.Password != strConfirmPassword)
                {
                    commonStatic.MessageBoxInformation("\"Password\" not match with \"Confirm Password\" ");
                    return false;
                }
            }
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                // The query parameter arrives as a string, so a missing parameter skips the title
                // step entirely.
                string id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    // Convert.ToInt32 runs inside the lambda, so a non-numeric id throws
                    // FormatException on the first item; no match leaves CurrentItem null and the
                    // title step then throws, and both end in the catch below.
                    CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                    RaisePropertyChanged("CurrentItem");

                    // Hindi "A" and English "B" give "A / B"; only Hindi gives "A"; otherwise
                    // ViewTitle is used even when it is null.
                    if (CurrentItem.ViewTitleHindi != null && CurrentItem.ViewTitle != null)
                    {
                        lblTitle = CurrentItem.ViewTitleHindi + " / " +CurrentItem.ViewTitle ;
                    }
                    else if (CurrentItem.ViewTitleHindi != null)
                    {
                        lblTitle = CurrentItem.ViewTitleHindi;
                    }
                    else
                    {
                        lblTitle = CurrentItem.ViewTitle;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the method name is shown; the exception details are not displayed.
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString());
            }
        }

        #region Button Region
        public ICommand cmdChangePwd { get; private set; }
        public ICommand cmdCPSave { get; private set; }
        public ICommand cmdCPCancel { get; private set; }  
        public ICommand cmdRefresh { get; private set; }
      
        /// <summary>
        /// Each command wraps one private handler of this class.
        /// </summary>
        private void ButtonInit()
        {
            this.cmdCPSave = new WpfRichText.Ex.Commands.DelegateCommand<object>(this.oncmdCPSave);
            this.cmdCPCancel = new WpfRichText.Ex.Commands.DelegateCommand<object>(this.oncmdCPCancel);
            this.cmdtxtConfirmPasswordValidateCommand = new RelayCommand<DevExpress.Xpf.Editors.ValidationEventArgs>(this.OncmdtxtConfirmPasswordValidateCommand);
        }

        /// <summary>
        /// Clears all three fields through their setters so the bound boxes empty too; nothing is
        /// sent to the service.
        /// </summary>
        private void oncmdCPCancel(object obj)
        {
            strOldPassword = string.Empty;
            strConfirmPassword = string.Empty;
            strNewPassword = string.Empty;
        }

        private void oncmdCPSave(object obj)
        {
            try
            {
                // Either field being empty stops the save here with a single message.
                if (this.strNewPassword == string.Empty || this.strConfirmPassword==string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter password.");
                    return;
                }
                if (this.strNewPassword == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter new password.");
                    return;
                }
                // Plain string inequality is ordinal and case-sensitive, so "Abc" and "abc" are
                // rejected as different.
                if (this.strNewPassword != this.strConfirmPassword)
                {
                    commonStatic.MessageBoxInformation("Both Password not match, Please correct the Confirm Password");
                    return;
                }
                else
                {
                    objdbmlUserRow = new dbmlUser();
                    objdbmlUserRow.Password = strConfirmPassword;
                    // SecurityInfoClient.UserId goes in the first and fourth positions; the call
                    // returns before the outcome is known, which arrives later in
                    // UserEditPasswordCompleted.
                    Agent.UserEditPassword(SecurityInfoClient.UserId, strOldPassword, objdbmlUserRow.Password, SecurityInfoClient.UserId, UserEditPasswordCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Runs when the asynchronous call finishes; the password fields are left as typed in both
        /// branches.
        /// </summary>
        private void UserEditPasswordCompleted(object sender, UserEditPasswordCompletedEventArgs e)
        {
            try
            {
                // On a generated completion args type, reading Result rethrows a failed call's
                // error, which the catch then reports.
                returndbmlUser returnresult = e.Result;
                // StatusId 1 counts as success; any other value shows the server-supplied Status
                // text as an error.
                if (returnresult.objdbmlStatus.StatusId == 1)
                {
                    commonStatic.MessageBoxInformation("Password Successfully Change.");
                }
                else
                {
                    commonStatic.MessageBoxError(returnresult.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Gets the NavigationInteractionRequest who's Confirmation callback is invoked when <see cref="INavigationAware"/> navigation is pending.
        /// </summary>
        /// <value>Provides an <see cref="IInteractionRequest"/> instance.</value>
        public IInteractionRequest NavigationInteractionRequest { get { return this.navigationInteractionRequest; } }
        /// <summary>
        /// Defaults to false, so navigation proceeds without a prompt unless something sets it.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// Setter/Getter ConfirmNavigation
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Calls the continuationCallback with true allowing a navigation request if the value of ConfirmNavigation property is false.
        /// Otherwise raises the navigation interaction request and passes the user's answer to the continuationCallback.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">The callback to indicate whether or not to allow the navigation request.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // With ConfirmNavigation false the callback gets true at once, allowing navigation
            // without any dialog.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The user's Confirmed answer is passed straight to Prism, so cancelling the
                // dialog keeps the view in place.
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }

        /// <summary>
        /// Returns if this is a navigation target.
        /// This view model returns true to indicate it can be the target of navigation.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>true</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this existing instance for every navigation to the
            // view, so the entered field values survive re-navigation.
            return true;
        }

        /// <summary>
        /// This view model does not need to do anything when navigated from.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion //Navigation
    }

}
