/*
 * Keeps a folder of file copies for each document under local application data and lists, opens,
 * adds and deletes files in it. The folder path is rebuilt from DocId on each use, so DocId must
 * be set before LoadDocuments or any button acts. Changing DocId switches to another folder and
 * moves no files. EnabledControl gates Attach and Remove, while Open works whenever a list item is
 * selected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Common.CustomControls
{
    /// <summary>
    /// Files attached to one document (DocId): attaching copies a file into the document's folder under the
    /// user's local application data, and the list shows that folder.
    /// </summary>
    public partial class ucMiscAttachments : UserControl
    {
        private bool _EnabledControl;

        public ucMiscAttachments()
        {
            InitializeComponent();
            // Starts read-only, so attaching and removing stay off until the screen turns editing
            // on.
            EnabledControl = false;
        }

        public int DocId { get; set; }

        /// <summary>Attaching and removing are allowed only while the screen edits its document.</summary>
        public bool EnabledControl
        {
            get { return _EnabledControl; }
            set
            {
                _EnabledControl = value;
                btnAttach.IsEnabled = value;
                btnRemove.IsEnabled = value;
            }
        }

        private string DocumentFolder
        {
            get
            {
                // Example: DocId 42 gives LocalApplicationData\SmartePDS\Attachments\42, and a
                // DocId never set gives a folder named 0.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SmartePDS", "Attachments", DocId.ToString());
            }
        }

        /// <summary>Lists the files attached to DocId.</summary>
        public void LoadDocuments()
        {
            // A missing folder yields an empty list instead of an exception; names are shown
            // without their folder and sorted.
            lstDocuments.ItemsSource = Directory.Exists(DocumentFolder)
                ? Directory.GetFiles(DocumentFolder).Select(Path.GetFileName).OrderBy(f => f).ToList()
                : new System.Collections.Generic.List<string>();
        }

        private void btnAttach_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == true)
            {
                // CreateDirectory does nothing when the folder already exists, so the first
                // attachment is what creates it.
                Directory.CreateDirectory(DocumentFolder);
                // Passing true overwrites an attached file of the same name instead of failing.
                File.Copy(dialog.FileName, Path.Combine(DocumentFolder, Path.GetFileName(dialog.FileName)), true);
                LoadDocuments();
            }
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            string strFile = lstDocuments.SelectedItem as string;
            if (strFile != null)
            {
                // The path is handed to Process.Start, which opens the file with the program
                // associated with its type.
                Process.Start(Path.Combine(DocumentFolder, strFile));
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            string strFile = lstDocuments.SelectedItem as string;
            if (strFile != null && commonStatic.MessageBoxConfirmation("Do you want to remove " + strFile + "?") == MessageBoxResult.Yes)
            {
                File.Delete(Path.Combine(DocumentFolder, strFile));
                LoadDocuments();
            }
        }
    }
}
