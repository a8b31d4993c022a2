/*
 * View model behind a Prism region view that shows a business process chosen by navigation. When
 * navigated to, it reads the "BusinessProcessId" parameter, stores it, and sets CurrentItem to the
 * matching entry in the shared static business process list. When navigating away,
 * ConfirmNavigation decides whether to continue at once or to ask the user first through an
 * interaction request that the view is bound to.
 */
using System;
using System.Linq;
using Common;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using MasterModule.Services;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.Reflection;
using Common.SmartePDSService;
using System.ServiceModel;
using System.Windows.Threading;
using System.Windows;
using System.Transactions;
using GalaSoft.MvvmLight.Messaging;


namespace MasterModule.ViewModels
{
    public class CommodityInstitutionGroupViewModel : VMbase, IConfirmNavigationRequest
    {


        

        /// <summary>
        /// Exposed through NavigationInteractionRequest so the view can show the confirmation
        /// dialog when ConfirmNavigationRequest raises it.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        private int _businessProcessId;
        private bool _confirmNavigation;

       

        /// <summary>
        /// The injected services are not stored. Any exception is shown through the message box
        /// handler, with this assembly, class and method named.
        /// </summary>
        public CommodityInstitutionGroupViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged<int>(() => BusinessProcessId);
            }
        }

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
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
        #region New Navigation API
        /// <summary>
        /// When ConfirmNavigation is false, navigation continues at once. Otherwise the dialog's
        /// Confirmed value is passed on, so cancelling the dialog stops the navigation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
        }

        /// <summary>
        /// Returning true makes the region reuse this instance for every navigation request, so
        /// OnNavigatedTo runs again on the existing view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        #endregion

        #region Old Navigation API
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }

        #endregion

     
        public void OnNavigatedTo(NavigationContext navigationContext)
        {



            string id = navigationContext.Parameters["BusinessProcessId"];

            // A missing or empty parameter leaves BusinessProcessId and CurrentItem unchanged.
            if (!string.IsNullOrEmpty(id))
            {

                int cid;
                // A value that fails to parse, such as "abc", leaves cid at 0, so the lookup then
                // searches for id 0.
                int.TryParse(id, out cid);



                BusinessProcessId = cid;

                // FirstOrDefault gives null when no entry matches.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == cid);

                RaisePropertyChanged("CurrentItem");

            }
        }
    }
}
