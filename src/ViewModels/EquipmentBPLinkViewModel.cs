/*
 * Links equipment to business processes. At construction the view model starts two service loads:
 * the equipment tree and the business processes under a parent id. Picking a process fetches its
 * link records. The link callback rebuilds the linked-equipment grid from copies of matching tree
 * rows. Double-clicking an equipment row inserts a link, and double-clicking a linked row deletes
 * it after confirmation and then reloads. The class also takes part in region navigation: it can
 * ask before leaving, matches instances by BusinessProcessId, and builds its title from the
 * navigation parameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Interactivity;
using System.Reflection;
using Microsoft.Practices.Prism.Regions;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Holds three lists that depend on each other: business processes, the full equipment tree,
    /// and the equipment linked to the selected process. The linked list can only be built after
    /// the equipment tree has loaded.
    /// </summary>
    public class EquipmentBPLinkViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// One agent serves every service call. The loads pass a completion callback, while
        /// BPEquipementLinkInsert and BPEquipementLinkDelete return their status directly to the
        /// caller.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        #region "Bussine Process"

        /// <summary>
        /// Created in the constructor and raised only by ConfirmNavigationRequest, which lets the
        /// view show a confirmation dialog.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private ObservableCollection<dbmlBusinessProcess> _objdbmlBusinessProcessList;

        /// <summary>
        /// Stays null until EquipmentGroupsGetAllCompleted succeeds. The selection setter checks
        /// for null so it does not request links that could not yet be matched to equipment.
        /// </summary>
        private ObservableCollection<dbmlEquipementTree> _objdbmlEquipementList;

        /// <summary>
        /// Equipment linked to the selected process. The link callback replaces it with a new
        /// collection, and a double-click on the equipment tree appends to it.
        /// </summary>
        private ObservableCollection<dbmlEquipementTree> _objdbmlEquipementLinkList = new ObservableCollection<dbmlEquipementTree>();
        /// <summary>
        /// Receives a copy of the linked list through CopyCollection after every successful link
        /// load.
        /// </summary>
        private ObservableCollection<dbmlEquipementTree> _objGlobaldbmlEquipementLinkList = new ObservableCollection<dbmlEquipementTree>();

        /// <summary>
        /// Raw link records from the last successful load, kept alongside the equipment rows built
        /// from them.
        /// </summary>
        private ObservableCollection<dbmlBPEquipementLink> _listEquipementLink;

        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        public ObservableCollection<dbmlBusinessProcess> objdbmlBusinessProcessList
        {
            get
            {
                return _objdbmlBusinessProcessList;
            }
            set
            {
                _objdbmlBusinessProcessList = value;
                RaisePropertyChanged("objdbmlBusinessProcessList");
            }
        }
        public ObservableCollection<dbmlEquipementTree> objdbmlEquipementList
        {
            get
            {
                return _objdbmlEquipementList;
            }
            set
            {
                _objdbmlEquipementList = value;
                RaisePropertyChanged("objdbmlEquipementList");
            }
        }
        public ObservableCollection<dbmlEquipementTree> objdbmlEquipementLinkList
        {
            get
            {
                return _objdbmlEquipementLinkList;
            }
            set
            {
                _objdbmlEquipementLinkList = value;
                RaisePropertyChanged("objdbmlEquipementLinkList");
            }
        }

        /// <summary>
        /// The setter raises no change notification, so replacing this collection is not seen by
        /// bindings.
        /// </summary>
        public ObservableCollection<dbmlEquipementTree> objGlobaldbmlEquipementLinkList
        {
            get
            {
                return _objGlobaldbmlEquipementLinkList;
            }
            set
            {
                _objGlobaldbmlEquipementLinkList = value;
            }
        }


        /// <summary>
        /// The setter raises no change notification either.
        /// </summary>
        public ObservableCollection<dbmlBPEquipementLink> listEquipementLink
        {
            get
            {
                return _listEquipementLink;
            }
            set
            {
                _listEquipementLink = value;
            }
        }
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get
            {
                return _objdbmlBussineProcessRow;
            }
            set
            {
                // The comparison runs before the assignment, so selecting the row that is already
                // selected does not refetch its links.
                bool changed = _objdbmlBussineProcessRow != value;
                _objdbmlBussineProcessRow = value;
                RaisePropertyChanged("objdbmlBussineProcessRow");
                // Links are fetched only when the equipment tree is loaded, because the callback
                // looks each link up in that tree. A selection made before the tree arrives loads
                // nothing until the process is double-clicked.
                if (changed && value != null && objdbmlEquipementList != null)
                {
                    Agent.BPEquipementLinkGetByBPId(value.BusinessProcessId, BPEquipementLinkGetByBPIdCompleted);
                }
            }
        }
        private dbmlEquipementTree _objdbmlEquipementTreeRow;
        public dbmlEquipementTree objdbmlEquipementTreeRow
        {
            get
            {
                return _objdbmlEquipementTreeRow;
            }
            set
            {
                _objdbmlEquipementTreeRow = value;
                RaisePropertyChanged("objdbmlEquipementTreeRow");
            }
        }
        private dbmlEquipementTree _objdbmlEquipementLinkRow;
        public dbmlEquipementTree objdbmlEquipementLinkRow
        {
            get
            {
                return _objdbmlEquipementLinkRow;
            }
            set
            {
                _objdbmlEquipementLinkRow = value;
                RaisePropertyChanged("objdbmlEquipementLinkRow");
            }
        }

        #endregion


        #region " Variables "

        private string _ViewTitle = "";
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = false;
        private int _intbusinessProcessId = 0;
        private bool _AllowGridEdit = false;
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        private int _intRowHandle = 0;
        private bool _isBusy = false;

        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        #endregion

        #region " Properties "
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged("IsOperation");
            }
        }

        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged("IsVisibleAdd");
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

        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }

        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }

        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");
            }
        }

        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged("bbtnEdit");
            }
        }

        /// <summary>
        /// The setter raises no PropertyChanged, so code-side changes are not pushed to bindings.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }


        public string txtHeader
        {
            get { return _txtHeader; }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged("txtHeader");
            }
        }
        public string strMessage
        {
            get { return _strMessage; }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }

        public string lblValidation
        {
            get { return _lblValidation; }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");
            }
        }

        #endregion

        #region " Commands "

        public ICommand cmdAdd
        {
            get;
            private set;
        }

        public ICommand cmdEdit
        {
            get;
            private set;
        }

        public ICommand cmdDelete
        {
            get;
            private set;
        }

        public ICommand cmdMouseDoubleClick
        {
            get;
            private set;
        }

        public ICommand cmdMouseDoubleClickLink
        {
            get;
            private set;
        }

        public ICommand cmdMouseDoubleClickBussProcess
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// The two loads are fired without waiting for each other, and either may finish first.
        /// Each callback clears isBusy in its finally block, so the busy flag drops as soon as the
        /// first one completes.
        /// </summary>
        public EquipmentBPLinkViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;

                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent.EquipmentGroupsGetAll(EquipmentGroupsGetAllCompleted);
                // The parent id comes from CommonHardCodeFunctions.GetParentBPId(), so the process
                // list holds only that parent's subtree as the service returns it.
                Agent.BusinessProcessGetByParentBPId(CommonHardCodeFunctions.GetParentBPId(), BusinessProcessGetByParentBPIdCompleted);

                cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
                cmdMouseDoubleClickLink = new DelegateCommand<object>(oncmdMouseDoubleClickLink);
                cmdMouseDoubleClickBussProcess = new DelegateCommand<object>(oncmdMouseDoubleClickBussProcess);
            }
            catch (Exception ex)
            {
                // The busy flag is cleared and the error is shown with the assembly name, class
                // name, method name and exception message.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region " Event Wizard "


        /// <summary>
        /// Links the selected equipment tree row to the selected business process. The link is
        /// added to the grid first and then stored through the service.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                dbmlBPEquipementLinkView objdbmlBPEquipementLinkView;
                returndbmlStatus objreturndbmlStatus;

                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }

                // When the equipment tree is null or empty the double-click does nothing, with no
                // message.
                if (objdbmlEquipementList != null && objdbmlEquipementList.Count > 0)
                {
                    if (objdbmlBussineProcessRow != null && objdbmlBussineProcessRow.BusinessProcessId > 0)
                    {
                        // A process that is the parent of any loaded process cannot take links.
                        // For example, if a row has ParentBusinessProcessId 5 and process 5 is
                        // selected, the user is asked to pick a process again. Only processes with
                        // no loaded children pass this check.
                        if (objdbmlBusinessProcessList.Where(i => i.ParentBusinessProcessId ==
                            objdbmlBussineProcessRow.BusinessProcessId && i.ParentBusinessProcessId != null).ToList().Count > 0)
                        {
                            commonStatic.MessageBoxInformation("Please Select Business Process.");
                            return;
                        }
                    }
                    // Duplicates are detected by EquipementId within the current linked list only.
                    // Equipment already linked is rejected with "Record already exist."
                    int count = objdbmlEquipementLinkList.Where(item => item.EquipementId == objdbmlEquipementTreeRow.EquipementId).Count();
                    if (count < 1)
                    {
                        objdbmlBPEquipementLinkView = new dbmlBPEquipementLinkView();
                        objreturndbmlStatus = new returndbmlStatus();

                        // The tree row object itself is added here. The load callback, by
                        // contrast, adds fresh copies made with CopyObject.
                        objdbmlEquipementLinkList.Add(objdbmlEquipementTreeRow);
                        objdbmlBPEquipementLinkView.EquipementId = objdbmlEquipementTreeRow.EquipementId;
                        objdbmlBPEquipementLinkView.BPId = objdbmlBussineProcessRow.BusinessProcessId;

                        // The insert returns its status synchronously. StatusId 1 is treated as
                        // success, as in every callback here. On success nothing more is needed
                        // because the row is already in the grid.
                        objreturndbmlStatus = Agent.BPEquipementLinkInsert(objdbmlBPEquipementLinkView);
                        if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                        {
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record already exist.");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the link between the selected process and the selected linked-equipment row,
        /// after a Yes/No confirmation.
        /// </summary>
        private void oncmdMouseDoubleClickLink(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }

                if (objdbmlEquipementLinkRow != null)
                {
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do you want to Delete.");
                    if (result == MessageBoxResult.Yes)
                    {
                        isBusy = true;
                        // The link is identified by the pair of BusinessProcessId and
                        // EquipementId.
                        returndbmlStatus objreturndbmlStatus = Agent.BPEquipementLinkDelete(objdbmlBussineProcessRow.BusinessProcessId, objdbmlEquipementLinkRow.EquipementId);
                        if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                        {
                            if (objdbmlBussineProcessRow != null)
                            {
                                // The reload replaces objdbmlEquipementLinkList in the callback,
                                // which is how the deleted row leaves the grid.
                                Agent.BPEquipementLinkGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPEquipementLinkGetByBPIdCompleted);
                            }
                            // isBusy is cleared as soon as the reload has been started. The
                            // callback's finally clears it again when the data arrives.
                            isBusy = false;
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Double-clicking a process loads its links. Selecting a different process also loads
        /// its links once the equipment list is available.
        /// </summary>
        private void oncmdMouseDoubleClickBussProcess(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process");
                    return;
                }
                Agent.BPEquipementLinkGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPEquipementLinkGetByBPIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region " AgentCallBack "
        /// <summary>
        /// On success, replaces the process list bound to the view. Any other status shows the
        /// service's status text and leaves the previous list in place. The finally block clears
        /// isBusy on every path.
        /// </summary>
        void BusinessProcessGetByParentBPIdCompleted(object sender, BusinessProcessGetByParentBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;
                if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBusinessProcessList = objreturndbmlBusinessProcess.objdbmlBusinessProcess;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcess.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the linked-equipment grid from the returned link records. Each link is matched
        /// by EquipementId against the equipment tree, and a fresh copy of the matching row is
        /// added. Links whose equipment is not in the tree are dropped. For example, with links for
        /// equipment 3 and 9 and a tree holding only 3, the grid gets one row: a copy of 3.
        /// </summary>
        void BPEquipementLinkGetByBPIdCompleted(object sender, BPEquipementLinkGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBPEquipementLink objreturndbmlBPEquipementLink = e.Result;
                if (objreturndbmlBPEquipementLink.objdbmlStatus.StatusId == 1)
                {
                    listEquipementLink = objreturndbmlBPEquipementLink.objdbmlBPEquipementLink;
                    // A new collection is assigned rather than clearing the old one, so the setter
                    // raises PropertyChanged and the grid rebinds.
                    objdbmlEquipementLinkList = new ObservableCollection<dbmlEquipementTree>();
                    foreach (dbmlBPEquipementLink Item in listEquipementLink)
                    {
                        // The same lookup is repeated on the next line to fetch the row. When
                        // several tree rows share an EquipementId, the first one is used.
                        if (objdbmlEquipementList.Where(r => r.EquipementId == Item.EquipementId).FirstOrDefault() != null)
                        {
                            dbmlEquipementTree objdbmlItemEquipementTree = new dbmlEquipementTree();
                            GeneralColl<dbmlEquipementTree>.CopyObject(objdbmlEquipementList.Where(r => r.EquipementId == Item.EquipementId).FirstOrDefault(), objdbmlItemEquipementTree);
                            objdbmlEquipementLinkList.Add(objdbmlItemEquipementTree);

                        }
                    }

                    // Runs only after the rebuild succeeds, so the global list mirrors the grid as
                    // it was loaded.
                    GeneralColl<dbmlEquipementTree>.CopyCollection(objdbmlEquipementLinkList, objGlobaldbmlEquipementLinkList);

                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlBPEquipementLink.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Stores the equipment tree. It does not fetch links for a process selected before the
        /// tree arrived; that needs a new selection or a double-click on the process.
        /// </summary>
        void EquipmentGroupsGetAllCompleted(object sender, EquipmentGroupsGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlEquipementTree objreturndbmlEquipementTree = e.Result;
                if (objreturndbmlEquipementTree.objdbmlStatus.StatusId == 1)
                {
                    // Once this is set, later selection changes in objdbmlBussineProcessRow start
                    // fetching links.
                    objdbmlEquipementList = objreturndbmlEquipementTree.objdbmlEquipementTree;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlEquipementTree.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        #endregion

        #region
        /// <summary>
        /// A <see cref="IInteractionRequest" /> that is used to request a navigation back confirmation from the user.
        /// </summary>
        /// <value>The navigation interaction request.</value>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        /// <summary>
        /// Defaults to false, so navigation away proceeds without asking unless something sets it.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// Gets or sets a value indicating whether navigation should be confirmed.
        /// </summary>
        /// <value><c>true</c> if navigation should be confirmed; otherwise, <c>false</c>.</value>
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }
            set
            {
                this._confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Confirms the navigation request.
        /// </summary>
        /// <param name="navigationContext">Context of the navigation.</param>
        /// <param name="continuationCallback">The continuation callback.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Using the InteractionRequest to invoke a modal window and ask for confirmation before leaving the view.
            if (!ConfirmNavigation)
            {
                // Navigation continues at once with no dialog.
                continuationCallback(true);
            }
            else
            {
                // The dialog's result is handed back through the continuation, so navigation goes
                // ahead only if the user confirms.
                this.navigationInteractionRequest.Raise(new Confirmation()
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                }, c => continuationCallback(c.Confirmed));
            }
        }

        /// <summary>
        /// Determines whether this instance is navigation target.
        /// </summary>
        /// <param name="navigationContext">Context of the navigation.</param>
        /// <returns><c>true</c> if this instance is navigation target; otherwise, <c>false</c>.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Prism reuses this instance only when its CurrentItem has the same BusinessProcessId
            // as the navigation parameter. For example, parameter "12" with CurrentItem 12 returns
            // true. With no CurrentItem the answer is always false.
            bool IsTarget = false;
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                IsTarget = true;
            }

            return IsTarget;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">Context of the navigation.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">Context of the navigation.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reads the BusinessProcessId and BusinessProcess parameters. The header is set
            // whether or not an id was supplied.
            int Id = 0;
            var id = navigationContext.Parameters["BusinessProcessId"];

            this.txtHeader = navigationContext.Parameters["BusinessProcess"];

            // With no id, intBusinessProcessId, CurrentItem and ViewTitle keep their previous
            // values.
            if (!string.IsNullOrEmpty(id))
            {
                // TryParse leaves Id at 0 when the text is not a whole number.
                int.TryParse(id, out Id);
                intBusinessProcessId = Id;
                // CurrentItem is looked up in commonStatic.dbmlBusinessProcessList, not in this
                // view model's own process list.
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // The title shows both forms as "ViewTitleHindi / ViewTitle" when both are
                // non-empty. Otherwise it uses whichever one is present, and falls back to
                // BusinessProcessName. For example, an empty ViewTitleHindi with ViewTitle "Pumps"
                // gives "Pumps".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                        !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                // Raised by name after CurrentItem has been reassigned, so bindings to CurrentItem
                // refresh together with the new title.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion

    }
}
