/*
 * Code-behind for a DevExpress dialog that edits a role through a RoleViewModel passed in by the
 * caller. The constructor binds that model and sets the first focus. A key handler makes Enter
 * move focus the way Tab does, and makes Alt+S jump to the save button. Each handler passes
 * exceptions to ExceptionHandleClass instead of letting them escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MasterModule.ViewModels;
using Common;

namespace MasterModule.ChildWindow
{
    public partial class UserGroupDetail : DevExpress.Xpf.Core.DXWindow
    {
        public bool ShowInTaskbar = false;
        public UserGroupDetail(RoleViewModel ViewModel)
        {
            try
            {
                // InitializeComponent has to run before DataContext is set and before txtSrEnds is
                // used, because the named controls are only created by this call.
                this.InitializeComponent();
                this.DataContext = ViewModel;
               txtSrEnds.Focus();
            }
            catch (Exception ex)
            {
                // Passes the assembly, class and method names along with the message, so the
                // report shows where the failure happened; the exception is not rethrown.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Convert.ToString(ex.Message));
            }
        }
        
        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            #region Function

            try
            {
                if (e.Key == Key.Return)
                {
                    // Turns an Enter press into a move to the next focusable element, in the same
                    // order Tab would use.
                    TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);

                    // Gets the element with keyboard focus.
                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

                    // Change keyboard focus.
                    if (keyboardFocus != null)
                    {
                        keyboardFocus.MoveFocus(tRequest);
                    }

                    // The event is marked handled even when no element had focus, so the Enter
                    // press does not go on to other key handling, such as a default button.
                    e.Handled = true;
                }
                // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
                // This only moves focus to the save button; it does not press it.
                if (e.Key == System.Windows.Input.Key.System && e.SystemKey == Key.S)//alt+s
                {
                    btnSaveUserGroup.Focus();
                }
            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Convert.ToString(ex.Message));
            }

            #endregion
        }
        private void UserControl_PreviewLostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Convert.ToString(ex.Message));
            }
        }
    }
}
