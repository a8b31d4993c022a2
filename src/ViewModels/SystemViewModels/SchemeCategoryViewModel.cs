/*
 * View model for a scheme-category screen. Its constructor starts two service requests through a
 * MasterWCFagent: one for all scheme categories and one for the properties of property type 57.
 * Each request has its own completion handler, which fills a bindable collection when the returned
 * status id is 1. When the screen is navigated to, OnNavigatedTo reads the BusinessProcessId
 * parameter, finds that business process in commonStatic.dbmlBusinessProcessList and builds
 * ViewTitle from it. Leaving the screen asks the user first only if ConfirmNavigation is true.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using CommonServiceLocator;
using Unity;
using MasterModule.Services;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace MasterModule.ViewModels.SystemViewModels
{
    public class SchemeCategoryViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        MasterWCFagent Agent = new MasterWCFagent();
       
        private int _intbusinessProcessId;
        private bool _AllowGridEdit = false;
        public SchemeCategoryViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // Results come back later through the handler methods, so both lists stay null
                // until their handlers have assigned them.
                Agent.SchemeCategoryGetAll(SchemeCategoryGetAllCompleted);
                Agent.PropertiesGetByPropertyTypeId(57, PropertiesGetByPropertyTypeIdCompleted);
            }
            catch (Exception ex)
            {
                // Reports the assembly name, class name, method name and exception message
                // together, so the failure can be traced to this constructor.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public int intBusinessProcessId { get { return _intbusinessProcessId; } set { _intbusinessProcessId = value; RaisePropertyChanged(() => intBusinessProcessId); } }
        /// <summary>
        /// Starts false, so bound grids are read-only until something sets it to true.
        /// </summary>
        public bool AllowGridEdit { get { return _AllowGridEdit; } set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); } }
        private string _ViewTitle = "";
        public string ViewTitle { get { return _ViewTitle; } set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); } }

        //Get Properties By PropertyTypeId
        #region objdbmlPropertyList
        private ObservableCollection<dbmlProperties> _objdbmlPropertyList;
        public ObservableCollection<dbmlProperties> objdbmlPropertyList
        {
            set
            {
                _objdbmlPropertyList = value;
                RaisePropertyChanged("objdbmlPropertyList");
            }
            get
            {
                return _objdbmlPropertyList;
            }
        }
        #endregion

        //Get All Scheme Category
        #region objdbmlSchemeCategoryList
        private ObservableCollection<dbmlSchemeCategory> _objdbmlSchemeCategoryList;
        public ObservableCollection<dbmlSchemeCategory> objdbmlSchemeCategoryList
        {
            set
            {
                _objdbmlSchemeCategoryList = value;
                RaisePropertyChanged("objdbmlSchemeCategoryList");

            }
            get
            {
                return _objdbmlSchemeCategoryList;
            }
        }

        /// <summary>
        /// Receives the scheme-category result and replaces the whole list instead of merging into
        /// it, so bindings see one change notification.
        /// </summary>
        private void SchemeCategoryGetAllCompleted(object sender, SchemeCategoryGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlSchemeCategory returndbmlSchemeCategoryObj;
                returndbmlSchemeCategoryObj = e.Result;

                // A status id of 1 means success; any other status shows the server's status text
                // in an error box and keeps the previous list.
                if (returndbmlSchemeCategoryObj.objdbmlStatus.StatusId == 1)
                {
                    objdbmlSchemeCategoryList = returndbmlSchemeCategoryObj.objdbmlSchemeCategory;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlSchemeCategoryObj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        private bool _confirmNavigation;

        /// <summary>
        /// Defaults to false, which lets navigation away from the screen go ahead without a prompt.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }


        /// <summary>
        /// Prism calls this before navigating away. The continuation must be called exactly once.
        /// With confirmation on, the answer from the Confirmation dialog is passed to it. Otherwise
        /// true is passed at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(new Confirmation() { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                        c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view instead
        /// of creating a new one, so OnNavigatedTo runs again on the same object.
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
            // An absent or empty parameter skips the whole block, leaving the title and business
            // process id as they were.
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                int businessProcessId = 0;
                // If the text is not an integer, TryParse sets businessProcessId to 0, and that 0
                // is what gets stored.
                int.TryParse(id, out businessProcessId);
                intBusinessProcessId = businessProcessId;

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
               
                // Uses both titles when both are present. For example, Hindi "A" and English "B"
                // give "A / B".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    // Falls back first to the Hindi title, then to the English title, and finally
                    // to BusinessProcessName when both titles are empty.
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                // Raised by name, so views bound to CurrentItem refresh after the lookup above.
                RaisePropertyChanged("CurrentItem");


            }
        }


        #region Get Properties By PropertyTypeId
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties returndbmlPropertiesObj = e.Result;
                // Only status id 1 updates the property list. Any other status leaves it unchanged
                // and shows no message, unlike the scheme-category handler.
                if (returndbmlPropertiesObj.objdbmlStatus.StatusId == 1)
                {
                    objdbmlPropertyList = returndbmlPropertiesObj.objdbmlProperties;
                }
                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion


    }

    

}
