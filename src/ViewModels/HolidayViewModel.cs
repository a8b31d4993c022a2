/*
 * Backs a screen that lists holidays in a grid for one calendar year or one financial year and
 * lets the user add, edit and delete them in place. Construction builds the month/year picker
 * list, wires the commands and asks the service agent for the holiday properties, which later
 * decide whether the year or financial-year picker is shown when a radio button is chosen. Each
 * service call is answered through a Completed callback of this class, which checks the reply's
 * status before touching the bound collections. Two holiday lists are kept: the global one holds
 * the last loaded reply and the displayed one is what the grid edits, so cancelling or declining a
 * change refills the displayed list from the global one. An edit runs as Add or Edit, then row
 * validation, which confirms and sends an insert or update, with AllowGridEdit, bbtnAdd and
 * bbtnEdit tracking the mode throughout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Common;
using Common.SmartePDSService;
namespace MasterModule.ViewModels
{
    public class HolidayViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Define Class Object
        /// <summary>
        /// Prism interaction request that ConfirmNavigationRequest raises to get a yes/no answer
        /// from the view before leaving; the view reaches it through NavigationInteractionRequest.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Service agent used for every server call here; the list and save calls take a callback
        /// method of this class that runs when the reply arrives, while GetServerDate returns its
        /// value directly and is used when building the picker lists.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        #endregion
        #region Define Variable
        bool _IsOperation = false;
        /// <summary>
        /// Context-menu visibility flags; oncmdMouseRightButtonUp sets both according to the edit
        /// mode and the focused row.
        /// </summary>
        bool _blnIsVisibleAdd = true;
        bool _blnIsVisibleOther;
        int _intbusinessProcessId;
        /// <summary>
        /// Edit mode state: AllowGridEdit lets the grid be edited, bbtnAdd is true while a new row
        /// is entered and bbtnEdit while an existing row is changed. Validation, Escape and moving
        /// to a row with another date clear all three.
        /// </summary>
        bool _AllowGridEdit = false;
        bool _bbtnAdd = false;
        bool _bbtnEdit = false;
        /// <summary>
        /// Row handle that was focused when Add or Edit started; Refresh and the list-load
        /// callbacks put focus back on it, and a delete lowers it by one.
        /// </summary>
        int _intRowHandle = 0;
        bool _isBusy = false;
        string _txtHeader;
        string _ViewTitle = "";
        string _strMessage;
        string _lblValidation;
        /// <summary>
        /// Starts collapsed; OnLoad makes it visible because calendar-year mode is the default.
        /// </summary>
        Visibility _IsVisibilityYear = Visibility.Collapsed;
        Visibility _IsVisibilityFinancialYear;
        DateTime? _HolidayDate = null;
        bool _RadbtnYear = false;
        bool _RadbtnFinancialYear = false;
        /// <summary>
        /// Grid taken from the Add or Edit command parameter; it stays null until one of them runs,
        /// and Refresh, SetFocusedGridColumn, oncmdHiddenEditor and the Enter handling all need it.
        /// </summary>
        GridControl _Propgrd;
        /// <summary>
        /// Picked financial year and calendar year; only the Year part of each DateTime is read.
        /// </summary>
        DateTime _strFinYear;
        DateTime _intYear;
        /// <summary>
        /// List the grid edits; replaced on each load and changed in place by validation and
        /// delete.
        /// </summary>
        ObservableCollection<dbmlHolidayView> _objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
        /// <summary>
        /// Last loaded reply, used to refill the displayed list on Escape, a declined update or an
        /// insert answered with status 5.
        /// </summary>
        ObservableCollection<dbmlHolidayView> _objGlobalListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
        /// <summary>
        /// Current row: set by focus changes and row validation, and reset to an empty row by Add.
        /// Duplicate checks, saves and delete all work on it.
        /// </summary>
        dbmlHolidayView _objdbmlHolidayViewRow;
        ObservableCollection<dbmlMonthYear> _objdbmlMonthYearList = new ObservableCollection<dbmlMonthYear>();
        ObservableCollection<dbmlMonthYear> _objdbmlFinancialYearList = new ObservableCollection<dbmlMonthYear>();
        /// <summary>
        /// Holiday properties from PropertiesGetByPropertyTypeId; it starts empty, so the radio
        /// button setters change no visibility until that reply has arrived.
        /// </summary>
        ObservableCollection<dbmlProperties> _objdbmlProperties = new ObservableCollection<dbmlProperties>();
        #endregion
        #region Define Event Properties
        public bool IsOperation { get { return _IsOperation; } set { _IsOperation = value; RaisePropertyChanged("IsOperation"); } }
        public bool IsVisibleAdd { get { return _blnIsVisibleAdd; } set { _blnIsVisibleAdd = value; RaisePropertyChanged("IsVisibleAdd"); } }
        public bool IsVisibleOther { get { return _blnIsVisibleOther; } set { _blnIsVisibleOther = value; RaisePropertyChanged("IsVisibleOther"); } }
        public int intBusinessProcessId { get { return _intbusinessProcessId; } set { _intbusinessProcessId = value; RaisePropertyChanged(() => intBusinessProcessId); } }
        public bool AllowGridEdit { get { return _AllowGridEdit; } set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); } }
        public bool bbtnAdd { get { return _bbtnAdd; } set { _bbtnAdd = value; RaisePropertyChanged("bbtnAdd"); } }
        public bool bbtnEdit { get { return _bbtnEdit; } set { _bbtnEdit = value; RaisePropertyChanged("bbtnEdit"); } }
        /// <summary>
        /// Plain storage with no change notification; only this class reads it.
        /// </summary>
        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }
        public bool isBusy { get { return _isBusy; } set { _isBusy = value; RaisePropertyChanged("isBusy"); } }
        public string txtHeader { get { return _txtHeader; } set { _txtHeader = value; RaisePropertyChanged("txtHeader"); } }
        public string ViewTitle { get { return _ViewTitle; } set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); } }
        public string strMessage { get { return _strMessage; } set { _strMessage = value; RaisePropertyChanged("strMessage"); } }
        public string lblValidation { get { return _lblValidation; } set { _lblValidation = value; RaisePropertyChanged("lblValidation"); } }
        public Visibility IsVisibilityYear { get { return _IsVisibilityYear; } set { _IsVisibilityYear = value; RaisePropertyChanged("IsVisibilityYear"); } }
        public Visibility IsVisibilityFinancialYear { get { return _IsVisibilityFinancialYear; } set { _IsVisibilityFinancialYear = value; RaisePropertyChanged("IsVisibilityFinancialYear"); } }
        /// <summary>
        /// Set by oncmdEdit to the row's date before editing; it does not notify the view.
        /// </summary>
        public DateTime? HolidayDate { get { return _HolidayDate; } set { _HolidayDate = value; } }
        public bool RadbtnYear
        {
            get { return _RadbtnYear; }
            set
            {
                _RadbtnYear = value;
                RaisePropertyChanged("RadbtnYear");
                // Only a true value acts; setting false just notifies, so the other button's
                // setter does the work when it is chosen.
                if (RadbtnYear)
                {
                    CreateCalanderForYear();
                    // Empties the displayed holidays so rows from the other mode do not remain;
                    // the global list is left as it was.
                    objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    if (listProperties!=null && listProperties.Count > 0 )
                    {
                        // Visibility switches only when the loaded properties include PropertyId
                        // 200; while listProperties is still empty both pickers keep their current
                        // visibility, which is why OnLoad sets them itself.
                        if (listProperties.Where(a => a.PropertyId == 200).ToList().Count > 0)
                        {
                            IsVisibilityYear = Visibility.Visible;
                            IsVisibilityFinancialYear = Visibility.Collapsed;
                        }
                    }
                }
            }
        }
        public bool RadbtnFinancialYear
        {
            get { return _RadbtnFinancialYear; }
            set
            {
                _RadbtnFinancialYear = value;
                RaisePropertyChanged("RadbtnFinancialYear");
                // Mirrors RadbtnYear: only true rebuilds the financial-year list and clears the
                // displayed holidays.
                if (RadbtnFinancialYear)
                {
                    CreateCalanderForFinYear();
                    objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    if (listProperties!=null && listProperties.Count > 0 )
                    {
                        // Here the financial-year picker is shown only when a property with
                        // PropertyId 201 has been loaded.
                        if (listProperties.Where(a => a.PropertyId == 201).ToList().Count > 0)
                        {
                            IsVisibilityYear = Visibility.Collapsed;
                            IsVisibilityFinancialYear = Visibility.Visible;
                        }
                    }
                }
            }
        }
        private GridControl propGrd { get { return _Propgrd; } set { _Propgrd = value; } }
        /// <summary>
        /// Only its Year is used; a picked year Y is sent as the key "Y-Y+1" with both years
        /// written in full.
        /// </summary>
        public DateTime strFinYear { get { return _strFinYear; } set { _strFinYear = value; RaisePropertyChanged("strFinYear"); } }
        public DateTime intYear { get { return _intYear; } set { _intYear = value; RaisePropertyChanged("intYear"); } }
        public ObservableCollection<dbmlHolidayView> objListdbmlHolidayGetAll { get { return _objListdbmlHolidayGetAll; } set { _objListdbmlHolidayGetAll = value; RaisePropertyChanged("objListdbmlHolidayGetAll"); } }
        public ObservableCollection<dbmlHolidayView> objGlobalListdbmlHolidayGetAll { get { return _objGlobalListdbmlHolidayGetAll; } set { _objGlobalListdbmlHolidayGetAll = value; } }
        public dbmlHolidayView objdbmlHolidayViewRow { get { return _objdbmlHolidayViewRow; } set { _objdbmlHolidayViewRow = value; RaisePropertyChanged("objdbmlHolidayViewRow"); } }
        public ObservableCollection<dbmlMonthYear> objdbmlMonthYearList { get { return _objdbmlMonthYearList; } set { _objdbmlMonthYearList = value; RaisePropertyChanged("objdbmlMonthYearList"); } }
        public ObservableCollection<dbmlMonthYear> objdbmlFinancialYearList { get { return _objdbmlFinancialYearList; } set { _objdbmlFinancialYearList = value; RaisePropertyChanged("objdbmlFinancialYearList"); } }
        public ObservableCollection<dbmlProperties> listProperties { get { return _objdbmlProperties; } set { _objdbmlProperties = value; } }
        #endregion
        /// <summary>
        /// isBusy stays set until the properties reply arrives or an exception is caught here.
        /// </summary>
        public HolidayViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                // Created before OnLoad so that ConfirmNavigationRequest has a request to raise
                // once the view is shown.
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                //Year List created for Filter By Calander Year
                CreateCalanderForYear();

                //Call Load Function
                OnLoad();
            }
            catch (Exception ex) { isBusy = false; Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }

        #region All Command Declaration
        public ICommand cmdGetAll { get; private set; }
        /// <summary>
        /// Handler for the Get All command: the calendar-year radio button picks the load by year,
        /// otherwise the load is by financial year, and the reply reaches the matching Completed
        /// callback.
        /// </summary>
        void oncmdGetAll(object obj)
        {
            try
            {
                if (RadbtnYear)
                {
                    // A DateTime that was never picked keeps its default value, whose Year is 1,
                    // so no request is sent until a year is chosen.
                    if (intYear.Year != 0 && intYear.Year != 1)
                    {
                        Agent.HolidayViewGetByYear(intYear.Year,
                                                   HolidayViewGetByYearCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select Year");
                    }
                }
                else
                {
                    if (strFinYear.Year != 0 && strFinYear.Year != 1)
                    {
                        // Builds the financial year key from the picked year and the next one, for
                        // example Year Y gives "Y-Y+1"; the picker labels use " - " with spaces
                        // instead.
                        String strFinanYear = Convert.ToString(strFinYear.Year)+"-"+Convert.ToString((strFinYear.Year+1));
                        Agent.HolidayViewGetByFinancialYear(
                            strFinanYear,
                            HolidayViewGetByFinancialYearCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please Select Financial Year");
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString());
            }
            finally
            {
                // Runs as soon as the request has been sent, not when the reply arrives; the
                // Completed callbacks clear isBusy again.
                isBusy = false;
            }
        }
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdRefresh { get; private set; }
        public ICommand cmdMouseRightButtonUp { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<System.Windows.Input.KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }
        #endregion
        #region OnLoad
        /// <summary>
        /// Wires the commands first so the view can bind them, then asks for the holiday properties
        /// and selects calendar-year mode.
        /// </summary>
        void OnLoad()
        {
            //Wire Command
            cmdGetAll = new DelegateCommand<object>(oncmdGetAll);
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdRefresh = new DelegateCommand<object>(oncmdRefresh);
            cmdMouseRightButtonUp = new DelegateCommand<object>(oncmdMouseRightButtonUp);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdPreviewKeyDown);
            //Get All Global And Local properties                         
            Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetHolidayPropertiesTypeId(),
                                          PropertiesGetByPropertyTypeIdCompleted);
            RadbtnYear = true;
            // Set directly because the RadbtnYear setter only changes visibility once properties
            // are loaded.
            IsVisibilityYear = Visibility.Visible;
            IsVisibilityFinancialYear = Visibility.Collapsed;
            CreateCalanderForYear();
        }
        #endregion

        #region OnGetComplete
        /// <summary>
        /// Stores the holiday properties that the radio button setters check. isBusy, set in the
        /// constructor, is cleared here whatever the reply.
        /// </summary>
        void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                returndbmlProperties objReturn = e.Result;
                // StatusId 1 is the only value treated as success; any other shows the reply's
                // Status text as an error and keeps the previous listProperties.
                if (objReturn.objdbmlStatus.StatusId == 1)
                {
                    listProperties = objReturn.objdbmlProperties;
                    isBusy = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objReturn.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
            finally { isBusy = false; }
        }
        #endregion
        #region CreateMonthYearList
        /// <summary>
        /// Fills objdbmlMonthYearList with one entry per month, from a start month and year shifted
        /// from the server date up to the current month of an end year shifted from the local
        /// clock; Ids count from 1 in list order.
        /// </summary>
        private void CreateCalanderForYear()
        {
            try
            {
                // The server date fixes the start, but EndYear and the stopping month come from
                // the local clock, DateTime.Now.
                DateTime ServerDate = Agent.GetServerDate();
                // A new DateTimeFormatInfo is culture-independent, so GetMonthName returns the
                // invariant English month names whatever the user's culture.
                DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
                objdbmlMonthYearList = new ObservableCollection<dbmlMonthYear>();
                dbmlMonthYear objdbmlMonthYear = new dbmlMonthYear();

                int StartYear = Convert.ToDateTime(ServerDate).AddYears(CommonHardCodeFunctions.GetStartYear()).Year;
                // Only the month of the shifted date is kept, so this month starts the first year
                // even if the shift moved into another year.
                int StartMonth = Convert.ToDateTime(ServerDate).AddMonths(CommonHardCodeFunctions.GetStartMonth()).Month;
                int EndYear = DateTime.Now.Date.AddYears(CommonHardCodeFunctions.GetEndYear()).Year;

                // Counts entries across all years so each entry gets the next Id.
                int RunningMonthCount = Convert.ToInt32(0);
                int StartLoopYear = StartYear;
                // Example: StartMonth 10, StartYear one below EndYear and a current month of 3
                // give October to December of the first year and January to March of EndYear, six
                // entries with Ids 1 to 6. If StartYear is above EndYear the list stays empty.
                for (; StartLoopYear <= EndYear; StartLoopYear++)
                {
                    // This inner loop runs from StartMonth to December, so each year contributes
                    // one entry per month. Afterwards StartMonth is 13 and is set back to 1 for
                    // the next year.
                    for (; StartMonth <= 12; StartMonth++)
                    {
                        objdbmlMonthYear = new dbmlMonthYear();
                        RunningMonthCount = Convert.ToInt32(Convert.ToInt32(RunningMonthCount) + 1);
                        objdbmlMonthYear.Id = Convert.ToInt32(RunningMonthCount);
                        objdbmlMonthYear.Month = StartMonth;
                        objdbmlMonthYear.Year = StartLoopYear;
                        // The label reads like "March / Y"; Substring keeps the first four
                        // characters of the year text.
                        objdbmlMonthYear.MonthYear = dateTimeFormat.GetMonthName(StartMonth) + " / " + StartLoopYear.ToString().Substring(0, 4);
                        objdbmlMonthYearList.Add(objdbmlMonthYear);
                        // Stops at the current local month of EndYear. After the break StartMonth
                        // is not 13, and the outer increment then passes EndYear, ending both
                        // loops. When StartYear equals EndYear and StartMonth is after the current
                        // month, no break happens and the year runs to December.
                        if (EndYear == StartLoopYear && StartMonth == DateTime.Now.Month)
                        {
                            break;
                        }
                    }
                    if (StartMonth == 13)
                    {
                        StartMonth = 1;
                    }
                }

            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// Fills objdbmlFinancialYearList with one entry per year from StartYear to EndYear, using
        /// the same start and end offsets as CreateCalanderForYear; every entry carries the same
        /// Month, StartMonth.
        /// </summary>
        private void CreateCalanderForFinYear()
        {
            try
            {
                DateTime ServerDate = Agent.GetServerDate();
                DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
                objdbmlFinancialYearList = new ObservableCollection<dbmlMonthYear>();
                dbmlMonthYear objdbmlMonthYear = new dbmlMonthYear();

                int StartYear = Convert.ToDateTime(ServerDate).AddYears(CommonHardCodeFunctions.GetStartYear()).Year;
                int StartMonth = Convert.ToDateTime(ServerDate).AddMonths(CommonHardCodeFunctions.GetStartMonth()).Month;
                int EndYear = DateTime.Now.Date.AddYears(CommonHardCodeFunctions.GetEndYear()).Year;

                int RunningMonthCount = Convert.ToInt32(0);
                int SriatLoopYear = StartYear;
                for (; SriatLoopYear <= EndYear; SriatLoopYear++)
                {
                    objdbmlMonthYear = new dbmlMonthYear();
                    RunningMonthCount = Convert.ToInt32(Convert.ToInt32(RunningMonthCount) + 1);
                    objdbmlMonthYear.Id = Convert.ToInt32(RunningMonthCount);
                    objdbmlMonthYear.Month = StartMonth;
                    // Example: StartYear Y and EndYear Y+1 give two entries, "Y - Y+1" with Id 1
                    // and "Y+1 - Y+2" with Id 2.
                    int EditSriatLoopYear = SriatLoopYear + 1;
                    objdbmlMonthYear.Year = SriatLoopYear;
                    objdbmlMonthYear.MonthYear = SriatLoopYear + " - " + EditSriatLoopYear;
                    objdbmlFinancialYearList.Add(objdbmlMonthYear);
                    if (EndYear == SriatLoopYear && StartMonth == DateTime.Now.Month)
                    {
                        break;
                    }
                    if (StartMonth == 13)
                    {
                        StartMonth = 1;
                    }
                }

            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        #endregion
        #region Validation Check
        /// <summary>
        /// Returns true and sets strMessage when another displayed row has the same description,
        /// compared through ToUpper so case is ignored. Rows whose date equals the current row's
        /// date are left out, which excludes the current row itself. An exception, such as a null
        /// Description or no current row, is reported and false is returned.
        /// </summary>
        bool HolidayNameDuplicacy(string strDes)
        {
            bool blnMoveNext = false;

            try
            {
                ObservableCollection<dbmlHolidayView> objDuplicate = new ObservableCollection<dbmlHolidayView>(objListdbmlHolidayGetAll.Where(t => t.Description.ToUpper() == strDes.ToUpper() && t.HolidayDate != objdbmlHolidayViewRow.HolidayDate));
                if (objDuplicate != null && objDuplicate.Count > 0)
                {
                    blnMoveNext = true;
                    strMessage = "Duplicate \"Description\" not Allow!";
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
            return blnMoveNext;
        }
        /// <summary>
        /// Returns true and sets strMessage when a displayed row other than the current one has the
        /// given date; rows sharing the current row's date are skipped, and an exception is
        /// reported and gives false.
        /// </summary>
        bool HolidayDateDuplicacy(DateTime dtHolidayDate)
        {
            bool blnMoveNext = false;

            try
            {
                ObservableCollection<dbmlHolidayView> objDuplicate = new ObservableCollection<dbmlHolidayView>(objListdbmlHolidayGetAll.Where(t => t.HolidayDate == dtHolidayDate && t.HolidayDate != objdbmlHolidayViewRow.HolidayDate));
                if (objDuplicate != null && objDuplicate.Count > 0)
                {
                    blnMoveNext = true;
                    strMessage = "Duplicate \"Holiday Date\" not Allow!";
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
            return blnMoveNext;
        }
        /// <summary>
        /// Moves the grid's current column to the named field and opens its editor; propGrd must
        /// already be set by Add or Edit, otherwise the null access throws to the caller's catch.
        /// </summary>
        void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }
        #endregion

        #region After Result
        /// <summary>
        /// Runs after a successful insert or update reply: a failing status in the reply shows its
        /// text and stops, otherwise focus returns to intRowHandle for add or edit, or to the first
        /// row for a refresh. Nothing is reloaded here.
        /// </summary>
        void Refresh(returndbmlHoliday objreturndbmlHoliday, bool blnAdd, bool blnEdit, bool blnDelete, bool blnRefresh)
        {
            try
            {
                // A null reply skips the status check and goes straight to restoring focus.
                if (objreturndbmlHoliday != null)
                {
                    if (objreturndbmlHoliday.objdbmlStatus.StatusId != 1)
                    {
                        commonStatic.MessageBoxError(objreturndbmlHoliday.objdbmlStatus.Status);
                        return;
                    }
                }
                if (blnAdd)
                {
                }
                if (blnEdit)
                {
                }

                // Focus can only be moved once Add or Edit has captured the grid.
                if (propGrd != null && propGrd.View != null)
                {
                    if (blnAdd)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnEdit)
                    {
                        propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    if (blnRefresh)
                    {
                        propGrd.View.FocusedRowHandle = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                isBusy = false; Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString());
            }
        }
        #endregion

        #region Call Function

        /// <summary>
        /// Expects the GridControl as command parameter; any other object fails the cast and is
        /// reported by the catch.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                // An empty row object, so the duplicate checks compare against it rather than
                // against the previously focused row.
                objdbmlHolidayViewRow = new dbmlHolidayView();
                GridControl grd = (GridControl)obj;
                propGrd = (GridControl)obj;
                // Saved before focus moves to the new-item row so Refresh can return to the row
                // the user was on.
                intRowHandle = propGrd.View.FocusedRowHandle;
                grd.CurrentColumn = grd.Columns[0];
                // Focuses the grid's new-item row; a row entered there reaches oncmdValidateRow
                // with a negative RowHandle and is inserted.
                grd.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEdit = true;
                bbtnAdd = true;
                bbtnEdit = false;
                grd.View.ShowEditor();
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        private void oncmdEdit(object obj)
        {
            try
            {
                GridControl grd = (GridControl)obj;
                // Nothing happens until a row has been focused, because only focus changes and
                // validation set objdbmlHolidayViewRow.
                if (objdbmlHolidayViewRow == null)
                {
                    return;
                }
                propGrd = (GridControl)obj;
                // Saved so Refresh can put focus back on this row after the update reply.
                intRowHandle = propGrd.View.FocusedRowHandle;
                HolidayDate = objdbmlHolidayViewRow.HolidayDate;
                grd.CurrentColumn = grd.Columns[0];
                AllowGridEdit = true;
                bbtnAdd = false;
                bbtnEdit = true;
                grd.View.ShowEditor();
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        private void oncmdDelete(object obj)
        {
            try
            {
                // The parameter must be non-null but is not otherwise used; the row to delete is
                // the current row, identified to the service by its HolidayDate alone.
                if (obj != null)
                {
                    if (objdbmlHolidayViewRow == null)
                    {
                        return;
                    }
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        Agent.HolidayDelete(objdbmlHolidayViewRow.HolidayDate,
                                            HolidayDeleteCompleted);
                        // Lowered right after the request is sent, not on the reply; the next list
                        // load focuses this handle. Example: a saved handle of 5 becomes 4.
                        intRowHandle -= 1;
                    }
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// Sends the same load as oncmdGetAll for the current mode, but only with a non-null
        /// parameter, and it leaves isBusy untouched.
        /// </summary>
        private void oncmdRefresh(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (RadbtnYear)
                    {
                        if (intYear.Year != 0)
                        {
                            Agent.HolidayViewGetByYear(intYear.Year,
                                                       HolidayViewGetByYearCompleted);
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation("Please Select Year");
                        }
                    }
                    else
                    {
                        if (strFinYear.Year != 0)
                        {
                            String strFinanYear = Convert.ToString(strFinYear.Year) + "-" + Convert.ToString((strFinYear.Year + 1));
                            Agent.HolidayViewGetByFinancialYear(
                                strFinanYear,
                                HolidayViewGetByFinancialYearCompleted);
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation("Please Select Financial Year");
                        }
                    }
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }

        /// <summary>
        /// Runs when the grid validates a row. With AllowGridEdit off the row passes with no save;
        /// with it on, the row needs a description and a date no other displayed row has, then the
        /// user confirms an insert for the new-item row or an update otherwise. A rejected row sets
        /// IsValid false and returns before the mode flags are cleared, so the user stays in edit
        /// mode to correct it.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    dbmlHolidayView objCustomer = (dbmlHolidayView)obj.Row;
                    // The validated row becomes the current row, which the service calls and the
                    // delete callback use later.
                    objdbmlHolidayViewRow = (dbmlHolidayView)obj.Row;
                    dbmlHoliday objdbmlHoliday = new dbmlHoliday();
                    if (objdbmlHolidayViewRow != null && AllowGridEdit)
                    {
                        string strDescription = objdbmlHolidayViewRow.Description;
                        DateTime dtHolidayDate = objdbmlHolidayViewRow.HolidayDate;
                        bool blnSaveData = true;

                        if (string.IsNullOrEmpty(strDescription))
                        {
                            commonStatic.MessageBoxInformation("Please enter \"Description\".");
                            SetFocusedGridColumn("Description");
                            obj.IsValid = false;
                            return;
                        }
                        if (objListdbmlHolidayGetAll != null && objListdbmlHolidayGetAll.Count > 0)
                        {
                            // The edited row is itself in the displayed list, so a count above 1
                            // means another row has the same date. Example: rows dated A and B
                            // plus the edited row set to A give a count of 2 for A, and the row is
                            // rejected.
                            int Counting = objListdbmlHolidayGetAll.
                                Where(a => a.HolidayDate == objdbmlHolidayViewRow.HolidayDate).ToList().Count;
                            if (Counting > 1)
                            {
                                commonStatic.MessageBoxInformation("Duplicate \"Holiday Date\" not Allow!");
                                obj.IsValid = false;
                                return;
                            }
                        }
                        // DevExpress gives data rows handles of 0 or more, so a negative handle
                        // here is the new-item row opened by oncmdAdd and is inserted; any other
                        // row is updated.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                            {
                                objdbmlHoliday.Description = objdbmlHolidayViewRow.Description;
                                objdbmlHoliday.HolidayDate = objdbmlHolidayViewRow.HolidayDate;
                                Agent.HolidayInsert(objdbmlHoliday,
                                              HolidayInsertCompleted);
                            }
                            else
                            {
                                // Declining drops the typed row from the displayed list and sends
                                // nothing.
                                objListdbmlHolidayGetAll.Remove(objdbmlHolidayViewRow);
                            }
                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update") == MessageBoxResult.Yes)
                            {
                                objdbmlHoliday.Description = objdbmlHolidayViewRow.Description;
                                objdbmlHoliday.HolidayDate = objdbmlHolidayViewRow.HolidayDate;
                                Agent.HolidayEdit(objdbmlHoliday,
                                                HolidayEditCompleted);
                            }
                            else
                            {
                                // Declining an update refills the displayed list from the last
                                // loaded reply, discarding the change.
                                GeneralColl<dbmlHolidayView>.CopyCollection(objGlobalListdbmlHolidayGetAll, objListdbmlHolidayGetAll);
                            }
                        }
                    }
                    // Reached after a save request, a declined save, or when editing was not
                    // allowed; the early returns above skip it.
                    AllowGridEdit = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// Keeps objdbmlHolidayViewRow on the focused row, even when the new row is null. Moving
        /// between two rows with different holiday dates ends add or edit mode; if either row is
        /// null the flags stay as they are.
        /// </summary>
        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
            try
            {
                objdbmlHolidayViewRow = (dbmlHolidayView)obj.NewRow;
                dbmlHolidayView NewValue = (dbmlHolidayView)obj.NewRow;
                dbmlHolidayView OldValue = (dbmlHolidayView)obj.OldRow;
                DateTime DesNew, DesOld;

                if (NewValue != null)
                {
                    DesNew = NewValue.HolidayDate;
                }
                if (OldValue != null)
                {
                    DesOld = OldValue.HolidayDate;
                }

                if (OldValue != null && NewValue != null)
                {
                    if (OldValue.HolidayDate != NewValue.HolidayDate)
                    {
                        AllowGridEdit = false;
                        bbtnAdd = bbtnEdit = false;
                    }
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        private void oncmdPreviewKeyDown(System.Windows.Input.KeyEventArgs obj)
        {
            try
            {
                // Escape cancels the current add or edit and drops unsaved grid changes.
                if (obj.Key == Key.Escape)
                {
                    IsOperation = false;
                    bbtnAdd = false;
                    bbtnEdit = false;
                    AllowGridEdit = false;
                    // Passes the lists in the same order the load callbacks use to fill the
                    // displayed list from the reply.
                    GeneralColl<dbmlHolidayView>.CopyCollection(objGlobalListdbmlHolidayGetAll, objListdbmlHolidayGetAll);
                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        // Only Enter on the Week_Day column of the last visible row commits the
                        // edit; Enter anywhere else is left to the grid.
                        if (propGrd.CurrentColumn == propGrd.Columns["Week_Day"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// Sets the context-menu flags when the right button is released; a null parameter changes
        /// nothing.
        /// </summary>
        private void oncmdMouseRightButtonUp(object obj)
        {
            try
            {
                if (obj != null)
                {
                    System.Type myObj = obj.GetType();
                    // During add or edit both menu items are hidden and the grid stays editable.
                    if (bbtnAdd || bbtnEdit)
                    {
                        IsVisibleOther = false;
                        IsVisibleAdd = false;
                        AllowGridEdit = true;
                    }
                    else
                    {
                        // Compares the exact runtime type name, so only a plain GridControl is
                        // handled, not a derived type.
                        if (myObj.Name == "GridControl")
                        {
                            GridControl grd = (GridControl)obj;
                            if (grd != null)
                            {
                                // A handle of 0 or more is a data row and offers every item; a
                                // negative handle, such as the new-item row, offers Add only.
                                if (grd.View.FocusedRowHandle >= 0)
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
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// When a cell editor closes, sets Week_Day from the row's HolidayDate as the DayOfWeek
        /// name, for example "Monday". It does nothing until Add or Edit has captured propGrd, or
        /// when the row is null.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            try
            {
                dbmlHolidayView objCustomer = new dbmlHolidayView();
                if (propGrd == null || obj == null)
                {
                    return;
                }
                objCustomer = (dbmlHolidayView)obj.Row;
                if (objCustomer == null)
                {
                    return;
                }
                objCustomer.Week_Day = Convert.ToString(objCustomer.HolidayDate.DayOfWeek);
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        #endregion
        #region Service Event
        /// <summary>
        /// Reply for a calendar-year load. On success both lists are replaced, the displayed one
        /// filled from the reply, and focus returns to intRowHandle; an empty reply leaves the
        /// displayed list empty and says so, and any other status shows its text. isBusy is cleared
        /// whatever happens.
        /// </summary>
        void HolidayViewGetByYearCompleted(object sender, HolidayViewGetByYearCompletedEventArgs e)
        {
            try
            {
                returndbmlHoliday objreturndbmlHoliday = e.Result;
                if (objreturndbmlHoliday.objdbmlStatus.StatusId == 1)
                {
                    objGlobalListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    if (objreturndbmlHoliday.objdbmlHolidayViewList.Count > 0)
                    {
                        // The global list takes the reply's collection itself, and the displayed
                        // list is filled from it for the grid to edit.
                        objGlobalListdbmlHolidayGetAll = objreturndbmlHoliday.objdbmlHolidayViewList;
                        GeneralColl<dbmlHolidayView>.CopyCollection(objGlobalListdbmlHolidayGetAll, objListdbmlHolidayGetAll);
                        if (propGrd != null)
                            propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    else
                    {
                        objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlHoliday.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
            finally { isBusy = false; }
        }
        /// <summary>
        /// Same handling as HolidayViewGetByYearCompleted, for a financial-year load.
        /// </summary>
        void HolidayViewGetByFinancialYearCompleted(object sender, HolidayViewGetByFinancialYearCompletedEventArgs e)
        {
            try
            {
                returndbmlHoliday objreturndbmlHoliday = e.Result;
                if (objreturndbmlHoliday.objdbmlStatus.StatusId == 1)
                {
                    objGlobalListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                    if (objreturndbmlHoliday.objdbmlHolidayViewList.Count > 0)
                    {
                        objGlobalListdbmlHolidayGetAll = objreturndbmlHoliday.objdbmlHolidayViewList;
                        GeneralColl<dbmlHolidayView>.CopyCollection(objGlobalListdbmlHolidayGetAll, objListdbmlHolidayGetAll);
                        if (propGrd != null)
                            propGrd.View.FocusedRowHandle = intRowHandle;
                    }
                    else
                    {
                        objListdbmlHolidayGetAll = new ObservableCollection<dbmlHolidayView>();
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlHoliday.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
            finally { isBusy = false; }
        }
        /// <summary>
        /// Public callback for an update reply; on success Refresh puts focus back on the edited
        /// row, otherwise the status text is shown as an error.
        /// </summary>
        public void HolidayEditCompleted(object sender, HolidayUpdateCompletedEventArgs e)
        {
            try
            {
                returndbmlHoliday objreturndbmlHoliday = e.Result;
                if (objreturndbmlHoliday.objdbmlStatus.StatusId == 1)
                {
                    Refresh(objreturndbmlHoliday, false, true, false, false);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlHoliday.objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        void HolidayInsertCompleted(object sender, HolidayInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlHoliday objreturndbmlHoliday = e.Result;
                if (objreturndbmlHoliday.objdbmlStatus.StatusId == 1)
                {
                    // Refresh is given the insert flag, so focus returns to the row that was
                    // focused when Add began.
                    Refresh(objreturndbmlHoliday, true, false, false, false);
                }
                else
                {
                    // Status 5 is handled apart from other failures: the displayed list is
                    // refilled from the last loaded reply and the status text is shown as
                    // information instead of as an error.
                    if (objreturndbmlHoliday.objdbmlStatus.StatusId == 5)
                    {
                        GeneralColl<dbmlHolidayView>.CopyCollection(objGlobalListdbmlHolidayGetAll, objListdbmlHolidayGetAll);
                        commonStatic.MessageBoxInformation(objreturndbmlHoliday.objdbmlStatus.Status);
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturndbmlHoliday.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        /// <summary>
        /// On success removes every displayed row whose date matches objdbmlHolidayViewRow as it
        /// stands when the reply arrives. The matches are copied with ToList first because removing
        /// from the collection while enumerating it would throw. The global list is not changed.
        /// </summary>
        void HolidayDeleteCompleted(object sender, HolidayDeleteCompletedEventArgs e)
        {
            try
            {
                dbmlStatus objdbmlStatus = e.Result;
                if (objdbmlStatus.StatusId == 1)
                {
                    List<dbmlHolidayView> arrListdbmlHolidayViewDelete =
                        objListdbmlHolidayGetAll.Where(
                            item1 =>
                            item1.HolidayDate ==
                            objdbmlHolidayViewRow.HolidayDate)
                        .ToList();
                    foreach (dbmlHolidayView objDeleteRow in arrListdbmlHolidayViewDelete)
                    {
                        objListdbmlHolidayGetAll.Remove(objDeleteRow);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objdbmlStatus.Status);
                }
            }
            catch (Exception ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString(), ex.Message.ToString()); }
        }
        #endregion

        #region IConfirmNavigationRequest Include
        public IInteractionRequest NavigationInteractionRequest { get { return this.navigationInteractionRequest; } }
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }
        private bool _confirmNavigation;

        /// <summary>
        /// When ConfirmNavigation is false navigation continues at once; otherwise the view is
        /// asked through the interaction request and the user's Confirmed answer is handed to
        /// Prism.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {

                this.navigationInteractionRequest.Raise(
                   new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                   c => { continuationCallback(c.Confirmed); });
            }
        }
        #endregion
        #region INavigationAware Include
        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters; when it is missing or empty
        /// nothing changes. The matching entry of commonStatic.dbmlBusinessProcessList becomes
        /// CurrentItem and its titles set ViewTitle.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            int intId;
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                // A non-numeric id leaves intId at 0, which then becomes intBusinessProcessId.
                int.TryParse(id, out intId);
                intBusinessProcessId = intId;
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == System.Convert.ToInt32(id));
                // Title order: both titles give "ViewTitleHindi / ViewTitle", otherwise whichever
                // one is present is used, and with neither the BusinessProcessName is shown.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = System.Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + System.Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi))
                    {
                        ViewTitle = System.Convert.ToString(this.CurrentItem.ViewTitleHindi);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                        {
                            ViewTitle = System.Convert.ToString(this.CurrentItem.ViewTitle);
                        }
                        else
                        {
                            ViewTitle = this.CurrentItem.BusinessProcessName;
                        }
                    }
                }
                // Raised after ViewTitle is set so bindings to CurrentItem read the entry just
                // chosen.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
