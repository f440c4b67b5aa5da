/*
 * Builds the member details popup entirely in code. It has a dimmed backdrop that closes the popup
 * when tapped and a 200 ms centred scale animation. Inside is a 12-row, 6-column grid holding a
 * header, the avatar and name, a two-row statistics panel, an authority switch, manager and agent
 * radio rows and a delete row. Every data label binds by property path to the page's
 * BindingContext, and the authority switch sends its taps to a ChangeGrantAuthority command there.
 * Other taps go to event handlers through AddTapped. Paired images share a cell and switch by
 * opacity, and most role controls are enabled only while IsAuthorityEnable is true.
 */
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Club
{
    /// <summary>
    ///代码隐藏，展示某一俱乐部玩家状态和信息
    /// </summary>
    public partial class ClubOtherMemberDetails : PopupPage
    {
        // 是否授权，0-取消授权（不允许玩家提取佣金）， 1-授权
        int IsAllowSubmitComm = 1;

        // 是否同意玩家成为代理，0-否，1-是
        int IsAgent = 0;

        // 界面控件
        private Image ImgHeaderBG;
        private Image ImgClosePopup;
        private Image ImgAgentChart;
        private Image BG_PlayerAvatar;
        private NativeProfileImage PlayerAvatar;
        /// <summary>
        /// The name, ID and six statistic labels get their text only from bindings set up in
        /// InitializeComponent.
        /// </summary>
        private Label lblPlayerName;
        private Label lblIDPlayerName;
        private Label lblHands;
        private Label lblRake;
        private Label lblJackpot;
        private Label lblClaimBack;
        private Label lblBuyIn;
        private Label lblWinnings;
        /// <summary>
        /// The Off and On switch images share one cell, and only their opacity (1 or 0) decides
        /// which one shows. Both are bound to the same ChangeGrantAuthority command.
        /// </summary>
        private Image BtnGrantAuthorityOff;
        /// <summary>
        /// This image starts at opacity 0 while the Off image starts at 1, so the switch first
        /// shows Off.
        /// </summary>
        private Image BtnGrantAuthorityOn;
        /// <summary>
        /// The No and Yes radio images are stacked in one cell, with opacity 1 or 0 choosing the
        /// visible one, as with the authority switch.
        /// </summary>
        private Image ImgManagerNo;
        private Image ImgManagerYes;
        /// <summary>
        /// The agent radios follow the manager pattern one row lower. No starts at opacity 1 and
        /// Yes at 0, both sit in column 0, and both are raised by 10 units.
        /// </summary>
        private Image ImgAgentNo;
        private Image ImgAgentYes;
        private Image ImgAgent;
        private Image ImgDeleteMember;

        // 绑定
        public string SetProfileImage(string ImageSource)
        {
            // Only an exact empty string gets the default image. A null value is returned
            // unchanged.
            if (ImageSource == "")
            {
                // Fallback avatar file name used for an empty source.
                return "ProfileImage1.png";
            }
            else
            {
                return ImageSource;
            }
        }

        /// <summary>
        /// 构建界面布局
        /// </summary>
        private void InitializeComponent()
        {
            // 头像转换器资源
            Resources = new ResourceDictionary();
            Resources.Add("SetProfileImage", new ProfileImageFromURL());

            CloseWhenBackgroundIsClicked = true;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            Animation = new ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                ScaleIn = 1.0,
                ScaleOut = 1.0,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            // 外层网格
            var outerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9.0, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.9, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });

            var popupBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3
            };
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
            outerGrid.Children.Add(popupBackground, 1, 1);

            var frame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                CornerRadius = 0f,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false
            };

            // 内容网格
            var detailGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0) };
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.02, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.16, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.10, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.02, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.15, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.15, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.10, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.09, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.09, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.10, GridUnitType.Star) });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.02, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.8, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.3, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.0, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.3, GridUnitType.Star) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.0, GridUnitType.Star) });

            // 标题栏
            ImgHeaderBG = new Image
            {
                Source = "PopupHeaderBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            detailGrid.Children.Add(ImgHeaderBG, 0, 6, 0, 1);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromRgb(185, 185, 185),
                Text = "Member Details",
                FontSize = 20
            };
            detailGrid.Children.Add(titleLabel, 0, 6, 0, 1);

            ImgClosePopup = new Image
            {
                Source = "PopupClose1",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 7, 5, 0)
            };
            AddTapped(ImgClosePopup, OnBtnClosePopup);
            detailGrid.Children.Add(ImgClosePopup, 4, 6, 0, 1);

            ImgAgentChart = new Image
            {
                Source = "IconChart",
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Scale = 0.8
            };
            AddTapped(ImgAgentChart, OnAgentChartDetails);
            detailGrid.Children.Add(ImgAgentChart, 0, 0);

            // 头像和名称
            BG_PlayerAvatar = new Image
            {
                Source = "AvatarBg",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            detailGrid.Children.Add(BG_PlayerAvatar, 0, 6, 2, 3);

            PlayerAvatar = new NativeProfileImage();
            PlayerAvatar.SetBinding(Image.SourceProperty, new Binding("ImageSource", converter: (IValueConverter)Resources["SetProfileImage"]));
            detailGrid.Children.Add(PlayerAvatar, 0, 6, 2, 3);

            lblPlayerName = new Label
            {
                TextColor = Color.White,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 5, 0, 0)
            };
            lblPlayerName.SetBinding(Label.TextProperty, "PlayerName");
            detailGrid.Children.Add(lblPlayerName, 0, 6, 3, 4);

            lblIDPlayerName = new Label
            {
                TextColor = Color.FromRgb(173, 175, 174),
                FontSize = 10,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            lblIDPlayerName.SetBinding(Label.TextProperty, "PlayerNameAndId");
            detailGrid.Children.Add(lblIDPlayerName, 0, 6, 3, 4);

            // 统计数据区域
            var statsBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(25, 24, 25),
                CornerRadius = 0,
                BorderColor = Color.FromRgb(16, 20, 25),
                BorderThickness = 1,
                Margin = new Thickness(5)
            };
            detailGrid.Children.Add(statsBackground, 0, 6, 5, 7);

            lblHands = CreateValueLabel("MemberHands");
            detailGrid.Children.Add(lblHands, 0, 2, 5, 6);
            lblRake = CreateValueLabel("MemberRake");
            detailGrid.Children.Add(lblRake, 2, 4, 5, 6);
            lblJackpot = CreateValueLabel("MemberJackpot");
            detailGrid.Children.Add(lblJackpot, 4, 6, 5, 6);

            detailGrid.Children.Add(CreateCaptionLabel("Hands"), 0, 2, 5, 6);
            detailGrid.Children.Add(CreateCaptionLabel("Rake"), 2, 4, 5, 6);
            detailGrid.Children.Add(CreateCaptionLabel("Jackpot"), 4, 6, 5, 6);

            detailGrid.Children.Add(CreateDivider(), 0, 4, 5, 6);
            detailGrid.Children.Add(CreateDivider(), 2, 6, 5, 6);

            var statsLine = new RoundedBox
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 10, 0),
                BackgroundColor = Color.FromRgb(42, 50, 67),
                CornerRadius = 0
            };
            detailGrid.Children.Add(statsLine, 0, 6, 5, 7);

            lblClaimBack = CreateValueLabel("MemberClaimBack");
            detailGrid.Children.Add(lblClaimBack, 0, 2, 6, 7);
            lblBuyIn = CreateValueLabel("MemberBuyIn");
            detailGrid.Children.Add(lblBuyIn, 2, 4, 6, 7);
            lblWinnings = CreateValueLabel("MemberWinnings");
            detailGrid.Children.Add(lblWinnings, 4, 6, 6, 7);

            detailGrid.Children.Add(CreateCaptionLabel("Claim-Back"), 0, 2, 6, 7);
            detailGrid.Children.Add(CreateCaptionLabel("Buy-In"), 2, 4, 6, 7);
            detailGrid.Children.Add(CreateCaptionLabel("Winnings"), 4, 6, 6, 7);

            detailGrid.Children.Add(CreateDivider(), 0, 4, 6, 7);
            detailGrid.Children.Add(CreateDivider(), 2, 6, 6, 7);

            // 授权开关
            var authorityBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(25, 24, 25),
                CornerRadius = 0,
                BorderColor = Color.FromRgb(16, 20, 25),
                BorderThickness = 1,
                Margin = new Thickness(5, 0, 5, 3)
            };
            detailGrid.Children.Add(authorityBackground, 0, 6, 7, 8);

            var authorityLabel = new Label
            {
                Text = "Grant Authority",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16,
                Margin = new Thickness(25, 0, 0, 0)
            };
            detailGrid.Children.Add(authorityLabel, 0, 4, 7, 8);

            BtnGrantAuthorityOff = new Image
            {
                BackgroundColor = Color.Transparent,
                Source = "BtnOff",
                Opacity = 1,
                Scale = 0.6
            };
            var grantOffTap = new TapGestureRecognizer();
            grantOffTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeGrantAuthority");
            BtnGrantAuthorityOff.GestureRecognizers.Add(grantOffTap);
            detailGrid.Children.Add(BtnGrantAuthorityOff, 4, 6, 7, 8);

            BtnGrantAuthorityOn = new Image
            {
                BackgroundColor = Color.Transparent,
                Source = "BtnOn",
                Opacity = 0,
                Scale = 0.6
            };
            var grantOnTap = new TapGestureRecognizer();
            grantOnTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeGrantAuthority");
            BtnGrantAuthorityOn.GestureRecognizers.Add(grantOnTap);
            detailGrid.Children.Add(BtnGrantAuthorityOn, 4, 6, 7, 8);

            // 管理员/代理选项
            var roleBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(26, 22, 28),
                CornerRadius = 0,
                BorderColor = Color.FromRgb(16, 20, 25),
                BorderThickness = 1,
                Margin = new Thickness(5, 0, 5, 5)
            };
            detailGrid.Children.Add(roleBackground, 0, 6, 8, 10);

            var roleLine = new RoundedBox
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, -5, 10, 0),
                BackgroundColor = Color.FromRgb(41, 40, 49),
                CornerRadius = 0
            };
            detailGrid.Children.Add(roleLine, 0, 6, 8, 10);

            ImgManagerNo = CreateRadioImage("RadioBtn1", 1, new Thickness(0), false);
            AddTapped(ImgManagerNo, OnImageManager);
            detailGrid.Children.Add(ImgManagerNo, 0, 8);

            ImgManagerYes = CreateRadioImage("RadioBtn2", 0, new Thickness(0), false);
            AddTapped(ImgManagerYes, OnImageManager);
            detailGrid.Children.Add(ImgManagerYes, 0, 8);

            var managerLabel = new Label
            {
                Text = "Manager",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16
            };
            managerLabel.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            AddTapped(managerLabel, OnImageManager);
            detailGrid.Children.Add(managerLabel, 1, 4, 8, 9);

            var managerTapArea = new RoundedBox
            {
                BackgroundColor = Color.Transparent,
                CornerRadius = 0
            };
            managerTapArea.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            AddTapped(managerTapArea, OnImageManager);
            detailGrid.Children.Add(managerTapArea, 1, 6, 8, 9);

            ImgAgentNo = CreateRadioImage("RadioBtn1", 1, new Thickness(0, -10, 0, 0), true);
            AddTapped(ImgAgentNo, OnImageAgent);
            detailGrid.Children.Add(ImgAgentNo, 0, 9);

            ImgAgentYes = CreateRadioImage("RadioBtn2", 0, new Thickness(0, -10, 0, 0), true);
            AddTapped(ImgAgentYes, OnImageAgent);
            detailGrid.Children.Add(ImgAgentYes, 0, 9);

            var agentTapArea = new RoundedBox
            {
                BackgroundColor = Color.Transparent,
                CornerRadius = 0
            };
            agentTapArea.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            AddTapped(agentTapArea, OnImageAgent);
            detailGrid.Children.Add(agentTapArea, 1, 6, 9, 10);

            var agentLabel = new Label
            {
                Text = "Agent",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                FontSize = 16,
                Margin = new Thickness(0, -10, 0, 0)
            };
            agentLabel.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            AddTapped(agentLabel, OnImageAgent);
            detailGrid.Children.Add(agentLabel, 1, 4, 9, 10);

            ImgAgent = new Image
            {
                Source = "IconArrow",
                BackgroundColor = Color.Transparent,
                Scale = 0.6,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, -10, 10, 0)
            };
            ImgAgent.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            AddTapped(ImgAgent, OnImageAgent);
            detailGrid.Children.Add(ImgAgent, 4, 6, 9, 10);

            // 删除成员
            var deleteBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(33, 28, 33),
                CornerRadius = 0,
                BorderColor = Color.FromRgb(16, 20, 25),
                BorderThickness = 1,
                Margin = new Thickness(5, 0, 5, 5)
            };
            AddTapped(deleteBackground, OnDeleteMember);
            detailGrid.Children.Add(deleteBackground, 0, 6, 10, 11);

            var deleteLabel = new Label
            {
                Text = "Delete Member",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16,
                Margin = new Thickness(25, -5, 0, 0)
            };
            AddTapped(deleteLabel, OnDeleteMember);
            detailGrid.Children.Add(deleteLabel, 0, 3, 10, 11);

            ImgDeleteMember = new Image
            {
                Source = "IconArrow",
                BackgroundColor = Color.Transparent,
                Scale = 0.6,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, -5, 10, 0)
            };
            AddTapped(ImgDeleteMember, OnDeleteMember);
            detailGrid.Children.Add(ImgDeleteMember, 4, 6, 10, 11);

            frame.Content = detailGrid;
            outerGrid.Children.Add(frame, 1, 1);

            var relativeLayout = new RelativeLayout();
            relativeLayout.Children.Add(outerGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = new ScrollView { Content = relativeLayout };
        }

        /// <summary>
        /// 统计数值标签
        /// </summary>
        private static Label CreateValueLabel(string path)
        {
            // The negative top margin lifts the value above its caption, which sits at the bottom
            // of the same cell with a 10 margin below it.
            var label = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14,
                Margin = new Thickness(0, -20, 0, 0)
            };
            // The path is resolved against whatever BindingContext the page receives.
            label.SetBinding(Label.TextProperty, path);
            // Callers place this label in the same two-column span as a caption from
            // CreateCaptionLabel.
            return label;
        }

        /// <summary>
        /// 统计标题标签
        /// </summary>
        private static Label CreateCaptionLabel(string text)
        {
            // Captions carry fixed text rather than a binding. Their muted colour sets them apart
            // from the white values.
            return new Label
            {
                Text = text,
                TextColor = Color.FromRgb(123, 121, 148),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = 12,
                Margin = new Thickness(0, 0, 0, 10)
            };
        }

        /// <summary>
        /// 分隔线图片
        /// </summary>
        private static Image CreateDivider()
        {
            // Each divider is centred across two column groups, so it lands on a column boundary.
            // With widths 1.8, 1.5, 1.3, 2.0, 1.3 and 2.0 (9.9 in all), spanning columns 0–4 gives
            // 6.6, centred at 3.3. That equals 1.8 + 1.5, the edge between Hands and Rake.
            // Spanning 2–6 centres at 6.6, the edge between Rake and Jackpot.
            return new Image
            {
                Source = "ImageDivider1",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// 单选按钮图片
        /// </summary>
        private static Image CreateRadioImage(string source, double opacity, Thickness margin, bool centerVertically)
        {
            // All radios are right-aligned in the narrow first column at 60% scale. The opacity
            // passed in decides which image of a stacked pair shows first.
            var image = new Image
            {
                Source = source,
                Opacity = opacity,
                BackgroundColor = Color.Transparent,
                Scale = 0.6,
                HorizontalOptions = LayoutOptions.End,
                Margin = margin
            };
            // Agent-row radios are centred and shifted up by 10 to match the raised Agent label.
            // Manager-row radios keep the default fill.
            if (centerVertically)
            {
                image.VerticalOptions = LayoutOptions.Center;
            }
            // Every radio image is enabled only while IsAuthorityEnable on the binding context is
            // true.
            image.SetBinding(VisualElement.IsEnabledProperty, "IsAuthorityEnable");
            return image;
        }

        /// <summary>
        /// 添加点击事件
        /// </summary>
        private static void AddTapped(View view, System.EventHandler handler)
        {
            // Each call adds a new recognizer, so calling this twice on one view runs the handler
            // twice per tap.
            var tap = new TapGestureRecognizer();
            tap.Tapped += handler;
            // The recognizer belongs to this one view, so only that view's laid-out bounds respond
            // to taps. To give the manager and agent rows wider targets, transparent RoundedBox
            // areas spanning columns 1–5 are added with the same handlers.
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// 授权/取消授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChangeAuthority(object sender, System.EventArgs e)
        {

        }
    }
}
