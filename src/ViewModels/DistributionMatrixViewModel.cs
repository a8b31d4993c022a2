/*
 * Keeps the scheme-to-category distribution matrix and a per-shop requirement list, both fed by
 * the MasterWCFagent. The category list and the matrix are requested asynchronously. Every matrix
 * answer (load, insert, edit, delete) passes through RefreshMatrix, which replaces the whole list
 * and clears isBusy. Add and Edit receive the grid, remember it and its focused row, and set the
 * blnAdd or blnEdit flag; the grid's row validation then reads those flags and the row handle to
 * choose insert, update, removal or reload, and clears them. The shop lookup is a direct call that
 * returns its result, and it copies the matrix rows into the requirement list.
 */
#pragma warning disable 1591

namespace MasterModule.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using Common;
    using Common.ServiceAgent.MasterWCFAgent;
    using Common.SmartePDSService;
    using DevExpress.Xpf.Grid;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using MasterModule.Services;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// View model of the distribution matrix: which category of cards each scheme is distributed to, kept in
    /// the upper grid, which is edited in place. Below it, a fair price shop and a month give the requirement
    /// calculation its rows: the scheme and category pairs of the matrix.
    /// </summary>
    public class DistributionMatrixViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Global variable

        /// <summary>
        /// Set by oncmdAdd and oncmdEdit and read by oncmdValidateRow: a new-item row validated
        /// without blnAdd is removed, and an existing row validated without blnEdit makes the
        /// matrix reload. Both are cleared after validation, on a move to a row with another Id,
        /// and on Escape.
        /// </summary>
        bool blnAdd = false;
        bool blnEdit = false;
        /// <summary>
        /// Turned on by Add and Edit and off by the same three paths that clear blnAdd and blnEdit;
        /// its setter raises the change under "AllowGridEdit".
        /// </summary>
        private bool _AllowGridEdit = false;
        /// <summary>
        /// Set in the constructor and cleared only in RefreshMatrix's finally or in the
        /// constructor's catch, so it stays true until the first matrix answer arrives; the
        /// category answer does not clear it.
        /// </summary>
        private bool _isBusy = false;
        private string _ViewTitle;
        private int _businessProcessId;
        /// <summary>
        /// The focused row handle taken by Add or Edit; after an edit is saved,
        /// DistributionMatrixEditCompleted focuses this handle again.
        /// </summary>
        private int _intRowHandle = 0;
        /// <summary>
        /// While false, ConfirmNavigationRequest lets navigation go on without asking; within this
        /// class only the property setter changes it.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// Month 1 to 12 and a year from objYearList; CreateMonthYearList defaults both to the
        /// server date, and oncmdGetFPS treats 0 as not chosen.
        /// </summary>
        private int _intMonth;
        private int _intYear;
        /// <summary>
        /// Trimmed before the shop lookup; strFPSName is emptied at the start of each lookup and
        /// filled only when an active shop is found.
        /// </summary>
        private string _strFPSNo = "";
        private string _strFPSName = "";

        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Replaced wholesale by RefreshMatrix. DistributionMatrixDuplicacy scans it, and
        /// oncmdGetFPS copies it.
        /// </summary>
        private ObservableCollection<dbmlDistributionMatrix> _objdbmlDistributionMatrixList = new ObservableCollection<dbmlDistributionMatrix>();
        /// <summary>
        /// Rebuilt by each shop lookup. The new collection holds the same row objects as the matrix
        /// list, not copies of them.
        /// </summary>
        private ObservableCollection<dbmlDistributionMatrix> _objdbmlRequirementCalculationList = new ObservableCollection<dbmlDistributionMatrix>();
        private ObservableCollection<dbmlSchemeCategory> _objdbmlSchemeCategoryList = new ObservableCollection<dbmlSchemeCategory>();
        private ObservableCollection<dbmlMonthYear> _objdbmlMonthList = new ObservableCollection<dbmlMonthYear>();
        private ObservableCollection<int> _objYearList = new ObservableCollection<int>();
        private dbmlDistributionMatrix _objdbmlDistributionMatrixRow;

        /// <summary>
        /// One agent for all calls. Its asynchronous methods answer through the Completed callbacks
        /// below; GetServerDate and ActiveFPSDetailsGetByShopNo return their results directly.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Null until Add or Edit runs. It is used to reopen an editor on a failed check and to
        /// refocus the row after an edit is saved.
        /// </summary>
        GridControl propGrd;

        #endregion

        #region constructor

        /// <summary>
        /// The categories and the matrix load together; the month and year lists are made from the server date.
        /// </summary>
        public DistributionMatrixViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // Cleared by RefreshMatrix once the matrix answer arrives, or by the catch below.
                isBusy = true;
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();

                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
                cmdGetFPS = new DelegateCommand<object>(oncmdGetFPS);
                // These three take the grid's own event arguments, while the DelegateCommands
                // above receive the grid or another command parameter as object.
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);

                // Both requests are asynchronous, so the matrix may arrive before or after the
                // categories its SchemeCategoryId values refer to.
                Agent.SchemeCategoryGetAll(SchemeCategoryGetAllCompleted);
                Agent.DistributionMatrixGetAll(DistributionMatrixGetAllCompleted);
                // Runs inside the try: if the server-date call throws, the catch clears isBusy and
                // shows the error.
                CreateMonthYearList();
            }
            catch (Exception ex)
            {
                // Without this, a failure during setup would leave the screen marked busy, since
                // no matrix answer would come to clear it.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Its setter raises a change notification, so the grid rebinds each time RefreshMatrix
        /// assigns a new collection.
        /// </summary>
        public ObservableCollection<dbmlDistributionMatrix> objdbmlDistributionMatrixList
        {
            get { return _objdbmlDistributionMatrixList; }
            set
            {
                _objdbmlDistributionMatrixList = value;
                RaisePropertyChanged("objdbmlDistributionMatrixList");
            }
        }

        /// <summary>
        /// oncmdGetFPS first assigns an empty collection and then the copied rows, each raising a
        /// change notification.
        /// </summary>
        public ObservableCollection<dbmlDistributionMatrix> objdbmlRequirementCalculationList
        {
            get { return _objdbmlRequirementCalculationList; }
            set
            {
                _objdbmlRequirementCalculationList = value;
                RaisePropertyChanged("objdbmlRequirementCalculationList");
            }
        }

        public ObservableCollection<dbmlSchemeCategory> objdbmlSchemeCategoryList
        {
            get { return _objdbmlSchemeCategoryList; }
            set
            {
                _objdbmlSchemeCategoryList = value;
                RaisePropertyChanged("objdbmlSchemeCategoryList");
            }
        }

        public ObservableCollection<dbmlMonthYear> objdbmlMonthList
        {
            get { return _objdbmlMonthList; }
            set
            {
                _objdbmlMonthList = value;
                RaisePropertyChanged("objdbmlMonthList");
            }
        }

        public ObservableCollection<int> objYearList
        {
            get { return _objYearList; }
            set
            {
                _objYearList = value;
                RaisePropertyChanged("objYearList");
            }
        }

        /// <summary>
        /// The focused matrix row, set by the focus-change and validation commands. Edit and Delete
        /// return early while it is null.
        /// </summary>
        public dbmlDistributionMatrix objdbmlDistributionMatrixRow
        {
            get { return _objdbmlDistributionMatrixRow; }
            set
            {
                _objdbmlDistributionMatrixRow = value;
                RaisePropertyChanged("objdbmlDistributionMatrixRow");
            }
        }

        public int intMonth
        {
            get { return _intMonth; }
            set
            {
                _intMonth = value;
                RaisePropertyChanged("intMonth");
            }
        }

        public int intYear
        {
            get { return _intYear; }
            set
            {
                _intYear = value;
                RaisePropertyChanged("intYear");
            }
        }

        public string strFPSNo
        {
            get { return _strFPSNo; }
            set
            {
                _strFPSNo = value;
                RaisePropertyChanged("strFPSNo");
            }
        }

        public string strFPSName
        {
            get { return _strFPSName; }
            set
            {
                _strFPSName = value;
                RaisePropertyChanged("strFPSName");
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

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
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
        /// Set from the navigation parameter; when that text is not a number, int.TryParse leaves
        /// 0.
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

        /// <summary>
        /// Raises no change notification, since only this class reads it.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        #endregion

        #region Command property

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdGetFPS { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }

        #endregion

        #region Private Function

        /// <summary>
        /// The months of the year, and the years from the start offset to the end offset around the server date.
        /// </summary>
        private void CreateMonthYearList()
        {
            // Uses the server's clock, not the local one, for the default month and year and for
            // the year range.
            DateTime ServerDate = Agent.GetServerDate();
            // A DateTimeFormatInfo made with its parameterless constructor is culture-independent,
            // so GetMonthName(1) gives "January" whatever the current culture is.
            DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
            // Shadows the field of the same name. The list is built in full and then assigned
            // through the property, so the view gets one change notification.
            ObservableCollection<dbmlMonthYear> _objdbmlMonthList = new ObservableCollection<dbmlMonthYear>();
            for (int intMonthNo = 1; intMonthNo <= 12; intMonthNo++)
            {
                _objdbmlMonthList.Add(new dbmlMonthYear { Id = intMonthNo, Month = intMonthNo, MonthYear = dateTimeFormat.GetMonthName(intMonthNo) });
            }
            objdbmlMonthList = _objdbmlMonthList;

            ObservableCollection<int> _objYearList = new ObservableCollection<int>();
            // Years run from the server year plus the start offset to the server year plus the end
            // offset, both inclusive. For example, offsets of -2 and 1 around year Y give Y-2,
            // Y-1, Y and Y+1. If the start year exceeds the end year, the list is empty.
            for (int intYearNo = ServerDate.AddYears(CommonHardCodeFunctions.GetStartYear()).Year; intYearNo <= ServerDate.AddYears(CommonHardCodeFunctions.GetEndYear()).Year; intYearNo++)
            {
                _objYearList.Add(intYearNo);
            }
            objYearList = _objYearList;
            // After this runs, intMonth and intYear are both non-zero, so the zero checks in
            // oncmdGetFPS fire only if the selection is later set to 0.
            intMonth = ServerDate.Month;
            intYear = ServerDate.Year;
        }

        /// <summary>
        /// Looks the column up by its field name ("Scheme" or "SchemeCategoryId") on the grid
        /// remembered by Add or Edit, then opens the editor in that cell of the focused row.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>True when another row already gives the same scheme (ignoring case) the same category.</summary>
        private bool DistributionMatrixDuplicacy(dbmlDistributionMatrix objRow)
        {
            // Excluding the row's own Id keeps a row being edited from matching itself. Scheme
            // text is trimmed and upper-cased, so " rice" and "RICE " count as equal. A null
            // scheme on another row compares as empty. objRow.Scheme is not null here because
            // validation checks it first.
            return objdbmlDistributionMatrixList.Any(t => t.DistributionMatrixId != objRow.DistributionMatrixId
                && t.SchemeCategoryId == objRow.SchemeCategoryId
                && (t.Scheme ?? "").Trim().ToUpper() == objRow.Scheme.Trim().ToUpper());
        }

        /// <summary>
        /// The command parameter must be the GridControl. Any other object makes the cast throw,
        /// which the catch reports.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                propGrd = grd;
                // Records the row focused before the move to the new-item row.
                intRowHandle = grd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Scheme"];
                // Focuses the grid's new-item row. When it is validated, its RowHandle is
                // negative, which sends oncmdValidateRow down the insert branch.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                blnAdd = true;
                blnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Unlike Add, Edit keeps the focus on the current row and only opens its Scheme editor. It
        /// does nothing while no row is focused.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                if (objdbmlDistributionMatrixRow == null)
                {
                    return;
                }
                propGrd = grd;
                intRowHandle = grd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns["Scheme"];
                AllowGridEdit = true;
                blnAdd = false;
                blnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Needs a non-null parameter and a focused row. After the user confirms, the row is
        /// deleted by its Id, and the reloaded matrix comes back through
        /// DistributionMatrixDeleteCompleted.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (obj == null || objdbmlDistributionMatrixRow == null)
                {
                    return;
                }
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                {
                    Agent.DistributionMatrixDelete(objdbmlDistributionMatrixRow.DistributionMatrixId, DistributionMatrixDeleteCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads only when the command is given a parameter; a null parameter does nothing.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Agent.DistributionMatrixGetAll(DistributionMatrixGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// A scheme needs a name and a category, and a scheme gives a category once. A negative handle is the
        /// grid's new-item row, so it is inserted; any other row is updated. Both ask first.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                // The row under validation becomes the current row even when a check below fails.
                dbmlDistributionMatrix fieldvalue = (dbmlDistributionMatrix)obj.Row;
                objdbmlDistributionMatrixRow = fieldvalue;

                // Also rejects a scheme made only of spaces, such as "   ", because its trimmed
                // text is empty.
                if (string.IsNullOrEmpty(fieldvalue.Scheme) || fieldvalue.Scheme.Trim() == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter \"Scheme\".");
                    SetFocusedGridColumn("Scheme");
                    // Setting IsValid to false keeps the grid on this row until the value is
                    // supplied or the edit is dropped.
                    obj.IsValid = false;
                    return;
                }
                // A SchemeCategoryId of 0 means no category was chosen.
                if (fieldvalue.SchemeCategoryId == 0)
                {
                    commonStatic.MessageBoxInformation("Please select \"Category\".");
                    SetFocusedGridColumn("SchemeCategoryId");
                    obj.IsValid = false;
                    return;
                }
                if (DistributionMatrixDuplicacy(fieldvalue))
                {
                    commonStatic.MessageBoxInformation("Duplicate Scheme and Category is not Allow!!");
                    obj.IsValid = false;
                    return;
                }

                // The user and today's date (time of day dropped) are stamped before both insert
                // and update.
                fieldvalue.UpdateId = SecurityInfoClient.UserId;
                fieldvalue.UpdateDate = DateTime.Now.Date;
                if (obj.RowHandle < 0)
                {
                    if (blnAdd && commonStatic.MessageBoxConfirmation("Do you want to Insert") == MessageBoxResult.Yes)
                    {
                        // The Id is reset to 0 before the row goes to the server as a new record.
                        fieldvalue.DistributionMatrixId = 0;
                        Agent.DistributionMatrixInsert(fieldvalue, DistributionMatrixInsertCompleted);
                    }
                    else
                    {
                        // Runs when the user declines the insert or when a new-item row is
                        // validated while not in add mode; the row is taken out of the list
                        // without reaching the server.
                        objdbmlDistributionMatrixList.Remove(fieldvalue);
                    }
                }
                else
                {
                    if (blnEdit && commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                    {
                        Agent.DistributionMatrixEdit(fieldvalue, DistributionMatrixEditCompleted);
                    }
                    else
                    {
                        // Declining the update reloads the whole matrix, which drops the changes
                        // typed into the row.
                        Agent.DistributionMatrixGetAll(DistributionMatrixGetAllCompleted);
                    }
                }
                // Add or edit mode ends here whether or not anything was sent, before any server
                // answer arrives.
                AllowGridEdit = false;
                blnAdd = blnEdit = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Moving to another matrix row leaves add or edit mode.</summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                // Either row can be null, and a null row counts as Id 0. For example, moving from
                // the row with Id 5 to the row with Id 8 ends the mode, while moving between two
                // rows whose Id is 0 keeps it.
                dbmlDistributionMatrix row = obj.NewRow as dbmlDistributionMatrix;
                dbmlDistributionMatrix Oldrow = obj.OldRow as dbmlDistributionMatrix;
                // The current row follows the focus even when the mode is kept.
                objdbmlDistributionMatrixRow = row;
                if ((row == null ? 0 : row.DistributionMatrixId) != (Oldrow == null ? 0 : Oldrow.DistributionMatrixId))
                {
                    AllowGridEdit = false;
                    blnAdd = blnEdit = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Escape leaves add or edit mode and reloads the matrix, which drops what was typed.</summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Only Escape is handled; other keys pass through untouched, because Handled is
                // not set.
                if (obj.Key == Key.Escape)
                {
                    blnAdd = blnEdit = false;
                    AllowGridEdit = false;
                    Agent.DistributionMatrixGetAll(DistributionMatrixGetAllCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Finds the active shop of the entered number, then lists the matrix's scheme and category pairs as the
        /// rows of its requirement calculation for the chosen month. A missing month, year or number moves the
        /// focus to it.
        /// </summary>
        private void oncmdGetFPS(object obj)
        {
            try
            {
                // Month, year and shop number are checked in that order, and the first missing one
                // stops the lookup. The message names the control to focus, under this view
                // model's token.
                if (intMonth == 0)
                {
                    commonStatic.MessageBoxInformation("Please select Month.");
                    Messenger.Default.Send<string>("Month", "DistributionMatrixViewModel");
                    return;
                }
                if (intYear == 0)
                {
                    commonStatic.MessageBoxInformation("Please select Year.");
                    Messenger.Default.Send<string>("Year", "DistributionMatrixViewModel");
                    return;
                }
                // A missing shop number shows no message box; only the focus moves to its box.
                if (string.IsNullOrEmpty(strFPSNo) || strFPSNo.Trim() == string.Empty)
                {
                    Messenger.Default.Send<string>("txtFPSNo", "DistributionMatrixViewModel");
                    return;
                }

                // Both outputs are cleared first, so a failed lookup leaves the name and the
                // requirement list empty.
                strFPSName = "";
                objdbmlRequirementCalculationList = new ObservableCollection<dbmlDistributionMatrix>();
                // A direct call that returns its result; the shop number is sent trimmed.
                returndbmlActiveFPS _returndbmlActiveFPS = Agent.ActiveFPSDetailsGetByShopNo(strFPSNo.Trim());
                // StatusId 1 is the only status whose result is used; any other status shows the
                // returned status text as an error.
                if (_returndbmlActiveFPS != null && _returndbmlActiveFPS.objdbmlStatus.StatusId == 1)
                {
                    if (_returndbmlActiveFPS.objdbmlActiveHeaderView != null && _returndbmlActiveFPS.objdbmlActiveHeaderView.Count > 0)
                    {
                        // The shop name comes from the first header row.
                        strFPSName = _returndbmlActiveFPS.objdbmlActiveHeaderView.FirstOrDefault().ShopName;
                        // Every matrix row becomes a row of the requirement calculation. The
                        // chosen month and year do not filter them here.
                        objdbmlRequirementCalculationList = new ObservableCollection<dbmlDistributionMatrix>(objdbmlDistributionMatrixList);
                    }
                    else
                    {
                        // An accepted status with no header rows is reported as a shop that is not
                        // active, and the focus goes back to the shop number.
                        commonStatic.MessageBoxInformation("This Shop No. " + strFPSNo + " is not Actived.");
                        Messenger.Default.Send<string>("txtFPSNo", "DistributionMatrixViewModel");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(_returndbmlActiveFPS.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Region Delegate call back

        private void SchemeCategoryGetAllCompleted(object sender, SchemeCategoryGetAllCompletedEventArgs e)
        {
            try
            {
                // Categories are replaced wholesale only on status 1; this callback leaves isBusy
                // as it is.
                returndbmlSchemeCategory objreturndbmlSchemeCategory = e.Result;
                if (objreturndbmlSchemeCategory.objdbmlStatus.StatusId == 1)
                {
                    objdbmlSchemeCategoryList = objreturndbmlSchemeCategory.objdbmlSchemeCategory;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlSchemeCategory.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Every answer of the matrix operations is the whole matrix, which replaces the grid's rows.</summary>
        private void RefreshMatrix(returndbmlDistributionMatrix objreturndbmlDistributionMatrix)
        {
            // There is no catch here: an exception, such as a null answer, reaches the calling
            // callback's catch after the finally has cleared isBusy.
            try
            {
                if (objreturndbmlDistributionMatrix.objdbmlStatus.StatusId == 1)
                {
                    objdbmlDistributionMatrixList = objreturndbmlDistributionMatrix.objdbmlDistributionMatrix;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlDistributionMatrix.objdbmlStatus.Status);
                }
            }
            finally
            {
                // Cleared on success, on an error status and on an exception alike.
                isBusy = false;
            }
        }

        private void DistributionMatrixGetAllCompleted(object sender, DistributionMatrixGetAllCompletedEventArgs e)
        {
            try
            {
                RefreshMatrix(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DistributionMatrixInsertCompleted(object sender, DistributionMatrixInsertCompletedEventArgs e)
        {
            try
            {
                RefreshMatrix(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// After the reload, the handle remembered by Edit is focused again. A handle is a position
        /// in the grid, so if the reloaded rows come in another order, another record can end up
        /// focused.
        /// </summary>
        private void DistributionMatrixEditCompleted(object sender, DistributionMatrixEditCompletedEventArgs e)
        {
            try
            {
                RefreshMatrix(e.Result);
                if (propGrd != null)
                {
                    propGrd.View.FocusedRowHandle = intRowHandle;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void DistributionMatrixDeleteCompleted(object sender, DistributionMatrixDeleteCompletedEventArgs e)
        {
            try
            {
                RefreshMatrix(e.Result);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region IConfirmNavigationRequest Members

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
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
        /// Continues at once while ConfirmNavigation is false; otherwise it raises the confirmation
        /// and passes the user's answer to the continuation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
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

        /// <summary>
        /// Returning true makes the region reuse this instance for every navigation to its view, so
        /// its state carries over.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Nothing is reset on leaving; the matrix and shop fields keep their values.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            int intBusinessProcess;
            // A missing or empty BusinessProcessId leaves the id, the title and CurrentItem
            // unchanged.
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int.TryParse(id, out intBusinessProcess);
                BusinessProcessId = intBusinessProcess;
                // CurrentItem is looked up in commonStatic.dbmlBusinessProcessList by the numeric
                // id.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // With both titles set, the title reads "Hindi / English". Otherwise it is
                // whichever title is set, or the process name when neither is. For example,
                // ViewTitleHindi "X" with an empty ViewTitle gives "X".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                        !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // Raised by name, because CurrentItem was assigned above without a notification
                // from this class.
                RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
