/*
 * Shows a club's member list and its pending join requests in two tabs inside a popup, with a
 * spinner while data loads. The constructor copies club state from ClubCommon into a
 * ClubHomeViewModel, makes it the binding context and loads both lists. Accepting or rejecting a
 * request goes through the view model, whose AcceptMemberRequest and RejectMemberRequest events
 * switch tabs and reload. MessagingCenter subscriptions made in OnAppearing are removed in
 * OnDisappearing, and a looping bounce animation flags pending requests while any remain.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Garmerel.Views.CommanPages;
using ModernHttpClient;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubMemberList : PopupPage
    {
        /// <summary>
        /// Last loaded result; the search filter and the empty-frame check read from it, and it
        /// stays null until the first load finishes.
        /// </summary>
        Models.ShowMemberList ObjMemList;
        /// <summary>
        /// Shared with ClubMemberDetails when the club owner's row is tapped.
        /// </summary>
        ClubHomeViewModel vm = new ClubHomeViewModel();
        /// <summary>
        /// Reused by every NewRequestAnimation call and committed under the name
        /// "NewMemRequestAnim", which AbortAnimation stops.
        /// </summary>
        Xamarin.Forms.Animation RequestAnimation = new Xamarin.Forms.Animation();
        /// <summary>
        /// ObjIsNewMemRequest is dynamic, so assigning it to vm.IsNewMemRequest is checked only at
        /// runtime; a true value opens the popup on the request tab with the animation running.
        /// </summary>
        public ClubMemberList(dynamic ObjIsNewMemRequest)
        {
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ClubCredit = ClubCommon.ClubCredit;
            vm.IconTextCross = 0;
            vm.SearchPlayerName = "";
            vm.ClubAccess = ClubCommon.ClubAccess;
            vm.IsNewMemRequest = ObjIsNewMemRequest;

            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against vm from the start.
            this.BindingContext = vm;
            InitializeComponent();

            vm.AcceptMemberRequest += () =>
            {
                OnAcceptSuccessfull();
            };
            vm.RejectMemberRequest += () =>
            {
                OnRejectSuccessfull();
            };
            BindDataToListView();
            if (vm.IsNewMemRequest)
            {
                SetTab("NewMember");
                NewRequestAnimation();
            }
            else
            {
                SetTab("Member");
            }
            lblClubListDetails.Text = "Rake";
            MemberMenu.IsVisible = false;

            SearchUserName.Focused += SearchUserName_Focused;
            SearchUserName.Unfocused += SearchUserName_Unfocused;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // RefreshMemberList is subscribed with the App as subscriber and NewMemberRequest with
            // this page; OnDisappearing unsubscribes each with the same pairing.
            MessagingCenter.Subscribe<App>((App)Xamarin.Forms.Application.Current, "RefreshMemberList", (sender) =>
            {
                OnRefreshMemberList();
            });
            MessagingCenter.Subscribe<App>(this, "NewMemberRequest", (sender) =>
            {
                BindDataToListView();
            });
        }
        public void BindDataToListView()
        {
            try
            {
                // Runs on the UI thread because the loaded lists are assigned straight to ListView
                // controls.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ShowLoder(true);
                    ObjMemList = await vm.GetClubMemberList();
                    ListMemberTab.ItemsSource = ObjMemList.ObjClubMemberList;
                    ListNewMemberTab.ItemsSource = ObjMemList.ObjClubNewMemberList;
                    if (ObjMemList.ObjClubMemberList != null)
                    {
                        vm.ClubMemberCount = ObjMemList.ObjClubMemberList.Count.ToString();
                        // Feeds the member limit checked in OnBtnAcceptRequest.
                        ClubCommon.ClubTotalMemberCount = ObjMemList.ObjClubMemberList.Count;
                    }
                    int objMemCount = 0;
                    if (ObjMemList.ObjClubNewMemberList != null)
                    {
                        objMemCount = ObjMemList.ObjClubNewMemberList.Count();
                    }
                    // With no pending requests the bounce is stopped here, and
                    // StopMemRequestAnimation is broadcast for other subscribers; otherwise the
                    // animation is started.
                    if (objMemCount == 0)
                    {
                        AbortAnimation();
                        MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "StopMemRequestAnimation");
                    }
                    else { NewRequestAnimation(); }
                    ShowEmptyFrame();
                    ShowLoder(false);
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-BindDataToListView " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reloads both lists and reapplies the current search text to the member tab.
        /// </summary>
        public void OnRefreshMemberList()
        {
            try
            {
                BindDataToListView();
                SearchMemberInList();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-OnRefreshMemberList " + ex.Message.ToString());
            }
        }
        void OnMemberTab(Object sender, EventArgs args)
        {
            SetTab("Member");
        }
        void OnNewMemberTab(Object sender, EventArgs args)
        {
            SetTab("NewMember");
        }
        /// <summary>
        /// Tab background opacity doubles as the selected-tab marker that ShowEmptyFrame reads; any
        /// header other than "Member" or "NewMember" changes nothing but still rechecks the empty
        /// frame.
        /// </summary>
        public void SetTab(string Header)
        {
            try
            {
                if (Header == "Member")
                {
                    ImgMemberTabBG.Opacity = 1;
                    ImgNewMemberTabBG.Opacity = 0;
                    FrmMemberList.IsVisible = true;
                    FrmNewMemberList.IsVisible = false;
                }
                else if (Header == "NewMember")
                {
                    ImgNewMemberTabBG.Opacity = 1;
                    ImgMemberTabBG.Opacity = 0;
                    FrmNewMemberList.IsVisible = true;
                    FrmMemberList.IsVisible = false;
                }
                ShowEmptyFrame();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-SetTab " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Acts only while the request tab is selected: FrmEmpty shows for an empty request list
        /// and hides otherwise. On the member tab, or before data has loaded, its visibility is
        /// left as it was.
        /// </summary>
        public void ShowEmptyFrame()
        {
            try
            {
                if (ImgNewMemberTabBG.Opacity == 1)
                {
                    if (ObjMemList != null && ObjMemList.ObjClubNewMemberList != null)
                    {
                        if (ObjMemList.ObjClubNewMemberList.Count > 0)
                        {
                            FrmEmpty.IsVisible = false;
                        }
                        else
                        {
                            FrmEmpty.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-ShowEmptyFrame " + ex.Message.ToString());
            }
        }
        public void Handle_ItemTappedMember(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            OnTableTap(e.Item);
        }
        /// <summary>
        /// IsClubOwner is looked up on the dynamic row item at runtime. The owner's row opens
        /// ClubMemberDetails with this page's view model, and any other row opens
        /// ClubOtherMemberDetails.
        /// </summary>
        public async void OnTableTap(dynamic ObjMemberData)
        {
            try
            {
                if (ObjMemberData.IsClubOwner)
                {
                    await PopupNavigation.PushAsync(new ClubMemberDetails(typeof(ClubMemberDetails), ObjMemberData, vm), true);
                }
                else
                {
                    await PopupNavigation.PushAsync(new ClubOtherMemberDetails(ObjMemberData), true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-OnTableTap " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Rake, Winnings and Hands handlers only set the column heading and close the menu.
        /// </summary>
        void OnRakeItemClicked(Object sender, EventArgs args)
        {
            lblClubListDetails.Text = "Rake";
            HideMemberMenu();
        }
        void OnWinningItemClicked(Object sender, EventArgs args)
        {
            lblClubListDetails.Text = "Winnings";
            HideMemberMenu();
        }
        void OnHandItemClicked(Object sender, EventArgs args)
        {
            lblClubListDetails.Text = "Hands";
            HideMemberMenu();
        }
        async void OnMemberMenuTap(Object sender, EventArgs args)
        {
            try
            {
                if (!MemberMenu.IsVisible)
                {
                    // Collapses the menu to scale 0 in 1 ms before showing it, so it then grows
                    // from nothing to full size over 250 ms.
                    await MemberMenu.ScaleTo(0, 1, null);
                    MemberMenu.IsVisible = true;
                    ImgArrowUp.Opacity = 1;
                    ImgArrowDown.Opacity = 0;
                    await MemberMenu.ScaleTo(1, 250);
                }
                else
                {
                    HideMemberMenu();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-OnMemberMenuTap " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Closes at once with no animation and swaps the arrow images back.
        /// </summary>
        public void HideMemberMenu()
        {
            ImgArrowUp.Opacity = 0;
            ImgArrowDown.Opacity = 1;
            MemberMenu.IsVisible = false;
        }
        void OnGridTap(Object sender, EventArgs args)
        {
        }
        async void OnBtnAcceptRequest(Object sender, EventArgs args)
        {
            try
            {
                // The member cap is ModCommon.ClubDefaultMemberCount for a club with no rating,
                // else ClubRatingMemberCount. For example, with a cap of 20 and
                // ClubTotalMemberCount of 20, the toast shows and the request is left pending.
                if (ClubCommon.ClubRatings <= 0)
                {
                    if (ModCommon.ClubDefaultMemberCount <= ClubCommon.ClubTotalMemberCount)
                    {
                        CustomToast.ShortMessage("Please upgrade your club for more members.");
                        return;
                    }
                }
                else if (ClubCommon.ClubRatings > 0 && ClubCommon.ClubRatingMemberCount <= ClubCommon.ClubTotalMemberCount)
                {
                    CustomToast.ShortMessage("Please upgrade your club for more members.");
                    return;
                }
                // The tapped Image's BindingContext is the request row it sits in.
                var ObjMemberData = ((Image)sender).BindingContext;
                await vm.OnAcceptOrRejectRequest(ObjMemberData, "ACCEPT");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-OnBtnAcceptRequest " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Rejecting has no member-limit check.
        /// </summary>
        async void OnBtnRejectRequest(Object sender, EventArgs args)
        {
            try
            {
                var ObjMemberData = ((Image)sender).BindingContext;
                await vm.OnAcceptOrRejectRequest(ObjMemberData, "REJECT");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-OnBtnRejectRequest " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handlers wired to the view model's events in the constructor: accepting moves to the
        /// member tab, rejecting stays on the request tab, and both reload the lists.
        /// </summary>
        void OnAcceptSuccessfull()
        {
            SetTab("Member");
            BindDataToListView();
        }
        void OnRejectSuccessfull()
        {
            SetTab("NewMember");
            BindDataToListView();
        }
        /// <summary>
        /// Case-insensitive substring match on NickName, so "al" keeps "Alex" and "Sal". A
        /// non-empty filter sets IconTextCross to 1 to show the clear icon, and an empty one
        /// restores the full list.
        /// </summary>
        public void SearchMemberInList()
        {
            try
            {
                if (vm.SearchPlayerName != "")
                {
                    var objClubMemberList = ObjMemList.ObjClubMemberList.Where(x => x.NickName.ToLower().Contains(vm.SearchPlayerName.ToLower())).ToList();
                    ListMemberTab.ItemsSource = objClubMemberList;
                    vm.IconTextCross = 1;
                }
                else
                {
                    ListMemberTab.ItemsSource = ObjMemList.ObjClubMemberList;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubMember-SearchMemberInList " + ex.Message.ToString());
            }
        }
        void OnClearText(Object sender, EventArgs args)
        {
            vm.SearchPlayerName = "";
            vm.IconTextCross = 0;
            SearchMemberInList();
        }
        /// <summary>
        /// Focusing the search box clears the text and icon, and leaving it applies the filter.
        /// </summary>
        private void SearchUserName_Focused(object sender, EventArgs e)
        {
            vm.SearchPlayerName = "";
            vm.IconTextCross = 0;
        }
        private void SearchUserName_Unfocused(object sender, EventArgs e)
        {
            SearchMemberInList();
        }
        #region NewRequestAnimation
        public void NewRequestAnimation()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                vm.IsNewMemRequest = true;
                ImgNewMemReq.IsVisible = true;

                // Over one 1500 ms cycle the icon drops 10 units upward in the first half and
                // returns in the second, stepped every 16 ms; the repeat callback returning true
                // loops it until aborted.
                RequestAnimation.Add(0, 0.5, new Xamarin.Forms.Animation(v => ImgNewMemReq.TranslationY = v, 0, -10, Easing.BounceIn));
                RequestAnimation.Add(0.5, 1, new Xamarin.Forms.Animation(v => ImgNewMemReq.TranslationY = v, -10, 0, Easing.BounceOut));
                RequestAnimation.Commit(this, "NewMemRequestAnim", 16, 1500, Easing.Linear, null, () => true);
            });
        }
        /// <summary>
        /// Stops the loop by its commit name, hides the icon and clears the view model's request
        /// flag.
        /// </summary>
        public void AbortAnimation()
        {
            vm.IsNewMemRequest = false;
            this.AbortAnimation("NewMemRequestAnim");
            ImgNewMemReq.IsVisible = false;
        }
        #endregion
        /// <summary>
        /// The loader and member frame are toggled oppositely, so only one is ever visible.
        /// </summary>
        public void ShowLoder(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    PageLoderParent.IsVisible = true;
                    PageLoder.IsRunning = true;
                    PageLoder.IsVisible = true;
                    FrmMemList.IsVisible = false;
                }
                else
                {
                    PageLoderParent.IsVisible = false;
                    PageLoder.IsRunning = false;
                    PageLoder.IsVisible = false;
                    FrmMemList.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MemberList-ShowLoder " + ex.Message.ToString());
            }
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
        /// <summary>
        /// Returning true marks the back press as handled, so the page does not pop; a
        /// CloseApplicationPopup opens instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup( ), true);
            });
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<App>((App)Xamarin.Forms.Application.Current, "RefreshMemberList");
            MessagingCenter.Unsubscribe<App>(this, "NewMemberRequest");
            // Clearing Content drops the page's visual tree once it is off screen.
            this.Content = null;
        }
    }
}
