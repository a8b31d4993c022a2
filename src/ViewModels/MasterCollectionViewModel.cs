/*
 * Manages a grid of master-collection records for one business process. OnNavigatedTo reads the
 * process id, sets the title and column visibility, and starts an async load through the WCF
 * agent. The user adds or edits rows in place; oncmdValidateRow checks each committed row, then
 * sends an insert or update, while oncmdDelete sends a delete. Completion callbacks pass the
 * result to Refresh, which patches the working copy objGLobalListdbmlMastersCollection and copies
 * it back into the bound objListdbmlMastersCollection. The flags bbtnAdd, bbtnEdit, IsOperation
 * and AllowGridEdit carry the add/edit mode between handlers, and propGrd must first be captured
 * by oncmdAdd or oncmdEdit before SetFocusedGridColumn or Refresh can use the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// Takes part in Prism navigation: IsNavigationTarget decides whether an existing instance is
    /// reused for a business process, OnNavigatedTo loads its data, and ConfirmNavigationRequest
    /// can ask the user before leaving.
    /// </summary>
    public class MasterCollectionViewModel : VMbase, IConfirmNavigationRequest,INavigationAware
    {
        /// <summary>
        /// Every service call on this agent is asynchronous and takes a completion callback, so
        /// results arrive in the handlers under Operation Calling, not at the call site.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Created in the constructor and raised by ConfirmNavigationRequest; exposed to the view
        /// through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private ObservableCollection<dbmlMastersCollection> _objListdbmlMastersCollection;
        /// <summary>
        /// The list bound to the grid. A load replaces it wholesale and the setter raises a change
        /// notice; Refresh updates it in place through CopyCollection instead.
        /// </summary>
        public ObservableCollection<dbmlMastersCollection> objListdbmlMastersCollection
        {
            get { return _objListdbmlMastersCollection; }
            set
            {
                _objListdbmlMastersCollection = value;
                RaisePropertyChanged("objListdbmlMastersCollection");
            }
        }
        
        /// <summary>
        /// Working copy kept beside the bound list. It is initialised here so that CopyCollection
        /// and Refresh have a target before the first load completes. In every call in this class,
        /// the collection that was just updated is passed first.
        /// </summary>
        private ObservableCollection<dbmlMastersCollection> _objGLobalListdbmlMastersCollection = new ObservableCollection<dbmlMastersCollection>();
        public ObservableCollection<dbmlMastersCollection> objGLobalListdbmlMastersCollection
        {
            get { return _objGLobalListdbmlMastersCollection; }
            set
            {
                _objGLobalListdbmlMastersCollection = value;
                RaisePropertyChanged("objGLobalListdbmlMastersCollection");
            }
        }
        private dbmlMastersCollection _objGlobaldbmlMastersCollectionRow;
        /// <summary>
        /// Holds the row last passed through validation, which Refresh later appends or swaps in.
        /// Its setter raises no change notice, so nothing in the view follows it.
        /// </summary>
        public dbmlMastersCollection objGlobaldbmlMastersCollectionRow
        {
            get { return _objGlobaldbmlMastersCollectionRow; }
            set
            {
                _objGlobaldbmlMastersCollectionRow = value;
            }
        }
        private dbmlMastersCollection _dbmlMastersCollectionRow;
        /// <summary>
        /// The record the user is on. Focus changes and validation set it, and the duplicate checks
        /// skip any row that has its MastersCollectionId.
        /// </summary>
        public dbmlMastersCollection dbmlMastersCollectionRow
        {
            get { return _dbmlMastersCollectionRow; }
            set
            {
                _dbmlMastersCollectionRow = value;
                RaisePropertyChanged("dbmlMastersCollectionRow");
            }
        }
        private bool _blnIsVisibleAdd = true;
        /// <summary>
        /// Together with IsVisibleOther, this is set by oncmdMouseRightButtonUp to decide which
        /// context-menu entries appear.
        /// </summary>
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged("IsVisibleAdd");
            }
        }
        private bool _blnIsVisibleOther;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }
        private int _intbusinessProcessId;
        /// <summary>
        /// Comes from the BusinessProcessId navigation parameter. Loads, inserts and updates are
        /// scoped by it, and BPWiseColumnVisible and the Numeric1 check in validation both test it.
        /// </summary>
        public int intBusinessProcessId
        {
            get { return _intbusinessProcessId; }
            set
            {
                _intbusinessProcessId = value;
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Turned on by add, edit, or a right-click during add/edit. Turned off after a validation
        /// pass that reaches the end, when focus moves to a different record, and on Escape.
        /// </summary>
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }
        private bool _bbtnAdd = false;
        /// <summary>
        /// Add mode, set by oncmdAdd. Validation uses it to decide whether a duplicate blocks the
        /// row.
        /// </summary>
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");
            }
        }
        private bool _IsOperation = false;
        /// <summary>
        /// Set once a duplicate has blocked an add or edit. While it stays set, any later duplicate
        /// keeps the row invalid whatever the mode. Only Escape clears it.
        /// </summary>
        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged("IsOperation");
            }
        }            

        private bool _bbtnEdit = false;
        /// <summary>
        /// Edit mode, set by oncmdEdit. It mirrors bbtnAdd, and focus changes and Escape clear both
        /// together.
        /// </summary>
        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged("bbtnEdit");
            }
        }
        private int _intRowHandle = 0;
        /// <summary>
        /// Focused row handle saved when add or edit begins. Refresh refocuses it after a
        /// successful edit, and a confirmed delete lowers it by one.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
            }
        }
        private bool _isBusy = false;
        /// <summary>
        /// Starts true in the constructor and is cleared in the load callback's finally block, so
        /// the view stays busy until the first list arrives.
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
        private string _txtHeader;
        public string txtHeader
        {
            get { return _txtHeader; }
            set
            {
                _txtHeader = value;
                RaisePropertyChanged("txtHeader");
            }
        }
        private string _ViewTitle="";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }
        private string _strMessage;
        /// <summary>
        /// Holds the duplicate-code message written by MastersCodeDuplicacy. oncmdValidateRow shows
        /// it when a duplicate blocks the row.
        /// </summary>
        public string strMessage
        {
            get { return _strMessage; }
            set
            {
                _strMessage = value;
                RaisePropertyChanged("strMessage");
            }
        }
        private string _lblValidation;
        public string lblValidation
        {
            get { return _lblValidation; }
            set
            {
                _lblValidation = value;
                RaisePropertyChanged("lblValidation");
            }
        }
        
        DevExpress.Xpf.Grid.GridControl _Propgrd;
        /// <summary>
        /// The grid captured from the command parameter of add or edit. SetFocusedGridColumn,
        /// Refresh and the Return key handler all work on it.
        /// </summary>
        private DevExpress.Xpf.Grid.GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
              _Propgrd = value;       
            }
        }
        /// <summary>
        /// Compares codes case-insensitively by upper-casing both sides, against every row except
        /// those sharing the current row's id. For example, "ab" on id 7 clashes with "AB" on id 5
        /// but not with "AB" on id 7. On a hit it stores its message in strMessage instead of
        /// showing it and moves focus to the Code cell. If a row's Code is null, the comparison
        /// throws, the catch reports it, and the method returns false.
        /// </summary>
        private bool MastersCodeDuplicacy(string strCode)
        {
            bool blnDuplicate = false;
            try
            {
                ObservableCollection<dbmlMastersCollection> doubleEntries = new ObservableCollection<dbmlMastersCollection>(objListdbmlMastersCollection.Where(t => t.Code.ToUpper() == strCode.ToUpper() && t.MastersCollectionId != dbmlMastersCollectionRow.MastersCollectionId));
                if(doubleEntries!=null && doubleEntries.Count > 0)
                {
                    blnDuplicate = true;
                    strMessage = "Duplicate \"Code\" not Allowed";
                    SetFocusedGridColumn("Code");
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
            return blnDuplicate;
        }
        /// <summary>
        /// Works the same way on NameEnglish. Unlike the code check, it shows its message box right
        /// away on a hit before focusing the NameEnglish cell.
        /// </summary>
        private bool MastersNameDuplicacy(string strDes)
        {
            bool blnDuplicate = false;
            try
            {
                ObservableCollection<dbmlMastersCollection> doubleEntries = new ObservableCollection<dbmlMastersCollection>(objListdbmlMastersCollection.Where(t => t.NameEnglish.ToUpper() == strDes.ToUpper() && t.MastersCollectionId != dbmlMastersCollectionRow.MastersCollectionId));
                if (doubleEntries != null && doubleEntries.Count > 0)
                {
                    blnDuplicate = true;
                    Common.commonStatic.MessageBoxInformation("Duplicate \"English Name\" not Allowed");
                    SetFocusedGridColumn("NameEnglish");
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
            return blnDuplicate;
        }
        /// <summary>
        /// Applies the result of an insert, edit or delete to the lists; exactly one flag is true
        /// per call. A null result is ignored. A StatusId of 1 means success, and any other status
        /// has its Status text shown as an error, leaving the lists untouched.
        /// </summary>
        private void Refresh(returndbmlStatus objReturndbml,bool blnAdd,bool blnEdit,bool blnDelete)
        {
            try
            {
                dbmlMastersCollection objdbmlMastersCollection;
                int intCurrentPositiom;
                
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId == 1 && objReturndbml.objdbmlStatus.StatusId != null)
                {
                    if (blnAdd)
                    {
                        // The server returns the new primary key in objPKTable. It is written onto
                        // the validated row before that row is appended to the working copy.
                        objGlobaldbmlMastersCollectionRow.MastersCollectionId = objReturndbml.objPKTable.PKTableId;
                        objGLobalListdbmlMastersCollection.Add(objGlobaldbmlMastersCollectionRow);
                    }
                    if (blnEdit)
                    {
                        // The working copy is first resynced from the bound list. The updated row
                        // is then located by id so it keeps its place.
                        GeneralColl<dbmlMastersCollection>.CopyCollection(objListdbmlMastersCollection, objGLobalListdbmlMastersCollection);
                        objdbmlMastersCollection = objGLobalListdbmlMastersCollection.FirstOrDefault(it => it.MastersCollectionId == objGlobaldbmlMastersCollectionRow.MastersCollectionId);
                        intCurrentPositiom = objGLobalListdbmlMastersCollection.IndexOf(objdbmlMastersCollection);
                        objGLobalListdbmlMastersCollection.RemoveAt(intCurrentPositiom);
                        objGLobalListdbmlMastersCollection.Add(objGlobaldbmlMastersCollectionRow);
                        // The row is put back at its old index. For example, a row at index 3 of
                        // 10 is removed, appended at index 9, and moved back to 3.
                        objGLobalListdbmlMastersCollection.Move(objGLobalListdbmlMastersCollection.Count - 1, intCurrentPositiom);

                    }
                    if (blnDelete)
                    {
                        GeneralColl<dbmlMastersCollection>.CopyCollection(objListdbmlMastersCollection, objGLobalListdbmlMastersCollection);
                        // _intDeletedRowId was set by the delete callback lambda. Every row with
                        // that id is collected into a separate list first, so the collection is
                        // not changed while it is being enumerated.
                        List<dbmlMastersCollection> listToDelete = objGLobalListdbmlMastersCollection.Where(item1 => item1.MastersCollectionId == _intDeletedRowId).ToList();
                        foreach (dbmlMastersCollection item2 in listToDelete)
                            objGLobalListdbmlMastersCollection.Remove(item2);
                    }
                    // The patched working copy is copied back so the grid shows the change without
                    // reloading from the server.
                    GeneralColl<dbmlMastersCollection>.CopyCollection(objGLobalListdbmlMastersCollection, objListdbmlMastersCollection);
                    if (propGrd.View != null)
                    {
                    }
                    if (blnEdit)
                    {
                        // Restores focus to the handle saved when edit began, so the user stays on
                        // the row just updated.
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception es)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Puts the user on a failing cell by selecting the column by field name and opening its
        /// editor. It works on propGrd, so a grid must already have been captured.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

       
        /// <summary>
        /// Wires up the commands. The Prism DelegateCommands take the grid or sender as an untyped
        /// parameter, and the MvvmLight RelayCommands receive typed grid and key event args.
        /// </summary>
        private void OnLoad()
        {
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
        }

        /// <summary>
        /// Marks the view busy before the commands are created. Data is not loaded here; that waits
        /// for OnNavigatedTo.
        /// </summary>
        public MasterCollectionViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception es)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());

            }
        }

        public ICommand cmdAdd
        {
            get; private set;
        }
        public ICommand cmdEdit
        {
            get; private set;
        }
        public ICommand cmdDelete
        {
            get;  private set;
        }
        public ICommand cmdRefresh
        {
            get;  private set;
        }
        public ICommand cmdMouseRightButtonUp
        {
            get;  private set;
        }

        public RelayCommand<DevExpress.Xpf.Grid.GridRowValidationEventArgs> cmdValidateRow
        {
            get; private set;
        }
        public RelayCommand<DevExpress.Xpf.Grid.FocusedRowChangedEventArgs> cmdFocusedRowChanged
        {
            get; private set;
        }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown
        {
            get; private set;
        }
        /// <summary>
        /// Expects the GridControl as the command parameter; any other value fails the cast and is
        /// reported by the catch. It saves the current focus, selects the second column, focuses a
        /// negative row handle, and enters add mode with the editor open. oncmdValidateRow treats a
        /// negative handle as a new row and sends it down the insert path.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grdView = (GridControl)obj;
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grdView.CurrentColumn = grdView.Columns[1];
                grdView.View.FocusedRowHandle = -2147483647;

                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grdView.View.ShowEditor();
                
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Does nothing when no record is focused. Otherwise it saves the focused handle, selects
        /// the second column, and opens the editor in edit mode so that validation takes the update
        /// path.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grdView = (GridControl)obj;
                if (dbmlMastersCollectionRow == null)
                {
                    return;
                }
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grdView.CurrentColumn = grdView.Columns[1];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                grdView.View.ShowEditor();
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the focused record by its id. On "No" it reloads
        /// the list from the server instead.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (dbmlMastersCollectionRow == null)
                    {
                        return;
                    }
                    if (dbmlMastersCollectionRow != null)
                    {
                        int intRowId = dbmlMastersCollectionRow.MastersCollectionId;
                        if (Common.commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // The id is captured in a local and written to _intDeletedRowId inside
                            // the completion lambda, just before Refresh runs, so Refresh removes
                            // the row that was actually deleted.
                            Agent.MastersCollectionDelete(intRowId, intBusinessProcessId, (object s, MastersCollectionDeleteCompletedEventArgs e) => { _intDeletedRowId = intRowId; MastersCollectionDeleteCompleted(s, e); });
                            intRowHandle = intRowHandle - 1;
                        }
                        else
                        {
                            Agent.MastersCollectionGetByBusinessProcessId(intBusinessProcessId, MastersCollectionGetByBusinessProcessIdCompleted);
                        }

                    }
                    
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads only when a parameter was passed and a business process id has been set; while
        /// the id is still 0, nothing is requested.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                    if (intBusinessProcessId != 0)
                        Agent.MastersCollectionGetByBusinessProcessId(intBusinessProcessId, MastersCollectionGetByBusinessProcessIdCompleted);

            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
       
        /// <summary>
        /// Runs when the grid validates a row. The checks come in a fixed order: English name,
        /// code, Hindi name, and then Numeric1, but only for the master-collection process. Each
        /// failure shows a message, focuses the cell, marks the row invalid and returns. A row that
        /// passes these is then checked for duplicates, and if it is clean it is saved after
        /// confirmation.
        /// </summary>
        private void oncmdValidateRow(DevExpress.Xpf.Grid.GridRowValidationEventArgs obj)
        {
            try
            {
                string strDescription, strCode;

                if (obj != null)
                {
                    // The chained assignment points both the current row and the global row at the
                    // same object, which Refresh later appends or swaps in.
                    dbmlMastersCollectionRow = _objGlobaldbmlMastersCollectionRow = (dbmlMastersCollection)obj.Row;

                    if (dbmlMastersCollectionRow != null)
                    {
                        strDescription = dbmlMastersCollectionRow.NameEnglish;
                        strCode = dbmlMastersCollectionRow.Code;
                        if (strDescription == null || strDescription == string.Empty)
                        {
                            Common.commonStatic.MessageBoxInformation("Please enter \"English Name\".");
                            SetFocusedGridColumn("NameEnglish");
                            obj.IsValid = false;
                            return;
                        }
                        if (strCode == null || strCode == string.Empty)
                        {
                            Common.commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            SetFocusedGridColumn("Code");
                            obj.IsValid = false;
                            return;
                        }
                        if (dbmlMastersCollectionRow.NameHindi == null || dbmlMastersCollectionRow.NameHindi == string.Empty)
                        {
                            Common.commonStatic.MessageBoxInformation("Please enter \"Hindi Name\".");
                            SetFocusedGridColumn("NameHindi");
                            obj.IsValid = false;
                            return;
                        }
                        if (intBusinessProcessId == CommonHardCodeFunctions.GetMasterCollectionBPId())
                        {
                            if (dbmlMastersCollectionRow.Numeric1 == null)
                            {
                                Common.commonStatic.MessageBoxInformation("Please enter \"Maximum Charges\".");
                                SetFocusedGridColumn("Numeric1");
                                obj.IsValid = false;
                                return;
                            }
                        }

                        // These calls run the duplicate checks, and the condition below runs them
                        // again.
                        MastersCodeDuplicacy(strCode);
                        MastersNameDuplicacy(strDescription);

                        // Handling of a duplicate: with IsOperation set, the row stays invalid.
                        // With neither add nor edit active, the row is accepted without saving. In
                        // add or edit mode, the row stays invalid and IsOperation is set.
                        if (MastersCodeDuplicacy(strCode) || MastersNameDuplicacy(strDescription))
                        {
                            if (IsOperation)
                            {
                                obj.IsValid = false;
                                Common.commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            else if (!(bbtnAdd) && !bbtnEdit)
                            {
                                obj.IsValid = true;
                                return;
                            }
                            else if (bbtnAdd)
                            {
                                obj.IsValid = false;
                                IsOperation = true;
                                Common.commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            else if (bbtnEdit)
                            {
                                obj.IsValid = false;
                                IsOperation = true;
                                Common.commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }                            
                        }
                        else
                        {
                            // A negative row handle means the row is new. It is stamped as DML_NEW
                            // with process, creator and updater ids, and the dates are cut to
                            // midnight by .Date.
                            if (obj.RowHandle < 0)
                            {
                                dbmlMastersCollectionRow.RecordMode = (byte?)RecordMode.DML_NEW;
                                dbmlMastersCollectionRow.BusinessProcessId = intBusinessProcessId;
                                dbmlMastersCollectionRow.UpdateId = SecurityInfoClient.UserId;
                                dbmlMastersCollectionRow.UpdateDate = DateTime.Now.Date;
                                dbmlMastersCollectionRow.CreateId = SecurityInfoClient.UserId;
                                dbmlMastersCollectionRow.CreateDate = DateTime.Now.Date;
                                if (Common.commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    Agent.MastersCollectionInsert(dbmlMastersCollectionRow, MastersCollectionInsertCompleted);
                                }
                                else
                                {
                                    // Declining the insert removes the unsaved row from the bound
                                    // list.
                                    objListdbmlMastersCollection.Remove(dbmlMastersCollectionRow);
                                }
                            }
                            else
                            {
                                // An existing row keeps its create fields. Only the update fields
                                // and the DML_EDIT mode are stamped.
                                dbmlMastersCollectionRow.BusinessProcessId = intBusinessProcessId;
                                dbmlMastersCollectionRow.RecordMode = (byte?)RecordMode.DML_EDIT;
                                dbmlMastersCollectionRow.UpdateId = SecurityInfoClient.UserId;
                                dbmlMastersCollectionRow.UpdateDate = DateTime.Now.Date;
                                if (Common.commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    Agent.MastersCollectionEdit(dbmlMastersCollectionRow, MastersCollectionEditCompleted);
                                }
                                else
                                {
                                    // Declining the update reloads the list from the server, which
                                    // discards the in-grid changes.
                                    Agent.MastersCollectionGetByBusinessProcessId(intBusinessProcessId, MastersCollectionGetByBusinessProcessIdCompleted);
                                }
                            }
                        }
                    }
                    // Reached only when no early return ran, so a row that failed validation
                    // leaves the grid editable for correction.
                    AllowGridEdit = false;
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Tracks the focused record, which is null when no record is focused. Add/edit mode is
        /// left only when the old and new records have different ids. A missing row counts as id 0,
        /// so moving between no row and a row with id 0 keeps the mode.
        /// </summary>
        private void oncmdFocusedRowChanged(DevExpress.Xpf.Grid.FocusedRowChangedEventArgs obj)
        {
            try
            {
                int SourceRowId = 0;
                int DestinationRowId = 0;

                dbmlMastersCollectionRow = (dbmlMastersCollection)obj.NewRow;

                dbmlMastersCollection dbmlMastersCollectionNRow = (dbmlMastersCollection)obj.NewRow;
                dbmlMastersCollection dbmlMastersCollectionORow = (dbmlMastersCollection)obj.OldRow;
                if (dbmlMastersCollectionNRow != null)
                {
                    DestinationRowId = dbmlMastersCollectionNRow.MastersCollectionId;
                }

                if (dbmlMastersCollectionORow != null)
                {
                    SourceRowId = dbmlMastersCollectionORow.MastersCollectionId;
                }

                if (SourceRowId != DestinationRowId)
                {
                    AllowGridEdit = false;
                    bbtnAdd = bbtnEdit = false;

                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Escape clears every mode flag and reloads from the server to throw away unsaved edits.
        /// Return on the "Description" column while the last visible row is focused commits the
        /// pending edit, which starts row validation.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    Agent.MastersCollectionGetByBusinessProcessId(intBusinessProcessId, MastersCollectionGetByBusinessProcessIdCompleted);
                }
                if(obj.Key == Key.Return)
                {
                    
                    if (propGrd != null)
                    {
                        if (propGrd.View != null)
                        {
                            if (propGrd.CurrentColumn == propGrd.Columns["Description"])
                            {
                                if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                                {
                                    propGrd.View.CommitEditing(true, true);
                                }
                            }
                            
                        }
                    }
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// During add or edit, both menu entries are hidden and editing stays on. Otherwise, when
        /// the parameter's runtime type name is exactly "GridControl", Add is always shown and the
        /// other entries only when a data row (handle zero or above) is focused.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    if (bbtnAdd || bbtnEdit)
                    {
                        this.IsVisibleOther = false;
                        this.IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        if (type.Name == "GridControl")
                        {
                            GridControl tmpGrid = (GridControl)obj;
                            if (tmpGrid != null)
                            {
                                if (tmpGrid.View.FocusedRowHandle >= 0)
                                {
                                    this.IsVisibleOther = true;
                                    this.IsVisibleAdd = true;
                                }
                                else
                                {
                                    this.IsVisibleOther = false;
                                    this.IsVisibleAdd = true;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Id of the record whose delete is completing; it is set in the delete callback lambda and
        /// read by Refresh.
        /// </summary>
        private int _intDeletedRowId;
        private bool _VisibleNumeric1 = false;
        /// <summary>
        /// Controls whether the Numeric1 column is shown. In this class it is only ever set to
        /// true, by BPWiseColumnVisible.
        /// </summary>
        public bool VisibleNumeric1
        {
            get { return _VisibleNumeric1; }
            set
            {
                _VisibleNumeric1 = value;
                RaisePropertyChanged("VisibleNumeric1");
            }
        }
        /// <summary>
        /// Turns on the Numeric1 column for the master-collection and occupation-type processes. It
        /// reads intBusinessProcessId, so it must run after that id is set.
        /// </summary>
        private void BPWiseColumnVisible()
        {
            if (intBusinessProcessId == CommonHardCodeFunctions.GetMasterCollectionBPId()
                || intBusinessProcessId == CommonHardCodeFunctions.GetOccupationTypeId())
            {
                VisibleNumeric1 = true;
            }
        }

        #region Operation Calling

        /// <summary>
        /// Handles every list load. If the error text matches, case-insensitively, the service's
        /// endpoint-not-listening message for the configured web server, it shows a link-down
        /// notice and stops. On StatusId 1 it replaces the bound list and copies it into the
        /// working copy. The finally block clears isBusy on every path, including the early return.
        /// </summary>
        private void MastersCollectionGetByBusinessProcessIdCompleted(object sender, MastersCollectionGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                string strEndPoint = "There was no endpoint listening at https://" + SecurityInfoClient.Webserver + "/WCFSmartePDS/SmartePDSService.svc that could accept the message. This is often caused by an incorrect address or SOAP action. See InnerException, if present, for more details.";
                if (e.Error != null && e.Error.Message.ToString().ToUpper() == strEndPoint.ToUpper())
                {
                    commonStatic.MessageBoxInformation("Link down from SDC !");
                    return;
                }
                returndbmlMastersCollection objReturndbml = (returndbmlMastersCollection)e.Result;
                if (objReturndbml.objdbmlStatus.StatusId == 1 && objReturndbml.objdbmlStatus.StatusId != null)
                {
                    objListdbmlMastersCollection = objReturndbml.objdbmlMastersCollection;
                    GeneralColl<dbmlMastersCollection>.CopyCollection(objListdbmlMastersCollection, objGLobalListdbmlMastersCollection);
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Refresh with only the add flag set appends the new row under its server-assigned key.
        /// </summary>
        private void MastersCollectionInsertCompleted(object sender, MastersCollectionInsertCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, true, false, false);
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Refresh with only the edit flag set swaps the updated row in at its old position.
        /// </summary>
        public void MastersCollectionEditCompleted(object sender, MastersCollectionEditCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, true, false);
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        /// <summary>
        /// Refresh with only the delete flag set removes rows matching _intDeletedRowId.
        /// </summary>
        private void MastersCollectionDeleteCompleted(object sender, MastersCollectionDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true);
            }
            catch (Exception es)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, es.Message.ToString());
            }
        }
        #endregion

        #region IConfirmNavigationRequest Members

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        private bool _confirmNavigation;
        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation go ahead without asking the user.
        /// </summary>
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
        /// When ConfirmNavigation is off, it continues at once. Otherwise it raises a confirmation
        /// dialog and passes the user's choice to Prism through the callback.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });
        }
        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Reuse happens only when CurrentItem belongs to the requested process. A missing
        /// parameter converts to 0, so it then matches only a CurrentItem whose process id is 0.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool blnReturn = false;
            string id = navigationContext.Parameters["BusinessProcessId"];

            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                blnReturn = true;
            }
            return blnReturn;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// An empty or missing id leaves everything but the header unchanged. Otherwise it sets the
        /// process id and column visibility, looks up CurrentItem in the shared business-process
        /// list, builds the title, and starts the load.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            txtHeader = Convert.ToString(navigationContext.Parameters["BusinessProcess"]);
            int BPId;
            if (!string.IsNullOrEmpty(id))
            {
                // A non-numeric id leaves BPId at 0, so intBusinessProcessId becomes 0.
                int.TryParse(id, out BPId);
                intBusinessProcessId = BPId;
                BPWiseColumnVisible();

                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // The title prefers "Hindi / English" when both are present. Otherwise it falls
                // back to whichever one exists, and finally to the process name.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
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
                }
                RaisePropertyChanged("CurrentItem");
                // The load starts last, so the header and title are already set when the list
                // arrives.
                Agent.MastersCollectionGetByBusinessProcessId(intBusinessProcessId, MastersCollectionGetByBusinessProcessIdCompleted);
            }
        }
        #endregion
    }
}
