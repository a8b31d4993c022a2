/*
 * Drives a WPF screen that links document types to business processes, and documents to document
 * types. Each list is kept twice: once as a bound collection and once as a "global" working copy.
 * The constructor and OnLoad start asynchronous service loads through MasterWCFagent, and the
 * completion callbacks fill the collections. Grid and dialog commands confirm with the user, call
 * the agent, and hand each reply to a refresh helper; the helper edits the working copy and
 * mirrors it into the bound list. Selecting a business process or document type in a setter
 * filters or fetches that item's links, and Prism navigation supplies the business process id and
 * the view title.
 */
#region Using Derivatives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent;
using Common.ServiceAgent.MasterWCFAgent;
using MasterModule.ChildWindow;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using System.Collections.ObjectModel;
using DevExpress.Data.Filtering;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Core;
#endregion
namespace MasterModule.ViewModels
{
    /// <summary>
    /// Class Derive From base Class VMbase
    /// </summary>
    public class DocumentTypeLinkViewModel : VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        #region Constructor
        /// <summary>
        /// Class Constructor
        /// </summary>
        public DocumentTypeLinkViewModel(MasterModule.Services.IDataService dataService, Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, Microsoft.Practices.Prism.Regions.IRegionManager regionManager)
            : base()
        {
            // Sets the busy flag, starts the business-process and document-type loads, then lets
            // OnLoad build the commands and request document masters. All three replies arrive
            // later through their callbacks, so no collection is filled when the constructor
            // returns. The Agent field can be used here because field initializers run before the
            // constructor body.
            try
            {
                isBusy = true;
                // The interaction request is readonly, so it can only be created here.
                // ConfirmNavigationRequest raises it whenever ConfirmNavigation is true.
                this.navigationInteractionRequest = new Microsoft.Practices.Prism.Interactivity.InteractionRequest.InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation>();
                // The reply reaches BusinessProcessGetAllCompleted, which is also the callback
                // that clears isBusy.
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                // The reply reaches DocumentTypeGetAllCompleted, which fills both the bound and
                // the working type list.
                Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                // Commands are created after the two requests are sent. OnLoad also starts the
                // document-master load.
                OnLoad();
            }
            catch (Exception ex)
            {
                // Any exception is reported through the shared handler with the assembly, class
                // and method names. isBusy stays true in that case, because only the
                // business-process callback sets it back to false.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion

        #region PROPERTIES

        #region DocumentType
        /// <summary>
        /// Property for control busy after result from service
        /// </summary>
        public bool isBusy
        {
            get { return _isBusy; }
            // Notifies by name so a bound busy indicator updates. The constructor sets it true,
            // and the finally block of BusinessProcessGetAllCompleted sets it false.
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }

        /// <summary>
        /// Property for set Visible On Refresh and Add
        /// </summary>
        public bool IsVisibleAddRefresh
        {
            get { return _blnIsVisibleAddRefresh; }
            // Works together with IsVisibleOther. oncmdMouseRightButtonUp sets both to choose
            // which context actions are shown; this one starts true.
            set { _blnIsVisibleAddRefresh = value; RaisePropertyChanged("IsVisibleAddRefresh"); }
        }

        /// <summary>
        /// Property for set Visible On Edit and Delete
        /// </summary>
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            // Starts false, so edit and delete stay hidden until a right-click lands on a grid
            // whose focused row handle is zero or more.
            set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); }
        }

        /// <summary>
        /// Property uese to handle rowhandle for scroll down
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                // Stores the focused row handle captured by oncmdEdit and oncmdEditDoc. It raises
                // no change notification, so bindings do not see new values.
                _intRowHandle = value;
            }
        }

        /// <summary>
        /// Property for set Grid to propGrd
        /// </summary>
        private DevExpress.Xpf.Grid.GridControl propGrd
        {
            get
            {
                // Holds the document type grid passed as the command parameter of the last edit.
                // The property is private, so only this class reads it.
                return _Propgrd;
            }
            set
            {
                _Propgrd = value;
            }
        }

        /// <summary>
        /// Property for set Grid to propGrdDoc
        /// </summary>
        private DevExpress.Xpf.Grid.GridControl propGrdDoc
        {
            get
            {
                // Holds the document grid passed as the command parameter of the last document
                // edit.
                return _PropgrdDoc;
            }
            set
            {
                _PropgrdDoc = value;
            }
        }
        #endregion

        #region DocumentTypeLink
        /// <summary>
        /// Property for over wright BusinessProcessId
        /// </summary>
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                // Set from the navigation parameter in OnNavigatedTo. It is announced through the
                // expression form of RaisePropertyChanged instead of a string name.
                RaisePropertyChanged(() => this.BusinessProcessId);
            }
        }

        /// <summary>
        /// Property for get ViewTitle
        /// </summary>
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                // Built in OnNavigatedTo from the titles of the chosen business process.
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }
        #endregion

        #endregion

        #region Collections
        /// <summary>
        /// Property for collection dbmlBusinessProcess
        /// </summary>
        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess
        {
            get { return _objListdbmlBusinessProcess; }
            set
            {
                // Replaced as a whole by BusinessProcessGetAllCompleted with the list from the
                // service reply.
                _objListdbmlBusinessProcess = value;
                RaisePropertyChanged("objListdbmlBusinessProcess");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentMaster
        /// </summary>
        public ObservableCollection<dbmlDocumentMaster> objdbmlDocumentMasterList
        {
            get { return _objdbmlDocumentMasterList; }
            set
            {
                // Bound list of all document masters. It is replaced on each full load and rebuilt
                // from objGlobaldbmlDocumentMasterList after an insert, an edit or a delete.
                _objdbmlDocumentMasterList = value;
                RaisePropertyChanged("objdbmlDocumentMasterList");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentMaster
        /// </summary>
        public ObservableCollection<dbmlDocumentMaster> objGlobaldbmlDocumentMasterList
        {
            get { return _objGlobaldbmlDocumentMasterList; }
            set
            {
                // Working copy that RefreshDocument and DocumentMasterDeleteCompleted edit before
                // mirroring it back. The setter raises no notification, so replacing it is not
                // announced to bindings.
                _objGlobaldbmlDocumentMasterList = value;

            }
        }

        /// <summary>
        /// Property for dbmlDocumentMaster
        /// </summary>
        public dbmlDocumentMaster objdbmlDocumentMasterRow
        {
            get { return _objdbmlDocumentMasterRow; }
            set
            {
                // Selected or edited document. The save, delete and link handlers read it, and
                // DocumentMasterDeleteCompleted uses its id to find the row to drop when the reply
                // arrives.
                _objdbmlDocumentMasterRow = value;
                RaisePropertyChanged("objdbmlDocumentMasterRow");
            }
        }

        /// <summary>
        /// Property for dbmlDocumentMaster
        /// </summary>
        public dbmlDocumentMaster objGlobaldbmlDocumentMasterRow
        {
            get { return _objGlobaldbmlDocumentMasterRow; }
            set
            {
                _objGlobaldbmlDocumentMasterRow = value;

            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentMasterLinkList
        /// </summary>
        public ObservableCollection<dbmlDocumentMaster> objdbmlDocumentLinkList
        {
            get { return _objdbmlDocumentLinkList; }
            set
            {
                // Documents linked to the selected document type.
                // DocumentMastersGetByDocumentTypeIdCompleted replaces it, and
                // oncmdMouseDoubleClickDocumentAll adds to it in place; that handler's duplicate
                // check reads this list.
                _objdbmlDocumentLinkList = value;
                RaisePropertyChanged("objdbmlDocumentLinkList");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentMasterLinkList
        /// </summary>
        public ObservableCollection<dbmlDocumentMaster> objGlobaldbmlDocumentLinkList
        {
            get { return _objGlobaldbmlDocumentLinkList; }
            set
            {
                // Working copy of the linked documents, used when a linking deletion is applied in
                // DocumentDocumentTypeLinkingDeleteCompleted.
                _objGlobaldbmlDocumentLinkList = value;

            }
        }

        /// <summary>
        /// Property for dbmlDocumentMasterLinkRow
        /// </summary>
        public dbmlDocumentMaster objdbmlDocumentLinkRow
        {
            get { return _objdbmlDocumentLinkRow; }
            set
            {
                // Selected linked document. The backing field starts as an empty object rather
                // than null, so the null check in oncmdMouseDoubleClickDocumentLink passes unless
                // a binding sets it to null.
                _objdbmlDocumentLinkRow = value;
                RaisePropertyChanged("objdbmlDocumentLinkRow");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentDocumentTypeLinkingList
        /// </summary>
        public ObservableCollection<dbmlDocumentDocumentTypeLinking> objdbmlDocumentDocumentTypeLinkingList
        {
            get { return _objdbmlDocumentDocumentTypeLinkingList; }
            set
            {
                // Appended to only in oncmdMouseDoubleClickDocumentAll, which adds one type and
                // document pair for each successful link.
                _objdbmlDocumentDocumentTypeLinkingList = value;
                RaisePropertyChanged("objdbmlDocumentDocumentTypeLinkingList");
            }
        }

        /// <summary>
        /// Property for dbmlDocumentDocumentTypeLinkingRow
        /// </summary>
        public dbmlDocumentDocumentTypeLinking objdbmlDocumentDocumentTypeLinkingRow
        {
            get { return _objdbmlDocumentDocumentTypeLinkingRow; }
            set
            {
                _objdbmlDocumentDocumentTypeLinkingRow = value;
                RaisePropertyChanged("objdbmlDocumentDocumentTypeLinkingRow");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentTypeList
        /// </summary>
        public ObservableCollection<dbmlDocumentType> objdbmlDocumentTypeList
        {
            get { return _objdbmlDocumentTypeList; }
            set
            {
                // Bound list of document types. DocumentTypeGetAllCompleted replaces it, and
                // Refresh rebuilds it from the working copy after each insert, edit or delete.
                _objdbmlDocumentTypeList = value;
                RaisePropertyChanged("objdbmlDocumentTypeList");
            }
        }

        /// <summary>
        /// Property for collection dbmlDocumentTypeList
        /// </summary>
        public ObservableCollection<dbmlDocumentType> objGLobaldbmlDocumentTypeList
        {
            get { return _objGLobaldbmlDocumentTypeList; }
            set
            {
                // Working copy that Refresh edits. Unlike the document master and linked-document
                // working copies, its setter does raise a notification.
                _objGLobaldbmlDocumentTypeList = value;
                RaisePropertyChanged("objGLobaldbmlDocumentTypeList");
            }
        }

        /// <summary>
        /// Property for collection objdbmlDocumentTypeDocumentTypeLinkViewList
        /// </summary>
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocumentTypeDocumentTypeLinkViewList
        {
            get { return _objdbmlDocumentTypeDocumentTypeLinkViewList; }
            set
            {
                // Bound list of document-type links, filtered to the selected business process.
                // DOCLinkRefresh and RefreshDocLink rebuild it from the working list.
                _objdbmlDocumentTypeDocumentTypeLinkViewList = value;
                RaisePropertyChanged("objdbmlDocumentTypeDocumentTypeLinkViewList");
            }
        }

        /// <summary>
        /// Property for collection objGlobalDocumentTypeDocumentTypeLinkViewList
        /// </summary>
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objGlobaldbmlDocumentTypeDocumentTypeLinkViewList
        {
            get { return _objGlobaldbmlDocumentTypeDocumentTypeLinkViewList; }
            set
            {
                // Holds links for every business process fetched so far. DOCLinkRefresh replaces
                // only the rows of the current process, so entries for other processes stay until
                // their own reload.
                _objGlobaldbmlDocumentTypeDocumentTypeLinkViewList = value;
                RaisePropertyChanged("objGlobaldbmlDocumentTypeDocumentTypeLinkViewList");
            }
        }
        /// <summary>
        /// Property for collection dbmlDocumentTypeLinkList
        /// </summary>
        public ObservableCollection<dbmlDocumentTypeLink> objdbmlDocumentTypeLinkList
        {
            get { return _objdbmlDocumentTypeLinkList; }
            set
            {
                _objdbmlDocumentTypeLinkList = value;
                RaisePropertyChanged("objdbmlDocumentTypeLinkList");
            }
        }

        /// <summary>
        /// Property for dbmlBussineProcessRow
        /// </summary>
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return _objdbmlBussineProcessRow; }
            set
            {
                _objdbmlBussineProcessRow = value;
                // The property is announced before the filter runs, so bindings already see the
                // new process when the link list is rebuilt.
                RaisePropertyChanged("objdbmlBussineProcessRow");
                // A non-null process re-filters the link list with DOCLinkRefresh(null). The null
                // argument skips the merge step, so only cached working rows for that process are
                // shown and no service call is made. Assigning null leaves the displayed links
                // unchanged.
                if (objdbmlBussineProcessRow != null)
                {
                    DOCLinkRefresh(null);
                }
            }
        }

        /// <summary>
        /// Property for dbmlDocumentTypeRow
        /// </summary>
        public dbmlDocumentType objdbmlDocumentTypeRow
        {
            get { return _objdbmlDocumentTypeRow; }
            set
            {
                _objdbmlDocumentTypeRow = value;
                RaisePropertyChanged("objdbmlDocumentTypeRow");
                // Every non-null assignment requests the documents linked to that type, including
                // the fresh row that oncmdAdd builds. The reply replaces objdbmlDocumentLinkList,
                // so changing the selected type always reloads the linked-document grid.
                if (objdbmlDocumentTypeRow != null)
                {
                    Agent.DocumentMastersGetByDocumentTypeId(objdbmlDocumentTypeRow.DocumentTypeId, DocumentMastersGetByDocumentTypeIdCompleted);
                }
            }
        }

        /// <summary>
        /// Property for dbmlDocumentTypeRow
        /// </summary>
        public dbmlDocumentType objGlobaldbmlDocumentTypeRow
        {
            get { return _objGlobaldbmlDocumentTypeRow; }
            set
            {
                _objGlobaldbmlDocumentTypeRow = value;
                RaisePropertyChanged("objGlobaldbmlDocumentTypeRow");
            }
        }

        /// <summary>
        /// Property for dbmlDocumentTypeLinkRow
        /// </summary>
        public dbmlDocumentTypeLink objdbmlDocumentTypeLinkRow
        {
            get { return _objdbmlDocumentTypeLinkRow; }
            set
            {
                _objdbmlDocumentTypeLinkRow = value;
                RaisePropertyChanged("objdbmlDocumentTypeLinkRow");
            }
        }

        /// <summary>
        /// Property for dbmlDocumentTypeDocumentTypeLinkViewRow
        /// </summary>
        public dbmlDocumentTypeDocumentTypeLinkView objdbmlDocumentTypeDocumentTypeLinkViewRow
        {
            get { return _objdbmlDocumentTypeDocumentTypeLinkViewRow; }
            set
            {
                // oncmdMouseDoubleClick also writes this before an insert, and RefreshDocLink
                // reads it when the reply comes back. It must therefore still hold the pending row
                // at that time. The delete path reads its DocumentTypeLinkId the same way.
                _objdbmlDocumentTypeDocumentTypeLinkViewRow = value;
                RaisePropertyChanged("objdbmlDocumentTypeDocumentTypeLinkViewRow");
            }
        }

        /// <summary>
        /// Property for objGlobalDocumentTypeDocumentTypeLinkViewList
        /// </summary>
        public dbmlDocumentTypeDocumentTypeLinkView objGlobaldbmlDocumentTypeDocumentTypeLinkViewRow
        {
            get { return _objGlobaldbmlDocumentTypeDocumentTypeLinkViewRow; }
            set
            {
                _objGlobaldbmlDocumentTypeDocumentTypeLinkViewRow = value;
                RaisePropertyChanged("objGlobaldbmlDocumentTypeDocumentTypeLinkViewRow");
            }
        }
        #endregion

        #region Click Command

        #region DocumentType

        /// <summary>
        /// Command Property for Button Add
        /// </summary>
        public ICommand cmdAdd { get; private set; }

        /// <summary>
        /// Command Property for Button Edit
        /// </summary>
        public ICommand cmdEdit { get; private set; }

        /// <summary>
        /// Command Property for Button Delete
        /// </summary>
        public ICommand cmdDelete { get; private set; }

        /// <summary>
        /// Command Property for Button Refresh
        /// </summary>
        public ICommand cmdRefresh { get; private set; }

        /// <summary>
        /// Command Property for Button RefreshDocLink
        /// </summary>
        public ICommand cmdRefreshDocLink { get; private set; }

        /// <summary>
        /// Command Property for Button Save
        /// </summary>
        public ICommand cmdbtnSave { get; private set; }

        /// <summary>
        /// Command Property for cmdbtnCancel
        /// </summary>
        public ICommand cmdbtnCancel { get; private set; }

        /// <summary>
        /// Command Property for get RowHandle
        /// </summary>
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }

        /// <summary>
        /// Command Property for PreviewKeyDown
        /// </summary>
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        #endregion DocumentType

        #region DocumentTypeLink Events

        /// <summary>
        /// Command Property for MouseDoubleClick
        /// </summary>
        public ICommand cmdMouseDoubleClick { get; private set; }

        /// <summary>
        /// Command Property for cmdMouseDoubleClickDocLink
        /// </summary>
        public ICommand cmdMouseDoubleClickDocLink { get; private set; }

        /// <summary>
        /// Command Property for cmdMouseDoubleClickBussProcess
        /// </summary>
        public ICommand cmdMouseDoubleClickBussProcess { get; private set; }

        /// <summary>
        /// Command Property for cmdGDLoad
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGDLoad { get; private set; }
        #endregion DocumentTypeLink Events

        #region DocumentTypeViewModel Events

        /// <summary>
        /// Command Property for Button Add Document
        /// </summary>
        public ICommand cmdAddDoc { get; private set; }

        /// <summary>
        /// Command Property for Button Edit Document
        /// </summary>
        public ICommand cmdEditDoc { get; private set; }

        /// <summary>
        /// Command Property for Button Delete Document
        /// </summary>
        public ICommand cmdDeleteDoc { get; private set; }

        /// <summary>
        /// Command Property for Button Refresh Document
        /// </summary>
        public ICommand cmdRefreshDocument { get; private set; }

        /// <summary>
        /// Command Property for Button Refresh DocumentLink
        /// </summary>
        public ICommand cmdRefreshDocumentLink { get; private set; }

        /// <summary>
        /// Command Property for Button SaveDoc
        /// </summary>
        public ICommand cmdbtnSaveDoc { get; private set; }

        /// <summary>
        /// Command Property for Button CancelDoc
        /// </summary>
        public ICommand cmdbtnCancelDoc { get; private set; }

        /// <summary>
        /// Command Property for double click on All Document
        /// </summary>
        public ICommand cmdMouseDoubleClickDocumentAll { get; private set; }

        /// <summary>
        /// Command Property for double click on Linked Document
        /// </summary>
        public ICommand cmdMouseDoubleClickDocumentLink { get; private set; }

        /// <summary>
        /// Command Property for cmdGDLoadDoc
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGDLoadDoc { get; private set; }
        #endregion DocumentTypeViewModel Events

        #endregion

        #region DelegateCommand
        /// <summary>
        /// Method call all DelegateCommand
        /// </summary>
        void OnLoad()
        {
            // Handlers that take a grid or button parameter are wrapped in
            // DelegateCommand<object>. RelayCommand is used where the handler needs the typed
            // event arguments of a routed or keyboard event.
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            // cmdGDLoad and cmdGDLoadDoc capture the two child-window instances when they load.
            // Until they run, the dialog fields stay null and the show, save and cancel handlers
            // have no dialog to use.
            cmdGDLoad = new RelayCommand<RoutedEventArgs>(oncmdGDLoad);
            cmdGDLoadDoc = new RelayCommand<RoutedEventArgs>(oncmdGDLoadDoc);
            cmdbtnSave = new DelegateCommand<object>(oncmdbtnSave);
            cmdbtnCancel = new DelegateCommand<object>(oncmdbtnCancel);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdRefreshDocLink = new DelegateCommand<object>(oncmdRefreshDocLink);
            cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
            cmdMouseDoubleClickDocLink = new DelegateCommand<object>(oncmdMouseDoubleClickDocLink);
            cmdMouseDoubleClickBussProcess = new DelegateCommand<object>(oncmdMouseDoubleClickBussProcess);
            // The right-click command receives the grid and sets the visibility of the context
            // actions from its focused row.
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);
            cmdAddDoc = new DelegateCommand<object>(oncmdAddDoc);
            cmdEditDoc = new DelegateCommand<object>(oncmdEditDoc);
            cmdDeleteDoc = new DelegateCommand<object>(oncmdDeleteDoc);
            cmdRefreshDocument = new DelegateCommand<object>(oncmdRefreshDocument);
            cmdRefreshDocumentLink = new DelegateCommand<object>(oncmdRefreshDocumentLink);
            cmdbtnSaveDoc = new DelegateCommand<object>(oncmdbtnSaveDoc);
            cmdbtnCancelDoc = new DelegateCommand<object>(oncmdbtnCancelDoc);
            cmdMouseDoubleClickDocumentAll = new DelegateCommand<object>(oncmdMouseDoubleClickDocumentAll);
            cmdMouseDoubleClickDocumentLink = new DelegateCommand<object>(oncmdMouseDoubleClickDocumentLink);
            cmdGDLoadDoc = new RelayCommand<RoutedEventArgs>(oncmdGDLoadDoc);
            // Starts the third initial load. Its reply fills both the bound and the working
            // document master lists.
            Agent.DocumentMastersGetAll(DocumentMastersGetAllCompleted);
        }
        #endregion DelegateCommand

        #region FIELDS
        /// <summary>
        /// One service agent shared by every handler. Each asynchronous call takes a completion
        /// callback that runs with the reply.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Read only by oncmdMouseRightButtonUp, where either one being true hides every context
        /// action. Both start false.
        /// </summary>
        private bool blnAdd = false;
        private bool blnEdit = false;
        private bool _isBusy = false;
        /// <summary>
        /// Initial context state: add and refresh visible, edit and delete hidden.
        /// </summary>
        private bool _blnIsVisibleAddRefresh = true;
        private bool _blnIsVisibleOther = false;
        private int _intRowHandle = 0;
        private int _businessProcessId;
        /// <summary>
        /// Placeholder grids, replaced by the grid passed to the edit commands.
        /// </summary>
        private GridControl _Propgrd = new GridControl();
        private GridControl _PropgrdDoc = new GridControl();
        /// <summary>
        /// Empty until OnNavigatedTo builds a title.
        /// </summary>
        private string _ViewTitle = "";

        private ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;
        private ObservableCollection<dbmlDocumentMaster> _objdbmlDocumentMasterList;
        private dbmlDocumentMaster _objdbmlDocumentMasterRow;
        private dbmlDocumentMaster _objGlobaldbmlDocumentMasterRow;
        private dbmlDocumentDocumentTypeLinking _objdbmlDocumentDocumentTypeLinkingRow;
        private ObservableCollection<dbmlDocumentType> _objdbmlDocumentTypeList;
        private ObservableCollection<dbmlDocumentTypeLink> _objdbmlDocumentTypeLinkList;
        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        private dbmlDocumentType _objdbmlDocumentTypeRow;
        private dbmlDocumentType _objGlobaldbmlDocumentTypeRow;
        private dbmlDocumentTypeLink _objdbmlDocumentTypeLinkRow;
        private dbmlDocumentTypeDocumentTypeLinkView _objdbmlDocumentTypeDocumentTypeLinkViewRow;
        private dbmlDocumentTypeDocumentTypeLinkView _objGlobaldbmlDocumentTypeDocumentTypeLinkViewRow;

        #region DocumentType
        /// <summary>
        /// The "Global" collections are created at once as working copies. The refresh helpers edit
        /// them and then mirror the result into the bound collections, so the bound lists are never
        /// edited item by item during a refresh.
        /// </summary>
        private ObservableCollection<dbmlDocumentMaster> _objGlobaldbmlDocumentMasterList = new ObservableCollection<dbmlDocumentMaster>();
        #region DocumentTypeLinking
        private ObservableCollection<dbmlDocumentMaster> _objdbmlDocumentLinkList = new ObservableCollection<dbmlDocumentMaster>();
        private ObservableCollection<dbmlDocumentMaster> _objGlobaldbmlDocumentLinkList = new ObservableCollection<dbmlDocumentMaster>();
        /// <summary>
        /// Starts as an empty document object rather than null.
        /// </summary>
        private dbmlDocumentMaster _objdbmlDocumentLinkRow = new dbmlDocumentMaster();
        private ObservableCollection<dbmlDocumentDocumentTypeLinking> _objdbmlDocumentDocumentTypeLinkingList = new ObservableCollection<dbmlDocumentDocumentTypeLinking>();
        #endregion DocumentTypeLinking
        private ObservableCollection<dbmlDocumentType> _objGLobaldbmlDocumentTypeList = new ObservableCollection<dbmlDocumentType>();
        #endregion DocumentType

        private ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> _objdbmlDocumentTypeDocumentTypeLinkViewList = new ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView>();
        private ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> _objGlobaldbmlDocumentTypeDocumentTypeLinkViewList = new ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView>();

        #endregion FIELDS

        #region Method

        #region DocumentType
        /// <summary>
        /// Applies the reply of a document type insert, edit or delete to both type lists. The
        /// flags are parameters that hide the fields of the same name, and each completion callback
        /// passes exactly one of them as true. A null reply returns at once. A status id other than
        /// 1 shows the service's status text and leaves the lists untouched.
        /// </summary>
        void Refresh(returndbmlDocumentType objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {
            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    if (blnAdd)
                    {
                        // The added type is the first row of the reply and is appended at the end
                        // of the list.
                        objGLobaldbmlDocumentTypeList.Add(objReturndbml.objdbmlDocumentType.FirstOrDefault());
                    }
                    if (blnEdit)
                    {
                        // Edit: the bound list is copied into the working copy first, so its order
                        // matches what the user sees. The edited row is then swapped in at its old
                        // position. Example: for [A(1), B(2), C(3)] with id 2 edited, i is 1;
                        // removing B gives [A, C], appending B' gives [A, C, B'], and Move(2, 1)
                        // gives [A, B', C].
                        GeneralColl<dbmlDocumentType>.CopyCollection(objdbmlDocumentTypeList, objGLobaldbmlDocumentTypeList);
                        // The lookup uses the id of the currently selected type row, so that
                        // selection must still be the edited row when the reply arrives.
                        int i = objGLobaldbmlDocumentTypeList.IndexOf(objGLobaldbmlDocumentTypeList.Where(it => (it.DocumentTypeId == objdbmlDocumentTypeRow.DocumentTypeId)).FirstOrDefault());
                        objGLobaldbmlDocumentTypeList.RemoveAt(i);
                        objGLobaldbmlDocumentTypeList.Add(objReturndbml.objdbmlDocumentType.FirstOrDefault());
                        objGLobaldbmlDocumentTypeList.Move(objGLobaldbmlDocumentTypeList.Count - 1, i);
                    }
                    if (blnDelete)
                    {
                        // Delete: every working row with the selected type's id is removed. The
                        // matches are collected into a list first, because the collection cannot
                        // change while it is being enumerated.
                        GeneralColl<dbmlDocumentType>.CopyCollection(objdbmlDocumentTypeList, objGLobaldbmlDocumentTypeList);
                        var item = objGLobaldbmlDocumentTypeList.Where(item1 => item1.DocumentTypeId == objdbmlDocumentTypeRow.DocumentTypeId).ToList();
                               foreach (var items in item)
                               {
                                   objGLobaldbmlDocumentTypeList.Remove(items);
                               }
                    }

                    // Whichever branch ran, the working copy is mirrored back into the bound list.
                    GeneralColl<dbmlDocumentType>.CopyCollection(objGLobaldbmlDocumentTypeList, objdbmlDocumentTypeList);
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

        void ShowChildWindow()
        {
            // Opens the document type dialog captured by oncmdGDLoad. oncmdAdd and oncmdEdit
            // prepare objdbmlDocumentTypeRow before calling this.
            objDocumentTypeDetail.ShowHandlerDialog();
        }
        #endregion DocumentType

        #region DocumentTypeLinking
        /// <summary>
        /// Child windows captured from their load commands; null until those run.
        /// </summary>
        private MasterModule.ChildWindow.DocumentTypeDetail objDocumentTypeDetail;
        private MasterModule.ChildWindow.DocumentDetail objDocumentDetail;

        /// <summary>
        /// Method for Refresh after Save and Inser and Delete
        /// </summary>
        void RefreshDocLink(returndbmlStatus objReturndbml, bool blnAdd, bool blnDelete)
        {
            // Applies the reply of a link insert or delete. A non-null reply with a status id
            // other than 1 shows the status text and stops. Otherwise the working list is updated,
            // and the bound list is rebuilt from the working rows whose BusinessProcessId equals
            // the selected process.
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
                    // Insert: the pending view row built in oncmdMouseDoubleClick takes the new
                    // key from objPKTable.PKTableId, and only then joins the working list.
                    objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeLinkId = objReturndbml.objPKTable.PKTableId;
                    objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Add(objdbmlDocumentTypeDocumentTypeLinkViewRow);
                }
                if (blnDelete)
                {
                    // Delete: removes every working row with the selected link id, in any business
                    // process, because only the link id is compared.
                    var item = objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Where(item1 => item1.DocumentTypeLinkId == objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeLinkId).ToList();
                    foreach (var items in item)
                    {
                        objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Remove(items);
                    }
                }
                // Example: with working rows for processes 5, 5 and 7 and process 5 selected, the
                // bound list ends with the two process-5 rows.
                var collection = new ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView>(objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Where(t => t.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId));
                GeneralColl<dbmlDocumentTypeDocumentTypeLinkView>.CopyCollection(collection, objdbmlDocumentTypeDocumentTypeLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Method for DOC Refresh on Click
        /// </summary>
        void DOCLinkRefresh(returndbmlDocTypeDocTypeLinkView objdbmlDocTypeDocTypeLinkView)
        {
            try
            {                
                // Merges a fetched link list for the selected business process into the working
                // list, then re-filters. A null argument, as passed by the business process
                // setter, skips the merge and only filters what is cached.
                if (objdbmlDocTypeDocTypeLinkView != null && objGlobaldbmlDocumentTypeDocumentTypeLinkViewList != null)
                {
                    // Replace step: every cached row for the selected process is dropped before
                    // each fetched row is added, so a reload does not duplicate rows. Example: the
                    // cache holds 3 rows for process 5 and 2 for process 7, process 5 is selected
                    // and 4 rows come back; the cache ends with 6 rows and the bound list with 4.
                    var item = objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Where(item4 => item4.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId).ToList();
                    foreach (var items in item)
                    {
                        dbmlDocumentTypeDocumentTypeLinkView item11 = items;
                        objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Remove(item11);
                    }
                    var itemList = objdbmlDocTypeDocTypeLinkView.objdbmlDocTypeDocTypeLinkView.ToList();
                    foreach (var itemss in itemList)
                    {
                        dbmlDocumentTypeDocumentTypeLinkView item22 = itemss;
                        objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Add(item22);
                    }
                }
                // Filtering uses the process selected when this line runs; for a service reply,
                // that is when the reply is handled.
                var collection = new ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView>(objGlobaldbmlDocumentTypeDocumentTypeLinkViewList.Where( t => t.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId));
                GeneralColl<dbmlDocumentTypeDocumentTypeLinkView>.CopyCollection(collection, objdbmlDocumentTypeDocumentTypeLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        void ShowChildWindowDoc()
        {
            try
            {
                // Opens the document dialog captured by oncmdGDLoadDoc. Unlike ShowChildWindow, it
                // reports its own exceptions.
                objDocumentDetail.ShowHandlerDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentTypeLinking

        #region DocumentTypeViewModel

        void RefreshDocument(returndbmlDocumentType objReturndbml, bool blnAdd, bool blnEdit)
        {
            // Applies a document master insert or edit reply, in the same way Refresh does for
            // types; deletions go through DocumentMasterDeleteCompleted. The reply type is
            // returndbmlDocumentType, and its objdbmlDocumentMaster list carries the saved row. A
            // null reply returns at once, and a status id other than 1 shows the status text.
            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    if (blnAdd)
                    {
                        // The inserted document is the first row of the reply, appended at the
                        // end.
                        objGlobaldbmlDocumentMasterList.Add(objReturndbml.objdbmlDocumentMaster.FirstOrDefault());
                    }
                    if (blnEdit)
                    {
                        // Edit keeps the row's position. The bound list is copied into the working
                        // copy, the row with the selected document's id is removed, and the
                        // returned row is appended and moved back to the same index.
                        GeneralColl<dbmlDocumentMaster>.CopyCollection(objdbmlDocumentMasterList, objGlobaldbmlDocumentMasterList);
                        int i = objGlobaldbmlDocumentMasterList.IndexOf(objGlobaldbmlDocumentMasterList.Where(it => (it.DocumentId == objdbmlDocumentMasterRow.DocumentId)).FirstOrDefault());
                        objGlobaldbmlDocumentMasterList.RemoveAt(i);
                        objGlobaldbmlDocumentMasterList.Add(objReturndbml.objdbmlDocumentMaster.FirstOrDefault());
                        objGlobaldbmlDocumentMasterList.Move(objGlobaldbmlDocumentMasterList.Count - 1, i);
                    }
                    // Both branches end by mirroring the working copy into the bound document
                    // list.
                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objGlobaldbmlDocumentMasterList, objdbmlDocumentMasterList);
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
        #endregion DocumentTypeViewModel
        #endregion

        #region Events

        #region DocumentType
        /// <summary>
        /// Keeps the DocumentTypeDetail child window once it is loaded
        /// </summary>
        void oncmdGDLoad(RoutedEventArgs e)
        {
            try
            {
                // OriginalSource of the event is cast to DocumentTypeDetail. Any other source type
                // throws InvalidCastException, which the catch reports.
                objDocumentTypeDetail = (ChildWindow.DocumentTypeDetail)e.OriginalSource;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Add Records
        /// </summary>
        void oncmdAdd(object obj)
        {
            try
            {
                // The command parameter is only checked for null; any non-null value lets the add
                // go ahead.
                if (obj == null)
                {

                    return;
                }
                // Assigning the new row goes through the property setter, which notifies bindings
                // and, because the row is non-null, starts a linked-document lookup for it.
                objdbmlDocumentTypeRow = new dbmlDocumentType();
                // Creator and updater are both the signed-in user id from SecurityInfoClient. Both
                // dates use today's date with no time part.
                objdbmlDocumentTypeRow.CreateId = SecurityInfoClient.UserId;
                objdbmlDocumentTypeRow.CreateDate = DateTime.Now.Date;
                objdbmlDocumentTypeRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlDocumentTypeRow.UpdateDate = DateTime.Now.Date;
                // Record mode 1 is set here for an add, while oncmdEdit sets 2 on an existing row.
                // The dialog opens only after the row is fully prepared.
                objdbmlDocumentTypeRow.RecordMode = 1;
                ShowChildWindow();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Edit Records
        /// </summary>
        void oncmdEdit(object obj)
        {
            try
            {
                // Needs both a grid parameter and a selected type. If either is missing, the
                // command does nothing.
                if (obj == null)
                {
                    return;
                }
                if (objdbmlDocumentTypeRow == null)
                {
                    return;
                }
                int rowindex = objdbmlDocumentTypeRow.DocumentTypeId;
                // The parameter is cast to GridControl; any other non-null type throws and is
                // reported by the catch.
                GridControl g = (GridControl)obj;

                //This line is used to scroll down
                propGrd = (GridControl)obj;
                // The focused row handle of that grid is kept in intRowHandle.
                intRowHandle = propGrd.View.FocusedRowHandle;

                // The edit works on the selected row object itself, stamped with the current user
                // and today's date before the dialog opens.
                objdbmlDocumentTypeRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlDocumentTypeRow.UpdateDate = DateTime.Now.Date;
                objdbmlDocumentTypeRow.RecordMode = 2;
                ShowChildWindow();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Delete Records
        /// </summary>
        void oncmdDelete(object obj)
        {
            try
            {
                // A yes deletes by the selected type's id, and DocumentTypeDeleteCompleted then
                // passes the reply to Refresh with the delete flag. A no reloads the full type
                // list instead.
                if (obj != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == System.Windows.MessageBoxResult.Yes)
                    {
                        Agent.DocumentTypeDelete(objdbmlDocumentTypeRow.DocumentTypeId, DocumentTypeDeleteCompleted);
                    }
                    else
                    {
                        Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Refresh Records
        /// </summary>
        void oncmdRefresh(object obj)
        {
            try
            {
                // Reloads the type list only when a type row is selected; with no selection the
                // command does nothing.
                if (objdbmlDocumentTypeRow == null)
                {
                    return;
                }
                if (objdbmlDocumentTypeRow != null)
                {
                    Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Get the MouseRightButtonUp RowHandle
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                // Sets the visibility of the context actions from the grid passed as the
                // parameter. The check is on the runtime type name, so only an object whose class
                // is named GridControl is handled.
                if (obj != null)
                {
                    Type t = obj.GetType();
                    if (t.Name == "GridControl")
                    {
                        GridControl g;
                        // While either the add or the edit flag is set, all actions are hidden.
                        if (blnAdd == true || blnEdit == true)
                        {
                            IsVisibleOther = IsVisibleAddRefresh = false;
                        }
                        else
                        {
                            g = (GridControl)obj;
                            if (g != null)
                            {
                                // A negative FocusedRowHandle is not a data row in the DevExpress
                                // grid, so only add and refresh are shown. A handle of zero or
                                // more also shows edit and delete.
                                if (g.View.FocusedRowHandle < 0)
                                {
                                    IsVisibleOther = false;
                                    IsVisibleAddRefresh = true;
                                }
                                else
                                {
                                    IsVisibleOther = true;
                                    IsVisibleAddRefresh = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentType

        #region DocumentTypeLinking
        /// <summary>
        /// Command to MouseDoubleClick Records
        /// </summary>
        void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                // Links the selected document type to the selected business process. A process
                // must be chosen first; otherwise the user is told and nothing happens.
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (objdbmlDocumentTypeRow != null)
                {
                    if (objdbmlDocumentTypeRow != null && objdbmlBussineProcessRow != null)
                    {
                        // Duplicate check: counts the bound link rows that already pair this type
                        // with this process, and stops at one or more. The check runs only while
                        // the type list has items.
                        if (objdbmlDocumentTypeList.Count > 0)
                        {
                            int RecordCount = objdbmlDocumentTypeDocumentTypeLinkViewList.
                              Where(item => (item.DocumentTypeId == objdbmlDocumentTypeRow.DocumentTypeId && item.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId)).
                              Count();
                            if (RecordCount >= 1)
                            {

                                commonStatic.MessageBoxInformation("Record already exist.");
                                return;

                            }
                        }
                    }
                    // Nothing is inserted without a yes answer.
                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Link Document Type ?") == System.Windows.MessageBoxResult.Yes)
                    {
                        // Two objects are built: the link record sent to the service, and a view
                        // row for the grid, filled with the selected type's English and Hindi
                        // names and descriptions.
                        var dbmlDocumentTypeLinkRow = new dbmlDocumentTypeLink();
                        dbmlDocumentTypeLinkRow.BusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                        dbmlDocumentTypeLinkRow.DocumentTypeId = objdbmlDocumentTypeRow.DocumentTypeId;
                        dbmlDocumentTypeLinkRow.UpdateDate = DateTime.Now;
                        dbmlDocumentTypeLinkRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow = new dbmlDocumentTypeDocumentTypeLinkView();
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.BusinessProcessId = dbmlDocumentTypeLinkRow.BusinessProcessId;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeId = dbmlDocumentTypeLinkRow.DocumentTypeId;
                        // The link id copied here is whatever the unsaved link record holds.
                        // RefreshDocLink overwrites it with the key returned by the service.
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeLinkId = dbmlDocumentTypeLinkRow.DocumentTypeLinkId;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DescriptionEnglish = objdbmlDocumentTypeRow.DescriptionEnglish;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DescriptionHindi = objdbmlDocumentTypeRow.DescriptionHindi;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeEnglish = objdbmlDocumentTypeRow.DocumentTypeEnglish;
                        objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeHindi = objdbmlDocumentTypeRow.DocumentTypeHindi;
                        // The reply reaches DocumentTypeLinkInsertCompleted, which passes it to
                        // RefreshDocLink with the add flag.
                        Agent.DocumentTypeLinkInsert(dbmlDocumentTypeLinkRow, DocumentTypeLinkInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to MouseDoubleClick Records
        /// </summary>
        void oncmdMouseDoubleClickDocLink(object obj)
        {
            try
            {
                // Removing a link needs a selected business process, and then a selected link row;
                // without a row the command returns quietly.
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (objdbmlDocumentTypeDocumentTypeLinkViewRow != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want Remove Link Document Type?") == System.Windows.MessageBoxResult.Yes)
                    {
                        // Sends both the selected link's id and the selected process id. The reply
                        // reaches RefreshDocLink with the delete flag, which drops the working
                        // rows with that link id.
                        Agent.DocumentTypeLinkDelete(objdbmlDocumentTypeDocumentTypeLinkViewRow.DocumentTypeLinkId, objdbmlBussineProcessRow.BusinessProcessId, DocumentTypeLinkDeleteCompleted);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Refresh linked Document Types
        /// </summary>
        void oncmdRefreshDocLink(object obj)
        {
            try
            {
                // The reload runs only when a link row is selected, and asks for the links of the
                // selected business process. DOCLinkRefresh merges the reply.
                if (objdbmlDocumentTypeDocumentTypeLinkViewRow != null)
                {
                    Agent.DocumentTypeLinkGetByBusinessProcessId(objdbmlBussineProcessRow.BusinessProcessId, DocumentTypeLinkGetByBusinessProcessIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to MouseDoubleClickBussProcess Records
        /// </summary>
        void oncmdMouseDoubleClickBussProcess(object obj)
        {
            try
            {
                // Double-clicking a business process fetches its links from the service, whereas
                // only selecting it filters the cache through the property setter.
                if (objdbmlBussineProcessRow != null)
                {
                    Agent.DocumentTypeLinkGetByBusinessProcessId(objdbmlBussineProcessRow.BusinessProcessId, DocumentTypeLinkGetByBusinessProcessIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentTypeLinking

        #region DocumentTypeViewModel
        /// <summary>
        /// Command to Save Records
        /// </summary>
        void oncmdbtnSave(object obj)
        {
            try
            {
                // Validates and saves the type held in objdbmlDocumentTypeRow. With no row, the
                // command does nothing and the dialog stays open.
                if (objdbmlDocumentTypeRow != null)
                {
                    // Both the English and the Hindi name are required, checked in that order. A
                    // null or empty value shows a message, sends that editor's name through the
                    // default messenger under the DocumentTypeViewModel token, and returns with
                    // the dialog still open.
                    if (objdbmlDocumentTypeRow.DocumentTypeEnglish == null || objdbmlDocumentTypeRow.DocumentTypeEnglish == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Document Type English\".");
                        DevExpress.Xpf.Mvvm.Messenger.Default.Send("memoEditDocumentTypeEng", null, "DocumentTypeViewModel");
                        return;
                    }
                    if (objdbmlDocumentTypeRow.DocumentTypeHindi == null || objdbmlDocumentTypeRow.DocumentTypeHindi == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Document Type Hindi\".");
                        DevExpress.Xpf.Mvvm.Messenger.Default.Send("memoEditDocumentTypeHindi", null, "DocumentTypeViewModel");
                        return;
                    }

                    // A positive id means an existing type, which is updated; zero or a negative
                    // id is inserted. Declining either confirmation reloads the type list instead
                    // of saving.
                    if (objdbmlDocumentTypeRow.DocumentTypeId > 0)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.DocumentTypeEdit(objdbmlDocumentTypeRow, DocumentTypeEditCompleted);
                        }
                        else
                        {
                            Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                        }
                    }
                    else
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.DocumentTypeInsert(objdbmlDocumentTypeRow, DocumentTypeInsertCompleted);
                        }
                        else
                        {
                            Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                        }
                    }
                    // Once validation has passed, the dialog is hidden after either answer. The
                    // service reply arrives later through the callback chosen above.
                    objDocumentTypeDetail.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Cancel Records
        /// </summary>
        void oncmdbtnCancel(object obj)
        {
            try
            {
                // The dialog is hidden first. The type list is then reloaded, so the bound list is
                // replaced by the service's data when a type row is set.
                objDocumentTypeDetail.HideHandlerDialog();
                if (objdbmlDocumentTypeRow != null)
                {
                    Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Add Records
        /// </summary>
        void oncmdAddDoc(object obj)
        {
            try
            {
                // Same add flow as oncmdAdd, but for a document master: only the update fields are
                // stamped, and the document dialog is used.
                if (obj == null)
                {

                    return;
                }
                objdbmlDocumentMasterRow = new dbmlDocumentMaster();
                objdbmlDocumentMasterRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlDocumentMasterRow.UpdateDate = DateTime.Now.Date;
                objdbmlDocumentMasterRow.RecordMode = 1;
                ShowChildWindowDoc();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Edit Records
        /// </summary>
        void oncmdEditDoc(object obj)
        {
            try
            {
                // Needs a grid parameter and a selected document. The grid's focused row handle is
                // kept in intRowHandle, and the row is stamped with record mode 2 before the
                // dialog opens.
                if (obj == null)
                {
                    return;
                }
                if (objdbmlDocumentMasterRow == null)
                {
                    return;
                }
                int rowindex = objdbmlDocumentMasterRow.DocumentId;
                GridControl g = (GridControl)obj;

                //This line is used to scroll down
                propGrdDoc = (GridControl)obj;
                intRowHandle = propGrdDoc.View.FocusedRowHandle;


                objdbmlDocumentMasterRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlDocumentMasterRow.UpdateDate = DateTime.Now.Date;
                objdbmlDocumentMasterRow.RecordMode = 2;
                ShowChildWindowDoc();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Delete Records
        /// </summary>
        void oncmdDeleteDoc(object obj)
        {
            try
            {
                // Deletes the selected document after a yes; unlike oncmdDelete, a no does
                // nothing. DocumentMasterDeleteCompleted applies the removal.
                if (obj != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                    {
                        Agent.DocumentMasterDelete(objdbmlDocumentMasterRow.DocumentId, DocumentMasterDeleteCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Refresh Records
        /// </summary>
        void oncmdRefreshDocument(object obj)
        {
            try
            {
                // Reloads all document masters whenever a parameter is given.
                if (obj != null)
                {
                    Agent.DocumentMastersGetAll(DocumentMastersGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Refresh Records
        /// </summary>
        void oncmdRefreshDocumentLink(object obj)
        {
            try
            {
                // Needs both a parameter and a selected type, then fetches that type's linked
                // documents into objdbmlDocumentLinkList.
                if (obj != null)
                {
                    if (objdbmlDocumentTypeRow != null)
                    {
                        Agent.DocumentMastersGetByDocumentTypeId(objdbmlDocumentTypeRow.DocumentTypeId, DocumentMastersGetByDocumentTypeIdCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to MouseDoubleClick Records
        /// </summary>
        void oncmdMouseDoubleClickDocumentAll(object obj)
        {
            try
            {
                // Links the selected document to the selected document type. A type must be chosen
                // first.
                if (objdbmlDocumentTypeRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Document Type");
                    return;
                }
                if (objdbmlDocumentMasterRow != null)
                {
                    if (objdbmlDocumentTypeRow != null && objdbmlDocumentMasterRow != null)
                    {

                        // The duplicate check compares document ids with the currently linked
                        // documents only, since that list already belongs to the selected type. It
                        // runs while the master list has items.
                        if (objdbmlDocumentMasterList.Count > 0)
                        {
                            int RecordCount = objdbmlDocumentLinkList.
                               Where(item => (item.DocumentId == objdbmlDocumentMasterRow.DocumentId)).
                               Count();
                            if (RecordCount >= 1)
                            {
                                commonStatic.MessageBoxInformation("Record already exist.");
                                return;
                            }
                        }
                    }
                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Link Document?") == System.Windows.MessageBoxResult.Yes)
                    {
                        // This agent call returns its status directly instead of through a
                        // callback, so the result is checked in place.
                        returndbmlStatus objReturn = Agent.DocumentDocumentTypeLinkingInsert(objdbmlDocumentTypeRow.DocumentTypeId, objdbmlDocumentMasterRow.DocumentId);
                        if (objReturn.objdbmlStatus.StatusId == 1)
                        {
                            // On success the grids are updated locally without a reload. A new
                            // object with the document's id, names and description joins the
                            // linked list, and the type and document pair joins
                            // objdbmlDocumentDocumentTypeLinkingList.
                            objdbmlDocumentLinkRow = new dbmlDocumentMaster();
                            objdbmlDocumentLinkRow.DocumentId = objdbmlDocumentMasterRow.DocumentId;
                            objdbmlDocumentLinkRow.DocumentName = objdbmlDocumentMasterRow.DocumentName;
                            objdbmlDocumentLinkRow.DocumentNameLL = objdbmlDocumentMasterRow.DocumentNameLL;
                            objdbmlDocumentLinkRow.DocumentDescription = objdbmlDocumentMasterRow.DocumentDescription;
                            objdbmlDocumentLinkList.Add(objdbmlDocumentLinkRow);
                            objdbmlDocumentDocumentTypeLinkingList.Add(new dbmlDocumentDocumentTypeLinking
                            {
                                DocumentTypeId = objdbmlDocumentTypeRow.DocumentTypeId,
                                DocumentId = objdbmlDocumentMasterRow.DocumentId
                            });
                            commonStatic.MessageBoxInformation("Data Saved Successfully!");
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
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
        /// Command to MouseDoubleClick Records
        /// </summary>
        void oncmdMouseDoubleClickDocumentLink(object obj)
        {
            try
            {
                // Removes the link between the selected type and the selected linked document
                // after a yes. A type must be chosen first.
                if (objdbmlDocumentTypeRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Document Type.");
                    return;
                }
                if (objdbmlDocumentLinkRow != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Remove Link Document ?") == System.Windows.MessageBoxResult.Yes)
                    {
                        // This call also returns its status directly. On success the linked
                        // documents for the type are fetched again, so the grid shows the removal
                        // once the reply is handled.
                        returndbmlStatus objReturn = Agent.DocumentDocumentTypeLinkingDelete(objdbmlDocumentTypeRow.DocumentTypeId, objdbmlDocumentLinkRow.DocumentId);
                        if (objReturn.objdbmlStatus.StatusId == 1)
                        {
                            if (objdbmlDocumentTypeRow != null)
                            {
                                Agent.DocumentMastersGetByDocumentTypeId(objdbmlDocumentTypeRow.DocumentTypeId, DocumentMastersGetByDocumentTypeIdCompleted);
                            }
                            commonStatic.MessageBoxInformation("Data Saved Successfully!");
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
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
        /// Keeps the DocumentDetail child window once it is loaded
        /// </summary>
        void oncmdGDLoadDoc(RoutedEventArgs e)
        {
            try
            {
                // Same capture as oncmdGDLoad, casting the event source to DocumentDetail.
                objDocumentDetail = (ChildWindow.DocumentDetail)e.OriginalSource;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to Save Records
        /// </summary>
        void oncmdbtnSaveDoc(object obj)
        {
            try
            {
                // Same validation and save flow as oncmdbtnSave, applied to a document.
                // DocumentName and then DocumentNameLL are required, and the same editor names and
                // token are sent to the messenger.
                if (objdbmlDocumentMasterRow != null)
                {
                    if (objdbmlDocumentMasterRow.DocumentName == string.Empty || objdbmlDocumentMasterRow.DocumentName == null)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Document Name English\".");
                        DevExpress.Xpf.Mvvm.Messenger.Default.Send("memoEditDocumentTypeEng", null, "DocumentTypeViewModel");
                        return;
                    }
                    if (objdbmlDocumentMasterRow.DocumentNameLL == null || objdbmlDocumentMasterRow.DocumentNameLL == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Document Name Hindi\".");
                        DevExpress.Xpf.Mvvm.Messenger.Default.Send("memoEditDocumentTypeHindi", null, "DocumentTypeViewModel");
                        return;
                    }

                    // A positive DocumentId is updated; anything else is inserted. Declining the
                    // update reloads all document masters.
                    if (objdbmlDocumentMasterRow.DocumentId > 0)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.DocumentMasterEdit(objdbmlDocumentMasterRow, DocumentMasterEditCompleted);
                        }
                        else
                        {
                            Agent.DocumentMastersGetAll(DocumentMastersGetAllCompleted);
                        }
                    }
                    else
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.DocumentMasterInsert(objdbmlDocumentMasterRow, DocumentMasterInsertCompleted);
                        }
                        else
                        {
                            Agent.DocumentTypeGetAll(DocumentTypeGetAllCompleted);
                        }
                    }
                    // Once validation has passed, the dialog is hidden after either answer.
                    objDocumentDetail.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Command to CancelDoc Records
        /// </summary>
        void oncmdbtnCancelDoc(object obj)
        {
            try
            {
                // Hides the document dialog, then reloads the document masters when a document row
                // is set.
                objDocumentDetail.HideHandlerDialog();
                if (objdbmlDocumentMasterRow != null)
                {
                    Agent.DocumentMastersGetAll(DocumentMastersGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentTypeViewModel


        #endregion Events

        #region Agent Event

        #region DocumentTypeLink        
        /// <summary>
        /// This event is used to get BusinessProcess Event value after Service Result
        /// </summary>
        void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result rethrows any service error, which the catch reports. The
                // finally block clears isBusy in every case.
                returndbmlBusinessProcess Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlBusinessProcess = Result.objdbmlBusinessProcess;
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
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
        /// This event is used to get Business Process Event value after Service Result
        /// </summary>
        void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                // The reply goes straight to DOCLinkRefresh, which replaces the cached rows of the
                // selected process and re-filters.
                DOCLinkRefresh(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion DocumentTypeLink

        #region DocumentType
        /// <summary>
        /// This event is used to get DocumentType Event value after Service Result
        /// </summary>
        void DocumentTypeGetAllCompleted(object sender, DocumentTypeGetAllCompletedEventArgs e)
        {
            try
            {
                // On success the bound list becomes the reply's list and the working copy is
                // refilled from it, so later Refresh calls start from the loaded data.
                returndbmlDocumentType Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDocumentTypeList = Result.objdbmlDocumentType;
                    GeneralColl<dbmlDocumentType>.CopyCollection(objdbmlDocumentTypeList, objGLobaldbmlDocumentTypeList);
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get DocumentType after Insert Complete
        /// </summary>
        void DocumentTypeInsertCompleted(object sender, DocumentTypeInsertCompletedEventArgs e)
        {
            try
            {
                // Each of the three type callbacks passes exactly one flag, so Refresh adds, swaps
                // or removes the row.
                Refresh(e.Result, true, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get DocumentType after Edit Complete
        /// </summary>
        void DocumentTypeEditCompleted(object sender, DocumentTypeEditCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get DocumentType after Delete Complete
        /// </summary>
        void DocumentTypeDeleteCompleted(object sender, DocumentTypeDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentType

        #region DocumentTypeLinking
        /// <summary>
        /// This event is used to get result after Insert
        /// </summary>
        void DocumentTypeLinkInsertCompleted(object sender, DocumentTypeLinkInsertCompletedEventArgs e)
        {
            try
            {
                // The add flag makes RefreshDocLink give the pending view row its new key and add
                // it to the working list.
                RefreshDocLink(e.Result, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get result after Delete
        /// </summary>
        void DocumentTypeLinkDeleteCompleted(object sender, DocumentTypeLinkDeleteCompletedEventArgs e)
        {
            try
            {
                // The delete flag makes RefreshDocLink remove the working rows with the selected
                // link id.
                RefreshDocLink(e.Result, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentTypeLinking

        #region DocumentTypeViewModel
        /// <summary>
        /// This event is used to get DocumentType Event value after Service Result
        /// </summary>
        void DocumentMastersGetAllCompleted(object sender, DocumentMastersGetAllCompletedEventArgs e)
        {
            try
            {
                // The master load uses the same returndbmlDocumentType reply type as the document
                // types, reading its objdbmlDocumentMaster list. On success the bound list is
                // replaced and the working copy refilled from it.
                returndbmlDocumentType Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDocumentMasterList = Result.objdbmlDocumentMaster;
                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objdbmlDocumentMasterList, objGlobaldbmlDocumentMasterList);
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get dbmlDocumentMaster Master after Insert Complete
        /// </summary>
        void DocumentMasterInsertCompleted(object sender, DocumentMasterInsertCompletedEventArgs e)
        {
            try
            {
                // The add flag appends the saved document and mirrors the working copy into the
                // bound list.
                RefreshDocument(e.Result, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get DocumentType after Edit Complete
        /// </summary>
        void DocumentMasterEditCompleted(object sender, DocumentMasterUpdateCompletedEventArgs e)
        {
            try
            {
                RefreshDocument(e.Result, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get dbmlDocumentMaster after Delete Complete
        /// </summary>
        void DocumentMasterDeleteCompleted(object sender, DocumentMasterDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    // The deleted row is found by the selected document's id when the reply
                    // arrives. All working rows with that id are removed, then the bound list is
                    // rebuilt from the working copy.
                    var item = objGlobaldbmlDocumentMasterList.Where(item1 => item1.DocumentId == objdbmlDocumentMasterRow.DocumentId).ToList();
                    foreach (var items in item)
                    {
                        objGlobaldbmlDocumentMasterList.Remove(items);
                    }
                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objGlobaldbmlDocumentMasterList, objdbmlDocumentMasterList);
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This event is used to get result after Delete
        /// </summary>
        void DocumentDocumentTypeLinkingDeleteCompleted(object sender, DocumentDocumentTypeLinkingDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    // Applies a linking deletion. The bound linked list is copied into the working
                    // copy, rows with the selected linked document's id are removed, and the
                    // result is copied back.
                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objdbmlDocumentLinkList, objGlobaldbmlDocumentLinkList);

                    var item = objGlobaldbmlDocumentLinkList.Where(item1 => item1.DocumentId == objdbmlDocumentLinkRow.DocumentId).ToList();
                    foreach (var items in item)
                    {
                        objGlobaldbmlDocumentLinkList.Remove(items);
                    }

                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objGlobaldbmlDocumentLinkList, objdbmlDocumentLinkList);
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        ///<summary>
        ///This event is used to get dbmlDocumentMaster Event value after Service Result
        /// </summary>
        void DocumentMastersGetByDocumentTypeIdCompleted(object sender, DocumentMastersGetByDocumentTypeIdCompletedEventArgs e)
        {
            try
            {
                // Reached from the type row setter and from both linked-document refresh paths. On
                // success it replaces the linked list and refills its working copy; otherwise it
                // shows the status text.
                returndbmlDocumentType Result = e.Result;
                if (Result.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDocumentLinkList = Result.objdbmlDocumentMaster;
                    GeneralColl<dbmlDocumentMaster>.CopyCollection(objdbmlDocumentLinkList, objGlobaldbmlDocumentLinkList);
                }
                else
                {
                    commonStatic.MessageBoxError(Result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion DocumentTypeViewModel

        #endregion

        #region Navigation

        #region Fields
        /// <summary>
        /// ConfirmNavigationRequest raises this to ask the view for a yes or no before navigation
        /// continues.
        /// </summary>
        private readonly Microsoft.Practices.Prism.Interactivity.InteractionRequest.InteractionRequest<Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation> navigationInteractionRequest;

        /// <summary>
        /// False by default, so navigation away proceeds without asking.
        /// </summary>
        private bool _confirmNavigation;
        #endregion

        #region NavigationInteractionRequest
        public Microsoft.Practices.Prism.Interactivity.InteractionRequest.IInteractionRequest NavigationInteractionRequest
        {
            // Exposed as the IInteractionRequest interface while the concrete request stays
            // private.
            get { return this.navigationInteractionRequest; }
        }
        #endregion

        #region ConfirmNavigation
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }
            set
            {
                this._confirmNavigation = value;
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }
        #endregion ConfirmNavigation

        #region ConfirmNavigationRequest
        public void ConfirmNavigationRequest(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Prism calls this before navigating away, and the callback must be invoked once. With
            // confirmation on, it passes the user's answer from the confirmation dialog; otherwise
            // it passes true at once.
            if (this.ConfirmNavigation)
            {
                //// Mesage box whether to procced to the next page.

                this.navigationInteractionRequest.Raise(
                    new Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation", },
                    c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }
        #endregion ConfirmNavigationRequest

        #region NavigateTarget
        public bool IsNavigationTarget(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation request to the
            // view, so OnNavigatedTo runs again on the existing instance.
            return true;
        }

        #endregion NavigateTarget

        #region OnNavigatedFrom

        /// <summary>
        ///  This should be set whenever the view is Navigated from..
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedFrom(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
        }
        #endregion

        #region OnNavigatedTo
        /// <summary>
        /// This should be set whenever the view is navigated to..
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            // Reads the BusinessProcessId parameter. A missing or empty value leaves
            // BusinessProcessId, CurrentItem and ViewTitle as they were.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int businessProcessId;
                // TryParse leaves 0 in businessProcessId when the text is not a number.
                int.TryParse(id, out businessProcessId);
                BusinessProcessId = businessProcessId;                
                // CurrentItem is looked up by the same id in the shared
                // commonStatic.dbmlBusinessProcessList.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title rule: with both titles present, the result is the Hindi title, a slash,
                // then the English title, for example "X / Y". With only one present, that one is
                // used. With neither, BusinessProcessName is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi)
                         : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // Announces CurrentItem by name after it has been assigned.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion

        #endregion Navigation
    }
}
