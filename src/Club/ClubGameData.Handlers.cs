/*
 * Code-behind for a popup that shows one club table's game data. When the popup appears it fetches
 * the data through the shared ClubHomeViewModel, copies the summary figures into the view model's
 * GD_ properties and fills a player list. LoadDataTemplate builds each list row in code, and each
 * row holds three value labels in one column. Which of those labels shows follows the caption text
 * in lblGameDataDetails, which the slide-menu item handlers set to Rake, Winnings or Buy-In. The
 * slide menu is a toggled DataFilter view whose state is mirrored by swapping the opacity of an up
 * and a down arrow image, and every menu choice or row tap closes it.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Garmerel.NativeControls;
using Garmerel.ViewModels.Club;

namespace Garmerel.Views.Club
{
    public partial class ClubGameData : PopupPage
    {
        /// <summary>
        /// Controls used from code; nothing in this part assigns them, and the constructor reads
        /// them only after InitializeComponent.
        /// </summary>
        private Image ImgHeaderBG, ImgClosePopup, ImgArrowDown, ImgArrowUp;
        private Label lblGameDataDetails, lblBuyIn, lblRake, lblPlayers;
        private ListView PlayerDetailsList;
        private Garmerel.Views.Menu.ClubDataSlideMenu DataFilter;
        /// <summary>
        /// Shared view model that is both the binding context and the source of the fetched data;
        /// OnAppearing writes the GD_ summary values back into it.
        /// </summary>
        private ClubHomeViewModel vm;

        /// <summary>
        /// Game data of the table vm.GD_TableId over vm's CD_FromDate..CD_ToDate (opened from ClubData).
        /// </summary>
        public ClubGameData(ClubHomeViewModel ObjVm)
        {
            vm = ObjVm;
            BindingContext = vm;
            // lblGameDataDetails and the slide-menu controls are touched only after this call, so
            // the default caption and the hidden menu state are applied to initialized controls.
            InitializeComponent();
            lblGameDataDetails.Text = "Rake";
            // Starts with the menu hidden, the up arrow transparent and the down arrow opaque.
            HideSlideMenu();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Each appearance fetches again and overwrites the GD_ values and the list source, so
            // reopening the popup shows fresh data.
            var data = await vm.GetClubGameData();
            // On a null result the page keeps whatever the view model and the list held before.
            if (data == null) return;
            vm.GD_Blinds = data.Blinds;
            vm.GD_RakePecent = data.RakePecent;
            vm.GD_TableShowTime = data.TableShowTime;
            vm.GD_BuyIn = data.BuyIn;
            vm.GD_TotalRake = data.TotalRake;
            // The player count is the number of hand rows, or 0 when the list is null; a list of 7
            // entries gives 7.
            vm.GD_PlayerCount = data.ObjClubTableHandsList?.Count ?? 0;
            PlayerDetailsList.ItemsSource = data.ObjClubTableHandsList;
        }

        /// <summary>
        /// Holds a back reference to the page and forwards template creation to the page's private
        /// LoadDataTemplate.
        /// </summary>
        private sealed class PlayerDetailsTemplateLoader
        {
            internal object[] parentValues;
            internal ClubGameData root;
            internal object LoadDataTemplate() => root.LoadDataTemplate();
        }

        /// <summary>
        /// The pop is not awaited, so the handler returns right away.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs args) { PopupNavigation.PopAsync(); }

        void OnSlideMenuTap(object sender, EventArgs args)
        {
            // Toggle: a visible menu is hidden through the shared helper; otherwise it is shown
            // and the arrows swap so that the up arrow is opaque.
            if (DataFilter.IsVisible) { HideSlideMenu(); return; }
            DataFilter.IsVisible = true;
            ImgArrowUp.Opacity = 1;
            ImgArrowDown.Opacity = 0;
        }

        /// <summary>
        /// Shared by the constructor, the toggle, the row tap and every item handler, so hiding
        /// always resets the arrows to the down state.
        /// </summary>
        void HideSlideMenu()
        {
            ImgArrowUp.Opacity = 0;
            ImgArrowDown.Opacity = 1;
            DataFilter.IsVisible = false;
        }

        void Handle_PlayerDetails(object sender, ItemTappedEventArgs e) { HideSlideMenu(); }
        /// <summary>
        /// Each menu choice writes the caption that the row templates' value labels compare against
        /// through their visibility bindings, then closes the menu.
        /// </summary>
        void OnRakeItemClicked(object sender, EventArgs args) { lblGameDataDetails.Text = "Rake"; HideSlideMenu(); }
        void OnWinningItemClicked(object sender, EventArgs args) { lblGameDataDetails.Text = "Winnings"; HideSlideMenu(); }
        void OnBuyInItemClicked(object sender, EventArgs args) { lblGameDataDetails.Text = "Buy-In"; HideSlideMenu(); }

        #region Data Template
        /// <summary>
        /// Builds a new ViewCell on each call: a ClubListFrame wrapping a 6-column, 3-row grid
        /// bound to a player entry's ProfileImageURL, NickName, UserId, HandsCount, Winning, BuyIn
        /// and Rake.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Create cell bindings
            var TopRowDefinition = new ColumnDefinition();
            // Despite their names, these first six are ColumnDefinitions; the three RowDefinitions
            // follow them.
            var SecondRowDefinition = new ColumnDefinition();
            var ThirdRowDefinition = new ColumnDefinition();
            var FourthRowDefinition = new ColumnDefinition();
            var FifthRowDefinition = new ColumnDefinition();
            var SixthRowDefinition = new ColumnDefinition();
            var FirstrowDefinition = new RowDefinition();
            var SecondrowDefinition = new RowDefinition();
            var ThirdrowDefinition = new RowDefinition();
            var imgBGAvatar = new Image { StyleId = "BG_PlayerAvatar" };
            var imgPlayerAvatar = new NativeProfileImage { StyleId = "PlayerAvatar" };
            var lblNickName = new Label();
            var lblUserId = new Label();
            var lblHandsCount = new Label();
            var lblWinnings = new Label();
            var lblBuyIn = new Label();
            var lblRake = new Label();
            var grdClubDatas = new Grid { Padding = new Thickness(0), };
            var lnrClubData = new ClubListFrame { CornerRadius = 0, Padding = new Thickness(0), Margin = new Thickness(4, 0, 4, 4), BgPlain = true };

            // Bind cells
            imgPlayerAvatar.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: Application.Current.Resources["SetProfileImage"] as IValueConverter));
            lblNickName.SetBinding(Label.TextProperty, new Binding("NickName"));
            // Prefixes the id, so a UserId of 1234 shows as ID: 1234.
            lblUserId.SetBinding(Label.TextProperty, new Binding("UserId", stringFormat: "ID: {0}"));
            lblHandsCount.SetBinding(Label.TextProperty, new Binding("HandsCount"));
            lblWinnings.SetBinding(Label.TextProperty, new Binding("Winning"));
            lblBuyIn.SetBinding(Label.TextProperty, new Binding("BuyIn"));
            lblRake.SetBinding(Label.TextProperty, new Binding("Rake"));

            // Star widths 1, 15, 48, 18, 16 and 2 sum to 100, so each is a percentage of the row
            // width; the name column gets 48%, and columns 0 and 5 hold nothing and act as thin
            // side margins.
            TopRowDefinition.Width = new GridLength(1, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(TopRowDefinition);
            SecondRowDefinition.Width = new GridLength(15, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(SecondRowDefinition);
            ThirdRowDefinition.Width = new GridLength(48, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(ThirdRowDefinition);
            FourthRowDefinition.Width = new GridLength(18, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(FourthRowDefinition);
            FifthRowDefinition.Width = new GridLength(16, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(FifthRowDefinition);
            SixthRowDefinition.Width = new GridLength(2, GridUnitType.Star);
            grdClubDatas.ColumnDefinitions.Add(SixthRowDefinition);
            // Absolute heights 2, 40 and 2 give a 44-unit row; only the middle row holds content,
            // and the outer rows act as spacers.
            FirstrowDefinition.Height = new GridLength(2);
            grdClubDatas.RowDefinitions.Add(FirstrowDefinition);
            SecondrowDefinition.Height = new GridLength(40);
            grdClubDatas.RowDefinitions.Add(SecondrowDefinition);
            ThirdrowDefinition.Height = new GridLength(2);
            grdClubDatas.RowDefinitions.Add(ThirdrowDefinition);

            // The background image is added before the avatar in the same cell, so the avatar is
            // drawn on top of it.
            Grid.SetRow(imgBGAvatar, 1);
            Grid.SetColumn(imgBGAvatar, 1);
            imgBGAvatar.Source = "AvatarBg";
            imgBGAvatar.HorizontalOptions = LayoutOptions.CenterAndExpand;
            imgBGAvatar.VerticalOptions = LayoutOptions.CenterAndExpand;
            grdClubDatas.Children.Add(imgBGAvatar);

            Grid.SetRow(imgPlayerAvatar, 1);
            Grid.SetColumn(imgPlayerAvatar, 1);
            grdClubDatas.Children.Add(imgPlayerAvatar);

            Grid.SetRow(lblNickName, 1);
            Grid.SetColumn(lblNickName, 2);
            lblNickName.TextColor = Color.White;
            lblNickName.VerticalOptions = LayoutOptions.Start;
            lblNickName.Font = Font.SystemFontOfSize(18);
            grdClubDatas.Children.Add(lblNickName);

            // Shares column 2 with the nick name; Start versus End vertical alignment keeps the
            // name at the top and the id at the bottom of the 40-unit row.
            Grid.SetRow(lblUserId, 1);
            Grid.SetColumn(lblUserId, 2);
            lblUserId.TextColor = Color.FromRgba(173, 175, 174, 255);
            lblUserId.FontSize = 10;
            lblUserId.VerticalOptions = LayoutOptions.End;
            grdClubDatas.Children.Add(lblUserId);

            Grid.SetRow(lblHandsCount, 1);
            Grid.SetColumn(lblHandsCount, 3);
            lblHandsCount.TextColor = Color.White;
            lblHandsCount.VerticalOptions = LayoutOptions.Center;
            lblHandsCount.HorizontalOptions = LayoutOptions.Start;
            grdClubDatas.Children.Add(lblHandsCount);

            Grid.SetRow(lblWinnings, 1);
            Grid.SetColumn(lblWinnings, 4);
            lblWinnings.TextColor = Color.White;
            lblWinnings.FontSize = 12;
            lblWinnings.VerticalOptions = LayoutOptions.Center;
            lblWinnings.HorizontalOptions = LayoutOptions.EndAndExpand;
            // Visibility follows the page's caption label through the memberMenuConverter resource
            // with the parameter Winnings; the three value labels overlap in column 4, so this
            // binding decides which of them the user sees.
            lblWinnings.SetBinding(Label.IsVisibleProperty, new Binding("Text", source: lblGameDataDetails, converter: Application.Current.Resources["memberMenuConverter"] as IValueConverter, converterParameter: "Winnings"));
            grdClubDatas.Children.Add(lblWinnings);

            Grid.SetRow(lblBuyIn, 1);
            Grid.SetColumn(lblBuyIn, 4);
            lblBuyIn.TextColor = Color.White;
            lblBuyIn.FontSize = 12;
            lblBuyIn.VerticalOptions = LayoutOptions.Center;
            lblBuyIn.HorizontalOptions = LayoutOptions.EndAndExpand;
            // Same binding as for winnings, with the parameter Buy-In.
            lblBuyIn.SetBinding(Label.IsVisibleProperty, new Binding("Text", source: lblGameDataDetails, converter: Application.Current.Resources["memberMenuConverter"] as IValueConverter, converterParameter: "Buy-In"));
            grdClubDatas.Children.Add(lblBuyIn);

            Grid.SetRow(lblRake, 1);
            Grid.SetColumn(lblRake, 4);
            lblRake.TextColor = Color.White;
            lblRake.FontSize = 12;
            lblRake.VerticalOptions = LayoutOptions.Center;
            lblRake.HorizontalOptions = LayoutOptions.EndAndExpand;
            // Same pattern with the parameter Rake, which matches the caption the constructor sets
            // by default.
            lblRake.SetBinding(Label.IsVisibleProperty, new Binding("Text", source: lblGameDataDetails, converter: Application.Current.Resources["memberMenuConverter"] as IValueConverter, converterParameter: "Rake"));
            grdClubDatas.Children.Add(lblRake);

            lnrClubData.Content = grdClubDatas;
            // The frame becomes the cell's view; nothing is cached, so every call yields
            // independent controls.
            var viewCell = new ViewCell { View = lnrClubData };
            return viewCell;
        }
        #endregion
    }
}
