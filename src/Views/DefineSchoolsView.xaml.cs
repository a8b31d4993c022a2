/*
 * Code-behind for a schools entry form: it binds the given view model, attaches the search child
 * window to the main grid, and listens on the "DefineSchoolsView" messenger token so the view
 * model can move focus to the code box. Enter inside the grid moves focus to the next control.
 * Focusing a Hindi box switches the input language and starts the hook manager. Leaving a box
 * restores English and copies any non-empty string the hook manager returns into the matching
 * English name field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MasterModule.ViewModels;
using DevExpress.Xpf.Mvvm;
using System.Windows.Input;
using Common;
using DevExpress.Xpf.Editors;

namespace MasterModule.Views
{
    public partial class DefineSchoolsView : UserControl
    {
        clsHookManager objclsHookManager = new clsHookManager();
        public DefineSchoolsView(DefineSchoolsViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            cwDefineSchoolsSearchView.SetParent(MainGrid);
            Messenger.Default.Register<string>(this, "DefineSchoolsView", doFocus);
        }

        private void doFocus(string msg)
        {
            if (msg == "txtCode")
            {
                txtCode.Focus();
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement element = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                // Marking the key handled stops the focused control from acting on Return, so
                // Enter behaves like Tab.
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void TextEdit_GotFocusHIN(object sender, RoutedEventArgs e)
        {
            CommonHardCodeFunctions.changeLanguage("HIN");
            objclsHookManager.hookManagerLoaded("", "Smart ePDS");
        }
        private void TextEdit_GotFocusENG(object sender, RoutedEventArgs e)
        {
            CommonHardCodeFunctions.changeLanguage("ENG");
        }
        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            CommonHardCodeFunctions.changeLanguage("ENG");
            try
            {
                string hookstring = objclsHookManager.hookManagerUnLoaded();
                TextEdit textEdit = sender as TextEdit;
                if (textEdit != null && hookstring != "")
                {
                    // Only these two names have an English counterpart; a string returned for any
                    // other box is dropped.
                    switch (textEdit.Name)
                    {
                        case "txtApplicantName":
                            txtApplicantNameEng.Text = hookstring;
                            break;

                        case "txtContactPersonNameLL":
                            txtContactPersonNameEng.Text = hookstring;
                            break;

                    }
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
