/*
 * Code-behind for a club search page that creates its own ClubViewModel, binds it, and shows a
 * JoinClub popup whenever the view model raises OpenClubDetails. The popup gets the same view
 * model, so it shares the page's search state. The back button opens a close-application popup
 * instead of leaving the page. The club ID entry is capped at ten characters.
 */
using System;
using System.Collections.Generic;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchClub
    {
        bool IsUnionType;
        public bool IsPageOpen = false;

        ClubViewModel vm = new ClubViewModel();

        public SearchClub(bool IsTypeOfUnion = false)
        {
            IsUnionType = IsTypeOfUnion;

            BindingContext = vm;
            vm.IsUnion = IsTypeOfUnion;
            // The view model decides when club details should be shown, and the page handles
            // displaying the popup.
            vm.OpenClubDetails += () => OnOpenClubDetailsPopup();

            InitializeComponent();
        }

        async void OnOpenClubDetailsPopup()
        {
            try
            {
                // Any popup already on top is closed first, so JoinClub replaces it rather than
                // stacking over it.
                if (PopupNavigation.PopupStack.Count > 0)
                {
                    await PopupNavigation.PopAsync(true);
                }

                await PopupNavigation.PushAsync(new JoinClub(vm), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SearchClub-OnOpenClubDetailsPopup " + ex.Message);
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)//for btn cross close popup
        {
            if (PopupNavigation.PopupStack.Count > 0)
            {
                PopupNavigation.PopAsync(true);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels the default back navigation, and the confirmation popup is
            // pushed on the main thread instead.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });

            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        void SearchClubId_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Pasting 12 characters sets the text back to its first 10, which raises this
                // handler again with length 10 and leaves the text unchanged.
                if (e.NewTextValue != null && e.NewTextValue.Length > 10)
                {
                    SearchClubId.Text = SearchClubId.Text.Remove(10);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Search_Club_TextChanged " + ex.Message);
            }
        }

        /// <summary>
        /// Calls the view model's search command directly, with a null parameter.
        /// </summary>
        void Handle_TouchCompleted(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            //does not use the binding so care needed.
            vm.SearchClub.Execute(null);
        }
    }
}
