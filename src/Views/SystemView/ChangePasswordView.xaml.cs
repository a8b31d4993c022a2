/*
 * Code-behind for a password-change control that binds to its view model and checks typed
 * passwords through a shared validation helper, flagging the editor when the check fails.
 */
using System.Windows.Controls;
using MasterModule.ViewModels.SystemViewModels;
using Common;

namespace MasterModule.Views.SystemView
{
    public partial class ChangePasswordView : UserControl
    {
        /// <summary>
        /// One helper instance is created per view and reused on every validation event.
        /// </summary>
        CheckTextEdit objCheck = new CheckTextEdit();

        public ChangePasswordView(ChangePasswordViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

        private void txt_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.Value != null && e.Value != "")
            {
                DevExpress.Xpf.Editors.PasswordBoxEdit objTedit = sender as DevExpress.Xpf.Editors.PasswordBoxEdit;
                string txtData = (string)e.Value;
                // Values of exactly 64 characters skip the rule check and pass; for example, a
                // 10-character entry is checked, but a 64-character one is not.
                if (txtData != null && txtData.Length > 0 && txtData.Length != 64)
                {
                    // On failure, the message below is shown as the editor's tooltip error.
                    if (objCheck.ValidatePassword(txtData) == false)
                    {
                        e.ErrorContent = "At least one alphabet character \n one special character \n one numeric \n min length 8 Character or max length 14 Character .";
                        e.IsValid = false;
                        objTedit.ShowError = true;
                        objTedit.ShowErrorToolTip = true;
                    }
                }
            }
        }
    }
}
