/*
 * Hosts the business process entry form, bound to the view model passed to its constructor. The
 * view model steers the cursor by sending a string under the "BusinessProcessViewModel" token, and
 * doFocus maps that string to the matching input control. Pressing Enter moves focus to the next
 * element, so the form can be filled from the keyboard. CheckData holds a text rule that clears
 * and refocuses a field whose checker verdicts flag it as numeric or special characters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MasterModule.ViewModels.SystemViewModels;
using DevExpress.Xpf.Mvvm;
using DevExpress.Xpf.Editors;
using Common;
using System.Reflection;

namespace MasterModule.Views.SystemView
{
    // <summary>
    // Interaction logic for BusinessProcessView.xaml
    // </summary>
    public partial class BusinessProcessView : UserControl
    {
        /// <summary>
        /// Shared checker whose Chk calls each leave a verdict in CHKBool. CheckData reads that
        /// verdict right after each call, so every check and its read must stay paired.
        /// </summary>
        CheckTextEdit objCheck = new CheckTextEdit();
        TextEdit objTextEdit = new TextEdit();
        DateEdit objDateEdit = new DateEdit();
        string strFocus;

        public BusinessProcessView(BusinessProcessViewModel objViewModel)
        {
            try
            {
                InitializeComponent();

                 this.DataContext = objViewModel;

                 // Subscribes doFocus to string messages sent with the "BusinessProcessViewModel"
                 // token. Each string names the control to focus.
                 Messenger.Default.Register<String>(this, "BusinessProcessViewModel", true, doFocus );
            }
            catch (Exception ex)
            {
                // A failure is reported with the assembly, class, method and message and is not
                // rethrown, so the constructor returns normally.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the checks and the clearing act on
        /// the control passed in. Each counter ends at 0 or 1.
        /// </summary>
        private void CheckData(TextEdit objTextEdit)
        {
            int intCheckNumeric = 0  ;
            int intCheckCharacter = 0;
            int intCheckSpecialChar = 0;

            objCheck.ChkOnlyNumeric(objTextEdit);
            if (objCheck.CHKBool == true)
            {
                intCheckNumeric += 1;
            }

            objCheck.ChkOnlyCharacter(objTextEdit);
            if (objCheck.CHKBool == true)
            {
                intCheckCharacter += 1;
            }

            objCheck.ChkSpCharacters(objTextEdit);
            if (objCheck.CHKBool == true)
            {
                intCheckSpecialChar += 1;
            }

            // A numeric verdict with no character verdict is reported as numbers only. The text is
            // cleared and focus returned so the user must retype.
            if (intCheckNumeric == 1 && intCheckCharacter == 0)
            {
                commonStatic.MessageBoxInformation("Only numeric not allowed!");
                objTextEdit.Text = string .Empty ;
                objTextEdit.Focus();
            }

            // The three tests are separate ifs, so a value flagged numeric and also special shows
            // two messages in turn.
            if (intCheckNumeric == 1 && intCheckCharacter == 1)
            {
                commonStatic.MessageBoxInformation("Numeric not allowed!");
                objTextEdit.Text = string .Empty ;
                objTextEdit.Focus();
            }

            if (intCheckSpecialChar == 1)
            {
                commonStatic.MessageBoxInformation("Only special character not allowed!");
                objTextEdit.Text = string .Empty;
                objTextEdit.Focus();
            }
        }

        /// <summary>
        /// Compares the message to control names exactly. A string matching no branch is ignored.
        /// </summary>
        private void doFocus(String msg)
        {
            if (msg == "txtModuleSrNo")
            {
                txtModuleSrNo.Focus();

            }
            else if (msg == "txtBusinessProcessName")
            {
                txtBusinessProcessName.Focus();
            }
            else if (msg == "lookUpMenuType")  
            {
                 lookUpMenuType.Focus ();
            }
            else if (msg == "txtViewTitle")
            {
                txtViewTitle.Focus();
            }
            else if (msg == "txtTabtitle")
            {
                txtTabtitle.Focus();
            }
            else if (msg == "txtPageTitle")
            {
                txtPageTitle.Focus();
            }
        }

        private void UserControl_KeyDown_1(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement element = Keyboard.FocusedElement as UIElement;
                    if (element != null)
                    {
                        // Moves focus to the next element in tab order from the one holding
                        // keyboard focus. If that is not a UIElement, nothing moves.
                        element.MoveFocus(tRequest);
                    }

                    // Marking the event handled stops Enter from routing further, even when no
                    // element had focus to move.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void txtBusinessProcessName_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtTabtitle_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtViewTitle_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtViewTitleHindi_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtViewname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtPageTitle_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        private void txtToolTip_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

    }
}
