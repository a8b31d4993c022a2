/*
 * Drives a report screen where the user picks districts, tehsils and FPS entries, runs a server
 * query and sees the rows in a grid whose columns are known only at run time. Construction starts
 * an async district fetch. Setting the district string then fetches tehsils, and setting the
 * tehsil string fetches FPS entries; each callback fills its own collection. OnNavigatedTo must
 * set BusinessProcessId before the process command runs, because that id is sent with the query.
 * The query reply carries comma-separated field names, type names and row strings, from which a
 * type is emitted and filled row by row.
 */
using System;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Windows.Input;

using Microsoft.Practices.Prism.Regions;
using MasterModule.Services;
using Common.ServiceAgent.MasterWCFAgent;
using System.Diagnostics.Contracts;
using System.Reflection;
using Common;
using Unity;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Command;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows;
using System.Reflection.Emit;
using System.Threading;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace MasterModule.ViewModels
{
    public class MISReportViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Variable Declaration

        /// <summary>
        /// One service agent instance serves every async call; each call names the method of this
        /// class that receives its reply.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Copied once from SecurityInfoClient when the view model is built; a later change there
        /// is not seen here unless dateFormat is set.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        
        private DateTime? _dtFromDate = null;        
        private DateTime? _dtTodate = null;        
        /// <summary>
        /// Label text under the grid; set to null when a successful result arrives and rewritten
        /// after each added row.
        /// </summary>
        private string _txtReocordCount = "";


        private bool _isBusy = false;        
        /// <summary>
        /// Set while a report query is in flight; the report callback clears it in its finally
        /// block.
        /// </summary>
        private bool _isBusyProcess = false;
       
        #region Local

        /// <summary>
        /// These selection strings are passed to the service unchanged, so their format is whatever
        /// the service accepts.
        /// </summary>
        string _strDistrictList;
        string _strTehsilList;
        string _strFPSList;        

        string _strFPSNo;


        /// <summary>
        /// Filled from the navigation parameter in OnNavigatedTo and sent as the first argument of
        /// the report query; stays 0 if no id was passed.
        /// </summary>
        int _businessProcessId;

        ObservableCollection<dbmlDistrict> _objListdbmlDistrictGetAll;
        ObservableCollection<dbmlTehsil> _objListdbmlTehsilGetAll;
        ObservableCollection<dbmlFPSHeaderView> _objListdbmlFPSHeaderView;

        private string _ViewTitle = "";
        private bool _IsProcessEnable = true;
        private bool _IsExportEnable = true;

        #endregion


        #region Grid

        /// <summary>
        /// Rows of the emitted type, held as object so the grid binds to whatever properties the
        /// current result defines.
        /// </summary>
        ObservableCollection<object> _objdbmlForGridControllist = new ObservableCollection<object>();
        /// <summary>
        /// Scratch slot reused while building rows; after a result is loaded it refers to the last
        /// row added, or null if none were added.
        /// </summary>
        object _objdbmlForGridControlrow = new object();

        #endregion

        #endregion

        #region public Variable

        public string strDistrictList
        {
            get { return _strDistrictList; }
            set
            {
                _strDistrictList = value;
                RaisePropertyChanged("strDistrictList");
                // Any non-empty value, including whitespace, starts a tehsil fetch whose callback
                // replaces objListdbmlTehsilGetAll; null or empty leaves the previous tehsil list
                // in place.
                if (strDistrictList != null && strDistrictList != string.Empty)
                {
                    Agent.MISTehsilGetbyStrDistrictList(strDistrictList, MISTehsilGetbyStrDistrictListCompleted);
                }
            }
        }

        public string strTehsilList
        {
            get { return _strTehsilList; }
            set
            {
                _strTehsilList = value;
                RaisePropertyChanged("strTehsilList");
                // Same cascade one level down: a non-empty tehsil string refetches the FPS list
                // into objListdbmlFPSHeaderView, while null or empty keeps the old list.
                if (strTehsilList != null && strTehsilList != string.Empty)
                {
                    Agent.MISFPSGetbyStrTehsilList(strTehsilList, MISFPSGetbyStrTehsilListCompleted);
                }
            }
        }

        public string strFPSList
        {
            get { return _strFPSList; }
            set
            {
                _strFPSList = value;
                RaisePropertyChanged("strFPSList");                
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

        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        public DateTime? dtFromDate
        {
            get { return _dtFromDate; }
            set
            {
                _dtFromDate = value;
                RaisePropertyChanged("dtFromDate");
            }
        }      
        public DateTime? dtTodate
        {
            get { return _dtTodate; }
            set
            {
                _dtTodate = value;
                RaisePropertyChanged("dtTodate");
            }
        }
        public string txtReocordCount
        {
            get { return _txtReocordCount; }
            set
            {
                _txtReocordCount = value;
                RaisePropertyChanged("txtReocordCount");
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

        public bool isBusyProcess
        {
            get { return _isBusyProcess; }
            set
            {
                _isBusyProcess = value;
                RaisePropertyChanged("isBusyProcess");
            }
        }

        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                // Uses the expression overload, so the raised name follows any rename of the
                // property.
                RaisePropertyChanged(() => BusinessProcessId);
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
        public bool IsProcessEnable
        {
            get { return _IsProcessEnable; }
            set
            {
                _IsProcessEnable = value;
                RaisePropertyChanged("IsProcessEnable");
            }
        }

        public bool IsExportEnable
        {
            get { return _IsExportEnable; }
            set
            {
                _IsExportEnable = value;
                RaisePropertyChanged("IsExportEnable");
            }
        }


        public ObservableCollection<dbmlDistrict> objListdbmlDistrictGetAll
        {
            get { return _objListdbmlDistrictGetAll; }
            set
            {
                _objListdbmlDistrictGetAll = value;
                RaisePropertyChanged("objListdbmlDistrictGetAll");
            }
        }
        public ObservableCollection<dbmlTehsil> objListdbmlTehsilGetAll
        {
            get { return _objListdbmlTehsilGetAll; }
            set
            {
                _objListdbmlTehsilGetAll = value;
                RaisePropertyChanged("objListdbmlTehsilGetAll");
            }
        }
        public ObservableCollection<dbmlFPSHeaderView> objListdbmlFPSHeaderView
        {
            get { return _objListdbmlFPSHeaderView; }
            set
            {
                _objListdbmlFPSHeaderView = value;
                RaisePropertyChanged("objListdbmlFPSHeaderView");
            }
        }

             
        public ObservableCollection<object> objdbmlForGridControllist
        {
            get
            {
                return _objdbmlForGridControllist;
            }
            set
            {
                _objdbmlForGridControllist = value;
                RaisePropertyChanged("objdbmlForGridControllist");
            }
        }
        public object objdbmlForGridControlrow
        {
            get
            {
                return _objdbmlForGridControlrow;
            }
            set
            {
                _objdbmlForGridControlrow = value;
                RaisePropertyChanged("objdbmlForGridControlrow");
            }
        }

        #endregion

        #region command
        /// <summary>
        /// Both commands are assigned once in OnLoad; the private setters keep the bound instances
        /// from being replaced from outside.
        /// </summary>
        public ICommand cmdProcess { get; private set; }

        public ICommand cmdExport { get; private set; }
        #endregion

        #region Constructors

        public MISReportViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // The interaction request is created ahead of OnLoad so it exists before any
                // navigation confirmation is raised; failures here are shown in a message box
                // rather than thrown to the container.
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        #endregion

        #region Methods

        private void OnLoad()
        {
            // DelegateCommand<object> passes the command parameter through, and both handlers
            // ignore it.
            cmdProcess = new DelegateCommand<object>(oncmdProcess);
            cmdExport = new DelegateCommand<object>(oncmdExport);
            // Starts the district load for a fixed state id of 1; the reply arrives later in
            // DistrictGetByStateIdCompleted, so objListdbmlDistrictGetAll is null until then.
            Agent.DistrictGetByStateId(1, DistrictGetByStateIdCompleted);
        }

        /// <summary>
        /// Emits a public class named typeName with one get/set property per column, so
        /// reflection-based binding can show the columns. fieldList and fieldListDBTypes are read
        /// in parallel, so the type list must be at least as long as the name list. Each type name
        /// must resolve through Type.GetType, such as "System.Int32"; an unresolved name yields
        /// null, and GetNullableType then throws.
        /// </summary>
        public Type BuildDynamicTypeWithProperties(string typeName, string[] fieldList, string[] fieldListDBTypes)
        {
            // Get a reference to the current assembly appdomain
            AppDomain myDomain = Thread.GetDomain();

            // Define a name for our runtime assembly.
            AssemblyName asmName = new AssemblyName();
            // Every call defines a new assembly, so repeated queries can reuse the same type name
            // without clashing; each such assembly stays loaded in the application domain.
            asmName.Name = "MyDynamicAssembly";

            // Now we can get the actual assembly for this appdomain
            AssemblyBuilder asmBuilder = myDomain.DefineDynamicAssembly(asmName, AssemblyBuilderAccess.RunAndSave);

            // Get a reference to the module builder
            ModuleBuilder modBuilder = asmBuilder.DefineDynamicModule(asmName.Name, asmName.Name + ".dll");

            // Create the type builder
            TypeBuilder typeBuilder = modBuilder.DefineType(typeName,
                                                TypeAttributes.Public);

            for (int i = 0; i < fieldList.Length; i++)
            {
                string columnName = fieldList[i];
                string dbtype = fieldListDBTypes[i];
                // Only the first letter is lowercased for the backing field, e.g. column "Amount"
                // gets field "amount"; an empty column name throws here on Substring.
                string fieldName = columnName.Substring(0, 1).ToLower() + columnName.Substring(1);

                // add the field
                FieldBuilder fieldBuilder = typeBuilder.DefineField(fieldName, GetNullableType(Type.GetType(dbtype)),
                                                                    FieldAttributes.Private);
                //add the property
                PropertyBuilder propertyBuilder = typeBuilder.DefineProperty(columnName,
                                                                             System.Reflection.PropertyAttributes.HasDefault,
                                                                             GetNullableType(Type.GetType(dbtype)),
                                                                             null);

                // Create the get method (get_XXX)
                MethodAttributes getSetAttr = MethodAttributes.Public | MethodAttributes.Family | MethodAttributes.FamANDAssem | MethodAttributes.HideBySig | MethodAttributes.SpecialName;
                // Value types are widened to Nullable, so "System.Int32" becomes int? while
                // "System.String" stays string; this lets a row leave a column unset when the
                // server sends NULL.
                MethodBuilder getMethodBuilder = typeBuilder.DefineMethod("get_" + columnName, getSetAttr
                                                                            , GetNullableType(Type.GetType(dbtype)), Type.EmptyTypes);
                ILGenerator getMethodIL = getMethodBuilder.GetILGenerator();
                // Getter body: load this, read the backing field, return it.
                getMethodIL.Emit(OpCodes.Ldarg_0);
                getMethodIL.Emit(OpCodes.Ldfld, fieldBuilder);
                getMethodIL.Emit(OpCodes.Ret);

                //Create the set method (set_XXX)
                MethodBuilder setMethodBuilder = typeBuilder.DefineMethod("set_" + columnName,
                                        getSetAttr, null, new Type[] { GetNullableType(Type.GetType(dbtype)) });
                ILGenerator setMethodIL = setMethodBuilder.GetILGenerator();
                // Setter body: load this and the incoming value, then store the value in the
                // backing field.
                setMethodIL.Emit(OpCodes.Ldarg_0);
                setMethodIL.Emit(OpCodes.Ldarg_1);
                setMethodIL.Emit(OpCodes.Stfld, fieldBuilder);
                setMethodIL.Emit(OpCodes.Ret);

                // Attaching the accessors makes them the property's get and set, so reflection and
                // binding see a readable and writable property.
                propertyBuilder.SetGetMethod(getMethodBuilder);
                propertyBuilder.SetSetMethod(setMethodBuilder);
            }

            // Generate our type
            Type generetedType = typeBuilder.CreateType();
            // Writes the assembly to MyDynamicAssembly.dll; an exception while saving propagates
            // to the caller, which then loads no rows.
            asmBuilder.Save(asmName.Name + ".dll");
            return generetedType;
        }

        private Type GetNullableType(Type type)
        {
            // Reference types already accept null and are returned unchanged; a null argument
            // throws here.
            if (type.IsValueType)
                return typeof(Nullable<>).MakeGenericType(type);
            return type;
        }

        private void oncmdProcess(object obj)
        {
            try
            {
                // strDistrictList must be non-null and both dates must have values, otherwise the
                // exception lands in the catch below and no query is sent; a whitespace-only
                // district string sends nothing.
                if (strDistrictList.Trim() != string.Empty)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Execute Query?") == MessageBoxResult.Yes)
                    {    
                        // Set before the async call so the view shows progress;
                        // MISReportGetByParameterCompleted clears it.
                        isBusyProcess = true;
                        Agent.MISReportGetByParameter(_businessProcessId, strDistrictList, strTehsilList, strFPSNo, strFPSNo, dtFromDate.Value, dtTodate.Value, "", MISReportGetByParameterCompleted);
                    }
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        private void oncmdExport(object obj)
        {
            try
            {                
                if (objdbmlForGridControllist != null && objdbmlForGridControllist.Count>0)
                {
                }
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        #endregion

        #region IConfirmNavigationRequest Members

        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }
        private bool _confirmNavigation;

        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // ConfirmNavigation starts false, so navigation proceeds at once unless something sets
            // it true.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The view's interaction trigger shows the dialog, and the user's choice is handed
                // to Prism, which cancels navigation when it is false.
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }

        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation to the view, so
            // OnNavigatedTo can run again on a live instance with a new id.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int outNumber;
                // A non-numeric id leaves outNumber, and so BusinessProcessId, at 0.
                Int32.TryParse(id, out outNumber);
                BusinessProcessId = outNumber;   
                // Expects the id to match an entry in commonStatic.dbmlBusinessProcessList;
                // Convert.ToInt32 inside the predicate throws for a non-numeric id once the list
                // has items.
                CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                // Title choice: Hindi title A and title B give "A / B", only A gives "A", only B
                // gives "B", and neither gives the business process name.
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                { ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle); }
                else { ViewTitle = !String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !String.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName; }
                RaisePropertyChanged("CurrentItem");
            }
        }
        
        #endregion

        #region Events

        private void MISReportGetByParameterCompleted(object sender, Common.SmartePDSService.MISReportGetByParameterCompletedEventArgs e)
        {
            try
            {
                //Assign result object to entity anonymous result
                var objreturnAnonymusType = e.Result;

                // A StatusId of 1 marks success; any other value shows the returned Status text
                // and leaves the previous grid rows as they were.
                if (objreturnAnonymusType.objdbmlStatus.StatusId == 1)
                {
                    objdbmlForGridControlrow = null;
                    // A new collection rather than Clear, so the grid rebinds through
                    // PropertyChanged to rows of the new type.
                    objdbmlForGridControllist = new ObservableCollection<object>();
                    txtReocordCount = null;
                    
                    //set Variable of dynamic Binding
                    string[] fields = objreturnAnonymusType.CommaSepratedFields.Split(',');
                    string[] fieldsType = objreturnAnonymusType.CommaSepratedFieldsTypes.Split(',');


                    Type myProductType = BuildDynamicTypeWithProperties("DiscountType", fields, fieldsType);

                    // A null row list means no records; an empty list shows neither rows nor the
                    // message, and the count stays null.
                    if (objreturnAnonymusType.CommaSepratedValues!= null)
                    {
                        foreach (string commaseprated in objreturnAnonymusType.CommaSepratedValues)
                        {
                            objdbmlForGridControlrow = Activator.CreateInstance(myProductType);
                            
                            // Each row string is split the same way as the field names, so it must
                            // yield at least fields.Length parts; fewer parts throw
                            // IndexOutOfRangeException, which is caught below and keeps only the
                            // rows added before it.
                            string[] Values = commaseprated.Split(',');
                            for (int i=0;i<fields.Length;i++)
                            {
                                // The literal "NULL" leaves the property at its default of null.
                                if (Values[i] != "NULL")
                                {
                                    var propName = fields[i];
                                    PropertyInfo prop = objdbmlForGridControlrow.GetType().GetProperty(propName);
                                    // Only these four type names are converted; any other type
                                    // receives the raw string, which works for string properties
                                    // and throws for other value types. The conversions use the
                                    // current culture.
                                    if (fieldsType[i] == "System.Decimal")
                                        prop.SetValue(objdbmlForGridControlrow, Convert.ToDecimal(Values[i]), null);
                                    else if (fieldsType[i] == "System.DateTime")
                                        prop.SetValue(objdbmlForGridControlrow, Convert.ToDateTime(Values[i]), null);
                                    else if (fieldsType[i] == "System.Byte")
                                        prop.SetValue(objdbmlForGridControlrow, Convert.ToByte(Values[i]), null);
                                    else if (fieldsType[i] == "System.Int32")
                                        prop.SetValue(objdbmlForGridControlrow, Convert.ToInt32(Values[i]), null);                                
                                    else
                                        prop.SetValue(objdbmlForGridControlrow, Values[i], null);                                
                                }
                            }                            
                            objdbmlForGridControllist.Add(objdbmlForGridControlrow);
                            // Rewritten after each row, so it ends as " Total No. of Records : 3"
                            // for three rows.
                            txtReocordCount = " Total No. of Records : " + objdbmlForGridControllist.Count.ToString();
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record not found.");
                    }
                }
                else 
                {
                    commonStatic.MessageBoxInformation(objreturnAnonymusType.objdbmlStatus.Status);
                }
            }
            catch (Exception Exp)
            {
                isBusyProcess = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
            finally
            {
                // Runs on success, on a failure status and on an exception alike, so the busy
                // indicator is off once a reply has been handled.
                isBusyProcess = false;
            }
        }

        private void DistrictGetByStateIdCompleted(object sender, Common.SmartePDSService.DistrictGetByStateIdCompletedEventArgs e)
        {
            try
            {                
                var objreturndbmlDistrict = e.Result;                
                // On status 1 the whole district collection is replaced; otherwise the status text
                // is shown as an error and the old list stays.
                if (objreturndbmlDistrict.objdbmlStatus.StatusId == 1)
                {
                    objListdbmlDistrictGetAll = objreturndbmlDistrict.objdbmlDistrict;
                }
                else
                    commonStatic.MessageBoxError(objreturndbmlDistrict.objdbmlStatus.Status);
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        private void MISTehsilGetbyStrDistrictListCompleted(object sender, Common.SmartePDSService.MISTehsilGetbyStrDistrictListCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlTehsil = e.Result;
                
                if (objreturndbmlTehsil.objdbmlStatus.StatusId == 1)
                {
                    // Replaces the tehsil choices for the district string that started this call;
                    // a failure status keeps the old list.
                    objListdbmlTehsilGetAll = objreturndbmlTehsil.objdbmlTehsil;
                }
                else
                    commonStatic.MessageBoxError(objreturndbmlTehsil.objdbmlStatus.Status);
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        private void MISFPSGetbyStrTehsilListCompleted(object sender, Common.SmartePDSService.MISFPSGetbyStrTehsilListCompletedEventArgs e)
        {
            try
            {                
                var objreturndbmlFPSHeaderView = e.Result;
                
                if (objreturndbmlFPSHeaderView.objdbmlStatus.StatusId == 1)
                {
                    // Replaces the FPS choices for the tehsil string that started this call; a
                    // failure status keeps the old list.
                    objListdbmlFPSHeaderView = objreturndbmlFPSHeaderView.objdbmlHeaderView;
                }
                else
                    commonStatic.MessageBoxError(objreturndbmlFPSHeaderView.objdbmlStatus.Status);
            }
            catch (Exception Exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, Exp.Message.ToString());
            }
        }

        #endregion

    }
}
