/*
 * Backs a grid screen for keeping commodity master records, with units of measure loaded alongside
 * for the same view. The constructor starts asynchronous get-all calls through the WCF service
 * agent, and their completion callbacks fill the bound collections and clear isBusy. Add and edit
 * commands capture the GridControl and open an editor. Row validation checks the code and name
 * fields, then asks for confirmation and sends an insert or edit request. The service callbacks
 * update a second, global copy of the list and copy it back into the bound list.
 * objdbmlGlobalCommodityRow carries the row from each save or delete request to its callback, so a
 * second request sent before the first completes replaces it.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MasterModule.Services;
using Common;
using Common.ServiceAgent;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
namespace MasterModule.ViewModels
{
    public class CommodityViewModel : VMbase,  IConfirmNavigationRequest
    {
        #region Variables
        #region Variables For Navigation Management
        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the view for a yes/no dialog; the view reaches
        /// it through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        #endregion Variables For Navigation Management
        /// <summary>
        /// Mode flags: the add command sets blnAdd, the edit command sets blnEdit, and moving focus
        /// to a row with a different CommodityId clears both.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;

        /// <summary>
        /// Module name that the validation and focus handlers put into their error message boxes.
        /// </summary>
        private string _strModuleViewName = "CommodityViewModel";
        /// <summary>
        /// Grid taken from the add or edit command parameter; SetFocusedGridColumn works on it, so
        /// focusing a column during validation needs one of those commands to have run first.
        /// </summary>
        private GridControl _Propgrd;
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        /// <summary>
        /// Row handle that was focused when add or edit began; delete lowers it by one as soon as a
        /// deletion is requested.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        /// <summary>
        /// Service agent for every commodity and UOM call; each call takes a callback that runs
        /// when the asynchronous reply arrives.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Id that CommodityRefresh matches when replacing or removing an entry in
        /// objGlobeldbmlCommodityList.
        /// </summary>
        private int intCommodityId = 0;
        #endregion

        #region Properties
        #region NavigationManagement
        /// <summary>
        /// Filled from the BusinessProcessId navigation parameter in OnNavigatedTo.
        /// </summary>
        private int _businessProcessId;
        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation go ahead without asking.
        /// </summary>
        private bool _confirmNavigation;
        #endregion NavigationManagement

        /// <summary>
        /// Toolbar commands; the constructor creates add, edit, delete and refresh as
        /// DelegateCommands taking the GridControl (add, edit), the selected items (delete) or any
        /// non-null object (refresh).
        /// </summary>
        public ICommand cmdAddDM { get; private set; }
        public ICommand cmdEditDM { get; private set; }
        public ICommand cmdDeleteDM { get; private set; }
        
        public ICommand cmdAddCM { get; private set; }
        public ICommand cmdEditCM { get; private set; }
        public ICommand cmdDeleteCM { get; private set; }
        public ICommand cmdRefreshDM { get; private set; }
        #region Command
        /// <summary>
        /// Grid event commands; the constructor wires cmdValidateRow and cmdFocusedRowChanged to
        /// their handlers.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<InitNewRowEventArgs> cmdInitNewRow { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }

        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownUp { get; private set; }

        #endregion
        #region Collections
        /// <summary>
        /// Items shown in the grid; load callbacks replace it, and after saves or deletes it is
        /// rebuilt by copying from the global list.
        /// </summary>
        ObservableCollection<dbmlCommodity> _objdbmlCommodityList = new ObservableCollection<dbmlCommodity>();
        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get { return _objdbmlCommodityList; }
            set
            {
                _objdbmlCommodityList = value;
                RaisePropertyChanged("objdbmlCommodityList");
            }
        }
        /// <summary>
        /// Copy of the last saved state. Insert and delete callbacks change it and then copy it
        /// into the bound list, and a declined insert or update copies it back over the bound list
        /// to drop the user's changes.
        /// </summary>
        ObservableCollection<dbmlCommodity> _objdbmlGlobalCommodityList = new ObservableCollection<dbmlCommodity>();
        public ObservableCollection<dbmlCommodity> objdbmlGlobalCommodityList
        {
            get { return _objdbmlGlobalCommodityList; }
            set
            {
                _objdbmlGlobalCommodityList = value;
                RaisePropertyChanged("objdbmlGlobalCommodityList");
            }
        }
        /// <summary>
        /// New item created by the add command; both duplicate checks exclude its CommodityId, and
        /// the name check in validation reads its Commodity value.
        /// </summary>
        dbmlCommodity _objdbmlCommodityRow;
        public dbmlCommodity objdbmlCommodityRow
        {
            get { return _objdbmlCommodityRow; }
            set
            {
                _objdbmlCommodityRow = value;
                RaisePropertyChanged("objdbmlCommodityRow");
            }
        }
        /// <summary>
        /// Row handed from a save or delete request to its completion callback, which uses it to
        /// update the global list.
        /// </summary>
        dbmlCommodity _objdbmlGlobalCommodityRow;
        public dbmlCommodity objdbmlGlobalCommodityRow
        {
            get { return _objdbmlGlobalCommodityRow; }
            set
            {
                _objdbmlGlobalCommodityRow = value;
                RaisePropertyChanged("objdbmlGlobalCommodityRow");
            }
        }

        /// <summary>
        /// Working list for CommodityRefresh, the only method here that reads or changes it.
        /// </summary>
        ObservableCollection<dbmlCommodity> _objGlobaldbmlCommodityList = new ObservableCollection<dbmlCommodity>();
        public ObservableCollection<dbmlCommodity> objGlobeldbmlCommodityList
        {
            get { return _objGlobaldbmlCommodityList; }
            set
            {
                _objGlobaldbmlCommodityList = value;
                RaisePropertyChanged("objGlobeldbmlCommodityList");
            }
        }

        /// <summary>
        /// Units of measure, replaced by UOMGetAllCompleted.
        /// </summary>
        ObservableCollection<dbmlUOM> _objdbmlUOMList = new ObservableCollection<dbmlUOM>();
        public ObservableCollection<dbmlUOM> objdbmlUOMList
        {
            get { return _objdbmlUOMList; }
            set
            {
                _objdbmlUOMList = value;
                RaisePropertyChanged("objdbmlUOMList");
            }
        }
        #endregion
        /// <summary>
        /// Every assignment in this class sets it to false, each time in a callback's finally
        /// block, so it drops whether the load succeeded or threw.
        /// </summary>
        bool _isBusy = false;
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
        /// Grid edit switch: add and edit turn it on; finishing validation or moving focus to
        /// another record turns it off.
        /// </summary>
        bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }
        #endregion Properties

        /// <summary>
        /// Builds the commands and starts both loads; the collections stay empty until the
        /// callbacks run. Setup errors are shown in a message box instead of being thrown, which
        /// can leave a partly built view model.
        /// </summary>
        public CommodityViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                cmdAddDM = new DelegateCommand<object>(oncmdAddDM);
                cmdDeleteDM = new DelegateCommand<object>(oncmdDeleteDM);
                cmdEditDM = new DelegateCommand<object>(oncmdEditDM);
                cmdRefreshDM = new DelegateCommand<object>(oncmdRefereshDM);
                #region Events
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                #region Event SuBscribe

                // The two requests run at the same time; they may complete in either order, and
                // each callback clears isBusy on its own.
                Agent.CommodityGetAll(CommodityGetAllCompleted);
                Agent.UOMGetAll(UOMGetAllCompleted);
                AllowGridEdit = false;
                #endregion Event SuBscribe
                #endregion Events
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        #region Events
        #region UOMGetAll
        /// <summary>
        /// Replaces the UOM list with the service result; a null result throws inside the try and
        /// is reported.
        /// </summary>
        private void UOMGetAllCompleted(object sender, UOMGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUOM objReturndbml = e.Result;
                objdbmlUOMList = objReturndbml.objdbmlUOM;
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
        #region CommandEvents
        /// <summary>
        /// The parameter must be the GridControl. This remembers the focused row, moves focus to
        /// the grid's new-item row, turns editing on and opens the editor in the Code column.
        /// </summary>
        private void oncmdAddDM(object objparameter)
        {
            try
            {
                objdbmlCommodityRow = new dbmlCommodity();
                var propGrd = (GridControl)objparameter;
                this.propGrd = propGrd;
                intRowHandle = this.propGrd.View.FocusedRowHandle;
                // Index 1 is chosen first, then replaced by the Code column below before the
                // editor opens.
                this.propGrd.CurrentColumn = this.propGrd.Columns[1];
                // DevExpress's new-item row handle is negative, which is how validation later
                // treats the row as an insert.
                this.propGrd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;

                blnAdd = true;
                blnEdit = false;


                this.propGrd.CurrentColumn = this.propGrd.Columns["Code"];
                this.propGrd.View.ShowEditor();
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }
        /// <summary>
        /// Keeps the focused existing row, turns editing on and opens the editor in the first
        /// column; since the handle is not negative, validation later sends an update.
        /// </summary>
        private void oncmdEditDM(object objparameter)
        {
            try
            {
                var propGrd = (GridControl)objparameter;
                this.propGrd = propGrd;
                intRowHandle = this.propGrd.View.FocusedRowHandle;
                AllowGridEdit = true;



                this.propGrd.CurrentColumn = this.propGrd.Columns[0];

                this.propGrd.View.ShowEditor();

                blnAdd = false;
                blnEdit = true;
            }
            catch (Exception ex) { ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// The parameter is expected to be the grid's selected items as an ObservableCollection of
        /// object. Only the first item is deleted. Any other type makes the cast yield null and the
        /// collection constructor throw. An empty selection throws when CommodityId is read after
        /// confirmation. Both cases end in the catch.
        /// </summary>
        public void oncmdDeleteDM(object objparameter)
        {
            try
            {
                if (objparameter != null)
                {
                    ObservableCollection<object> items = new ObservableCollection<object>(objparameter as ObservableCollection<object>);
                    dbmlCommodity objDelete = (dbmlCommodity)items.FirstOrDefault();

                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        // Stored so that CommodityDeleteCompleted knows which entry to drop from
                        // the global list.
                        objdbmlGlobalCommodityRow = objDelete;
                        Agent.CommodityDelete(objDelete.CommodityId, CommodityDeleteCompleted);
                        // Lowered when the request is sent, before the service confirms success.
                        intRowHandle--;
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Reloads from the service when given any non-null parameter; the global list is left as
        /// it is because the get-all callback only seeds it when it is empty.
        /// </summary>
        private void oncmdRefereshDM(object obj)
        {
            try
            {
                if (obj != null)
                    Agent.CommodityGetAll(CommodityGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
        #region RepositoryEvents
        /// <summary>
        /// Moves focus to the named column and opens its editor on the grid captured by add or
        /// edit.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// Checks run in order: code present, code unique, name present, name unique,
        /// local-language name present. The first failure shows a message, marks the row invalid
        /// and returns while editing stays on, so the user can correct it. A row that passes goes
        /// to insert when its handle is negative and to update otherwise, each only after
        /// confirmation.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {

                    var row = (dbmlCommodity)obj.Row;

                    if (row != null)
                    {
                        // Stamped before the checks, so a row that fails them still carries the
                        // new update user and time.
                        row.UpdateId = SecurityInfoClient.UserId;
                        row.UpdateDate = DateTime.Now;

                        // Checks for both null and empty, since either means no code was typed.
                        string strCode = Convert.ToString(row.Code);
                        if (strCode == null || strCode == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            SetFocusedGridColumn("Code");                            
                            obj.IsValid = false;
                            return;
                        }
                        // Compared case-insensitively; for example, an existing code "ab" with id
                        // 5 and a typed "AB" while objdbmlCommodityRow has id 0 counts as a
                        // duplicate.
                        if (CommoditCodeDuplicacy(strCode))
                        {
                            commonStatic.MessageBoxInformation("Duplicate Code not allowed");
                            SetFocusedGridColumn("Code");                            
                            obj.IsValid = false;
                            return;
                        }

                        // The name is read from objdbmlCommodityRow, the item created by the add
                        // command, not from the validated row.
                        string strCommodity = objdbmlCommodityRow.Commodity;
                        if (string.IsNullOrEmpty(strCommodity))
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Commodity Name English\".");
                            SetFocusedGridColumn("Commodity");                            
                            obj.IsValid = false;
                            return;
                        }

                        // Unlike the other failures, this one does not move focus to a column.
                        if (CommodityDuplicacy(strCommodity))
                        {
                            commonStatic.MessageBoxInformation("Duplicate Commodity Name not allowed");
                            obj.IsValid = false;
                            return;
                        }

                        //commodityHindi
                        if (row.CommodityLL == null || row.CommodityLL == string.Empty)
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Commodity Name Hindi\".");
                            SetFocusedGridColumn("CommodityLL");
                            
                            obj.IsValid = false;
                            return;
                        }

                        // A negative handle means the grid's new-item row from add; existing rows
                        // have handles of zero or more.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
                            {

                                row.CreateId = SecurityInfoClient.UserId;
                                row.CreateDate = DateTime.Now;
                                row.RecordMode = 1;

                                // Remembered so that CommodityInsertCompleted can set the new id
                                // on it and append it to the global list.
                                objdbmlGlobalCommodityRow = row;
                                Agent.CommodityInsert(row, CommodityInsertCompleted);
                            }
                            else
                            {
                                // Declining copies the global list back over the bound list,
                                // discarding the unsaved row.
                                GeneralColl<dbmlCommodity>.CopyCollection(objdbmlGlobalCommodityList, objdbmlCommodityList);
                            }


                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                // Remembered so that CommodityEditCompleted can replace this
                                // record in the global list.
                                objdbmlGlobalCommodityRow = row;
                                Agent.CommodityEdit(row, CommodityEditCompleted);
                            }
                            else
                            {
                                // Declining copies the global list back over the bound list,
                                // undoing the grid edits.
                                GeneralColl<dbmlCommodity>.CopyCollection(objdbmlGlobalCommodityList, objdbmlCommodityList);
                            }

                        }

                    }
                    // Reached after a confirmed or declined save, or when the row is null; failed
                    // checks return before this, so editing stays on for them.
                    AllowGridEdit = false;
                }

            }
            catch (Exception ex)
            {
                {
                    // Unlike most handlers here, this shows the message box directly and includes
                    // the module name.
                    DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
                }
            }
        }
        /// <summary>
        /// Returns true when another item in the bound list has the same name, ignoring case, and a
        /// different CommodityId than objdbmlCommodityRow. An exception is reported and the method
        /// returns false, so validation then goes on.
        /// </summary>
        private bool CommodityDuplicacy(string strDes)
        {
            bool ret = false;
            try
            {
                var qur = new ObservableCollection<dbmlCommodity>(objdbmlCommodityList.Where(t => t.Commodity.ToUpper() == strDes.ToUpper() && t.CommodityId != objdbmlCommodityRow.CommodityId));

                if (qur != null && qur.Count > 0)
                {
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Same test as CommodityDuplicacy, applied to Code: a case-insensitive match with a
        /// different id returns true, and an exception is reported with false returned.
        /// </summary>
        private bool CommoditCodeDuplicacy(string strCode)
        {
            bool ret = false;
            try
            {
                var qur = new ObservableCollection<dbmlCommodity>(objdbmlCommodityList.Where(t => t.Code.ToUpper() == strCode.ToUpper() && t.CommodityId != objdbmlCommodityRow.CommodityId));               
                if (qur != null && qur.Count > 0)
                {
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Compares the CommodityIds of the old and new focused rows, using 0 for a missing row.
        /// For example, moving from id 3 to id 7 turns editing off and clears both flags, while
        /// moving between two rows that both give 0 leaves them unchanged.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int PreviousHandle = 0, CurrentHandle = 0;
                var NewRow = (dbmlCommodity)obj.NewRow;
                var OldRow = (dbmlCommodity)obj.OldRow;
                if (NewRow != null)
                {
                    CurrentHandle = NewRow.CommodityId;
                }
                if (OldRow != null)
                {
                    PreviousHandle = OldRow.CommodityId;
                }

                if (PreviousHandle != CurrentHandle)
                {
                    AllowGridEdit = false;
                    blnEdit = false;
                    blnAdd = false;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("There is some Error in " + MethodBase.GetCurrentMethod().Name.ToString() + " - " + _strModuleViewName + " Exception is - " + ex.Message.ToString(), "Error");
            }
        }

        /// <summary>
        /// Removes every global entry whose id matches, so duplicate ids all go; a null argument
        /// does nothing. The matches are collected into a list first, so removal does not change
        /// the sequence being enumerated.
        /// </summary>
        private void RemoveFromLocalList(dbmlCommodity objdbmlCommodity)
        {
            if (objdbmlCommodity != null)
            {
                var reults = objdbmlGlobalCommodityList.Where(t => t.CommodityId == objdbmlCommodity.CommodityId).ToList();
                foreach (var item in reults)
                {
                    objdbmlGlobalCommodityList.Remove(item);
                }
            }
        }
        /// <summary>
        /// When the global list has entries, this adds a new dbmlCommodity, filled by CopyObject,
        /// for each source item whose id is missing; otherwise it replaces the global list with a
        /// new collection copied from the bound list. After an edit, for example, global ids
        /// {1,2,3} with 2 removed become {1,3} and then {1,3,2}, so the edited record moves to the
        /// end.
        /// </summary>
        private void FillLocalList(ObservableCollection<dbmlCommodity> objdbmlCommodity)
        {
            if (objdbmlGlobalCommodityList != null && objdbmlGlobalCommodityList.Count > 0)
            {
                foreach (var item in objdbmlCommodity)
                {
                    var results = new ObservableCollection<dbmlCommodity>(objdbmlGlobalCommodityList.Where(t => t.CommodityId == item.CommodityId));

                    if (results.Count == 0)
                    {
                        dbmlCommodity objTemp = new dbmlCommodity();
                        GeneralColl<dbmlCommodity>.CopyObject(item, objTemp);
                        objdbmlGlobalCommodityList.Add(objTemp);
                    }
                }
            }
            else
            {
                objdbmlGlobalCommodityList = new ObservableCollection<dbmlCommodity>();
                GeneralColl<dbmlCommodity>.CopyCollection(objdbmlCommodityList, objdbmlGlobalCommodityList);
            }
        }
        #endregion
        #region Service Callback

        #region Insert
        /// <summary>
        /// A StatusId of 1 means success: the new id comes from the returned primary key, the row
        /// is appended to the global list, and the global list is copied into the bound list. Any
        /// other status shows the server's text.
        /// </summary>
        private void CommodityInsertCompleted(object sender, CommodityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlGlobalCommodityRow.CommodityId = objReturndbml.objPKTable.PKTableId;

                    objdbmlGlobalCommodityList.Add(objdbmlGlobalCommodityRow);
                    GeneralColl<dbmlCommodity>.CopyCollection(objdbmlGlobalCommodityList, objdbmlCommodityList);

                    commonStatic.MessageBoxInformation("Record Saved Successfully");

                }
                else
                {
                    commonStatic.MessageBoxInformation(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region Edit
        /// <summary>
        /// On success, the edited record is removed from the global list and added back from the
        /// bound list through FillLocalList; the bound list itself is not copied over again.
        /// </summary>
        private void CommodityEditCompleted(object sender, CommodityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    
                    RemoveFromLocalList(objdbmlGlobalCommodityRow);
                    FillLocalList(objdbmlCommodityList);
                    commonStatic.MessageBoxInformation("Record Updated Successfully.");
                }
                else
                {
                    commonStatic.MessageBoxInformation(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// On success, the record is removed from the global list and the result is copied into the
        /// bound list; a failure shows an error box, while insert and edit use an information box.
        /// </summary>
        private void CommodityDeleteCompleted(object sender, CommodityDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlStatus objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    
                    RemoveFromLocalList(objdbmlGlobalCommodityRow);
                    GeneralColl<dbmlCommodity>.CopyCollection(objdbmlGlobalCommodityList, objdbmlCommodityList);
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
        #endregion

        #region GetAll
        /// <summary>
        /// On success, replaces the bound list with the returned items; the global list is left
        /// unchanged.
        /// </summary>
        private void CommodityGetByCommodityIdCompleted(object sender, CommodityGetByCommodityIdCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    objdbmlCommodityList = objReturndbml.objdbmlCommodity;
                    
                }
                else
                {
                    commonStatic.MessageBoxInformation(objReturndbml.objdbmlStatus.Status);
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
        /// Replaces the bound list and seeds the global list only when it is empty, so later
        /// refreshes leave the saved-state copy as it is.
        /// </summary>
        private void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity objReturndbml = e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {

                    objdbmlCommodityList = objReturndbml.objdbmlCommodity;
                    if (objdbmlGlobalCommodityList == null || objdbmlGlobalCommodityList.Count <= 0)
                    {
                        GeneralColl<dbmlCommodity>.CopyCollection(objdbmlCommodityList, objdbmlGlobalCommodityList);
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation(objReturndbml.objdbmlStatus.Status);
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
        /// Applies the flags in order add, edit, delete, refresh to objGlobeldbmlCommodityList,
        /// then copies it into the bound list. A failed status shows an error, but the steps still
        /// run. A null result with any flag set throws; the catch clears isBusy and reports the
        /// error.
        /// </summary>
        private void CommodityRefresh(returndbmlCommodity objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            try
            {
                if (objReturndbml != null)
                {
                    if (objReturndbml.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    }
                }
                if (blnAdd == true)
                {
                    objGlobeldbmlCommodityList.Add(objReturndbml.objdbmlCommodity.FirstOrDefault());
                }
                if (blnEdit == true)
                {

                    // Replaces the record in place. For ids [4,7,9] with intCommodityId 7: the
                    // index is 1, removing gives [4,9], adding gives [4,9,7'], and Move(2,1) gives
                    // [4,7',9]. When no item matches, the index is -1 and RemoveAt throws into the
                    // catch.
                    var item2 = objGlobeldbmlCommodityList.FirstOrDefault(it => it.CommodityId == intCommodityId);
                    int index1 = objGlobeldbmlCommodityList.IndexOf(item2);

                    objGlobeldbmlCommodityList.RemoveAt(index1);
                    objGlobeldbmlCommodityList.Add(objReturndbml.objdbmlCommodity.FirstOrDefault());
                    objGlobeldbmlCommodityList.Move(objGlobeldbmlCommodityList.Count - 1, index1);
                }
                if (blnDelete == true)
                {

                    var item1 = objGlobeldbmlCommodityList.Where(it => it.CommodityId == intCommodityId).ToList();

                    foreach (dbmlCommodity item2 in item1)
                    {
                        objGlobeldbmlCommodityList.Remove(item2);
                    }
                }
                if (blnRefresh == true)
                {
                    if (objGlobeldbmlCommodityList != null)
                    {
                        // The old instance is emptied before the reference is replaced, so
                        // anything still bound to it sees an empty list.
                        objGlobeldbmlCommodityList.Clear();
                        objGlobeldbmlCommodityList = objReturndbml.objdbmlCommodity;
                    }
                }

                ObservableCollection<dbmlCommodity> objdbmlGlobeldbmlCommodityRow = new ObservableCollection<dbmlCommodity>(objGlobeldbmlCommodityList.Where(t => t.CommodityId == intCommodityId));
                GeneralColl<dbmlCommodity>.CopyCollection(objGlobeldbmlCommodityList, objdbmlCommodityList);
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #endregion Service Calback
        #endregion

        #region Navigation Management
        /// <summary>
        /// Set in OnNavigatedTo from the business process titles.
        /// </summary>
        public string ViewTitle { get { return _ViewTitle; } set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); } }
        private string _ViewTitle = "";
        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged<int>(() => BusinessProcessId);
            }
        }
        public IInteractionRequest NavigationInteractionRequest { get { return navigationInteractionRequest; } }
        public bool ConfirmNavigation
        {
            get
            {
                return _confirmNavigation;
            }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged<bool>(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// When ConfirmNavigation is false, navigation continues at once; otherwise the dialog is
        /// raised and navigation waits until the user's choice is passed to the callback.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }
        /// <summary>
        /// Returning true makes Prism reuse this instance for each navigation to the view instead
        /// of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// A parameter that is not a number makes TryParse leave 0, but the lookup's
        /// Convert.ToInt32 then throws. An id with no matching business process leaves CurrentItem
        /// null, and reading its titles throws. This method has no try block.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int businessProcessId;
                Int32.TryParse(id, out businessProcessId);

                BusinessProcessId = businessProcessId;
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title rule: when both titles exist, the result is "Hindi / English", for example
                // "X / Y"; otherwise it is whichever one exists; when neither exists,
                // BusinessProcessName is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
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
            }
        }
        #endregion Navigation Management
    }
}
