/*
 * Backs an editable DevExpress grid of dbmlDRDA records with district, tehsil and village lookup
 * lists, loading and saving the records through MasterWCFagent and taking part in Prism region
 * navigation. The constructor requests the lookup lists and the DRDA list, and their results
 * arrive in the matching GetAllCompleted handlers. The Add and Edit commands put the grid into
 * edit mode through the bbtnAdd, bbtnEdit and AllowGridEdit flags. Row validation then checks the
 * row, asks for confirmation and sends an insert or an edit, while Delete sends a delete. Each
 * save or delete completion goes to RefreshDRDA, which patches the master list
 * objListGlobaldbmlDRDAGetAll and passes it with the bound listDRDA to CopyCollection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using Common;
using Common.ServiceAgent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;
using MasterModule.Services;



namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model for the DRDA grid screen. It implements IConfirmNavigationRequest so that Prism
    /// can ask it before leaving the view, and INavigationAware so that it can read the
    /// BusinessProcessId navigation parameter.
    /// </summary>
    public class DRDAViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region create service object
        /// <summary>
        /// Every service call in this class goes through this one agent instance, and each call is
        /// given the Completed handler that receives its result.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        #endregion

        #region declaration
        /// <summary>
        /// Raised by ConfirmNavigationRequest when ConfirmNavigation is set. The view answers it,
        /// and the answer decides whether navigation goes on.
        /// </summary>
        readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Backing field for the collection the grid binds to. DRDAGetAllCompleted replaces it as a
        /// whole, and the setter raises a change notification so the grid picks up the new
        /// instance.
        /// </summary>
        ObservableCollection<dbmlDRDA> _objListdbmlDRDAGetAll = new ObservableCollection<dbmlDRDA>();
        public ObservableCollection<dbmlDRDA> listDRDA
        {
            get { return _objListdbmlDRDAGetAll; }
            set
            {
                _objListdbmlDRDAGetAll = value;
                RaisePropertyChanged("listDRDA");
            }
        }


        /// <summary>
        /// Master copy of the DRDA rows. RefreshDRDA adds, replaces and removes rows here after the
        /// service confirms a save or delete, then hands this list and listDRDA to CopyCollection.
        /// Its setter raises no change notification, because the grid never binds to it directly.
        /// </summary>
        ObservableCollection<dbmlDRDA> _objListGlobaldbmlDRDAGetAll = new ObservableCollection<dbmlDRDA>();
        public ObservableCollection<dbmlDRDA> objListGlobaldbmlDRDAGetAll
        {
            get { return _objListGlobaldbmlDRDAGetAll; }
            set { _objListGlobaldbmlDRDAGetAll = value; }
        }


        /// <summary>
        /// The grid's focused row, set by oncmdFocusedRowChanged and by oncmdValidateRow.
        /// IDNoDuplicacy and the Edit and Delete commands all read it.
        /// </summary>
        dbmlDRDA _objdbmlDRDARow;
        public dbmlDRDA rowDRDA
        {
            get { return _objdbmlDRDARow; }
            set
            {
                _objdbmlDRDARow = value;
                RaisePropertyChanged("rowDRDA");
            }
        }


        /// <summary>
        /// Holds the same row object as rowDRDA at validation time. RefreshDRDA reads it after the
        /// insert or edit reply arrives: it takes the new DRDAId on insert and replaces the old
        /// entry on edit.
        /// </summary>
        dbmlDRDA _objGlobaldbmlDRDA;
        public dbmlDRDA objGlobaldbmlDRDA
        {
            get { return _objGlobaldbmlDRDA; }
            set { _objGlobaldbmlDRDA = value; }
        }


        #region Declaration Of dbmlDistrict

        ObservableCollection<dbmlDistrict> _objdbmlDistrictList;
        public ObservableCollection<dbmlDistrict> listDistrict
        {
            get { return _objdbmlDistrictList; }
            set { _objdbmlDistrictList = value; RaisePropertyChanged("listDistrict"); }
        }

        #endregion

        #region Declaration Of dbmlVillageTown

        ObservableCollection<dbmlVillageTown> _objdbmlVillageTown;
        public ObservableCollection<dbmlVillageTown> listVillageTown
        {
            get { return _objdbmlVillageTown; }
            set { _objdbmlVillageTown = value; RaisePropertyChanged("listVillageTown"); }
        }

        /// <summary>
        /// listGlobalVillageTown and listGlobalTehsil are only set to empty collections in the
        /// constructor; the lookup handlers fill listVillageTown and listTehsil instead.
        /// </summary>
        ObservableCollection<dbmlVillageTown> _objGlobaldbmlVillageTown;
        public ObservableCollection<dbmlVillageTown> listGlobalVillageTown
        {
            get { return _objGlobaldbmlVillageTown; }
            set { _objGlobaldbmlVillageTown = value; }
        }

        #endregion

        #region Declaration Of dbmlTehsil

        ObservableCollection<dbmlTehsil> _objdbmlTehsil;
        public ObservableCollection<dbmlTehsil> listTehsil
        {
            get { return _objdbmlTehsil; }
            set { _objdbmlTehsil = value; RaisePropertyChanged("listTehsil"); }
        }

        ObservableCollection<dbmlTehsil> _objGlobaldbmlTehsil;
        public ObservableCollection<dbmlTehsil> listGlobalTehsil
        {
            get { return _objGlobaldbmlTehsil; }
            set { _objGlobaldbmlTehsil = value; }
        }

        #endregion

        bool _IsOperation = false;
        public bool IsOperation
        {
            get { return _IsOperation; }
            set
            {
                _IsOperation = value;
                RaisePropertyChanged("IsOperation");
            }
        }

        /// <summary>
        /// IsVisibleAdd and IsVisibleOther decide which context-menu entries
        /// oncmdMouseRightButtonUp shows.
        /// </summary>
        bool _blnIsVisibleAdd = true;
        public bool IsVisibleAdd
        {
            get { return _blnIsVisibleAdd; }
            set
            {
                _blnIsVisibleAdd = value;
                RaisePropertyChanged("IsVisibleAdd");
            }
        }

        bool _blnIsVisibleOther;
        public bool IsVisibleOther
        {
            get { return _blnIsVisibleOther; }
            set
            {
                _blnIsVisibleOther = value;
                RaisePropertyChanged("IsVisibleOther");
            }
        }


        int _intbusinessProcessId;
        public int intBusinessProcessId
        {
            get
            {
                return _intbusinessProcessId;
            }
            set
            {
                _intbusinessProcessId = value;
                base.RaisePropertyChanged(() => intBusinessProcessId);
            }
        }

        /// <summary>
        /// True while a row is being added or edited. oncmdValidateRow only checks and saves a row
        /// when this flag is set, and clears it afterwards.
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

        /// <summary>
        /// bbtnAdd and bbtnEdit record which mode the grid is in, so validation knows whether to
        /// insert or update. At most one of them is set by oncmdAdd or oncmdEdit.
        /// </summary>
        bool _bbtnAdd = false;
        public bool bbtnAdd
        {
            get { return _bbtnAdd; }
            set
            {
                _bbtnAdd = value;
                RaisePropertyChanged("bbtnAdd");
            }
        }

        bool _bbtnEdit = false;
        public bool bbtnEdit
        {
            get { return _bbtnEdit; }
            set
            {
                _bbtnEdit = value;
                RaisePropertyChanged("bbtnEdit");
            }
        }

        /// <summary>
        /// Row handle that was focused when Add or Edit started. RefreshDRDA refocuses it after an
        /// edit, and oncmdDelete lowers it by one after a confirmed delete.
        /// </summary>
        int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        /// <summary>
        /// DRDAId of the row last sent for delete. RefreshDRDA removes this id after the delete succeeds.
        /// </summary>
        int _intDeleteDRDAId = 0;


        /// <summary>
        /// Set true by the constructor. It stays true until DRDAGetAllCompleted finishes, or until
        /// an exception is caught in the constructor or in RefreshDRDA.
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

        string _txtHeader;
        public string txtHeader
        {
            get { return _txtHeader; }
            set { _txtHeader = value; RaisePropertyChanged("txtHeader"); }
        }

        string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        string _strMessage;
        public string strMessage
        {
            get { return _strMessage; }
            set { _strMessage = value; RaisePropertyChanged("strMessage"); }
        }

        string _lblValidation;
        public string lblValidation
        {
            get { return _lblValidation; }
            set { _lblValidation = value; RaisePropertyChanged("lblValidation"); }
        }

        /// <summary>
        /// The grid captured from the Add or Edit command parameter. It stays null until one of
        /// those commands runs, so SetFocusedGridColumn, the Return key handling and
        /// oncmdInitNewRow depend on Add or Edit having run first.
        /// </summary>
        GridControl _Propgrd;
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// dataService, eventAggregator and regionManager are accepted but not stored.
        /// </summary>
        public DRDAViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // The busy indicator shows from here until the DRDA list reply is handled in
                // DRDAGetAllCompleted.
                isBusy = true;

                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // Each call passes its own Completed handler. The district, tehsil and village
                // lists are for the grid's lookup columns, and the DRDA list fills the grid
                // itself.
                Agent.DistrictGetAll(DistrictGetAllCompleted);
                Agent.TehsilGetAll(TehsilGetAllCompleted);
                Agent.VillageTownGetAll(VillageTownGetAllCompleted);
                Agent.DRDAGetAll(DRDAGetAllCompleted);

                #region Button_Creation
                // Creates the command objects that the view binds to.
                OnLoad();
                #endregion

                // Gives the row references and the bound collections empty starting values, so
                // bindings and validation never meet a null list before the replies arrive.
                rowDRDA = new dbmlDRDA();
                objGlobaldbmlDRDA = new dbmlDRDA();
                listDistrict = new ObservableCollection<dbmlDistrict>();
                listVillageTown = new ObservableCollection<dbmlVillageTown>();
                listTehsil = new ObservableCollection<dbmlTehsil>();
                listDRDA = new ObservableCollection<dbmlDRDA>();
                listGlobalTehsil = new ObservableCollection<dbmlTehsil>();
                listGlobalVillageTown = new ObservableCollection<dbmlVillageTown>();

            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Wires each bound command to its handler. The DelegateCommand entries take the grid or
        /// the selected rows as an object parameter, and the RelayCommand entries receive the grid
        /// or keyboard event arguments.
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
            cmdRefreshLookup = new RelayCommand<KeyEventArgs>(oncmdRefreshLookup);
            cmdInitNewRow = new RelayCommand<InitNewRowEventArgs>(oncmdInitNewRow);
        }

        #region Refresh

        /// <summary>
        /// Applies a save or delete reply to the master list and then to the grid. Exactly one of
        /// the three flags is true, depending on which Completed handler called it. A StatusId of 1
        /// is the success case; any other status shows the status text in an error box and leaves
        /// the lists unchanged.
        /// </summary>
        private void RefreshDRDA(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {
            try
            {
                // A null reply is ignored without any message.
                if (objReturndbml == null) return;

                if (objReturndbml.objdbmlStatus.StatusId == 1)
                {
                    if (blnAdd)
                    {
                        // The new key comes back in objPKTable.PKTableId and is stored on the
                        // saved row before the row joins the master list.
                        objGlobaldbmlDRDA.DRDAId = objReturndbml.objPKTable.PKTableId;
                        objListGlobaldbmlDRDAGetAll.Add(objGlobaldbmlDRDA);
                    }

                    if (blnEdit)
                    {
                        // Replaces the edited row at the same position. For example, with five
                        // rows and the edited one at index 2, RemoveAt(2) leaves four rows, Add
                        // puts the new object at index 4, and Move(4, 2) returns it to index 2, so
                        // the row order is kept.
                        dbmlDRDA tmpObjdbmlDRDAEdit = objListGlobaldbmlDRDAGetAll.Where(it => it.DRDAId == objGlobaldbmlDRDA.DRDAId).FirstOrDefault();
                        int k = objListGlobaldbmlDRDAGetAll.IndexOf(tmpObjdbmlDRDAEdit);
                        objListGlobaldbmlDRDAGetAll.RemoveAt(k);
                        objListGlobaldbmlDRDAGetAll.Add(objGlobaldbmlDRDA);
                        objListGlobaldbmlDRDAGetAll.Move(objListGlobaldbmlDRDAGetAll.Count - 1, k);//moves last item at desired location
                    }

                    if (blnDelete)
                    {
                        // Matches on the id of the row sent for delete. ToList is needed because
                        // removing items while enumerating the live Where query would throw.
                        List<dbmlDRDA> tmplist = objListGlobaldbmlDRDAGetAll.Where(item1 => item1.DRDAId == _intDeleteDRDAId).ToList();
                        foreach (dbmlDRDA row1 in tmplist)
                        {
                            objListGlobaldbmlDRDAGetAll.Remove(row1);
                        }
                    }

                    // Runs after any of the three cases, so the bound listDRDA reflects the
                    // updated master list.
                    GeneralColl<dbmlDRDA>.CopyCollection(objListGlobaldbmlDRDAGetAll, listDRDA);
                    // With no captured grid, the method stops after the list update; the refocus
                    // below only matters for edits.
                    if (propGrd == null || propGrd.View == null) return;
                    if (propGrd.View != null)
                    {
                        if (blnEdit)
                        {
                            // Puts the focus back on the row that was being edited, using the
                            // handle saved by oncmdEdit.
                            propGrd.View.FocusedRowHandle = intRowHandle;
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region "Set the cell on focus to particular cell by fieldName for newRow Edit/Add and for all controls"
        /// <summary>
        /// Moves the grid's current column to the named field and opens its editor, so a failed
        /// validation takes the user straight to the missing value. It relies on propGrd having
        /// been set by oncmdAdd or oncmdEdit.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        #endregion
        #endregion

        #region Command

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        /// <summary>
        /// cmdGotFocusDRDA is declared here but not assigned in OnLoad.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdGotFocusDRDA { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }


        /// <summary>
        /// The command parameter must be the GridControl itself, because it is cast directly. The
        /// handler saves the current focused handle, jumps to the grid's new-item row, selects the
        /// DistrictId column and opens its editor in add mode.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                // Saved before the focus moves to the new-item row, so the original position is
                // still known.
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["DistrictId"];
                grd.View.FocusedRowHandle = DevExpress.Xpf.Grid.GridControl.NewItemRowHandle;//Used to add new row in gridview
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts editing the focused row in place. It returns early when no row is focused;
        /// otherwise it selects the DistrictId column, sets edit mode and opens the editor without
        /// moving the focus.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (rowDRDA == null) return;
                propGrd = (GridControl)obj;
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["DistrictId"];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The parameter is a collection of selected rows, and only the first one is deleted. Rows
        /// whose DRDAId is 0 or less are skipped with no message. Declining the confirmation
        /// reloads the whole list from the service.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (rowDRDA == null) return;
                    ObservableCollection<object> rows = new ObservableCollection<object>(obj as ObservableCollection<object>);
                    dbmlDRDA ogRow = (dbmlDRDA)rows.FirstOrDefault();
                    if (ogRow != null && ogRow.DRDAId > 0)
                    {
                        int intDRDARow = ogRow.DRDAId;
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            // Stored before the call, so that RefreshDRDA knows which id to remove
                            // once DRDADeleteCompleted reports success.
                            _intDeleteDRDAId = intDRDARow;
                            Agent.DRDADelete(intDRDARow, DRDADeleteCompleted);
                            intRowHandle = intRowHandle - 1;
                        }
                        else
                        {
                            Agent.DRDAGetAll(DRDAGetAllCompleted);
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
        /// Reloads the DRDA list from the service, but only when the command is given a non-null
        /// parameter.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null) Agent.DRDAGetAll(DRDAGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region function for checking duplication
        /// <summary>
        /// Returns true, and sets strMessage, when another row in listDRDA already uses this IDNo.
        /// The row with the same DRDAId as rowDRDA is left out, so an edited row does not clash
        /// with itself. For example, if row 7 has IDNo 12, editing row 7 and keeping 12 passes,
        /// while a new row with IDNo 12 fails.
        /// </summary>
        private bool IDNoDuplicacy(int intIDNo)
        {
            bool blnreturn = false;
            try
            {
                ObservableCollection<dbmlDRDA> tstObj = new ObservableCollection<dbmlDRDA>(listDRDA.Where(t => t.IDNo == intIDNo && t.DRDAId != rowDRDA.DRDAId));
                if (tstObj != null && tstObj.Count > 0)
                {
                    blnreturn = true;
                    strMessage = "Duplicate \"ID No.\" not Allow!";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            return blnreturn;
        }

        #endregion

        /// <summary>
        /// Runs when the grid validates a row. Its checks run in a fixed order, and the first
        /// failure marks the row invalid, shows a message, focuses the offending column and
        /// returns. That early return skips the flag reset at the end, so the grid stays in add or
        /// edit mode for correction. When every check passes, the row is confirmed and sent as an
        /// insert or an edit.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // Both references point at the validated row, because RefreshDRDA later reads
                    // objGlobaldbmlDRDA when the service reply arrives.
                    rowDRDA = objGlobaldbmlDRDA = (dbmlDRDA)obj.Row;


                    if (rowDRDA != null)
                    {
                        // Outside add or edit mode, the row is not checked or saved; only the
                        // flags are cleared.
                        if (AllowGridEdit)
                        {
                            if (rowDRDA.DistrictId == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please select district.");
                                SetFocusedGridColumn("DistrictId");
                                return;
                            }
                            if (rowDRDA.TehsilId == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  select tehsil.");
                                SetFocusedGridColumn("TehsilId");
                                return;
                            }
                            // VillageTownId can be null, so both null and 0 count as no village
                            // selected.
                            if (rowDRDA.VillageTownId == null || rowDRDA.VillageTownId == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  select village.");
                                SetFocusedGridColumn("VillageTownId");
                                return;
                            }
                            if (rowDRDA.IDNo == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  enter ID No.");
                                SetFocusedGridColumn("IDNo");
                                return;
                            }
                            int intIDNo = rowDRDA.IDNo;
                            if (intIDNo == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  enter ID No.");
                                SetFocusedGridColumn("IDNo");
                                return;
                            }
                            // The duplicate message comes from strMessage, which IDNoDuplicacy has
                            // just set. No column is refocused in this case.
                            if (IDNoDuplicacy(intIDNo))
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation(strMessage);
                                return;
                            }
                            if (rowDRDA.HOF == null || rowDRDA.HOF == string.Empty)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  enter HOF.");
                                SetFocusedGridColumn("HOF");
                                return;
                            }
                            if (rowDRDA.FamilyMembers == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  enter family member's.");
                                SetFocusedGridColumn("FamilyMembers");
                                return;
                            }
                            if (rowDRDA.Score == 0)
                            {
                                obj.IsValid = false;
                                commonStatic.MessageBoxInformation("Please  enter score.");
                                SetFocusedGridColumn("Score");
                                return;
                            }


                            if (bbtnAdd)
                            {
                                // Only rows with a negative handle, such as the new-item row
                                // focused by oncmdAdd, are inserted. Any other row validated while
                                // bbtnAdd is set is not saved.
                                if (obj.RowHandle < 0)
                                {
                                    // RecordMode 1 marks an insert here, and the edit branch uses
                                    // 2. Both the create and update fields get the current user
                                    // and today's date with the time removed.
                                    rowDRDA.RecordMode =1;
                                    rowDRDA.CreateId = SecurityInfoClient.UserId;
                                    rowDRDA.CreateDate = System.DateTime.Now.Date;
                                    rowDRDA.UpdateId = SecurityInfoClient.UserId;
                                    rowDRDA.UpdateDate = System.DateTime.Now.Date;

                                    if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                    {
                                        Agent.DRDAInsert(rowDRDA, DRDAInsertCompleted);
                                    }
                                    else
                                    {
                                        // Declining the save drops the unsaved row from the bound
                                        // list and reloads the list from the service.
                                        listDRDA.Remove(rowDRDA);
                                        Agent.DRDAGetAll(DRDAGetAllCompleted);
                                    }
                                }
                            }

                            if (bbtnEdit)
                            {
                                // Only the update fields are stamped on an edit, so the create
                                // fields keep their stored values.
                                rowDRDA.UpdateId = SecurityInfoClient.UserId;
                                rowDRDA.UpdateDate = System.DateTime.Now.Date;
                                rowDRDA.RecordMode = 2;
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    Agent.DRDAEdit(rowDRDA, DRDAEditCompleted);
                                }
                                else
                                {
                                    // Declining the update reloads the list, which throws away the
                                    // in-grid changes.
                                    Agent.DRDAGetAll(DRDAGetAllCompleted);
                                }
                            }
                        }

                    }
                    // Leaves add or edit mode after a save request, after a declined save, or when
                    // validation ran outside edit mode.
                    bbtnEdit = bbtnAdd = AllowGridEdit = false;
                } }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }




        /// <summary>
        /// Keeps rowDRDA on the focused row, and leaves add or edit mode when focus moves to a
        /// different record. Records are compared by DRDAId, and a missing row counts as 0. Moving
        /// from the row with id 5 to the row with id 9 clears the flags, while two unsaved rows
        /// that both have id 0 keep them.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int opg = 0;
                int npg = 0;
                rowDRDA = (dbmlDRDA)obj.NewRow;
                dbmlDRDA objnew = (dbmlDRDA)obj.NewRow;
                dbmlDRDA objold = (dbmlDRDA)obj.OldRow;

                if (objnew != null)
                {
                    npg = objnew.DRDAId;
                }
                if (objold != null)
                {
                    opg = objold.DRDAId;
                }
                if (npg != opg)
                {
                    AllowGridEdit = false;
                    bbtnEdit = bbtnAdd = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Escape leaves edit mode and reloads the list, which drops any unsaved changes. Return
        /// commits the edit only when the DistrictId column is current and the focused row is the
        /// last visible one; for example, with 6 visible rows that is handle 5.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false; bbtnEdit = false; AllowGridEdit = false;
                    Agent.DRDAGetAll(DRDAGetAllCompleted);
                }
                if (obj.Key == Key.Return)
                {

                    if (propGrd != null &&  propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["DistrictId"])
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        /// <summary>
        /// Sets the context-menu visibility before it opens. During add or edit, both entries are
        /// hidden and editing stays allowed. Otherwise, for a grid, a focused data row (handle 0 or
        /// more) shows every entry, and no focused data row shows only Add.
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
                        IsVisibleOther = false; IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Matches on the exact type name, so only an object whose runtime type is
                        // named GridControl gets here.
                        if (type.Name == "GridControl")
                        {
                            GridControl grdPGProductGroupDRDA = (GridControl)obj;

                            if (grdPGProductGroupDRDA != null)
                            {
                                if (grdPGProductGroupDRDA.View.FocusedRowHandle >= 0)
                                {
                                    IsVisibleOther = true; IsVisibleAdd = true;
                                }
                                else
                                {
                                    IsVisibleOther = false; IsVisibleAdd = true;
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
        public RelayCommand<KeyEventArgs> cmdRefreshLookup { get; private set; }

        /// <summary>
        /// Handles F5 by finding the name of the focused table view or lookup editor. The source
        /// kind is found by comparing the string form of the event source with these two type
        /// names.
        /// </summary>
        private void oncmdRefreshLookup(KeyEventArgs e)
        {
            try
            {

                if (e.Key == Key.F5)
                {
                    if (e != null)
                    {

                        object objFocusedElement = null;
                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.TableView")
                        {
                            objFocusedElement = ((FrameworkElement)e.Source).Name;
                        }

                        if (Convert.ToString(e.Source) == "DevExpress.Xpf.Grid.LookUp.LookUpEdit")
                        {
                            objFocusedElement = ((FrameworkElement)e.Source).Name;
                        }
                        string sve = Convert.ToString(objFocusedElement);
                        switch (sve)
                        {

                            case "lkpCommodity":


                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<InitNewRowEventArgs> cmdInitNewRow { get; private set; }


        /// <summary>
        /// Renumbers SrNo from 1 over the bound list, in list order, whenever the grid starts a new
        /// row; for example, three rows get 1, 2 and 3. This only happens once Add or Edit has
        /// captured the grid named grdDRDA.
        /// </summary>
        private void oncmdInitNewRow(InitNewRowEventArgs obj)
        {
            try
            {
                if (propGrd != null && propGrd.Name == "grdDRDA")
                {
                    int i = 1;
                    foreach (dbmlDRDA row in listDRDA)
                    {
                        row.SrNo = i;
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region events

        /// <summary>
        /// The insert, edit and delete replies each hand their result to RefreshDRDA, with the flag
        /// for the operation that produced it.
        /// </summary>
        private void DRDAInsertCompleted(object sender, DRDAInsertCompletedEventArgs e)
        {
            try
            {
                RefreshDRDA(e.Result, true, false, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DRDAEditCompleted(object sender, DRDAEditCompletedEventArgs e)
        {
            try
            {
                RefreshDRDA(e.Result, false, true, false);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DRDADeleteCompleted(object sender, DRDADeleteCompletedEventArgs e)
        {
            try
            {
                RefreshDRDA(e.Result, false, false, true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On success, the service's list becomes the bound listDRDA and is then passed with the
        /// master list to CopyCollection. Any other status shows the status text in an error box.
        /// The finally block clears the busy indicator whether or not the reply succeeded.
        /// </summary>
        private void DRDAGetAllCompleted(object sender, DRDAGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDRDA objreturndbmlDRDA = e.Result;

                if (objreturndbmlDRDA.objdbmlStatus.StatusId == 1)
                {
                    listDRDA = objreturndbmlDRDA.objdbmlDRDA;
                    GeneralColl<dbmlDRDA>.CopyCollection(listDRDA, objListGlobaldbmlDRDAGetAll);
                }
                else { commonStatic.MessageBoxError(objreturndbmlDRDA.objdbmlStatus.Status); }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Keeps only the districts whose StateId equals the value from
        /// CommonHardCodeFunctions.GetStateId, so the lookup offers districts of that one state.
        /// </summary>
        private void DistrictGetAllCompleted(object sender, DistrictGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlDistrict returndbml = e.Result;
                if (returndbml != null && returndbml.objdbmlStatus.StatusId == 1)
                {
                    listDistrict = new ObservableCollection<dbmlDistrict>(returndbml.objdbmlDistrict.Where(district => district.StateId == CommonHardCodeFunctions.GetStateId()));
                }
                else
                {
                    commonStatic.MessageBoxError(returndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Tehsils are not filtered here; the whole returned collection becomes the lookup list.
        /// </summary>
        private void TehsilGetAllCompleted(object sender, TehsilGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlTehsil returndbml = e.Result;
                if (returndbml != null && returndbml.objdbmlStatus.StatusId == 1)
                {
                    listTehsil = returndbml.objdbmlTehsil;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Village and town rows are also used as returned, without any filtering.
        /// </summary>
        private void VillageTownGetAllCompleted(object sender, VillageTownGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlVillageTown returndbml = e.Result;
                if (returndbml != null && returndbml.objdbmlStatus.StatusId == 1)
                {
                    listVillageTown = returndbml.objdbmlVillageTown;
                }
                else
                {
                    commonStatic.MessageBoxError(returndbml.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region implement IInteractionRequestAware

        /// <summary>
        /// Exposes the confirmation request so that the view can bind to it and show the prompt.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        bool _confirmNavigation;
        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation go on without asking.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        #endregion

        #region implement IConfirmNavigationRequest interface

        /// <summary>
        /// Prism calls this before navigating away. Navigation goes on only after
        /// continuationCallback is called with true, either at once or with the user's answer to
        /// the confirmation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });
        }

        #endregion

        #region implement INavigationAware interface

        /// <summary>
        /// Returning true lets Prism reuse this existing instance for every navigation request to
        /// this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Reads the BusinessProcessId parameter and sets the title from the matching business
        /// process. A value that does not parse leaves intBusinessProcessId at 0. The title is the
        /// Hindi title and the ViewTitle joined by " / " when both are present; otherwise it is
        /// whichever of the two exists, and BusinessProcessName when neither does.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int BusinessProcessID;
                int.TryParse(id, out BusinessProcessID);
                intBusinessProcessId = BusinessProcessID;

                base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                { ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(base.CurrentItem.ViewTitle); }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) ? Convert.ToString(base.CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(base.CurrentItem.ViewTitle) ? Convert.ToString(base.CurrentItem.ViewTitle) : base.CurrentItem.BusinessProcessName);
                }
                // CurrentItem is set on the base class, so its change is raised here by name for
                // the view's bindings.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion

    }
}
