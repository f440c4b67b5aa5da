using Garmerel.NativeControls;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Garmerel.UtilityClasses;
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubMemberList : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ClubMemberList()
        {
            InitializeComponent();
            // The view model gets this page's Navigation and the page itself, so it must be
            // created after InitializeComponent.
            this.BindingContext = new ClubMemberListViewModel(Navigation, this);
            ListView objListViewHeight = listclubmemberlist as ListView;
            // The list height is taken once from the view model's colHeight at construction. Later
            // changes to colHeight do not resize the list here.
            objListViewHeight.HeightRequest = ((ClubMemberListViewModel)this.BindingContext).colHeight;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back button, so this popup cannot be dismissed
            // with it.
            return true;
        }

        // Row layout of a pending club member request
        DataTemplate CreateMemberRequestTemplate()
        {
            // Each row is a fixed three-row grid of 2, 40 and 2 units, so a cell is about 44 units
            // tall before the frame's margin. The six star columns add up to 100, so the nickname
            // column takes 45% of the width.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(0) };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

                // The avatar background and the avatar share row 1, column 1. The background is
                // added first so the profile image is drawn on top of it.
                var bgPlayerAvatar = new Image
                {
                    StyleId = "BG_PlayerAvatar",
                    Source = "AvatarBg",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(bgPlayerAvatar, 1);
                Grid.SetColumn(bgPlayerAvatar, 1);
                grid.Children.Add(bgPlayerAvatar);

                object profileImageConverter;
                // The converter is looked up in the page's resources first, then in the
                // application's. If neither has it, the binding gets a null converter and
                // ProfileImageURL is bound as it stands.
                if (!Resources.TryGetValue("SetProfileImage", out profileImageConverter) && Application.Current != null)
                    Application.Current.Resources.TryGetValue("SetProfileImage", out profileImageConverter);
                var playerAvatar = new NativeProfileImage { StyleId = "PlayerAvatar" };
                Grid.SetRow(playerAvatar, 1);
                Grid.SetColumn(playerAvatar, 1);
                playerAvatar.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: profileImageConverter as IValueConverter));
                grid.Children.Add(playerAvatar);

                // The nickname, ID and reason labels all sit in the same cell. Start, Center and
                // End alignment plus small margins stack them vertically inside the 40-unit row.
                var lblNickName = new Label
                {
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Start,
                    FontSize = 18,
                    Margin = new Thickness(0, -5, 0, 0)
                };
                Grid.SetRow(lblNickName, 1);
                Grid.SetColumn(lblNickName, 2);
                lblNickName.SetBinding(Label.TextProperty, "NickName");
                grid.Children.Add(lblNickName);

                var lblUserId = new Label
                {
                    TextColor = Color.FromRgb(173, 175, 174),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 8, 0, 0)
                };
                Grid.SetRow(lblUserId, 1);
                Grid.SetColumn(lblUserId, 2);
                lblUserId.SetBinding(Label.TextProperty, "UserId", stringFormat: "ID : {0}");
                grid.Children.Add(lblUserId);

                var lblReason = new Label
                {
                    TextColor = Color.FromRgb(173, 175, 174),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 0, 0, -5)
                };
                Grid.SetRow(lblReason, 1);
                Grid.SetColumn(lblReason, 2);
                lblReason.SetBinding(Label.TextProperty, "Reason");
                grid.Children.Add(lblReason);

                var imgRejectRequest = new Image { StyleId = "ImgRejectRequest", Source = "IconCross" };
                Grid.SetRow(imgRejectRequest, 1);
                Grid.SetColumn(imgRejectRequest, 3);
                // Taps go to shared page handlers, not to the tapped row. The request acted on is
                // FrdProfileReqListSelectedItem, not the row's own binding context.
                var rejectTap = new TapGestureRecognizer();
                rejectTap.Tapped += OnBtnRejectRequest;
                imgRejectRequest.GestureRecognizers.Add(rejectTap);
                grid.Children.Add(imgRejectRequest);

                var imgAcceptRequest = new Image { StyleId = "ImgAcceptRequest", Source = "IconTick" };
                Grid.SetRow(imgAcceptRequest, 1);
                Grid.SetColumn(imgAcceptRequest, 4);
                var acceptTap = new TapGestureRecognizer();
                acceptTap.Tapped += OnBtnAcceptRequest;
                imgAcceptRequest.GestureRecognizers.Add(acceptTap);
                grid.Children.Add(imgAcceptRequest);

                var frame = new ClubListFrame
                {
                    BackgroundColor = Color.FromRgb(40, 46, 57),
                    CornerRadius = 0,
                    Padding = new Thickness(0),
                    Margin = new Thickness(4, 4, 4, 0),
                    BgPlain = true,
                    Content = grid
                };

                return new ViewCell { View = frame };
            });
        }

        // Accept friend request
        void OnBtnAcceptRequest(System.Object sender, EventArgs e)
        {
            // A request is sent only when a connection is present. When the selected item is null,
            // nothing happens and no alert is shown.
            if (SingletonClass.Instance.checkInternetConnection())
            {
                if (FrdProfileReqListSelectedItem != null)
                    ((ClubMemberListViewModel)(this.BindingContext)).OnAcceptClubMemberRequest.Execute(FrdProfileReqListSelectedItem);
            }
            else
            { CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Please check your Internet connection");
                // The alert is pushed without awaiting. The handler returns before the popup is
                // shown.
                Navigation.PushPopupAsync(objCustomAlert);
            }
            
        }

        // Reject friend request
        void OnBtnRejectRequest(System.Object sender, EventArgs e)
        {
            // When nothing is selected, a tap does nothing, including the connection check.
            if (this.FrdProfileReqListSelectedItem != null)
            {
                // The as cast gives null if the selected item is not a ClubAcceptFriendRequest.
                var setList = this.FrdProfileReqListSelectedItem as ClubAcceptFriendRequest;
                if (SingletonClass.Instance.checkInternetConnection())
                {
                    // Only a request whose login_required is "0" goes to the reject command. Any
                    // other value, null included, shows an alert naming setList.UserName instead
                    // of rejecting.
                    if (setList.login_required == "0")
                        ((ClubMemberListViewModel)(this.BindingContext)).OnRejectClubMemberRequest.Execute(FrdProfileReqListSelectedItem);
                    else
                    {
                        CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Player you are trying to remove from your club is not part of your club or has already sent a request to join your club. Please login as " + setList.UserName + " to resolve this");
                        Navigation.PushPopupAsync(objCustomAlert);
                    }

                }
                else
                {
                    CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Please check your Internet connection");
                    Navigation.PushPopupAsync(objCustomAlert);
                }
                
            }
        }

        protected override void OnDisappearing()
        {
            // The loader is stopped only when the view model has created one.
            base.OnDisappearing();
            if (((ClubMemberListViewModel)(this.BindingContext)).PageLoaderIndicator != null)
            {
                ((ClubMemberListViewModel)(this.BindingContext)).PageLoaderIndicator.IsRunning = false;
                ((Grid)(this.BindingContext)).IsVisible = false;
            }
        }
    }
}
