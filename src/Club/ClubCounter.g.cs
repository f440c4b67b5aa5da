using System;
using Xamarin.Forms;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Garmerel.NativeControls;
using Garmerel.Views.ActionButton;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Club
{
    public partial class ClubCounter : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region Layout

        /// <summary>
        /// These fields are assigned only in InitializeComponent, so any method that uses them must
        /// run after the constructor.
        /// </summary>
        private Image ImgHeaderBG;
        private Image ImgClosePopup;
        private Image ImgTradeTabBG;
        private Image ImgSendVIPTabBG;
        private Image ImgTradeRecordTabBG;
        private Label lblTradeTab;
        private Label lblSendVIPTab;
        private Label lblTradeRecordTab;
        private Frame FrmEmpty;
        private Frame FrmTradeList;
        private NativeEntry SearchTradeUserName;
        private Image ImgSerachMember;
        private Frame FrmTradeTab;
        private ListView ListTradeTab;
        private AbsoluteLayout PageLoderParent;
        private ActivityIndicator PageLoder;
        private Frame FrmSendVIPList;
        private NativeEntry SearchVIPUserName;
        private ListView ListSendVIPTab;
        private Frame FrmTradeRecordList;
        private NativeEntry SearchTradeRecordUserName;
        private ListView ListTradeRecordTab;
        private Image ImgFooterBG;
        private SubmitImage ImgSendOut;
        private SubmitImage ImgClaimBack;
        private SubmitImage ImgSendVIP;

        //<summary>Builds the popup layout</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private void InitializeComponent()
        {
            var doubleToStringConverter = new GameDetailsDoubleToStringConverter();
            Resources = new ResourceDictionary
            {
                { "inverseBooleanConverter", new InverseBooleanConverter() },
                { "SetProfileImage", new ProfileImageFromURL() },
                { "CheckboxImageConverter", new BooleanToStringConverterForCheckbox() },
                { "LocalDateTimeConverter", new UTCDateTimeToDeviceDateTimeConverter() },
                { "doubleToStringConverter", doubleToStringConverter }
            };

            CloseWhenBackgroundIsClicked = false;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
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

            //Outer grid
            var mainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var popupBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3
            };
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
            mainGrid.Children.Add(popupBackground, 1, 1);

            var contentFrame = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                CornerRadius = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false
            };

            //Popup content grid
            var contentGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = 0 };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(85, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.13, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.46, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.23, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.23, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.46, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.13, GridUnitType.Star) });

            //Header
            ImgHeaderBG = new Image
            {
                Source = "PopupHeaderBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            contentGrid.Children.Add(ImgHeaderBG, 0, 6, 0, 1);

            var lblTitle = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromRgb(185, 185, 185),
                Text = "Counter",
                FontSize = 20
            };
            contentGrid.Children.Add(lblTitle, 0, 6, 0, 1);

            ImgClosePopup = new Image
            {
                Source = "PopupClose1",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5)
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            contentGrid.Children.Add(ImgClosePopup, 0, 6, 0, 1);

            //Tabs
            var menuBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            menuBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonMenuBG");
            contentGrid.Children.Add(menuBackground, 1, 5, 1, 2);

            var subMenuBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5, 5, 5)
            };
            subMenuBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonSubMenuBG");
            contentGrid.Children.Add(subMenuBackground, 1, 5, 1, 2);

            ImgTradeTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(8, 8, 0, 8) };
            contentGrid.Children.Add(ImgTradeTabBG, 1, 1);

            ImgSendVIPTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(0, 8, 0, 8) };
            contentGrid.Children.Add(ImgSendVIPTabBG, 2, 4, 1, 2);

            ImgTradeRecordTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(0, 8, 8, 8) };
            contentGrid.Children.Add(ImgTradeRecordTabBG, 4, 1);

            lblTradeTab = new Label
            {
                Text = "Trade",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 5, 0, 5)
            };
            var tradeTabTap = new TapGestureRecognizer();
            tradeTabTap.Tapped += OnTradeTab;
            lblTradeTab.GestureRecognizers.Add(tradeTabTap);
            contentGrid.Children.Add(lblTradeTab, 1, 1);

            lblSendVIPTab = new Label
            {
                Text = "Send VIP",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 5, 0, 5)
            };
            var sendVIPTabTap = new TapGestureRecognizer();
            sendVIPTabTap.Tapped += OnSendVIPTab;
            lblSendVIPTab.GestureRecognizers.Add(sendVIPTabTap);
            contentGrid.Children.Add(lblSendVIPTab, 2, 4, 1, 2);

            lblTradeRecordTab = new Label
            {
                Text = "Records",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 5, 5, 5)
            };
            var tradeRecordTabTap = new TapGestureRecognizer();
            tradeRecordTabTap.Tapped += OnTradeRecordTab;
            lblTradeRecordTab.GestureRecognizers.Add(tradeRecordTabTap);
            contentGrid.Children.Add(lblTradeRecordTab, 4, 1);

            //Empty message
            FrmEmpty = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            var emptyGrid = new Grid { Padding = 0, RowSpacing = 0 };
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = 30 });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            var lblEmpty = new Label
            {
                Text = "No messages",
                TextColor = Color.FromRgb(92, 100, 120),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Opacity = 0.3
            };
            emptyGrid.Children.Add(lblEmpty, 0, 1);
            FrmEmpty.Content = emptyGrid;
            contentGrid.Children.Add(FrmEmpty, 1, 5, 2, 3);

            //Trade list
            FrmTradeList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 5, 5, 0)
            };
            var tradeGrid = new Grid();
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });

            var lblChipsTitle = new Label { Text = "Chips Balance", VerticalOptions = LayoutOptions.Center };
            lblChipsTitle.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            tradeGrid.Children.Add(lblChipsTitle, 0, 3, 0, 1);

            var imgChipsField = new Image
            {
                Source = "ControlField2",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            var chipsFieldTap = new TapGestureRecognizer();
            chipsFieldTap.Tapped += OnAddClubChips;
            imgChipsField.GestureRecognizers.Add(chipsFieldTap);
            tradeGrid.Children.Add(imgChipsField, 1, 6, 0, 1);

            var lblChipsValue = new Label
            {
                TextColor = Color.White,
                FontSize = 11,
                Margin = new Thickness(3, 0, -3, 0),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            lblChipsValue.SetBinding(Label.TextProperty, new Binding("ClubCredit", converter: doubleToStringConverter, stringFormat: "{0:F2}"));
            var chipsValueTap = new TapGestureRecognizer();
            chipsValueTap.Tapped += OnAddClubChips;
            lblChipsValue.GestureRecognizers.Add(chipsValueTap);
            tradeGrid.Children.Add(lblChipsValue, 1, 6, 0, 1);

            var imgAddChips = new Image
            {
                Source = "BtnAdd",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.7,
                Margin = new Thickness(-5, 0, 5, 0)
            };
            imgAddChips.SetBinding(VisualElement.IsVisibleProperty, "IsMyClub");
            var addChipsTap = new TapGestureRecognizer();
            addChipsTap.Tapped += OnAddClubChips;
            imgAddChips.GestureRecognizers.Add(addChipsTap);
            tradeGrid.Children.Add(imgAddChips, 3, 0);

            SearchTradeUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchTradeUserName.SetBinding(Entry.TextProperty, "SearchTradeName");
            SearchTradeUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchTradeUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            tradeGrid.Children.Add(SearchTradeUserName, 0, 6, 1, 2);

            ImgSerachMember = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            tradeGrid.Children.Add(ImgSerachMember, 0, 1);

            var imgClearTrade = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearTrade.SetBinding(VisualElement.OpacityProperty, "IconTextCross");
            var clearTradeTap = new TapGestureRecognizer();
            clearTradeTap.Tapped += OnClearTextTrade;
            imgClearTrade.GestureRecognizers.Add(clearTradeTap);
            tradeGrid.Children.Add(imgClearTrade, 5, 1);

            var tradeListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            tradeListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            tradeGrid.Children.Add(tradeListBackground, 0, 6, 2, 3);

            FrmTradeTab = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Padding = new Thickness(0, 5, 0, 5)
            };
            ListTradeTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListTradeTab.ItemTapped += Handle_ItemTappedTradeList;
            ListTradeTab.ItemTemplate = new DataTemplate(new TradeRowTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            FrmTradeTab.Content = ListTradeTab;
            tradeGrid.Children.Add(FrmTradeTab, 0, 6, 2, 3);

            PageLoderParent = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false
            };
            PageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            PageLoderParent.Children.Add(PageLoder);
            tradeGrid.Children.Add(PageLoderParent, 0, 6, 2, 3);

            FrmTradeList.Content = tradeGrid;
            contentGrid.Children.Add(FrmTradeList, 1, 5, 2, 3);

            //Send VIP list
            FrmSendVIPList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 5, 5, 0)
            };
            var sendVIPGrid = new Grid();
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            sendVIPGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            sendVIPGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(88, GridUnitType.Star) });

            SearchVIPUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchVIPUserName.SetBinding(Entry.TextProperty, "SearchVIPName");
            SearchVIPUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchVIPUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            sendVIPGrid.Children.Add(SearchVIPUserName, 0, 3, 0, 1);

            var imgSearchVIP = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            sendVIPGrid.Children.Add(imgSearchVIP, 0, 0);

            var imgClearVIP = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearVIP.SetBinding(VisualElement.OpacityProperty, "IconTextCrossVIP");
            var clearVIPTap = new TapGestureRecognizer();
            clearVIPTap.Tapped += OnClearTextVIP;
            imgClearVIP.GestureRecognizers.Add(clearVIPTap);
            sendVIPGrid.Children.Add(imgClearVIP, 2, 0);

            var sendVIPListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            sendVIPListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            sendVIPGrid.Children.Add(sendVIPListBackground, 0, 3, 1, 2);

            var sendVIPListFrame = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Padding = new Thickness(0, 4, 0, 4)
            };
            ListSendVIPTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListSendVIPTab.ItemTapped += Handle_ItemTappedSendVIPList;
            ListSendVIPTab.ItemTemplate = new DataTemplate(new SendVipRowTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            sendVIPListFrame.Content = ListSendVIPTab;
            sendVIPGrid.Children.Add(sendVIPListFrame, 0, 3, 1, 2);

            FrmSendVIPList.Content = sendVIPGrid;
            contentGrid.Children.Add(FrmSendVIPList, 1, 5, 2, 3);

            //Trade record list
            FrmTradeRecordList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 2, 5, 10)
            };
            var tradeRecordGrid = new Grid();
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeRecordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            tradeRecordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(89, GridUnitType.Star) });

            SearchTradeRecordUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchTradeRecordUserName.SetBinding(Entry.TextProperty, "SearchTradeRecordName");
            SearchTradeRecordUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchTradeRecordUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            tradeRecordGrid.Children.Add(SearchTradeRecordUserName, 0, 3, 0, 1);

            var imgSearchTradeRecord = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            tradeRecordGrid.Children.Add(imgSearchTradeRecord, 0, 0);

            var imgClearTradeRecord = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearTradeRecord.SetBinding(VisualElement.OpacityProperty, "IconTextCrossTradeRec");
            var clearTradeRecordTap = new TapGestureRecognizer();
            clearTradeRecordTap.Tapped += OnClearTextTradeRecord;
            imgClearTradeRecord.GestureRecognizers.Add(clearTradeRecordTap);
            tradeRecordGrid.Children.Add(imgClearTradeRecord, 2, 0);

            var tradeRecordListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0,
                Margin = new Thickness(0, -3, 0, 0)
            };
            tradeRecordListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            tradeRecordGrid.Children.Add(tradeRecordListBackground, 0, 3, 1, 2);

            var tradeRecordListFrame = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(0, -3, 0, 0),
                Padding = new Thickness(0, 4, 0, 4)
            };
            ListTradeRecordTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListTradeRecordTab.ItemTemplate = new DataTemplate(new TradeRecordRowTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            tradeRecordListFrame.Content = ListTradeRecordTab;
            tradeRecordGrid.Children.Add(tradeRecordListFrame, 0, 3, 1, 2);

            FrmTradeRecordList.Content = tradeRecordGrid;
            contentGrid.Children.Add(FrmTradeRecordList, 1, 5, 2, 4);

            //Footer
            ImgFooterBG = new Image
            {
                Source = "PopupFooterBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            contentGrid.Children.Add(ImgFooterBG, 0, 6, 3, 4);

            ImgSendOut = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 3, 0)
            };
            ImgSendOut.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgSendOut.SetValue(SubmitImage.LabelTextProperty, "Send Out");
            ImgSendOut.SetValue(SubmitImage.RegularScaleProperty, 1d);
            ImgSendOut.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            ImgSendOut.Completed += OnSendOutClick;
            contentGrid.Children.Add(ImgSendOut, 1, 3, 3, 4);

            ImgClaimBack = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(3, 0, 0, 0)
            };
            ImgClaimBack.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgClaimBack.SetValue(SubmitImage.LabelTextProperty, "Claim Back");
            ImgClaimBack.SetValue(SubmitImage.RegularScaleProperty, 1d);
            ImgClaimBack.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            ImgClaimBack.Completed += OnClaimBackClick;
            contentGrid.Children.Add(ImgClaimBack, 3, 5, 3, 4);

            ImgSendVIP = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            ImgSendVIP.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgSendVIP.SetValue(SubmitImage.LabelTextProperty, "Send VIP");
            ImgSendVIP.SetValue(SubmitImage.RegularScaleProperty, 0.8);
            ImgSendVIP.SetValue(SubmitImage.PressedScaleProperty, 0.7);
            ImgSendVIP.Completed += OnSendVIPClick;
            contentGrid.Children.Add(ImgSendVIP, 1, 5, 3, 4);

            contentFrame.Content = contentGrid;
            mainGrid.Children.Add(contentFrame, 1, 1);

            var relativeLayout = new RelativeLayout();
            relativeLayout.Children.Add(mainGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = new ScrollView { Content = relativeLayout };
        }

        #endregion
    }
}
