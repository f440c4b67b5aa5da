/*
 * Shows a popup listing each reward day in DailyLoginRewards.ObjRewardsList, with the day, its
 * chips and Today/Taken markers bound to the row's flags. Claim looks for the row that is selected
 * and not yet taken. It passes that row to the view model and closes the popup only when the save
 * returns true. A failed save, a missing row or an exception leaves the popup open, and an
 * exception is written to the trace log.
 */
using System;
using System.Linq;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.DailyRewards;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Garmerel.Views.Profile;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.DailyRewards
{
    /// <summary>The daily login reward after login: the reward of each login day, and today's to claim.</summary>
    public class DailyRewards : PopupPage
    {
        readonly DailyRewardsViewModel vm;
        readonly DailyLoginRewards RewardsDetails;
        readonly ListView RewardsListView;
        readonly SubmitImage ImgClaim;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public DailyRewards(DailyLoginRewards rewardsDetails, DailyRewardsViewModel viewModel)
        {
            vm = viewModel;
            RewardsDetails = rewardsDetails;
            // The list shows rewardsDetails.ObjRewardsList directly, and OnClaim searches that
            // same list, so both see the same rows.
            RewardsListView = new ListView
            {
                BackgroundColor = Color.Transparent,
                ItemsSource = rewardsDetails.ObjRewardsList,
                ItemTemplate = new DataTemplate(() =>
                {
                    var day = new Label { TextColor = Color.White };
                    // The format turns a Day of 3 into "Day 3".
                    day.SetBinding(Label.TextProperty, nameof(DailyLoginRewardsDetails.Day), stringFormat: "Day {0}");
                    var chips = new Label { TextColor = Color.White };
                    chips.SetBinding(Label.TextProperty, nameof(DailyLoginRewardsDetails.Chips));
                    var today = new Label { Text = "Today", TextColor = Color.Gold };
                    // The Today and Taken labels have fixed text, and only their visibility
                    // follows the row's flags.
                    today.SetBinding(IsVisibleProperty, nameof(DailyLoginRewardsDetails.IsSelectedDay));
                    var taken = new Label { Text = "Taken", TextColor = Color.Gray };
                    taken.SetBinding(IsVisibleProperty, nameof(DailyLoginRewardsDetails.IsTaken));
                    return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { day, chips, today, taken } } };
                })
            };
            ImgClaim = PopupLayout.Button("Claim", OnClaim);
            Content = ProfileLayout.Box("Daily Rewards", new View[] { RewardsListView }, ImgClaim, ImgClose);
        }

        /// <summary>
        /// An async void handler cannot return a fault to its caller, so all failures are caught
        /// inside.
        /// </summary>
        async void OnClaim(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                // The first row that is both the selected day and untaken counts as today's claim.
                // If every row is already taken, nothing is claimed.
                var today = RewardsDetails.ObjRewardsList.FirstOrDefault(x => x.IsSelectedDay && !x.IsTaken);
                // The && short-circuits, so SaveDailyRewards is never called when no claimable row
                // exists.
                if (today != null && await vm.SaveDailyRewards(today))
                    await PopupNavigation.RemovePageAsync(this, true);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the player sees no error.
                ModCommon.TraceLog("Error DailyRewards-OnClaim " + ex.Message.ToString());
            }
        }
    }
}
