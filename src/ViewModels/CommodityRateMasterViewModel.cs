/*
 * Maintains commodity rates grouped by scheme (rate) category behind a DevExpress grid.
 * Categories, commodities and units are loaded from a WCF agent at construction. Rates fetched per
 * category are merged into a global cache, and the grid shows only the cached rows whose
 * RateCategoryId matches the selected category. Add and Edit put the grid into edit mode and set
 * the blnAdd/blnEdit flags. Row validation checks the required fields, asks for confirmation and
 * sends an insert or an edit. Each completion callback passes the returned status to Refresh,
 * which patches the cache, refilters the visible list and refocuses a grid row. The navigation
 * members build the view title from the BusinessProcessId parameter and can ask the user before
 * navigating away.
 */
#region Using Directives


using System;
using System.ServiceModel;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using MasterModule.Services;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Unity;

using DevExpress.Xpf.Grid;

using System.Xml.Serialization;

using Microsoft.Win32;

using System.Windows.Controls;
using System.Data;
using System.Reflection;
using System.Web;
using System.Xml.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

using DevExpress.Data.Filtering;
using Common;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using GalaSoft.MvvmLight.Command;
#endregion


namespace MasterModule.ViewModels
{
    /// <summary>
    /// Implements Prism's navigation confirmation and navigation awareness, so the region manager
    /// consults this instance before leaving the view and when navigating to it.
    /// </summary>
    public class CommodityRateMasterViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// These mode flags are set by oncmdAdd and oncmdEdit and cleared when focus moves to a row
        /// with a different id. The right-click handler reads them to hide the menu items while a
        /// row is being edited. Refresh has parameters with the same names that shadow these
        /// fields.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;

        /// <summary>
        /// Assigned as a whole from the SchemeCategoryGetAll callback, so the view sees a new
        /// collection instance through the change notification rather than item-by-item changes.
        /// </summary>
        public ObservableCollection<dbmlSchemeCategory> objdbmlSchemeCategoryList
        {
            get { return _objdbmlSchemeCategoryList; }
            set
            {
                _objdbmlSchemeCategoryList = value;
                RaisePropertyChanged("objdbmlSchemeCategoryList");
            }
        }

        /// <summary>
        /// This is the filtered subset bound to the rates grid. It stays the same instance: it is
        /// handed to GeneralColl.CopyCollection together with a freshly filtered collection, or
        /// emptied with Clear, and is never reassigned in this class.
        /// </summary>
        public ObservableCollection<dbmlCommodityRate> objdbmlCommodityRateList { get { return _objdbmlCommodityRateList; }
            set
            {
                _objdbmlCommodityRateList = value;
                RaisePropertyChanged("objdbmlCommodityRateList");
            }
        }

        /// <summary>
        /// Caches rates for every category fetched so far. CommodityRateRefresh replaces one
        /// category's rows here, and Refresh adds, replaces or removes single rows after a save.
        /// This lets the visible list be rebuilt by filtering, without another service call.
        /// </summary>
        public ObservableCollection<dbmlCommodityRate> objGlobaldbmlCommodityRateList
        {
            get { return _objGlobaldbmlCommodityRateList; }
            set
            {
                _objGlobaldbmlCommodityRateList = value;
                RaisePropertyChanged("objGlobaldbmlCommodityRateList");
            }
        }


        /// <summary>
        /// Selecting a category immediately refilters the visible rates from the cache, showing
        /// whatever was cached for it, possibly nothing, until it is double-clicked or refreshed.
        /// Setting null leaves the visible list unchanged, because the refilter is called only for
        /// a non-null row.
        /// </summary>
        public dbmlSchemeCategory objdbmlSchemeCategoryRow
        {
            get { return _objdbmlSchemeCategoryRow; }
            set
            {
                _objdbmlSchemeCategoryRow = value;
                RaisePropertyChanged("objdbmlSchemeCategoryRow");

                if (objdbmlSchemeCategoryRow != null)
                {
                    Refresh_FocusedRowChanged("dbmlCommodityRate");
                }
            }
        }

        /// <summary>
        /// The grid binding writes this on focus change, and oncmdValidateRow writes it too. Every
        /// assignment re-enables the category grid, which is why oncmdEdit sets IsEnablegrdSchme to
        /// false only after its other steps.
        /// </summary>
        public dbmlCommodityRate objdbmlCommodityRateRow
        {
            get { return _objdbmlCommodityRateRow; }
            set
            {
                _objdbmlCommodityRateRow = value;
                RaisePropertyChanged("objdbmlCommodityRateRow");

                IsEnablegrdSchme = true;

            }
        }

        /// <summary>
        /// Points at the row being saved. oncmdValidateRow aims it at the validated row, so that
        /// after the asynchronous save returns, Refresh can stamp the new id on it or swap it into
        /// the cache. CommodityRateRefresh also uses it as a loop variable, so it is overwritten
        /// there.
        /// </summary>
        public dbmlCommodityRate objGlobaldbmlCommodityRateRow
        {
            get { return _objGlobaldbmlCommodityRateRow; }
            set
            {
                _objGlobaldbmlCommodityRateRow = value;
                RaisePropertyChanged("objGlobaldbmlCommodityRateRow");
            }
        }




        /// <summary>
        /// Loaded from CommodityGetAll at construction. Row validation checks only that CommodityId
        /// is non-zero; it does not look the id up in this list.
        /// </summary>
        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get { return _objdbmlCommodityList; }
            set { _objdbmlCommodityList = value; RaisePropertyChanged("objdbmlCommodityList"); }
        }

        /// <summary>
        /// Loaded from UOMGetAll at construction. Validation checks only that RateUOM is non-zero.
        /// </summary>
        public ObservableCollection<dbmlUOM> objdbmlUOMList { get { return _objdbmlUOMList; } set { _objdbmlUOMList = value; RaisePropertyChanged("objdbmlUOMList"); } }


        #region Property Section
        /// <summary>
        /// Controls whether the scheme category grid is enabled. It is turned off only by
        /// oncmdEdit, so the category cannot change in the middle of an edit. Save callbacks,
        /// declined saves, Escape, and focus moving to another row turn it back on.
        /// </summary>
        public bool IsEnablegrdSchme
        {
            get { return _IsEnablegrdSchme; }
            set
            {
                _IsEnablegrdSchme = value;
                RaisePropertyChanged("IsEnablegrdSchme");
            }
        }


        /// <summary>
        /// Visibility of the Add/Refresh context menu items, set by oncmdMouseRightButtonUp.
        /// </summary>
        public bool IsVisibleAddRefresh
        {
            get { return _blnIsVisibleAddRefresh; }
            set
            {
                _blnIsVisibleAddRefresh = value;
                RaisePropertyChanged("IsVisibleAddRefresh");
            }
        }

        /// <summary>
        /// Visibility of the remaining context menu items, shown only when a real data row is
        /// focused and no add or edit is in progress.
        /// </summary>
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
        /// Holds the grid row handle captured in oncmdAdd and oncmdEdit, so focus can be returned
        /// to that row after a save rebuilds the list. Unlike most properties here, it raises no
        /// change notification.
        /// </summary>
        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }
        /// <summary>
        /// Holds the rates GridControl taken from the Add/Edit command parameter. Until the first
        /// Add or Edit, it holds the placeholder GridControl created at field initialisation, so
        /// SetFocusedGridColumn and the save callbacks act on that placeholder instead of the real
        /// grid.
        /// </summary>
        DevExpress.Xpf.Grid.GridControl propGrd { get { return _Propgrd; } set { _Propgrd = value; } }

        /// <summary>
        /// Bound to grid editability. It is true while adding or editing, and cleared after a
        /// validation that does not fail and when focus moves to a row with a different id.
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
        /// <summary>
        /// Within this class it is only ever set to false, in the catch blocks of
        /// Refresh_FocusedRowChanged and Refresh.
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

        /// <summary>
        /// Set by OnNavigatedTo from the business process entry.
        /// </summary>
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


        private int _businessProcessId;
        /// <summary>
        /// Parsed from the navigation parameter; it stays 0 when the value is not a number.
        /// </summary>
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }
        #endregion

        int intCommodityRateId = 0;

        ObservableCollection<dbmlCommodityRate> _objdbmlCommodityRateList = new ObservableCollection<dbmlCommodityRate>();


        ObservableCollection<dbmlCommodityRate> _objGlobaldbmlCommodityRateList = new ObservableCollection<dbmlCommodityRate>();
        ObservableCollection<dbmlCommodity> _objdbmlCommodityList = new ObservableCollection<dbmlCommodity>();
        ObservableCollection<dbmlUOM> _objdbmlUOMList = new ObservableCollection<dbmlUOM>();
        /// <summary>
        /// One WCF agent serves every call, and each call takes the callback that receives its
        /// result. The constructor issues three lookups back to back without waiting for any of
        /// them.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        bool _IsEnablegrdSchme = true;
        bool _blnIsVisibleAddRefresh = true;
        int _intRowHandle = 0;
        DevExpress.Xpf.Grid.GridControl _Propgrd = new DevExpress.Xpf.Grid.GridControl();
        bool _AllowGridEdit = false;
        bool _isBusy = false;
        string _ViewTitle = "";

        dbmlSchemeCategory _objdbmlSchemeCategoryRow;
        dbmlCommodityRate _objdbmlCommodityRateRow;
        dbmlCommodityRate _objGlobaldbmlCommodityRateRow;
        ObservableCollection<dbmlSchemeCategory> _objdbmlSchemeCategoryList;
        bool _blnIsVisibleOther;


        #region Constructor
        /// <summary>
        /// Creates the navigation interaction request, starts the category, commodity and unit
        /// loads, then builds the commands. The commands are created last, so if one of the agent
        /// calls throws, the catch reports it and OnLoad never runs, leaving every command property
        /// null.
        /// </summary>
        public CommodityRateMasterViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();

                Agent.SchemeCategoryGetAll(SchemeCategoryGetAllCompleted);
                Agent.CommodityGetAll(CommodityGetAllCompleted);
                Agent.UOMGetAll(UOMGetAllCompleted);
                OnLoad();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Moves the current column to the named field and opens its editor, so after a validation
        /// message the cursor lands on the offending cell. It uses the stored propGrd, meaning the
        /// grid captured by the last Add or Edit.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        /// <summary>
        /// Rebuilds the visible list from the cache for the selected category. Only the
        /// "dbmlCommodityRate" key is handled, and any other string does nothing. Example: the
        /// cache holds rates with RateCategoryId 1, 1, 2 and category 1 is selected, so the grid
        /// receives the two category-1 rows in cache order.
        /// </summary>
        private void Refresh_FocusedRowChanged(string strdbmlListName)
        {

            try
            {
                if (strdbmlListName == "dbmlCommodityRate")
                {
                    if (objdbmlSchemeCategoryRow != null)
                    {
                        var varResult = new ObservableCollection<dbmlCommodityRate>(objGlobaldbmlCommodityRateList.Where(t => t.RateCategoryId == objdbmlSchemeCategoryRow.RateCategoryId));
                        GeneralColl<dbmlCommodityRate>.CopyCollection(varResult, objdbmlCommodityRateList);
                    }
                    else
                    {
                        objdbmlCommodityRateList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region CommodityRateRefresh
        /// <summary>
        /// Merges one fetched category into the cache and refilters. A non-null result first
        /// removes every cached row of the selected category and then appends the returned rows, so
        /// rows for that category that the service no longer returns disappear and other categories
        /// are untouched. A null result only refilters. Precondition: a category is selected, since
        /// both filters dereference objdbmlSchemeCategoryRow.
        /// </summary>
        void CommodityRateRefresh(returndbmlCommodityRate ObjreturndbmlCommodityRate)
        {
            try
            {

                if (ObjreturndbmlCommodityRate != null)
                {
                    if (objGlobaldbmlCommodityRateList != null)
                    {
                        // ToList takes a snapshot first, because removing items from the
                        // ObservableCollection while enumerating a live Where query over it would
                        // throw.
                        var objitems = objGlobaldbmlCommodityRateList.Where(item4 => item4.RateCategoryId == objdbmlSchemeCategoryRow.RateCategoryId).ToList();

                        foreach (dbmlCommodityRate objItem in objitems)
                        {
                            objGlobaldbmlCommodityRateRow = objItem;
                            objGlobaldbmlCommodityRateList.Remove(objGlobaldbmlCommodityRateRow);
                        }

                        List<dbmlCommodityRate> objReturndbmlCommodityRateList = ObjreturndbmlCommodityRate.objdbmlCommodityRate.ToList();

                        foreach (dbmlCommodityRate objItem in objReturndbmlCommodityRateList)
                        {
                            objGlobaldbmlCommodityRateRow = objItem;
                            objGlobaldbmlCommodityRateList.Add(objGlobaldbmlCommodityRateRow);
                        }
                    }
                }

                // Example: the cache holds category 1 {A, B} and category 2 {C}, and the service
                // returns {A', D} for category 1. The cache becomes {C, A', D} and the grid shows
                // {A', D}.
                var varResult = new ObservableCollection<dbmlCommodityRate>(objGlobaldbmlCommodityRateList.Where(t => t.RateCategoryId == objdbmlSchemeCategoryRow.RateCategoryId));

                GeneralColl<dbmlCommodityRate>.CopyCollection(varResult, objdbmlCommodityRateList);

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Applies a save result to the cache and grid. A null result is ignored. A StatusId other
        /// than 1 shows the server's status text and returns, leaving cache and grid untouched.
        /// Callers pass exactly one of the three flags as true. The flags are parameters that
        /// shadow the blnAdd and blnEdit fields, so the fields are not read or changed here.
        /// </summary>
        void Refresh(returndbmlStatus objReturndbml, bool blnAdd, bool blnEdit, bool blnDelete)
        {

            try
            {
                #region Refresh
                if (objReturndbml == null)
                {
                    return;
                }

                if (objReturndbml.objdbmlStatus.StatusId != 1)
                {
                    commonStatic.MessageBoxError(objReturndbml.objdbmlStatus.Status);
                    return;
                }

                if (blnAdd == true)
                {
                    // The server returns the new primary key in objPKTable.PKTableId. It is
                    // written onto the saved row before the row joins the cache, so later edits
                    // and deletes can match it by CommodityRateId.
                    objGlobaldbmlCommodityRateRow.CommodityRateId = objReturndbml.objPKTable.PKTableId;
                    objGlobaldbmlCommodityRateList.Add(objGlobaldbmlCommodityRateRow);

                }

                if (blnEdit == true)
                {
                    // Edit keeps the row's position in the cache: the old entry at index i is
                    // removed, the saved row is appended, and Move brings it from Count-1 back to
                    // i. Example: for [X, Y, Z] with Y' saved under Y's id, RemoveAt(1) gives [X,
                    // Z], Add gives [X, Z, Y'], and Move(2, 1) gives [X, Y', Z]. If no cached row
                    // has that id, IndexOf returns -1 and RemoveAt throws into the catch.
                    dbmlCommodityRate item = objGlobaldbmlCommodityRateList.FirstOrDefault(it => it.CommodityRateId == objGlobaldbmlCommodityRateRow.CommodityRateId);
                    int index = objGlobaldbmlCommodityRateList.IndexOf(item);
                    objGlobaldbmlCommodityRateList.RemoveAt(index);
                    objGlobaldbmlCommodityRateList.Add(objGlobaldbmlCommodityRateRow);
                    objGlobaldbmlCommodityRateList.Move(objGlobaldbmlCommodityRateList.Count - 1, index);
                }


                if (blnDelete == true)
                {
                    // Delete matches on the focused grid row, objdbmlCommodityRateRow, not on the
                    // global save row. The snapshot lets every cached row with that id be removed
                    // without modifying the collection during enumeration.
                    var objitems = objGlobaldbmlCommodityRateList.Where(item1 => item1.CommodityRateId == objdbmlCommodityRateRow.CommodityRateId).ToList();
                    foreach (dbmlCommodityRate dba in objitems) { objGlobaldbmlCommodityRateList.Remove(dba); }
                }

                var varResult = new ObservableCollection<dbmlCommodityRate>(objGlobaldbmlCommodityRateList.Where(t => t.RateCategoryId == objdbmlSchemeCategoryRow.RateCategoryId));

                GeneralColl<dbmlCommodityRate>.CopyCollection(varResult, objdbmlCommodityRateList);

                #endregion

                #region IntRowHandle
                // After an edit, focus returns to the handle saved in oncmdEdit. After an add,
                // focus goes to handle Count-1, which is the appended row while the grid shows the
                // list in its own order; for example, 5 rows gives handle 4.
                if (propGrd != null)
                {
                    if (blnEdit == true)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }

                    if (blnAdd == true)
                    {
                        propGrd.View.FocusedRowHandle = objdbmlCommodityRateList.Count - 1;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region Commands

        /// <summary>
        /// All of these are assigned in OnLoad; the button-style commands receive the rates grid as
        /// an object parameter.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }

        public ICommand cmdRefreshSchme { get; private set; }

        /// <summary>
        /// These are event-to-command bindings that carry the DevExpress grid's typed event
        /// arguments into the handlers below.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }

        public RelayCommand<object> cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }


        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }


        public ICommand cmdMouseDoubleClickSchme { get; private set; }
        #endregion

        #region OnLoad
        /// <summary>
        /// Prism DelegateCommand wraps the handlers that take a plain object parameter, and MVVM
        /// Light RelayCommand wraps those that take typed event arguments. Neither is given a
        /// can-execute check, so every command is always enabled.
        /// </summary>
        private void OnLoad()
        {

            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);

            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            cmdMouseRightButtonUp = new RelayCommand<object>(oncmdMouseRightButtonUp);
            cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);

            cmdMouseDoubleClickSchme = new DelegateCommand<object>(oncmdMouseDoubleClickSchme);
            cmdRefreshSchme = new DelegateCommand<object>(oncmdRefreshSchme);
        }
        #endregion

        #region cmdMouseDoubleClickSchme
        /// <summary>
        /// Fetches the double-clicked category's rates from the service; a category whose
        /// RateCategoryId is null is ignored. The result reaches CommodityRateRefresh through its
        /// callback, so a single click shows only cached rows, while a double-click reloads that
        /// category.
        /// </summary>
        private void oncmdMouseDoubleClickSchme(object obj)
        {
            try
            {
                if (objdbmlSchemeCategoryRow != null)
                {

                    if (objdbmlSchemeCategoryRow.RateCategoryId.HasValue)
                    {
                        Agent.CommodityRateGetByRateCategoryId(objdbmlSchemeCategoryRow.RateCategoryId.Value, CommodityRateGetByRateCategoryIdCompleted);
                        IsEnablegrdSchme = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region cmdRefreshSchme
        /// <summary>
        /// Reloads the whole category list, but only while some category is selected. The callback
        /// replaces objdbmlSchemeCategoryList with the new instance.
        /// </summary>
        private void oncmdRefreshSchme(object obj)
        {
            try
            {
                if (objdbmlSchemeCategoryRow != null)
                {
                    Agent.SchemeCategoryGetAll(SchemeCategoryGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion

        #region oncmdAdd
        /// <summary>
        /// The parameter is the rates GridControl; it is kept in propGrd for the save callbacks.
        /// The handle focused before the add is saved. Focus then jumps to the grid's new-item row
        /// with WEFDate as the current column and the editor open. When that row is validated it
        /// has a negative RowHandle, which makes oncmdValidateRow insert it.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                if (objdbmlSchemeCategoryRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select \"Scheme Category\".");
                    return;
                }

                // The local variable and this.propGrd refer to the same grid object; the rest of
                // the method uses the local.
                DevExpress.Xpf.Grid.GridControl propGrd = (DevExpress.Xpf.Grid.GridControl)obj;

                this.propGrd = (DevExpress.Xpf.Grid.GridControl)obj;
                this.intRowHandle = this.propGrd.View.FocusedRowHandle;

                propGrd.CurrentColumn = propGrd.Columns["WEFDate"];
                propGrd.View.FocusedRowHandle = DevExpress.Xpf.Grid.GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                blnAdd = true; blnEdit = false;
                propGrd.View.ShowEditor();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdEdit
        /// <summary>
        /// Opens the focused existing row for editing, starting at WEFDate, and disables the
        /// category grid until a save, cancel or focus change. It reads
        /// objdbmlCommodityRateRow.CommodityRateId before touching the grid, so with no focused
        /// rate row it throws and the catch reports it.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                if (objdbmlSchemeCategoryRow == null)
                {
                    commonStatic.MessageBoxInformation("Please Select \"Scheme Category\".");
                    return;
                }

                intCommodityRateId = objdbmlCommodityRateRow.CommodityRateId;

                DevExpress.Xpf.Grid.GridControl propGrd = (DevExpress.Xpf.Grid.GridControl)obj;

                this.propGrd = (DevExpress.Xpf.Grid.GridControl)obj;
                AllowGridEdit = true;
                this.intRowHandle = this.propGrd.View.FocusedRowHandle;


                propGrd.CurrentColumn = propGrd.Columns["WEFDate"];

                propGrd.View.ShowEditor();


                IsEnablegrdSchme = false;
                blnAdd = false; blnEdit = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdDelete
        /// <summary>
        /// Deletes the focused rate once the user confirms; the result comes back through
        /// CommodityRateDeleteCompleted and Refresh's delete branch. Declining only refilters the
        /// visible list. Without a grid parameter or a focused row, nothing happens.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                #region oncmdDelete
                if (obj != null)
                {
                    if (objdbmlCommodityRateRow != null)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                        {
                            Agent.CommodityRateDelete(objdbmlCommodityRateRow.CommodityRateId, CommodityRateDeleteCompleted);
                        }
                        else
                        {
                            CommodityRateRefresh(null);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdRefresh
        /// <summary>
        /// Reloads the selected category's rates, like the category double-click, but leaves
        /// IsEnablegrdSchme unchanged.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                #region oncmdRefresh
                if (objdbmlSchemeCategoryRow != null && objdbmlSchemeCategoryRow.RateCategoryId.HasValue)
                {
                    Agent.CommodityRateGetByRateCategoryId(objdbmlSchemeCategoryRow.RateCategoryId.Value, CommodityRateGetByRateCategoryIdCompleted);
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdValidateRow
        /// <summary>
        /// Runs when the grid validates a new or edited row. Fields are checked in a fixed order:
        /// Rate, ExGodownPrice, EndRetailPrice, CommodityId, RateUOM. The first failure marks the
        /// row invalid, shows a message, moves the editor to that column and returns, leaving
        /// editing on. Rate, CommodityId and RateUOM are rejected only when they equal 0; the two
        /// prices are also rejected when null.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                #region datagrid
                if (obj != null)
                {
                    // Both properties point at the same row object, so Refresh can still reach it
                    // when the asynchronous insert or edit returns.
                    objdbmlCommodityRateRow = objGlobaldbmlCommodityRateRow = (dbmlCommodityRate)obj.Row;

                    if (objdbmlCommodityRateRow != null)
                    {
                        if (objdbmlCommodityRateRow.Rate == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Central Issue Price\".");

                            SetFocusedGridColumn("Rate");

                            return;
                        }
                        else if (objdbmlCommodityRateRow.ExGodownPrice == 0 | objdbmlCommodityRateRow.ExGodownPrice == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Ex-Godown Price\".");

                            SetFocusedGridColumn("ExGodownPrice");

                            return;
                        }
                        else if (objdbmlCommodityRateRow.EndRetailPrice == 0 | objdbmlCommodityRateRow.EndRetailPrice == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"End Retail Price\".");

                            SetFocusedGridColumn("EndRetailPrice");

                            return;
                        }
                        else if (objdbmlCommodityRateRow.CommodityId == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please Select \"Commodity\".");

                            SetFocusedGridColumn("CommodityId");

                            return;
                        }
                        else if (objdbmlCommodityRateRow.RateUOM == 0)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please Select \"Unit\".");

                            SetFocusedGridColumn("RateUOM");

                            return;
                        }
                        else
                        {

                            // Both the create stamps and the update stamps get the current user
                            // and local time on every save, edits included.
                            objdbmlCommodityRateRow.CreateId = SecurityInfoClient.UserId;
                            objdbmlCommodityRateRow.CreateDate = DateTime.Now;
                            objdbmlCommodityRateRow.UpdateId = SecurityInfoClient.UserId;
                            objdbmlCommodityRateRow.UpdateDate = DateTime.Now;

                            // The row takes the selected category's id. .Value throws if that id
                            // is null, which ends in the catch before any prompt.
                            objdbmlCommodityRateRow.RateCategoryId = objdbmlSchemeCategoryRow.RateCategoryId.Value;

                            // The new-item row opened by oncmdAdd has a negative handle, so it is
                            // inserted with RecordMode 1. Existing rows have handles of 0 or more
                            // and are sent as edits with RecordMode 2.
                            if (obj.RowHandle < 0)
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                                {
                                    objdbmlCommodityRateRow.RecordMode = 1;
                                    Agent.CommodityRateInsert(objdbmlCommodityRateRow, CommodityRateInsertCompleted);
                                }
                                else
                                {
                                    // Declining the save refilters the visible list from the cache
                                    // and re-enables the category grid.
                                    CommodityRateRefresh(null);
                                    IsEnablegrdSchme = true;
                                }
                            }
                            else
                            {
                                if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                                {
                                    objdbmlCommodityRateRow.RecordMode = 2;
                                    Agent.CommodityRateEdit(objdbmlCommodityRateRow, CommodityRateEditCompleted);
                                }
                                else
                                {
                                    CommodityRateRefresh(null);
                                    IsEnablegrdSchme = true;
                                }
                            }
                        }
                    }
                }

                // Reached whenever no validation check failed, including a null argument or row;
                // the failure branches return early and leave editing allowed.
                AllowGridEdit = false;
                #endregion



            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdFocusedRowChanged
        /// <summary>
        /// Compares the CommodityRateId of the old and new rows, counting a missing row as 0, and
        /// resets edit mode and the mode flags only when the ids differ. Example: moving from id 7
        /// to id 9 resets. Moving between two rows that both have id 0, or between an id-0 row and
        /// no row, does not.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int oldRowHandle = 0;
                int newRowHandle = 0;

                dbmlCommodityRate objNewRow = (dbmlCommodityRate)obj.NewRow;
                dbmlCommodityRate objOldRow = (dbmlCommodityRate)obj.OldRow;

                if (objNewRow != null)
                {
                    newRowHandle = objNewRow.CommodityRateId;
                }

                if (objOldRow != null)
                {
                    oldRowHandle = objOldRow.CommodityRateId;
                }

                if (oldRowHandle != newRowHandle)
                {
                    AllowGridEdit = false;
                    IsEnablegrdSchme = true;
                    this.blnAdd = false; this.blnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdPreviewKeyDown
        /// <summary>
        /// Escape refilters the visible list from the cache and re-enables the category grid;
        /// AllowGridEdit and the mode flags keep their values. This path also requires a selected
        /// category. Enter is acted on only in the RateUOM column of the last data row.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                #region oncmdPreviewKeyDown
                if (obj.Key == Key.Escape)
                {
                    CommodityRateRefresh(null);
                    IsEnablegrdSchme = true;


                }
                if (obj.Key == Key.Enter)
                {
                    if (propGrd != null)
                    {
                        if (propGrd.View != null)
                        {
                            if (propGrd.CurrentColumn == propGrd.Columns["RateUOM"])
                            {
                                // The last data row has handle VisibleRowCount-1; for example, 4
                                // visible rows gives handle 3. The new-item row's negative handle
                                // never matches, so Enter there does not commit.
                                if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                                {
                                    // Commits the pending editor value and the row, which the grid
                                    // follows with its row validation and so with
                                    // oncmdValidateRow's save prompt.
                                    bool blnResult = propGrd.View.CommitEditing(true, true);
                                }

                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdMouseRightButtonUp
        /// <summary>
        /// Sets context menu visibility before the menu opens. The parameter must be an object
        /// whose runtime type is named exactly GridControl. While adding or editing, both item
        /// groups are hidden and editing stays on. Otherwise Add/Refresh stays visible, and the
        /// other items appear only when a data row (handle 0 or more) is focused.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                #region oncmdMouseRightButtonUp
                if (obj != null)
                {
                    if (obj.GetType().Name == "GridControl")
                    {
                        if (blnAdd == true | blnEdit == true)
                        {
                            IsVisibleOther = IsVisibleAddRefresh = false;
                            AllowGridEdit = true;
                        }
                        else
                        {
                            DevExpress.Xpf.Grid.GridControl propGrd = (DevExpress.Xpf.Grid.GridControl)obj;

                            if (propGrd != null)
                            {
                                if (propGrd.View.FocusedRowHandle < 0)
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
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region oncmdHiddenEditor
        private void oncmdHiddenEditor(DevExpress.Xpf.Grid.EditorEventArgs obj)
        {
            try
            {
                #region oncmdHiddenEditor
                if (obj != null)
                {
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion



        #region Events

        #region SchemeCategoryGetAllCompleted

        /// <summary>
        /// StatusId 1 means success here, as in every callback in this class. On success the
        /// category list is replaced; otherwise the server's status text is shown and the current
        /// list is kept.
        /// </summary>
        void SchemeCategoryGetAllCompleted(object sender, SchemeCategoryGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlSchemeCategory objReturndbmlSchemeCategory = e.Result;

                if (objReturndbmlSchemeCategory.objdbmlStatus.StatusId == 1)
                {
                    objdbmlSchemeCategoryList = objReturndbmlSchemeCategory.objdbmlSchemeCategory;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlSchemeCategory.objdbmlStatus.Status);
                }
            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion



        #region UOMGetAllCompleted
        /// <summary>
        /// On success the unit list is replaced; otherwise the status text is shown.
        /// </summary>
        void UOMGetAllCompleted(object sender, UOMGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlUOM objReturndbmlUOM = e.Result;

                if (objReturndbmlUOM.objdbmlStatus.StatusId == 1)
                {
                    objdbmlUOMList = objReturndbmlUOM.objdbmlUOM;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlUOM.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region CommodityGetAllCompleted
        /// <summary>
        /// On success the commodity list is replaced; otherwise the status text is shown.
        /// </summary>
        void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity objReturndbmlCommodity = e.Result;

                if (objReturndbmlCommodity.objdbmlStatus.StatusId == 1)
                {
                    objdbmlCommodityList = objReturndbmlCommodity.objdbmlCommodity;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlCommodity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region CommodityRateGetByRateCategoryIdCompleted
        /// <summary>
        /// The fetched rates go to CommodityRateRefresh; a null result only refilters the visible
        /// list.
        /// </summary>
        void CommodityRateGetByRateCategoryIdCompleted(object sender, CommodityRateGetByRateCategoryIdCompletedEventArgs e)
        {
            try
            {
                CommodityRateRefresh(e.Result);



            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region CommodityRateInsertCompleted
        /// <summary>
        /// Refresh's add branch appends the saved row with its new id. The category grid is then
        /// re-enabled whatever the status, even when Refresh returned early.
        /// </summary>
        void CommodityRateInsertCompleted(object sender, CommodityRateInsertCompletedEventArgs e)
        {
            try
            {

                Refresh(e.Result, true, false, false);


                IsEnablegrdSchme = true;

                this.intRowHandle = this.intRowHandle;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region CommodityRateEditCompleted
        /// <summary>
        /// After Refresh, focus is set to the saved handle again, here without Refresh's null check
        /// on the grid.
        /// </summary>
        void CommodityRateEditCompleted(object sender, CommodityRateEditCompletedEventArgs e)
        {
            try
            {

                Refresh(e.Result, false, true, false);

                IsEnablegrdSchme = true;

                propGrd.View.FocusedRowHandle = intRowHandle;


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region CommodityRateDeleteCompleted
        /// <summary>
        /// Refresh's delete branch removes the cached rows matching the focused row's id and
        /// refilters the visible list.
        /// </summary>
        void CommodityRateDeleteCompleted(object sender, CommodityRateDeleteCompletedEventArgs e)
        {
            try
            {
                Refresh(e.Result, false, false, true);


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region IConfirmNavigationRequest Implementation
        /// <summary>
        /// Raised to ask the view for a yes/no dialog; created in the constructor.
        /// </summary>
        InteractionRequest<Confirmation> navigationInteractionRequest;

        public IInteractionRequest NavigationInteractionRequest { get { return navigationInteractionRequest; } }

        private bool _confirmNavigation;
        /// <summary>
        /// While this is false (its default), navigating away proceeds without asking the user.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(()=>ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before leaving the view. The continuation receives true at once when no
        /// confirmation is wanted; otherwise it receives the user's answer from the raised
        /// Confirmation.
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
                                   c => continuationCallback(c.Confirmed));
        }
        #endregion

        #region INavigationAware

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to this view rather
        /// than create a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Reads the BusinessProcessId parameter and, when it is present, finds the matching entry
        /// in commonStatic.dbmlBusinessProcessList. The title is "Hindi / English" when both are
        /// set, else whichever one is set, else BusinessProcessName. Example: titles "A" and "B"
        /// give "A / B". With no try/catch here, a non-numeric id makes Convert.ToInt32 throw, and
        /// a missing entry leaves CurrentItem null and throws at the title check.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int ParentId = 0;
                Int32.TryParse(id, out ParentId);
                BusinessProcessId = ParentId;

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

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

                // Announced explicitly after CurrentItem and ViewTitle are set, so bindings to
                // CurrentItem pick up the new entry.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
