/*
 * Acts as a Prism navigation target. It reads a BusinessProcessId from the navigation parameters
 * and selects the matching entry in commonStatic.dbmlBusinessProcessList as CurrentItem. When
 * ConfirmNavigation is true, leaving the view first raises a confirmation on
 * NavigationInteractionRequest, and the answer decides whether Prism continues.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using Common;
using MasterModule.Services;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Reflection;
namespace MasterModule.ViewModels
{
    public class VendorViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        #region Private variable declaration
        /// <summary>
        /// Created once in the constructor. ConfirmNavigationRequest raises it, and
        /// NavigationInteractionRequest exposes it for binding.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private int _businessProcessId;
        private bool _confirmNavigation;
        #endregion

        #region Constructor
        public VendorViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

            }
            catch (Exception ex)
            {
                // A failure during construction is reported with the assembly, class and method
                // names plus the exception message, and is not rethrown, so the instance is still
                // created.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());            }


        }
        #endregion

        #region Properties
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        /// <summary>
        /// When this is false, ConfirmNavigationRequest lets navigation proceed without asking.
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
        #endregion

        #region Methods
        /// <summary>
        /// Prism calls this before navigating away; the continuation must be called with true to
        /// continue or false to cancel. With ConfirmNavigation set, the callback waits until the
        /// confirmation is answered and then receives its Confirmed value.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                navigationInteractionRequest.Raise(new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                }, c => { continuationCallback(c.Confirmed); });
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this existing instance for every request to the view
        /// instead of creating a new one, so OnNavigatedTo runs again on the same object.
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
            int id;
            // For example, a request carrying BusinessProcessId=7 sets BusinessProcessId to 7 and
            // CurrentItem to the list entry with id 7. A missing or empty value leaves both
            // properties as they were.
            var id1 = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id1))
            {
                Int32.TryParse(id1, out id);
                BusinessProcessId = id;
                // FirstOrDefault yields the default value when no entry has this id.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id1));
                // Raised by name so bindings on CurrentItem refresh after the reassignment.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
