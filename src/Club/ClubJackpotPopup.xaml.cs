/*
 * Builds a non-dismissable jackpot popup entirely in code: page settings and a fade-in animation
 * come first, then nested grids. An outer grid centres a rounded panel with a header row, and its
 * content grid holds a jackpot banner, a status row and a scrollable frame with three 350-unit
 * sections. Each section pairs header labels with a recycling ListView, and the three lists are
 * kept in fields. Star and Place keep sizing and cell placement short.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;

using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubJackpotPopup : PopupPage
    {
        private Image ImgHeaderBG;
        private Image ImgClosePopup;
        private Frame FrmData;
        /// <summary>
        /// Assigned once while InitializeComponent builds the layout; each list uses a different
        /// item template.
        /// </summary>
        private ListView NLHList;
        private ListView PLOList;
        private ListView CoolerList;

        public ClubJackpotPopup()
        {
            // Calls the class's own InitializeComponent below, which creates every view in code.
            InitializeComponent();
        }

        /// <summary>
        /// Background taps are disabled, so the close image's tap handler is the wired way to
        /// dismiss. Alpha 153 of 255 gives about 60% opacity. Scale 1 at both ends keeps the size
        /// fixed over the 200 ms transition.
        /// </summary>
        private void InitializeComponent()
        {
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

            var mainLayout = new RelativeLayout();

            var mainGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(0.2) },
                    new ColumnDefinition { Width = Star(9.8) },
                    new ColumnDefinition { Width = Star(0.2) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(5) },
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = Star(90) },
                    new RowDefinition { Height = Star(5) }
                }
            };

            var popupBox = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3,
                Margin = new Thickness(0, 0, 0, 10)
            };
            popupBox.SetDynamicResource(StyleProperty, "CommonPopupStyle");
            mainGrid.Children.Add(Place(popupBox, 1, 1, 1, 2));

            ImgHeaderBG = new Image
            {
                Source = "PopupHeaderBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            mainGrid.Children.Add(Place(ImgHeaderBG, 1, 1));

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromRgb(185, 185, 185),
                Text = "Jackpot",
                FontSize = 20
            };
            mainGrid.Children.Add(Place(titleLabel, 1, 1, 2));

            ImgClosePopup = new Image
            {
                Source = "PopupClose",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5)
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            mainGrid.Children.Add(Place(ImgClosePopup, 1, 1));

            var jackpotGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(5, 0, 5, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(50) },
                    new ColumnDefinition { Width = Star(50) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(15) },
                    new RowDefinition { Height = Star(7) },
                    new RowDefinition { Height = Star(75) },
                    new RowDefinition { Height = Star(3) }
                }
            };
            Place(jackpotGrid, 2, 1);

            jackpotGrid.Children.Add(Place(new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(31, 31, 38),
                Margin = new Thickness(2, 0, 2, 0)
            }, 0, 0, 2));

            jackpotGrid.Children.Add(Place(new Image
            {
                Source = "jackpot",
                Scale = 0.8,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            }, 0, 0));

            jackpotGrid.Children.Add(Place(new Label
            {
                IsVisible = false,
                Text = "00:00:00",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 16, 10)
            }, 0, 0));

            jackpotGrid.Children.Add(Place(new Image
            {
                IsVisible = false,
                Source = "btnblue",
                Scale = 0.5,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0, 14, 0, -14)
            }, 0, 1));

            jackpotGrid.Children.Add(Place(new Label
            {
                IsVisible = false,
                Text = "Top Up",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 17)
            }, 0, 1));

            jackpotGrid.Children.Add(Place(new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(26, 26, 30),
                Margin = new Thickness(2, 0, 2, 0)
            }, 1, 0, 2));

            jackpotGrid.Children.Add(Place(new Label
            {
                Text = "Jackpot Status",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 0, 0, 0)
            }, 1, 0));

            jackpotGrid.Children.Add(Place(new Image
            {
                Source = "BtnOn",
                Scale = 0.6,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Opacity = 0
            }, 1, 1));

            jackpotGrid.Children.Add(Place(new Image
            {
                Source = "BtnOn",
                Scale = 0.6,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Opacity = 1
            }, 1, 1));

            var sectionsGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(50) },
                    new ColumnDefinition { Width = Star(50) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(350) },
                    new RowDefinition { Height = new GridLength(350) },
                    new RowDefinition { Height = new GridLength(350) }
                }
            };

            // High hand rewards (NLH)
            var nlhGrid = CreateRewardGrid();
            Place(nlhGrid, 2, 0, 2);
            nlhGrid.Children.Add(Place(CreateHeaderRowBox(), 1, 0, 4));
            nlhGrid.Children.Add(Place(CreateSectionTitle("High Hand Jackpot Reward(NLH)"), 0, 0, 3));
            var infoIcon = new Image
            {
                Source = "IconInfo",
                Scale = 0.6,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            var infoTap = new TapGestureRecognizer();
            infoTap.Tapped += OnIconInfo;
            infoIcon.GestureRecognizers.Add(infoTap);
            nlhGrid.Children.Add(Place(infoIcon, 0, 3));
            nlhGrid.Children.Add(Place(CreateColumnHeader("Level"), 1, 0));
            nlhGrid.Children.Add(Place(CreateColumnHeader("Quads"), 1, 1));
            nlhGrid.Children.Add(Place(CreateColumnHeader("Straight flush "), 1, 2));
            nlhGrid.Children.Add(Place(CreateColumnHeader("Royal flush"), 1, 3));
            nlhGrid.Children.Add(Place(CreateListBackground(), 2, 0, 4));
            NLHList = CreateRewardList(new DataTemplate(LoadNLHItemTemplate));
            nlhGrid.Children.Add(Place(CreateTransparentFrame(NLHList), 2, 0, 4));
            sectionsGrid.Children.Add(Place(CreateTransparentFrame(nlhGrid), 0, 0, 2));

            // High hand rewards (PLO)
            var ploGrid = CreateRewardGrid();
            Place(ploGrid, 2, 0, 2);
            ploGrid.Children.Add(Place(CreateHeaderRowBox(), 1, 0, 4));
            ploGrid.Children.Add(Place(CreateSectionTitle("High Hand Jackpot Reward(PLO)"), 0, 0, 3));
            ploGrid.Children.Add(Place(CreateColumnHeader("Level"), 1, 0));
            ploGrid.Children.Add(Place(CreateColumnHeader("Quads"), 1, 1));
            ploGrid.Children.Add(Place(CreateColumnHeader("Straight flush"), 1, 2));
            ploGrid.Children.Add(Place(CreateColumnHeader("Royal flush"), 1, 3));
            ploGrid.Children.Add(Place(CreateListBackground(), 2, 0, 4));
            PLOList = CreateRewardList(new DataTemplate(LoadPLOItemTemplate));
            ploGrid.Children.Add(Place(CreateTransparentFrame(PLOList), 2, 0, 4));
            sectionsGrid.Children.Add(Place(CreateTransparentFrame(ploGrid), 1, 0, 2));

            // Cooler rewards
            var coolerGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(60) },
                    new ColumnDefinition { Width = Star(20) },
                    new ColumnDefinition { Width = Star(20) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(15) },
                    new RowDefinition { Height = Star(12) },
                    new RowDefinition { Height = Star(73) }
                }
            };
            coolerGrid.Children.Add(Place(CreateHeaderRowBox(), 1, 0, 3));
            coolerGrid.Children.Add(Place(CreateSectionTitle("Cooler Jackpot Reward"), 0, 0, 3));
            coolerGrid.Children.Add(Place(CreateColumnHeader("NLH"), 1, 1));
            coolerGrid.Children.Add(Place(CreateColumnHeader("PLO"), 1, 2));
            coolerGrid.Children.Add(Place(CreateListBackground(), 2, 0, 4));
            CoolerList = CreateRewardList(new DataTemplate(LoadCoolerItemTemplate));
            coolerGrid.Children.Add(Place(CreateTransparentFrame(CoolerList), 2, 0, 4));
            sectionsGrid.Children.Add(Place(CreateTransparentFrame(coolerGrid), 2, 0, 2));

            FrmData = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Content = new ScrollView { Content = sectionsGrid }
            };
            jackpotGrid.Children.Add(Place(FrmData, 2, 0, 2));

            mainGrid.Children.Add(jackpotGrid);

            mainLayout.Children.Add(mainGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = mainLayout;
        }

        /// <summary>
        /// Star columns share width in proportion, so 0.2, 9.8 and 0.2 give the middle column
        /// 9.8/10.2, about 96%.
        /// </summary>
        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// All four attached properties are always set, so a reused view falls back to span 1
        /// unless spans are given. The same instance is returned so the call can sit inside
        /// Children.Add.
        /// </summary>
        private static T Place<T>(T view, int row, int column, int columnSpan = 1, int rowSpan = 1) where T : View
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetColumnSpan(view, columnSpan);
            Grid.SetRowSpan(view, rowSpan);
            return view;
        }

        private static Grid CreateRewardGrid()
        {
            return new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = Star(25) },
                    new ColumnDefinition { Width = Star(25) },
                    new ColumnDefinition { Width = Star(25) },
                    new ColumnDefinition { Width = Star(25) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = Star(15) },
                    new RowDefinition { Height = Star(12) },
                    new RowDefinition { Height = Star(73) }
                }
            };
        }

        private static Label CreateSectionTitle(string text)
        {
            var label = new Label
            {
                Text = text,
                FontSize = 12,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 0, 0, 0)
            };
            // A dynamic resource reapplies the style if the resource changes later.
            label.SetDynamicResource(StyleProperty, "CommonLabelColor");
            return label;
        }

        private static Label CreateColumnHeader(string text)
        {
            return new Label
            {
                Text = text,
                TextColor = Color.Gray,
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
        }

        private static RoundedBox CreateHeaderRowBox()
        {
            return new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(25, 26, 30),
                Margin = new Thickness(4, 0, 4, 0)
            };
        }

        private static RoundedBox CreateListBackground()
        {
            return new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(33, 32, 41),
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0,
                Margin = new Thickness(4, 0, 4, 10)
            };
        }

        /// <summary>
        /// RecycleElement reuses cell views while scrolling, and HasUnevenRows lets each templated
        /// row set its own height.
        /// </summary>
        private static ListView CreateRewardList(DataTemplate itemTemplate)
        {
            return new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.FromRgb(145, 145, 145),
                Margin = new Thickness(4, 0, 4, 0),
                HasUnevenRows = true,
                ItemTemplate = itemTemplate
            };
        }

        /// <summary>
        /// Zero padding lets the content fill the frame edge to edge.
        /// </summary>
        private static Frame CreateTransparentFrame(View content)
        {
            return new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                Content = content
            };
        }
    }
}
