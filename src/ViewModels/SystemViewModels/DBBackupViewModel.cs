/*
 * Backs a database backup screen where the user enters a database name and a target folder, and a
 * command asks the master WCF agent to back that database up there. After a successful backup, the
 * pair is stored in an XML file under a DBBackup_XML folder on the system drive. OnLoad, run from
 * the constructor, reads that file to prefill both fields, then creates the command and sends a
 * focus message. GetRootDirectoryFromXML and SetBackUpPathUsingXML build the same path and share
 * one file layout: a single RootDirectory column, with row 0 holding the folder and row 1 the
 * database name. Navigating in builds the view title from the matching business process.
 */
using MasterModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Data.SqlClient;

using System.Reflection;
using System.Xml.Serialization;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;

using Microsoft.Practices.Prism.Commands;
using System.Data.OleDb;
using Common.ServiceAgent.MasterWCFAgent;
using System.Management;
using System.IO;
using DevExpress.Xpf.Core;
using GalaSoft.MvvmLight.Messaging;

namespace MasterModule.ViewModels.SystemViewModels
{
    public class DBBackupViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Readonly and created in the constructor; exposed through NavigationInteractionRequest
        /// for the view's confirmation prompt.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Constructor Method
        /// </summary>
        public DBBackupViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // Runs inside the try, so an exception while reading the XML skips the rest of
                // OnLoad and leaves cmdStartBackup null; the catch only reports the message.
                OnLoad();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

    

        #region Properties

        /// <summary>
        /// The backup handler sets this true just before the agent call and false on each path
        /// after it: success, failure status and exception.
        /// </summary>
        private bool _isBusy = false;
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        private int _businessProcessId;
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set { _businessProcessId = value; this.RaisePropertyChanged(() => BusinessProcessId); }
        }

        /// <summary>
        /// Starts as "" and is filled only by OnNavigatedTo.
        /// </summary>
        private string _ViewTitle = "";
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
        /// Prefilled from row 0 of the XML file; SetBackUpPathUsingXML saves it only when the
        /// directory exists.
        /// </summary>
        private string _strPath;
        public string strPath
        {
            get { return _strPath; }
            set
            {
                _strPath = value;
                RaisePropertyChanged("strPath");
            }
        }

        /// <summary>
        /// Prefilled from row 1 of the XML file.
        /// </summary>
        private string _strDBName;
        public string strDBName
        {
            get { return _strDBName; }
            set
            {
                _strDBName = value;
                RaisePropertyChanged("strDBName");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the agent exists before OnLoad
        /// and before any command can use it.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();

        #endregion

        #region Methods

        private void OnLoad()
        {
            DataSet ds = new DataSet();
            ds = GetRootDirectoryFromXML();
            // When the file is missing, GetRootDirectoryFromXML returns an empty DataSet with no
            // tables, and both fields stay null.
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    strPath = Convert.ToString(ds.Tables[0].Rows[0]["RootDirectory"]);
                    // Row 1 is read without checking the row count; the file written by
                    // SetBackUpPathUsingXML always has exactly two rows. A file with one row
                    // throws here, and the exception reaches the constructor's catch.
                    strDBName = Convert.ToString(ds.Tables[0].Rows[1]["RootDirectory"]);
                }
            }

            cmdStartBackup = new DelegateCommand<object>(this.oncmdStartBackup);

            // Sends "Load" under the token "DBBackupViewFocus"; only recipients registered for a
            // string message with that token receive it.
            Messenger.Default.Send<string>("Load", "DBBackupViewFocus");
        }

        /// <summary>
        /// For example, a system folder of "C:\Windows\system32" splits on ':' to "C", giving
        /// "C:\DBBackup_XML\XMLDATA\DataBaseandDrivePath.XML". Both folders are created even when
        /// only reading, and the DataSet is returned empty when the file is absent.
        /// </summary>
        public static DataSet GetRootDirectoryFromXML()
        {
            string SystemDrive = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string[] DrivePath = SystemDrive.Split(':');
            SystemDrive = DrivePath[0];
            string DirectoryPath = SystemDrive + ":" + "\\DBBackup_XML";
            if (!Directory.Exists(DirectoryPath))
                Directory.CreateDirectory(DirectoryPath);
            if (!Directory.Exists(DirectoryPath + "\\" + "XMLDATA"))
                Directory.CreateDirectory(DirectoryPath + "\\" + "XMLDATA");
            string DataBaseandDrivePath = DirectoryPath + "\\" + "XMLDATA" + "\\" + "DataBaseandDrivePath.XML";
            DataSet dsRootDir = new DataSet();
            if (File.Exists(DataBaseandDrivePath))
            {
                dsRootDir.ReadXml(DataBaseandDrivePath);
            }
            return dsRootDir;
        }

        /// <summary>
        /// Called only after a successful backup. It overwrites the file only when both fields are
        /// non-empty and strPath names an existing directory. Any exception is swallowed by the
        /// empty catch, so a failed write shows nothing.
        /// </summary>
        private void SetBackUpPathUsingXML()
        {
            try
            {
                string SystemDrive = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string[] DrivePath = SystemDrive.Split(':');
                SystemDrive = DrivePath[0];
                string DirectoryPath = SystemDrive + ":" + "\\DBBackup_XML";
                if (!Directory.Exists(DirectoryPath))
                    Directory.CreateDirectory(DirectoryPath);
                if (!Directory.Exists(DirectoryPath + "\\" + "XMLDATA"))
                    Directory.CreateDirectory(DirectoryPath + "\\" + "XMLDATA");
                string DataBaseandDrivePath = DirectoryPath + "\\" + "XMLDATA" + "\\" + "DataBaseandDrivePath.XML";

                if (!string.IsNullOrEmpty(strPath) && !string.IsNullOrEmpty(strDBName))
                {
                    if (Directory.Exists(strPath))
                    {

                        // Row order carries the meaning, because OnLoad reads row 0 as the folder
                        // and row 1 as the database name.
                        DataTable objDataTable = new DataTable();
                        objDataTable.Columns.Add("RootDirectory");
                        objDataTable.Rows.Add(strPath);
                        objDataTable.Rows.Add(strDBName);

                        DataSet objDataSet = new DataSet();

                        objDataSet.Merge(objDataTable); //--Merge the table to DataSet
                        // WriteSchema stores the column definition together with the data, so
                        // ReadXml in GetRootDirectoryFromXML rebuilds the RootDirectory column by
                        // name.
                        objDataSet.WriteXml(DataBaseandDrivePath, XmlWriteMode.WriteSchema); //-- Write that ds to XML.
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Invalid path.");
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        #region Button

        public ICommand cmdStartBackup { get; private set; }

        private void oncmdStartBackup(object obj)
        {
            try
            {
                // The combined message covers only the case where both are null. With "" and "",
                // this check is skipped, and the next one shows "Please enter database name."
                // Whitespace-only values pass every check.
                if (strDBName == null && strPath == null)
                {
                    commonStatic.MessageBoxInformation("Please enter database and path name.");
                    return;
                }
                if (strDBName == null || strDBName == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter database name.");
                    return;
                }
                if (strPath == null || strPath == string.Empty)
                {
                    commonStatic.MessageBoxInformation("Please enter path.");
                    return;
                }
                isBusy = true;
                // The call is synchronous: it waits for the agent's status before the handler
                // continues.
                dbmlStatus Status = Agent.DatabaseDailyBackup(strDBName, strPath);
                // A StatusId of 1 is treated as success; only then are the folder and database
                // name saved to XML. The status text is shown in both cases.
                if (Status.StatusId == 1)
                {
                    SetBackUpPathUsingXML();
                    commonStatic.MessageBoxInformation(Status.Status);
                    isBusy = false;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(Status.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion Button [/End]

        #region Navigation

        /// <summary>
        /// Gets the NavigationInteractionRequest who's Confirmation callback is invoked when <see cref="INavigationAware"/> navigation is pending.
        /// </summary>
        /// <value>Provides an <see cref="IInteractionRequest"/> instance.</value>
        public IInteractionRequest NavigationInteractionRequest { get { return this.navigationInteractionRequest; } }
        /// <summary>
        /// Defaults to false and nothing in this class sets it, so navigation away proceeds at once
        /// unless something outside the class assigns the property.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// Setter/Getter ConfirmNavigation
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Calls the continuationCallback with true allowing a navigation request if the value of ConfirmNavigation property is false.
        /// Otherwise raises the navigation interaction request and passes the user's answer to the continuationCallback.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">The callback to indicate whether or not to allow the navigation request.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // Whatever the view's handler sets in c.Confirmed is passed on, so false keeps the
                // user on this view.
                this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
            }
        }

        /// <summary>
        /// Returns if this is a navigation target.
        /// This view model returns true to indicate it can be the target of navigation.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>true</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // True lets Prism reuse this instance, so the entered path and database name persist
            // between visits.
            return true;
        }

        /// <summary>
        /// This view model does not need to do anything when navigated from.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            try
            {
                string id = navigationContext.Parameters["BusinessProcessId"];
                if (!string.IsNullOrEmpty(id))
                {
                    int intid;
                    // TryParse yields 0 for non-numeric text, but Convert.ToInt32 in the lookup
                    // below then throws FormatException for any item it is applied to; the empty
                    // catch at the end shows nothing.
                    int.TryParse(id, out intid);
                    this.BusinessProcessId = intid;
                    CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                    // With ViewTitleHindi "A" and ViewTitle "B" the title is "A / B". Otherwise
                    // the first non-empty of ViewTitleHindi, ViewTitle and BusinessProcessName is
                    // used. If no item matches, CurrentItem is null, this line throws, and the
                    // empty catch leaves the title unchanged.
                    if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                    {
                        ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                    }
                    else
                    {
                        ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                    }
                    // Raised after the title is set, so bindings on CurrentItem refresh only once
                    // a match was found and its title read.
                    RaisePropertyChanged("CurrentItem");


                }


            }
            catch (Exception ex)
            {
            }

        }

        #endregion //Navigation

        #endregion Methods


    }

}
