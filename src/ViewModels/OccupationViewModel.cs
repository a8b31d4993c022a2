/*
 * Backs a WPF screen built around a DevExpress GridControl, exposing bindable flags and commands
 * and taking part in Prism region navigation. The constructor creates the confirmation request and
 * the service agent, then OnLoad wires every command, with isBusy raised around that work. When
 * Prism navigates here, OnNavigatedTo reads the BusinessProcessId parameter, finds the matching
 * entry in the shared business process list and builds ViewTitle from it. Grid commands receive
 * the grid itself as their parameter: Add moves the grid into a new row for editing, and the
 * right-click command sets IsVisibleOther by whether a data row has focus. Leaving the view can be
 * held back by a yes/no prompt when ConfirmNavigation is true.
 */
namespace MasterModule.ViewModels
{
    #region USING
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Interactivity;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Modularity;

    using MasterModule.Services;
    using Common.SmartePDSService;
    using Common;
    using System.Windows.Input;
    using Common.ServiceAgent.MasterWCFAgent;
    using DevExpress.Xpf.Grid;
    using GalaSoft.MvvmLight.Command;
    #endregion USING

    public class OccupationViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        #region Variable
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the view for a yes/no answer; the view reaches
        /// it through the NavigationInteractionRequest property.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        public IMasterWCFagent Agent { get; set; }
        private string _ViewTitle = "";
        /// <summary>
        /// The Add control starts visible and the other actions start hidden;
        /// oncmdMouseRightButtonUp later sets IsVisibleOther from the focused row.
        /// </summary>
        private bool _blnIsVisibleAdd = true;
        private bool _blnIsVisibleOther = false;
        /// <summary>
        /// AllowGridEdit, bbtnAdd and bbtnEdit are switched together by oncmdAdd to put the grid
        /// into add mode.
        /// </summary>
        private bool _AllowGridEdit = false;
        private bool _bbtnAdd = false;
        private bool _IsOperation = false;
        private bool _bbtnEdit = false;
        private int _intbusinessProcessId;
        private int _intRowHandle = 0;
        private bool _isBusy = false;
        private string _txtHeader;
        private string _strMessage;
        #endregion

        public OccupationViewModel(MasterModule.Services.IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // isBusy is set before the work and cleared on both the success path and the catch
                // path, so a failure in OnLoad still leaves the busy flag off.
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
                OnLoad();
                isBusy = false;
            }
            catch (Exception ex)
            {
                isBusy = false;
                // Each catch block in this class reports the same way: assembly name, declaring
                // class name, current method name and the exception message go to
                // ExceptionHandleClass.MessageBoxExceptionHandle, and the exception is not
                // rethrown, so the caller carries on.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region Methods

        /// <summary>
        /// The command properties have private setters and raise no change notification, so they
        /// must be assigned here, from the constructor, before the view binds to them. The Prism
        /// DelegateCommand&lt;object&gt; commands take the grid as parameter; the MvvmLight
        /// RelayCommand ones take the routed or grid event arguments.
        /// </summary>
        private void OnLoad()
        {
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdGotFocusDistrict = new RelayCommand<RoutedEventArgs>(oncmdGotFocusDistrict);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
        }

        private GridControl _Propgrd;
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

        public bool IsVisibleAdd
        {
            get
            {
                return _blnIsVisibleAdd;
            }
            set
            {
                _blnIsVisibleAdd = value;
                this.RaisePropertyChanged("IsVisibleAdd");
            }
        }

        public bool IsVisibleOther
        {
            get
            {
                return _blnIsVisibleOther;
            }
            set
            {
                _blnIsVisibleOther = value;
                this.RaisePropertyChanged("IsVisibleOther");
            }
        }

        /// <summary>
        /// Set by OnNavigatedTo from the navigation parameter; the expression form of
        /// RaisePropertyChanged takes the name from the property itself rather than from a string.
        /// </summary>
        public int intBusinessProcessId
        {
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => this.intBusinessProcessId);
            }
        }

        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set { _AllowGridEdit = value; this.RaisePropertyChanged("AllowGridEdit"); }
        }

        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set { _bbtnAdd = value; this.RaisePropertyChanged("bbtnAdd"); }
        }

        public bool IsOperation
        {
            get { return _IsOperation; }
            set { _IsOperation = value; this.RaisePropertyChanged("IsOperation"); }
        }

        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set { _bbtnEdit = value; this.RaisePropertyChanged("bbtnEdit"); }
        }

        /// <summary>
        /// Unlike the other properties, the setter raises no PropertyChanged, so a binding to
        /// intRowHandle does not refresh when it changes.
        /// </summary>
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


        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; this.RaisePropertyChanged("isBusy"); }
        }
        public string txtHeader
        {
            get
            { return _txtHeader; }
            set
            {
                _txtHeader = value;
                base.RaisePropertyChanged("txtHeader");
            }
        }
        public string strMessage
        {
            get
            { return _strMessage; }
            set
            {
                _strMessage = value;
                base.RaisePropertyChanged("strMessage");

            }
        }

        private string _lblValidation;
        public string lblValidation
        {
            get
            {
                return _lblValidation;
            }
            set
            {
                _lblValidation = value;
                base.RaisePropertyChanged("lblValidation");
            }
        }

        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }

        #region Command
        /// <summary>
        /// Bound from the view; ICommand properties hold the Prism commands, the typed RelayCommand
        /// properties hold the MvvmLight ones.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdGotFocusDistrict { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        #region CommandMethod

        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the grid into add mode: focus jumps to the grid's new-item row at its second
        /// column, the add-mode flags are set, and an editor is opened so the user can type at
        /// once.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                // obj must be the GridControl passed as the command parameter; a different type
                // throws InvalidCastException and null fails on the next line, both handled by the
                // catch below. This local hides the private propGrd property of the same name.
                var propGrd = (GridControl)obj;
                // Columns[1] is the second column, so the grid needs at least two columns or an
                // exception reaches the catch.
                propGrd.CurrentColumn = propGrd.Columns[1];
                // NewItemRowHandle is DevExpress's handle for the new-item row, so focusing it
                // starts a fresh record instead of editing an existing one.
                propGrd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                // ShowEditor comes last because it opens the editor in the focused cell; the
                // column and row set above decide which cell that is.
                propGrd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdEdit(object obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdDelete(object obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdGotFocusDistrict(RoutedEventArgs obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Decides whether the row-level actions are shown when the grid is right-clicked.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if(obj!=null)
                {
                    Type type = obj.GetType();
                    // Compares the exact runtime type name, so a class derived from GridControl
                    // under another name skips the update and IsVisibleOther keeps its previous
                    // value.
                    if(type.Name=="GridControl")
                    {
                        GridControl grp = (GridControl)obj;
                        if(grp!=null)
                        {
                            // DevExpress gives data rows handles of 0 and up and uses negative
                            // handles for non-data rows such as the new-item row, so a right-click
                            // with one of those focused, or with nothing focused, hides the other
                            // actions.
                            if (grp.View.FocusedRowHandle >= 0)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
            MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion CommandMethod

        #endregion Command
        #endregion
        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Exposes the private request so the view can attach the dialog that answers it.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// When false, navigating away proceeds at once; when true, the user is asked first.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }
            set
            {
                _confirmNavigation = value;
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before leaving the view and waits for continuationCallback; passing
        /// true lets navigation continue, false cancels it.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The Confirmation returned by the view carries Confirmed, which is forwarded
                // unchanged, so closing the prompt with no gives false and navigation is
                // cancelled.
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });
            }
        }
        #endregion
        #region INavigationAware Members

        /// <summary>
        /// Returning true makes Prism reuse this existing instance for every navigation request to
        /// the view, so OnNavigatedTo must refresh all state from the new parameters.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The parameter is read as text; when it is missing or empty nothing below runs and
            // the previous title and CurrentItem stay.
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int BusinessProcessId;
                // TryParse leaves BusinessProcessId at 0 when id is not an integer.
                int.TryParse(id, out BusinessProcessId);
                intBusinessProcessId = BusinessProcessId;
                // Looks up the entry in Common.commonStatic.dbmlBusinessProcessList;
                // FirstOrDefault yields null when no entry has this id.
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title examples: ViewTitleHindi "A" and ViewTitle "B" give "A / B"; only
                // ViewTitle "B" gives "B"; only ViewTitleHindi "A" gives "A"; both empty fall back
                // to BusinessProcessName.
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi)) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!String.IsNullOrEmpty(CurrentItem.ViewTitle)) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // CurrentItem is announced by name after ViewTitle is set, so bindings to the
                // entry's members refresh with the newly selected business process.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
