/*
 * Lets the user pick an .xlsx workbook, loads its first sheet into a DataTable through OLE DB and
 * shows it in a DevExpress grid. It then marks each row's AadhaarNo as Valid, Invalid or Incorrect
 * in a Status column, and can export the grid to a new .xlsx file. Browse sets both dtAadharDetail
 * and the grid's ItemsSource. Verify reads the table back from ItemsSource, so it works on
 * whatever the grid currently shows. Export writes the grid view, so Status appears in the file
 * only after Verify has run. Each button handler reports errors through ExceptionHandleClass as a
 * message box instead of letting them propagate.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common;
using Microsoft.Win32;
using MasterModule.ViewModels;
using DevExpress.Xpf.Grid;
//Open file dialog box to select excel file
//upload data to datatable and display grid
//verify aadhaar no.
//export to excel
namespace MasterModule.Views
{
    public partial class AadhaarNoVerifyView : UserControl
    {
        /// <summary>
        /// Table from the most recent Browse; null before any load and after a load that failed.
        /// </summary>
        private DataTable dtAadharDetail = null;

        public AadhaarNoVerifyView(AadhaarNoVerifyViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void btnBrowseExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = ".xlsx";
                ofd.Filter = "(.xlsx)|*.xlsx";
                // ShowDialog returns a nullable bool, and only true means a file was chosen. On
                // cancel the grid and the path box are left unchanged.
                bool? file = ofd.ShowDialog();
                if (file == true)
                {
                    // Cleared before loading, so a failed load leaves an empty grid rather than
                    // the previous workbook's rows.
                    grdAadhaarDetail.ItemsSource = null;
                    txtFilePath.Text = ofd.FileName;
                    dtAadharDetail = GetDataFromSheet(ofd.FileName);
                    // GetDataFromSheet returns null on failure after it has already shown its own
                    // message.
                    if (dtAadharDetail != null)
                    {
                        grdAadhaarDetail.ItemsSource = dtAadharDetail;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnVerifyRecord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no data loaded, Verify does nothing and shows no message.
                if (grdAadhaarDetail.ItemsSource != null)
                {
                    // The cast relies on ItemsSource being a DataTable, as Browse sets it;
                    // anything else throws and is caught below.
                    DataTable dtAadhaarDetail = (DataTable)grdAadhaarDetail.ItemsSource;
                    
                    if (dtAadhaarDetail != null)
                    {
                        // DataColumnCollection.Contains ignores case, so a header such as
                        // "aadhaarno" in the sheet's first row also passes.
                        if (dtAadhaarDetail.Columns.Contains("AadhaarNo") == false)
                        {
                            commonStatic.MessageBoxInformation("Column Name \"AadhaarNo\" does not exists..!!");
                            return;
                        }
                        if (dtAadhaarDetail.Columns.Contains("Status") == false)
                        {
                            // Added only once; running Verify again overwrites each row's earlier
                            // status.
                            dtAadhaarDetail.Columns.Add("Status", typeof(string));
                        }

                        string strStatus = string.Empty;
                        string strAadhaarNo = string.Empty;
                        long tempaadhaarno = 0;
                        foreach (DataRow drProduct in dtAadhaarDetail.Rows)
                        {
                            strStatus = string.Empty;
                            strAadhaarNo = Convert.ToString(drProduct["AadhaarNo"]);

                            tempaadhaarno = 0;
                            // A failed parse leaves 0, so empty cells, text, embedded spaces
                            // ("1234 5678 9012"), values beyond long's range and a literal 0 all
                            // end as "Incorrect". A parseable value such as "123456789012" goes on
                            // to validateVerhoeff as the original string, so leading zeros are
                            // kept.
                            long.TryParse(strAadhaarNo, out tempaadhaarno);

                            if (tempaadhaarno != 0)
                            {
                                if (commonStatic.VerhoeffAlgorithm.validateVerhoeff(strAadhaarNo))
                                {
                                    //valid
                                    strStatus = "Valid";
                                }
                                else
                                {
                                    //invalid
                                    strStatus = "Invalid";
                                }
                            }
                            else
                            {
                                //invalid
                                strStatus = "Incorrect";
                            }

                            drProduct["Status"] = strStatus;
                        }
                        // Unbinding and clearing the columns makes the grid build its columns
                        // afresh from the table, which now includes Status.
                        grdAadhaarDetail.ItemsSource = null;
                        grdAadhaarDetail.Columns.Clear();//it clears all old column
                        grdAadhaarDetail.ItemsSource = dtAadhaarDetail;//it sets the new itemsource. 
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnExportToExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ExportToExcel();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void ExportToExcel()
        {
            // VisibleRowCount is zero when nothing is loaded or every row is filtered out; in that
            // case the save dialog never opens.
            if (grdAadhaarDetail.VisibleRowCount <= 0)
            {
                commonStatic.MessageBoxInformation("There is no record for export.");
                return;
            }

            string fileName = string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".xlsx";
            sfd.Filter = "(.xlsx)|*.xlsx";
            // Convert.ToBoolean turns a null dialog result into false, so cancelling skips the
            // export.
            bool dlgResult = Convert.ToBoolean(sfd.ShowDialog());

            if (dlgResult == true)
            {
                fileName = sfd.FileName;//".xlsx"
                // Exports the grid view's content rather than dtAadharDetail directly.
                grdAadhaarDetailView.ExportToXlsx(fileName);
                commonStatic.MessageBoxInformation("Data export successfully.\nFile Location and name : " + fileName);
            }
        }
       
        /// <summary>
        /// Opens the workbook through OLE DB and reads the first table listed in its schema into a
        /// DataTable. It returns null after showing the error if anything throws, for example when
        /// the provider is not installed or the file is locked.
        /// </summary>
        private DataTable GetDataFromSheet(string FilePath)
        {
            OleDbConnection myConnection = null;
            DataTable dtData = new DataTable();

            try
            {
                string strExtensioName = Path.GetExtension(FilePath);
                string strConnectionString = "";

                // Only .xls uses the Jet 4.0 provider; any other extension, .xlsx included, uses
                // ACE 12.0. HDR=Yes takes the first row as column names, and IMEX=1 reads
                // mixed-type columns as text.
                if (strExtensioName.ToUpper() == ".XLS")
                {
                    strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'";
                }
                else
                {
                    strConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=YES;IMEX=1'";
                }

                myConnection = new OleDbConnection(strConnectionString);
                myConnection.Open();

                // Lists sheets and named ranges in the order the provider returns them, which need
                // not match the workbook's tab order; the first entry is the one read.
                DataTable dtTable = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dtTable == null)
                {
                    return null;
                }

                string strTableName = string.Empty;
                if (dtTable.Rows.Count > 0)
                {
                    strTableName = Convert.ToString(dtTable.Rows[0]["TABLE_NAME"]);
                }

                // With no tables listed, the code falls back to "Sheet1$".
                if (strTableName.Length == 0)
                {
                    strTableName = "Sheet1$";
                }

                OleDbDataAdapter myCommand = new OleDbDataAdapter("SELECT * FROM [" + strTableName + "]", myConnection);
                myCommand.Fill(dtData);

            }
            catch (Exception ex)
            {
                // A null return is how Browse learns that loading failed.
                dtData = null;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, "Exception : ->\n" + ex.Message + "Exception with StackTrace : ->\n" + ex.StackTrace);
            }
            finally
            {
                // Runs on every exit path, including the early null return, so the connection is
                // always closed.
                if (myConnection != null)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            return dtData;
        }
    }
}
