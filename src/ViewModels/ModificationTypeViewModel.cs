/*
 * Drives a grid screen that maintains modification types and links them to business processes
 * through a shared service agent. The constructor starts two asynchronous loads. Each edit, delete
 * or link change is sent to the agent with a completion callback that updates the in-memory lists
 * on a success status of 1, or shows the returned status text otherwise. Modification-type rows
 * are checked in oncmdValidateRow, where an empty name, a missing Sequence or a duplicate block
 * the commit before an insert or update is confirmed. Links for every business process loaded so
 * far are kept in one global collection, and the bound link list is rebuilt from it as the subset
 * for the selected process. Prism navigation reads the BusinessProcessId parameter to choose the
 * current item and compose the title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using MasterModule.Views;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using Common.SmartePDSService;
using Common;
using System.Reflection;
using DevExpress.Xpf.Editors;

using Common.ServiceAgent.MasterWCFAgent;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements Prism's navigation confirmation and awareness, so the region manager can reuse an
    /// instance per business process and ask before leaving it.
    /// </summary>
    public class ModificationTypeViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Created once in the constructor and exposed through NavigationInteractionRequest;
        /// ConfirmNavigationRequest raises it to ask the user before leaving the view.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Single agent used by every service call in this view model. Each request passes a
        /// completion method that runs later, so code after a call cannot rely on its result being
        /// present yet.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        #region Private Property Declaration

        /// <summary>
        /// Business processes for the process grid, replaced as a whole by
        /// BusinessProcessGetAllCompleted.
        /// </summary>
        private ObservableCollection<dbmlBusinessProcess> _objdbmlBusinessProcessList;
        /// <summary>
        /// Modification types bound to the main grid. Each successful get-all, insert, edit or
        /// delete reply replaces the whole collection with the list the server returns, so rows
        /// held from an earlier instance are no longer part of it.
        /// </summary>
        private ObservableCollection<dbmlModificationType> _objListdbmlModificationType;
        /// <summary>
        /// Bound link list. It holds only links whose BPId equals the selected business process,
        /// and it is refilled from the global list instead of being reassigned.
        /// </summary>
        private ObservableCollection<dbmlBPModiTypeLinkView> _objdbmlBPModiTypeLinkViewList = new ObservableCollection<dbmlBPModiTypeLinkView>();
        /// <summary>
        /// Links for every business process fetched so far. Refresh, RefreshDelete and
        /// RefreshModTypeLink change this list first, then derive the bound list from it.
        /// </summary>
        private ObservableCollection<dbmlBPModiTypeLinkView> _objGlobaldbmlBPModiTypeLinkViewList = new ObservableCollection<dbmlBPModiTypeLinkView>();
        /// <summary>
        /// Selected business process. Its BusinessProcessId is the filter key for the bound link
        /// list and the process id sent with link inserts, deletes and fetches.
        /// </summary>
        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        private dbmlModificationType _dbmlModificationTypeRow;
        private dbmlBPModiTypeLinkView _objdbmlBPModiTypeLinkViewRow;
        private string _ViewTitle = "";
        /// <summary>
        /// Set once a duplicate is found while adding or editing. While it is true, every later
        /// duplicate is refused at once. The Escape handler clears it.
        /// </summary>
        private bool _IsOperation = false;
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = false;
        private int _intbusinessProcessId;
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Mode flags: Add sets _bbtnAdd and clears _bbtnEdit, and Edit does the reverse.
        /// Validation reads them to decide whether a duplicate blocks the commit; both false means
        /// neither mode is active.
        /// </summary>
        private bool _bbtnAdd = false;
        private bool _bbtnEdit = false;
        /// <summary>
        /// Focused row handle captured when Add or Edit starts. It is reduced by one after a
        /// confirmed delete and reapplied to the grid by ModificationTypeEditCompleted. Its
        /// property raises no change notification.
        /// </summary>
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private string _txtHeader;
        private string _strMessage;
        private string _lblValidation;
        /// <summary>
        /// Grid handed over by the Add or Edit command. It stays null until one of them runs, and
        /// the focus helper, the Enter-key commit and the edit callback all work through it.
        /// </summary>
        private GridControl _Propgrd;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts both asynchronous loads before wiring the commands. isBusy stays true until a
        /// load callback finishes, and because each of the two callbacks clears it in its finally
        /// block, whichever returns first ends the busy state. The injected services are not
        /// stored.
        /// </summary>
        public ModificationTypeViewModel(
            IDataService dataService,
            IEventAggregator eventAggregator,
            IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // The two requests run independently, and their callbacks fill
                // objdbmlModificationTypeList and objdbmlBusinessProcessList in whatever order the
                // replies arrive.
                Agent.ModificationTypeGetAll(ModificationTypeGetAllCompleted);
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                this.cmdAdd = new DelegateCommand<object>(oncmdAdd);
                this.cmdDelete = new DelegateCommand<object>(oncmdDelete);
                this.cmdEdit = new DelegateCommand<object>(oncmdEdit);
                // Row validation, focus changes and key presses use RelayCommand with typed grid
                // event arguments; the other commands use Prism DelegateCommand with the raw
                // command parameter.
                this.cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                this.cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                this.cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                this.cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
                this.cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
                this.cmdMouseDoubleClickModTypeLink = new DelegateCommand<object>(oncmdMouseDoubleClickModTypeLink);
                this.cmdRefreshModTypeLink = new DelegateCommand<object>(oncmdRefreshModTypeLink);
                this.cmdMouseDoubleClickBussProcess = new DelegateCommand<object>(oncmdMouseDoubleClickBussProcess);
            }
            catch (Exception ex)
            {
                // Clears the busy flag so that a failure during setup does not leave the view
                // marked busy.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        #endregion Constructor

        #region Public Property Declaration

        public ObservableCollection<dbmlBusinessProcess> objdbmlBusinessProcessList
        {
            get { return _objdbmlBusinessProcessList; }
            set { _objdbmlBusinessProcessList = value; RaisePropertyChanged("objdbmlBusinessProcessList"); }
        }

        public ObservableCollection<dbmlModificationType> objdbmlModificationTypeList
        {
            get
            {
                return _objListdbmlModificationType;
            }
            set
            {
                _objListdbmlModificationType = value;
                RaisePropertyChanged("objdbmlModificationTypeList");
            }
        }

        public ObservableCollection<dbmlBPModiTypeLinkView> objdbmlBPModiTypeLinkViewList
        {
            get
            {
                return _objdbmlBPModiTypeLinkViewList;
            }
            set
            {
                _objdbmlBPModiTypeLinkViewList = value;
                RaisePropertyChanged("objdbmlBPModiTypeLinkViewList");
            }
        }

        public ObservableCollection<dbmlBPModiTypeLinkView> objGlobaldbmlBPModiTypeLinkViewList
        {
            get
            {
                return _objGlobaldbmlBPModiTypeLinkViewList;
            }
            set
            {
                _objGlobaldbmlBPModiTypeLinkViewList = value;
                RaisePropertyChanged("objGlobaldbmlBPModiTypeLinkViewList");
            }
        }

        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return _objdbmlBussineProcessRow; }
            set
            {
                _objdbmlBussineProcessRow = value;
                RaisePropertyChanged("objdbmlBussineProcessRow");

                // Selecting a process rebuilds the bound link list from links already held in the
                // global list; it does not ask the server. A process whose links were never
                // fetched shows an empty list until a double-click or refresh loads them.
                if (objdbmlBussineProcessRow != null)
                {
                    RefreshModTypeLink(null);
                }
            }
        }

        public dbmlModificationType dbmlModificationTypeRow
        {
            get { return _dbmlModificationTypeRow; }
            set { _dbmlModificationTypeRow = value; RaisePropertyChanged("dbmlModificationTypeRow"); }
        }

        public dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkViewRow
        {
            get { return _objdbmlBPModiTypeLinkViewRow; }
            set { _objdbmlBPModiTypeLinkViewRow = value; RaisePropertyChanged("objdbmlBPModiTypeLinkViewRow"); }
        }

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

        public bool IsOperation
        {
            get
            {
                return _IsOperation;
            }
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
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }

        public bool AllowGridEdit
        {
            get
            {
                return _AllowGridEdit;
            }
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

        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        /// <summary>
        /// Busy indicator flag. The constructor sets it true, and either load callback or a
        /// constructor failure clears it.
        /// </summary>
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        #region Properties
        public string txtHeader
        {
            get
            {
                return _txtHeader;
            }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged("txtHeader");
            }
        }
        public string strMessage
        {
            get
            {
                return _strMessage;
            }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }
        public string lblValidation
        {
            get
            {
                return _lblValidation;
            }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");
            }
        }
        #endregion
        #endregion Public Property Declaration

        #region PrivateMethods
        GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                _Propgrd = value;
            }
        }

        /// <summary>
        /// This function Used to set Focus to Pertiqular Column
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            // Makes the named field the grid's current column and opens its editor. propGrd must
            // already hold the grid; otherwise the property access throws and the caller's catch
            // block reports it.
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// This function Used to check Sequence Duplicacy
        /// </summary>
        private bool MastersCodeDuplicacy(int strCode)
        {
            bool blnValidation = false;
            try
            {
                // Looks for other rows with the same Sequence, skipping the row being validated by
                // its ModificationTypeId. Example: rows {Id 1, Seq 10} and {Id 2, Seq 20}.
                // Changing row 2 to Seq 10 finds row 1 and reports a duplicate, while leaving it
                // at 20 finds nothing. dbmlModificationTypeRow must be set before this runs.
                ObservableCollection<dbmlModificationType> objColl = new ObservableCollection<dbmlModificationType>(this.objdbmlModificationTypeList.Where(t => t.Sequence == strCode && t.ModificationTypeId != this.dbmlModificationTypeRow.ModificationTypeId));
                if (objColl != null && objColl.Count > 0)
                {
                    // The flag is set before the focus call, so if that call throws, the catch
                    // block still lets the method return true.
                    blnValidation = true;
                    // strMessage holds the text that oncmdValidateRow shows later; whichever
                    // duplicate check ran last decides its content.
                    strMessage = "Duplicate \"Sequence\" not Allowed"; ;
                    SetFocusedGridColumn("Sequence");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
            return blnValidation;
        }

        /// <summary>
        /// This function Used to check Duplicacy of Description
        /// </summary>
        private bool MastersNameDuplicacy(string strDes)
        {
            bool blnValidation = false;
            try
            {
                // Exact, case-sensitive match on ModificationTypeName against every other row:
                // "Paint" and "paint" count as different names, and surrounding spaces are not
                // trimmed.
                ObservableCollection<dbmlModificationType> objColl = new ObservableCollection<dbmlModificationType>(this.objdbmlModificationTypeList.Where(t => t.ModificationTypeName == strDes && t.ModificationTypeId != this.dbmlModificationTypeRow.ModificationTypeId));
                if (objColl != null && objColl.Count > 0)
                {
                    blnValidation = true;
                    strMessage = "Duplicate \"Modification Type Name\" not Allowed"; ;
                    SetFocusedGridColumn("ModificationTypeName");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
            return blnValidation;
        }

        private void Refresh(returndbmlBPModiTypeLinkView objReturndbml, bool blnAdd, bool blnDelete)
        {
            try
            {
                // StatusId 1 means success here, as in the other status checks in this class. Any
                // other value shows the returned Status text and leaves both link lists unchanged.
                if (objReturndbml != null && objReturndbml.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    return;
                }
                if (blnAdd)
                {
                    // Only the first returned link is appended to the global list; any further
                    // entries in the reply are ignored.
                    objGlobaldbmlBPModiTypeLinkViewList.Add(objReturndbml.objdbmlBPModiTypeLinkView.FirstOrDefault());
                }
                if (blnDelete)
                {
                    // Removes every global link that has the BPId of the selected link row, not
                    // just one link. BPModiTypeLinkInsertCompleted passes false, so it does not
                    // take this branch.
                    List<dbmlBPModiTypeLinkView> stepsToRemove = this.objGlobaldbmlBPModiTypeLinkViewList.Where(item1 => item1.BPId == this.objdbmlBPModiTypeLinkViewRow.BPId).ToList();
                    foreach (dbmlBPModiTypeLinkView step in stepsToRemove)
                    {
                        this.objGlobaldbmlBPModiTypeLinkViewList.Remove(step);
                    }
                }
                // Filter by BPId displayed in List
                ObservableCollection<dbmlBPModiTypeLinkView> objColl = new ObservableCollection<dbmlBPModiTypeLinkView>(this.objGlobaldbmlBPModiTypeLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                // The bound property is not reassigned. Instead, the filtered copy and the bound
                // list are passed to Common.GeneralColl.CopyCollection, so the grid keeps the same
                // collection object.
                Common.GeneralColl<dbmlBPModiTypeLinkView>.CopyCollection(objColl, objdbmlBPModiTypeLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void RefreshDelete(returndbmlStatus objReturndbml, bool blnDelete)
        {
            try
            {
                // Same status gate as in Refresh, used for the reply to a link delete.
                if (objReturndbml != null && objReturndbml.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    return;
                }

                if (blnDelete)
                {
                    // Removes every held link with the deleted ModificationTypeId for the selected
                    // process. The bound list is then rebuilt for the selected process only.
                    List<dbmlBPModiTypeLinkView> stepsToRemove = this.objGlobaldbmlBPModiTypeLinkViewList.Where(item1 => item1.ModificationTypeId == this.objdbmlBPModiTypeLinkViewRow.ModificationTypeId && item1.BPId == objdbmlBussineProcessRow.BusinessProcessId).ToList();
                    foreach (dbmlBPModiTypeLinkView step in stepsToRemove)
                    {
                        this.objGlobaldbmlBPModiTypeLinkViewList.Remove(step);
                    }
                }
                // Filter by BPId displayed in List
                ObservableCollection<dbmlBPModiTypeLinkView> objColl = new ObservableCollection<dbmlBPModiTypeLinkView>(this.objGlobaldbmlBPModiTypeLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                Common.GeneralColl<dbmlBPModiTypeLinkView>.CopyCollection(objColl, objdbmlBPModiTypeLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void RefreshModTypeLink(returndbmlBPModiTypeLinkView objdreturndbmlBPModiTypeLinkView)
        {
            try
            {
                // With a reply, every global link of the selected process is replaced by the
                // server's list for it. With null, as passed by the process-row setter, only the
                // re-filter below runs. Example: global holds links for processes 3 and 5, process
                // 5 is selected, and the reply has two links. The old process-5 entries are
                // dropped, the two new ones are added, and the bound list shows exactly those two.
                if (objdreturndbmlBPModiTypeLinkView != null && objGlobaldbmlBPModiTypeLinkViewList != null)
                {
                    dbmlBPModiTypeLinkView Item;
                    // Materialized with ToList before removing, because removing from the
                    // ObservableCollection while its Where query is being enumerated would throw.
                    List<dbmlBPModiTypeLinkView> deletelist = objGlobaldbmlBPModiTypeLinkViewList.Where(item4 => item4.BPId == objdbmlBussineProcessRow.BusinessProcessId).ToList();
                    foreach (dbmlBPModiTypeLinkView delete in deletelist)
                    {
                        Item = delete;
                        objGlobaldbmlBPModiTypeLinkViewList.Remove(Item);
                    }
                    // The reply's status is not checked here. The removal above uses the process
                    // selected when the reply arrives, not the one the request was sent for.
                    List<dbmlBPModiTypeLinkView> lstdreturndbmlBPModiTypeLinkView = objdreturndbmlBPModiTypeLinkView.objdbmlBPModiTypeLinkView.ToList();

                    foreach (dbmlBPModiTypeLinkView element in lstdreturndbmlBPModiTypeLinkView)
                    {
                        Item = element;
                        objGlobaldbmlBPModiTypeLinkViewList.Add(Item);
                    }
                }
                // Filter by BPId displayed in List
                ObservableCollection<dbmlBPModiTypeLinkView> objColl = new ObservableCollection<dbmlBPModiTypeLinkView>(this.objGlobaldbmlBPModiTypeLinkViewList.Where(t => t.BPId == objdbmlBussineProcessRow.BusinessProcessId));
                Common.GeneralColl<dbmlBPModiTypeLinkView>.CopyCollection(objColl, objdbmlBPModiTypeLinkViewList);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        #endregion

        #region Command Declaration

        public ICommand cmdAdd { get; private set; }

        public ICommand cmdEdit { get; private set; }

        public ICommand cmdDelete { get; private set; }

        public ICommand cmdRefreshModTypeLink { get; private set; }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }

        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        public ICommand cmdMouseRightButtonUp { get; private set; }

        public ICommand cmdMouseDoubleClick { get; private set; }

        public ICommand cmdMouseDoubleClickModTypeLink { get; private set; }

        public ICommand cmdMouseDoubleClickBussProcess { get; private set; }
        #endregion Command Declaration

        #region Command Methods

        #region General Click

        //After Clicking on Add button Perform this operation
        private void oncmdAdd(object obj)
        {
            try
            {
                // The command parameter must be the GridControl; any other value makes the cast
                // throw, and the catch block reports it.
                GridControl grid = ((GridControl)obj);

                //Assigned Grid Control to Property Grid Control
                propGrd = ((GridControl)obj);
                // The row focused before the move to the new-item row is kept in intRowHandle.
                this.intRowHandle = propGrd.View.FocusedRowHandle;

                //Set Grid focus Add new Row
                grid.CurrentColumn = grid.Columns[1];
                // Columns[1] is the second column by position. NewItemRowHandle is a negative
                // handle, so the next commit reaches validation with RowHandle below 0 and takes
                // the insert path.
                grid.View.FocusedRowHandle = DataControlBase.NewItemRowHandle;

                //Make  Grid Enable
                AllowGridEdit = true;

                //Set Context
                this.bbtnAdd = true;
                // bbtnAdd and bbtnEdit are set as opposites here and in Edit, and validation reads
                // them when it finds a duplicate.
                this.bbtnEdit = false;

                grid.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        //After Clicking on Edit button Perform this operation
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grid = ((GridControl)obj);

                // Edit needs a focused modification type. With none selected, the command does
                // nothing and propGrd keeps its earlier value.
                if (this.dbmlModificationTypeRow == null)
                { return; }

                propGrd = ((GridControl)obj);
                this.intRowHandle = propGrd.View.FocusedRowHandle;

                // Unlike Add, focus stays on the current row, so its commit arrives with a handle
                // of 0 or more and takes the update path.
                grid.CurrentColumn = grid.Columns[1];

                //Make  Grid Enable
                AllowGridEdit = true;

                //Set Context
                this.bbtnAdd = false;
                this.bbtnEdit = true;

                grid.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        //After Clicking on Delete button Perform this operation
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (this.dbmlModificationTypeRow == null)
                    { return; }

                    // The parameter is taken as the grid's selected rows in an
                    // ObservableCollection<object>. For any other type the 'as' cast yields null,
                    // the collection constructor throws ArgumentNullException, and the catch block
                    // reports it. Only the first selected row is deleted.
                    ObservableCollection<object> rows = new ObservableCollection<object>(obj as ObservableCollection<object>);

                    dbmlModificationType Item = (dbmlModificationType)rows.FirstOrDefault();

                    // Rows with a ModificationTypeId of 0 or less are skipped without a prompt.
                    if (Item != null && Item.ModificationTypeId > 0)
                    {
                        int Id = Item.ModificationTypeId;

                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            Agent.ModificationTypeDelete(Id, ModificationTypeDeleteCompleted);
                            // Example: with intRowHandle 4, a confirmed delete leaves 3.
                            // ModificationTypeEditCompleted is where this class next applies the
                            // value.
                            this.intRowHandle = this.intRowHandle - 1;
                        }
                        else
                        {
                            // Declining the delete still reloads the full list from the server,
                            // and the reply replaces the collection.
                            Agent.ModificationTypeGetAll(ModificationTypeGetAllCompleted);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        //Validate the row and save or update it
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlModificationType dbmlModificationTyperow = (dbmlModificationType)(obj.Row);
                    // The same row is held both locally and in dbmlModificationTypeRow. The
                    // duplicate checks read the property, so it must be assigned before they run.
                    this.dbmlModificationTypeRow = (dbmlModificationType)(obj.Row);

                    if (this.dbmlModificationTypeRow != null)
                    {
                        string strDes = dbmlModificationTypeRow.ModificationTypeName;
                       

                        // The checks run in this order: empty name, missing Sequence, then the two
                        // duplicate checks. Each failure sets IsValid false and returns early,
                        // which also skips the AllowGridEdit reset at the end, so the row stays
                        // editable.
                        if (strDes == null || strDes == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Modification Type Name\".");
                            SetFocusedGridColumn("ModificationTypeName");
                            obj.IsValid = false;
                            return;
                            
                        }
                        else if (dbmlModificationTypeRow.Sequence == null)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Sequence\".");
                            SetFocusedGridColumn("Sequence");
                            obj.IsValid = false;
                            return;
                        }
                        // When both Sequence and name are duplicated, these two calls set
                        // strMessage first to the Sequence text and then to the name text. The
                        // condition below re-runs the Sequence check, which sets the Sequence text
                        // again and short-circuits the name check, so the user sees the Sequence
                        // message.
                        MastersCodeDuplicacy((int)dbmlModificationTypeRow.Sequence);

                        // Call Description Duplicacy function
                        MastersNameDuplicacy(strDes);

                        if (MastersCodeDuplicacy((int)dbmlModificationTypeRow.Sequence) || MastersNameDuplicacy(strDes))
                        {
                            // Once IsOperation is true, any duplicate is refused whatever the
                            // mode. Otherwise a duplicate is accepted as valid when neither Add
                            // nor Edit is active, and refused, with IsOperation switched on, when
                            // either one is.
                            if (this.IsOperation)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            else
                            {
                                if (!bbtnAdd && !bbtnEdit)
                                {
                                    // Accepts the row without saving anything, because none of the
                                    // insert or edit calls below is reached.
                                    obj.IsValid = true;
                                    return;
                                }

                                if (bbtnAdd)
                                {
                                    obj.IsValid = false;
                                    this.IsOperation = true;
                                    commonStatic.MessageBoxInformation(strMessage);
                                    return;
                                }

                                if (bbtnEdit)
                                {
                                    obj.IsValid = false;
                                    this.IsOperation = true;
                                    commonStatic.MessageBoxInformation(strMessage);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // A negative RowHandle is the new-item row reached through Add. Zero
                            // or more is an existing row, which takes the update path.
                            if (obj.RowHandle < 0)
                            {
                                //Assigned RecordMode as Save
                                dbmlModificationTyperow.RecordMode = (byte)ModelConstants.RecordMode.Save;

                                //Assigned Noraml Form Parameter
                                dbmlModificationTyperow.UpdateId = SecurityInfoClient.UserId;
                                // Dates are stored as DateTime.Now.Date, so their time part is
                                // midnight.
                                dbmlModificationTyperow.UpdateDate = System.DateTime.Now.Date;
                                dbmlModificationTyperow.CreateId = SecurityInfoClient.UserId;
                                dbmlModificationTyperow.CreateDate = System.DateTime.Now.Date;

                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    Agent.ModificationTypeInsert(dbmlModificationTyperow, ModificationTypeInsertCompleted);
                                }
                                else
                                {
                                    // Declining a save removes the uncommitted row from the bound
                                    // list and then reloads the list from the server.
                                    this.objdbmlModificationTypeList.Remove(dbmlModificationTyperow);
                                    Agent.ModificationTypeGetAll(ModificationTypeGetAllCompleted);
                                }

                            }
                            else
                            {
                                //Assigned RecordMode as Modified
                                dbmlModificationTyperow.RecordMode = (byte)ModelConstants.RecordMode.Modified;

                                //Assigned Noraml Form Parameter
                                dbmlModificationTyperow.UpdateId = SecurityInfoClient.UserId;
                                dbmlModificationTyperow.UpdateDate = System.DateTime.Now.Date;
                                // Declining an update reloads from the server. The reply replaces
                                // the whole collection, which discards the in-grid changes.
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    Agent.ModificationTypeEdit(dbmlModificationTyperow, ModificationTypeEditCompleted);
                                }
                                else
                                    Agent.ModificationTypeGetAll(ModificationTypeGetAllCompleted);
                            }
                        }
                    }
                    // Editing is switched off only after the non-duplicate path has sent a save,
                    // an update or a reload, or when the row cast gave null. Every early return
                    // above leaves it as it was.
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        //Track the focused row and disable editing when it changes
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                // Ids default to 0 when a row is missing. Moving between rows that both report id
                // 0, or from no row to a row with id 0, keeps editing on; any other change of id
                // turns it off. Example: old row id 7 and new row id 9 set AllowGridEdit false.
                int intOldRow = 0;
                int intNewRow = 0;

                // The cast is direct, so grid rows must be dbmlModificationType. A null new row is
                // allowed and clears the selection.
                this.dbmlModificationTypeRow = (dbmlModificationType)(obj.NewRow);

                dbmlModificationType dbmlModificationTypeNewRow = (dbmlModificationType)(obj.NewRow);
                dbmlModificationType dbmlModificationTypeOldRow = (dbmlModificationType)(obj.OldRow);

                if (dbmlModificationTypeNewRow != null)
                {
                    intNewRow = dbmlModificationTypeNewRow.ModificationTypeId;
                }

                if (dbmlModificationTypeOldRow != null)
                {
                    intOldRow = dbmlModificationTypeOldRow.ModificationTypeId;
                }

                if (intOldRow != intNewRow)
                {
                    AllowGridEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type objType = obj.GetType();
                    // Compares the exact runtime type name, so a subclass of GridControl would not
                    // match and the handler would do nothing.
                    if (objType.Name == "GridControl")
                    {
                        GridControl grd = (GridControl)obj;
                        if (grd != null)
                        {

                            // A handle of 0 or more is a data row. Negative handles, such as the
                            // new-item row, set IsVisibleOther false.
                            if (grd.View.FocusedRowHandle >= 0)
                            {
                                IsVisibleOther = true;
                            }
                            else
                            {
                                IsVisibleOther = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Escape cancels any add or edit: the flags are cleared and the list is reloaded
                // from the server, so unsaved grid changes are dropped once the reply replaces the
                // collection.
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.ModificationTypeGetAll(ModificationTypeGetAllCompleted);
                }
                if (obj.Key == Key.Return)
                {
                    // Enter does nothing until Add or Edit has stored the grid in propGrd.
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["Description"])
                        {
                            // Commits only when the current column is the one named Description
                            // and the focused row is the last visible one, where the handle equals
                            // VisibleRowCount - 1. With 5 visible rows, that is handle 4.
                            // Committing lets the grid validate the row.
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }


        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                // Adding a link needs both a selected business process and a selected modification
                // type.
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (this.dbmlModificationTypeRow != null)
                {
                    dbmlBPModiTypeLinkView objDbml = new dbmlBPModiTypeLinkView();

                    if (dbmlModificationTypeRow != null && objdbmlModificationTypeList.Count > 0)
                    {
                        // The existence check scans the bound list, which holds only the selected
                        // process's links, so the same type can be linked to other processes.
                        // Example: type 4 is linked to process 2. With process 2 selected,
                        // double-clicking type 4 reports "Record already exist.", and with process
                        // 3 selected it offers to add. If the selected process's links were never
                        // fetched, the list is empty and the check passes.
                        int count = this.objdbmlBPModiTypeLinkViewList.Where(item => item.ModificationTypeId == this.dbmlModificationTypeRow.ModificationTypeId).Count();
                        if (count >= 1)
                        {
                            commonStatic.MessageBoxInformation("Record already exist.");
                            return;
                        }

                    }
                    if (commonStatic.MessageBoxConfirmation("Do you want to Add in Link Modification Type.") == MessageBoxResult.Yes)
                    {
                        // Only BPId and ModificationTypeId are set on the new link. Refresh
                        // appends the link from the insert reply to the global list.
                        objDbml.BPId = objdbmlBussineProcessRow.BusinessProcessId;
                        objDbml.ModificationTypeId = dbmlModificationTypeRow.ModificationTypeId;
                        Agent.BPModiTypeLinkInsert(objDbml, BPModiTypeLinkInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void oncmdMouseDoubleClickModTypeLink(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process.");
                    return;
                }
                if (this.objdbmlBPModiTypeLinkViewRow != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        // The link is identified by the selected process and the link row's
                        // ModificationTypeId, not by the link row's own BPId.
                        Agent.BPModiTypeLinkDelete(objdbmlBussineProcessRow.BusinessProcessId, objdbmlBPModiTypeLinkViewRow.ModificationTypeId, BPModiTypeLinkDeleteCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void oncmdRefreshModTypeLink(object obj)
        {
            try
            {
                // Runs only when a link row is selected, and fetches links for the selected
                // business process.
                if (this.objdbmlBPModiTypeLinkViewRow != null)
                {
                    Agent.BPModiTypeLinkViewGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPModiTypeLinkViewGetByBPIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void oncmdMouseDoubleClickBussProcess(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow != null)
                {
                    // Double-clicking a process fetches its links from the server, and
                    // RefreshModTypeLink then replaces that process's entries in the global list.
                    Agent.BPModiTypeLinkViewGetByBPId(objdbmlBussineProcessRow.BusinessProcessId, BPModiTypeLinkViewGetByBPIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        #endregion General Click
        #endregion Command Methods

        #region Service Methods

        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objdreturndbmlBusinessProcess = e.Result;
                // On failure, the previous process list is kept and only the status text is shown.
                if (objdreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
                {
                    objdbmlBusinessProcessList = objdreturndbmlBusinessProcess.objdbmlBusinessProcess;
                }
                else
                {
                    commonStatic.MessageBoxError(objdreturndbmlBusinessProcess.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
            finally
            {
                // Clears busy even on failure, so whichever of the two initial loads finishes
                // first ends the indicator.
                isBusy = false;
            }
        }

        private void BPModiTypeLinkViewGetByBPIdCompleted(object sender, BPModiTypeLinkViewGetByBPIdCompletedEventArgs e)
        {
            try
            {
                // The reply goes straight to RefreshModTypeLink without a status check.
                RefreshModTypeLink(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        private void BPModiTypeLinkInsertCompleted(object sender, BPModiTypeLinkInsertCompletedEventArgs e)
        {
            try
            {
                // Appends the returned link and skips the removal branch.
                Refresh(e.Result, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        private void BPModiTypeLinkDeleteCompleted(object sender, BPModiTypeLinkDeleteCompletedEventArgs e)
        {
            try
            {
                // Removes the link that matches the current selections; the status gate runs
                // inside RefreshDelete.
                RefreshDelete(e.Result, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        private void ModificationTypeGetAllCompleted(object sender, ModificationTypeGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlModificationType objdbmlModificationTypeDetails = e.Result;
                if (objdbmlModificationTypeDetails.objdbmlStatus.StatusId == 1)
                {
                    // Assigning through the property raises the change notification for the bound
                    // list. Any unsaved in-grid edits disappear with the old collection.
                    objdbmlModificationTypeList = objdbmlModificationTypeDetails.objdbmlModificationType;
                }
                else
                {
                    commonStatic.MessageBoxError(objdbmlModificationTypeDetails.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        public void ModificationTypeEditCompleted(object sender, ModificationTypeEditCompletedEventArgs e)
        {
            try
            {
                returndbmlModificationType objdbmlModificationType = e.Result;
                if (objdbmlModificationType.objdbmlStatus.StatusId == 1)
                {
                    objdbmlModificationTypeList = objdbmlModificationType.objdbmlModificationType;
                    // Restores focus to the handle saved when Add or Edit began, minus one for
                    // each confirmed delete since. propGrd must have been set by Add or Edit.
                    propGrd.View.FocusedRowHandle = this.intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(objdbmlModificationType.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void ModificationTypeInsertCompleted(object sender, ModificationTypeInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlModificationType objdbmlModificationType = e.Result;
                if (objdbmlModificationType.objdbmlStatus.StatusId == 1)
                {
                    // Unlike the edit callback, a successful insert does not restore the focused
                    // row.
                    objdbmlModificationTypeList = objdbmlModificationType.objdbmlModificationType;
                }
                else
                {
                    commonStatic.MessageBoxError(objdbmlModificationType.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }

        private void ModificationTypeDeleteCompleted(object sender, ModificationTypeDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlModificationType objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    // A successful delete replaces the list with the server's remaining rows;
                    // focus is not restored here.
                    objdbmlModificationTypeList = objReturndbml.objdbmlModificationType;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                       MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                       MethodBase.GetCurrentMethod().Name,
                       ex.Message.ToString());
            }
        }
        #endregion Service Methods

        #region Implementation of IConfirmNavigationRequest

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext,
                Action<bool> continuationCallback)
        {
            // While ConfirmNavigation is false, navigation goes ahead without asking. When it is
            // true, the interaction request shows a confirmation and the user's answer is passed
            // to Prism's continuation.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation
                    {
                        Content = "Proceed with navigation?",
                        Title = "Confirm Navigation"
                    },
                    c => { continuationCallback(c.Confirmed); });
            }
        }
        #endregion


        #region Implementation of INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool navigate = false;
            string id = navigationContext.Parameters["BusinessProcessId"];
            // The view is reused only when its current item has the requested BusinessProcessId.
            // Convert.ToInt32 turns a missing (null) parameter into 0, and a non-numeric value
            // makes it throw FormatException.
            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                navigate = true;
            }
            return navigate;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            // The header is the raw BusinessProcess parameter, and it is set even when no id is
            // passed.
            txtHeader = navigationContext.Parameters["BusinessProcess"];
            
            if (!string.IsNullOrEmpty(id))
            {
                int intBusinessProcessId;
                // TryParse leaves 0 when the id is not numeric, while the lookup below still runs
                // Convert.ToInt32 on the same text.
                int.TryParse(id, out intBusinessProcessId);
                this.intBusinessProcessId = intBusinessProcessId;
                // The id must match an entry in the shared commonStatic list, because CurrentItem
                // is dereferenced right after the lookup.
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title order: with both titles the result is ViewTitleHindi, " / ", then
                // ViewTitle, so "A" and "B" give "A / B". A single title is used as it is, and
                // with neither, BusinessProcessName is shown.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi))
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
                }
                // Raised by name so that bindings on CurrentItem read it again after the
                // assignment above.
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}
