/*
 * Holds the state and commands behind a DevExpress grid of ICDS contractors, reading and changing
 * the records through MasterWCFagent's asynchronous calls. The add and edit commands only open the
 * grid editor and set the blnAdd and blnEdit flags. Saving happens later, when the grid raises row
 * validation: oncmdValidateRow checks the row, asks for confirmation and sends an insert or edit
 * request. Each server callback goes to ICDSContractorGetAllCompleted or RefreshICDSContractor,
 * which rebuild objGlobaldbmlICDSContractorList and the bound objdbmlICDSContractorList. Prism
 * navigation supplies a BusinessProcessId that sets the title, CurrentItem and whether delete
 * sends a request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Mvvm;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace MasterModule.ViewModels
{
    public class DefineICDSContractorViewModel : VMbase ,IConfirmNavigationRequest,INavigationAware
    {

        #region --------------------Initialization Start----------------
          /// <summary>
          /// Backs NavigationInteractionRequest; ConfirmNavigationRequest raises it to ask the user
          /// before leaving the view.
          /// </summary>
          private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
          /// <summary>
          /// The three injected services are accepted but not stored, so this class talks to the
          /// server only through its own Agent.
          /// </summary>
          public DefineICDSContractorViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
         {

            try
            {
                // Created first so the navigation prompt has a request object even if a later step
                // throws.
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                // Agent is usable here because field initializers run before the constructor body.
                // The call only starts the load; the list is filled later in
                // ICDSContractorGetAllCompleted.
                Agent.ICDSContractorGetAll(ICDSContractorGetAllCompleted);

                Onload();
            }
            catch (Exception ex)
            {
                // Every catch in this class passes the assembly, class and method names and the
                // exception message to ExceptionHandleClass.MessageBoxExceptionHandle, and then
                // lets the method end normally.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
         
        }
        private MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// These two fields mark whether the grid is in add or edit mode. Commands set them, and a
        /// row change clears them. RefreshICDSContractor has parameters with the same names, so
        /// inside that method the names refer to the parameters.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;
        #endregion ---------------------Initialization End-----------------
      
        #region ------------------------Properties Start----------------------------------

         /// <summary>
         /// The collection the grid binds to. Its setter swaps the whole instance and raises a
         /// change, so bindings follow a reload.
         /// </summary>
         private ObservableCollection<dbmlICDSContractor> _objdbmlICDSContractorList = new ObservableCollection<dbmlICDSContractor>();
        private dbmlICDSContractor _objdbmlICDSContractorRow;
         /// <summary>
         /// A second copy of the same records. It is updated after each server result and then
         /// handed back to the bound list.
         /// </summary>
         private ObservableCollection<dbmlICDSContractor> _objGlobaldbmlICDSContractorList = new ObservableCollection<dbmlICDSContractor>();
        /// <summary>
        /// Set to the same object as objdbmlICDSContractorRow during row validation. The add and
        /// edit paths in RefreshICDSContractor read it after the server answers.
        /// </summary>
        private dbmlICDSContractor _objGlobaldbmlICDSContractorRow;
        bool _blnIsVisibleAddRefresh = true;
        bool _blnIsVisibleOther = false;
        /// <summary>
        /// Row handle that was focused when add or edit began. It raises no change notification and
        /// is used only to focus the row again after an edit.
        /// </summary>
        int _intRowHandle = 0;
        int _intbusinessProcessId;

        bool _AllowGridEdit = false;
        /// <summary>
        /// Starts as a new, unattached GridControl. oncmdAdd and oncmdEdit replace it with the grid
        /// passed as their parameter, and focus and commit calls act on whichever grid it holds.
        /// </summary>
        GridControl _Propgrd = new GridControl();
        /// <summary>
        /// Defaults to false, so navigation away proceeds without a prompt unless something sets
        /// ConfirmNavigation.
        /// </summary>
        bool _confirmNavigation;
        string _ViewTitle = "";

         public ObservableCollection<dbmlICDSContractor> objdbmlICDSContractorList
         {
             get { return _objdbmlICDSContractorList; }
             set
             {
                 _objdbmlICDSContractorList = value;
                 RaisePropertyChanged("objdbmlICDSContractorList");
             }
         }

         public ObservableCollection<dbmlICDSContractor> objGlobaldbmlICDSContractorList
         {
             get { return _objGlobaldbmlICDSContractorList; }
             set
             {
                 _objGlobaldbmlICDSContractorList = value;
                 RaisePropertyChanged("objGlobaldbmlICDSContractorList");
             }
         }

         public dbmlICDSContractor objdbmlICDSContractorRow
         {
             get { return _objdbmlICDSContractorRow; }
             set
             {
                 _objdbmlICDSContractorRow = value;
                 RaisePropertyChanged("objdbmlICDSContractorRow");
             }
         }

         public dbmlICDSContractor objGlobaldbmlICDSContractorRow
         {
             get { return _objGlobaldbmlICDSContractorRow; }
             set
             {
                 _objGlobaldbmlICDSContractorRow = value;
                 RaisePropertyChanged("objGlobaldbmlICDSContractorRow");
             }
         }

         public bool IsVisibleAddRefresh
         {
             get { return _blnIsVisibleAddRefresh; }
             set
             {
                 _blnIsVisibleAddRefresh = value;
                 RaisePropertyChanged("IsVisibleAddRefresh");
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
        /// <summary>
        /// Plain field wrapper with no change notification, because the UI never binds to it.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set
            {
                _intRowHandle = value;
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
        /// <summary>
        /// Private on purpose: only command handlers set it, from their parameter.
        /// </summary>
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set
            {
                _Propgrd = value;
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
        /// <summary>
        /// Set from the navigation parameter in OnNavigatedTo. oncmdDelete compares it with 1148
        /// and 1147.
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
                RaisePropertyChanged(() => intBusinessProcessId);
            }
        }
        /// <summary>
        /// Moves the grid to the named column and opens its editor, so that after a failed check
        /// the user lands on the field that needs input. Callers pass the column's FieldName, for
        /// example "Code".
        /// </summary>
        void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        /// <summary>
        /// Returns true and shows a message when another row already has this code. The comparison
        /// ignores case, so "ab01" clashes with "AB01". A row with the same ICDSContractorId as the
        /// row being validated is skipped, so saving an edited row with its own code unchanged is
        /// not a clash. It also returns false when an exception is caught.
        /// </summary>
        bool ICDSContractorCodeDuplicacy(string strCode)
        {
            bool blnDuplicacy = false;

            try
            {
                // Filters objdbmlICDSContractorList, which is the bound list, so the check also
                // sees rows that were added in the grid but not yet saved.
                ObservableCollection<dbmlICDSContractor> dbmlICDSContractorDup = new ObservableCollection<dbmlICDSContractor>(objdbmlICDSContractorList.Where(t => t.Code.ToUpper() == strCode.ToUpper() && t.ICDSContractorId != objdbmlICDSContractorRow.ICDSContractorId));

                if (dbmlICDSContractorDup != null && dbmlICDSContractorDup.Count > 0)
                {
                    blnDuplicacy = true;

                    commonStatic.MessageBoxInformation("Duplicate \"Code\" not Allowed");
                    SetFocusedGridColumn("Code");

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicacy;
        }
        /// <summary>
        /// Same rule as ICDSContractorCodeDuplicacy, applied to ContractorName. oncmdValidateRow
        /// calls this check first, so when both name and code clash only the name message appears.
        /// </summary>
        bool ICDSContractorNameDuplicacy(string strDes)
        {
            bool blnDuplicacy = false;

            try
            {
                ObservableCollection<dbmlICDSContractor> dbmlICDSContractorDup = new ObservableCollection<dbmlICDSContractor>(objdbmlICDSContractorList.Where(t => t.ContractorName.ToUpper() == strDes.ToUpper() && t.ICDSContractorId != objdbmlICDSContractorRow.ICDSContractorId));

                if (dbmlICDSContractorDup != null && dbmlICDSContractorDup.Count > 0)
                {
                    blnDuplicacy = true;

                    commonStatic.MessageBoxInformation("Duplicate \"ICDS Office English Name\" not Allowed");
                    SetFocusedGridColumn("ContractorName");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnDuplicacy;
        }
        /// <summary>
        /// Applies a server result to both lists after an insert, edit or delete, chosen by the
        /// three flags. The callbacks pass exactly one flag as true. A null result changes nothing.
        /// A StatusId other than 1 shows the returned Status text and leaves both lists as they
        /// were.
        /// </summary>
        void RefreshICDSContractor(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {
            dbmlICDSContractor objItem;
            List<dbmlICDSContractor> objdbmlICDSContractorDel;
            int intIndex;
            try
            {
                if (objReturndbml == null)
                {
                    return;
                }
                if (objReturndbml.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    return;
                }

                if (blnAdd)
                {
                    // The server's new key is written into the row before it is added, so later
                    // edits and deletes can find the row by ICDSContractorId.
                    objGlobaldbmlICDSContractorRow.ICDSContractorId = objReturndbml.objPKTable.PKTableId;
                    objGlobaldbmlICDSContractorList.Add(objGlobaldbmlICDSContractorRow);
                }

                if (blnEdit)
                {
                    // The two lists are passed with the bound list first here, and the other way
                    // round at the end of the method.
                    GeneralColl<dbmlICDSContractor>.CopyCollection(objdbmlICDSContractorList, objGlobaldbmlICDSContractorList);
                    objItem = objGlobaldbmlICDSContractorList.Where(it => it.ICDSContractorId == objGlobaldbmlICDSContractorRow.ICDSContractorId).FirstOrDefault();
                    intIndex = objGlobaldbmlICDSContractorList.IndexOf(objItem);
                    // Replaces the stored item while keeping its position. For example, with five
                    // items and the edited one at index 2: removing leaves four, the updated row
                    // is added at index 4, and Move brings it back to index 2. FirstOrDefault can
                    // return null, and IndexOf then gives -1.
                    objGlobaldbmlICDSContractorList.RemoveAt(intIndex);

                    objGlobaldbmlICDSContractorList.Add(objGlobaldbmlICDSContractorRow);
                    objGlobaldbmlICDSContractorList.Move(objGlobaldbmlICDSContractorList.Count - 1, intIndex);

                }

                if (blnDelete)
                {
                    GeneralColl<dbmlICDSContractor>.CopyCollection(objdbmlICDSContractorList, objGlobaldbmlICDSContractorList);
                    // ToList takes a snapshot of the matching items first, because removing items
                    // from the collection while the Where query is still enumerating it would
                    // throw. Every item with a matching id is removed, not just the first.
                    objdbmlICDSContractorDel = objGlobaldbmlICDSContractorList.Where(item1 => item1.ICDSContractorId == objdbmlICDSContractorRow.ICDSContractorId).ToList();

                    foreach (dbmlICDSContractor dr in objdbmlICDSContractorDel)
                    {
                        objGlobaldbmlICDSContractorList.Remove(dr);
                    }

                }

                // Hands the updated global list back to the bound list, which the grid displays.
                GeneralColl<dbmlICDSContractor>.CopyCollection(objGlobaldbmlICDSContractorList, objdbmlICDSContractorList);

                if (propGrd.View != null)
                {
                    if (blnEdit)
                    {
                        // Focuses the row handle saved when editing began, so the user stays on
                        // the row just saved.
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion -------------------Properties End--------------------------------------

        #region ----------------------------Commands Start---------------------------------
         public ICommand cmdAdd { get; private set; }
         public ICommand cmdEdit { get; private set; }
         public ICommand cmdDelete { get; private set; }
         public ICommand cmdRefresh { get; private set; }
        /// <summary>
        /// The RelayCommand properties receive the grid's event arguments directly and are meant to
        /// be bound to grid events.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        /// <summary>
        /// Builds all commands. The constructor calls it after starting the first load.
        /// </summary>
        private void Onload()
        {

            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);
        }

        /// <summary>
        /// Starts adding a row. The parameter must be the GridControl, because it is cast directly;
        /// a null parameter does nothing.
        /// </summary>
        private void oncmdAdd(object obj)
        {

            try
            {
                if (obj == null)
                {
                    return;
                }

                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;

                // Remembers the row that was focused before the new-item row takes focus.
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Code"];
                // int.MinValue + 1 is DevExpress's handle for the new-item row, so focus moves to
                // the empty row where a record is entered. oncmdValidateRow later sees a negative
                // handle and treats the row as an insert.
                grd.View.FocusedRowHandle = int.MinValue + 1;
                AllowGridEdit = true;


                blnAdd = true;
                blnEdit = false;

                // Opens the editor in the Code column chosen above.
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts editing the selected row in place. It does nothing without a grid parameter or a
        /// selected row.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (objdbmlICDSContractorRow == null)
                {
                  return;
                }
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;

                AllowGridEdit = true;
                // Saved so that RefreshICDSContractor can focus this row again after the edit is
                // saved.
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Code"];

                grd.View.ShowEditor();

                blnAdd = false;
                blnEdit = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected row after a Yes confirmation. A delete request is sent to the
        /// server only when intBusinessProcessId is 1148, and the result comes back through
        /// ICDSContractorLogicalDeleteByICDSContractorIdCompleted.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (intBusinessProcessId == 1148)
                    {
                        if (objdbmlICDSContractorRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                Agent.ICDSContractorLogicalDeleteByICDSContractorId(objdbmlICDSContractorRow.ICDSContractorId, ICDSContractorLogicalDeleteByICDSContractorIdCompleted);
                            }
                        }
                    }
                    if (intBusinessProcessId == 1147)
                    {
                        if (objdbmlICDSContractorRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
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
        /// Reloads every record from the server, but only while a row is selected; with no selected
        /// row the command does nothing.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (objdbmlICDSContractorRow != null)
                {
                    Agent.ICDSContractorGetAll(ICDSContractorGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs when the grid validates a row. Setting IsValid to false keeps the row open in the
        /// editor. The checks run in this order: code, the two names, the presence of both dates,
        /// the text form of both dates, the date order, the name clash and the code clash. The
        /// first failure shows its message, focuses its column and returns.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                   
                    // Both row properties end up pointing at the grid's row object, so later edits
                    // to one show in the other, and RefreshICDSContractor reads them after the
                    // server answers.
                    objdbmlICDSContractorRow = objGlobaldbmlICDSContractorRow = (dbmlICDSContractor)obj.Row;
                    if (objdbmlICDSContractorRow != null)
                    {
                        if (objdbmlICDSContractorRow.Code == null || objdbmlICDSContractorRow.Code == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Code\".");
                            SetFocusedGridColumn("Code");
                            return;
                        }
                        if (objdbmlICDSContractorRow.ContractorName == null || objdbmlICDSContractorRow.ContractorName == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Contractor English Name\".");
                            SetFocusedGridColumn("ContractorName");
                            return;
                        }
                        // ContractorNameLL is required in the same way as ContractorName.
                        if (objdbmlICDSContractorRow.ContractorNameLL == null || objdbmlICDSContractorRow.ContractorNameLL == string.Empty)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Contractor Hindi Name\".");
                            SetFocusedGridColumn("ContractorNameLL");
                            return;
                        }
                        if (objdbmlICDSContractorRow.ActiveDate == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Active Date\".");
                            SetFocusedGridColumn("ActiveDate");
                            return;
                        }
                        if (objdbmlICDSContractorRow.TerminateDate == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Termination Date\".");
                            SetFocusedGridColumn("TerminateDate");
                            return;
                        }
                        // Rejects a date whose text is empty or equals one of the three listed
                        // forms, even though it is not null.
                        if (objdbmlICDSContractorRow.ActiveDate != null && objdbmlICDSContractorRow.ActiveDate.ToString() != string.Empty && objdbmlICDSContractorRow.ActiveDate.ToString().Trim() != "__/__/____" && objdbmlICDSContractorRow.ActiveDate.ToString() != "01 - 01 - 01" && objdbmlICDSContractorRow.ActiveDate.ToString() != "01-Jan-0001")
                        {
                        }
                        else
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter Correct Active Date.");
                            SetFocusedGridColumn("ActiveDate");
                            return;
                        }
                        if (objdbmlICDSContractorRow.TerminateDate != null && objdbmlICDSContractorRow.TerminateDate.ToString() != string.Empty && objdbmlICDSContractorRow.TerminateDate.ToString().Trim() != "__/__/____" && objdbmlICDSContractorRow.TerminateDate.ToString() != "01 - 01 - 01" && objdbmlICDSContractorRow.TerminateDate.ToString() != "01-Jan-0001")
                        {
                        }
                        else
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter Correct Terminate Date.");
                            SetFocusedGridColumn("TerminateDate");
                            return;
                        }
                        // Equal dates are rejected too, so TerminateDate must be strictly later
                        // than ActiveDate.
                        if (objdbmlICDSContractorRow.TerminateDate <= objdbmlICDSContractorRow.ActiveDate)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Terminate Date Must Greater Then Active Date.");
                            SetFocusedGridColumn("TerminateDate");
                            return;
                        }

                        if (ICDSContractorNameDuplicacy(objdbmlICDSContractorRow.ContractorName))
                        {
                            obj.IsValid = false;
                            return;
                        }
                        if (ICDSContractorCodeDuplicacy(objdbmlICDSContractorRow.Code))
                        {
                            obj.IsValid = false;
                            return;
                        }

                        // Both the create and the update fields are stamped with the current user
                        // and time on every save, on insert and on edit alike.
                        objdbmlICDSContractorRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlICDSContractorRow.CreateDate = DateTime.Now;

                        objdbmlICDSContractorRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlICDSContractorRow.UpdateDate = DateTime.Now;

                        // A negative handle means the new-item row, so the record is inserted; any
                        // other handle is an existing row and is updated.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                objdbmlICDSContractorRow.RecordMode = (byte)(RecordMode.AddMode);
                                Agent.ICDSContractorInsert(objdbmlICDSContractorRow, ICDSContractorInsertCompleted);
                            }
                            else
                            {
                                // Declining the save takes the unsaved row out of the bound list.
                                objdbmlICDSContractorList.Remove(objdbmlICDSContractorRow);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                objdbmlICDSContractorRow.RecordMode = (byte)(RecordMode.EditMode);
                                Agent.ICDSContractorEdit(objdbmlICDSContractorRow, ICDSContractorEditCompleted);
                            }
                            else
                            {
                                // Declining the update reloads everything from the server, which
                                // discards the user's changes in the grid.
                                Agent.ICDSContractorGetAll(ICDSContractorGetAllCompleted);
                            }
                        }
                    }
                    // Reached only when every check passed or the row was null. After any failed
                    // check the early return leaves editing enabled so the user can correct the
                    // row.
                    AllowGridEdit = false;
                    
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Leaves add or edit mode when focus moves to a row with a different ICDSContractorId. A
        /// missing row counts as id 0: moving from id 3 to id 7 resets the mode, while moving
        /// between two rows that both resolve to 0 does not.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int intOldId = 0;
                int intNewId = 0;

                dbmlICDSContractor NewRow = (dbmlICDSContractor)obj.NewRow;
                dbmlICDSContractor OldRow = (dbmlICDSContractor)obj.OldRow;

                if (NewRow != null)
                {
                    intNewId = NewRow.ICDSContractorId;
                }

                if (OldRow != null)
                {
                    intOldId = OldRow.ICDSContractorId;
                }

                if (intOldId != intNewId)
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
        /// Escape with a row selected throws away unsaved edits by reloading from the server and
        /// turning editing off. Enter in the TerminateDate column of the last visible row commits
        /// the edit, which triggers row validation and so the save prompt.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    if (objdbmlICDSContractorRow != null)
                    {
                        Agent.ICDSContractorGetAll(ICDSContractorGetAllCompleted);
                        AllowGridEdit = false;
                    }
                }

                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["TerminateDate"])
                        {
                            // VisibleRowCount counts rows from 1 and handles from 0. With 5
                            // visible rows, the last row has handle 4.
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                bool bln = propGrd.View.CommitEditing(true, true);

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
        /// Sets which context-menu items are visible when the right mouse button is released over
        /// the grid. The check uses the type name, so only an object whose type is named exactly
        /// "GridControl" matches.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type objType = obj.GetType();
                    if (objType.Name == "GridControl")
                    {
                        // While adding or editing, both item groups are hidden and editing stays
                        // on.
                        if (blnAdd || blnEdit == true)
                        {
                            IsVisibleOther = IsVisibleAddRefresh = false;
                            AllowGridEdit = true;
                        }
                        else
                        {
                            GridControl objGrd = (GridControl)obj;
                            if (objGrd != null)
                            {
                                // A negative handle means no data row is focused (for example, the
                                // new-item row). In that case only Add and Refresh are offered,
                                // because the other items act on a selected row.
                                if (objGrd.View.FocusedRowHandle < 0)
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

        #endregion-------------------------Commands End---------------------------------

        #region ----------------------------Methods Start-----------------------------------
         /// <summary>
         /// Handles the result of a full load. On status 1 the server's collection replaces the
         /// bound list, which raises a change so the grid rebinds, and it is then passed with the
         /// global list to GeneralColl.CopyCollection. On any other status the Status text is shown
         /// and both lists stay as they were.
         /// </summary>
         private void ICDSContractorGetAllCompleted(object sender, ICDSContractorGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlICDSContractor objReturndbmlICDSContractor = e.Result;
                if (objReturndbmlICDSContractor.objdbmlStatus.StatusId == 1)
                {
                    objdbmlICDSContractorList = objReturndbmlICDSContractor.objdbmlICDSContractor;

                    GeneralColl<dbmlICDSContractor>.CopyCollection(objdbmlICDSContractorList, objGlobaldbmlICDSContractorList);
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlICDSContractor.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {

            }
        }
         /// <summary>
         /// Insert callback. The flags tell RefreshICDSContractor to take the new key and add the
         /// row.
         /// </summary>
         private void ICDSContractorInsertCompleted(object sender, ICDSContractorInsertCompletedEventArgs e)
        {

            try
            {
                RefreshICDSContractor(e.Result, true, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
         /// <summary>
         /// Edit callback. The flags tell RefreshICDSContractor to replace the item with the same
         /// id while keeping its position.
         /// </summary>
         private void ICDSContractorEditCompleted(object sender, ICDSContractorEditCompletedEventArgs e)
        {

            try
            {
                RefreshICDSContractor(e.Result, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
         /// <summary>
         /// Delete callback. The flags tell RefreshICDSContractor to remove the items whose id
         /// matches the selected row.
         /// </summary>
         private void ICDSContractorLogicalDeleteByICDSContractorIdCompleted(object sender, ICDSContractorLogicalDeleteByICDSContractorIdCompletedEventArgs e)
        {

            try
            {
                RefreshICDSContractor(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Exposed so the view can bind an interaction trigger that shows the Confirmation raised
        /// in ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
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
        /// <summary>
        /// Prism calls this before navigating away. The continuation must be called exactly once:
        /// with the user's answer when ConfirmNavigation is true, or with true right away
        /// otherwise.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
            else
            {
                continuationCallback(true);
            }
        }
        /// <summary>
        /// Prism reuses this view instance only when the requested BusinessProcessId equals
        /// CurrentItem's. If CurrentItem is not set yet, a new instance is requested. A missing
        /// parameter converts to 0.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool blnIsNavigationTarget = false;

            string id = navigationContext.Parameters["BusinessProcessId"];

            if (CurrentItem != null)
            {
                if (CurrentItem.BusinessProcessId == Convert.ToInt32(id))
                {
                    blnIsNavigationTarget = true;
                }
            }

            return blnIsNavigationTarget;
        }
        /// <summary>
        /// Nothing needs saving when the view is left.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters and looks up the matching
        /// business process item. An empty or missing parameter changes nothing.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];


            if (!string.IsNullOrEmpty(id))
            {
                int intBusinessProcessId;
                // TryParse leaves 0 when the text is not a number.
                Int32.TryParse(id, out intBusinessProcessId);
                this.intBusinessProcessId = intBusinessProcessId;

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Chooses the title from what CurrentItem has filled in. With ViewTitleHindi "X"
                // and ViewTitle "Y" the title is "X / Y". If only one is set, that one is used
                // alone. If neither is set, BusinessProcessName is used.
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
                // Raised by hand so that bindings to CurrentItem refresh after it is assigned
                // above.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion ----------------------------Methods End-----------------------------------




    }


}
