/*
 * Hosts the screens. The list shows the business processes that have a ViewName. Choosing one
 * first asks the open screen's view model through ConfirmNavigationRequest, then either opens the
 * new screen or puts the old selection back. Open calls the old view model's OnNavigatedFrom,
 * resolves the view by name, hooks its NavigationInteractionRequest to a message box, and calls
 * OnNavigatedTo with a context carrying the process id. current and blnReverting keep the list and
 * the hosted screen in step.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Shell
{
    /// <summary>
    /// Lists the business processes that open a screen; choosing one asks the open screen's view model
    /// before leaving it, resolves the new screen by its ViewName and navigates its view model to it.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly IUnityContainer container;
        private dbmlBusinessProcess current;
        /// <summary>
        /// Set only while a refused change is undone, so the SelectionChanged that the revert
        /// raises starts no new confirmation.
        /// </summary>
        private bool blnReverting;

        public MainWindow(IUnityContainer container)
        {
            InitializeComponent();
            this.container = container;
            // Only processes with a ViewName are listed, because Open resolves the view by that
            // name. ToList takes a snapshot, so later changes to the shared list don't appear.
            lstBusinessProcess.ItemsSource = commonStatic.dbmlBusinessProcessList.Where(bp => !string.IsNullOrEmpty(bp.ViewName)).ToList();
        }

        private void lstBusinessProcess_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dbmlBusinessProcess chosen = lstBusinessProcess.SelectedItem as dbmlBusinessProcess;
            // Choosing the screen already open does nothing.
            if (blnReverting || chosen == null || chosen == current)
            {
                return;
            }

            IConfirmNavigationRequest leaving = ScreenHost.Content is FrameworkElement
                ? ((FrameworkElement)ScreenHost.Content).DataContext as IConfirmNavigationRequest
                : null;
            if (leaving == null)
            {
                Open(chosen);
                return;
            }
            // Open, or the revert, runs only when the view model invokes the callback.
            leaving.ConfirmNavigationRequest(Context(chosen), proceed =>
            {
                if (proceed)
                {
                    Open(chosen);
                }
                else
                {
                    // The list already shows the refused item, so the selection is set back to the
                    // open screen's process.
                    blnReverting = true;
                    lstBusinessProcess.SelectedItem = current;
                    blnReverting = false;
                }
            });
        }

        private void Open(dbmlBusinessProcess chosen)
        {
            FrameworkElement oldView = ScreenHost.Content as FrameworkElement;
            INavigationAware oldViewModel = oldView == null ? null : oldView.DataContext as INavigationAware;
            if (oldViewModel != null)
            {
                oldViewModel.OnNavigatedFrom(Context(chosen));
            }

            // The container must hold a registration named exactly ViewName whose instance is a
            // FrameworkElement, or this line fails.
            FrameworkElement view = (FrameworkElement)container.Resolve<object>(chosen.ViewName);
            ScreenHost.Content = view;
            current = chosen;

            IConfirmNavigationRequest confirming = view.DataContext as IConfirmNavigationRequest;
            // The property is found by name through reflection. A confirming view model without a
            // public NavigationInteractionRequest gets no dialog handler.
            if (confirming != null && confirming.GetType().GetProperty("NavigationInteractionRequest") != null)
            {
                IInteractionRequest request = (IInteractionRequest)confirming.GetType().GetProperty("NavigationInteractionRequest").GetValue(confirming, null);
                if (request != null)
                {
                    request.Raised += OnInteractionRequested;
                }
            }

            INavigationAware viewModel = view.DataContext as INavigationAware;
            if (viewModel != null)
            {
                viewModel.OnNavigatedTo(Context(chosen));
                // Several view models create their commands in OnNavigatedTo without raising a change for
                // them: setting the DataContext again makes the view's bindings read them.
                object dataContext = view.DataContext;
                view.DataContext = null;
                view.DataContext = dataContext;
            }
        }

        /// <summary>Shows a view model's confirmation the way a Prism shell's interaction trigger would.</summary>
        private void OnInteractionRequested(object sender, InteractionRequestedEventArgs e)
        {
            // A Confirmation gets Yes/No and stores whether Yes was chosen. Any other notification
            // gets OK only.
            Confirmation confirmation = e.Context as Confirmation;
            MessageBoxResult answer = MessageBox.Show(Convert.ToString(e.Context.Content), e.Context.Title,
                confirmation == null ? MessageBoxButton.OK : MessageBoxButton.YesNo);
            if (confirmation != null)
            {
                confirmation.Confirmed = answer == MessageBoxResult.Yes;
            }
            // The callback runs after Confirmed is set, so the view model reads the user's answer.
            e.Callback();
        }

        private static NavigationContext Context(dbmlBusinessProcess businessProcess)
        {
            // For example, ViewName "BankView" with id 5 gives the relative URI
            // "BankView?BusinessProcessId=5", from whose query a view model can read the id.
            return new NavigationContext(new Uri(businessProcess.ViewName + "?BusinessProcessId=" + businessProcess.BusinessProcessId, UriKind.Relative));
        }
    }
}
