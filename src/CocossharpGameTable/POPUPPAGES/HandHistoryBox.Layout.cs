/*
 * Builds the hand-history popup in code: a dark panel at 70% width, with a transparent strip
 * beside it that closes the popup when tapped.
 */
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
using Garmerel.Views.ActionButton;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBox : PopupPage
    {
        /// <summary>
        /// Both detail views share panel row 1 and both buttons share row 2; only the last-hand
        /// view and the Hand History button start visible.
        /// </summary>
        private void InitializeComponent()
        {
            var cardConverter = new CardConverter();
            Resources = new ResourceDictionary();
            Resources.Add("cardConverter", cardConverter);

            Title = "Hand History";
            CloseWhenBackgroundIsClicked = false;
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

            var rootLayout = new RelativeLayout();

            var mainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            // Transparent area beside the panel; tapping it closes the popup.
            var closeArea = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            closeArea.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            closeArea.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            closeArea.SetValue(RoundedBox.BorderThicknessProperty, 0);
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            closeArea.GestureRecognizers.Add(closeTap);
            mainGrid.Children.Add(closeArea, 1, 0);

            var panelBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#292D33")
            };
            panelBackground.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            panelBackground.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            panelBackground.SetValue(RoundedBox.BorderThicknessProperty, 0);
            mainGrid.Children.Add(panelBackground, 0, 0);

            var panelGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(7, GridUnitType.Star) });
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });
            panelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#212029")
            };
            headerBackground.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            headerBackground.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            headerBackground.SetValue(RoundedBox.BorderThicknessProperty, 0);
            panelGrid.Children.Add(headerBackground, 0, 0);

            var titleLabel = new Label
            {
                Text = "Hand Details",
                TextColor = Color.White,
                FontSize = 15,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 0)
            };
            panelGrid.Children.Add(titleLabel, 0, 0);

            OnClickHandHistoryImage = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            OnClickHandHistoryImage.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            OnClickHandHistoryImage.SetValue(SubmitImage.LabelTextProperty, "Hand History");
            OnClickHandHistoryImage.SetValue(SubmitImage.RegularScaleProperty, 0.8);
            OnClickHandHistoryImage.SetValue(SubmitImage.PressedScaleProperty, 0.7);
            OnClickHandHistoryImage.Completed += OnClickHandHistory;
            panelGrid.Children.Add(OnClickHandHistoryImage, 0, 2);

            OnClickReturnImage = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            OnClickReturnImage.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            OnClickReturnImage.SetValue(SubmitImage.LabelTextProperty, "Last Hand");
            OnClickReturnImage.SetValue(SubmitImage.RegularScaleProperty, 0.8);
            OnClickReturnImage.SetValue(SubmitImage.PressedScaleProperty, 0.7);
            OnClickReturnImage.Completed += OnClickReturn;
            OnClickReturnImage.IsVisible = false;
            panelGrid.Children.Add(OnClickReturnImage, 0, 2);

            // Details of the last hand
            LastHandDetails = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = true
            };

            LastHandDetailsGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            RelativeLayout.SetWidthConstraint(LastHandDetailsGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(LastHandDetailsGrid, Constraint.RelativeToParent(parent => parent.Height));
            LastHandDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
            LastHandDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35, GridUnitType.Star) });
            LastHandDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            ImgHandCardBg = new Image
            {
                Source = "HandCardsBG",
                IsVisible = false,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(5, 5, 5, 5)
            };
            LastHandDetailsGrid.Children.Add(ImgHandCardBg, 0, 10, 0, 2);

            // The player's own cards
            var myCardImage1 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(2, 20, -2, -20)
            };
            myCardImage1.SetBinding(Image.SourceProperty, "MyCard1");
            LastHandDetailsGrid.Children.Add(myCardImage1, 1, 0);

            var myCardImage2 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(13, 20, -13, -20),
                IsVisible = true
            };
            myCardImage2.SetBinding(Image.SourceProperty, "MyCard2");
            LastHandDetailsGrid.Children.Add(myCardImage2, 1, 0);

            var myCardImage3 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(23, 20, -23, -20),
                IsVisible = true
            };
            myCardImage3.SetBinding(Image.SourceProperty, "MyCard3");
            LastHandDetailsGrid.Children.Add(myCardImage3, 1, 0);

            var myCardImage4 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(3.5, 20, -3.5, -20)
            };
            myCardImage4.SetBinding(Image.SourceProperty, "MyCard4");
            LastHandDetailsGrid.Children.Add(myCardImage4, 2, 0);

            // The open cards on the table
            var openCardImage1 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, -20)
            };
            openCardImage1.SetBinding(Image.SourceProperty, new Binding("OpenCard1", converter: cardConverter));
            LastHandDetailsGrid.Children.Add(openCardImage1, 4, 0);

            var openCardImage2 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, -20)
            };
            openCardImage2.SetBinding(Image.SourceProperty, new Binding("OpenCard2", converter: cardConverter));
            LastHandDetailsGrid.Children.Add(openCardImage2, 5, 0);

            var openCardImage3 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, -20)
            };
            openCardImage3.SetBinding(Image.SourceProperty, new Binding("OpenCard3", converter: cardConverter));
            LastHandDetailsGrid.Children.Add(openCardImage3, 6, 0);

            var openCardImage4 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, -20)
            };
            openCardImage4.SetBinding(Image.SourceProperty, new Binding("OpenCard4", converter: cardConverter));
            LastHandDetailsGrid.Children.Add(openCardImage4, 7, 0);

            var openCardImage5 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, -20)
            };
            openCardImage5.SetBinding(Image.SourceProperty, new Binding("OpenCard5", converter: cardConverter));
            LastHandDetailsGrid.Children.Add(openCardImage5, 8, 0);

            var handNumberLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 5, 0, 0)
            };
            handNumberLabel.SetBinding(Label.TextProperty, new Binding("HandNumber", stringFormat: "Hands ID: {0}"));
            LastHandDetailsGrid.Children.Add(handNumberLabel, 0, 10, 0, 1);

            var playerNameLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 5, 0, -5)
            };
            playerNameLabel.SetBinding(Label.TextProperty, "PlayerName");
            LastHandDetailsGrid.Children.Add(playerNameLabel, 0, 6, 0, 1);

            var centerInfoLabel = new Label
            {
                Text = "",
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center
            };
            LastHandDetailsGrid.Children.Add(centerInfoLabel, 0, 10, 0, 1);

            var rightInfoLabel = new Label
            {
                Text = "",
                TextColor = Color.FromHex("#F56360"),
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 0)
            };
            LastHandDetailsGrid.Children.Add(rightInfoLabel, 0, 10, 0, 1);

            var lastHandListFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };

            LastHandDetailsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                Margin = new Thickness(0, 0, 0, 10)
            };
            var lastHandTemplateLoader = new PlayerRowTemplate { root = this };
            var lastHandTemplate = new DataTemplate(lastHandTemplateLoader.LoadDataTemplate);
            lastHandTemplateLoader.parentValues = new object[]
            {
                lastHandTemplate, LastHandDetailsListView, lastHandListFrame, LastHandDetailsGrid,
                LastHandDetails, panelGrid, mainGrid, rootLayout, this
            };
            LastHandDetailsListView.ItemTemplate = lastHandTemplate;
            lastHandListFrame.Content = LastHandDetailsListView;
            LastHandDetailsGrid.Children.Add(lastHandListFrame, 0, 10, 1, 3);

            LastHandDetails.Content = LastHandDetailsGrid;
            panelGrid.Children.Add(LastHandDetails, 0, 1);

            // List of earlier hands
            HandHistoryList = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = false
            };

            HandHistoryListGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            RelativeLayout.SetWidthConstraint(HandHistoryListGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(HandHistoryListGrid, Constraint.RelativeToParent(parent => parent.Height));

            HandHistoryListview = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                Margin = new Thickness(0, 0, 0, 10)
            };
            HandHistoryListview.ItemTapped += HandHistoryListview_ItemTapped;
            var handHistoryTemplateLoader = new pu { root = this };
            var handHistoryTemplate = new DataTemplate(handHistoryTemplateLoader.LoadDataTemplate);
            handHistoryTemplateLoader.parentValues = new object[]
            {
                handHistoryTemplate, HandHistoryListview, HandHistoryListGrid, HandHistoryList,
                panelGrid, mainGrid, rootLayout, this
            };
            HandHistoryListview.ItemTemplate = handHistoryTemplate;
            HandHistoryListGrid.Children.Add(HandHistoryListview);

            HandHistoryList.Content = HandHistoryListGrid;
            panelGrid.Children.Add(HandHistoryList, 0, 1);

            mainGrid.Children.Add(panelGrid, 0, 0);
            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }
    }
}
