/*
 * Builds the hand-details popup in code: tapping the right 30% closes it, while the left panel
 * stacks a last-hand list above a hidden hand-history list.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.ActionButton;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES {
    public partial class PlayerHandHistory : global::Rg.Plugins.Popup.Pages.PopupPage {

        /// <summary>
        /// The start-date converter is both registered as a resource and passed directly to the
        /// start-time label's binding.
        /// </summary>
        private void InitializeComponent() {
            var handHistoryStartDate = new HandHistoryStartDate();
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("cardConverter", new CardConverter());
            resources.Add("intToBool", new IntToBoolConverter());
            resources.Add("ShowdownUser", new ShowdownView());
            resources.Add("HHGameStatus", new HandHistoryGameStatus());
            resources.Add("HHFaceCards", new HandHistoryFaceCards());
            resources.Add("HHPlayerPosition", new HandHistoryPlayerPosition());
            resources.Add("HHPlayerAction", new HandHistoryPlayerAction());
            resources.Add("HHHidePreflop", new HandHistoryHidePreflop());
            resources.Add("HHStartDate", handHistoryStartDate);
            resources.Add("doubleToStringConverter", new DoubleToStringConverter());

            CloseWhenBackgroundIsClicked = false;
            BackgroundColor = new Color(0.027450980618596077, 0.0313725508749485, 0.03921568766236305, 0.6000000238418579);

            Animation = new ScaleAnimation {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1d,
                ScaleOut = 1d,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var scrollView = new ScrollView();
            var relativeLayout = new RelativeLayout();

            var rootGrid = new Grid {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            RelativeLayout.SetHeightConstraint(rootGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(rootGrid, Constraint.RelativeToParent(parent => parent.Width));
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var closeArea = new RoundedBox {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(closeArea, 0);
            Grid.SetColumn(closeArea, 1);
            closeArea.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            closeArea.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            closeArea.SetValue(RoundedBox.BorderThicknessProperty, 0);
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            closeArea.GestureRecognizers.Add(closeTap);
            rootGrid.Children.Add(closeArea);

            var panelBackground = new RoundedBox {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = new Color(0.16078431904315948, 0.1764705926179886, 0.20000000298023224, 1d)
            };
            Grid.SetRow(panelBackground, 0);
            Grid.SetColumn(panelBackground, 0);
            panelBackground.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            panelBackground.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            panelBackground.SetValue(RoundedBox.BorderThicknessProperty, 0);
            rootGrid.Children.Add(panelBackground);

            var contentGrid = new Grid {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(contentGrid, 0);
            Grid.SetColumn(contentGrid, 0);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(7, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new RoundedBox {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = new Color(0.12941177189350128, 0.125490203499794, 0.16078431904315948, 1d)
            };
            Grid.SetRow(headerBackground, 0);
            Grid.SetColumn(headerBackground, 0);
            headerBackground.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            headerBackground.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            headerBackground.SetValue(RoundedBox.BorderThicknessProperty, 0);
            contentGrid.Children.Add(headerBackground);

            var titleLabel = new Label {
                Text = "Hand Details",
                TextColor = Color.White,
                FontSize = 15d,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0d, 10d, 0d, 0d)
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);
            contentGrid.Children.Add(titleLabel);

            OnClickHandHistoryImage = new SubmitImage {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(OnClickHandHistoryImage, 2);
            Grid.SetColumn(OnClickHandHistoryImage, 0);
            OnClickHandHistoryImage.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            OnClickHandHistoryImage.SetValue(SubmitImage.LabelTextProperty, "Hand History");
            OnClickHandHistoryImage.SetValue(SubmitImage.RegularScaleProperty, 0.8d);
            OnClickHandHistoryImage.SetValue(SubmitImage.PressedScaleProperty, 0.7d);
            OnClickHandHistoryImage.Completed += OnClickHandHistory;
            contentGrid.Children.Add(OnClickHandHistoryImage);

            OnClickReturnImage = new SubmitImage {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(OnClickReturnImage, 2);
            Grid.SetColumn(OnClickReturnImage, 0);
            OnClickReturnImage.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            OnClickReturnImage.SetValue(SubmitImage.LabelTextProperty, "Last Hand");
            OnClickReturnImage.SetValue(SubmitImage.RegularScaleProperty, 0.8d);
            OnClickReturnImage.SetValue(SubmitImage.PressedScaleProperty, 0.7d);
            OnClickReturnImage.Completed += OnClickReturn;
            OnClickReturnImage.IsVisible = false;
            contentGrid.Children.Add(OnClickReturnImage);

            LastHandDetails = new Frame {
                Padding = new Thickness(0d),
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = true
            };
            Grid.SetRow(LastHandDetails, 1);
            Grid.SetColumn(LastHandDetails, 0);

            var handDetailsGrid = new Grid {
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            RelativeLayout.SetWidthConstraint(handDetailsGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(handDetailsGrid, Constraint.RelativeToParent(parent => parent.Height));
            handDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            handDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            handDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            handDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90, GridUnitType.Star) });

            var handInfoBackground = new BoxView {
                BackgroundColor = new Color(0.14901961386203766, 0.14901961386203766, 0.19607843458652496, 1d)
            };
            Grid.SetRow(handInfoBackground, 0);
            Grid.SetColumn(handInfoBackground, 0);
            Grid.SetColumnSpan(handInfoBackground, 2);
            handDetailsGrid.Children.Add(handInfoBackground);

            double smallFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            lblHandStartTime = new Label {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = smallFontSize,
                Margin = new Thickness(5d, 0d, 0d, 0d)
            };
            Grid.SetRow(lblHandStartTime, 0);
            Grid.SetColumn(lblHandStartTime, 0);
            lblHandStartTime.SetBinding(Label.TextProperty, new Binding("HHCurentHandStartDate", converter: handHistoryStartDate));
            handDetailsGrid.Children.Add(lblHandStartTime);

            lblHandNumber = new Label {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = smallFontSize,
                Margin = new Thickness(5d, 0d, 0d, 0d)
            };
            Grid.SetRow(lblHandNumber, 0);
            Grid.SetColumn(lblHandNumber, 0);
            lblHandNumber.SetBinding(Label.TextProperty, new Binding("HHCurentHandNo", stringFormat: "Hand Id : {0}"));
            handDetailsGrid.Children.Add(lblHandNumber);

            ImgBlinds = new Image {
                Source = ImageSource.FromFile("icontopup"),
                Scale = 0.5d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(-15d, 0d, 5d, 0d)
            };
            Grid.SetRow(ImgBlinds, 0);
            Grid.SetColumn(ImgBlinds, 1);
            handDetailsGrid.Children.Add(ImgBlinds);

            lblHandBlinds = new Label {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = smallFontSize,
                Margin = new Thickness(25d, 0d, 0d, 0d)
            };
            Grid.SetRow(lblHandBlinds, 0);
            Grid.SetColumn(lblHandBlinds, 1);
            lblHandBlinds.SetBinding(Label.TextProperty, new Binding("HHCurentHandBlinds"));
            handDetailsGrid.Children.Add(lblHandBlinds);

            LastHandDetailsListView = new ListView {
                HasUnevenRows = true,
                BackgroundColor = new Color(0.12156862765550613, 0.12156862765550613, 0.16078431904315948, 1d),
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(LastHandDetailsListView, 1);
            Grid.SetColumn(LastHandDetailsListView, 0);
            Grid.SetColumnSpan(LastHandDetailsListView, 2);
            var lastHandTemplateParents = new object[] {
                null,
                LastHandDetailsListView,
                handDetailsGrid,
                LastHandDetails,
                contentGrid,
                rootGrid,
                relativeLayout,
                scrollView,
                this
            };
            var lastHandTemplateLoader = new RoundRowTemplate {
                parentValues = lastHandTemplateParents,
                root = this
            };
            var lastHandTemplate = new DataTemplate(lastHandTemplateLoader.LoadDataTemplate);
            lastHandTemplateParents[0] = lastHandTemplate;
            LastHandDetailsListView.ItemTemplate = lastHandTemplate;
            handDetailsGrid.Children.Add(LastHandDetailsListView);

            LastHandDetails.Content = handDetailsGrid;
            contentGrid.Children.Add(LastHandDetails);

            HandHistoryList = new Frame {
                Padding = new Thickness(0d),
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = false
            };
            Grid.SetRow(HandHistoryList, 1);
            Grid.SetColumn(HandHistoryList, 0);

            HandHistoryListGrid = new Grid {
                ColumnSpacing = 0d,
                RowSpacing = 0d,
                Padding = new Thickness(0d)
            };
            RelativeLayout.SetWidthConstraint(HandHistoryListGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(HandHistoryListGrid, Constraint.RelativeToParent(parent => parent.Height));

            HandHistoryListview = new ListView(ListViewCachingStrategy.RecycleElement) {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                Margin = new Thickness(0d, 0d, 0d, 10d)
            };
            HandHistoryListview.ItemTapped += HandHistoryListview_ItemTapped;
            var handHistoryTemplateParents = new object[] {
                null,
                HandHistoryListview,
                HandHistoryListGrid,
                HandHistoryList,
                contentGrid,
                rootGrid,
                relativeLayout,
                scrollView,
                this
            };
            var handHistoryTemplateLoader = new HandHistoryCellTemplate(this);
            var handHistoryTemplate = new DataTemplate(handHistoryTemplateLoader.LoadDataTemplate);
            handHistoryTemplateParents[0] = handHistoryTemplate;
            HandHistoryListview.ItemTemplate = handHistoryTemplate;
            HandHistoryListGrid.Children.Add(HandHistoryListview);

            HandHistoryList.Content = HandHistoryListGrid;
            contentGrid.Children.Add(HandHistoryList);

            rootGrid.Children.Add(contentGrid);
            ((System.Collections.Generic.ICollection<View>)relativeLayout.Children).Add(rootGrid);
            scrollView.Content = relativeLayout;
            Content = scrollView;
        }
    }
}
