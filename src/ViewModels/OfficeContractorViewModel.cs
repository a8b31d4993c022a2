/*
 * Backs a WPF screen that links offices to contractors. It loads offices, contractors and master
 * contractor records through a WCF agent when constructed, and binds them to grids through
 * change-notifying properties. Selecting an office in rowICDSOffice starts an asynchronous fetch
 * of that office's existing links into listICDSOfficeContractorLink. Double-clicking a master
 * contractor inserts a link between it and the selected office after a duplicate check, and
 * double-clicking a link logically deletes it; both calls return their status directly, and the
 * local list changes only when that status is 1. Prism navigation hooks build the view title from
 * the business process passed in and can ask the user before leaving.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Common;
using System.Linq;

using System.Resources;
using System.Reflection;

using System.Windows;
using System.Collections.ObjectModel;
using Common.SmartePDSService;
using MasterModule.Services;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.Prism.Events;
using Common.ServiceAgent.MasterWCFAgent;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Acts as a Prism navigation target that can hold up navigation away from the view;
    /// CurrentItem, set in OnNavigatedTo, comes from VMbase.
    /// </summary>
    public class OfficeContractorViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        /// <summary>
        /// Holds every office from ICDSOfficeGetAll; it is also the pool searched by the office
        /// code and name duplicate checks.
        /// </summary>
        private ObservableCollection<dbmlICDSOffice> _listICDSOffice = new ObservableCollection<dbmlICDSOffice>();
        private dbmlICDSOffice _rowICDSOffice;
        /// <summary>
        /// Holds the links of the currently selected office only; it is replaced wholesale on each
        /// office load and edited in place by the add and delete handlers.
        /// </summary>
        private ObservableCollection<dbmlICDSOfficeContractorLink> _listICDSOfficeContractorLink = new ObservableCollection<dbmlICDSOfficeContractorLink>();
        private dbmlICDSOfficeContractorLink _rowICDSOfficeContractorLink = new dbmlICDSOfficeContractorLink();
        /// <summary>
        /// Starts as an empty instance rather than null, so the add handler can read
        /// MDMContractorId without a null check.
        /// </summary>
        private dbmlMDMContractor _rowMDMContractor = new dbmlMDMContractor();
        private ObservableCollection<dbmlMDMContractor> _listMDMContractor = new ObservableCollection<dbmlMDMContractor>();

        /// <summary>
        /// Raised by ConfirmNavigationRequest to get a yes or no from the view before navigation;
        /// the view reaches it through NavigationInteractionRequest.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        bool blnAdd = false; bool blnEdit = false;
        private bool _blnIsVisibleOther;
        /// <summary>
        /// This one agent is used for every load, insert and delete in this class; the constructor
        /// replaces it with a new instance before the first call.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();


        public ObservableCollection<dbmlICDSOffice> listICDSOffice
        {
            get { return _listICDSOffice; }
            set
            {
                _listICDSOffice = value;
                RaisePropertyChanged("listICDSOffice");
            }
        }

        public dbmlICDSOffice rowICDSOffice
        {
            get
            {
                return _rowICDSOffice;
            }
            set
            {
                _rowICDSOffice = value;
                RaisePropertyChanged("rowICDSOffice");
                // Setting a non-null office immediately requests its links, so picking a row in
                // the office grid is enough to refresh the link grid; setting null leaves the
                // previous links on screen.
                if (rowICDSOffice != null)
                {
                    oncmdMouseDoubleClickICDSOfficeAll("");
                }
            }
        }

        public ObservableCollection<dbmlICDSOfficeContractorLink> listICDSOfficeContractorLink
        {
            get
            {
                return _listICDSOfficeContractorLink;
            }
            set
            {
                _listICDSOfficeContractorLink = value;
                RaisePropertyChanged("listICDSOfficeContractorLink");
            }
        }

        public dbmlICDSOfficeContractorLink rowICDSOfficeContractorLink
        {
            get
            {
                return _rowICDSOfficeContractorLink;
            }
            set
            {
                _rowICDSOfficeContractorLink = value;
                RaisePropertyChanged("rowICDSOfficeContractorLink");
            }
        }

        public dbmlMDMContractor rowMDMContractor
        {
            get
            {
                return _rowMDMContractor;
            }
            set
            {
                _rowMDMContractor = value;
                RaisePropertyChanged("rowMDMContractor");
            }
        }

        public ObservableCollection<dbmlMDMContractor> listMDMContractor
        {
            get
            {
                return _listMDMContractor;
            }
            set
            {
                _listMDMContractor = value;
                RaisePropertyChanged("listMDMContractor");
            }
        }

        private bool _blnIsVisibleAddRefresh = true;
        public bool IsVisibleAddRefresh
        {
            get
            {
                return _blnIsVisibleAddRefresh;
            }
            set
            {
                _blnIsVisibleAddRefresh = value;
                RaisePropertyChanged("IsVisibleAddRefresh");
            }
        }

        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }
        /// <summary>
        /// This bound edit switch for the grid is turned off by the add handler after each attempt
        /// that gets past the office and duplicate checks.
        /// </summary>
        private bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }



        /// <summary>
        /// SetFocusedGridColumn uses this grid to move focus to the cell that failed a duplicate
        /// check; the instance is created here.
        /// </summary>
        private GridControl _Propgrd = new GridControl();
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }

        private string _ViewTitle = "";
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

        private int _intbusinessProcessId;

        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            // Unlike the other properties, this setter raises no change notification, so bindings
            // are not told when it changes.
            set
            {
                _intRowHandle = value;

            }
        }

        private bool _isBusy = false;
        /// <summary>
        /// Set true in the constructor and cleared only when the office list load completes, so the
        /// busy state follows that one call and not the contractor loads.
        /// </summary>
        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }

        public int intBusinessProcessId
        {
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;

                // Uses the expression-based RaisePropertyChanged overload, which takes the
                // property name from the lambda and so stays correct if the property is renamed.
                this.RaisePropertyChanged(() => this.intBusinessProcessId);
            }
        }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        /// <summary>
        /// Wires the three double-click commands to their handlers. The constructor calls this
        /// after starting the loads, so the command properties stay null until construction reaches
        /// that point.
        /// </summary>
        private void OnLoad()
        {
            cmdMouseDoubleClickICDSContractorAll = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdMouseDoubleClickICDSContractorAll);
            cmdMouseDoubleClickICDSOfficeContractorLink = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdMouseDoubleClickICDSOfficeContractorLink);
            cmdMouseDoubleClickICDSOfficeAll = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdMouseDoubleClickICDSOfficeAll);


        }


        #region Validation

        /// <summary>
        /// Returns true when another office in listICDSOffice has the same code, ignoring case. The
        /// selected row is excluded by id, so an office is never compared with itself. For example,
        /// code "ab1" on office 5 clashes with "AB1" on office 7 but not with "AB1" on office 5. On
        /// a clash it shows a message and moves the grid to the Code column.
        /// </summary>
        private bool MDMDDOCodeDuplicacy(string strCode)
        {
            bool blnExist = false;
            try
            {
                var strDuplicacy = listICDSOffice.Where(t => t.Code.ToUpper() == strCode.ToUpper() && t.ICDSOfficeId != rowICDSOffice.ICDSOfficeId);

                if (strDuplicacy != null && strDuplicacy.Count() > 0)
                {
                    blnExist = true;
                    commonStatic.MessageBoxInformation("Duplicate \"Code\" not Allowed");
                    SetFocusedGridColumn("Code");
                }
            }
            catch (Exception exe)
            {
                // Any exception, such as a row whose Code is null, is reported here, and the
                // method then returns false as if no duplicate existed.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }

            return blnExist;


        }

        /// <summary>
        /// Applies the same rule as the code check to ICDSOfficeName: it ignores case, leaves out
        /// the selected office by id, and focuses the DDOName column on a clash.
        /// </summary>
        private bool MDMDDONameDuplicacy(string strDes)
        {
            bool blnExist = false;
            try
            {
                var strDuplicacy = listICDSOffice.Where(t => t.ICDSOfficeName.ToUpper() == strDes.ToUpper() && t.ICDSOfficeId != rowICDSOffice.ICDSOfficeId);

                if (strDuplicacy != null && strDuplicacy.Count() > 0)
                {
                    blnExist = true;
                    commonStatic.MessageBoxInformation("Duplicate \"DDO Office English Name\" not Allowed");
                    SetFocusedGridColumn("DDOName");
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }

            return blnExist;


        }


        /// <summary>
        /// Checks contractor codes in objdbmlICDSContractorList against objdbmlICDSContractorRow,
        /// using the same case-insensitive, self-excluding comparison as the office checks.
        /// </summary>
        private bool MDMSchoolCodeDuplicacy(string strCode)
        {
            bool blnExist = false;
            try
            {
                var strDuplicacy = objdbmlICDSContractorList.Where(t => t.Code.ToUpper() == strCode.ToUpper() && t.ICDSContractorId != objdbmlICDSContractorRow.ICDSContractorId);

                if (strDuplicacy != null && strDuplicacy.Count() > 0)
                {
                    blnExist = true;
                    commonStatic.MessageBoxInformation("Duplicate \"Code\" not Allowed");
                    SetFocusedGridColumn("Code");
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }

            return blnExist;


        }

        /// <summary>
        /// Does the same for ContractorName and focuses the SchoolName column when another
        /// contractor already has the name.
        /// </summary>
        private bool MDMSchoolNameDuplicacy(string strDes)
        {
            bool blnExist = false;
            try
            {
                var strDuplicacy = objdbmlICDSContractorList.Where(t => t.ContractorName.ToUpper() == strDes.ToUpper() && t.ICDSContractorId != objdbmlICDSContractorRow.ICDSContractorId);

                if (strDuplicacy != null && strDuplicacy.Count() > 0)
                {
                    blnExist = true;
                    commonStatic.MessageBoxInformation("Duplicate \"School English Name\" not Allowed");
                    SetFocusedGridColumn("SchoolName");
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }

            return blnExist;
        }

        /// <summary>
        /// Points the grid's current column at the given field name and opens its editor, so the
        /// user lands on the cell that needs changing.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        #endregion Validation

        #region Command Button

        public ICommand cmdMouseDoubleClickICDSOfficeAll { get; private set; }

        /// <summary>
        /// Deletes the selected link after the user confirms. Nothing happens unless both a link
        /// and an office are selected. The status comes back synchronously: on 1 the row leaves the
        /// local list, and on any other value the service text is shown and the list is left as it
        /// is.
        /// </summary>
        private void oncmdMouseDoubleClickICDSOfficeContractorLink(object obj)
        {

            try
            {
                if (rowICDSOfficeContractorLink != null)
                {
                    if (rowICDSOffice != null)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete Link Contractor.") == MessageBoxResult.Yes)
                        {
                            // The delete is logical and keyed only by the link's own id; the
                            // selected office takes no part in the call.
                            returndbmlStatus rtStatus = Agent.ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(rowICDSOfficeContractorLink.ICDSOfficeContractorLinkId);

                            if (rtStatus.objdbmlStatus.StatusId == 1)
                            {
                                // Removing the row from the bound collection updates the grid
                                // without reloading the office's links.
                                listICDSOfficeContractorLink.Remove(rowICDSOfficeContractorLink);
                            }
                            else
                            {
                                commonStatic.MessageBoxInformation(rtStatus.objdbmlStatus.Status);
                            }
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        /// <summary>
        /// Builds a new link from the selected office and rowMDMContractor, and rejects it if that
        /// contractor is already among the office's loaded links. After confirmation it inserts the
        /// link synchronously and adds it to the list only when the service reports status 1.
        /// </summary>
        private void oncmdMouseDoubleClickICDSContractorAll(object obj)
        {
            try
            {
                dbmlICDSOfficeContractorLink tempRow = new dbmlICDSOfficeContractorLink();


                // An office must be selected first, because its id becomes the link's
                // ICDSOfficeId; returning here leaves AllowGridEdit unchanged.
                if (rowICDSOffice == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Office Name.");
                    return;
                }

                if (tempRow != null)
                {
                    // The row is new, so the create and update stamps both take the current user
                    // and the local time.
                    tempRow.CreateId = SecurityInfoClient.UserId;
                    tempRow.CreateDate = DateTime.Now;
                    tempRow.UpdateId = SecurityInfoClient.UserId;
                    tempRow.UpdateDate = DateTime.Now;
                    tempRow.ICDSOfficeId = rowICDSOffice.ICDSOfficeId;
                    // The master contractor's MDMContractorId is stored as the link's
                    // ICDSContractorId, so the duplicate check below compares those ids.
                    tempRow.ICDSContractorId = rowMDMContractor.MDMContractorId;

                    if (listICDSOfficeContractorLink.Count > 0)
                    {

                        // The duplicate check covers only the links loaded for the selected
                        // office. For example, with links for contractors 3 and 8 loaded, picking
                        // contractor 8 stops here with a message and makes no service call.
                        int existCount = listICDSOfficeContractorLink.Where(item => item.ICDSContractorId == tempRow.ICDSContractorId).Count();
                        if (existCount >= 1)
                        {
                            commonStatic.MessageBoxInformation("Record already exist.");
                            return;
                        }
                    }

                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Link Contractor.") == MessageBoxResult.Yes)
                    {

                        // RecordMode is set to 1 only after the user confirms, just before the
                        // insert call.
                        tempRow.RecordMode = (byte)1;

                        returndbmlStatus rtStatus = Agent.ICDSOfficeContractorLinkInsert(tempRow);
                        if (rtStatus.objdbmlStatus.StatusId == 1)
                        {
                            // The new key comes back in objPKTable.PKTableId and is written onto
                            // the row before it joins the list, so a later double-click delete on
                            // this row sends the correct link id.
                            tempRow.ICDSOfficeContractorLinkId = rtStatus.objPKTable.PKTableId;
                            listICDSOfficeContractorLink.Add(tempRow);
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation(rtStatus.objdbmlStatus.Status);
                        }

                    }
                }
                // Reached whether the user confirmed or declined, but not after the no-office or
                // duplicate returns above.
                AllowGridEdit = false;
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        /// <summary>
        /// Requests the selected office's links asynchronously, and the callback replaces
        /// listICDSOfficeContractorLink. Both the command and the rowICDSOffice setter call this.
        /// Nothing happens when no office is selected.
        /// </summary>
        private void oncmdMouseDoubleClickICDSOfficeAll(object obj)
        {
            if (rowICDSOffice != null)
            {
                if (rowICDSOffice != null)
                {
                    Agent.ICDSOfficeContractorLinkGetByICDSOfficeId(rowICDSOffice.ICDSOfficeId, ICDSOfficeContractorLinkGetByICDSOfficeIdCompleted);
                }
            }
        }

        #endregion Command Button

        #region "Async Event Methods For ICDS Office Contractor"

        /// <summary>
        /// Fills listMDMContractor, the list the user picks rowMDMContractor from for new links. On
        /// any status other than 1 the service text is shown and the list keeps its previous
        /// contents.
        /// </summary>
        private void MDMContractorGetAllCompleted(object sender, MDMContractorGetAllCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    listMDMContractor = e.Result.objdbmlMDMContractor;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces the whole link collection instead of merging, so the grid shows exactly what
        /// the service returned for the office requested last.
        /// </summary>
        private void ICDSOfficeContractorLinkGetByICDSOfficeIdCompleted(object sender, ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == 1)
                {
                    listICDSOfficeContractorLink = e.Result.objdbmlICDSOfficeContractorLink;
                }
                else
                {
                    commonStatic.MessageBoxInformation(e.Result.objdbmlStatus.Status);
                }

            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        private void ICDSOfficeContractorLinkInsertCompleted(object sender, ICDSOfficeContractorLinkInsertCompletedEventArgs e)
        {
            try
            {

            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        private void ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkIdCompleted(object sender, ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkIdCompletedEventArgs e)
        {
            try
            {
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }

        #endregion "Async Event Methods For ICDS Office Contractor"

        private dbmlICDSOfficeContractorLink _objGlobaldbmlICDSOfficeContractorLinkRow = new dbmlICDSOfficeContractorLink();
        public dbmlICDSOfficeContractorLink objGlobaldbmlICDSOfficeContractorLinkRow
        {
            get { return _objGlobaldbmlICDSOfficeContractorLinkRow; }
            set
            {
                _objGlobaldbmlICDSOfficeContractorLinkRow = value;
                RaisePropertyChanged("objGlobaldbmlICDSOfficeContractorLinkRow");
            }
        }

        private dbmlICDSOffice _objGlobaldbmlICDSOfficeRow;
        public dbmlICDSOffice objGlobaldbmlICDSOfficeRow
        {
            get { return _objGlobaldbmlICDSOfficeRow; }
            set
            {
                _objGlobaldbmlICDSOfficeRow = value;
                RaisePropertyChanged("objGlobaldbmlICDSOfficeRow");
            }
        }

        /// <summary>
        /// Filled by ICDSContractorGetAllCompleted. This list and objdbmlICDSContractorRow are what
        /// the contractor code and name duplicate checks compare against.
        /// </summary>
        private ObservableCollection<dbmlICDSContractor> _objdbmlICDSContractorList = new ObservableCollection<dbmlICDSContractor>();
        public ObservableCollection<dbmlICDSContractor> objdbmlICDSContractorList
        {
            get { return _objdbmlICDSContractorList; }
            set
            {
                _objdbmlICDSContractorList = value;
                RaisePropertyChanged("objdbmlICDSContractorList");
            }
        }

        private ObservableCollection<dbmlICDSContractor> _objGlobaldbmlICDSContractorList = new ObservableCollection<dbmlICDSContractor>();
        public ObservableCollection<dbmlICDSContractor> objGlobaldbmlICDSContractorList
        {
            get { return _objGlobaldbmlICDSContractorList; }
            set
            {
                _objGlobaldbmlICDSContractorList = value;
                RaisePropertyChanged("objGlobaldbmlICDSContractorList");
            }
        }

        private dbmlICDSContractor _objdbmlICDSContractorRow;
        public dbmlICDSContractor objdbmlICDSContractorRow
        {
            get { return _objdbmlICDSContractorRow; }
            set
            {
                _objdbmlICDSContractorRow = value;
                RaisePropertyChanged("objdbmlICDSContractorRow");
            }
        }

        private dbmlICDSContractor _objGlobaldbmlICDSContractorRow;
        public dbmlICDSContractor objGlobaldbmlICDSContractorRow
        {
            get { return _objGlobaldbmlICDSContractorRow; }
            set
            {
                _objGlobaldbmlICDSContractorRow = value;
                RaisePropertyChanged("objGlobaldbmlICDSContractorRow");
            }
        }

        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        public ICommand cmdMouseDoubleClickICDSContractorAll { get; private set; }
        public ICommand cmdMouseDoubleClickICDSOfficeContractorLink { get; private set; }
        #region Parameterized Constructor
        /// <summary>
        /// Starts the three loads with callbacks and returns without waiting for them. Each list
        /// fills when its own callback runs, and nothing here fixes the order in which they finish.
        /// Any exception while starting them is reported, and construction still completes.
        /// </summary>
        public OfficeContractorViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                Agent.ICDSOfficeGetAll(ICDSOfficeGetAllCompleted);
                Agent.ICDSContractorGetAll(ICDSContractorGetAllCompleted);
                Agent.MDMContractorGetAll(MDMContractorGetAllCompleted);

                OnLoad();



            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }
        #endregion Parameterized Constructor

        /// <summary>
        /// Fills listICDSOffice when the status is 1 and otherwise shows the status text as an
        /// error. The finally block clears isBusy on every outcome, including an exception thrown
        /// while reading e.Result.
        /// </summary>
        private void ICDSOfficeGetAllCompleted(object sender, ICDSOfficeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlICDSOffice rtObj = e.Result;
                if (rtObj.objdbmlStatus.StatusId == 1)
                {
                    listICDSOffice = rtObj.objdbmlICDSOffice;
                }
                else
                {
                    commonStatic.MessageBoxError(rtObj.objdbmlStatus.Status);
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Follows the same pattern for the contractor list but leaves isBusy alone, so the busy
        /// indicator does not wait for this load.
        /// </summary>
        private void ICDSContractorGetAllCompleted(object sender, ICDSContractorGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlICDSContractor rtObj = e.Result;
                if (rtObj.objdbmlStatus.StatusId == 1)
                {
                    objdbmlICDSContractorList = rtObj.objdbmlICDSContractor;
                }
                else
                {
                    commonStatic.MessageBoxError(rtObj.objdbmlStatus.Status);
                }
            }
            catch (Exception exe)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, exe.Message.ToString());
            }
        }






        #region INavigation Interaction
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// Leaving the view needs no confirmation unless this flag is set true.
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
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// When ConfirmNavigation is false, navigation goes ahead at once. Otherwise the view is
        /// asked through the interaction request, and the user's Confirmed answer is passed to the
        /// continuation, so a false answer cancels the move.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            navigationInteractionRequest.Raise(
                //Notification- Message , Title,Confirmed
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });



        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for each navigation to the view instead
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
        /// Reads BusinessProcessId from the navigation parameters, sets CurrentItem to the matching
        /// entry in commonStatic.dbmlBusinessProcessList, and builds ViewTitle from it. Nothing
        /// happens when the parameter is missing or empty.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters["BusinessProcessId"] != null)
            {
                string id = navigationContext.Parameters["BusinessProcessId"];
                int intBisinessProcessId;
                if (!string.IsNullOrEmpty(id))
                {
                    Int32.TryParse(id, out intBisinessProcessId);
                    base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == (Convert.ToInt32(id)));
                    ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                    // Picks the title in order. With both titles, Hindi "A" and English "B" give
                    // "A / B". With only one, that one is used. With neither, BusinessProcessName
                    // is used.
                    if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(base.CurrentItem.ViewTitle);
                    }
                    else if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi))
                    {
                        ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi);
                    }
                    else if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(base.CurrentItem.ViewTitle);
                    }
                    else
                    {
                        ViewTitle = base.CurrentItem.BusinessProcessName;
                    }
                    // Raises the CurrentItem notification by name so bindings to the base property
                    // refresh after the assignment above.
                    RaisePropertyChanged("CurrentItem");

                }
            }
        }


        #endregion INavigation Interaction
    }
}
