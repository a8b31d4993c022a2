/*
 * Handles Prism region navigation for the verification view. On arrival it reads a
 * BusinessProcessId parameter and finds the matching entry in a shared static business-process
 * list. It then builds the view title from that entry's Hindi and English titles.
 * IsNavigationTarget reuses this instance only when the same id is asked for again. Before the
 * view is left, ConfirmNavigationRequest either lets navigation go on at once or asks the user
 * first, depending on ConfirmNavigation.
 */
using Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Data.Services.Client;
using System.Linq;

namespace MasterModule.ViewModels
{
    public partial class AadhaarNoVerifyViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Confirm Navigation
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // With no confirmation needed, the callback gets true at once and the region navigates
            // without a prompt.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                // The user's answer on the Confirmation goes to the callback; false cancels the
                // navigation.
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
        }
        #endregion

        #region Navigation        
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool retValue = false;

            string btemp = navigationContext.Parameters["BusinessProcessId"];
            // Convert.ToInt32 turns a null parameter into 0, so a missing id matches only a
            // current item whose id is 0.
            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(btemp))
            {
                retValue = true;
            }
            return retValue;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Get parameter
            string tempBId = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(tempBId))
            {
                this.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == System.Convert.ToInt32(tempBId));

                // When both titles are set, as with Hindi "H" and English "E", the title becomes
                // "H / E".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    // Otherwise the first non-empty value among the Hindi title, the English title
                    // and BusinessProcessName is used. For example, with only the English title
                    // set, that title is shown alone.
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // Raised after the title is built, so bindings see the new item together with its
                // title.
                base.RaisePropertyChanged("CurrentItem");

            }
        }

        #endregion
    }
}
