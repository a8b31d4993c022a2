/*
 * A WPF view model for managing stored SQL queries: the user adds, edits and deletes saved query
 * records, and runs a saved SELECT to show its rows in a grid. Every data operation goes through
 * the shared service agent; the completion handlers update the bound properties and the
 * button-enable flags. To display results of any shape, the service's comma-joined field names,
 * type names and row strings are turned into a runtime-emitted class with one nullable property
 * per column, and one instance is filled per row. The IsAdd and IsEdit mode flags and the backup
 * copies of the list and the selected row decide what Save and Cancel do.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using MasterModule.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Editors;
using System.Windows;
using Common.ServiceAgent;
using Common.ServiceAgent.MasterWCFAgent;
using System.Threading;
using System.Reflection.Emit;
using System.Data;
using System.Data.SqlClient;
namespace MasterModule.ViewModels
{
    public class SqlQueryViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        private readonly InteractionRequest<Confirmation>
            navigationInteractionRequest;
        MasterModule.Views.SqlQueryView objSqlQueryView;
        /// <summary>
        /// One agent instance serves every service call in this class; its callbacks are the
        /// Completed handlers near the end.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Last result of the lookup in oncmdlkeQueryEditValueChanged; oncmdUpdate reads its first
        /// record to take the snapshot that Cancel restores.
        /// </summary>
        returndbmlSqlQuery objreturndbmlSqlQuery;
        int _businessProcessId;
        /// <summary>
        /// IsAdd and IsEdit pick the branch in both oncmdSave and oncmdCancel; Add sets the first,
        /// Update sets the second.
        /// </summary>
        bool IsAdd = false, IsEdit = false, blnCancel = false;
        /// <summary>
        /// Caption visibility follows the mode: Visible while adding or editing, Collapsed after a
        /// lookup selection, Hidden after cancelling an add.
        /// </summary>
        public Visibility isVisibleSqlCaption { get { return _isVisibleSqlCaption; } set { _isVisibleSqlCaption = value; RaisePropertyChanged("isVisibleSqlCaption"); } }
        /// <summary>
        /// Holds the text " Total No. of Records : n" after a query runs; it is set to null
        /// whenever the grid is reset.
        /// </summary>
        public string txtReocordCount { get { return _txtReocordCount; } set { _txtReocordCount = value; RaisePropertyChanged("txtReocordCount"); } }
      
        /// <summary>
        /// True only while a record is being added or edited, so the query text fields are editable
        /// only in those modes.
        /// </summary>
        public bool EnabledControl { get { return _EnabledControl; } set { _EnabledControl = value; RaisePropertyChanged("EnabledControl"); } }
        public bool EnabledSqllookup { get { return _EnabledSqllookup; } set { _EnabledSqllookup = value; RaisePropertyChanged("EnabledSqllookup"); } }
        /// <summary>
        /// isBusy covers the CRUD and option-list calls, and isBusyProcess covers query execution,
        /// so each can drive its own busy indicator.
        /// </summary>
        public bool isBusy { get { return _isBusy; } set { _isBusy = value; RaisePropertyChanged("isBusy"); } }
        public bool isBusyProcess { get { return _isBusyProcess; } set { _isBusyProcess = value; RaisePropertyChanged("isBusyProcess"); } }
        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }

            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }
        public string ViewTitle { get { return _ViewTitle; } set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); } }
        public bool IsAddEnable { get { return _IsAddEnable; } set { _IsAddEnable = value; RaisePropertyChanged("IsAddEnable"); } }
        public bool IsSaveEnable { get { return _IsSaveEnable; } set { _IsSaveEnable = value; RaisePropertyChanged("IsSaveEnable"); } }
        public bool IsCancelEnable { get { return _IsCancelEnable; } set { _IsCancelEnable = value; RaisePropertyChanged("IsCancelEnable"); } }
        public bool IsUpdateEnable { get { return _IsUpdateEnable; } set { _IsUpdateEnable = value; RaisePropertyChanged("IsUpdateEnable"); } }
        public bool IsDeleteEnable { get { return _IsDeleteEnable; } set { _IsDeleteEnable = value; RaisePropertyChanged("IsDeleteEnable"); } }
        public bool IsProcessEnable { get { return _IsProcessEnable; } set { _IsProcessEnable = value; RaisePropertyChanged("IsProcessEnable"); } }
        public bool IsExportEnable { get { return _IsExportEnable; } set { _IsExportEnable = value; RaisePropertyChanged("IsExportEnable"); } }

        /// <summary>
        /// Query records bound to the lookup; SqlQueryGetQueryOptionCompleted replaces the whole
        /// collection on each reload.
        /// </summary>
        public ObservableCollection<dbmlSqlQuery> objdbmlSqlQueryList { get { return _objdbmlSqlQueryList; } set { _objdbmlSqlQueryList = value; RaisePropertyChanged("objdbmlSqlQueryList"); } }
        /// <summary>
        /// Backup of the lookup list, filled on each non-empty reload; Cancel during an add copies
        /// it back, because Clear replaced the bound list with an empty one. Its setter raises no
        /// change notification, since it is not bound.
        /// </summary>
        public ObservableCollection<dbmlSqlQuery> objGlobaldbmlSqlQueryList { get { return _objGlobaldbmlSqlQueryList; } set { _objGlobaldbmlSqlQueryList = value; } }

        /// <summary>
        /// Rows of the runtime-built type for the result grid; typed as object because the row
        /// class exists only after a query returns.
        /// </summary>
        public ObservableCollection<object> objdbmlForGridControllist { get { return _objdbmlForGridControllist; } set { _objdbmlForGridControllist = value; RaisePropertyChanged("objdbmlForGridControllist"); } }
        public object objdbmlForGridControlrow { get { return _objdbmlForGridControlrow; } set { _objdbmlForGridControlrow = value; RaisePropertyChanged("objdbmlForGridControlrow"); } }
        /// <summary>
        /// The record being shown or edited; Save, Delete and Process all read from this object.
        /// </summary>
        public dbmlSqlQuery objdbmlSqlQueryrow { get { return _objdbmlSqlQueryrow; } set { _objdbmlSqlQueryrow = value; RaisePropertyChanged("objdbmlSqlQueryrow"); } }
        /// <summary>
        /// Snapshot taken by oncmdUpdate before editing, copied back into objdbmlSqlQueryrow by
        /// Cancel; no change notification, because it is not bound.
        /// </summary>
        public dbmlSqlQuery objGlobaldbmlSqlQueryrow { get { return _objGlobaldbmlSqlQueryrow; } set { _objGlobaldbmlSqlQueryrow = value; } }
        #region ---------Button Command-------------------
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdUpdate { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdProcess { get; private set; }
        public ICommand cmdExport { get; private set; }
        public ICommand cmdRefreshQueryOption { get; private set; }
        #endregion
        #region ---------private variable--------------------
        /// <summary>
        /// Hidden until Add, Update or a lookup selection changes it.
        /// </summary>
        Visibility _isVisibleSqlCaption = Visibility.Hidden;
        string _txtReocordCount = "";
        bool _EnabledControl = false;
        bool _EnabledSqllookup = false;
        bool _isBusy = false;
        bool _isBusyProcess = false;
        string _ViewTitle = "";
        ObservableCollection<dbmlSqlQuery> _objdbmlSqlQueryList = null;
        ObservableCollection<dbmlSqlQuery> _objGlobaldbmlSqlQueryList = new ObservableCollection<dbmlSqlQuery>();
        ObservableCollection<object> _objdbmlForGridControllist = new ObservableCollection<object>();
        object _objdbmlForGridControlrow = new object();
        dbmlSqlQuery _objdbmlSqlQueryrow = new dbmlSqlQuery();
        dbmlSqlQuery _objGlobaldbmlSqlQueryrow = new dbmlSqlQuery();
        bool _IsAddEnable = false;
        bool _IsSaveEnable = false;
        bool _IsCancelEnable = false;
        bool _IsUpdateEnable = false;
        bool _IsDeleteEnable = false;
        bool _IsProcessEnable = false;
        bool _IsExportEnable = false;
        bool _confirmNavigation = false;
        #endregion
        /// <summary>
        /// The injected services are not kept. isBusy stays true until the first option-list load
        /// finishes, because SqlQueryGetQueryOptionCompleted clears it in its finally block.
        /// </summary>
        public SqlQueryViewModel(
         IDataService dataService,
         IEventAggregator eventAggregator,
         IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                OnLoad();
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        /// <summary>
        ///  all method intialisation 
        /// </summary>
        private void OnLoad()
        {
            // Sets up the initial state: only Add is enabled and the lookup is usable. Then it
            // wires every command and starts the first asynchronous load of the query list.
            isBusy = true;

            // Argument order is Add, Update, Save, Delete, Cancel, Process, Export, so this call
            // enables only Add.
            EnableDisableButtonControl(true, false, false, false, false, false, false);
            EnabledSqllookup = true;

            cmdAdd = new DelegateCommand<Object>(oncmdAdd);
            cmdUpdate = new DelegateCommand<Object>(oncmdUpdate);
            cmdSave = new DelegateCommand<Object>(oncmdSave);
            cmdCancel = new DelegateCommand<Object>(oncmdCancel);
            cmdDelete = new DelegateCommand<Object>(oncmdDelete);
            cmdRefreshQueryOption = new DelegateCommand<Object>(oncmdRefreshQueryOption);
            cmdProcess = new DelegateCommand<Object>(oncmdProcess);
            cmdExport = new DelegateCommand<Object>(oncmdExport);
            cmdlkeQueryEditValueChanged = new RelayCommand<EditValueChangedEventArgs>(oncmdlkeQueryEditValueChanged);
            // Runs last, so the commands already exist when the callback updates the bound list.
            Agent.SqlQueryGetQueryOption(SqlQueryGetQueryOptionCompleted);

        }
        /// <summary>
        /// Sets all seven button flags at once, in the parameter order. The states used are:
        /// initial (Add only), add or edit mode (Save and Cancel), after a selection (all but Save
        /// and Export), and after a query with rows (all but Save and Cancel).
        /// </summary>
        private void EnableDisableButtonControl(bool blnAdd, bool blnUpdate, bool blnSave, bool blnDelete, bool blnCancel, bool blnProcess, bool blnExprot)
        {
            IsAddEnable = blnAdd;
            IsUpdateEnable = blnUpdate;
            IsSaveEnable = blnSave;
            IsDeleteEnable = blnDelete;
            IsCancelEnable = blnCancel;
            IsProcessEnable = blnProcess;
            IsExportEnable = blnExprot;
        }
        /// <summary>
        /// Replaces the row and the list with new empty instances instead of clearing them, so
        /// existing bindings see a property change.
        /// </summary>
        private  void Clear()
        {
            objdbmlSqlQueryrow = new dbmlSqlQuery();
            objdbmlSqlQueryList = new ObservableCollection<dbmlSqlQuery>();
        }
        #region --------------Dynamic Grid-----------------
        /// <summary>
        /// Emits a public class named typeName with one get/set property per entry in fieldList,
        /// typed from the matching entry in fieldListDBTypes. Both arrays are indexed together, so
        /// they must have the same order and at least the length of fieldList. Each call defines a
        /// new dynamic assembly, so every query result gets its own fresh type even though the name
        /// is reused.
        /// </summary>
        public Type BuildDynamicTypeWithProperties(String typeName, string[] fieldList,string[] fieldListDBTypes)
        {
            AppDomain myDomain = Thread.GetDomain();
            AssemblyName myAsmName = new AssemblyName();
            myAsmName.Name = "MyDynamicAssembly";
            // RunAndSave lets the assembly be used in memory now and also written to disk by the
            // Save call below.
            AssemblyBuilder myAsmBuilder = myDomain.DefineDynamicAssembly(myAsmName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder myModBuilder = myAsmBuilder.DefineDynamicModule(myAsmName.Name, myAsmName.Name + ".dll");

            TypeBuilder myTypeBuilder = myModBuilder.DefineType(typeName, TypeAttributes.Public);
            for(int i=0;i<fieldList.Length;i++)
            {
                String fieldName = fieldList[i];
                string DataType = fieldListDBTypes[i];
                // The backing field name lower-cases the first character of the column name, for
                // example "Amount" becomes "amount"; the public property keeps the column name as
                // given.
                string LocalVariableName = fieldName.Substring(0, 1).ToLower() + fieldName.Substring(1);
                // Value types are wrapped as Nullable, so a cell that is left unset stays null
                // instead of 0. For example "System.Decimal" gives decimal?, while "System.String"
                // stays string.
                FieldBuilder fieldBuilder = myTypeBuilder.DefineField(LocalVariableName,
                GetNullableType(Type.GetType(DataType)),
                FieldAttributes.Private);
                
                PropertyBuilder propertyBuilder =
                myTypeBuilder.DefineProperty(fieldName,
                System.Reflection.PropertyAttributes.HasDefault,
                GetNullableType(Type.GetType(DataType)),
                null);

                // SpecialName and HideBySig match the attributes a C# compiler gives property
                // accessors, so reflection and data binding treat these as normal getters and
                // setters.
                MethodAttributes getSetMethodAttributes =
                MethodAttributes.Public | MethodAttributes.SpecialName |
                MethodAttributes.HideBySig;

                MethodBuilder getMethodBuilder =
                myTypeBuilder.DefineMethod("get_" + fieldName,
                getSetMethodAttributes,
                GetNullableType(Type.GetType(DataType)),
                Type.EmptyTypes);

                ILGenerator getMethodILGenerator = getMethodBuilder.GetILGenerator();
                // The getter IL loads this, loads the backing field and returns it.
                getMethodILGenerator.Emit(OpCodes.Ldarg_0);
                getMethodILGenerator.Emit(OpCodes.Ldfld, fieldBuilder);
                getMethodILGenerator.Emit(OpCodes.Ret);

                MethodBuilder setMethodBuilder =
                myTypeBuilder.DefineMethod("set_" + fieldName,
                getSetMethodAttributes,
                null,
                new Type[] { GetNullableType(Type.GetType(DataType)) });

                ILGenerator setMethodILGenerator = setMethodBuilder.GetILGenerator();
                // The setter IL loads this, then the incoming value, and stores the value into the
                // backing field.
                setMethodILGenerator.Emit(OpCodes.Ldarg_0);
                setMethodILGenerator.Emit(OpCodes.Ldarg_1);
                setMethodILGenerator.Emit(OpCodes.Stfld, fieldBuilder);
                setMethodILGenerator.Emit(OpCodes.Ret);

                // Linking the accessors to the property is what makes GetProperty and SetValue in
                // the result handler work by column name.
                propertyBuilder.SetGetMethod(getMethodBuilder);
                propertyBuilder.SetSetMethod(setMethodBuilder);

            }


            // CreateType finishes the type. Save then writes the assembly to a file named after
            // the assembly, in the process's current directory.
            Type retval = myTypeBuilder.CreateType();
            myAsmBuilder.Save(myAsmName.Name + ".dll");
            return retval;
        }
        /// <summary>
        /// Wraps value types in Nullable&lt;T&gt; and returns reference types unchanged, for
        /// example int becomes int?.
        /// </summary>
        private Type GetNullableType(Type type)
        {
            if (type.IsValueType)
                return typeof(Nullable<>).MakeGenericType(type);
            else
                return type;
        }
        #endregion
        /// <summary>
        /// Enters add mode: empties the row and the lookup list, shows the caption, enables the
        /// editors, and leaves only Save and Cancel enabled. A "SQLQueryViewFocus" message with
        /// "Add" goes through the MVVM Light messenger so a listener can move focus.
        /// </summary>
        private void oncmdAdd(Object obj)
        {
                try
                {
                    Clear();
                    isVisibleSqlCaption = Visibility.Visible;
                    IsAdd = true;
                    IsEdit = false;
                    EnabledControl = true;
                    EnabledSqllookup = true;

                    Messenger.Default.Send<string>("Add", "SQLQueryViewFocus");
                    EnableDisableButtonControl(false, false, true, false, true, false, false);

                    // Drops any earlier query result so the grid does not show rows that belong to
                    // another query.
                    objdbmlForGridControllist = new ObservableCollection<Object>();
                    txtReocordCount = null;


                }
                catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        /// <summary>
        /// Enters edit mode on the currently selected record. It relies on the lookup handler
        /// having loaded objreturndbmlSqlQuery.
        /// </summary>
        private void oncmdUpdate(Object obj)
        {
            try
            {

                IsAdd = false;
                IsEdit = true;
                isVisibleSqlCaption = Visibility.Visible;
                EnableDisableButtonControl(false, false, true, false, true, false, false);
                EnabledControl = true;
                // Copies the first record of the last lookup into the global snapshot, so Cancel
                // can undo the edits.
                if (objreturndbmlSqlQuery.objdbmlSqlQuery.Count > 0)
                {
                    Common.GeneralColl<dbmlSqlQuery>.CopyObject(objreturndbmlSqlQuery.objdbmlSqlQuery.FirstOrDefault(), objGlobaldbmlSqlQueryrow);
                }
                objdbmlForGridControllist = new ObservableCollection<Object>();
                txtReocordCount = null;

            }


            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        /// <summary>
        /// Checks, in this order, that Query Option and then SQL Query are non-empty, stopping at
        /// the first one missing. After the user confirms, it stamps the row and sends an insert or
        /// an edit depending on the mode.
        /// </summary>
        private void oncmdSave(Object obj)
        {
            try
            {
                if (objdbmlSqlQueryrow != null)
                {
                    if (objdbmlSqlQueryrow.QueryOption == string.Empty || objdbmlSqlQueryrow.QueryOption == null)
                    {
                        Common.commonStatic.MessageBoxInformation("Please enter Query Option");
                        return;
                    }
                    if (objdbmlSqlQueryrow.SQLQuery == string.Empty || objdbmlSqlQueryrow.SQLQuery == null)
                    {
                        Common.commonStatic.MessageBoxInformation("Please enter Sql Query");
                        return;
                    }
                    if (Common.commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        //UpdateDate
                        objdbmlSqlQueryrow.UpdateDate = System.DateTime.Now;
                        // The update stamp is set on both inserts and edits.
                        objdbmlSqlQueryrow.UpdateId = Common.SecurityInfoClient.UserId;
                        if (IsAdd == true)
                        {
                            // A zero id marks the row as new for the insert call. Delete treats a
                            // zero id as nothing to delete.
                            objdbmlSqlQueryrow.SqlQueryId = 0;
                            isBusy = true;
                            Agent.SqlQueryInsert(objdbmlSqlQueryrow, SqlQueryInsertCompleted);
                        }

                        else if (IsEdit == true)
                        {
                            isBusy = true;
                            Agent.SqlQueryEdit(objdbmlSqlQueryrow, SqlQueryUpdateCompleted);
                        }


                    }

                }
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        private void oncmdDelete(Object obj)
        {
            try
            {
                // Only rows with a non-zero id are deleted. A new, unsaved row has id 0 after Save
                // sets it, so it is skipped.
                if (objdbmlSqlQueryrow != null && objdbmlSqlQueryrow.SqlQueryId != 0)
                {
                    if (Common.commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
                    {
                        Agent.SqlQueryDelete(objdbmlSqlQueryrow.SqlQueryId, SqlQueryDeleteCompleted);
                    }
                }
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        /// <summary>
        /// Undoes the current mode. Add restores the lookup list from the backup and returns to the
        /// initial button state. Edit copies the snapshot back over the edited row and returns to
        /// the after-selection state.
        /// </summary>
        private void oncmdCancel(Object obj)
        {
            try
            {
                if (IsAdd == true)
                {

                    Clear();

                    EnableDisableButtonControl(true, false, false, false, false, false, false);
                    // Needed because Clear, called by both Add and this branch, left the bound
                    // list empty.
                    Common.GeneralColl<dbmlSqlQuery>.CopyCollection(objGlobaldbmlSqlQueryList, objdbmlSqlQueryList);
                    isVisibleSqlCaption = Visibility.Hidden;
                    EnabledControl = false;

                }
                else if (IsEdit == true)
                {
                    if (objGlobaldbmlSqlQueryrow != null)
                    {
                        // Overwrites the fields of the bound row object rather than replacing it,
                        // so the view keeps its binding to the same instance.
                        Common.GeneralColl<dbmlSqlQuery>.CopyObject(objGlobaldbmlSqlQueryrow, objdbmlSqlQueryrow);
                    }
                    
                    EnableDisableButtonControl(true, true, false, true, true, true, false);
                    isVisibleSqlCaption = Visibility.Visible;
                    EnabledControl = false;

                }
                else if (blnCancel == true)
                {
                }
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }

        /// <summary>
        /// Reloads the query list from the service. isBusy is cleared in that callback's finally
        /// block.
        /// </summary>
        private void oncmdRefreshQueryOption(Object obj)
        {
            isBusy = true;
            Agent.SqlQueryGetQueryOption(SqlQueryGetQueryOptionCompleted); 
        }
        /// <summary>
        /// Runs the current query only if it is non-empty, starts with SELECT after trimming and
        /// upper-casing, and the user confirms. For example "  select * from T" is sent, while
        /// "UPDATE T ..." gets the "Only Select Query is Allowed!" message.
        /// </summary>
        private void oncmdProcess(Object obj)
        {
            try
            {
                if (!string.IsNullOrEmpty(objdbmlSqlQueryrow.SQLQuery))
                {
                    if (objdbmlSqlQueryrow.SQLQuery.ToString().Trim().ToUpper().StartsWith("SELECT"))
                    {
                        if (Common.commonStatic.MessageBoxConfirmation("Do you want to Execute Query?") == MessageBoxResult.Yes)
                        {
                            isBusyProcess = true;
                            // The result arrives in GetSqlQueryGetbySelctQueryCompleted, which
                            // always clears isBusyProcess in its finally block.
                            Agent.GetSqlQueryGetbySelctQuery(objdbmlSqlQueryrow.SQLQuery, GetSqlQueryGetbySelctQueryCompleted);
                        }
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxInformation("Only Select Query is Allowed!");
                    }
                    
                }
                else
                {
                    Common.commonStatic.MessageBoxInformation("Please enter select Query.");
                }
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        /// <summary>
        /// Only resets the button states, keeping Export enabled, and only when the grid holds at
        /// least one row; with an empty or null grid it does nothing.
        /// </summary>
        private void oncmdExport(Object obj)
        {
            try
            {
                if (objdbmlForGridControllist != null && objdbmlForGridControllist.Count>0)
                {
                    EnableDisableButtonControl(true, true, false, true, false, true, true);
                }
            }
            catch (Exception Ex) { Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString()); }
        }
        public RelayCommand<EditValueChangedEventArgs> cmdlkeQueryEditValueChanged { get; private set; }
        /// <summary>
        /// Handles a lookup selection. A non-null new value is cast to int and used as the record
        /// id in a synchronous agent call; a value that is not a boxed int throws
        /// InvalidCastException.
        /// </summary>
        private void oncmdlkeQueryEditValueChanged(EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                // Kept in the field so a later Update can snapshot this record.
                objreturndbmlSqlQuery = Agent.SqlQueryGetBySqlQueryId((int)e.NewValue);
                if (objreturndbmlSqlQuery.objdbmlSqlQuery.Count > 0)
                {
                    if (objdbmlSqlQueryrow != null)
                    {
                        // Only the query text and the option name are copied onto the existing row
                        // object; the other fields of that object are left as they were.
                        objdbmlSqlQueryrow.SQLQuery = objreturndbmlSqlQuery.objdbmlSqlQuery.FirstOrDefault().SQLQuery;
                        objdbmlSqlQueryrow.QueryOption = objreturndbmlSqlQuery.objdbmlSqlQuery.FirstOrDefault().QueryOption;
                        // Enables Add, Update, Delete, Cancel and Process for the selected record.
                        // Save waits for Update, and Export waits for a query result.
                        EnableDisableButtonControl(true, true, false, true, true, true, false);
                        EnabledSqllookup = true;
                        EnabledControl = false;
                        isVisibleSqlCaption = Visibility.Collapsed;

                        // The grid is reset because earlier results belong to the previously
                        // selected query.
                        objdbmlForGridControllist = new ObservableCollection<Object>();
                        txtReocordCount = null;
                    }
                }
            }
        }
        #region AsynCompleted Method
        /// <summary>
        /// after compeletion of  GetSqlQueryGetbySelctQuery this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetSqlQueryGetbySelctQueryCompleted(object sender, GetSqlQueryGetbySelctQueryCompletedEventArgs e)
        {
            // StatusId 1 means success. The service sends the column names and their .NET type
            // names as two comma-joined strings, and each row as one comma-joined string of
            // values.
            try
            {
                returnAnonymusType objreturnAnonymusType = e.Result;
                if (objreturnAnonymusType.objdbmlStatus.StatusId == 1)
                {
                    objdbmlForGridControlrow = null;
                    objdbmlForGridControllist = new ObservableCollection<Object>();
                    txtReocordCount = null;
                    // Both arrays are indexed by the same column position. For example "Id,Name"
                    // with "System.Int32,System.String" gives property Id of type int? and
                    // property Name of type string.
                    string[] CommaSepratedFields = objreturnAnonymusType.CommaSepratedFields.Split(',');
                    string[] CommaSepratedFieldsTypes = objreturnAnonymusType.CommaSepratedFieldsTypes.Split(',');
                    // A new runtime type is built on every run, so columns from one query never
                    // clash with those of another.
                    Type myType = BuildDynamicTypeWithProperties("DiscountType", CommaSepratedFields, CommaSepratedFieldsTypes);
                    if (objreturnAnonymusType.CommaSepratedValues != null)
                    {
                        // One instance of the runtime type is created per row string, and the
                        // values are assigned by column position.
                        foreach (string item in objreturnAnonymusType.CommaSepratedValues)
                        {

                            objdbmlForGridControlrow = Activator.CreateInstance(myType);
                            string[] CommaSepratedValues = item.Split(',');
                            for (int i = 0; i < CommaSepratedFields.Length; i++)
                            {
                                // The literal text "NULL" leaves the property at its default.
                                // Thanks to the nullable wrapping this is null, so for the row
                                // "5,NULL" Id becomes 5 and Name stays null.
                                if (CommaSepratedValues[i] != "NULL")
                                {
                                    string DataType = CommaSepratedFields[i];
                                    PropertyInfo pinfo = objdbmlForGridControlrow.GetType().GetProperty(DataType);
                                    // Decimal, DateTime, Byte and Int32 columns are converted from
                                    // text before assignment. Every other type is assigned the raw
                                    // string, so other value types cannot be filled by this
                                    // branch.
                                    if (CommaSepratedFieldsTypes[i] == "System.Decimal")
                                        pinfo.SetValue(objdbmlForGridControlrow, Convert.ToDecimal(CommaSepratedValues[i]), null);
                                    else if (CommaSepratedFieldsTypes[i] == "System.DateTime")
                                        pinfo.SetValue(objdbmlForGridControlrow, Convert.ToDateTime(CommaSepratedValues[i]), null);
                                    else if (CommaSepratedFieldsTypes[i] == "System.Byte")
                                        pinfo.SetValue(objdbmlForGridControlrow, Convert.ToByte(CommaSepratedValues[i]), null);
                                    else if (CommaSepratedFieldsTypes[i] == "System.Int32")
                                        pinfo.SetValue(objdbmlForGridControlrow, Convert.ToInt32(CommaSepratedValues[i]), null);
                                    else
                                        pinfo.SetValue(objdbmlForGridControlrow, CommaSepratedValues[i], null);
                                }


                            }
                            objdbmlForGridControllist.Add(objdbmlForGridControlrow);
                            // Updated after each row, so after three rows it reads " Total No. of
                            // Records : 3".
                            txtReocordCount = " Total No. of Records : " + objdbmlForGridControllist.Count.ToString();

                        }
                        // Enables Export now that the grid has rows, and disables Save and Cancel.
                        EnableDisableButtonControl(true, true, false, true,false, true, true);
                    }
                    else
                    {
                        // A successful status with a null value list shows this message and leaves
                        // the grid empty, since it was reset above.
                        Common.commonStatic.MessageBoxInformation("Record not found.");
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxInformation(objreturnAnonymusType.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                isBusyProcess = false;
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        finally
            {
                isBusyProcess = false;
            }

        }
        /// <summary>
        /// after compeletion of  SqlQueryGetQueryOption this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SqlQueryGetQueryOptionCompleted(object sender, SqlQueryGetQueryOptionCompletedEventArgs e)
        {
            // Loads the query list for the lookup. isBusy is cleared whatever the outcome, through
            // the finally block.
            try
            {
                returndbmlSqlQuery objreturndbmlSqlQuery = e.Result;
                if (objreturndbmlSqlQuery.objdbmlStatus.StatusId == 1)
                {
                    // The bound list becomes the service's collection itself. The backup below is
                    // a separate copy, so Cancel can restore it after Clear.
                    objdbmlSqlQueryList = objreturndbmlSqlQuery.objdbmlSqlQuery;
                    if (objdbmlSqlQueryList.Count > 0)
                    {
                          // The backup is refreshed only when the service returned at least one
                          // record.
                          Common.GeneralColl<dbmlSqlQuery>.CopyCollection(objdbmlSqlQueryList,objGlobaldbmlSqlQueryList);
                    }
                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlSqlQuery.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                isBusy = false;
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// after compeletion of  SqlQueryGetBySqlQueryId this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SqlQueryGetBySqlQueryIdCompleted(object sender, SqlQueryGetBySqlQueryIdCompletedEventArgs e)
        {
            // On success it replaces the bound list with the returned records; otherwise it shows
            // the service's status text.
            try
            {
                returndbmlSqlQuery objreturndbmlSqlQuery = e.Result;
                if (objreturndbmlSqlQuery.objdbmlStatus.StatusId == 1)
                {
                    objdbmlSqlQueryList = objreturndbmlSqlQuery.objdbmlSqlQuery;
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objreturndbmlSqlQuery.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// after compeletion of  SqlQueryInsert this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void SqlQueryInsertCompleted(object sender, SqlQueryInsertCompletedEventArgs e)
        {
            // On success it makes the last record of the returned collection the current row. It
            // then returns to the after-selection button state and reloads the lookup list so the
            // new option appears.
            try
            {
                returndbmlSqlQuery objreturndbmlSqlQuery = e.Result;
                if (objreturndbmlSqlQuery != null && objreturndbmlSqlQuery.objdbmlStatus.StatusId == 1)
                {
                    objdbmlSqlQueryrow = objreturndbmlSqlQuery.objdbmlSqlQuery.Last();
                    EnableDisableButtonControl(true, true, false, true, false,true, false);

                    EnabledControl = false;
                    // The reload is asynchronous, so the success message can appear before the
                    // lookup list is refreshed.
                    Agent.SqlQueryGetQueryOption(SqlQueryGetQueryOptionCompleted);
                    Common.commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objreturndbmlSqlQuery.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// after compeletion of  SqlQueryEdit this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void SqlQueryUpdateCompleted(object sender, SqlQueryEditCompletedEventArgs e)
        {
            // On success it locks the editors and restores the after-selection buttons. Unlike
            // insert, it does not reload the lookup list.
            try
            {
                returndbmlSqlQuery objreturndbmlSqlQuery = e.Result;
                if (objreturndbmlSqlQuery != null && objreturndbmlSqlQuery.objdbmlStatus.StatusId == 1)
                {
  
                    EnableDisableButtonControl(true, true, false, true, false, true, false);
                    EnabledControl = false;
                    isBusy =false;
                    Common.commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objreturndbmlSqlQuery.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// after compeletion of  SqlQueryDelete this event handler called 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void SqlQueryDeleteCompleted(object sender, SqlQueryDeleteCompletedEventArgs e)
        {
            // On success it returns to the initial Add-only state, empties the row, and reloads
            // the lookup list so the deleted option disappears. It shows the same message text as
            // the save handlers.
            try
            {
                returndbmlSqlQuery objreturndbmlSqlQuery = e.Result;
                if (objreturndbmlSqlQuery != null && objreturndbmlSqlQuery.objdbmlStatus.StatusId == 1)
                {
                
                    EnableDisableButtonControl(true, false, false, false, false, false, false);
                    EnabledControl = false;
                     Clear();
                   Agent.SqlQueryGetQueryOption(SqlQueryGetQueryOptionCompleted);
                    Common.commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    Common.commonStatic.MessageBoxError(objreturndbmlSqlQuery.objdbmlStatus.Status);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        #endregion

        #region --------------Navigation--------------
        /// <summary>
        /// Boolean Field that is used to determine if navigation is confirmed-
        /// </summary>
        public bool ConfirmNavigation
        {
            // The backing field is false by default, so ConfirmNavigationRequest lets navigation
            // continue without a prompt unless this is set to true.
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;

                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }
        /// <summary>
        /// Returns an instance of the type <see cref="InteractionRequest{Confirmation}"/> that
        /// is used by this ViewModel to confirm navigation.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }
        /// <summary>
        /// Indicates when the ViewModel confirms navigation requests away from it.
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <param name="continuationCallback">A callback to indicate whether to continue the navigation process.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // When confirmation is off, the callback is invoked at once with true and no dialog is
            // raised.
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // Raises the Prism interaction request. The view's trigger shows the confirmation,
                // and the user's choice in Confirmed is passed to the continuation callback.
                this.navigationInteractionRequest.Raise(
                               new Confirmation
                               {
                                   Content = "Proceed with navigation?",
                                   Title = "Confirm Navigation"
                               },
                               c => continuationCallback(c.Confirmed));
            }
        }
        /// <summary>
        /// Always returns true, so Prism reuses this instance for any navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Reads BusinessProcessId from the navigation parameters, finds the matching entry in the
        /// shared business-process list, and builds the view title from it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int a;
                // A non-numeric id makes TryParse leave 0 in a, so BusinessProcessId becomes 0.
                bool result = int.TryParse(id, out a);
                BusinessProcessId = a;
                CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // With both titles present the result is "ViewTitleHindi / ViewTitle". Otherwise
                // the first non-empty of ViewTitleHindi and ViewTitle is used, falling back to
                // BusinessProcessName. For example, an empty ViewTitleHindi with ViewTitle "Sql
                // Query" gives "Sql Query".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) :
                        !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // Raised by name so that bindings to CurrentItem refresh after the assignment
                // above.
                RaisePropertyChanged("CurrentItem");
            }
        }
        #endregion
    }
}
