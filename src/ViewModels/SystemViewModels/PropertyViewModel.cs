/*
 * Backs an editable grid of property records that are loaded, inserted, updated and deleted
 * through an asynchronous service agent. A new agent is created and the full list requested at
 * construction and on every refresh. Each completion callback checks the returned status and, on
 * success, replaces the bound collection or moves grid focus. The Add and Edit commands capture
 * the grid, set a mode flag and open an editor; row validation then reads that flag to choose
 * insert or update after a confirmation prompt. Grid, key and mouse events arrive as relay
 * commands, and Prism navigation can ask for confirmation before leaving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using GalaSoft.MvvmLight.Command;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;


using MasterModule.Services;

using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;


namespace MasterModule.ViewModels.SystemViewModels
{
    /// <summary>
    /// Holds one shared editing state for the grid. btnAdd and btnEdit select the mode,
    /// CanEditColumn is switched on while a row is being added or edited, propGrd holds the grid
    /// passed to the Add or Edit command, and intRowHandle holds the row to refocus after a save or
    /// reload.
    /// </summary>
    public class PropertyViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        private dbmlProperties _dbmlPropertyRow;
        
        private bool _blnIsVisibleOther;

        private string _lblTitle;
        
        private GridControl _Propgrd;
        
        private IMasterWCFagent _Agent;
        
        /// <summary>
        /// Mode flags read by row validation: btnAdd selects insert and btnEdit selects update. The
        /// Add and Edit commands each set one and clear the other, and a focus change or Escape in
        /// preview clears both, so at most one is true.
        /// </summary>
        private bool btnAdd = false, btnEdit = false;
        
        /// <summary>
        /// Used only as the view name inside the error text shown by the DXMessageBox handlers.
        /// </summary>
        private string _strModuleViewName = "PropertiesViewModel";
        
        private bool _canEditColumn = false;
        
        private bool _blnIsVisibleAdd = true;
        
        /// <summary>
        /// Shown until the first successful load, when CheckPlWait replaces it with a count such as
        /// "1 of 1".
        /// </summary>
        private string _PropLoadingText = "0 of 1...";
        
        /// <summary>
        /// Counts successful full-list loads; CheckPlWait compares it with 1 to decide when to
        /// clear isBusy.
        /// </summary>
        private int _intCountLookupData = 0;
        
        private bool _isBusy = false;
        
        /// <summary>
        /// Grid row handle to refocus after a reload or an edit save. The Edit command sets it, and
        /// each confirmed delete lowers it by one.
        /// </summary>
        private int _intRowHandle = 0;

        /// <summary>
        /// Relay commands that carry raw grid or key event arguments from the view into the
        /// handlers below.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<DevExpress.Xpf.Grid.GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<DevExpress.Xpf.Grid.FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<DevExpress.Xpf.Grid.EditorEventArgs> cmdShownEditor { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.KeyEventArgs> cmdKeyDown { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<DevExpress.Xpf.Grid.EditorEventArgs> cmdgrdPropertiesShownEditor { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<DevExpress.Xpf.Grid.InitNewRowEventArgs> cmdInitNewRow { get; private set; }
        public GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        public bool CanEditColumn
        {
            get
            {
                return _canEditColumn;
            }
            set
            {
                _canEditColumn = value;
                this.RaisePropertyChanged("CanEditColumn");
            }
        }

        /// <summary>
        /// Follows the grid's focused row; onCmdFocusedRowChanged sets it on every focus change,
        /// including to null.
        /// </summary>
        public dbmlProperties dbmlPropertyRow
        {
            get
            {
                return _dbmlPropertyRow;
            }
            set
            {
                _dbmlPropertyRow = value;
                this.RaisePropertyChanged("dbmlPropertiesRow");
            }
        }

        /// <summary>
        /// Set together with IsVisibleOther by oncmdMouseRightButtonUp. Both are false while adding
        /// or editing; otherwise Add is shown and IsVisibleOther depends on whether a data row is
        /// focused.
        /// </summary>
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

        public string PropLoadingText
        {
            get
            {
                return _PropLoadingText;
            }
            set
            {
                _PropLoadingText = value;
                this.RaisePropertyChanged("PropLoadingText");
            }
        }

        public int intCountLookupData
        {
            get
            {
                return _intCountLookupData;
            }
            set
            {
                _intCountLookupData = value;
                this.RaisePropertyChanged("intCountLookupData");
            }
        }

        /// <summary>
        /// Set true in the constructor and cleared only by CheckPlWait on the first successful
        /// load, so a failed first load leaves it true until a later load succeeds.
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
                this.RaisePropertyChanged("isBusy");
            }
        }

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

        public string lblTitle
        {
            get
            {
                return _lblTitle;
            }
            set
            {
                _lblTitle = value;
                this.RaisePropertyChanged("lblTitle");
            }
        }

        /// <summary>
        /// Null until the Add or Edit command passes in the grid. Return-key commits and the
        /// refocus after a reload are skipped while it is null; the insert and edit callbacks can
        /// only follow those commands, so it is set by then.
        /// </summary>
        private GridControl propGrd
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

        /// <summary>
        /// Replaced by a new MasterWCFagent on every refresh; insert, edit, delete and Escape
        /// reloads go through whichever instance was created last.
        /// </summary>
        public IMasterWCFagent Agent
        {
            get
            {
                return _Agent;
            }
            set
            {
                _Agent = value;
            }
        }

        private ObservableCollection<dbmlProperties> _objDbmlProperties;
        /// <summary>
        /// Bound row collection. Reloads and successful deletes replace the whole instance with the
        /// service result, while a declined insert removes the row from the current instance.
        /// </summary>
        public ObservableCollection<dbmlProperties> objDbmlProperties
        {
            get
            {
                return _objDbmlProperties;
            }
            set
            {
                _objDbmlProperties = value;
                this.RaisePropertyChanged("objDbmlProperties");
            }
        }

        private dbmlProperties _objDbmlPropertiesRow;
        public dbmlProperties objDbmlPropertiesRow
        {
            get
            {
                return _objDbmlPropertiesRow;
            }
            set
            {
                _objDbmlPropertiesRow = value;
                this.RaisePropertyChanged("objDbmlPropertiesRow");
            }
        }

        /// <summary>
        /// Shows the load count against an expected total of one and clears isBusy only when the
        /// count is exactly 1. Going from 0 to 1 gives "1 of 1" and clears isBusy; a later refresh
        /// going to 2 gives "2 of 1" and leaves isBusy unchanged.
        /// </summary>
        void CheckPlWait()
        {
            try
            {
                if (this.intCountLookupData == 1)
                {
                    PropLoadingText = intCountLookupData.ToString() + " of 1";
                    isBusy = false;
                }
                else
                {
                    PropLoadingText = intCountLookupData.ToString() + " of 1";
                }
            }
            catch (Exception ex)
            {
                // Reports the assembly name, declaring type, method name and message through the
                // shared handler instead of rethrowing; the other catches in this class use this
                // pattern or a DXMessageBox with the view name.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region Data
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the view for a yes/no answer before navigation
        /// continues.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation;
        #endregion


        #region Commands

        /// <summary>
        /// Starts the first asynchronous load before wiring the commands; its result arrives later
        /// through PropertiesGetAllCompleted, which clears isBusy.
        /// </summary>
        public PropertyViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // Also creates the agent, so Agent is set before any command can call it.
                RefreshProperties();

                bbtnAddProperties = new DelegateCommand<Object>(this.bbtnAddPropertiesFun);
                bbtnDeleteProperties = new DelegateCommand<Object>(this.bbtnDeletePropertiesFun);
                bbtnEditProperties = new DelegateCommand<Object>(this.bbtnEditPropertiesFun);
                btnRefresh = new DelegateCommand(this.btnRefreshPropertiesFun);
                
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(OncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(onCmdFocusedRowChanged);
                cmdKeyDown = new RelayCommand<KeyEventArgs>(OncmdKeyDown);
                cmdgrdPropertiesShownEditor = new RelayCommand<EditorEventArgs>(oncmdgrdPropertiesShownEditor);
                cmdInitNewRow = new RelayCommand<InitNewRowEventArgs>(OncmdInitNewRow);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdMouseRightButtonUp = new DelegateCommand<Object>(oncmdMouseRightButtonUp);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Chooses insert or update from the mode flags. A failed required-field check marks the
        /// row invalid, shows a prompt and returns early, which skips resetting CanEditColumn so
        /// the user can correct the row. A valid row is inserted after confirmation, or taken back
        /// out of the collection if declined. In edit mode, a declined update reloads the list.
        /// </summary>
        private void OncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlProperties _dbmlPropertyRowObj;
                    if (btnAdd)
                    {
                        // The new-item row has a negative handle, so in add mode rows that already
                        // exist are not validated or sent.
                        if (obj.RowHandle < 0)
                        {
                            _dbmlPropertyRowObj =(dbmlProperties)obj.Row;
                            _dbmlPropertyRowObj.UpdateDate = DateTime.Now;
                            // PropertyTypeId is rejected both when null and when 0.
                            if (_dbmlPropertyRowObj.PropertyTypeId == 0 || _dbmlPropertyRowObj.PropertyTypeId == null)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Property Type Id\".");
                                return;
                            }
                            else if (_dbmlPropertyRowObj.PropertyType == null)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Property Type\".");
                                return;
                            }
                            else if (_dbmlPropertyRowObj.Property == null)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please enter \"Property\".");
                                return;
                            }
                            else
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == System.Windows.MessageBoxResult.Yes)
                                {
                                    Agent.PropertiesInsert(_dbmlPropertyRowObj, new EventHandler<PropertiesInsertCompletedEventArgs>(PropertiesInsertCompleted));
                                }
                                else
                                {
                                    // Declining an insert removes the row the grid added to the
                                    // bound collection; nothing is sent to the service.
                                    objDbmlProperties.Remove(_dbmlPropertyRowObj);
                                }
                            }
                        }
                    }
                    else if (btnEdit)
                    {
                        _dbmlPropertyRowObj = (dbmlProperties)obj.Row;
                        if (commonStatic.MessageBoxConfirmation("Do you want to Update") == System.Windows.MessageBoxResult.Yes)
                        {
                            Agent.PropertiesEdit(_dbmlPropertyRowObj, new EventHandler<PropertiesEditCompletedEventArgs>(PropertiesEditCompleted));
                        }
                        else
                        {
                            // A declined update reloads everything from the service, so the edited
                            // row object is replaced by the stored values.
                            Agent.PropertiesGetAll(new EventHandler<PropertiesGetAllCompletedEventArgs>(PropertiesGetAllCompleted));
                        }
                    }
                }
                // Reached after an insert or update was sent or declined, and also when neither
                // mode flag is set; only the validation returns above skip it.
                CanEditColumn = false;
            }
            catch (Exception ex)
            {
                
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }
        
        /// <summary>
        /// Escape here only turns editing off and leaves the mode flags set. F5 reloads through a
        /// new agent, and the load count then moves past one, e.g. to "2 of 1".
        /// </summary>
        private void OncmdKeyDown(KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    CanEditColumn = false;
                }
                if (e.Key == Key.F5)
                {
                    RefreshProperties();
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }

        /// <summary>
        /// Ends add or edit mode only when focus moves to a row with a different PropertyId. A null
        /// row counts as 0: moving from id 5 to id 7 ends the mode, while moving between rows with
        /// equal ids, or between a null row and a row whose id is 0, keeps it.
        /// </summary>
        private void onCmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                Int32 intOldRowValue = 0, intNewRowValue = 0;
                dbmlPropertyRow = (dbmlProperties)obj.NewRow;
                dbmlProperties dbmlNewRow = (dbmlProperties)obj.NewRow;
                dbmlProperties dbmlOldRow = (dbmlProperties)obj.OldRow;

                if (dbmlNewRow != null)
                {
                    intNewRowValue = dbmlNewRow.PropertyId;
                }

                if (dbmlOldRow != null)
                {
                    intOldRowValue = dbmlOldRow.PropertyId;
                }
            
                if (intOldRowValue != intNewRowValue)
                {
                    CanEditColumn = false;
                    btnAdd = btnEdit = false;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }

        /// <summary>
        /// Reads the focused row's PropertyTypeId from the grid that hosts the shown editor; if
        /// e.Source.Parent is not a GridControl, the cast throws into the catch.
        /// </summary>
        private void oncmdgrdPropertiesShownEditor(EditorEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    GridControl grid = (GridControl)e.Source.Parent;
                    object PropertyTypeId = grid.GetFocusedRowCellValue("PropertyTypeId");
                    if (PropertyTypeId != null)
                    {
                        Int32 PropTypeId = Convert.ToInt32(PropertyTypeId);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        private void OncmdInitNewRow(InitNewRowEventArgs obj)
        {
        }

        /// <summary>
        /// Escape cancels any add or edit by clearing both flags and reloading the list from the
        /// service. Return commits the editor only on the PropertyHindi column of the last visible
        /// row; with 8 visible rows, only handle 7 qualifies. This needs propGrd, so Return does
        /// nothing before Add or Edit has run.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    btnEdit = btnAdd = false;
                    CanEditColumn = false;
                    Agent.PropertiesGetAll(new EventHandler<PropertiesGetAllCompletedEventArgs>(PropertiesGetAllCompleted));
                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["PropertyHindi"])
                        {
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
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Sets the two visibility flags for the clicked object. During add or edit it hides both
        /// and turns editing back on. Otherwise only an object whose runtime type name is exactly
        /// "GridControl" is handled: Add is always shown, and IsVisibleOther only when the focused
        /// handle is 0 or more, which is a data row and not a negative special handle.
        /// </summary>
        private void oncmdMouseRightButtonUp(Object obj)
        {
            try
            {
                if (obj != null)
                {
                    System.Type Type = obj.GetType();
                    if (btnAdd || btnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        CanEditColumn = true;
                    }
                    else
                    {
                        if (Type.Name == "GridControl")
                        {
                            GridControl Grd = (GridControl)obj;
                            if (Grd != null)
                            {
                                if (Grd.View.FocusedRowHandle >= 0)
                                {
                                    IsVisibleOther = true;
                                    IsVisibleAdd = true;
                                }
                                else
                                {
                                    IsVisibleOther = false;
                                    IsVisibleAdd = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand bbtnAddProperties { get; private set; }
        /// <summary>
        /// Captures the grid for the later callbacks, moves focus to the new-item row on the second
        /// column, switches to add mode and opens the editor. Validating that row later therefore
        /// takes the insert path.
        /// </summary>
        private void bbtnAddPropertiesFun(Object objparameter)
        {
            try
            {
                GridControl Grd = (GridControl)objparameter;
                propGrd = (GridControl)objparameter;
                dbmlProperties _Newrow = (dbmlProperties)Grd.View.FocusedRowData.Row;
                Grd.CurrentColumn = Grd.Columns[1];
                Grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;

                btnAdd = true;
                btnEdit = false;
                CanEditColumn = true;

                Grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        public ICommand bbtnDeleteProperties { get; private set; }
        /// <summary>
        /// Deletes the first selected item after confirmation. The parameter must be an
        /// ObservableCollection&lt;Object&gt;: any other type gives the copy constructor null, and
        /// an empty selection leaves _Newrow null. Both cases throw into the catch.
        /// </summary>
        public void bbtnDeletePropertiesFun(Object objparameter)
        {
            try
            {
                if (objparameter != null)
                {
                    ObservableCollection<Object> objsetRowsdbmlProperties = new ObservableCollection<Object>(objparameter as ObservableCollection<Object>);
                    dbmlProperties _Newrow = (dbmlProperties)objsetRowsdbmlProperties.FirstOrDefault<Object>();
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                    {
                        Agent.PropertiesDelete(_Newrow.PropertyId, new EventHandler<PropertiesDeleteCompletedEventArgs>(PropertiesDeleteCompleted));
                        // Lowered by one as soon as the request is sent, before the reply and
                        // whatever its status, e.g. 4 becomes 3; the next reload refocuses that
                        // handle.
                        intRowHandle -= 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand bbtnEditProperties { get; private set; }
        /// <summary>
        /// Captures the grid and saves its focused handle so that PropertiesEditCompleted and later
        /// reloads can return focus there. It then switches to edit mode and opens the editor on
        /// the current cell.
        /// </summary>
        private void bbtnEditPropertiesFun(Object objparameter)
        {
            try
            {
                GridControl Grd = (GridControl)objparameter;
                propGrd = (GridControl)objparameter;
                intRowHandle = propGrd.View.FocusedRowHandle;
                CanEditColumn = true;
                btnAdd = false;
                btnEdit = true;
                Grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand btnRefresh { get; private set; }
        private void btnRefreshPropertiesFun()
        {
            try
            {
                RefreshProperties();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Creates a new agent every time before it asks for the full list;
        /// PropertiesGetAllCompleted handles the reply.
        /// </summary>
        private void RefreshProperties()
        {
            try
            {
                Agent = new MasterWCFagent();
                Agent.PropertiesGetAll(new EventHandler<PropertiesGetAllCompletedEventArgs>(PropertiesGetAllCompleted));
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// StatusId 1 counts as success here and in the other callbacks. On success the list
        /// returned by the service replaces the bound collection; otherwise the returned Status
        /// text is shown.
        /// </summary>
        private void PropertiesDeleteCompleted(object sender, PropertiesDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties _objReturndbmlProperties = (returndbmlProperties)e.Result;
                if (_objReturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    objDbmlProperties = _objReturndbmlProperties.objdbmlProperties;
                }
                else
                {
                    commonStatic.MessageBoxError(_objReturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// On success it turns editing off and refocuses the handle saved by the Edit command. The
        /// edited rows stay in place because no reload follows.
        /// </summary>
        private void PropertiesEditCompleted(object sender, PropertiesEditCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties _objReturndbmlProperties = (returndbmlProperties)e.Result;
                if (_objReturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    CanEditColumn = false;
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(_objReturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// On success it focuses the last row, e.g. handle 11 when there are 12 items, and turns
        /// editing off. The inserted row is already in the collection through the grid's new-item
        /// row, so no reload follows.
        /// </summary>
        private void PropertiesInsertCompleted(object sender, PropertiesInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties _objReturndbmlProperties = (returndbmlProperties)e.Result;
                if (_objReturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    propGrd.View.FocusedRowHandle = objDbmlProperties.Count - 1;
                    CanEditColumn = false;
                }
                else
                {
                    commonStatic.MessageBoxError(_objReturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On success it replaces the collection, counts the load for CheckPlWait and, once a grid
        /// has been captured, refocuses intRowHandle, which starts at 0, the first row.
        /// </summary>
        private void PropertiesGetAllCompleted(object sender, PropertiesGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties _objReturndbmlProperties = (returndbmlProperties)e.Result;
                if (_objReturndbmlProperties.objdbmlStatus.StatusId == 1)
                {
                    objDbmlProperties = _objReturndbmlProperties.objdbmlProperties;

                    intCountLookupData += 1;
                    CheckPlWait();

                    if (propGrd!=null)
                        propGrd.View.FocusedRowHandle = intRowHandle;
                }
                else
                {
                    commonStatic.MessageBoxError(_objReturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdMouseRightButtonUp { get; private set; }
        #endregion


        #region INavigationAware

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set 
            { 
                _confirmNavigation = value; 
                RaisePropertyChanged(() => ConfirmNavigation); 
            }
        }

        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        #region IConfirmNavigationRequest Members

        /// <summary>
        /// With ConfirmNavigation off, the callback gets true at once. Otherwise the view is asked
        /// through the interaction request, and navigation waits until the callback gets the user's
        /// Confirmed answer.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            try
            {
                if (!ConfirmNavigation)
                {
                    continuationCallback(true);
                }
                else
                {
                    navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }

        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Prism reuses this instance for every navigation to the view, so the loaded rows,
            // mode flags and saved handle carry over between visits.
            return true; // always reuse
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Sets the title from the business process named by the BusinessProcessId parameter. The
        /// id is converted to int for each item compared until a match is found. A non-numeric id,
        /// or an id with no match that leaves CurrentItem null, throws into the catch and leaves
        /// the title unchanged.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                String id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                    RaisePropertyChanged("CurrentItem");
                    lblTitle = CurrentItem.BusinessProcessName;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }

        #endregion

        #endregion
    }
}
