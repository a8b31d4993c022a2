/*
 * View model for a two-grid master screen: a list of properties of one type, loaded when the view
 * model is built, and the FAQ entries that belong to the selected property. FAQs are added, edited
 * and viewed in a child dialog. Insert, edit, delete and reload go through an asynchronous WCF
 * agent, and each completion callback hands its result to Refresh. Refresh updates
 * objGlobaldbmlFAQList, a client-side cache of every FAQ loaded so far, and then rebuilds
 * objdbmlFAQList as the selected property's subset. The mode flags, the edited key and the row
 * handle are recorded before each server call so that the completion can act on them later. The
 * grid load command must run before any command that shows or hides the dialog, because that
 * command supplies the dialog instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using DevExpress.Xpf.Mvvm;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;

using System.Reflection;
using System.Collections.ObjectModel;

using MasterModule.Services;
using MasterModule.ChildWindow;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;

using Common.RitchTextControl;


namespace MasterModule.ViewModels
{
    public class FAQViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Initial data
        /// <summary>
        /// Created in the constructor, exposed through NavigationInteractionRequest, and raised by
        /// ConfirmNavigationRequest only when ConfirmNavigation is true.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Set only by oncmdGDLoad from the load event's OriginalSource; ShowChildWindow
        /// dereferences it, so add, edit, save, cancel, close and FAQ double-click all need the
        /// load command to have fired first.
        /// </summary>
        cwFAQDetailView objcwFAQDetailView;
        /// <summary>
        /// Captured by oncmducRitchTextControl; the first non-null argument is kept and later ones
        /// are ignored.
        /// </summary>
        ucRitchTextControl objucRitchTextControl;

        /// <summary>
        /// Filled by OnNavigatedTo from the navigation parameter; stays 0 when the parameter is
        /// absent or does not parse as an integer.
        /// </summary>
        public int BusinessProcessId;

        #endregion

        #region property

        #region "From the KRA to FAQ changes"
        #region "KRA"
        /// <summary>
        /// Rows for the property grid, replaced as a whole when
        /// PropertiesGetByPropertyTypeIdCompleted reports success.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlPropertiesList = new ObservableCollection<dbmlProperties>();
        public ObservableCollection<dbmlProperties> objdbmlPropertiesList
        {
            get
            {
                return _objdbmlPropertiesList;
            }
            set
            {
                _objdbmlPropertiesList = value;
                RaisePropertyChanged("objdbmlPropertiesList");
            }
        }

        private dbmlProperties _objdbmlPropertiesRow = null;
        /// <summary>
        /// Selecting a property rebuilds the FAQ list from the local cache without a server call;
        /// setting it to null empties the FAQ list.
        /// </summary>
        public dbmlProperties objdbmlPropertiesRow
        {
            get
            {
                return _objdbmlPropertiesRow;
            }
            set
            {
                _objdbmlPropertiesRow = value;
                RaisePropertyChanged("objdbmlPropertiesRow");
                Refresh_FocusedRowChanged("dbmlFAQ");
            }
        }
        #endregion
        #region "FAQ"

        private dbmlFAQ _objdbmlFAQRow = null;
        private ObservableCollection<dbmlFAQ> _objdbmlFAQList = new ObservableCollection<dbmlFAQ>();
        /// <summary>
        /// Cache of all FAQs loaded so far, across every property; objdbmlFAQList is always rebuilt
        /// from it by filtering on FAQPropertyId, and each completion updates this cache before the
        /// visible list is rebuilt.
        /// </summary>
        private ObservableCollection<dbmlFAQ> _objGlobaldbmlFAQList = new ObservableCollection<dbmlFAQ>();

        /// <summary>
        /// Key of the FAQ being edited or deleted, stored before the asynchronous call so that
        /// Refresh can find the cached entry when the completion arrives.
        /// </summary>
        int intPkFAQId = 0;
        /// <summary>
        /// Mode flags: oncmdAdd sets blnAdd, oncmdEdit sets blnEdit; save uses them to choose
        /// insert or update, and the right-click handler uses them to hide the other menu entries.
        /// Refresh has parameters with the same names that shadow these fields inside it.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;

        public ObservableCollection<dbmlFAQ> objdbmlFAQList
        {
            get
            {
                return _objdbmlFAQList;
            }
            set
            {
                _objdbmlFAQList = value;

                RaisePropertyChanged("objdbmlFAQList");
            }
        }

        /// <summary>
        /// Row shown in the dialog; oncmdAdd replaces it with an empty dbmlFAQ, which save then
        /// stamps and sends.
        /// </summary>
        public dbmlFAQ objdbmlFAQRow
        {
            get
            {
                return _objdbmlFAQRow;
            }
            set
            {
                _objdbmlFAQRow = value;
                RaisePropertyChanged("objdbmlFAQRow");
            }
        }
        public ObservableCollection<dbmlFAQ> objGlobaldbmlFAQList
        {
            get
            {
                return _objGlobaldbmlFAQList;
            }
            // This setter raises no change notification, so bindings do not see a replacement
            // collection.
            set
            {
                _objGlobaldbmlFAQList = value;
            }
        }

        private bool _blnIsVisibleAddRefresh = true;
        /// <summary>
        /// Set by oncmdMouseRightButtonUp; it is left true in every branch that touches it.
        /// </summary>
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

        /// <summary>
        /// True only when the grid has a focused row (handle 0 or above) and no add or edit is in
        /// progress.
        /// </summary>
        private bool _blnIsVisibleOther = false;
        public bool IsVisibleOther
        {
            get
            {
                return _blnIsVisibleOther;
            }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }

        //to enable & disable control
        //true - to enable, false - to disable
        private bool _EnableControl = false;
        /// <summary>
        /// oncmdAdd and oncmdEdit set this to true, save sets it to false, cancel and close set it
        /// to true, and a double-click on a FAQ sets it to false for a read-only view.
        /// </summary>
        public bool EnableControl
        {
            get
            {
                return _EnableControl;
            }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }

        /// <summary>
        /// Handle of the focused FAQ row, captured only by oncmdEdit; Refresh refocuses it after an
        /// add or edit, focuses one row above it after a delete, and resets it to 0 after a reload.
        /// The setter does not notify.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get
            {
                return _intRowHandle;
            }
            set
            {
                _intRowHandle = value;
            }
        }


        /// <summary>
        /// Starts as a new GridControl that is not the on-screen grid; only oncmdEdit replaces it
        /// with the grid passed as the command parameter, so focus changes in Refresh and
        /// SetFocusedGridColumn reach the visible grid only after an edit has started.
        /// </summary>
        GridControl _Propgrd = new GridControl();
        GridControl Propgrd
        {
            get
            {
                return _Propgrd;
            }
            set
            {
                _Propgrd = value;
            }
        }


        #endregion
        #endregion
        #region "Other"

        private bool _isBusy = false;
        /// <summary>
        /// Set true in the constructor; cleared when the property load completes (in every outcome,
        /// through the finally block) and in Refresh's catch.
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
        private string _ViewTitle = "";
        /// <summary>
        /// Built by OnNavigatedTo from the business process matched by the navigation parameter.
        /// </summary>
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
        #endregion


        #endregion

        /// <summary>
        /// Each agent call takes a completion callback that runs later, after the command handler
        /// that started it has already returned.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        #region virtualization
        /// <summary>
        /// Moves the grid's current column to the given field and opens its editor, so the user
        /// lands on the cell that needs correcting.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            Propgrd.CurrentColumn = Propgrd.Columns[strColumnFieldName];
            Propgrd.View.ShowEditor();
        }
        /// <summary>
        /// Returns true when another row in the visible list, which holds only the selected
        /// property's FAQs, has the same English text ignoring case. The row whose FAQId equals
        /// objdbmlFAQRow's is excluded so that an edited row does not match itself. For example,
        /// "What is X?" against "WHAT IS X?" with a different FAQId shows the message, focuses the
        /// FAQEnglish cell and returns true. An exception is reported and yields false.
        /// </summary>
        private Boolean FAQDuplicacy(string strFAQ)
        {
            Boolean blnFAQ = false;
            try
            {
                //avoid the updating row
                ObservableCollection<dbmlFAQ> _objdbmlFAQList = new ObservableCollection<dbmlFAQ>(objdbmlFAQList.Where(t => (t.FAQEnglish.ToUpper() == strFAQ.ToUpper()) && (t.FAQId != objdbmlFAQRow.FAQId)));
                if (_objdbmlFAQList != null && _objdbmlFAQList.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"FAQ \". not Allowed.");
                    SetFocusedGridColumn("FAQEnglish");
                    blnFAQ = true;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
            return blnFAQ;
        }
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {
            try
            {
                // Only the "dbmlFAQ" key is handled; any other name does nothing.
                if (strdbmlListName == "dbmlFAQ")
                {
                    if (objdbmlPropertiesRow != null)
                    {
                        // Filters the cache by the selected property; for example, with cached
                        // FAQs for properties 3 and 5 and property 5 selected, only property 5's
                        // entries are passed on to the visible list.
                        ObservableCollection<dbmlFAQ> coll = new ObservableCollection<dbmlFAQ>(objGlobaldbmlFAQList.Where(t => t.FAQPropertyId == objdbmlPropertiesRow.PropertyId));
                        GeneralColl<dbmlFAQ>.CopyCollection(coll, objdbmlFAQList);
                    }
                    else
                    {
                        objdbmlFAQList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        /// <summary>
        /// Shared completion step. It first checks the status: StatusId 1 counts as success, and
        /// any other value shows Status and returns with both lists unchanged. It then applies one
        /// change to the cache, rebuilds the visible list from the cache, and restores grid focus.
        /// A null result skips the status check. Callers pass null with every flag false when the
        /// user declines a confirmation, which only re-filters the visible list.
        /// </summary>
        private void Refresh(returndbmlFAQ objReturndbml, Boolean blnAdd, Boolean blnEdit, Boolean blnDelete, Boolean blnRefresh)
        {
            int intIndex = 0;
            try
            {
                if (objReturndbml != null)
                {
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        Common.commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                        return;
                    }
                }

                if (blnAdd)
                {
                    // Appends the first returned row; the server result is expected to carry the
                    // inserted FAQ.
                    objGlobaldbmlFAQList.Add(objReturndbml.objdbmlFAQ.FirstOrDefault());
                }
                if (blnEdit)
                {
                    // Replaces the cached entry in place: remove at its index, append the returned
                    // row, then move the last item back to that index. For example, in a cache of
                    // 4 with the edited item at index 1, removal leaves 3, the add puts the new
                    // row at index 3, and Move(3, 1) returns it to index 1, keeping the grid
                    // order. If intPkFAQId is not cached, IndexOf gives -1, RemoveAt throws, and
                    // the catch reports it.
                    dbmlFAQ S = objGlobaldbmlFAQList.Where(it => it.FAQId == intPkFAQId).FirstOrDefault();
                    intIndex = objGlobaldbmlFAQList.IndexOf(S);
                    objGlobaldbmlFAQList.RemoveAt(intIndex);
                    objGlobaldbmlFAQList.Add(objReturndbml.objdbmlFAQ.FirstOrDefault());
                    objGlobaldbmlFAQList.Move(objGlobaldbmlFAQList.Count - 1, intIndex);
                }
                if (blnDelete)
                {
                    // Snapshots the matches with ToList before removing, because removing from the
                    // collection while enumerating it would throw; every entry with the key is
                    // removed.
                    List<dbmlFAQ> lst = objGlobaldbmlFAQList.Where(item1 => item1.FAQId == intPkFAQId).ToList();
                    foreach (dbmlFAQ item in lst)
                    {
                        objGlobaldbmlFAQList.Remove(item);
                    }
                }

                if (blnRefresh)
                {
                    if (objGlobaldbmlFAQList != null)
                    {
                        // A reload replaces only the selected property's cached entries, first
                        // removing them and then adding whatever the server returned; other
                        // properties' entries remain.
                        List<dbmlFAQ> lst = objGlobaldbmlFAQList.Where(item4 => item4.FAQPropertyId == objdbmlPropertiesRow.PropertyId).ToList();
                        foreach (dbmlFAQ item in lst)
                        {
                            dbmlFAQ First = item;

                            objGlobaldbmlFAQList.Remove(First);
                        }

                        List<dbmlFAQ> lj = objReturndbml.objdbmlFAQ.ToList();
                        foreach (dbmlFAQ item in lj)
                        {
                            dbmlFAQ First = item;

                            objGlobaldbmlFAQList.Add(First);
                        }
                    }
                }

                // Runs for every call, including the null re-filter, and reads
                // objdbmlPropertiesRow.PropertyId, so a missing selection throws here and is
                // reported by the catch.
                ObservableCollection<dbmlFAQ> col = new ObservableCollection<dbmlFAQ>(objGlobaldbmlFAQList.Where(t => t.FAQPropertyId == objdbmlPropertiesRow.PropertyId));
                GeneralColl<dbmlFAQ>.CopyCollection(col, objdbmlFAQList);

                if (Propgrd != null && Propgrd.View != null)
                {
                    if (blnAdd)
                    {
                        Propgrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnEdit)
                    {
                        Propgrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnDelete)
                    {
                        // After a delete, focus moves to the row above the stored handle; for
                        // example, handle 2 becomes 1.
                        Propgrd.View.FocusedRowHandle = intRowHandle - 1;
                    }
                    if (blnRefresh)
                    {
                        // A reload resets the stored handle without moving the grid's focus.
                        intRowHandle = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Cleared here so a failure during a completion does not leave the busy indicator
                // showing.
                isBusy = false;

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region "GridLoad Event"
        public RelayCommand<System.Windows.RoutedEventArgs> cmdGDLoad { get; private set; }
        private void oncmdGDLoad(RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if the event's OriginalSource is not the
            // dialog; this handler has no try block.
            objcwFAQDetailView = (cwFAQDetailView)e.OriginalSource;
        }
        #endregion
        #region "ChildWindow Events"
        /// <summary>
        /// True shows the dialog and false hides it; both paths need objcwFAQDetailView to be set.
        /// </summary>
        private void ShowChildWindow(Boolean blnShow)
        {
            if (blnShow == true)
            {
                objcwFAQDetailView.ShowHandlerDialog();
            }
            else
            {
                objcwFAQDetailView.HideHandlerDialog();
            }
        }
        #endregion
        #region "RitchTextControl Events"
        public RelayCommand<object> cmducRitchTextControl
        {
            get;
            private set;

        }
        /// <summary>
        /// Keeps the first non-null control it receives; any failed cast is reported by the catch.
        /// </summary>
        private void oncmducRitchTextControl(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objucRitchTextControl == null)
                    {
                        objucRitchTextControl = (ucRitchTextControl)obj;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region iConstructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public FAQViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // Stays busy until the property list request started by OnLoad completes.
                isBusy = true;

                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }


        #endregion
        #region Events

        #region Relaycommand & DelegateCommand
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdbtnSave { get; private set; }
        public ICommand cmdbtnCancel { get; private set; }
        public ICommand cmdbtnClose { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdRefreshRaised { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }

        public ICommand cmdMouseDoubleClickFAQ { get; private set; }

        #region onLoad

        /// <summary>
        /// Creates each command and starts the asynchronous property load; that completion fills
        /// objdbmlPropertiesList and clears isBusy.
        /// </summary>
        private void OnLoad()
        {

            //For FAQ
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdRefreshRaised = new DelegateCommand<object>(oncmdRefreshRaised);
            cmdbtnSave = new DelegateCommand<object>(oncmdbtnSave);
            cmdbtnCancel = new DelegateCommand<object>(oncmdbtnCancel);
            cmdbtnClose = new DelegateCommand<object>(oncmdbtnClose);
            cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);

            cmdMouseDoubleClickFAQ = new DelegateCommand<object>(oncmdMouseDoubleClickFAQ);

            cmdGDLoad = new RelayCommand<RoutedEventArgs>(oncmdGDLoad);

            cmducRitchTextControl = new RelayCommand<object>(oncmducRitchTextControl);
            
            //For Property Tab In FAQ
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);

        }
        #endregion
        #region oncmdAdd
        /// <summary>
        /// A null command parameter makes this a no-op, and a property must be selected. The method
        /// only prepares a blank row, switches to add mode and opens the dialog; nothing is sent
        /// until save.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlPropertiesRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select Grievance");
                    return;
                }
                objdbmlFAQRow = new dbmlFAQ();

                EnableControl = true;

                blnAdd = true;
                blnEdit = false;

                //visibility window
                ShowChildWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdEdit
        /// <summary>
        /// Needs the grid as the command parameter; a non-GridControl argument throws on the cast,
        /// and the catch reports it.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlFAQRow == null)
                {
                    return;
                }
                if (objdbmlPropertiesRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select Grievance");
                    return;
                }
                GridControl obj1 = (GridControl)obj;
                //For primaryKey(Edit)
                intPkFAQId = objdbmlFAQRow.FAQId;

                // For Focusing to Wanted Edited Row
                Propgrd = (GridControl)obj;
                // The stored handle lets Refresh refocus the edited row when the update completes.
                intRowHandle = Propgrd.View.FocusedRowHandle;

                EnableControl = true;

                blnAdd = false;
                blnEdit = true;

                //visibility window
                ShowChildWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdbtnSave
        /// <summary>
        /// Rejects an empty English text and returns early with the dialog still open. Otherwise it
        /// stamps both the create and update fields with the current user and time, for both add
        /// and edit, and ties the row to the selected property. The mode flags choose insert or
        /// update; declining the prompt only re-filters. If neither flag is set, as when the dialog
        /// was opened by double-click, nothing is sent but the dialog is still hidden.
        /// </summary>
        private void oncmdbtnSave(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlPropertiesRow != null)
                {
                    if (objdbmlFAQRow != null)
                    {
                        if (objdbmlFAQRow.FAQEnglish == null || string.IsNullOrEmpty(objdbmlFAQRow.FAQEnglish))
                        {
                            commonStatic.MessageBoxInformation("enter FAQ's English");
                            return;
                        }

                        objdbmlFAQRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlFAQRow.CreateDate = DateTime.Now;
                        objdbmlFAQRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlFAQRow.UpdateDate = DateTime.Now;
                        objdbmlFAQRow.FAQPropertyId = objdbmlPropertiesRow.PropertyId;

                        if (blnAdd)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == MessageBoxResult.Yes)
                            {
                               

                                Agent.FAQInsert(objdbmlFAQRow, FAQInsertCompleted);
                            }
                            else
                            {
                                Refresh(null, false, false, false, false);
                            }
                        }
                        else if (blnEdit)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                               
                                Agent.FAQEdit(objdbmlFAQRow, FAQEditCompleted);
                            }
                            else
                            {
                                Refresh(null, false, false, false, false);
                            }
                        }

                        //Reset and Refresh
                        blnAdd = false;
                        blnEdit = false;
                        EnableControl = false;

                        //visibility window
                        ShowChildWindow(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdbtnCancel
        /// <summary>
        /// Reloads the selected property's FAQs from the server so the cache and grid hold the
        /// server's copies, then leaves add and edit modes with controls enabled and hides the
        /// dialog.
        /// </summary>
        private void oncmdbtnCancel(object obj)
        {
            try
            {
                if (objdbmlPropertiesRow != null)
                {
                    Agent.FAQGetByGrivancePropId(objdbmlPropertiesRow.PropertyId, FAQGetByGrivancePropIdCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select Grievance");
                }
                blnAdd = false;
                blnEdit = false;
                EnableControl = true;
                //visibility window
                ShowChildWindow(false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }

        /// <summary>
        /// Does the same as cancel, but without a try block, so an exception escapes to the caller.
        /// </summary>
        private void oncmdbtnClose(object obj)
        {
            if (objdbmlPropertiesRow != null)
            {
                Agent.FAQGetByGrivancePropId(objdbmlPropertiesRow.PropertyId, FAQGetByGrivancePropIdCompleted);
            }
            else
            {
                commonStatic.MessageBoxInformation("Please select Grievance");
            }
            blnAdd = false;
            blnEdit = false;
            EnableControl = true;
            //visibility window
            ShowChildWindow(false);
        }

        #endregion
        #region oncmdDelete
        /// <summary>
        /// Does nothing when no FAQ or no property is selected. The key is stored before the
        /// asynchronous delete so that FAQDeleteCompleted can remove the cached entry, and
        /// declining the prompt only re-filters.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlFAQRow != null)
                {
                    if (objdbmlPropertiesRow != null)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                        {
                            intPkFAQId = objdbmlFAQRow.FAQId;
                            Agent.FAQDelete(intPkFAQId, objdbmlPropertiesRow.PropertyId, FAQDeleteCompleted);
                            blnAdd = false;
                            blnEdit = false;
                        }
                        else
                        {
                            Refresh(null, false, false, false, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdRefresh
        /// <summary>
        /// The completion takes Refresh's reload branch, which replaces the selected property's
        /// cached FAQs.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (objdbmlPropertiesRow != null)
                {
                    Agent.FAQGetByGrivancePropId(objdbmlPropertiesRow.PropertyId, FAQGetByGrivancePropIdCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please select Grievance");
                }                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdRefreshRaised
        /// <summary>
        /// Requests the property list again; unlike the constructor path, it does not set isBusy.
        /// </summary>
        private void oncmdRefreshRaised(object obj)
        {

            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);
        }
        #endregion
        #region oncmdMouseDoubleClick
        /// <summary>
        /// Double-clicking the property grid reloads that property's FAQs; with no selection it
        /// does nothing and shows no message.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (objdbmlPropertiesRow != null)
                {
                    Agent.FAQGetByGrivancePropId(objdbmlPropertiesRow.PropertyId, FAQGetByGrivancePropIdCompleted);
                }            
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion
        #region oncmdMouseRightButtonUp
        /// <summary>
        /// Matches the sender by type name "GridControl" and ignores other senders. During add or
        /// edit, only the other menu entries are hidden and IsVisibleAddRefresh is left as it was.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    System.Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if ((blnAdd) || (blnEdit))
                        {
                            IsVisibleOther = false;
                        }
                        else
                        {
                            GridControl grd = (GridControl)obj;
                            if (grd != null)
                            {
                                if (grd.View.FocusedRowHandle < 0)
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
        #endregion
        #region oncmdMouseDoubleClickFAQ
        /// <summary>
        /// Opens the dialog read-only for the focused FAQ; the mode flags are not changed here.
        /// </summary>
        private void oncmdMouseDoubleClickFAQ(object obj)
        {
            try
            {
                if (objdbmlFAQRow != null)
                {
                    ShowChildWindow(true);
                    EnableControl = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion

        #endregion
        #endregion
        #region Events
        #region PropertiesGetByPropertyTypeId
        /// <summary>
        /// TO GET THE PROPERTIES OF THE RAISED-BY PROPERTY TYPE
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            // Reading e.Result on a generated service proxy rethrows any call error, which the
            // catch then reports.
            try
            {
                returndbmlProperties objReturndbml = e.Result;
                // StatusId 1 means success; any other value shows the server's Status text and
                // keeps the previous list.
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlPropertiesList = objReturndbml.objdbmlProperties;

                    isBusy = false;
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    isBusy = false;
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
        #endregion

        #region FAQGetByGrivancePropId
        private void FAQGetByGrivancePropIdCompleted(object sender, FAQGetByGrivancePropIdCompletedEventArgs e)
        {
            // Reload: only the refresh flag is set.
            Refresh(e.Result, false, false, false, true);
        }
        #endregion
        #region FAQInsert
        private void FAQInsertCompleted(object sender, FAQInsertCompletedEventArgs e)
        {
            // Insert: Refresh appends the returned row to the cache.
            Refresh(e.Result, true, false, false, false);
        }
        #endregion
        #region FAQEdit
        private void FAQEditCompleted(object sender, FAQEditCompletedEventArgs e)
        {
            // Edit: Refresh replaces the cached entry keyed by intPkFAQId.
            Refresh(e.Result, false, true, false, false);
        }
        #endregion
        #region FAQDelete
        private void FAQDeleteCompleted(object sender, FAQDeleteCompletedEventArgs e)
        {
            // Delete: Refresh removes the entries keyed by intPkFAQId and moves focus up one row.
            Refresh(e.Result, false, false, true, false);
        }
        #endregion
        #endregion
        #region iProject001
        /// <summary>
        /// To provide the interaction request with which to raise a navigation confirmation request.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }
        private bool _confirmNavigation;
        //To Indicate Exit
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// When ConfirmNavigation is false, navigation proceeds at once; otherwise the user's
        /// answer to the raised confirmation is passed to the continuation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
                continuationCallback(true);
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }
        }

        /// <summary>
        /// Confirms if the navigation request can be handled by it.
        /// </summary>
        /// <param name="navigationContext">Contextual information about the navigation.</param>
        /// <returns>Returns true if the request can be handled.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // This instance is reused for every navigation request.
            return true;
        }

        /// <summary>
        /// Notifies the object that it is no longer the currently displayed content.
        /// </summary>
        /// <param name="navigationContext">Contextual information about the navigation.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Notifies the object that it is the currently displayed content.
        /// </summary>
        /// <param name="navigationContext">Contextual information about the navigation.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A missing parameter leaves everything unchanged. TryParse leaves 0 for a non-numeric
            // id, but Convert.ToInt32 in the lookup throws for the same input. The id must exist
            // in commonStatic.dbmlBusinessProcessList; otherwise CurrentItem is null and the title
            // code throws.
            string id = navigationContext.Parameters["BusinessProcessId"];
            int intId;

            if (!String.IsNullOrEmpty(id))
            {
                Int32.TryParse(id, out intId);
                BusinessProcessId = intId;
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // Title precedence: if both the Hindi and English titles are present, the result
                // is "Hindi / English"; otherwise Hindi alone, then English alone, then
                // BusinessProcessName.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi);
                }
                else if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = this.CurrentItem.BusinessProcessName;
                }

                RaisePropertyChanged("CurrentItem");
            }
        }





        #endregion
    }
}
