/*
 * Manages the elements of a business process. The constructor loads all business processes, and
 * choosing one fills the element grid from a cache that server reloads refresh one process at a
 * time. The add, add-child and edit commands take the grid as their parameter, save its focused
 * row and open a detail dialog that cmdGDLoad captured earlier. Save and cancel in that dialog
 * send insert, update or reload calls through the shared agent. Each insert, update or delete
 * result comes back through Refresh, which patches the cache, filters the bound list again for the
 * selected process and restores focus. Prism navigation sets the view title from the
 * BusinessProcessId parameter and can ask for confirmation before leaving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using MasterModule;
using System.Windows;
using Common.SmartePDSService;
using Common;
using GalaSoft.MvvmLight.Command;
using Common.ServiceAgent.MasterWCFAgent;
using MasterModule.ChildWindow;
using DevExpress.Xpf.Grid;
using System.Xml.Linq;

namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Implements Prism's IConfirmNavigationRequest so the region can ask this view model before
    /// navigating away. Server calls are asynchronous, and most handlers report their own
    /// exceptions through ExceptionHandleClass instead of rethrowing them.
    /// </summary>
    public class ElementViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Variable Declaration
        /// <summary>
        /// One service agent is used for every call, and each call passes the completion handler
        /// that will process its result.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Raised by ConfirmNavigationRequest and exposed to the view through
        /// NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Detail dialog used by add, add-child and edit. It stays null until cmdGDLoad runs, and
        /// ShowChildWindow and the save and cancel handlers need it set.
        /// </summary>
        BPElementDetailView objBPElementDetailView;
        bool blnAdd = false, blnEdit = false;
        /// <summary>
        /// Row sent for insertion, kept so that Refresh can give it the key returned by the server
        /// and add it to the cache.
        /// </summary>
        dbmlBPElement objInsertdbmlBPElementRow;
        /// <summary>
        /// Id of the element sent for deletion, read by Refresh once the delete call returns.
        /// </summary>
        int intDeleteBPElementId;
        /// <summary>
        /// Business processes from the constructor's load, assigned only when that call reports
        /// pass status.
        /// </summary>
        private ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;
        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess { get { return _objListdbmlBusinessProcess; } set { _objListdbmlBusinessProcess = value; RaisePropertyChanged("objListdbmlBusinessProcess"); } }

        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        /// <summary>
        /// Setting a non-null process at once filters the element list again from the cache,
        /// without a server call. Setting null leaves the list as it was.
        /// </summary>
        public dbmlBusinessProcess objdbmlBussineProcessRow { get { return _objdbmlBussineProcessRow; } set { _objdbmlBussineProcessRow = value; RaisePropertyChanged("objdbmlBussineProcessRow"); if (objdbmlBussineProcessRow != null) { BPElementRefresh(null); } } }

        /// <summary>
        /// Elements of the selected process, shown in the grid. Refresh and BPElementRefresh never
        /// assign this property; they pass it to GeneralColl.CopyCollection together with the
        /// filtered set.
        /// </summary>
        private ObservableCollection<dbmlBPElement> _objdbmlBPElementList = new ObservableCollection<dbmlBPElement>();
        public ObservableCollection<dbmlBPElement> objdbmlBPElementList { get { return _objdbmlBPElementList; } set { _objdbmlBPElementList = value; RaisePropertyChanged("objdbmlBPElementList"); } }

        /// <summary>
        /// Elements loaded by a business-process double-click. Unlike the element list, each load
        /// assigns a new collection.
        /// </summary>
        private ObservableCollection<dbmlBPElement> _objdbmlBPElementListLookUp = new ObservableCollection<dbmlBPElement>();
        public ObservableCollection<dbmlBPElement> objdbmlBPElementListLookUp { get { return _objdbmlBPElementListLookUp; } set { _objdbmlBPElementListLookUp = value; RaisePropertyChanged("objdbmlBPElementListLookUp"); } }


        /// <summary>
        /// Element being added, edited or deleted. The add commands replace it with a new row, and
        /// save chooses update or insert by whether its BPElementId is above zero.
        /// </summary>
        private dbmlBPElement _objdbmlBPElementRow;
        public dbmlBPElement objdbmlBPElementRow { get { return _objdbmlBPElementRow; } set { _objdbmlBPElementRow = value; RaisePropertyChanged("objdbmlBPElementRow"); } }

        /// <summary>
        /// Cache of elements across business processes. Each reload replaces only the entries of
        /// the selected process, and insert, edit and delete results patch it before the bound list
        /// is filtered from it again.
        /// </summary>
        private ObservableCollection<dbmlBPElement> _objGloaldbmlBPElementList = new ObservableCollection<dbmlBPElement>();
        public ObservableCollection<dbmlBPElement> objGloaldbmlBPElementList { get { return _objGloaldbmlBPElementList; } set { _objGloaldbmlBPElementList = value; RaisePropertyChanged("objGloaldbmlBPElementList"); } }


        /// <summary>
        /// Set in the constructor and cleared when the business-process load finishes, whatever its
        /// outcome.
        /// </summary>
        private bool _isBusy = false;
        public bool isBusy { get { return _isBusy; } set { _isBusy = value; RaisePropertyChanged("isBusy"); } }


        private bool _blnIsVisibleAddRefresh = true;
        public bool IsVisibleAddRefresh { get { return _blnIsVisibleAddRefresh; } set { _blnIsVisibleAddRefresh = value; RaisePropertyChanged("IsVisibleAddRefresh"); } }

        private bool _blnIsVisibleOther;
        public bool IsVisibleOther { get { return _blnIsVisibleOther; } set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); } }


        /// <summary>
        /// Focused row handle saved by the add, add-child and edit commands. Refresh restores it
        /// after an edit, and a declined update also restores it. No change notification is raised.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }



        /// <summary>
        /// Set in OnNavigatedTo; it is 0 when the parameter text is not an integer.
        /// </summary>
        private int _businessProcessId;
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; RaisePropertyChanged(() => BusinessProcessId); }
        }

        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation go on without a prompt.
        /// </summary>
        private bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }

        /// <summary>
        /// Built in OnNavigatedTo from the chosen business process's titles.
        /// </summary>
        private string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }
        #endregion

        #region Navigation Confirm
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        #endregion

        /// <summary>
        /// Starts as a new detached TreeListControl, so propGrd is not null before any command
        /// runs. The add, add-child and edit commands replace it with the grid they receive, and
        /// Refresh moves focus on it.
        /// </summary>
        private TreeListControl _Propgrd = new TreeListControl();

        private TreeListControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }


        public ICommand cmdAdd { get; private set; }
        public ICommand cmdAddChild { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdRefreshDocLink { get; private set; }
        public ICommand cmdbtnSave { get; private set; }
        public ICommand cmdbtnCancel { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUpDocLink { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        public ICommand cmdMouseDoubleClickDocLink { get; private set; }
        public ICommand cmdMouseDoubleClickBussProcess { get; private set; }

        /// <summary>
        /// Receives the dialog's load event; its OriginalSource becomes the detail view.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGDLoad { get; private set; }
        #region Navigation Constructor
        /// <summary>
        /// Starts the business-process load before wiring the commands. The load completes
        /// asynchronously, so objListdbmlBusinessProcess is still unset when the constructor
        /// returns, and isBusy stays true until BusinessProcessGetAllCompleted runs.
        /// </summary>
        public ElementViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
               
               
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Returns true when another element of the selected process already has this name,
        /// ignoring case; in that case it first tells the user and sends the txtElementName
        /// message. The row itself is excluded by id. For example, saving "invoice" for element 7
        /// passes when element 7 is already "INVOICE", but a new row with id 0 and that name fails.
        /// If the check throws, the error is reported and false is returned, so the save goes on.
        /// </summary>
        private bool ElementNameDuplicacy(string strElementName)
        {
            var returnValue = false;
            try
            {

                // Compares only against objdbmlBPElementList, so the same name under a different
                // business process is accepted.
                var business = new ObservableCollection<dbmlBPElement>(objdbmlBPElementList.Where(t => t.ElementName.ToUpper() == strElementName.ToUpper() && t.BPElementId != objdbmlBPElementRow.BPElementId));

                if (business != null && business.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Element Name\". not Allowed.");
                    Messenger.Default.Send<string>("txtElementName", null, "ElementViewModel");
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return returnValue;
        }
        /// <summary>
        /// Throws when cmdGDLoad has not yet captured the dialog; each caller's catch reports that.
        /// </summary>
        private void ShowChildWindow()
        {

            objBPElementDetailView.ShowHandlerDialog();
        }
        /// <summary>
        /// With a null result it only filters the bound list again from the cache for the selected
        /// process. With a result it first swaps that process's cached entries for the returned
        /// ones. The result's status is not checked here. A business process must be selected, or
        /// the filter throws and the catch reports it.
        /// </summary>
        private void BPElementRefresh(returndbmlBPElement objreturndbmlBPElement)
        {
            try
            {
                if (objreturndbmlBPElement != null && objGloaldbmlBPElementList != null)
                {

                    // ToList takes a snapshot, so removing items does not change the collection
                    // being enumerated.
                    var collectionfeedback = objGloaldbmlBPElementList.Where(item4 => item4.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId).ToList();
                    foreach (var detailData in collectionfeedback)
                    {
                        dbmlBPElement Iteam = detailData;
                        objGloaldbmlBPElementList.Remove(Iteam);
                    }

                    var collectionnew = objreturndbmlBPElement.objdbmlBPElement.ToList();
                    foreach (var detailDataNew in collectionnew)
                    {
                        dbmlBPElement Iteam = detailDataNew;
                        objGloaldbmlBPElementList.Add(Iteam);
                    }
                }

                // Elements of other processes stay in the cache but are left out of the bound
                // list.
                var collectionFilter = new ObservableCollection<dbmlBPElement>(objGloaldbmlBPElementList.Where(t => t.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId));
                GeneralColl<dbmlBPElement>.CopyCollection(collectionFilter, objdbmlBPElementList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Applies one insert, update or delete result. A null result does nothing and a failing
        /// status shows the server's message. A pass patches the cache according to the flag set by
        /// the completion handler, then filters the bound list again and moves grid focus.
        /// </summary>
        private void Refresh(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {

            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId == (int)Commonstatus.PassStatus)
                {
                    if (blnAdd)
                    {
                        // The server's new key is written into the row before it enters the cache,
                        // so later edits and deletes can find it by id.
                        objInsertdbmlBPElementRow.BPElementId = objReturndbml.objPKTable.PKTableId;
                        objGloaldbmlBPElementList.Add(objInsertdbmlBPElementRow);
                    }
                    if (blnEdit)
                    {
                        // The edited element's id must be in the cache; otherwise IndexOf gives
                        // -1, RemoveAt throws and the catch reports it.
                        var UpdateItem = objGloaldbmlBPElementList.FirstOrDefault(it => it.BPElementId == objdbmlBPElementRow.BPElementId);
                        var idx = objGloaldbmlBPElementList.IndexOf(UpdateItem);
                        // Replacing at the same index keeps the order. With cache [A, B, C] and B
                        // edited at index 1, RemoveAt gives [A, C], Add gives [A, C, B'] and
                        // Move(2, 1) gives [A, B', C].
                        objGloaldbmlBPElementList.RemoveAt(idx);
                        objGloaldbmlBPElementList.Add(objdbmlBPElementRow);
                        objGloaldbmlBPElementList.Move(objGloaldbmlBPElementList.Count - 1, idx);
                    }
                    if (blnDelete)
                    {
                        // Uses the id of the element sent for deletion. Every cached
                        // element with that id is removed, whether there is one or several.
                        var collection = objGloaldbmlBPElementList.Where(item1 => item1.BPElementId == intDeleteBPElementId).ToList();
                        foreach (var detailData in collection)
                        {
                            objGloaldbmlBPElementList.Remove(detailData);
                        }
                    }

                    // Same filter as in BPElementRefresh, applied after the cache has changed.
                    var collectionFilter = new ObservableCollection<dbmlBPElement>(objGloaldbmlBPElementList.Where(t => t.BusinessProcessId == objdbmlBussineProcessRow.BusinessProcessId));
                    GeneralColl<dbmlBPElement>.CopyCollection(collectionFilter, objdbmlBPElementList);

                    if (propGrd != null)
                    {
                        if (blnEdit)
                        {
                            propGrd.View.FocusedRowHandle = intRowHandle;
                        }
                        if (blnAdd)
                        {
                            // An add focuses the handle one below the filtered count; with five
                            // elements after the insert, that is row handle 4.
                            propGrd.View.FocusedRowHandle = (objdbmlBPElementList.Count - 1);
                        }
                    }

                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs from the constructor, so these commands exist before the view reads them.
        /// </summary>
        private void OnLoad()
        {
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdAddChild = new DelegateCommand<object>(oncmdAddChild);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdGDLoad = new RelayCommand<RoutedEventArgs>(oncmdGDLoad);
            cmdbtnSave = new DelegateCommand<object>(oncmdbtnSave);
            cmdbtnCancel = new DelegateCommand<object>(oncmdbtnCancel);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseDoubleClickBussProcess = new DelegateCommand<object>(oncmdMouseDoubleClickBussProcess);
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);
        }
        #endregion

        #region Command Event

        /// <summary>
        /// The command parameter must be the grid, since its focused row is saved for later. The
        /// current row is replaced with a new one before the business-process check, so a refused
        /// add still leaves objdbmlBPElementRow holding that empty row. The parent id is read from
        /// the new row itself, so it keeps that row's default ParentBPElementId.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                TreeListControl grid = (TreeListControl)obj;
                propGrd = (TreeListControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                objdbmlBPElementRow = new dbmlBPElement();
                int intparentid = 0;
                if (objdbmlBussineProcessRow != null)
                {
                    intparentid = objdbmlBPElementRow.ParentBPElementId;
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process");
                    return;
                }
                objdbmlBPElementRow.ParentBPElementId = intparentid;
                ShowChildWindow();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// The element selected before the call becomes the parent of the new row, or 0 when none
        /// is selected. BPElementId is set to 0 so save takes the insert path. No business process
        /// is checked here; save reads the selected one.
        /// </summary>
        private void oncmdAddChild(object obj)
        {
            try
            {
                int intelementid = 0;
                if (objdbmlBPElementRow != null)
                {
                    intelementid = objdbmlBPElementRow.BPElementId;
                }
                objdbmlBPElementRow = new dbmlBPElement();
                objdbmlBPElementRow.ParentBPElementId = intelementid;
                objdbmlBPElementRow.BPElementId = 0;
                TreeListControl grid = (TreeListControl)obj;
                propGrd = (TreeListControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                ShowChildWindow();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Opens the dialog on the current objdbmlBPElementRow as it is; a positive id makes save
        /// take the update path.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                TreeListControl grid = (TreeListControl)obj;
                propGrd = (TreeListControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;


                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process");
                    return;
                }
                ShowChildWindow();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Validation failures return before HideHandlerDialog, so the dialog stays open for
        /// correction; every other path, confirmed or declined, closes it. Confirmed changes go to
        /// the server and come back through the completion handlers into Refresh.
        /// </summary>
        private void oncmdbtnSave(object obj)
        {
            try
            {
                if (objdbmlBPElementRow != null)
                {
                    if (objdbmlBPElementRow.ElementName == null || objdbmlBPElementRow.ElementName == string.Empty)
                    {
                        commonStatic.MessageBoxInformation("Please enter \"Element Name\".");
                        Messenger.Default.Send<string>("txtElementName", null, "ElementViewModel");
                        return;
                    }


                    if (ElementNameDuplicacy(objdbmlBPElementRow.ElementName))
                    {
                        return;
                    }


                    // Any id of zero or less takes the insert path.
                    if (objdbmlBPElementRow.BPElementId > 0)
                    {
                        // These values are stamped before the confirm prompt, so a declined update
                        // still leaves them on the row object.
                        objdbmlBPElementRow.BusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                        objdbmlBPElementRow.UpdateDate = System.DateTime.Now;
                        objdbmlBPElementRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlBPElementRow.RecordMode = (byte)CommonStatic.RecordMode.Edit;
                        if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                        {
                            Agent.BPElementEdit(objdbmlBPElementRow, BPElementEditCompleted);
                        }
                        else
                        {
                            // Declining filters the bound list again from the cache and restores
                            // the saved focus, without a server call.
                            BPElementRefresh(null);
                            propGrd.View.FocusedRowHandle = intRowHandle;
                        }
                    }
                    else
                    {
                        objdbmlBPElementRow.BusinessProcessId = objdbmlBussineProcessRow.BusinessProcessId;
                        objdbmlBPElementRow.CreateDate = System.DateTime.Now;
                        objdbmlBPElementRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlBPElementRow.RecordMode = (byte)CommonStatic.RecordMode.Add;
                        if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                        {
                            // Kept so that BPElementInsertCompleted's call to Refresh can assign
                            // the new key to this same object.
                            objInsertdbmlBPElementRow = objdbmlBPElementRow;
                            Agent.BPElementInsert(objdbmlBPElementRow, BPElementInsertCompleted);
                        }
                        else
                        {
                            BPElementRefresh(null);
                        }
                    }
                    objBPElementDetailView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Refuses the delete while any element of the selected process names this one as its
        /// parent, so children must be removed first. The id is stored before the call because
        /// Refresh reads it when the delete result arrives. A selected element is needed; a null
        /// row throws inside and is reported.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    int intBPElementId = Convert.ToInt32(objdbmlBPElementRow.BPElementId);
                    var objElementdbml = new ObservableCollection<dbmlBPElement>(objdbmlBPElementList.Where(item => item.ParentBPElementId == intBPElementId));
                    if (objElementdbml.Count > 0)
                    {
                        commonStatic.MessageBoxInformation("This Element Name should not be deleted, it is link with Element Name");
                    }
                    else
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                        {
                            intDeleteBPElementId = intBPElementId;
                            Agent.BPElementDelete(intBPElementId, BPElementDeleteCompleted);
                        }
                        else
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads the selected process's elements from the server, so the cache entries for that
        /// process are replaced by the returned values. It closes the dialog even when no process
        /// is selected.
        /// </summary>
        private void oncmdbtnCancel(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompleted);
                }
                objBPElementDetailView.HideHandlerDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads through BPElementGetByBPIdCompleted; does nothing without a selected process.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {

                if (objdbmlBussineProcessRow != null)
                {
                    Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompleted);                    
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends two independent loads for the same process: one refreshes the cache and grid, the
        /// other replaces the lookup list. Each handler touches different state, so their
        /// completion order does not matter.
        /// </summary>
        private void oncmdMouseDoubleClickBussProcess(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompleted);
                    Agent.BPElementGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPElementGetByBPIdCompletedLookUp);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region RelayCommand Event
        /// <summary>
        /// Captures the detail dialog from the load event's OriginalSource. The cast throws if
        /// another element raised the event, and no catch surrounds it.
        /// </summary>
        private void oncmdGDLoad(RoutedEventArgs e)
        {
            objBPElementDetailView = (BPElementDetailView)e.OriginalSource;
        }
        private void oncmdMouseRightButtonUp(object obj)
        {
        }
        #endregion

        #region Completed Events


        /// <summary>
        /// Runs when the constructor's load finishes. isBusy is cleared in finally, so the busy
        /// state ends on pass, failure and exceptions alike.
        /// </summary>
        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objBusinessProcessReturndbml = e.Result;
                if (objBusinessProcessReturndbml.objdbmlStatus.StatusId == (int)Commonstatus.PassStatus)
                {
                    objListdbmlBusinessProcess = objBusinessProcessReturndbml.objdbmlBusinessProcess;
                }
                else
                {
                    commonStatic.MessageBoxError(objBusinessProcessReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// On pass the lookup collection is replaced by the returned one. On failure the server's
        /// status text is shown and the old lookup list stays.
        /// </summary>
        private void BPElementGetByBPIdCompletedLookUp(object sender, BPElementGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBPElement objBPElementReturndbml = e.Result;
                if (objBPElementReturndbml.objdbmlStatus.StatusId == (int)Commonstatus.PassStatus)
                {
                    objdbmlBPElementListLookUp = objBPElementReturndbml.objdbmlBPElement;
                }
                else
                {
                    commonStatic.MessageBoxError(objBPElementReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
           
        }

        /// <summary>
        /// Passes the result straight to BPElementRefresh, which updates the cache and grid;
        /// exceptions inside it are reported by BPElementRefresh's own catch.
        /// </summary>
        private void BPElementGetByBPIdCompleted(object sender, BPElementGetByBPIdCompletedEventArgs e)
        {
            try
            {
                BPElementRefresh(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// The three flags tell Refresh which change to apply: insert here, update and delete in
        /// the next two handlers.
        /// </summary>
        private void BPElementInsertCompleted(object sender, BPElementInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void BPElementEditCompleted(object sender, BPElementEditCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void BPElementDeleteCompleted(object sender, BPElementDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region IConfirmNavigationRequest Members
        /// <summary>
        /// With ConfirmNavigation false, the callback runs at once with true. Otherwise the prompt
        /// is raised, and the callback receives the user's Confirmed answer when it closes.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
           Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }
            navigationInteractionRequest.Raise(new Confirmation
            {
                Content = "Proceed with navigation?",
                Title = @"Confirm Navigation"
            },
            c => continuationCallback(c.Confirmed));
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to the view
        /// rather than creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters and looks up the matching process
        /// in commonStatic.dbmlBusinessProcessList. A missing or empty value leaves everything
        /// unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            String id = (String)navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int i;
                // TryParse leaves i at 0 for non-numeric text.
                int.TryParse(id, out i);
                BusinessProcessId = i;
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // When both titles are present the result is ViewTitleHindi, then " / ", then
                // ViewTitle, so "P" and "Q" give "P / Q". If only one is present, it is used
                // alone, and with neither, BusinessProcessName is shown.
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                else
                    ViewTitle = !String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!String.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName);
                // Raised after the title is built so that bindings on CurrentItem update.
                RaisePropertyChanged("CurrentItem");
            }
        }


        #endregion
    }
}
