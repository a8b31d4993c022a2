/*
 * Lets a user link properties to a business process and unlink them, through asynchronous calls to
 * one service agent. The constructor starts loading all business processes and the properties of
 * one property type. Selecting a business process rebuilds the visible link list from a
 * client-side cache of links, and double-clicking it fetches that process's links from the
 * service. Double-clicking a property inserts a link, and double-clicking a link deletes it. Each
 * completion callback checks the returned status, updates the cache and then rebuilds the visible
 * list for the selected process.
 */
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Implements Prism's navigation interfaces so the region manager can pass a business process
    /// id on arrival, and can optionally ask the user before leaving.
    /// </summary>
    public class BPAddTypePropertyLinkViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Created in the constructor and raised by ConfirmNavigationRequest; the view reaches it
        /// through NavigationInteractionRequest to show the confirmation dialog.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// One agent serves every service call here; each call takes a completion handler that
        /// later receives the result.
        /// </summary>
        private Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        private bool blnAdd = false;
        private bool blnEdit = false;
        private returndbmlBPAddTypePropertyLinkView objdreturndbmlBPAddTypePropertyLinkViewLocal;
        /// <summary>
        /// Hold the ids of the link sent for deletion, because the delete completion receives only
        /// a status. A second delete started before the first completes overwrites them.
        /// </summary>
        private int intDeleteBPId, intDeleteAddTypePropertyId;
        #region Constructor
        /// <summary>
        /// The injected services are not stored. isBusy is raised before the two asynchronous loads
        /// start. Only BusinessProcessGetAllCompleted clears it, so the busy state does not wait
        /// for the property load.
        /// </summary>
        public BPAddTypePropertyLinkViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                // The loaded properties fill objdbmlPropertyList; the PropertyId of the focused
                // one becomes the AddTypePropertyId of a new link.
                Agent.PropertiesGetByPropertyTypeId(56, PropertiesGetByPropertyTypeIdCompleted);
                // Commands are created only after both calls are issued. If either call throws,
                // the catch shows a message and the commands stay null.
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region Variable
        private bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }
        #endregion

        #region Model

        private bool _blnIsVisibleAddRefresh = true;
        public bool IsVisibleAddRefresh
        {
            get { return _blnIsVisibleAddRefresh; }
            set
            {
                _blnIsVisibleAddRefresh = value;
                this.RaisePropertyChanged("IsVisibleAddRefresh");
            }
        }
        private bool _blnIsVisibleOther = false;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                this.RaisePropertyChanged("IsVisibleOther");
            }

        }
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        private bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                this.RaisePropertyChanged("AllowGridEdit");
            }

        }
        private GridControl _Propgrd = new GridControl();
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        /// <summary>
        /// Set only from the navigation parameter in OnNavigatedTo. The link operations below key
        /// on objdbmlBussineProcessRow instead.
        /// </summary>
        int _businessProcessId;
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        private string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }
        private dbmlProperties _objdbmlPropertiesRow;
        public dbmlProperties objdbmlPropertiesRow
        {
            get { return _objdbmlPropertiesRow; }
            set
            {
                _objdbmlPropertiesRow = value;
                this.RaisePropertyChanged("objdbmlPropertiesRow");
            }
        }

        private ObservableCollection<dbmlBPAddTypePropertyLinkView> _objdbmlBPAddTypePropertyLinkViewListLocal = new ObservableCollection<dbmlBPAddTypePropertyLinkView>();
        public ObservableCollection<dbmlBPAddTypePropertyLinkView> objdbmlBPAddTypePropertyLinkViewListLocal
        {
            get { return _objdbmlBPAddTypePropertyLinkViewListLocal; }
            set
            {
                _objdbmlBPAddTypePropertyLinkViewListLocal = value;
            }
        }
        /// <summary>
        /// Links shown for the selected business process; the add handler also uses it for its
        /// duplicate check. Most paths fill it by passing this instance to CopyCollection, but
        /// RefreshModTypeLink first replaces it with the service's collection, which raises a
        /// change notification.
        /// </summary>
        private ObservableCollection<dbmlBPAddTypePropertyLinkView> _objdbmlBPAddTypePropertyLinkViewList = new ObservableCollection<dbmlBPAddTypePropertyLinkView>();
        public ObservableCollection<dbmlBPAddTypePropertyLinkView> objdbmlBPAddTypePropertyLinkViewList
        {
            get { return _objdbmlBPAddTypePropertyLinkViewList; }
            set
            {
                _objdbmlBPAddTypePropertyLinkViewList = value;
                this.RaisePropertyChanged("objdbmlBPAddTypePropertyLinkViewList");
            }
        }

        private dbmlBPAddTypePropertyLinkView _objdbmlBPAddTypePropertyLinkViewRow;
        public dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkViewRow
        {
            get { return _objdbmlBPAddTypePropertyLinkViewRow; }
            set
            {
                _objdbmlBPAddTypePropertyLinkViewRow = value;
                this.RaisePropertyChanged("objdbmlBPAddTypePropertyLinkViewRow");
            }
        }

        /// <summary>
        /// Cache of links for every business process fetched or inserted while this view model
        /// lives. It starts empty, so a process shows no links until they are fetched or added. The
        /// visible list is always rebuilt by filtering this cache on BPId.
        /// </summary>
        private ObservableCollection<dbmlBPAddTypePropertyLinkView> _objGlobaldbmlBPAddTypePropertyLinkViewList = new ObservableCollection<dbmlBPAddTypePropertyLinkView>();
        public ObservableCollection<dbmlBPAddTypePropertyLinkView> objGlobaldbmlBPAddTypePropertyLinkViewList
        {
            get { return _objGlobaldbmlBPAddTypePropertyLinkViewList; }
            set
            {
                _objGlobaldbmlBPAddTypePropertyLinkViewList = value;
                this.RaisePropertyChanged("objGlobaldbmlBPAddTypePropertyLinkViewList");
            }
        }

        private ObservableCollection<dbmlBPAddTypePropertyLinkView> _objdbmlBPAddTypePropertyLinkView;
        public ObservableCollection<dbmlBPAddTypePropertyLinkView> objdbmlBPAddTypePropertyLinkView
        {
            get { return _objdbmlBPAddTypePropertyLinkView; }
            set
            {
                _objdbmlBPAddTypePropertyLinkView = value;
                this.RaisePropertyChanged("objdbmlBPAddTypePropertyLinkView");
            }
        }


        private ObservableCollection<dbmlProperties> _objdbmlPropertyList;
        public ObservableCollection<dbmlProperties> objdbmlPropertyList
        {
            get { return _objdbmlPropertyList; }
            set
            {
                _objdbmlPropertyList = value;
                this.RaisePropertyChanged("objdbmlPropertyList");
            }
        }
        private ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;
        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess
        {
            get { return _objListdbmlBusinessProcess; }
            set
            {
                _objListdbmlBusinessProcess = value;
                this.RaisePropertyChanged("objListdbmlBusinessProcess");
            }
        }

        /// <summary>
        /// Selecting a process, or clearing the selection to null, rebuilds the visible list from
        /// the cache at once, with no service call.
        /// </summary>
        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return _objdbmlBussineProcessRow; }
            set
            {
                // The field is assigned before the refresh because Refresh_FocusedRowChanged reads
                // the new selection through this property.
                _objdbmlBussineProcessRow = value;
                this.RaisePropertyChanged("objdbmlBussineProcessRow");
                Refresh_FocusedRowChanged("dbmlBPAddTypePropertyLinkView");
            }
        }

        #endregion

        #region ICommand

        /// <summary>
        /// Bound in OnLoad to the delete handler for the focused link; cmdMouseDoubleClick adds the
        /// focused property and cmdMouseDoubleClickBussProcess fetches links.
        /// </summary>
        public ICommand cmdMouseDoubleClickBPAddTypeLink { get; private set; }     //used to Double CLick event of the Control
        public ICommand cmdMouseDoubleClick { get; private set; }     //used to Double CLick event of the Control
        public ICommand cmdMouseDoubleClickBussProcess { get; private set; }     //loads the links of the selected BusinessProcess

        #endregion

        #region Comman Events

        /// <summary>
        /// Adds a link between the selected business process and the focused property. It requires
        /// a selected process and silently does nothing when no property is focused.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (objdbmlPropertiesRow != null)
                {
                    dbmlBPAddTypePropertyLinkView objdreturndbmlBPAddTypePropertyLinkView = new dbmlBPAddTypePropertyLinkView();
                    if (objdbmlPropertiesRow != null)
                    {
                        // The duplicate check runs against the visible list, which holds only the
                        // cached links of this process. Example: if the list holds a link with
                        // AddTypePropertyId 7 and property 7 is focused, count is 1, so the
                        // message shows and no insert is sent.
                        var count = objdbmlBPAddTypePropertyLinkViewList.Where(item => item.AddTypePropertyId == objdbmlPropertiesRow.PropertyId).Count();
                        if (count >= 1)
                        {
                            commonStatic.MessageBoxInformation("Record already exist.");
                            return;
                        }
                    }
                    // Only Yes sends the insert; any other answer leaves everything unchanged.
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do you want to Add in Property Type Link ?");
                    if (result == MessageBoxResult.Yes)
                    {
                        // Only BPId and AddTypePropertyId are filled on the new row; the inserted
                        // row the service returns is what enters the cache, via Refresh.
                        objdreturndbmlBPAddTypePropertyLinkView.BPId = objdbmlBussineProcessRow.BusinessProcessId;
                        objdreturndbmlBPAddTypePropertyLinkView.AddTypePropertyId = objdbmlPropertiesRow.PropertyId;
                        Agent.BPAddTypePropertyLinkInsert(objdreturndbmlBPAddTypePropertyLinkView, BPAddTypePropertyLinkInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Deletes the focused link of the selected business process after confirmation. Nothing
        /// happens when no link row is focused.
        /// </summary>
        private void oncmdMouseDoubleClickBPAddTypeLink(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (objdbmlBPAddTypePropertyLinkViewRow != null)
                {
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do you want to Delete");
                    if (result == MessageBoxResult.Yes)
                    {
                        // The ids are stored before the call so
                        // BPAddTypePropertyLinkDeleteCompleted can find the cached entries to
                        // remove.
                        intDeleteBPId = objdbmlBussineProcessRow.BusinessProcessId;
                        intDeleteAddTypePropertyId = objdbmlBPAddTypePropertyLinkViewRow.AddTypePropertyId;
                        Agent.BPAddTypePropertyLinkDelete(objdbmlBussineProcessRow.BusinessProcessId, objdbmlBPAddTypePropertyLinkViewRow.AddTypePropertyId, BPAddTypePropertyLinkDeleteCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Asks the service for the selected process's links; the result replaces that process's
        /// cache entries in RefreshModTypeLink. With no selection nothing is requested.
        /// </summary>
        private void oncmdMouseDoubleClickBussProcess(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    Agent.BPAddTypePropertyLinkViewGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPAddTypePropertyLinkViewGetByBPIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Comman Functions

        /// <summary>
        /// Each DelegateCommand forwards its parameter, but the handlers ignore it and read the
        /// selected-row properties instead.
        /// </summary>
        private void OnLoad()
        {
            cmdMouseDoubleClickBussProcess = new DelegateCommand<object>(this.oncmdMouseDoubleClickBussProcess);
            cmdMouseDoubleClick = new DelegateCommand<object>(this.oncmdMouseDoubleClick);
            cmdMouseDoubleClickBPAddTypeLink = new DelegateCommand<object>(this.oncmdMouseDoubleClickBPAddTypeLink);
        }

        /// <summary>
        /// Acts only when the name equals "dbmlBPAddTypePropertyLinkView", which is what the
        /// selection setter passes. It filters the cache by the selected process's id and copies
        /// the result into the existing visible collection; a null selection empties it. The catch
        /// also clears isBusy.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {
            try
            {
                ObservableCollection<dbmlBPAddTypePropertyLinkView> objLocaldbmlBPAddTypePropertyLinkViewList = new ObservableCollection<dbmlBPAddTypePropertyLinkView>();
                if (strdbmlListName == "dbmlBPAddTypePropertyLinkView")
                {
                    if (objdbmlBussineProcessRow != null)
                    {
                        objLocaldbmlBPAddTypePropertyLinkViewList = new ObservableCollection<dbmlBPAddTypePropertyLinkView>(objGlobaldbmlBPAddTypePropertyLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                        GeneralColl<dbmlBPAddTypePropertyLinkView>.CopyCollection(objLocaldbmlBPAddTypePropertyLinkViewList, objdbmlBPAddTypePropertyLinkViewList);
                    }
                    else
                    {
                        objdbmlBPAddTypePropertyLinkViewList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Merges a fetched result into the cache. The visible list is first replaced by the
        /// service's collection, all cached links of the selected process are removed, and the
        /// fetched links are added back. Example: cache A(BP 3), B(BP 3), C(BP 5) and a fetch
        /// returning A2, D for BP 3 leave C, A2, D, and the view shows A2, D. The result's status
        /// is not checked here.
        /// </summary>
        private void RefreshModTypeLink(returndbmlBPAddTypePropertyLinkView objdreturndbmlBPModiTypeLinkView)
        {
            try
            {
                if (objdreturndbmlBPModiTypeLinkView != null)
                {
                    objdbmlBPAddTypePropertyLinkViewList = objdreturndbmlBPModiTypeLinkView.objdbmlBPAddTypePropertyLinkView;

                    // The ToList snapshot lets entries be removed from the cache while iterating
                    // over the matches.
                    var item2 = objGlobaldbmlBPAddTypePropertyLinkViewList.Where(item4 => item4.BPId == objdbmlBussineProcessRow.BusinessProcessId).ToList();
                    foreach (var item3 in item2)
                    {
                        dbmlBPAddTypePropertyLinkView innerdbmlBPAddTypePropertyLinkView = item3;
                        objGlobaldbmlBPAddTypePropertyLinkViewList.Remove(innerdbmlBPAddTypePropertyLinkView);
                    }
                    // After this step the cache and the visible list hold the same row objects for
                    // this process.
                    var item5 = objdbmlBPAddTypePropertyLinkViewList.ToList();
                    foreach (var item6 in item5)
                    {
                        dbmlBPAddTypePropertyLinkView innerdbmlBPAddTypePropertyLinkView = item6;
                        objGlobaldbmlBPAddTypePropertyLinkViewList.Add(innerdbmlBPAddTypePropertyLinkView);
                    }

                }
                else
                {
                    // A null result only empties the visible list; the cache keeps this process's
                    // entries, so the rebuild below shows them again.
                    objdbmlBPAddTypePropertyLinkViewList.Clear();
                }
                // The visible list is rebuilt from the cache on both branches, so it always ends
                // as the cache filtered to the selected process.
                var item1 = objGlobaldbmlBPAddTypePropertyLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId);
                var GetBPModiTypeLink = new ObservableCollection<dbmlBPAddTypePropertyLinkView>(item1);
                GeneralColl<dbmlBPAddTypePropertyLinkView>.CopyCollection(GetBPModiTypeLink, objdbmlBPAddTypePropertyLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Applies an insert result. A status other than 1 shows the service's message and returns
        /// before the cache is touched. With blnAdd set, the first returned row is appended to the
        /// cache, and the visible list is then rebuilt for the selected process.
        /// </summary>
        private void Refresh(returndbmlBPAddTypePropertyLinkView objReturndbml, bool blnAdd, bool blnDelete)
        {
            try
            {
                if (objReturndbml != null)
                {
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        return;
                    }
                }

                if (blnAdd)
                {
                    // Only the first returned row is cached. Example: with process 3 selected, a
                    // returned row with BPId 3 appears in the view; a row with another BPId is
                    // cached but stays hidden until that process is selected.
                    objGlobaldbmlBPAddTypePropertyLinkViewList.Add(objReturndbml.objdbmlBPAddTypePropertyLinkView.FirstOrDefault());
                }
                var GetBPModiTypeLink = new ObservableCollection<dbmlBPAddTypePropertyLinkView>(objGlobaldbmlBPAddTypePropertyLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                GeneralColl<dbmlBPAddTypePropertyLinkView>.CopyCollection(GetBPModiTypeLink, objdbmlBPAddTypePropertyLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Async Events



        /// <summary>
        /// Status 1 fills the business process list; any other status shows the service's message
        /// text. The finally block clears isBusy in every outcome, including an exception.
        /// </summary>
        private void BusinessProcessGetAllCompleted(object sender, Common.SmartePDSService.BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;
                if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlBusinessProcess = objreturndbmlBusinessProcess.objdbmlBusinessProcess;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcess.objdbmlStatus.Status);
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
        /// Same status handling as the business process load, but isBusy is left unchanged.
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, Common.SmartePDSService.PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    objdbmlPropertyList = objreturndbmlProperties.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// On success, removes from the cache the entries matching the stored ids of the deleted
        /// link, then rebuilds the visible list for the current selection. If the selection was
        /// cleared before the reply arrives, only a message is shown and the cache keeps the entry.
        /// </summary>
        private void BPAddTypePropertyLinkDeleteCompleted(object sender, Common.SmartePDSService.BPAddTypePropertyLinkDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    if (objdbmlBussineProcessRow != null)
                    {
                        // The ToList snapshot lets matching entries be removed from the cache
                        // while iterating. The ids are those of the link sent for deletion.
                        var item1 = objGlobaldbmlBPAddTypePropertyLinkViewList.Where(t => t.AddTypePropertyId == intDeleteAddTypePropertyId && t.BPId == intDeleteBPId).ToList();
                        foreach (var item in item1)
                        {
                            objGlobaldbmlBPAddTypePropertyLinkViewList.Remove(item);
                        }
                        // The filter uses the current selection, which may differ from the process
                        // the delete was sent for; the removal above uses the stored ids either
                        // way.
                        var item2 = new ObservableCollection<dbmlBPAddTypePropertyLinkView>(objGlobaldbmlBPAddTypePropertyLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                        GeneralColl<dbmlBPAddTypePropertyLinkView>.CopyCollection(item2, objdbmlBPAddTypePropertyLinkViewList);
                        commonStatic.MessageBoxInformation("Record Deleted Successfully");
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select BusinessProcess.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void BPAddTypePropertyLinkInsertCompleted(object sender, Common.SmartePDSService.BPAddTypePropertyLinkInsertCompletedEventArgs e)
        {
            try
            {
                // blnAdd is true here, so a successful insert is appended to the cache.
                Refresh(e.Result, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The fetched result goes straight to RefreshModTypeLink, which handles a null result by
        /// emptying the visible list.
        /// </summary>
        private void BPAddTypePropertyLinkViewGetByBPIdCompleted(object sender, Common.SmartePDSService.BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs e)
        {
            try
            {
                RefreshModTypeLink(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Navigation interface implementation
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// Starts false; while it stays false, ConfirmNavigationRequest lets navigation proceed
        /// without asking.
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

        /// <summary>
        /// With ConfirmNavigation set, a confirmation is raised and the user's choice is passed to
        /// Prism's continuation; otherwise navigation is allowed at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(
                                        new Confirmation
                                        {
                                            Content = "Proceed with navigation?",
                                            Title = "Confirm Navigation"
                                        },
                                                c => { continuationCallback(c.Confirmed); });
            }
            else
                continuationCallback(true);
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view, so the
        /// link cache and selections survive, and OnNavigatedTo runs again on the same object.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Reads the "BusinessProcessId" parameter; when it is missing or empty nothing changes.
        /// The id is looked up in the shared commonStatic.dbmlBusinessProcessList, not in the list
        /// this view loaded.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intid = 0;
                // TryParse leaves intid at 0 when the text is not a number.
                int.TryParse(id, out intid);
                BusinessProcessId = intid;
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // The title prefers both names joined by " / ", then ViewTitleHindi alone, then
                // ViewTitle alone, and finally BusinessProcessName. Example: ViewTitleHindi "A"
                // and ViewTitle "B" give "A / B"; an empty ViewTitleHindi with ViewTitle "B" gives
                // "B".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
                        ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                    else
                    {
                        if (!string.IsNullOrEmpty(CurrentItem.ViewTitle))
                            ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                        else
                            ViewTitle = CurrentItem.BusinessProcessName;
                    }
                }
                // CurrentItem is announced by name after the title is set, so the view picks up
                // the newly found item.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
