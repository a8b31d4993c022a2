/*
 * Manages business processes and their work flow steps through the master WCF agent, whose calls
 * all answer through callbacks. The constructor starts loading the process list. Choosing a
 * process in the tree requests its steps, and every step load, insert or edit answers through
 * WorkFlowCompleted, which replaces the grid's list. Add and Edit only raise AllowGridEdit and one
 * of two mode flags, then open the grid editor; the save happens later, when the grid raises row
 * validation and oncmdValidateRow finds a mode flag set. The tree follows the same pattern with
 * AllowTreeEdit and oncmdValidateNode.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// View model for the work flow screen: the business process tree, and the work flow steps of the
    /// chosen process in a grid. Add and Edit open the grid for one row, which is saved when the grid
    /// validates it; Edit Business Process opens the tree for the chosen process the same way.
    /// </summary>
    public class WorkFlowViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Global variable

        /// <summary>
        /// Add and edit mode for the step grid: at most one is true, each command that sets them
        /// keeps that, and oncmdValidateRow saves nothing while both are false.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;
        /// <summary>
        /// Raised by Add, Edit and Edit Business Process and lowered once a save is handled or, for
        /// the grid, when focus moves to another step; AllowTreeEdit is also the only gate
        /// oncmdValidateNode checks.
        /// </summary>
        private bool _AllowGridEdit = false;
        private bool _AllowTreeEdit = false;
        /// <summary>
        /// True from construction until the first business process list arrives;
        /// BusinessProcessGetAllCompleted clears it in every outcome.
        /// </summary>
        private bool _isBusy = false;
        /// <summary>
        /// When true, ConfirmNavigationRequest asks the user before navigating away; when false it
        /// lets navigation go on at once.
        /// </summary>
        private bool _confirmNavigation;

        /// <summary>
        /// Raised by ConfirmNavigationRequest and exposed read-only through
        /// NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private IMasterWCFagent _Agent;

        private ObservableCollection<dbmlBusinessProcess> _objListdbmlBusinessProcess;
        private dbmlBusinessProcess _objdbmlBussineProcessRow;
        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlowList;
        private dbmlWorkFlow _objdbmlWorkFlowRow;

        #endregion

        #region constructor

        public WorkFlowViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // isBusy is set before the business process load starts; only that load's callback
                // clears it.
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent = new MasterWCFagent();
                Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);

                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdEditBP = new DelegateCommand<object>(oncmdEditBP);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                // Row validation, focus changes and node validation use MvvmLight RelayCommands
                // typed with the DevExpress event arguments, so the handlers receive the event
                // data directly; the button commands are Prism DelegateCommands whose parameter is
                // the grid or tree control itself.
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                cmdValidateNode = new RelayCommand<TreeListNodeValidationEventArgs>(oncmdValidateNode);
            }
            catch (Exception EX)
            {
                // Every handler in this class reports an exception the same way: the assembly
                // name, class, method name and message go to ExceptionHandleClass, and the
                // exception goes no further.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        #endregion

        #region Propertyies

        public IMasterWCFagent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        public ObservableCollection<dbmlBusinessProcess> objListdbmlBusinessProcess
        {
            get { return _objListdbmlBusinessProcess; }
            set
            {
                _objListdbmlBusinessProcess = value;
                RaisePropertyChanged("objListdbmlBusinessProcess");
            }
        }

        /// <summary>
        /// Choosing a process in the tree loads its work flow steps.
        /// </summary>
        public dbmlBusinessProcess objdbmlBussineProcessRow
        {
            get { return _objdbmlBussineProcessRow; }
            set
            {
                _objdbmlBussineProcessRow = value;
                RaisePropertyChanged("objdbmlBussineProcessRow");
                if (_objdbmlBussineProcessRow != null)
                {
                    // Each non-null assignment, even of the same process again, starts a new
                    // request; assigning null leaves the last step list in place.
                    Agent.WorkFlowGetByBPId(_objdbmlBussineProcessRow.BusinessProcessId, WorkFlowCompleted);
                }
            }
        }

        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlowList
        {
            get { return _objdbmlWorkFlowList; }
            set
            {
                _objdbmlWorkFlowList = value;
                RaisePropertyChanged("objdbmlWorkFlowList");
            }
        }

        public dbmlWorkFlow objdbmlWorkFlowRow
        {
            get { return _objdbmlWorkFlowRow; }
            set
            {
                _objdbmlWorkFlowRow = value;
                RaisePropertyChanged("objdbmlWorkFlowRow");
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

        public bool AllowTreeEdit
        {
            get { return _AllowTreeEdit; }
            set
            {
                _AllowTreeEdit = value;
                RaisePropertyChanged("AllowTreeEdit");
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

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        #endregion

        #region Command property

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdEditBP { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<TreeListNodeValidationEventArgs> cmdValidateNode { get; private set; }

        #endregion

        #region Private Function

        private void oncmdAdd(object obj)
        {
            try
            {
                // Without a chosen process there is no BPId for the new step, since
                // oncmdValidateRow takes it from objdbmlBussineProcessRow.
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process");
                    return;
                }
                // obj is the step grid passed as the command parameter; any other control type
                // fails the cast and ends in the exception handler. The first column is made
                // current so the editor opens there.
                GridControl grd = (GridControl)obj;
                grd.CurrentColumn = grd.Columns[0];
                // The new-item row takes the entry; oncmdValidateRow saves it.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                // The flags are set before ShowEditor, so they are already in place when the grid
                // later raises row validation.
                AllowGridEdit = true;
                blnAdd = true;
                blnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        private void oncmdEdit(object obj)
        {
            try
            {
                // Edit needs a focused step; the editor opens on the grid's focused row, and
                // objdbmlWorkFlowRow only shows that one exists.
                if (objdbmlWorkFlowRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                    return;
                }
                GridControl grd = (GridControl)obj;
                grd.CurrentColumn = grd.Columns[0];
                AllowGridEdit = true;
                blnAdd = false;
                blnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the tree for the chosen process; oncmdValidateNode saves it.
        /// </summary>
        private void oncmdEditBP(object obj)
        {
            try
            {
                if (objdbmlBussineProcessRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select Business Process");
                    return;
                }
                // Unlike the grid commands, no row or column is chosen here: the editor opens on
                // whichever node the tree has focused.
                TreeListControl objTreeControl = (TreeListControl)obj;
                AllowTreeEdit = true;
                objTreeControl.View.ShowEditor();
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        private void oncmdDelete(object obj)
        {
            try
            {
                if (objdbmlWorkFlowRow == null)
                {
                    commonStatic.MessageBoxInformation("Please select First Record !");
                    return;
                }
                // The delete is sent by WorkFlowId only after a Yes; WorkFlowDeleteCompleted then
                // replaces the list or reports why the step stayed.
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                {
                    Agent.WorkFlowDelete(objdbmlWorkFlowRow.WorkFlowId, WorkFlowDeleteCompleted);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        /// <summary>
        /// Moving to another step leaves add or edit mode.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                // objdbmlWorkFlowRow always follows the grid, so Edit and Delete act on the step
                // focused last.
                objdbmlWorkFlowRow = (dbmlWorkFlow)obj.NewRow;
                dbmlWorkFlow Oldrow = (dbmlWorkFlow)obj.OldRow;
                // Rows are compared by WorkFlowId, with a null row counting as 0: moving from step
                // 5 to step 7 leaves the mode, while a reload that refocuses step 5 as a new
                // object keeps it. A move from no row to a row whose WorkFlowId is 0 also counts
                // as no move.
                int oldRowId = Oldrow == null ? 0 : Oldrow.WorkFlowId;
                int newRowId = objdbmlWorkFlowRow == null ? 0 : objdbmlWorkFlowRow.WorkFlowId;
                if (oldRowId != newRowId)
                {
                    AllowGridEdit = false;
                    blnAdd = blnEdit = false;
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        /// <summary>
        /// Saves the step the grid validates: a negative handle is the new-item row, so an insert
        /// under the chosen process; any other handle is an update.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                // Validation that arrives outside add or edit mode is ignored, as is a null
                // argument.
                if (obj == null || !(blnAdd || blnEdit))
                {
                    return;
                }
                dbmlWorkFlow objdbmlWorkFlow = (dbmlWorkFlow)obj.Row;
                // A name of only spaces passes this check. Setting IsValid to false and returning
                // before the flags are cleared keeps add or edit mode on, so the corrected row is
                // validated and saved on the next try.
                if (objdbmlWorkFlow.WorkFlowName == null || objdbmlWorkFlow.WorkFlowName == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter \"Work Flow\".");
                    obj.IsValid = false;
                    return;
                }
                // Sequence is nullable; a value of 0 passes, and only a missing value is refused.
                if (objdbmlWorkFlow.Sequence == null)
                {
                    commonStatic.MessageBoxInformation("Please enter \"Sequence\".");
                    obj.IsValid = false;
                    return;
                }
                if (obj.RowHandle < 0)
                {
                    // The new step takes the chosen process's id here; oncmdAdd refused to enter
                    // add mode without a chosen process.
                    objdbmlWorkFlow.BPId = objdbmlBussineProcessRow.BusinessProcessId;
                    if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
                    {
                        Agent.WorkFlowInsert(objdbmlWorkFlow, WorkFlowCompleted);
                    }
                    else
                    {
                        // Declining removes the new-item object from the bound list, so no unsaved
                        // step stays in the grid.
                        objdbmlWorkFlowList.Remove(objdbmlWorkFlow);
                    }
                }
                else
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                    {
                        Agent.WorkFlowEdit(objdbmlWorkFlow, WorkFlowCompleted);
                    }
                    else
                    {
                        // Declining an update reloads the process's steps, which replaces the list
                        // and drops the edited values shown in the grid.
                        Agent.WorkFlowGetByBPId(objdbmlWorkFlow.BPId, WorkFlowCompleted);
                    }
                }
                // The mode ends once the row has been handled, whether the answer was Yes or No;
                // the server's answer comes later through WorkFlowCompleted.
                AllowGridEdit = false;
                blnAdd = blnEdit = false;
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        private void oncmdValidateNode(TreeListNodeValidationEventArgs obj)
        {
            try
            {
                // AllowTreeEdit is the only mode check for the tree; Edit Business Process raises
                // it, and this method lowers it after any answer that passes the name check.
                if (obj == null || !AllowTreeEdit)
                {
                    return;
                }
                dbmlBusinessProcess objdbmlBusinessProcess = (dbmlBusinessProcess)obj.Row;
                if (objdbmlBusinessProcess.BusinessProcessName == null || objdbmlBusinessProcess.BusinessProcessName == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter \"Business Process Name\".");
                    obj.IsValid = false;
                    return;
                }
                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                {
                    // Only the date part of the current time is stored in UpdateDate.
                    objdbmlBusinessProcess.UpdateId = SecurityInfoClient.UserId;
                    objdbmlBusinessProcess.UpdateDate = DateTime.Now.Date;
                    Agent.BusinessProcessEdit(objdbmlBusinessProcess, BusinessProcessEditCompleted);
                }
                else
                {
                    // Declining reloads all processes, which replaces objListdbmlBusinessProcess
                    // and discards the edit; isBusy is not raised for this reload, though its
                    // callback clears it.
                    Agent.BusinessProcessGetAll(BusinessProcessGetAllCompleted);
                }
                AllowTreeEdit = false;
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        #endregion

        #region Region Delegate call back

        private void BusinessProcessGetAllCompleted(object sender, BusinessProcessGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;
                // A StatusId of 1 makes the returned list the tree's source; any other value shows
                // the returned Status text and leaves the current list.
                if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlBusinessProcess = objreturndbmlBusinessProcess.objdbmlBusinessProcess;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcess.objdbmlStatus.Status);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// The tree keeps the edited row as it stands, so only a failure is shown.
        /// </summary>
        private void BusinessProcessEditCompleted(object sender, BusinessProcessEditCompletedEventArgs e)
        {
            try
            {
                returndbmlBusinessProcess objreturndbmlBusinessProcess = e.Result;
                if (objreturndbmlBusinessProcess.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcess.objdbmlStatus.Status);
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        /// <summary>
        /// Answers the load, insert and edit of steps alike: the chosen process's steps in sequence.
        /// </summary>
        private void WorkFlowCompleted(object sender, ServiceCompletedEventArgs<returndbmlWorkFlow> e)
        {
            try
            {
                // WorkFlowGetByBPId, WorkFlowInsert and WorkFlowEdit all hand back a
                // returndbmlWorkFlow, so one callback serves all three.
                WorkFlowRefresh(e.Result);
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        private void WorkFlowDeleteCompleted(object sender, WorkFlowDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                // A failed delete whose Status mentions a REFERENCE constraint gets a short notice
                // and keeps the current list. Any other failure falls through to WorkFlowRefresh,
                // which shows the Status text; a success replaces the list with the one returned.
                if (objreturndbmlWorkFlow.objdbmlStatus.StatusId != 1 && objreturndbmlWorkFlow.objdbmlStatus.Status.Contains("REFERENCE constraint"))
                {
                    commonStatic.MessageBoxInformation("This Work Flow is not deleted");
                    return;
                }
                WorkFlowRefresh(objreturndbmlWorkFlow);
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        private void WorkFlowRefresh(returndbmlWorkFlow objreturndbmlWorkFlow)
        {
            // On success the bound list is replaced as a whole rather than merged, so every step
            // shown comes from the reply.
            if (objreturndbmlWorkFlow.objdbmlStatus.StatusId == 1)
            {
                objdbmlWorkFlowList = objreturndbmlWorkFlow.objdbmlWorkFlow;
            }
            else
            {
                commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
            }
        }

        #endregion

        #region IConfirmNavigationRequest Members

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Prism calls this before leaving the view. continuationCallback(true) lets navigation
            // go on; with ConfirmNavigation set, the user's answer in the Confirmation decides
            // instead.
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation request to the
            // view, whatever its parameters.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The BusinessProcessId parameter picks CurrentItem from the shared
            // commonStatic.dbmlBusinessProcessList, and an id that matches nothing sets it to
            // null. Convert.ToInt32 runs inside the predicate once per item, so a non-numeric id
            // throws only when the list has items.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}
