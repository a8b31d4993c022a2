/*
 * Code-behind for the user entry screen, which checks values as focus leaves each editor and shows
 * a message box when a check fails. The view model steers focus by sending control names on the
 * DevExpress messenger under the "UserViewModel" token, and doFocus maps each name to a control.
 * Pressing Enter is turned into a Tab keypress, so Enter steps through the fields. The password
 * and login id editors also have Validate handlers that mark the editor invalid and show an error
 * tooltip.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using Common;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Mvvm;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;


namespace MasterModule.Views
{
    public partial class UserView : UserControl
    {
        /// <summary>
        /// One checker is shared by every field test below, and each Chk call's outcome is read
        /// from its CHKBool property before the next call is made.
        /// </summary>
        CheckTextEdit objCheck = new CheckTextEdit();
        TextEdit objTextEdit = new TextEdit();
        DateEdit objDateEdit = new DateEdit();
        public UserView(UserViewModel objViewModel)
        {
            InitializeComponent();
            DataContext = objViewModel;            
            // This view is registered as the recipient, so only messages sent with this token on
            // this messenger reach doFocus.
            DevExpress.Xpf.Mvvm.Messenger.Default.Register<string>(this, "UserViewModel", doFocus);
        }

        /// <summary>
        /// Moves keyboard focus to the control named by msg; the "lkpUserType" key maps to
        /// lkeUserType, and any name not listed is ignored.
        /// </summary>
        public void doFocus(string msg)
        {
            switch (msg)
            {
                
                case "btnAdd":
                    btnAdd.Focus();
                    break;
                case "txtUserName":
                    txtUserName.Focus();
                    break;
                case "lkpUserType":
                    lkeUserType.Focus();
                    break;
                case "lkpEmployee":
                    lkpEmployee.Focus();
                    break;
                case "txtLoginId":
                    txtLoginId.Focus();
                    break;
                case "txtPassword":
                    txtPassword.Focus();
                    break;
                case "txtConfirmPassword":
                    txtConfirmPassword.Focus();
                    break;
                case "dtStartDate":
                    dtStartDate.Focus();
                    break;
                case "dtEndDate":
                    dtEndDate.Focus();
                    break;
                    
            }
        }
        #region Validation
        private void txtConfirmPassword_PreviewLostKeyboardFocus(object sender,KeyboardFocusChangedEventArgs e)
        {
            // The check is skipped when NewFocus is null and when focus moves to an element inside
            // this editor itself, so the passwords are compared only when focus goes to another
            // control.
            if (e.NewFocus != null && !LayoutHelper.IsChildElementEx(sender as DependencyObject, e.NewFocus as DependencyObject))
            {
                if (txtPassword.Text != txtConfirmPassword.Text)
                {
                    commonStatic.MessageBoxInformation("Confirm password not match");
                    // Focus is pulled back so the user stays on the confirm box to correct it; the
                    // typed text is kept.
                    txtConfirmPassword.Focus();
                }
            }
        }

        /// <summary>
        /// Runs the numeric, letter and special-character checks on one editor and clears it when a
        /// check fails; inside this method the parameter hides the objTextEdit field. Each counter
        /// ends as 0 or 1, so numeric=1 with letters=0 gives "Only numeric not allowed!" and
        /// numeric=1 with letters=1 gives "Numeric not allowed!". The special-character test is
        /// separate, so one call can show two messages.
        /// </summary>
        private void CheckData(TextEdit objTextEdit)
        {
            int iCountNumeric = 0;
            int iCountOnlyChar = 0;
            int iCountSpChar = 0;
            this.objCheck.ChkOnlyNumeric(objTextEdit);
            if (this.objCheck.CHKBool)
            {
                iCountNumeric++;
                
            }
            this.objCheck.ChkOnlyCharacter(objTextEdit);
            if (this.objCheck.CHKBool)
            {
                iCountOnlyChar++;
                
            }
            this.objCheck.ChkSpCharacters(objTextEdit);
            if (this.objCheck.CHKBool)
            {
                iCountSpChar++;
                
            }

            if (iCountNumeric == 1 && iCountOnlyChar == 0)
            {
                commonStatic.MessageBoxInformation("Only numeric not allowed!");
                objTextEdit.Text = string.Empty;
                objTextEdit.Focus();
            }
            if (iCountNumeric == 1 && iCountOnlyChar == 1)
            {
                commonStatic.MessageBoxInformation("Numeric not allowed!");
                objTextEdit.Text = string.Empty;
                objTextEdit.Focus();
            }
            if (iCountSpChar == 1)
            {
                commonStatic.MessageBoxInformation("Only special character not allowed!");
                objTextEdit.Text = string.Empty;
                objTextEdit.Focus();
            }
        }

        #endregion

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Return is marked handled so nothing else reacts to it; the synthetic Tab is
                // queued with BeginInvoke, runs after this handler returns, and moves focus to the
                // next tab stop the way a real Tab would.
                e.Handled = true;
                this.Dispatcher.BeginInvoke(
                  new Action(() =>
                  {
                      KeyEventArgs k = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
                      k.RoutedEvent = Keyboard.KeyDownEvent;
                      InputManager.Current.ProcessInput(k);

                  }));
            }
        }

        #region KeyBoard Validation

        private void objTextEdit_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The sender is cast directly to TextEdit, so only TextEdit controls can use this
            // handler without an invalid cast.
            TextEdit TxtEdit = (TextEdit)sender;
            CheckData(TxtEdit);
        }

        private void dtDOB_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (dtDOB.EditValue != null)
            {
                // A birth date later than the moment exactly 18 years before now means the user is
                // under 18; the message is a warning only, because the value stays and focus is
                // not moved back.
                if (Convert.ToDateTime(dtDOB.EditValue) > System.DateTime.Now.AddYears(-18))
                {
                    commonStatic.MessageBoxInformation("User must be atleast 18 years old!");
                }
            }
        }

        private void txtMobileNo_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

            if (txtMobileNo.Text != null || txtMobileNo.Text != string.Empty)
            {
                // Letters and special characters are tested separately; if the letter check fails,
                // its message appears and the text is cleared before the special-character check
                // runs.
                objCheck.ChkOnlyCharacter(txtMobileNo);
                if (this.objCheck.CHKBool)
                {
                    commonStatic.MessageBoxInformation("Alphabets not allowed!");
                    txtMobileNo.Text = "";
                    txtMobileNo.Focus();
                }
                objCheck.ChkSpCharacters(txtMobileNo);
                if (this.objCheck.CHKBool)
                {
                    commonStatic.MessageBoxInformation("Special characters not allowed!");
                    txtMobileNo.Text = "";
                    txtMobileNo.Focus();
                }

            }
           
        }
        #endregion

        #region Validation Events
        /// <summary>
        /// Validate handler for PasswordBoxEdit editors. Non-empty values of any length other than
        /// exactly 64 characters go through ValidatePassword, and a value of 64 characters is
        /// accepted without that check. On failure, the error text is set and the editor shows its
        /// error and tooltip.
        /// </summary>
        private void txt_Validate(object sender, ValidationEventArgs e)
        {
            if (e.Value != null && e.Value != "")
            {
                PasswordBoxEdit objOperator = sender as PasswordBoxEdit;
                string str = (string)e.Value;
                if (str != null && str.Length > 0 && str.Length != 64 )
                {
                    if (!objCheck.ValidatePassword(str))
                    {
                        e.ErrorContent = "At least one alphabet character \n one special character \n one numeric \n min length 8 Character or max length 14 Character .";
                        e.IsValid = false;
                        objOperator.ShowError = true;
                        objOperator.ShowErrorToolTip = true;
                    }
                }
            }
        }
                /// <summary>
                /// Rejects a non-empty login id shorter than 5 characters: "abcd" (length 4) fails
                /// and "abcde" passes, while an empty value skips validation.
                /// </summary>
                private void txtLoginId_Validate(object sender, ValidationEventArgs e)
        {
                    if (e.Value != null && e.Value != "")
                    {
                        TextEdit objOperator = sender as TextEdit;
                        string str = (string)e.Value;
                        if (str != null && (str.Length == 0 || str.Length < 5))
                        {
                            e.ErrorContent = "User Id must be 5 character";
                            e.IsValid = false;
                            objOperator.ShowError = true;
                            objOperator.ShowErrorToolTip = true;
                        }
                    }
        }
        #endregion

    }
}
