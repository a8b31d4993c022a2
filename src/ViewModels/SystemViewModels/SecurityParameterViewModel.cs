#region Using
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using System.Windows.Navigation;
using System.Windows.Interactivity;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using System.Collections;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
#endregion
namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Acts as a Prism navigation target that can ask the user before leaving
    /// (ConfirmNavigationRequest) and reads the business process id from navigation parameters
    /// (OnNavigatedTo).
    /// </summary>
    public class SecurityParameterViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region ViewModelProperty

        /// <summary>
        /// Raised by ConfirmNavigationRequest to show the yes/no dialog; it is exposed read-only
        /// through NavigationInteractionRequest.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Service proxy used for every server call; each call is given the completion handler that
        /// receives its reply. The constructor replaces this instance with a new one before making
        /// any call.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Tree control captured by the loaded command; BusinessProcessGetAllCompleted needs it to
        /// focus a row and expand nodes, and it stays null until that command has run with a
        /// TreeListControl.
        /// </summary>
        TreeListControl objTreeControl;

        int _intbusinessProcessId;
        int _intWorkFlowId;
        /// <summary>
        /// Row handle focused in the tree once the business processes arrive; it stays 0 unless
        /// something sets TreeFocusRowHandle.
        /// </summary>
        int _TreeFocusRowHandle = 0;
        string _ViewTitle = "";

        /// <summary>
        /// Panel gates: the workflow panel opens once a process is chosen, and both property panels
        /// open only when a workflow is double-clicked; choosing a process closes them again.
        /// </summary>
        bool _IsEnabledWorkFlow = false;
        bool _IsEnabledleftProperties = false;
        bool _IsEnabledRightProperties = false;

        ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;
        /// <summary>
        /// Currently selected business process; every rights lookup, insert and delete takes its
        /// BusinessProcessId from this row, so it must be set before those commands run.
        /// </summary>
        dbmlBusinessProcess _objdbmlBussineProcessRow;
        /// <summary>
        /// Currently focused workflow; the rights lookup, insert and delete take its WorkFlowId.
        /// </summary>
        dbmlWorkFlow _objdbmlWorkFlowFocusedRow;
        dbmlProperties _objreturndbmlUserRightsGetByBPIdFocusedRow;
        dbmlProperties _objdbmlRightsPropertiesFocusedRow;

        /// <summary>
        /// List bound to the workflow grid for the current process; server replies replace it, and
        /// a tree focus change clears and refills it from the cache.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> _objListdbmlWorkFlowGetAll;
        /// <summary>
        /// Cache of every workflow fetched so far, across processes; FillLocalList adds to it and
        /// oncmdBPFocusedRowChanged reads from it by BPId.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> _objListdbmlWorkFlowGetAllLocal;
        /// <summary>
        /// All Security properties from the service; it starts empty so FilterProperty has a list
        /// to subtract from before the reply arrives.
        /// </summary>
        ObservableCollection<dbmlProperties> _objdbmlProertiesGetByPropertyType = new ObservableCollection<dbmlProperties>();
        /// <summary>
        /// Security properties not yet assigned; FilterProperty rebuilds it as a new collection
        /// rather than editing it in place.
        /// </summary>
        ObservableCollection<dbmlProperties> _objListLeftProperties = new ObservableCollection<dbmlProperties>();
        /// <summary>
        /// Properties assigned to the current process and workflow; starting empty lets
        /// FilterProperty run on the first property reply without a null list.
        /// </summary>
        ObservableCollection<dbmlProperties> _objListRightsProerties = new ObservableCollection<dbmlProperties>();

        /// <summary>
        /// Defaults to false, so ConfirmNavigationRequest lets navigation go ahead without a dialog
        /// until something sets it.
        /// </summary>
        bool _confirmNavigation;

        #endregion ViewModelProperty

        #region Constructor
        public SecurityParameterViewModel(IDataService dataService
            , IEventAggregator eventAggregator
            , IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                // Handled by BusinessProcessGetAllCompleted, which fills the tree and, if the tree
                // control has been captured by then, focuses and expands it.
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                // If no workflow's rights have been loaded yet, the assigned list is still empty
                // when this reply arrives, so FilterProperty puts every Security property on the
                // unassigned side.
                Agent.PropertiesGetByPropertyType("Security", ProertiesGetByPropertyTypeCompleted);
                // Receives the tree control and keeps it for later focusing and expanding.
                cmdtrelstContactFlagLoaded = new GalaSoft.MvvmLight.Command.RelayCommand<object>(oncmdtrelstContactFlagLoaded);

                cmdMouseDoubleClickBP = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(oncmdMouseDoubleClickBP);
                cmdMouseDoubleClickWorkFlow = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(oncmdMouseDoubleClickWorkFlow);
                cmdMouseDoubleClickMenuLeft = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(oncmdMouseDoubleClickMenuLeft);
                cmdMouseDoubleClickMenuRights = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.MouseButtonEventArgs>(oncmdMouseDoubleClickMenuRights);
                
                // Uses a DevExpress DelegateCommand; its handler expects the TreeListControl
                // itself as the parameter.
                cmdBPFocusedRowChanged = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdBPFocusedRowChanged);
            }
            catch (Exception ex)
            {
                // Most handlers in this class report failures this way: the assembly name, this
                // class name, the method name and the exception message go to
                // ExceptionHandleClass.MessageBoxExceptionHandle, so the error is shown to the
                // user instead of propagating to the caller.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion Constructor

        #region ViewModelProperty Methods

        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickWorkFlow
        {
            get;
            private set;
        }
        /// <summary>
        /// Loads the properties already assigned to the selected process and workflow. The reply
        /// goes to RightsPropertiesGetByBusinessProcessIdWorkFlowIdLeftMenuListCompleted, which
        /// fills the assigned (right) list, and its setter then derives the unassigned list.
        /// </summary>
        private void oncmdMouseDoubleClickWorkFlow(System.Windows.Input.MouseButtonEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // An empty workflow list closes both property panels instead of querying.
                    if (objListdbmlWorkFlowGetAll.Count > 0)
                    {
                        Agent.RightsPropertiesGetByBusinessProcessIdWorkFlowId(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowFocusedRow.WorkFlowId, RightsPropertiesGetByBusinessProcessIdWorkFlowIdLeftMenuListCompleted);
                        // The panels open as soon as the request is sent, before the reply
                        // arrives.
                        IsEnabledRightProperties = true;
                        IsEnabledleftProperties = true;
                    }
                    else
                    {
                        IsEnabledRightProperties = false;
                        IsEnabledleftProperties = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickMenuLeft
        {
            get;
            private set;
        }
        /// <summary>
        /// Assigns the focused unassigned property to the current process and workflow on the
        /// server; RightsPropertiesInsertCompleted then replaces the assigned list, which in turn
        /// recomputes the unassigned list.
        /// </summary>
        private void oncmdMouseDoubleClickMenuLeft(System.Windows.Input.MouseButtonEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objListLeftProperties != null && objListLeftProperties.Count > 0)
                    {
                        // Needs a focused row in the left list as well as selected process and
                        // workflow rows; if any of them is null, the call throws and the catch
                        // below reports it.
                        Agent.RightsPropertiesInsert(0, objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowFocusedRow.WorkFlowId, objdbmlPropertiesFocusedRow.PropertyId, RightsPropertiesInsertCompleted);
                        IsEnabledRightProperties = true;
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickMenuRights
        {
            get;
            private set;
        }
        /// <summary>
        /// Removes the focused assigned property from the current process and workflow on the
        /// server; the reply is handled by RightsPropertiesDeleteCompleted.
        /// </summary>
        private void oncmdMouseDoubleClickMenuRights(System.Windows.Input.MouseButtonEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objdbmlRightsPropertiesFocusedRow == null) return;
                    // Only rows with a positive PropertyId are sent; an empty list, or an id of 0
                    // or less, does nothing.
                    if (objListRightsProerties.Count > 0 && objdbmlRightsPropertiesFocusedRow.PropertyId > 0)
                    {
                        Agent.RightsPropertiesDelete(objdbmlBussineProcessRow.BusinessProcessId, objdbmlWorkFlowFocusedRow.WorkFlowId, objdbmlRightsPropertiesFocusedRow.PropertyId, RightsPropertiesDeleteCompleted);
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<MouseButtonEventArgs> cmdMouseDoubleClickBP
        {
            get;
            private set;
        }

        /// <summary>
        /// Fetches the workflows of the selected process from the server and ignores the mouse
        /// arguments; the reply replaces the workflow list and is merged into the local cache.
        /// </summary>
        private void oncmdMouseDoubleClickBP(System.Windows.Input.MouseButtonEventArgs obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    intBusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                    Agent.WorkFlowGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, WorkFlowGetByBPIdCompleted);
                    IsEnabledWorkFlow = true;
                    // The property panels stay closed until a workflow of the new process is
                    // double-clicked.
                    IsEnabledRightProperties = false;
                    IsEnabledleftProperties = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public int TreeFocusRowHandle
        {
            get { return this._TreeFocusRowHandle; }
            set
            {
                _TreeFocusRowHandle = value;
                RaisePropertyChanged("TreeFocusRowHandle");

            }
        }
        public string ViewTitle
        {
            get { return this._ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Id of the current business process; it is set by both tree commands and by
        /// OnNavigatedTo, and oncmdBPFocusedRowChanged uses it to filter the cached workflows.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return this._intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }

        /// <summary>
        /// Remembers the focused workflow's id across list replacements, so
        /// objListdbmlWorkFlowGetAll can refocus the same row.
        /// </summary>
        public int intWorkFlowId
        {
            get { return this._intWorkFlowId; }
            set
            {
                _intWorkFlowId = value;
                RaisePropertyChanged(() => intWorkFlowId);
            }
        }

        public bool IsEnabledWorkFlow
        {
            get { return _IsEnabledWorkFlow; }
            set
            {
                _IsEnabledWorkFlow = value;
                RaisePropertyChanged("IsEnabledWorkFlow");
            }
        }
        public bool IsEnabledleftProperties
        {
            get { return _IsEnabledleftProperties; }
            set
            {
                _IsEnabledleftProperties = value;
                RaisePropertyChanged("IsEnabledleftProperties");
            }
        }
        public bool IsEnabledRightProperties
        {
            get { return _IsEnabledRightProperties; }
            set
            {
                _IsEnabledRightProperties = value;
                RaisePropertyChanged("IsEnabledRightProperties");
            }
        }
        

        public RelayCommand<object> cmdtrelstContactFlagLoaded
        {
            get;
            private set;
        }
        /// <summary>
        /// Keeps only the first TreeListControl it receives; later calls leave the field unchanged.
        /// If the argument is some other type, the field stays null and is set on a later call.
        /// </summary>
        void oncmdtrelstContactFlagLoaded(object obj)
        {
            if (objTreeControl == null)
            {
                objTreeControl = obj as TreeListControl;
            }
        }
        /// <summary>
        /// Stores the business processes for the tree and then applies TreeFocusRowHandle and
        /// expands every node.
        /// </summary>
        private void BusinessProcessGetAllCompleted(object sender, Common.SmartePDSService.BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
            returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;
            // A StatusId of 1 is treated as success in every reply handled here. Errors are
            // reported through the catch below.
            if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
            {
                objListdbmlBusinessProcess = objreturndbmlBusinessProcess.objdbmlBusinessProcess;
                // If this reply arrives before the tree control has been captured, the focusing
                // and expanding are skipped.
                if (objTreeControl != null && objTreeControl.View != null)
                {
                    objTreeControl.View.FocusedRowHandle = TreeFocusRowHandle;
                    objTreeControl.View.ExpandAllNodes();
                }
            }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess
        {
            get { return this._objListdbmlBusinessProcess; }
            set
            {
                this._objListdbmlBusinessProcess = value;
                RaisePropertyChanged("objListdbmlBusinessProcess");
            }
        }
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return this._objdbmlBussineProcessRow; }
            set
            {
                _objdbmlBussineProcessRow = value;
                RaisePropertyChanged("objdbmlBussineProcessRow");
            }
        }

        public System.Windows.Input.ICommand cmdBPFocusedRowChanged { get; private set; }
        /// <summary>
        /// Runs when the tree's focused node changes and shows the new process's workflows from the
        /// local cache instead of calling the service. Only processes whose workflows were fetched
        /// earlier by a double-click show any rows. Example: if the cache holds two BPId 3 rows
        /// with Sequence 2 and 1, plus rows for BPId 5, focusing process 3 shows the two BPId 3
        /// rows in the order 1 then 2.
        /// </summary>
        private void oncmdBPFocusedRowChanged(object obj)
        {
            try
            {
                // The command parameter must be the TreeListControl; any other type throws and is
                // reported by the catch.
                TreeListControl tree = (TreeListControl)obj;
                if (tree.View.FocusedNode != null)
                {
                    // Clear empties the bound collection in place, so the grid is blank for a
                    // process that has no cached workflows.
                    if (objListdbmlWorkFlowGetAll != null) objListdbmlWorkFlowGetAll.Clear();
                    // The id comes from objdbmlBussineProcessRow, so that binding must already
                    // point at the newly focused row.
                    intBusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                    if (objListdbmlBusinessProcess.Count > 0)
                    {
                        IsEnabledWorkFlow = true;
                        IsEnabledRightProperties = false;
                        IsEnabledleftProperties = false;
                        tree.Focus();

                        if (objListdbmlWorkFlowGetAllLocal != null && objListdbmlWorkFlowGetAllLocal.Count > 0)
                        {
                            ObservableCollection<dbmlWorkFlow> dd = new ObservableCollection<dbmlWorkFlow>(objListdbmlWorkFlowGetAllLocal.Where(t => t.BPId == intBusinessProcessId).OrderBy(m => m.Sequence));
                            if (dd.Count > 0 && dd != null)
                            {
                                // The bound collection is refilled rather than replaced, so the
                                // focused-workflow reselection in the objListdbmlWorkFlowGetAll
                                // setter does not run here.
                                GeneralColl<dbmlWorkFlow>.CopyCollection(dd, objListdbmlWorkFlowGetAll);
                            }
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        public dbmlWorkFlow objdbmlWorkFlowFocusedRow
        {
            get { return this._objdbmlWorkFlowFocusedRow; }
            set
            {
                _objdbmlWorkFlowFocusedRow = value;
                RaisePropertyChanged("objdbmlWorkFlowFocusedRow");
            }
        }

        /// <summary>
        /// Focused row of the unassigned list; the insert command sends its PropertyId.
        /// </summary>
        public dbmlProperties objdbmlPropertiesFocusedRow
        {
            get { return this._objreturndbmlUserRightsGetByBPIdFocusedRow; }
            set
            {
                this._objreturndbmlUserRightsGetByBPIdFocusedRow = value;
                RaisePropertyChanged("objdbmlPropertiesFocusedRow");
                if (_objreturndbmlUserRightsGetByBPIdFocusedRow != null)
                {
                    
                }
            }
        }

        /// <summary>
        /// Focused row of the assigned list; the delete command sends its PropertyId.
        /// </summary>
        public dbmlProperties objdbmlRightsPropertiesFocusedRow
        {
            get { return this._objdbmlRightsPropertiesFocusedRow; }
            set
            {
                _objdbmlRightsPropertiesFocusedRow = value;
                RaisePropertyChanged("objdbmlRightsPropertiesFocusedRow");
            }
        }
        public ObservableCollection<dbmlWorkFlow> objListdbmlWorkFlowGetAll
        {
            get { return this._objListdbmlWorkFlowGetAll; }
            set
            {
                // Reads the focused workflow's id before the list is replaced so the same workflow
                // can be refocused afterwards. If nothing is focused, intWorkFlowId keeps its
                // earlier value, and a row with that id is picked.
                if (objdbmlWorkFlowFocusedRow != null) intWorkFlowId = objdbmlWorkFlowFocusedRow.WorkFlowId;
                this._objListdbmlWorkFlowGetAll = value;
                RaisePropertyChanged("objListdbmlWorkFlowGetAll");
                // Looks the id up in the new list, so the new value must not be null. Example:
                // with workflow 7 focused, a reply listing workflows 5 and 7 keeps 7 focused,
                // while a reply listing only 5 leaves no workflow focused.
                objdbmlWorkFlowFocusedRow = objListdbmlWorkFlowGetAll.FirstOrDefault(r => r.WorkFlowId == intWorkFlowId);
            }
        }

        public ObservableCollection<dbmlWorkFlow> objListdbmlWorkFlowGetAllLocal
        {
            get { return this._objListdbmlWorkFlowGetAllLocal; }
            set
            {
                this._objListdbmlWorkFlowGetAllLocal = value;
                RaisePropertyChanged("objListdbmlWorkFlowGetAllLocal");
            }
        }

        public ObservableCollection<dbmlProperties> objdbmlProertiesGetByPropertyType
        {
            get { return this._objdbmlProertiesGetByPropertyType; }
            set
            {
                this._objdbmlProertiesGetByPropertyType = value;
                RaisePropertyChanged("objdbmlProertiesGetByPropertyType");
                // Replacing the full property set recomputes the unassigned list; the
                // objListRightsProerties setter does the same, so the unassigned list reflects
                // whichever of the two changed last.
                FilterProperty();
            }
        }
        public ObservableCollection<dbmlProperties> objListLeftProperties
        {
            get { return this._objListLeftProperties; }
            set
            {
                this._objListLeftProperties = value;
                RaisePropertyChanged("objListLeftProperties");
            }
        }
        public ObservableCollection<dbmlProperties> objListRightsProerties
        {
            get { return this._objListRightsProerties; }
            set
            {
                this._objListRightsProerties = value;
                RaisePropertyChanged("objListRightsProerties");
                FilterProperty();
            }
        }

        /// <summary>
        /// Puts a workflow reply into the bound list without touching the local cache; a
        /// non-success status changes nothing.
        /// </summary>
        private void WorkFlowGetAllCompleted(object sender, Common.SmartePDSService.WorkFlowGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlWorkFlowGetAll = objreturndbmlWorkFlow.objdbmlWorkFlow;
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Unlike WorkFlowGetAllCompleted, this handler also merges the reply into the local cache
        /// and shows the service's status text when the call fails.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, Common.SmartePDSService.WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlWorkFlowGetAll = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    // Passes the list that was just assigned, so the cache receives the same
                    // workflows the grid shows.
                    FillLocalList(objListdbmlWorkFlowGetAll);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Merges workflows into the cache without duplicates, matching on both BPId and
        /// WorkFlowId. Example: if the cache holds (BPId 3, WorkFlowId 10), merging (3,10) and
        /// (3,11) adds only (3,11). Added rows are new objects filled by CopyObject, not the
        /// reply's own instances. When the cache is null or empty, it is created fresh and the
        /// whole input is copied in with CopyCollection.
        /// </summary>
        private void FillLocalList(ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow)
        {
            if (objListdbmlWorkFlowGetAllLocal != null && objListdbmlWorkFlowGetAllLocal.Count > 0)
            {
                ObservableCollection<dbmlWorkFlow> dd;
                foreach (var item in objdbmlWorkFlow)
                {
                    // Scans the whole cache for each incoming row, so the cost grows with cache
                    // size times reply size.
                    dd = new ObservableCollection<dbmlWorkFlow>(objListdbmlWorkFlowGetAllLocal.Where(t => t.BPId == item.BPId && t.WorkFlowId == item.WorkFlowId));
                    if (dd.Count == 0)
                    {
                        dbmlWorkFlow GG = new dbmlWorkFlow();
                        GeneralColl<dbmlWorkFlow>.CopyObject(item, GG);
                        objListdbmlWorkFlowGetAllLocal.Add(GG);
                    }

                }
            }
            else
            {
                objListdbmlWorkFlowGetAllLocal = new ObservableCollection<dbmlWorkFlow>();
                GeneralColl<dbmlWorkFlow>.CopyCollection(objdbmlWorkFlow, objListdbmlWorkFlowGetAllLocal);
            }
        }

        /// <summary>
        /// Fills the unassigned list directly from a rights reply, without going through
        /// FilterProperty.
        /// </summary>
        private void RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompleted(object sender, Common.SmartePDSService.RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    objListLeftProperties = objreturndbmlProperties.objdbmlProperties;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The rights reply for the chosen workflow becomes the assigned list; its setter then
        /// derives the unassigned list.
        /// </summary>
        private void RightsPropertiesGetByBusinessProcessIdWorkFlowIdLeftMenuListCompleted(object sender, Common.SmartePDSService.RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    objListRightsProerties = objreturndbmlProperties.objdbmlProperties;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void ProertiesGetByPropertyTypeCompleted(object sender, Common.SmartePDSService.PropertiesGetByPropertyTypeCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                // An empty reply is dropped before the status is checked, so the full property set
                // keeps its previous contents.
                if (objreturndbmlProperties.objdbmlProperties.Count > 0)
                {
                    if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                    {
                        objdbmlProertiesGetByPropertyType = objreturndbmlProperties.objdbmlProperties;
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void RightsPropertiesDeleteCompleted(object sender, Common.SmartePDSService.RightsPropertiesDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    // On success the reply carries both the new assigned list and the process's
                    // workflow list; the workflow setter keeps the same workflow focused.
                    objListRightsProerties = objreturndbmlProperties.objdbmlProperties;
                    objListdbmlWorkFlowGetAll = objreturndbmlProperties.objreturndbmlWorkFlow.objdbmlWorkFlow;
                }
                else
                {
                    // On failure only the right panel is closed; both lists keep their contents.
                    IsEnabledRightProperties = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void RightsPropertiesInsertCompleted(object sender, Common.SmartePDSService.RightsPropertiesInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objreturndbmlProperties = e.Result;
                // The count is checked before the status: an empty assigned list closes the left
                // panel, and a non-success status with a non-empty list changes nothing.
                if (objreturndbmlProperties.objdbmlProperties.Count > 0)
                {
                    if (objreturndbmlProperties.objdbmlStatus.StatusId == 1)
                    {
                        objListRightsProerties = objreturndbmlProperties.objdbmlProperties;
                        objListdbmlWorkFlowGetAll = objreturndbmlProperties.objreturndbmlWorkFlow.objdbmlWorkFlow;
                    }
                    else
                    {
                    }
                }
                else
                {
                    IsEnabledleftProperties = false;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the unassigned list from every Security property whose PropertyId is not in the
        /// assigned list. Example: a full set with ids 1, 2, 3 and 4 and an assigned list with 2
        /// and 4 gives an unassigned list with 1 and 3. Duplicate ids in the full set are all kept,
        /// and a null list on either side ends in the catch.
        /// </summary>
        private void FilterProperty()
        {
            try
            {
                // This is a lazy query over the assigned list, so it is re-enumerated for each
                // candidate property checked below.
                IEnumerable<int> PropertyIdList = objListRightsProerties.Select(rr => rr.PropertyId);
                objListLeftProperties = new ObservableCollection<Common.SmartePDSService.dbmlProperties>(objdbmlProertiesGetByPropertyType.Where(rr => !PropertyIdList.Contains(rr.PropertyId)));
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion ViewModelProperty Methods

        #region  InteractionRequest
        /// <summary>
        /// Read-only access to the request raised in ConfirmNavigationRequest; whatever listens on
        /// it is what shows the dialog.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }
        #endregion InteractionRequest    

        #region ConfirmNavigationRequest
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        #endregion ConfirmNavigationRequest

        #region INavigationAware

        /// <summary>
        /// When ConfirmNavigation is true, navigation waits for the user's answer and continues
        /// only if Confirmed is set; otherwise the callback is called at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(new Confirmation() { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }
            else continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to this view instead
        /// of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Sets intBusinessProcessId and CurrentItem from the BusinessProcessId navigation
        /// parameter and builds the view title from them; a missing or empty parameter leaves
        /// everything unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int idValue;
                // A non-numeric id leaves idValue, and so intBusinessProcessId, at 0.
                Int32.TryParse(id, out idValue);
                intBusinessProcessId = idValue;


                // Convert.ToInt32 throws on a non-numeric id, and an id that is missing from
                // commonStatic.dbmlBusinessProcessList leaves CurrentItem null, so the next line
                // throws; this method has no try block, so callers must pass a numeric id present
                // in that list.
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // When both names are set, they are joined with ViewTitleHindi first, so "A" and
                // "B" give "A / B"; otherwise whichever one is set is used, and
                // BusinessProcessName is used when neither is.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi)) ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                    else if (!string.IsNullOrEmpty(CurrentItem.ViewTitle)) ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                    else ViewTitle = CurrentItem.BusinessProcessName;
                }
                // Raised by name so that bindings on CurrentItem refresh after the lookup.
                base.RaisePropertyChanged("CurrentItem");

            }
        }

        #endregion INavigationAware
    }
}
