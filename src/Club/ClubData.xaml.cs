/*
 * Shows a popup with one club's totals (games, rake, hands) and its per-hand list for a date
 * range. The constructor loads the current club and today's range into a shared view model, sets
 * it as the binding context, and then builds the layout in code. Each time the page appears,
 * LoadClubData fetches the data and pushes it into bound properties and the list. The Yesterday
 * and Last 7 days tabs rewrite the range through SetRange and reload. Select swaps the list for a
 * calendar. Tapping a hand opens ClubGameData with the same view model.
 */
using System;
using System.Globalization;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Microcharts;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubData : PopupPage
    {
        #region Fields
        public bool ISCALSHOWSINGLETON;
        Image ImgHeaderBG, ImgClosePopup, ImgExport, ImgArrowPrev, ImgArrowPrev_Dis, ImgArrowNext, ImgArrowNext_Dis, ImgArrowDown;
        Label lblFromDate, lblToDate, lblSelectTab, lblYesterdayTab, lblLastWeekTab, lblGames, lblRake, lblHands;
        Frame FrmEmpty, FrmClubData, FrmCalendar;
        ListView HandDetailsList;
        XamForms.Controls.Calendar CalendarCtrl;
        ClubHomeViewModel vm = new ClubHomeViewModel();
        #endregion

        #region Constructor
        /// <summary>
        /// Shows the open club's data (ClubCommon) for today until another range is chosen.
        /// </summary>
        public ClubData()
        {
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ClubAccess = ClubCommon.ClubAccess;
            // Both ends start as today, so the first load covers one day. The dates are strings in
            // the current culture's short-date pattern.
            vm.CD_FromDate = vm.CD_ToDate = DateTime.Today.ToShortDateString();
            // The binding context is set before the layout is built, so every SetBinding in
            // InitializeComponent resolves against vm at once.
            BindingContext = vm;
            InitializeComponent();

            ISCALSHOWSINGLETON = false;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The page reloads each time it appears, using whatever range vm currently holds.
            LoadClubData();
        }

        /// <summary>
        /// A null result returns early and leaves the previous totals, list and empty-state flag as
        /// they were.
        /// </summary>
        async void LoadClubData()
        {
            var data = await vm.GetClubData();
            if (data == null) return;
            vm.CD_TotalRake = data.TotalRake;
            vm.CD_HandsCount = data.HandsCount;
            // The game count is the number of hand rows, and a null list counts as 0. For example,
            // 3 rows give "3".
            vm.CD_GameCount = (data.ObjClubHandsDataList?.Count ?? 0).ToString();
            HandDetailsList.ItemsSource = data.ObjClubHandsDataList;
            // The empty frame sits in the same grid cell as the list and is shown when the list is
            // null or has no items.
            FrmEmpty.IsVisible = data.ObjClubHandsDataList == null || data.ObjClubHandsDataList.Count == 0;
        }

        /// <summary>
        /// For example, Yesterday on day D passes D-1 for both ends, while Last 7 days passes D-7
        /// and D.
        /// </summary>
        void SetRange(DateTime from, DateTime to)
        {
            vm.CD_FromDate = from.ToShortDateString();
            vm.CD_ToDate = to.ToShortDateString();
            LoadClubData();
        }

        async void OnBtnExportPopup(object sender, EventArgs e)
        {
            try
            {
                // The export popup gets a new view model with a copy of the current range, the
                // user's email and ModCommon.ExportClubData as text. Any failure is only logged.
                await PopupNavigation.PushAsync(new ClubDataExportTips(new ClubDataViewModel { CD_FromDate = vm.CD_FromDate, CD_ToDate = vm.CD_ToDate, ExportMailId = App.objMainUserViewModel.UserEmail, TotalDiamonds = ModCommon.ExportClubData.ToString() }));
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ClubData-OnBtnExportPopup " + ex.Message); }
        }
        #endregion

        #region Layout

        void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "memberMenuConverter", new MemberMenuToBoolConverter() },
                { "doubleToStringConverter", new GameDetailsDoubleToStringConverter() }
            };
            CloseWhenBackgroundIsClicked = true;
            BackgroundColor = Color.FromHex("#99070810");
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var outerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9.0, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.08, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.82, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });

            var popupBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3
            };
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
            outerGrid.Children.Add(popupBackground, 1, 1);

            var contentGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0) };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.08, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.59, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.02, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

            // Header
            ImgHeaderBG = new Image
            {
                Source = "PopupHeaderBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            contentGrid.Children.Add(ImgHeaderBG, 0, 5, 0, 1);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromHex("#B9B9B9"),
                Text = "Club Data",
                FontSize = 20
            };
            contentGrid.Children.Add(titleLabel, 0, 5, 0, 1);

            ImgClosePopup = new Image
            {
                Source = "PopupClose1",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5)
            };
            AddTapHandler(ImgClosePopup, OnBtnClosePopup);
            contentGrid.Children.Add(ImgClosePopup, 2, 5, 0, 1);

            ImgExport = new Image
            {
                Source = "Icon_Excel",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5)
            };
            AddTapHandler(ImgExport, OnBtnExportPopup);
            contentGrid.Children.Add(ImgExport, 0, 3, 0, 1);

            // Date navigation
            ImgArrowPrev_Dis = new Image
            {
                Source = "IconArrowPrevious_Dis",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(15),
                Scale = 0.5
            };
            contentGrid.Children.Add(ImgArrowPrev_Dis, 1, 1);

            ImgArrowNext_Dis = new Image
            {
                Source = "IconArrowNext_Dis",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(15),
                Scale = 0.5
            };
            contentGrid.Children.Add(ImgArrowNext_Dis, 3, 1);

            ImgArrowPrev = new Image
            {
                Source = "IconArrowPrevious",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(15),
                Scale = 0.7
            };
            AddTapHandler(ImgArrowPrev, OnShowPrevDate);
            contentGrid.Children.Add(ImgArrowPrev, 1, 1);

            ImgArrowNext = new Image
            {
                Source = "IconArrowNext",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(15),
                Scale = 0.7
            };
            AddTapHandler(ImgArrowNext, OnShowNextDate);
            contentGrid.Children.Add(ImgArrowNext, 3, 1);

            lblFromDate = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            lblFromDate.SetBinding(Label.TextProperty, "CD_FromDate");
            contentGrid.Children.Add(lblFromDate, 1, 3, 1, 2);

            var dateSeparatorLabel = new Label
            {
                Text = "-",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            contentGrid.Children.Add(dateSeparatorLabel, 1, 4, 1, 2);

            lblToDate = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            lblToDate.SetBinding(Label.TextProperty, "CD_ToDate");
            contentGrid.Children.Add(lblToDate, 2, 4, 1, 2);

            // Period tabs
            var tabsBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            tabsBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonMenuBG");
            contentGrid.Children.Add(tabsBackground, 1, 4, 2, 3);

            var selectTabBox = new BoxView
            {
                BackgroundColor = Color.FromHex("#363E4E"),
                Margin = new Thickness(3, 3, 1, 3),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AddTapHandler(selectTabBox, OnShowCalendar);
            contentGrid.Children.Add(selectTabBox, 1, 2);

            var yesterdayTabBox = new BoxView
            {
                BackgroundColor = Color.FromHex("#363E4E"),
                Margin = new Thickness(0, 3, 0, 3),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AddTapHandler(yesterdayTabBox, OnYesterdayClick);
            contentGrid.Children.Add(yesterdayTabBox, 2, 2);

            var lastWeekTabBox = new BoxView
            {
                BackgroundColor = Color.FromHex("#363E4E"),
                Margin = new Thickness(1, 3, 3, 3),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AddTapHandler(lastWeekTabBox, OnLastWeekClick);
            contentGrid.Children.Add(lastWeekTabBox, 3, 2);

            lblSelectTab = new Label
            {
                Text = "Select",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(3, 3, 1, 3)
            };
            AddTapHandler(lblSelectTab, OnShowCalendar);
            contentGrid.Children.Add(lblSelectTab, 1, 2);

            ImgArrowDown = new Image
            {
                Source = "IconDownArrow",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(15, 15, 10, 15)
            };
            AddTapHandler(ImgArrowDown, OnShowCalendar);
            contentGrid.Children.Add(ImgArrowDown, 1, 2);

            lblYesterdayTab = new Label
            {
                Text = "Yesterday",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(1, 3, 1, 3)
            };
            AddTapHandler(lblYesterdayTab, OnYesterdayClick);
            contentGrid.Children.Add(lblYesterdayTab, 2, 2);

            lblLastWeekTab = new Label
            {
                Text = "Last 7 days",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(1, 3, 3, 3)
            };
            AddTapHandler(lblLastWeekTab, OnLastWeekClick);
            contentGrid.Children.Add(lblLastWeekTab, 3, 2);

            // Totals
            var totalsBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#191819"),
                CornerRadius = 0,
                BorderColor = Color.FromHex("#191821"),
                BorderThickness = 1
            };
            contentGrid.Children.Add(totalsBackground, 1, 4, 3, 5);

            lblGames = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = 16
            };
            lblGames.SetBinding(Label.TextProperty, "CD_GameCount");
            contentGrid.Children.Add(lblGames, 1, 3);

            lblRake = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = 16
            };
            lblRake.SetBinding(Label.TextProperty, "CD_TotalRake");
            contentGrid.Children.Add(lblRake, 2, 3);

            lblHands = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = 16
            };
            lblHands.SetBinding(Label.TextProperty, "CD_HandsCount");
            contentGrid.Children.Add(lblHands, 3, 3);

            var gamesCaption = new Label
            {
                Text = "Games",
                TextColor = Color.FromHex("#7B7994"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                FontSize = 12
            };
            contentGrid.Children.Add(gamesCaption, 1, 4);

            var rakeCaption = new Label
            {
                Text = "Rake",
                TextColor = Color.FromHex("#7B7994"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                FontSize = 12
            };
            contentGrid.Children.Add(rakeCaption, 2, 4);

            var handsCaption = new Label
            {
                Text = "Hands",
                TextColor = Color.FromHex("#7B7994"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                FontSize = 12
            };
            contentGrid.Children.Add(handsCaption, 3, 4);

            var firstDivider = new Image
            {
                Source = "ImageDivider1",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            contentGrid.Children.Add(firstDivider, 1, 3, 3, 5);

            var secondDivider = new Image
            {
                Source = "ImageDivider1",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            contentGrid.Children.Add(secondDivider, 2, 4, 3, 5);

            var totalsSeparator = new RoundedBox
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(8, 0, 8, 0),
                BackgroundColor = Color.FromHex("#2A3243"),
                CornerRadius = 0
            };
            contentGrid.Children.Add(totalsSeparator, 0, 5, 4, 5);

            // Empty state
            var emptyGrid = new Grid { Padding = new Thickness(0), RowSpacing = 0 };
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            var noDataLabel = new Label
            {
                Text = "No Data",
                TextColor = Color.FromHex("#5C6478"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Opacity = 0.3
            };
            emptyGrid.Children.Add(noDataLabel, 0, 1);

            FrmEmpty = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false,
                Content = emptyGrid
            };
            contentGrid.Children.Add(FrmEmpty, 1, 4, 5, 6);

            // Hand details
            HandDetailsList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.FromHex("#435468"),
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(new HandDetailsTemplateLoader { root = this }.LoadDataTemplate)
            };
            HandDetailsList.ItemTapped += Tapped_HandDetails;

            FrmClubData = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 5, 5, 0),
                Content = HandDetailsList
            };
            contentGrid.Children.Add(FrmClubData, 1, 4, 5, 6);

            // Calendar
            CalendarCtrl = new XamForms.Controls.Calendar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DatesBackgroundColor = Color.FromHex("#212029"),
                DatesTextColor = Color.White,
                DatesFontSize = 10,
                BorderWidth = 0,
                BorderColor = Color.FromHex("#212029"),
                WeekdaysTextColor = Color.White,
                WeekdaysBackgroundColor = Color.FromHex("#212029"),
                WeekdaysFontSize = 12,
                Padding = new Thickness(0),
                DatesBackgroundColorOutsideMonth = Color.FromHex("#212029"),
                TitleLabelTextColor = Color.White,
                TitleLabelFontSize = 14,
                SelectedFontSize = 14,
                SelectedBorderWidth = 2,
                SelectedBorderColor = Color.FromHex("#10528F"),
                SelectedTextColor = Color.FromHex("#CEBE63"),
                TitleLeftArrowTextColor = Color.FromHex("#10528F"),
                TitleRightArrowTextColor = Color.FromHex("#10528F"),
                DisableDatesLimitToMaxMinRange = true,
                DisabledBackgroundColor = Color.Transparent,
                DisabledBorderWidth = 0,
                DisabledBorderColor = Color.Transparent,
                DisabledFontSize = 10,
                DisabledTextColor = Color.FromHex("#636563"),
                DatesTextColorOutsideMonth = Color.FromHex("#636563")
            };

            FrmCalendar = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#212029"),
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 0, 5, 0),
                IsVisible = false,
                Content = CalendarCtrl
            };
            contentGrid.Children.Add(FrmCalendar, 0, 5, 5, 6);

            var contentFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                CornerRadius = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                Content = contentGrid
            };
            outerGrid.Children.Add(contentFrame, 1, 1);

            var mainLayout = new RelativeLayout();
            mainLayout.Children.Add(outerGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            var stackLayout = new StackLayout();
            stackLayout.Children.Add(mainLayout);

            Content = new ScrollView { Content = stackLayout };
        }

        /// <summary>
        /// Each view gets its own recognizer. Because box, label and arrow share a handler, tapping
        /// any of them does the same thing.
        /// </summary>
        static void AddTapHandler(View view, EventHandler handler)
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += handler;
            view.GestureRecognizers.Add(tapGesture);
        }
        #endregion

        #region Events & Controls events

        async void OnBtnClosePopup(object sender, EventArgs e)
        {
            // The list is made visible again before the popup closes.
            FrmClubData.IsVisible = true;
            HandDetailsList.IsVisible = true;
            await PopupNavigation.PopAsync();
        }

        void OnShowCalendar(object sender, EventArgs e)
        {
            // The calendar takes the list's cell. FrmEmpty is left as it was.
            FrmClubData.IsVisible = false;
            HandDetailsList.IsVisible = false;
            FrmCalendar.IsVisible = true;
            CalendarCtrl.CalendarMode = XamForms.Controls.CalendarMode.Date;
            AdjustLastWeek();
        }

        void OnShowPrevDate(object sender, EventArgs e)
        {
            // The arrows page the calendar only and do not change vm's range.
            CalendarCtrl.PagePrevCommand.Execute(null);
        }

        void OnShowNextDate(object sender, EventArgs e)
        {
            CalendarCtrl.PageNextCommand.Execute(null);
        }

        void OnYesterdayClick(object sender, EventArgs e)
        {
            CalendarCtrl.CmdYesterDay.Execute(null);
            FrmCalendar.IsVisible = false;
            FrmClubData.IsVisible = true;
            HandDetailsList.IsVisible = true;
            // The panels are switched first, so the list is showing while the reload runs.
            SetRange(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
        }

        void OnLastWeekClick(object sender, EventArgs e)
        {
            CalendarCtrl.CmdLastWeek.Execute(null);
            FrmCalendar.IsVisible = false;
            FrmClubData.IsVisible = true;
            HandDetailsList.IsVisible = true;
            AdjustLastWeek();
            SetRange(DateTime.Today.AddDays(-7), DateTime.Today);
        }

        async void Tapped_HandDetails(Object sender, ItemTappedEventArgs e)
        {
            // A hand row opens that table's game data for the same dates.
            if (e.Item is Garmerel.Models.ClubHandsDataDetails hand)
            {
                vm.GD_TableId = hand.TableID;
                // Because vm is shared, ClubGameData sees the same club and dates plus the tapped
                // table's ID.
                await PopupNavigation.PushAsync(new ClubGameData(vm));
            }
        }

        void AdjustLastWeek()
        {
            // Selection styling is applied only when the last-week tab has the selection colour
            // and the calendar's month title is neither null nor empty.
            if (lblLastWeekTab.BackgroundColor == ColorUtils.TabSelectionColor)
            {
                var monthtitle = "";

                if ((monthtitle = CalendarCtrl.g_CMonth) != null)
                {
                    if (monthtitle != "")
                    {
                        CalendarCtrl.SelectedFontSize = 14;
                        CalendarCtrl.BorderWidth = 2;
                        CalendarCtrl.SelectedBorderColor = ColorUtils.DetailSeparatorColor;
                        CalendarCtrl.SelectedTextColor = Color.AntiqueWhite;
                    }
                }
            }
        }
        #endregion
    }
}
