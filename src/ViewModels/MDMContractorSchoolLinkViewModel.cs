/*
 * Drives a form that creates, edits, deletes and looks up one contractor-to-school link: a header
 * row holding reference number, dates, a DDO office and a contractor, plus detail rows for the
 * schools ticked in a grid. Navigation passes a BusinessProcessId, and OnNavigatedTo uses it to
 * set the title and call InitializeCommands, which builds every command and starts the DDO and
 * contractor lookups. The view hands over its search window and attachments control through two
 * commands. Every button arrives as a string at oncmdbtnEvent. Add, Edit, Save and Cancel move
 * between an idle state and an editing state. Snapshot copies of the header and the ticks let
 * Cancel roll an edit back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using DevExpress.Xpf.Grid;
using System.Reflection;
using System.Windows.Input;
using System.Windows;
using Common;
using MasterModule.ChildWindow;
using Common.ServiceAgent.CommonWCFAgent;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using System.Windows.Markup;
using DevExpress.Xpf.Mvvm;

namespace MasterModule.ViewModels
{
    public class MDMContractorSchoolLinkViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        #region --Members / CTOR --

        #region Members
        CommonWCFAgent AgentCommon = new CommonWCFAgent();

        /// <summary>
        /// Service agent for every read and write here. Delete, Insert, Edit and GetServerDate
        /// return their results directly. The GetAll and GetBy calls report back through the
        /// completed handlers below.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Last record fetched by key.
        /// MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompleted sets it just before
        /// SetSearchedDocument reads it. oncmdbtnEvent and
        /// MDMContractorSchoolLinkViewGetAllCompleted declare locals with the same name that hide
        /// this field.
        /// </summary>
        returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink;

        /// <summary>
        /// Captured once by oncmdGDLoadSearch. ShowSearchWindow calls into it, so the view must
        /// raise cmdGDLoadSearch before Search or a double-click runs.
        /// </summary>
        cwMDMContractorSchoolLinkSearchView objcwMDMContractorSchoolLinkSearchView;

        /// <summary>
        /// Captured once by oncmducMiscAttachments. Edit, Save, Cancel and SetSearchedDocument all
        /// dereference it, so the view must raise cmducMiscAttachments before any of them run.
        /// </summary>
        Common.CustomControls.ucMiscAttachments objucMiscAttachments;

        int _intbusinessProcessId;

        /// <summary>
        /// Mode flags. Add sets IsAdd, Edit sets IsEdit, and a successful Save, Cancel or a record
        /// load clears both. They choose the Save branch and the Cancel branch, and they gate the
        /// school reload in oncmdEditValueChangedDDO.
        /// </summary>
        bool IsAdd = false;

        bool IsEdit = false;

        bool IsLoadPreData = true;

        /// <summary>
        /// Key of the record on the form. It is taken from a loaded record or from the insert
        /// result, and Delete and the attachments DocId use it. ClearAll does not reset it.
        /// </summary>
        int intPKContractorSchoolLinkId = 0;

        #region Properties.
        dbmlMDMContractorSchoolLink _objdbmlMDMContractorSchoolLinkRow;

        dbmlMDMContractorSchoolLinkDetail _objdbmlMDMContractorSchoolLinkDetailRow;

        dbmlMDMContractorSchoolLinkDetailView _objdbmlLinkDetailViewRow;

        /// <summary>
        /// True only while adding or editing, so the school ticks can change only in those modes.
        /// </summary>
        bool _AllowGridEdit = false;

        bool _EnableControl = false;

        /// <summary>
        /// Initial button state: only Add, Search and Close are enabled until ButtonEnableDisable
        /// changes them.
        /// </summary>
        bool _IsAddEnable = true;

        bool _IsEditEnable = false;

        bool _IsSearchEnable = true;

        bool _IsCloseEnable = true;

        bool _IsDeleteEnable = false;

        bool _IsSaveEnable = false;

        bool _IsCancelEnable = false;

        bool _confirmNavigation;

        /// <summary>
        /// Read once from SecurityInfoClient when the view model is built.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;

        string _ViewTitle = "";

        int _intRowHandle = 0;

        /// <summary>
        /// Set true in the constructor. The lookup completion handlers and SetSearchedDocument
        /// clear it again.
        /// </summary>
        bool _isBusy = false;

        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }

            set
            {
                _AllowGridEdit = value;

                RaisePropertyChanged("AllowGridEdit");
            }
        }

        public bool EnableControl
        {
            get { return _EnableControl; }

            set
            {
                _EnableControl = value;

                RaisePropertyChanged("EnableControl");
            }
        }

        public bool IsAddEnable
        {
            get { return _IsAddEnable; }

            set
            {
                _IsAddEnable = value;

                RaisePropertyChanged("IsAddEnable");
            }
        }

        public bool IsEditEnable
        {
            get { return _IsEditEnable; }

            set
            {
                _IsEditEnable = value;

                RaisePropertyChanged("IsEditEnable");
            }
        }

        public bool IsSearchEnable
        {
            get { return _IsSearchEnable; }

            set
            {
                _IsSearchEnable = value;

                RaisePropertyChanged("IsSearchEnable");
            }
        }

        public bool IsCloseEnable
        {
            get { return _IsCloseEnable; }

            set
            {
                _IsCloseEnable = value;

                RaisePropertyChanged("IsCloseEnable");
            }
        }

        public bool IsDeleteEnable
        {
            get { return _IsDeleteEnable; }

            set
            {
                _IsDeleteEnable = value;

                RaisePropertyChanged("IsDeleteEnable");
            }
        }

        public bool IsSaveEnable
        {
            get { return _IsSaveEnable; }

            set
            {
                _IsSaveEnable = value;

                RaisePropertyChanged("IsSaveEnable");
            }
        }

        public bool IsCancelEnable
        {
            get { return _IsCancelEnable; }

            set
            {
                _IsCancelEnable = value;

                RaisePropertyChanged("IsCancelEnable");
            }
        }

        public string dateFormat
        {
            get { return _dateFormat; }

            set
            {
                _dateFormat = value;

                RaisePropertyChanged("dateFormat");
            }
        }

        public string ViewTitle
        {
            get { return _ViewTitle; }

            set
            {
                _ViewTitle = value;

                RaisePropertyChanged("ViewTitle");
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

        /// <summary>
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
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

        /// <summary>
        /// Header row bound to the form. ClearAll replaces it with a new instance, and
        /// SetSearchedDocument copies a loaded header into that instance.
        /// </summary>
        public dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLinkRow
        {
            get { return _objdbmlMDMContractorSchoolLinkRow; }

            set
            {
                _objdbmlMDMContractorSchoolLinkRow = value;

                RaisePropertyChanged("objdbmlMDMContractorSchoolLinkRow");
            }
        }

        /// <summary>
        /// Snapshot of the header. It is taken after a load and after a successful edit, and Cancel
        /// during Edit copies it back over the live row.
        /// </summary>
        dbmlMDMContractorSchoolLink _objdbmlGlobalMDMContractorSchoolLinkRow = new dbmlMDMContractorSchoolLink();

        public dbmlMDMContractorSchoolLink objdbmlGlobalMDMContractorSchoolLinkRow
        {
            get { return _objdbmlGlobalMDMContractorSchoolLinkRow; }

            set
            {
                _objdbmlGlobalMDMContractorSchoolLinkRow = value;
            }
        }

        /// <summary>
        /// Holds the loaded record's detail rows, or the rows Save builds from the ticks. Its
        /// setter raises no notification.
        /// </summary>
        ObservableCollection<dbmlMDMContractorSchoolLinkDetail> _objdbmlMDMContractorSchoolLinkDetailList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetail>();

        public ObservableCollection<dbmlMDMContractorSchoolLinkDetail> objdbmlMDMContractorSchoolLinkDetailList
        {
            get { return _objdbmlMDMContractorSchoolLinkDetailList; }

            set
            {
                _objdbmlMDMContractorSchoolLinkDetailList = value;
            }
        }

        public dbmlMDMContractorSchoolLinkDetail objdbmlMDMContractorSchoolLinkDetailRow
        {
            get { return _objdbmlMDMContractorSchoolLinkDetailRow; }

            set
            {
                _objdbmlMDMContractorSchoolLinkDetailRow = value;

                RaisePropertyChanged("objdbmlMDMContractorSchoolLinkDetailRow");
            }
        }

        /// <summary>
        /// One row per school of the selected DDO office. ZZSelect is the tick the user sets.
        /// MDMSchoolGetByDDOIdCompleted replaces the whole collection.
        /// </summary>
        ObservableCollection<dbmlMDMContractorSchoolLinkDetailView> _objdbmlLinkDetailViewList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetailView>();

        public ObservableCollection<dbmlMDMContractorSchoolLinkDetailView> objdbmlLinkDetailViewList
        {
            get { return _objdbmlLinkDetailViewList; }

            set
            {
                _objdbmlLinkDetailViewList = value;

                RaisePropertyChanged("objdbmlLinkDetailViewList");
            }
        }

        /// <summary>
        /// Snapshot of the school ticks, used with the header snapshot so Cancel restores the ticks
        /// too.
        /// </summary>
        ObservableCollection<dbmlMDMContractorSchoolLinkDetailView> _objdbmlGlobalLinkDetailViewList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetailView>();

        public ObservableCollection<dbmlMDMContractorSchoolLinkDetailView> objdbmlGlobalLinkDetailViewList
        {
            get { return _objdbmlGlobalLinkDetailViewList; }

            set
            {
                _objdbmlGlobalLinkDetailViewList = value;
            }
        }

        public dbmlMDMContractorSchoolLinkDetailView objdbmlLinkDetailViewRow
        {
            get { return _objdbmlLinkDetailViewRow; }

            set
            {
                _objdbmlLinkDetailViewRow = value;

                RaisePropertyChanged("objdbmlLinkDetailViewRow");
            }
        }

        /// <summary>
        /// DDO office lookup, filled by MDMDDOGetAllCompleted.
        /// </summary>
        ObservableCollection<dbmlMDMDDO> _objdbmlMDMDDOList = new ObservableCollection<dbmlMDMDDO>();

        public ObservableCollection<dbmlMDMDDO> objdbmlMDMDDOList
        {
            get { return _objdbmlMDMDDOList; }

            set
            {
                _objdbmlMDMDDOList = value;

                RaisePropertyChanged("objdbmlMDMDDOList");
            }
        }

        /// <summary>
        /// Contractor lookup, filled by MDMContractorGetAllCompleted.
        /// </summary>
        ObservableCollection<dbmlMDMContractor> _objdbmlMDMContractorList = new ObservableCollection<dbmlMDMContractor>();

        public ObservableCollection<dbmlMDMContractor> objdbmlMDMContractorList
        {
            get { return _objdbmlMDMContractorList; }

            set
            {
                _objdbmlMDMContractorList = value;

                RaisePropertyChanged("objdbmlMDMContractorList");
            }
        }

        /// <summary>
        /// Raw school result from the last fetch. Its setter raises no notification, because the
        /// grid binds to objdbmlLinkDetailViewList instead.
        /// </summary>
        ObservableCollection<dbmlMDMSchool> _objdbmlMDMSchoolList = new ObservableCollection<dbmlMDMSchool>();

        public ObservableCollection<dbmlMDMSchool> objdbmlMDMSchoolList
        {
            get { return _objdbmlMDMSchoolList; }

            set
            {
                _objdbmlMDMSchoolList = value;
            }
        }

        /// <summary>
        /// The links the search window lists.
        /// </summary>
        ObservableCollection<dbmlMDMContractorSchoolLink> _objdbmlMDMContractorSchoolLinkList = new ObservableCollection<dbmlMDMContractorSchoolLink>();

        public ObservableCollection<dbmlMDMContractorSchoolLink> objdbmlMDMContractorSchoolLinkList
        {
            get { return _objdbmlMDMContractorSchoolLinkList; }

            set
            {
                _objdbmlMDMContractorSchoolLinkList = value;

                RaisePropertyChanged("objdbmlMDMContractorSchoolLinkList");
            }
        }
        #endregion

        #region CTOR
        /// <summary>
        /// The constructor only sets the busy flag and creates the navigation interaction request.
        /// That request is a readonly field, so it must be assigned here. Commands and lookups wait
        /// for OnNavigatedTo.
        /// </summary>
        public MDMContractorSchoolLinkViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion
        #endregion
        #region --METHODS--

        /// <summary>
        /// Shows or hides the captured search window. Any exception, including one from a window
        /// not yet captured, is reported in a message box instead of being thrown.
        /// </summary>
        void ShowSearchWindow(Boolean blnShow)
        {

            try
            {
                if (blnShow == true)
                {
                    objcwMDMContractorSchoolLinkSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwMDMContractorSchoolLinkSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region --Commands--

        #region cmdGDLoadSearch
        /// <summary>
        /// Raised by the search window when it loads, with that window as the event's original
        /// source.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }

        /// <summary>
        /// Only the first window is kept, so later load events do not replace it.
        /// </summary>
        void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            // to call View control event
            if (obj != null)
            {
                if (objcwMDMContractorSchoolLinkSearchView == null)
                {
                    objcwMDMContractorSchoolLinkSearchView = (cwMDMContractorSchoolLinkSearchView)obj.OriginalSource;
                }
            }
        }
        #endregion

        #region cmdMouseDoubleClick in the ChildWindow for search
        public ICommand cmdMouseDoubleClickSearch { get; private set; }

        /// <summary>
        /// Acts only on a GridControl named "grdMDMDDO" whose focused row has a
        /// MDMContractorSchoolLinkId, which is then fetched. Every path ends by hiding the search
        /// window.
        /// </summary>
        void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    // The new GridControl is replaced at once by the as-cast, which yields null
                    // for any other type. The exact type-name check below means a subclass of
                    // GridControl is also skipped.
                    GridControl obj2 = new GridControl();
                    obj2 = obj as GridControl;

                    Type type = obj.GetType();


                    if (type.Name == "GridControl")
                    {
                        if (obj2.Name == "grdMDMDDO")
                        {

                            // Negative row handles are not data rows, so a group row or no focus
                            // keeps the window open instead of fetching.
                            if ((obj2.View.FocusedRowHandle >= 0) && (obj2.GetFocusedRowCellValue("MDMContractorSchoolLinkId") != null))
                            {
                                // The fetched record reaches
                                // MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompleted,
                                // which fills the form through SetSearchedDocument.
                                Agent.MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(Convert.ToInt32(obj2.GetFocusedRowCellValue("MDMContractorSchoolLinkId")), new EventHandler<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs>(MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompleted));

                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                    }
                }

                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region cmdbtnEvent
        /// <summary>
        /// Bound to every toolbar button. The command parameter's text picks the action, and any
        /// text not in the switch does nothing.
        /// </summary>
        public ICommand cmdbtnEvent { get; private set; }

        void oncmdbtnEvent(object obj)
        {
            try
            {

                if (obj == null)
                    return;

                returndbmlStatus objreturndbmlStatus;

                returndbmlMDMContractorSchoolLink objEditResult = null;

                // A fresh wrapper and header list are made on each call. Only the Save case fills
                // them.
                returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink = new returndbmlMDMContractorSchoolLink();

                ObservableCollection<dbmlMDMContractorSchoolLink> objdbmlMDMContractorSchoolLinkList = new ObservableCollection<dbmlMDMContractorSchoolLink>();

                switch (obj.ToString())
                {
                    #region Add Case
                    case "Add":
                        // A new blank header and detail list come before the flags, so the form
                        // opens empty. The school grid keeps whatever rows it last held until a
                        // DDO office is picked.
                        ClearAll();
                        IsAdd = true;
                        IsEdit = false;
                        AllowGridEdit = true;
                        // Arguments run Add, Edit, Delete, Search, Save, Cancel, Close. Here only
                        // Save, Cancel and Close end up enabled.
                        ButtonEnableDisable(false, false, false, false, true, true, true);
                        EnableControl = true;

                        // Posts the string "lkpDDOOffice" with the view name as token, for
                        // whichever recipient is registered under that token in the view.
                        Messenger.Default.Send("lkpDDOOffice", "MDMContractorSchoolLinkView");

                        break;
                    #endregion

                    #region Edit Case
                    // Edit keeps the loaded row as it is. The snapshots taken at load time are
                    // what Cancel later restores.
                    case "Edit":
                        IsAdd = false;
                        IsEdit = true;

                        AllowGridEdit = true;
                        EnableControl = true;
                        objucMiscAttachments.EnabledControl = true;
                        ButtonEnableDisable(false, false, false, false, true, true, true);

                        break;
                    #endregion

                    #region Delete Case
                    case "Delete":

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                        {


                            // Deletes the record whose key was last loaded or inserted. StatusId 1
                            // is the success value checked after every service call here.
                            objreturndbmlStatus = Agent.MDMContractorSchoolLinkDelete(intPKContractorSchoolLinkId);

                            if (objreturndbmlStatus.objdbmlStatus.StatusId == 1)
                            {                                ButtonEnableDisable(true, false, false, true, false, false, true);
                                EnableControl = false;
                                ClearAll();


                                // The school rows stay in the grid but are unticked, so no
                                // selection is left behind from the deleted record.
                                foreach (dbmlMDMContractorSchoolLinkDetailView item in objdbmlLinkDetailViewList)
                                {
                                    item.ZZSelect = false;
                                }


                                AllowGridEdit = false;

                                commonStatic.MessageBoxInformation("Delete Successfully!");
                            }
                            else
                            {
                                isBusy = false;

                                commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                            }
                        }

                        break;
                    #endregion

                    #region Save Case
                    case "Save":

                        // Validation runs before the confirmation prompt, so an incomplete form
                        // never asks the question.
                        if (CheckValidate())
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == System.Windows.MessageBoxResult.Yes)
                            {
                                // Stamps dates and user ids before the header is wrapped, because
                                // the wrapper holds this same row object.
                                SetSave();
                                objucMiscAttachments.DocId = intPKContractorSchoolLinkId;

                                #region RowSelect ToMDMContractorSchoolLinkDetail

                                // Builds one detail row per ticked school and stores the school id
                                // in MDMContractorSchoolLinkDetailId. For example, with schools 5,
                                // 8 and 9 listed and 5 and 9 ticked, two rows carry 5 and 9.
                                // SetSearchedDocument reads the ids back the same way.
                                objdbmlMDMContractorSchoolLinkDetailList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetail>();

                                foreach (dbmlMDMContractorSchoolLinkDetailView item in objdbmlLinkDetailViewList)
                                {
                                    if (item.ZZSelect == true)
                                    {
                                        objdbmlMDMContractorSchoolLinkDetailList.Add(new dbmlMDMContractorSchoolLinkDetail
                                        {
                                            MDMContractorSchoolLinkDetailId = item.MDMSchoolId,

                                            MDMContractorSchoolLinkId = objdbmlMDMContractorSchoolLinkRow.MDMContractorSchoolLinkId,
                                        }); ;
                                    }
                                }
                                #endregion

                                // The list holds the live header object, so the key assigned after
                                // insert is also seen through the wrapper.
                                objdbmlMDMContractorSchoolLinkList.Add(objdbmlMDMContractorSchoolLinkRow);
                                objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLinkDetail = objdbmlMDMContractorSchoolLinkDetailList;
                                objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLink = objdbmlMDMContractorSchoolLinkList;

                                // The Add path sends the header row to the insert call, then the
                                // wrapper with the detail list under the new key. The Edit path
                                // sends the wrapper holding the header list and the detail list.
                                if (IsAdd == true)
                                {
                                    isBusy = true;
                                    returndbmlStatus objreturndbmlStatus1;

                                    // The insert returns the new key in objPKTable. The detail
                                    // rows are written afterwards by the Edit call.
                                    objreturndbmlStatus1 = Agent.MDMContractorSchoolLinkInsert(objdbmlMDMContractorSchoolLinkRow);

                                    if (objreturndbmlStatus1.objdbmlStatus.StatusId == 1)
                                    {
                                        IsAdd = IsEdit = false;

                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");

                                        // Writing the new key onto the header row also updates the
                                        // header inside the wrapper, because both refer to the
                                        // same object.
                                        intPKContractorSchoolLinkId = objreturndbmlStatus1.objPKTable.PKTableId;
                                        objdbmlMDMContractorSchoolLinkRow.MDMContractorSchoolLinkId = intPKContractorSchoolLinkId;
                                        Agent.MDMContractorSchoolLinkEdit(objreturndbmlMDMContractorSchoolLink);

                                        // Reloading the saved record resets the buttons, the
                                        // snapshots and the busy flag through SetSearchedDocument.
                                        Agent.MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(intPKContractorSchoolLinkId, new EventHandler<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs>(MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompleted));
                                    }
                                    else
                                    {
                                        isBusy = false;

                                        commonStatic.MessageBoxError(objreturndbmlStatus1.objdbmlStatus.Status);
                                    }
                                }
                                else if (IsEdit == true)
                                {
                                    isBusy = true;

                                    // The edit call returns its status inside the same wrapper
                                    // type, under objdbmlStatus.
                                    objEditResult = Agent.MDMContractorSchoolLinkEdit(objreturndbmlMDMContractorSchoolLink);

                                    if (objEditResult != null && objEditResult.objdbmlStatus.StatusId == 1)
                                    {
                                        IsAdd = IsEdit = false;

                                        objucMiscAttachments.EnabledControl = false;

                                        EnableControl = false;

                                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                        isBusy = false;
                                        // Back to idle: every button except Save and Cancel is
                                        // enabled.
                                        ButtonEnableDisable(true, true, true, true, false, false, true);

                                        // New snapshots, so a later Cancel rolls back to this
                                        // saved state rather than the earlier load.
                                        GeneralColl<dbmlMDMContractorSchoolLink>.CopyObject(objdbmlMDMContractorSchoolLinkRow, objdbmlGlobalMDMContractorSchoolLinkRow);
                                        GeneralColl<dbmlMDMContractorSchoolLinkDetailView>.CopyCollection(objdbmlLinkDetailViewList, objdbmlGlobalLinkDetailViewList);
                                    }
                                    else
                                    {
                                        isBusy = false;

                                        commonStatic.MessageBoxError(objEditResult.objdbmlStatus.Status);
                                    }
                                }
                            }
                        }
                        break;
                    #endregion

                    #region CaseCancel
                    // With neither flag set, Cancel changes nothing. Cancel during Add clears
                    // IsEdit as well, so only one of the two branches below can run.
                    case "Cancel":

                        if (IsAdd == true)
                        {
                            // Discards the unsaved header. The attachments control and buttons
                            // return to the idle state.
                            ClearAll();
                            IsAdd = false;
                            IsEdit = false;
                            EnableControl = false;
                            objucMiscAttachments.EnabledControl = false;
                            ButtonEnableDisable(true, false, false, true, false, false, true);
                        }

                        if (IsEdit == true)
                        {
                            IsAdd = false;
                            IsEdit = false;
                            EnableControl = false;
                            objucMiscAttachments.EnabledControl = false;


                            // CopyObject and CopyCollection copy their first argument into their
                            // second, as SetSearchedDocument uses them. Here the snapshots taken
                            // when the record was loaded or saved are written back over the edited row and
                            // ticks.
                            GeneralColl<dbmlMDMContractorSchoolLink>.CopyObject(objdbmlGlobalMDMContractorSchoolLinkRow, objdbmlMDMContractorSchoolLinkRow);

                            GeneralColl<dbmlMDMContractorSchoolLinkDetailView>.CopyCollection(objdbmlGlobalLinkDetailViewList,objdbmlLinkDetailViewList);

                            ButtonEnableDisable(true, true, true, true, false, false, true);
                        }
                        break;
                    #endregion

                    #region Case for Search
                    case "Search":
                        // The fetch runs in the background and the window shows at once. Its list
                        // is filled when MDMContractorSchoolLinkViewGetAllCompleted arrives.
                        Agent.MDMContractorSchoolLinkViewGetAll(new EventHandler<MDMContractorSchoolLinkViewGetAllCompletedEventArgs>(MDMContractorSchoolLinkViewGetAllCompleted));
                        ShowSearchWindow(true);
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region cmducMiscAttachments

        /// <summary>
        /// cmducMiscAttachments
        /// </summary>
        public RelayCommand<object> cmducMiscAttachments { get; private set; }

        /// <summary>
        /// Receives the attachments control itself as the parameter. The first one is kept and
        /// later calls are ignored.
        /// </summary>
        void oncmducMiscAttachments(object obj)
        {
            // to call View control event
            if (obj != null)
            {
                if (objucMiscAttachments == null)
                {
                    objucMiscAttachments = (Common.CustomControls.ucMiscAttachments)obj;
                }
            }
        }

        #endregion

        #region  cmdRefreshDDOOffice
        public ICommand cmdRefreshDDOOffice { get; private set; }

        /// <summary>
        /// Reloads the DDO office lookup on demand through the same completion handler as the
        /// startup fetch.
        /// </summary>
        void oncmdRefreshDDOOffice(object obj)
        {
            Agent.MDMDDOGetAll(new EventHandler<MDMDDOGetAllCompletedEventArgs>(MDMDDOGetAllCompleted));
        }
        #endregion
               
        #region  cmdRefreshlkpContractor
        public ICommand cmdRefreshlkpContractor { get; private set; }

        /// <summary>
        /// Reloads the contractor lookup on demand through the same completion handler as the
        /// startup fetch.
        /// </summary>
        void oncmdRefreshlkpContractor(object obj)
        {
            Agent.MDMContractorGetAll(new EventHandler<MDMContractorGetAllCompletedEventArgs>(MDMContractorGetAllCompleted));
        }
        #endregion
     
        #region SetSearchedDocument
        /// <summary>
        /// Moves the record in objreturndbmlMDMContractorSchoolLink onto the form. It switches to
        /// read-only mode, copies the first header into the live row and the snapshot, points
        /// attachments at the key, then fetches the DDO's schools and ticks the stored ones. An
        /// empty header list makes FirstOrDefault return null, and the resulting exception is
        /// rethrown.
        /// </summary>
        void SetSearchedDocument()
        {
            try
            {
                ClearAll();

                // Both flags are cleared before the header arrives, so a DDO value change caused
                // by the load does not start oncmdEditValueChangedDDO's school fetch.
                IsAdd = IsEdit = false;

                EnableControl = false;

                AllowGridEdit =false;                    

                objucMiscAttachments.EnabledControl = false;

                ButtonEnableDisable(true, true, true, true, false, false, true);

                // Only the first header in the result is used.
                intPKContractorSchoolLinkId = objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLink.FirstOrDefault().MDMContractorSchoolLinkId;

                // Copies into the instance that ClearAll just created, then snapshots it for
                // Cancel.
                GeneralColl<dbmlMDMContractorSchoolLink>.CopyObject(objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLink.FirstOrDefault(), objdbmlMDMContractorSchoolLinkRow);
                GeneralColl<dbmlMDMContractorSchoolLink>.CopyObject(objdbmlMDMContractorSchoolLinkRow, objdbmlGlobalMDMContractorSchoolLinkRow);

                // DocId must be set before LoadDocuments so the attachments of this record are
                // listed.
                objucMiscAttachments.DocId = intPKContractorSchoolLinkId;
                objucMiscAttachments.LoadDocuments();

                // To Get Link List

                objdbmlMDMContractorSchoolLinkDetailList = objreturndbmlMDMContractorSchoolLink.objdbmlMDMContractorSchoolLinkDetail;
                

                // The schools of the link's office are loaded first; the stored ones are ticked
                // once they have arrived.
                Agent.MDMSchoolGetByDDOId(objdbmlMDMContractorSchoolLinkRow.MDMDDOId, (sender, e) =>
                {
                    // The shared handler rebuilds the school rows first. The ticks below need
                    // those new rows to exist.
                    MDMSchoolGetByDDOIdCompleted(sender, e);

                    // Uncheck list

                    if (objdbmlLinkDetailViewList.Count > 0)
                    {
                        foreach (dbmlMDMContractorSchoolLinkDetailView item in objdbmlLinkDetailViewList)
                        {
                            item.ZZSelect = false;
                        }

                        // Check List

                        if (objdbmlMDMContractorSchoolLinkDetailList != null && objdbmlMDMContractorSchoolLinkDetailList.Count > 0)
                        {
                            foreach (var Item in objdbmlMDMContractorSchoolLinkDetailList)
                            {
                                // A school is ticked when its id equals a stored detail's
                                // MDMContractorSchoolLinkDetailId. For example, stored 5 and 9
                                // tick the rows with MDMSchoolId 5 and 9 and leave 8 unticked.
                                foreach (dbmlMDMContractorSchoolLinkDetailView item in objdbmlLinkDetailViewList.Where(r => r.MDMSchoolId == Item.MDMContractorSchoolLinkDetailId))
                                {
                                    item.ZZSelect = true;
                                }
                            }
                        }
                    
                        // Snapshots the ticks only after they are set, so Cancel restores the
                        // stored selection.
                        GeneralColl<dbmlMDMContractorSchoolLinkDetailView>.CopyCollection(objdbmlLinkDetailViewList,objdbmlGlobalLinkDetailViewList);
                    }
                });
                // Runs as soon as the school fetch starts, not after it completes. The school
                // handler clears the flag again in its finally block.
                isBusy = false;
            }
            catch (Exception ex)
            {
                // The exception goes up to the caller's catch, which in the fetch-by-key handler
                // shows it in a message box.
                throw;
            }
        }
        #endregion

        #region CheckValidate
        /// <summary>
        /// Collects every missing field into one message and returns false if any is missing. For
        /// example, an empty reference number with no school ticked gives two lines. When the
        /// header row is null no check runs and the result stays true.
        /// </summary>
        bool CheckValidate()
        {
            bool Result = true;

            string errors = string.Empty;

            try
            {
                if (objdbmlMDMContractorSchoolLinkRow != null)
                {                   
                    if (string.IsNullOrEmpty(objdbmlMDMContractorSchoolLinkRow.ReferenceNo ))
                    {
                        errors = errors + "enter Reference No. \n";
                    }
                    // Zero is the unset id for a lookup, so it means no office was picked.
                    if (objdbmlMDMContractorSchoolLinkRow.MDMDDOId == 0)
                    {
                        errors = errors + "select DDO Office \n";
                    }
                    if (objdbmlMDMContractorSchoolLinkRow.MDMContractorId  == 0)
                    {
                        errors = errors + "select Contractor  \n";
                    }

                    if (objdbmlMDMContractorSchoolLinkRow.MDMContractorId == 0)
                    {
                        errors = errors + "select Contractor  \n";
                    }

                    // default(DateTime) is the unset value of a date that was never entered.
                    if (objdbmlMDMContractorSchoolLinkRow.ReferenceDate == default(DateTime))
                    {
                        errors = errors + "select Reference Date  \n";
                    }

                    if (objdbmlMDMContractorSchoolLinkRow.ValidFrom == default(DateTime))
                    {
                        errors = errors + "select Valid From  \n";
                    }

                    // At least one school row must be ticked.
                    ObservableCollection<dbmlMDMContractorSchoolLinkDetailView> objTemp = new ObservableCollection<dbmlMDMContractorSchoolLinkDetailView>(objdbmlLinkDetailViewList.Where(t => t.ZZSelect == true));

                    if (objTemp != null && objTemp.Count == 0)
                    {
                        errors = errors + "select School Name \n";
                    }
                    if (errors != null && errors != "")
                    {
                        Result = false;

                        commonStatic.MessageBoxInformation(errors);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception counts as a failed validation and its message is shown instead.
                Result = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return Result;
        }
        #endregion

        #region ClearAll

        /// <summary>
        /// Replaces only the header and the detail list. The school rows, the key, the lookups and
        /// the snapshots stay as they are.
        /// </summary>
        private void ClearAll()
        {
            objdbmlMDMContractorSchoolLinkDetailList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetail>();

            objdbmlMDMContractorSchoolLinkRow = new dbmlMDMContractorSchoolLink();

        }
        #endregion

        #region SetSave
        /// <summary>
        /// Stamps audit fields on the header using the server's clock. Add sets the business
        /// process, creator and updater. Edit touches only the updater fields. With neither flag
        /// set nothing is stamped.
        /// </summary>
        void SetSave()
        {
            // Fetched on every call, before the mode is checked.
            DateTime Servdt = Agent.GetServerDate();

            if (IsAdd == true)
            {
                objdbmlMDMContractorSchoolLinkRow.BPId = intBusinessProcessId;

                objdbmlMDMContractorSchoolLinkRow.CreateDate = Servdt;

                objdbmlMDMContractorSchoolLinkRow.UpdateDate = Servdt;

                objdbmlMDMContractorSchoolLinkRow.CreateId = SecurityInfoClient.UserId;

                objdbmlMDMContractorSchoolLinkRow.UpdateId = SecurityInfoClient.UserId;
            }
            else if (IsEdit == true)
            {
                isBusy = true;

                objdbmlMDMContractorSchoolLinkRow.UpdateDate = Servdt;

                objdbmlMDMContractorSchoolLinkRow.UpdateId = SecurityInfoClient.UserId;
            }
        }
        #endregion

        #region ButtonEnableDisable
        /// <summary>
        /// The parameter order differs from the order of the assignments, so callers must follow
        /// the signature: Add, Edit, Delete, Search, Save, Cancel, Close.
        /// </summary>
        void ButtonEnableDisable(bool blnAdd, bool blnEdit, bool blnDelete, bool blnSearch, bool blnSave, bool blnCancel, bool blnClose)
        {
            IsAddEnable = blnAdd;

            IsEditEnable = blnEdit;

            IsDeleteEnable = blnDelete;

            IsSearchEnable = blnSearch;

            IsCancelEnable = blnCancel;

            IsCloseEnable = blnClose;

            IsSaveEnable = blnSave;
        }
        #endregion

        #region InitializeCommands
        /// <summary>
        /// Called from OnNavigatedTo each time a BusinessProcessId arrives. It restarts both lookup
        /// fetches and rebuilds every command, so the bound commands stay null before the first
        /// navigation.
        /// </summary>
        void InitializeCommands()
        {
            Agent.MDMDDOGetAll(new EventHandler<MDMDDOGetAllCompletedEventArgs>(MDMDDOGetAllCompleted));
            Agent.MDMContractorGetAll(new EventHandler<MDMContractorGetAllCompletedEventArgs>(MDMContractorGetAllCompleted));

            cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);

            cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);

            cmdbtnEvent = new DelegateCommand<object>(oncmdbtnEvent);

            cmducMiscAttachments = new RelayCommand<object>(oncmducMiscAttachments);

            cmdRefreshlkpContractor = new DelegateCommand<object>(oncmdRefreshlkpContractor);

            cmdRefreshDDOOffice = new DelegateCommand<object>(oncmdRefreshDDOOffice);

            cmdEditValueChangedDDO = new RelayCommand<EditValueChangedEventArgs>(oncmdEditValueChangedDDO);

            cmdEditValueChangedContractor = new RelayCommand<EditValueChangedEventArgs>(oncmdEditValueChangedContractor);

            cmdMouseDoubleClickLink = new DelegateCommand<object>(oncmdMouseDoubleClickLink);

            cmdMouseDoubleClickAdd = new DelegateCommand<object>(oncmdMouseDoubleClickAdd);
        }
        #endregion

        #region  Completed Events

        /// <summary>
        /// On StatusId 1 it stores the wrapper in the field and fills the form. Otherwise it clears
        /// the busy flag and shows the returned status text.
        /// </summary>
        private void MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompleted(object sender, MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractorSchoolLink obj = e.Result;

                if (obj != null && obj.objdbmlStatus.StatusId == 1)
                {
                    objreturndbmlMDMContractorSchoolLink = obj;

                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(obj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// The finally block clears the busy flag on both success and failure. An exception is
        /// rethrown to the code that raised the completion event.
        /// </summary>
        private void MDMDDOGetAllCompleted(object sender, MDMDDOGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMDDO objreturndbmlMDMDDO = e.Result;

                if (objreturndbmlMDMDDO.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMDMDDOList = objreturndbmlMDMDDO.objdbmlMDMDDO;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlMDMDDO.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Same pattern as the DDO handler, for the contractor lookup.
        /// </summary>
        private void MDMContractorGetAllCompleted(object sender, MDMContractorGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractor objreturndbmlMDMContractor = e.Result;

                if (objreturndbmlMDMContractor.objdbmlStatus.StatusId == 1)
                {
                    objdbmlMDMContractorList = objreturndbmlMDMContractor.objdbmlMDMContractor;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlMDMContractor.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Fills the search window's list.
        /// </summary>
        private void MDMContractorSchoolLinkViewGetAllCompleted(object sender, MDMContractorSchoolLinkViewGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink = e.Result;
                if (objreturndbmlMDMContractorSchoolLink.objdbmlStatus.StatusId == 1)
                {
                    // The search list comes from listMDMContractorSchoolLink, not from the
                    // objdbmlMDMContractorSchoolLink collection that the fetch by key fills.
                    objdbmlMDMContractorSchoolLinkList = objreturndbmlMDMContractorSchoolLink.listMDMContractorSchoolLink;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlMDMContractorSchoolLink.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Turns the schools returned for one DDO office into fresh grid rows. Both the DDO change
        /// command and SetSearchedDocument use it.
        /// </summary>
        private void MDMSchoolGetByDDOIdCompleted(object sender, Common.SmartePDSService.MDMSchoolGetByDDOIdCompletedEventArgs e)
        {
            try
            {
                returndbmlMDMSchool objreturndbmlMDMSchool = e.Result;

                if (objreturndbmlMDMSchool.objdbmlStatus.StatusId == 1)
                {

                    // An empty result leaves the previous grid rows in place instead of clearing
                    // them.
                    if (objreturndbmlMDMSchool != null && objreturndbmlMDMSchool.objdbmlMDMSchool.Count > 0)
                    {
                        objdbmlMDMSchoolList = objreturndbmlMDMSchool.objdbmlMDMSchool;

                        objdbmlLinkDetailViewList = new ObservableCollection<dbmlMDMContractorSchoolLinkDetailView>();
                        

                        foreach (var item in objdbmlMDMSchoolList)
                        {
                            // Each row is a new object that carries only the id and the two names,
                            // so any earlier ticks are dropped.
                            objdbmlLinkDetailViewList.Add(new dbmlMDMContractorSchoolLinkDetailView { MDMSchoolId = item.MDMSchoolId , SchoolNameLL = item.SchoolNameLL , SchoolName = item.SchoolName });
                        }
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlMDMSchool.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                isBusy = false;
            }
        }
       
        #endregion

        #endregion

        #region NavigationInteractionRequest

        /// <summary>
        /// Raised by ConfirmNavigationRequest. The view shows the prompt and reports back whether
        /// the user confirmed.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return navigationInteractionRequest;
            }
        }
        #endregion

        #region IConfirmNavigationRequest Members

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
        /// When ConfirmNavigation is false, navigation proceeds at once. Otherwise the user's
        /// answer in the confirmation decides through continuationCallback.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Lets the region reuse this instance only when the requested BusinessProcessId equals the
        /// current item's. Otherwise a new view model is created. A missing parameter converts to
        /// 0.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool result = false;

            var id = navigationContext.Parameters["BusinessProcessId"];

            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                result = true;
            }

            return result;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Without a non-empty BusinessProcessId nothing happens: no title, no commands and no
        /// lookups.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                int newId;

                // A value that does not parse leaves newId at 0.
                int.TryParse(id, out newId);
                
                intBusinessProcessId = newId;

                // Looks up the business process in a shared static list. Its view titles and name
                // drive the title below.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // With both titles set the result joins them, for example "X / Y". Otherwise it
                // uses whichever title exists, and finally the process name.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi + " / " + CurrentItem.ViewTitle);
                }
                else if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                }
                else if (!string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = CurrentItem.BusinessProcessName;
                }

                RaisePropertyChanged("CurrentItem");
                
                // Commands are created only after the title and business process are known.
                InitializeCommands();
            }
        }
        #endregion


        /// <summary>
        /// Bound to the DDO office editor's value change.
        /// </summary>
        public RelayCommand<EditValueChangedEventArgs> cmdEditValueChangedDDO { get; private set; }

        void oncmdEditValueChangedDDO(EditValueChangedEventArgs e)
        {
            try
            {
                if (IsAdd || IsEdit)
                {
                    if (e.NewValue != null)
                    {
                        // The cast needs the new value to be a boxed Int32. The resulting rows
                        // replace the school grid and drop its ticks.
                        Agent.MDMSchoolGetByDDOId((Int32)e.NewValue, new EventHandler<Common.SmartePDSService.MDMSchoolGetByDDOIdCompletedEventArgs>(MDMSchoolGetByDDOIdCompleted));
                    }
                  
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Bound to the contractor editor's value change and created in InitializeCommands.
        /// </summary>
        public RelayCommand<EditValueChangedEventArgs> cmdEditValueChangedContractor { get; private set; }

        void oncmdEditValueChangedContractor(EditValueChangedEventArgs e)
        {
            try
            {
                if (intBusinessProcessId == CommonHardCodeFunctions.GetAgainstSurrenderBPId())
                {
                    if (e.NewValue != null)
                    {
                        
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Created in InitializeCommands and bound to a double-click in the view.
        /// </summary>
        public ICommand cmdMouseDoubleClickLink { get; private set; }

        void oncmdMouseDoubleClickLink(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Add ?") == MessageBoxResult.Yes)
                {
                    
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Created in InitializeCommands and bound to a double-click in the view.
        /// </summary>
        public ICommand cmdMouseDoubleClickAdd { get; private set; }

        void oncmdMouseDoubleClickAdd(object obj)
        {
            try
            {
                
                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

    }
}
