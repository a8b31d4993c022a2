/*
 * Code-behind for the employee form, which sets EmployeeViewModel as DataContext and adds keyboard
 * behaviour. Enter moves focus to the next control, and a plain Enter inside a lookup's search box
 * closes that lookup's popup. An empty lookup that gains focus opens its popup, but only when a
 * different lookup had focus before, as tracked by strFocus.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Grid;
using Common;
using MasterModule.ViewModels;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for EmployeeView.xaml
    /// </summary>
    public partial class EmployeeView
    {
        
        /// <summary>
        /// Holds the name of the lookup that last gained focus. While it matches, refocusing that
        /// same lookup does nothing, so it won't reopen its popup.
        /// </summary>
        string strFocus { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ViewModel"></param>
        public EmployeeView(MasterModule.ViewModels.EmployeeViewModel ViewModel)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
        }
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // used to Move the Focus to the Next Control On Pressing Enter Key
            if (e.Key == Key.Return)
            {
                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;
                if (elementWithFocus != null)
                {
                    elementWithFocus.MoveFocus(request);
                }
                // Marking the key handled stops routed handlers further along the route from also
                // acting on Enter.
                e.Handled = true;
            }
        }
      

       

      
        private void PART_GridControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Closes the popup only for Enter with no modifiers inside the popup's
            // GridSearchControl. The owning LookUpEdit is found through OwnerEditProperty.
            if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None && LayoutHelper.FindLayoutOrVisualParentObject<GridSearchControl>(e.OriginalSource as DependencyObject, false) != null)
                ((sender as DependencyObject).GetValue(BaseEdit.OwnerEditProperty) as LookUpEdit).ClosePopup();
        }
        private void lookup_GotFocus(object sender, RoutedEventArgs e)
        {
            LookUpEdit edit1 = sender as LookUpEdit;
            if (strFocus != edit1.Name)
            {
                // Tabbing into an empty lookup opens its list, but one that already holds text
                // stays closed.
                if (edit1.Text.Length == 0)
                {
                    edit1.ShowPopup();
                }
                strFocus = edit1.Name;
            }
        }
        private void grdView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction keeps the invalid row without the grid's own error handling.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
