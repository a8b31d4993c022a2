/*
 * Holds the bindable state of the Aadhaar-number verification view model. It has a title that
 * raises a change notification by name, a Prism confirmation request that the view reads to show
 * dialogs, and a flag that decides whether leaving the view needs the user's approval.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Linq.Expressions;

namespace MasterModule.ViewModels
{
    public partial class AadhaarNoVerifyViewModel
    {
        /// <summary>
        /// Starts empty, so bindings show no title until navigation builds one.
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



         #region Interaction Request

        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        #endregion
        #region Confirm Navigation
        private bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }
            set
            {
                this._confirmNavigation = value;
                // The lambda form takes the property name from an expression, so the notification
                // stays in step if the property is renamed.
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }
        #endregion
      
    }
}
