/*
 * Backs a WPF screen for keeping grievance entries grouped under a chosen "raised by" property,
 * using a DevExpress grid for inline add and edit and a WCF agent for every load and save. On
 * construction it fetches the property list; picking a property filters a cache of grievances into
 * the grid's list. Add and edit put the grid into edit mode, row validation sends an insert or
 * edit call, and delete and refresh call the service directly. Every service callback funnels into
 * Refresh, which updates the cache, rebuilds the shown list from it and restores the focused row.
 * The mode flags, the saved row handle and the remembered grid are shared between command handlers
 * and callbacks, so an add or edit must start before its validation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Services.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using MasterModule.Services;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using DevExpress.Xpf.Core;


namespace MasterModule.ViewModels
{
    public class GrievanceTypeViewModel : VMbase, IConfirmNavigationRequest, INavigationAware 
    {
        /// <summary>
        /// Created in the constructor and raised by ConfirmNavigationRequest to ask the view for a
        /// yes/no answer before leaving.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Gets the implementation of <see cref="IInteractionRequest"/> that is used to to prompt a confirmation from the user.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        bool _confirmNavigation;

        /// <summary>
        /// Gets and sets a value indicating whether the user should be prompted a confirmation to navigate away from the current view.
        /// </summary>
        /// <value><see langword="true"/> if user should be prompted a confirmation, otherwise <see langword="false"/></value>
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
        /// <summary>
        /// When ConfirmNavigation is set, the user's answer from the confirmation dialog is handed
        /// to the region's continuation callback; otherwise navigation proceeds at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                if (this.navigationInteractionRequest != null)
                    this.navigationInteractionRequest.Raise(
                        new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                        c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Returning true makes the region reuse this one instance for any navigation request aimed
        /// at this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        /// <summary>
        /// Reads the business process id from the navigation parameters, looks up the matching item
        /// in the shared business process list and builds the view title from it; nothing changes
        /// when the parameter is null or empty.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                int val;
                // TryParse leaves val at 0 when the text is not a number.
                Int32.TryParse(id, out val);
                BusinessProcessId = val; 
                this.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                this.ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // Title choice: both titles present gives "Hindi / English"; only one present
                // gives that one; neither gives BusinessProcessName. For example ViewTitleHindi
                // "A" with an empty ViewTitle yields "A".
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    this.ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString( this.CurrentItem.ViewTitle);
                }
                else
                {
                    this.ViewTitle = !string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName;
                } 
                // Raised by name so bindings on CurrentItem see the new lookup result.
                this.RaisePropertyChanged("CurrentItem");
            }
        }
        /// <summary>
        /// Set from the navigation parameter; not read elsewhere in this class.
        /// </summary>
        public int BusinessProcessId;
        /// <summary>
        /// Id of the grievance being edited or deleted; Refresh uses it to find that entry in the
        /// global cache once the service replies.
        /// </summary>
        int intPkGrievanceId = 0;
        /// <summary>
        /// Service proxy; every call here is asynchronous and its result arrives in the matching
        /// Completed callback.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        private dbmlProperties _objdbmlPropertiesRow;
        private dbmlGrievance _objdbmlGrievanceRow;
        /// <summary>
        /// Mode flags: set by the add and edit commands, cleared when focus moves to another
        /// grievance, and read by the right-click handler to decide what the menu shows.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;

        /// <summary>
        /// Properties the user can pick as "raised by", filled by
        /// PropertiesGetByPropertyTypeIdCompleted.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlPropertiesList
        = new ObservableCollection<dbmlProperties>();
        public ObservableCollection<dbmlProperties> objdbmlPropertiesList
        {
            get { return _objdbmlPropertiesList; }
            set
            {
                _objdbmlPropertiesList = value;
                this.RaisePropertyChanged("objdbmlPropertiesList");
            }
        }
        public dbmlProperties objdbmlPropertiesRow
        {
            get { return _objdbmlPropertiesRow; }
            // Changing the selected property immediately refilters the shown grievance list from
            // the global cache, without a service call.
            set
            {
                _objdbmlPropertiesRow = value;
                this.RaisePropertyChanged("objdbmlPropertiesRow");
                Refresh_FocusedRowChanged("dbmlGrievance");
            }
        }

        /// <summary>
        /// The grievances shown in the grid: always a subset of the global cache, limited to the
        /// selected property, and refilled in place by CopyCollection rather than replaced.
        /// </summary>
        private ObservableCollection<dbmlGrievance> _objdbmlGrievanceList
        = new ObservableCollection<dbmlGrievance>();
        public ObservableCollection<dbmlGrievance> objdbmlGrievanceList
        {
            get { return _objdbmlGrievanceList; }
            set
            {
                _objdbmlGrievanceList = value;
                this.RaisePropertyChanged("objdbmlGrievanceList");
            }
        }

        public dbmlGrievance objdbmlGrievanceRow
        {
            get { return _objdbmlGrievanceRow; }
            set
            {
                _objdbmlGrievanceRow = value;
                this.RaisePropertyChanged("objdbmlGrievanceRow");
            }
        }

        /// <summary>
        /// Cache of every grievance loaded so far across all properties; loading another property's
        /// grievances adds to it rather than clearing it. Its setter raises no change notice.
        /// </summary>
        ObservableCollection<dbmlGrievance> _objGlobaldbmlGrievanceList = new ObservableCollection<dbmlGrievance>();
        public ObservableCollection<dbmlGrievance> objGlobaldbmlGrievanceList { get { return _objGlobaldbmlGrievanceList; } set { _objGlobaldbmlGrievanceList = value; } }

        bool _blnIsVisibleAddRefresh = true;
        public bool IsVisibleAddRefresh
        {
          get { return _blnIsVisibleAddRefresh; }
          set
          {
              _blnIsVisibleAddRefresh = value;
              this.RaisePropertyChanged("IsVisibleAddRefresh");
          }
        }
        bool _blnIsVisibleOther = false;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                this.RaisePropertyChanged("IsVisibleOther");
            }
        }

        /// <summary>
        /// Focused row handle saved when add or edit starts; Refresh uses it to put focus back
        /// after a save or delete.
        /// </summary>
        int _intRowHandle = 0;
        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }

        /// <summary>
        /// Starts as a fresh GridControl not shown anywhere; the add and edit commands replace it
        /// with the grid passed from the view, so column focus and key handling act on the real
        /// grid only after one of them has run.
        /// </summary>
        GridControl _Propgrd = new GridControl();
        private GridControl Propgrd { get { return _Propgrd; } set { _Propgrd = value; } }

        bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get{ return _AllowGridEdit;}
            set
            {
                _AllowGridEdit = value;
                this.RaisePropertyChanged("AllowGridEdit");
            }
        }

        bool _isBusy = false;
        public bool isBusy
        {
            get
            {
                return this._isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        string _ViewTitle = "";
        public string ViewTitle
        {
            get
            {
                return _ViewTitle;
            }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }
        /// <summary>
        /// All commands are created in OnLoad; the grid-event ones receive the DevExpress event
        /// arguments or the grid itself as their parameter.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdRefreshRaised { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        /// <summary>
        /// Moves the cell focus to the named column of the remembered grid and opens its editor so
        /// the user can correct the value at once.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            Propgrd.CurrentColumn = Propgrd.Columns[strColumnFieldName];// set focus on proper column
            Propgrd.View.ShowEditor();// show cell editor
        }
        /// <summary>
        /// Returns true, after telling the user and focusing the column, when another shown
        /// grievance has the same English text ignoring case; the row with the same GrievanceId as
        /// the focused row is excluded so an edited row does not match itself. Only the list for
        /// the selected property is checked.
        /// </summary>
        private bool GrievanceDuplicacy(string strGrievance)
        {
            bool blnresult = false;
            try
            {
                //Find duplicacy from collection
                ObservableCollection<dbmlGrievance> objdbmldbmlGrievances = new ObservableCollection<dbmlGrievance>(objdbmlGrievanceList.Where(t => t.GrievanceEnglish.ToUpper() == strGrievance.ToUpper() && t.GrievanceId != objdbmlGrievanceRow.GrievanceId));
                if (objdbmldbmlGrievances != null && objdbmldbmlGrievances.Count > 0)
                {
                    commonStatic.MessageBoxInformation("Duplicate \"Grievance \". not Allowed.");
                    SetFocusedGridColumn("GrievanceEnglish");
                    blnresult = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnresult;
        }
        /// <summary>
        /// Rebuilds the shown list from the cache for the selected property, or empties it when no
        /// property is selected. The name argument selects which list to refresh; only
        /// "dbmlGrievance" is handled.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {
            try
            {
                if (strdbmlListName == "dbmlGrievance")
                {
                    if (objdbmlPropertiesRow != null)
                    {
                        ObservableCollection<dbmlGrievance> objTemp = new ObservableCollection<dbmlGrievance>(objGlobaldbmlGrievanceList.Where(t => t.RaisedByPropertyId == objdbmlPropertiesRow.PropertyId));
                        GeneralColl<dbmlGrievance>.CopyCollection(objTemp, objdbmlGrievanceList);
                    }
                    else
                    {
                        objdbmlGrievanceList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Common end step for every service result and for cancel. A result whose status id is not
        /// 1 shows the server's message and stops before touching any list. The flags are applied
        /// one after another to the global cache, then the shown list is rebuilt for the selected
        /// property. A null result with all flags false only rebuilds the shown list, which throws
        /// away uncommitted grid changes.
        /// </summary>
        private void Refresh(returndbmlGrievance objReturndbml, Boolean blnAdd, Boolean blnEdit, Boolean blnDelete, Boolean blnRefresh)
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
                    // Insert returns the saved grievance as the first element of its result list;
                    // it is appended to the cache.
                    objGlobaldbmlGrievanceList.Add(objReturndbml.objdbmlGrievance.FirstOrDefault<dbmlGrievance>());
                }
                if (blnEdit)
                {
                    // Edit keeps the entry's position: remove the old one at its index, append the
                    // new one, then move it back. With five items and the edited one at index 2:
                    // remove leaves four, add puts the new one at index 4, Move(4, 2) returns it
                    // to index 2.
                    dbmlGrievance objdbmlGrievance = objGlobaldbmlGrievanceList.Where(it => it.GrievanceId == intPkGrievanceId).FirstOrDefault<dbmlGrievance>();
                    int index = objGlobaldbmlGrievanceList.IndexOf(objdbmlGrievance);
                    objGlobaldbmlGrievanceList.RemoveAt(index);
                    objGlobaldbmlGrievanceList.Add(objReturndbml.objdbmlGrievance.FirstOrDefault<dbmlGrievance>());
                    objGlobaldbmlGrievanceList.Move(objGlobaldbmlGrievanceList.Count - 1, index);
                }
                if (blnDelete)
                {
                    // Every cached entry with the deleted id is removed; the list is taken first
                    // so the collection is not changed while it is being enumerated.
                    List<dbmlGrievance> list = objGlobaldbmlGrievanceList.Where(item1 => item1.GrievanceId == intPkGrievanceId).ToList<dbmlGrievance>();
                    foreach (var e in list)
                    {
                        objGlobaldbmlGrievanceList.Remove(e);
                    }
                }
                if (blnRefresh)
                {
                    if (objGlobaldbmlGrievanceList != null)
                    {
                        // A full reload replaces only the selected property's entries in the
                        // cache; other properties' entries stay.
                        List<dbmlGrievance> list1 = objGlobaldbmlGrievanceList.Where(item4 => item4.RaisedByPropertyId == objdbmlPropertiesRow.PropertyId).ToList<dbmlGrievance>();
                        foreach (var item in list1)
                        {
                            dbmlGrievance objdbmlGrievance1 = item;
                            objGlobaldbmlGrievanceList.Remove(objdbmlGrievance1);
                        }
                        List<dbmlGrievance> list2 = objReturndbml.objdbmlGrievance.ToList<dbmlGrievance>();
                        foreach (var item in list2)
                        {
                            dbmlGrievance objdbmlGrievance1 = item;
                            objGlobaldbmlGrievanceList.Add(objdbmlGrievance1);
                        }
                    }
                }

                ObservableCollection<dbmlGrievance> objTemp = new ObservableCollection<dbmlGrievance>(objGlobaldbmlGrievanceList.Where(t => t.RaisedByPropertyId == objdbmlPropertiesRow.PropertyId));
                GeneralColl<dbmlGrievance>.CopyCollection(objTemp, objdbmlGrievanceList);

                // Focus is restored only on the real grid: after add or edit to the handle saved
                // when editing began, after delete to the row above it; a reload resets the saved
                // handle to 0 without moving focus.
                if (Propgrd != null && Propgrd.View != null)
                {
                    if (blnAdd == true)
                    {
                        Propgrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnEdit == true)
                    {
                        Propgrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnDelete == true)
                    {
                        Propgrd.View.FocusedRowHandle = intRowHandle-1;
                    }
                    if (blnRefresh == true)
                    {
                        intRowHandle = 0;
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
        /// Marks the view busy before loading starts; the flag is cleared when the property list
        /// callback finishes.
        /// </summary>
        public GrievanceTypeViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Builds every command and then asks the service for the properties of the "raised by"
        /// type; the commands exist before any result can arrive.
        /// </summary>
        private void OnLoad()
        {
            cmdAdd = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdEdit);
            cmdDelete = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdRefresh);
            cmdRefreshRaised = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdRefreshRaised);

            cmdValidateRow = new RelayCommand<DevExpress.Xpf.Grid.GridRowValidationEventArgs>(oncmdValidateRow);
            cmdMouseDoubleClick = new DevExpress.Xpf.Mvvm.DelegateCommand<object>(oncmdMouseDoubleClick);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdPreviewKeyDown);
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);

            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);
        }
        /// <summary>
        /// Starts an inline add: the grid passed as parameter is remembered, its current focused
        /// handle is saved for Refresh, and focus jumps to the grid's new item row with the English
        /// text editor open. Nothing happens without a grid, and a property must be selected first.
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
                    commonStatic.MessageBoxInformation("Please select Raisedby");
                    return;
                }

                GridControl grid = (GridControl)obj;
                Propgrd = (GridControl)obj;
                intRowHandle = (int)Propgrd.View.FocusedRowHandle;
                grid.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                grid.CurrentColumn = grid.Columns["GrievanceEnglish"];
                grid.View.ShowEditor();
                blnAdd = true;
                blnEdit = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Starts an inline edit of the focused grievance: its id is kept for Refresh, the grid and
        /// its focused handle are saved, and the English text editor opens. Requires a grid, a
        /// selected property and a focused grievance, in that order.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlPropertiesRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select Raisedby");
                    return;
                }
                if (objdbmlGrievanceRow == null)
                {
                    return;
                }
                GridControl grid = (GridControl)obj;
                this.intPkGrievanceId = this.objdbmlGrievanceRow.GrievanceId;
                Propgrd = (GridControl)obj;
                AllowGridEdit = true;
                intRowHandle = (int)Propgrd.View.FocusedRowHandle;
                grid.CurrentColumn = grid.Columns["GrievanceEnglish"];
                grid.View.ShowEditor();
                blnAdd = false;
                blnEdit = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Deletes the focused grievance after the user confirms, passing both the grievance id and
        /// the property id to the service; the cache is updated in GrievanceDeleteCompleted.
        /// Declining only rebuilds the shown list. With no grid, grievance or property nothing
        /// happens.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objdbmlGrievanceRow != null)
                    {
                        if (objdbmlPropertiesRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == System.Windows.MessageBoxResult.Yes)
                            {
                                this.intPkGrievanceId = this.objdbmlGrievanceRow.GrievanceId;
                                Agent.GrievanceDelete(this.intPkGrievanceId,this.objdbmlPropertiesRow.PropertyId, GrievanceDeleteCompleted);
                            }
                            else
                            {
                                Refresh(null, false, false, false, false);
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
        /// <summary>
        /// Reloads the selected property's grievances from the service; the reply replaces that
        /// property's part of the cache in Refresh.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (objdbmlPropertiesRow != null)
                    Agent.GrievanceGetByRaisedId(this.objdbmlPropertiesRow.PropertyId, GrievanceGetByRaisedIdCompleted);
                else
                {
                    commonStatic.MessageBoxInformation("Please select Raised");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads the list of "raised by" properties, as OnLoad does.
        /// </summary>
        private void oncmdRefreshRaised(object obj)
        {
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);
        }
        /// <summary>
        /// Status id 1 means success and replaces the property list; any other status shows the
        /// server's message. The finally block clears busy even when reading the result throws.
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    this.objdbmlPropertiesList = objReturndbml.objdbmlProperties;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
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
        /// <summary>
        /// Each service callback shows the transport error and stops, or passes the result to
        /// Refresh with the one flag that matches the operation.
        /// </summary>
        void GrievanceGetByRaisedIdCompleted(object sender, GrievanceGetByRaisedIdCompletedEventArgs e)
        {
            if (e.Error != null) { commonStatic.MessageBoxError(e.Error.Message); return; }
            Refresh(e.Result, false, false, false, true);
        }
        void GrievanceInsertCompleted(object sender, GrievanceInsertCompletedEventArgs e)
        {
            if (e.Error != null) { commonStatic.MessageBoxError(e.Error.Message); return; }
            Refresh(e.Result, true, false, false, false);
        }
        void GrievanceEditCompleted(object sender, GrievanceEditCompletedEventArgs e)
        {
            if (e.Error != null) { commonStatic.MessageBoxError(e.Error.Message); return; }
            Refresh(e.Result, false, true, false, false);
        }
        void GrievanceDeleteCompleted(object sender, GrievanceDeleteCompletedEventArgs e)
        {
            if (e.Error != null) { commonStatic.MessageBoxError(e.Error.Message); return; }
            Refresh(e.Result, false, false, true, false);
        }

        /// <summary>
        /// Runs when the grid validates a row. Empty English text or a duplicate marks the row
        /// invalid and keeps the user on the cell. Otherwise the audit fields and the selected
        /// property id are written onto the row, and the row is inserted or updated after a
        /// confirmation. Editing is switched off afterwards in every case that does not throw,
        /// including the invalid ones.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objdbmlPropertiesRow != null)
                    {
                        dbmlGrievance objdbml = (dbmlGrievance)obj.Row;
                        if (objdbml != null)
                        {
                            if (objdbml.GrievanceEnglish == null || objdbml.GrievanceEnglish == string.Empty)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Grievance English\".");
                                SetFocusedGridColumn("GrievanceEnglish");
                                return;
                            }
                            if (GrievanceDuplicacy(objdbml.GrievanceEnglish))
                            {
                                obj.IsValid = false;
                                return;
                            }

                            // The audit fields are written before the confirmation, so they stay
                            // on the row object even when the user declines.
                            objdbml.CreateId = SecurityInfoClient.UserId;
                            objdbml.CreateDate = DateTime.Now;
                            objdbml.UpdateId = SecurityInfoClient.UserId;
                            objdbml.UpdateDate = DateTime.Now;
                            objdbml.RaisedByPropertyId = this.objdbmlPropertiesRow.PropertyId;

                            // A negative handle, such as the new item row focused by the add
                            // command, means an insert; a non-negative handle is an existing row,
                            // so exactly one of the two branches runs.
                            if (obj.RowHandle < 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == System.Windows.MessageBoxResult.Yes)
                                {
                                    Agent.GrievanceInsert(objdbml, GrievanceInsertCompleted);
                                }
                                else
                                {
                                    Refresh(null, false, false, false, false);
                                }
                            }
                            if (obj.RowHandle >= 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == System.Windows.MessageBoxResult.Yes)
                                {
                                    Agent.GrievanceEdit(objdbml, GrievanceEditCompleted);
                                }
                                else
                                {
                                    Refresh(null, false, false, false, false);
                                }
                            }

                        }

                    }
                }
                AllowGridEdit = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// When focus moves to a grievance with a different id, any add or edit in progress is
        /// abandoned by turning off editing and clearing both mode flags. A missing row counts as
        /// id 0, so moving between two rows without an id changes nothing.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int OldGrievanceId = 0;
                int NewGrievanceId = 0;

                dbmlGrievance objdbmlnew = (dbmlGrievance)obj.NewRow;
                dbmlGrievance objdbmlold = (dbmlGrievance)obj.OldRow;

                if (objdbmlnew != null)
                {
                    NewGrievanceId = objdbmlnew.GrievanceId;

                }
                if (objdbmlold != null)
                {
                    OldGrievanceId = objdbmlold.GrievanceId;

                }
                if (OldGrievanceId != NewGrievanceId)
                {
                    AllowGridEdit = false;
                    blnAdd = false;
                    blnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Escape rebuilds the shown list from the cache, dropping the uncommitted edit, and locks
        /// the grid. Return commits the edit only when the cursor is in the Remark column of the
        /// last visible row, which starts row validation.
        /// </summary>
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == System.Windows.Input.Key.Escape)
                {
                    Refresh(null, false, false, false, false);
                    AllowGridEdit = false;
                }
                if (obj.Key == System.Windows.Input.Key.Return)
                {
                    if (Propgrd != null && Propgrd.View != null)
                    {
                        if (Propgrd.CurrentColumn == Propgrd.Columns["Remark"])
                        {
                            if (Propgrd.View.FocusedRowHandle == (Int32)Propgrd.VisibleRowCount - 1)
                            {
                                bool isCommited = Propgrd.View.CommitEditing(true, true);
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
        /// <summary>
        /// Chooses what the grid's right-click menu offers. The parameter must be an object whose
        /// runtime type is named exactly GridControl. During add or edit only the edit state is
        /// kept; otherwise the row-specific items are shown only when a data row (non-negative
        /// handle) is focused, and Add/Refresh are always shown.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if (blnAdd == true || blnEdit == true)
                        {
                            IsVisibleOther = false;
                            AllowGridEdit = true;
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
        /// <summary>
        /// Double-click reloads the selected property's grievances like the refresh command, but
        /// does nothing and shows no message when no property is selected.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (objdbmlPropertiesRow != null)
                    Agent.GrievanceGetByRaisedId(this.objdbmlPropertiesRow.PropertyId, GrievanceGetByRaisedIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}
