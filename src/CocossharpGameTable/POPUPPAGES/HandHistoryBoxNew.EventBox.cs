/*
 * Shows a table's last-hand details and a list of time rows in a popup built entirely in code,
 * loading player data from the event-box web service. The constructor builds the controls, reads
 * the hand index from settings into two request objects and starts a load. The tap handlers then
 * switch which buttons, arrows, slider and panels are visible, change handrequest (index,
 * direction, time offset), and either reload through GetTableDetailsUser or send HandHistoryAsync.
 * handrequest and the control fields are shared by every handler. InitializeComponent replaces
 * those fields on each rebuild, so handlers that rebuild the page change controls only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Services;
using System.Collections.ObjectModel;
using Garmerel.ViewModels;
using Prism.Navigation;
using Garmerel.UtilityClasses;
using Plugin.ShareFile;
using ModernHttpClient;
using Prism.Mvvm;
using Plugin.Settings.Abstractions;

using CocosSharp;
using Plugin.Settings;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBoxNew : PopupPage
    {
        #region Vairable Declaration
        /// <summary>
        /// The settings store from the settings plugin, set once in the constructor and read again
        /// by OnClickLastHand and OnHandHistoryResponse.
        /// </summary>
        ISettings appSettings;

        /// <summary>
        /// Hold the two settings parsed in OnHandHistoryResponse, which decide how many time rows
        /// follow the fixed eight.
        /// </summary>
        bool MesseageTime; string messagetime;
        public ObservableCollection<HandHistoryRegisteredPlayerResponseData> PlayerContent { get; set; }
        public HandHistoryRegisteredPlayerRequestData request;
        /// <summary>
        /// The last service result, rewrapped on every load; the load methods read its response
        /// code and data from here.
        /// </summary>
        public HandHistoryResponse response;
        /// <summary>
        /// The one request object sent by both load methods and by HandHistoryAsync. Handlers
        /// change its index, nextPrevious and time in place, and those values stay for later
        /// requests: a time set by OnClickUp is still on it when OnClickLeft reloads.
        /// </summary>
        public HandHistoryRequestData handrequest;
        /// <summary>
        /// Created anew on each OnClickReturn and used only to fetch the time rows there.
        /// </summary>
        HandHistoryCommunityDataModal handHistoryCommunityDataModal;
        HandHistoryDataModel handHistoryDataModel;
        /// <summary>
        /// The time rows for the history list. OnClickHandHistory and OnClickReturn each replace it
        /// with a new collection rather than editing the old one.
        /// </summary>
        public ObservableCollection<HandHistoryCommunityData> _models { get; set; }
        public ObservableCollection<GetTableDetailsUserAndTablesResponse> LastHandDetailsContent { get; set; }
        /// <summary>
        /// Each load assigns fresh collections here, so PlayerDetails and ShowDown hold only the
        /// latest hand's entries.
        /// </summary>
        public ObservableCollection<HandHistoryRegisteredPlayerResponseData> PlayerDetails { get; set; }
        public ObservableCollection<HandHistoryRegisteredPlayerResponseData> lastHandContent { get; set; }
        public ObservableCollection<HandHistoryRegisteredPlayerResponseData> ShowDown { get; set; }

        public GetTableDetailsUserAndTablesResponse responseModal { get; set; }
        public GetTableDetailsUserAndTablesRequest lastHandrequest { get; set; }

        /// <summary>
        /// All control fields below are assigned by InitializeComponent. Each rebuild puts new
        /// controls in them, so a change made to a control before a rebuild is lost with the old
        /// tree.
        /// </summary>
        private Image OnClickHandHistoryImage;
        private Label OnClickHandHistoryLable;
        private Image OnClickReturnImage;
        private Label OnClickReturnLable;
        private Image OnClickleftImage;
        private Image OnClickRightImage;
        private Image OnClickUpImage;
        private Image OnClickDownImage;
        private Slider OnSliderChange;
        private Label displayLabel;
        private Frame LastHandDetails;
        private Grid LastHandDetailsGrid;
        private ListView LastHandDetailsListView;
        private Frame HandHistoryList;
        private ListView HandHistoryListview;

        #endregion

        /// <summary>
        /// Builds the page, then builds request and handrequest from the stored hand index and
        /// AppConstants values, and starts the first load.
        /// </summary>
        public HandHistoryBoxNew()
        {
            // Must run first: the load started at the end writes to HandHistoryListview,
            // LastHandDetailsListView and other fields this call creates.
            InitializeComponent();

            // The settings store is kept in appSettings for the later reads in the click handlers.
            appSettings = CrossSettings.Current;
            // Both settings default to "0", which is the string form of a default Int32.
            // Convert.ToInt32 on currentIndex throws if the stored text is not numeric.
            var id = appSettings.GetValueOrDefault("ID", new Int32().ToString());
            var currentIndex = appSettings.GetValueOrDefault("Index", new Int32().ToString());

            // Cashiers request on-table data (onTable = true). Every other user type requests
            // onTable = false. Apart from that, the two branches build the same requests.
            if (AppConstants.AppUserType == "CASHIER")
            {
                // request and handrequest are built from the same values and are kept in step by
                // the click handlers. Only handrequest is sent to the service in the code shown.
                request = new HandHistoryRegisteredPlayerRequestData
                {
                    index = Convert.ToInt32(currentIndex),
                    mode = AppConstants.Mode,
                    playerPointSound = false,
                    tableId = AppConstants.RoomId,
                    noofTimesCardBurnt = false,
                    onTable = true,
                };

                handrequest = new HandHistoryRequestData
                {
                    index = Convert.ToInt32(currentIndex),
                    mode = AppConstants.Mode,
                    playerPointSound = false,
                    tableId = AppConstants.RoomId,
                    noofTimesCardBurnt = false,
                    onTable = true
                };
            }
            else
            {
                request = new HandHistoryRegisteredPlayerRequestData
                {
                    index = Convert.ToInt32(currentIndex),
                    mode = AppConstants.Mode,
                    playerPointSound = false,
                    tableId = AppConstants.RoomId,
                    noofTimesCardBurnt = false,
                    onTable = false,
                };

                handrequest = new HandHistoryRequestData
                {
                    index = Convert.ToInt32(currentIndex),
                    mode = AppConstants.Mode,
                    playerPointSound = false,
                    tableId = AppConstants.RoomId,
                    noofTimesCardBurnt = false,
                    onTable = false
                };
            }

            // Runs last because it reads handrequest, which the branches above have just built.
            GetTableDetailsUsers();
        }

        /// <summary>
        /// Builds the whole visual tree in code and assigns new instances to every control field.
        /// It runs once from the constructor and again from OnClickHandHistory.
        /// </summary>
        private void InitializeComponent()
        {
            var cardConverter = new CardConverter();
            Resources = new ResourceDictionary();
            Resources.Add("cardConverter", cardConverter);
            Resources.Add("intToBool", new IntToBoolConverter());
            Resources.Add("ShowdownUser", new ShowdownView());
            Title = "Hand History";
            this.CloseWhenBackgroundIsClicked = false;

            var animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = (uint)new Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200"),
                DurationOut = (uint)new Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200"),
                EasingIn = (Easing)new Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinOut"),
                EasingOut = (Easing)new Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinIn"),
                HasBackgroundAnimation = true
            };
            this.Animation = animation;

            var mainLayout = new RelativeLayout();

            var pageGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var closeArea = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            closeArea.GestureRecognizers.Add(closeTap);
            pageGrid.Children.Add(closeArea, 1, 0);

            var panelBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#292D33"),
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0
            };
            pageGrid.Children.Add(panelBackground, 0, 0);

            var panelGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(84, GridUnitType.Star) });
            panelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            panelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#212029"),
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0
            };
            panelGrid.Children.Add(headerBackground, 0, 0);

            panelGrid.Children.Add(new Label
            {
                Text = "Hand Details12",
                Margin = new Thickness(4, 2, 0, 0),
                TextColor = Color.White,
                FontSize = 15,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            }, 0, 0);
            panelGrid.Children.Add(new Label
            {
                Text = "Hand Time56",
                TextColor = Color.White,
                Margin = new Thickness(0, 2, 0, 0),
                FontSize = 15,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            }, 0, 0);
            panelGrid.Children.Add(new Label
            {
                Text = "Hand Time78",
                Margin = new Thickness(4, 0, 0, 0),
                TextColor = Color.White,
                FontSize = 15,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start
            }, 0, 0);

            var buttonGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            buttonGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
            buttonGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60, GridUnitType.Star) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });

            OnClickHandHistoryImage = new Image
            {
                Source = "BtnBlank",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            };
            var handHistoryImageTap = new TapGestureRecognizer();
            handHistoryImageTap.Tapped += OnClickHandHistory;
            OnClickHandHistoryImage.GestureRecognizers.Add(handHistoryImageTap);
            buttonGrid.Children.Add(OnClickHandHistoryImage, 0, 0);

            OnClickHandHistoryLable = new Label
            {
                Text = "Hand Summary",
                TextColor = Color.Pink,
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 8)
            };
            var handHistoryLabelTap = new TapGestureRecognizer();
            handHistoryLabelTap.Tapped += OnClickHandHistory;
            OnClickHandHistoryLable.GestureRecognizers.Add(handHistoryLabelTap);
            buttonGrid.Children.Add(OnClickHandHistoryLable, 0, 0);

            OnClickReturnImage = new Image
            {
                Source = "BtnBlank",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            };
            var returnImageTap = new TapGestureRecognizer();
            returnImageTap.Tapped += OnClickReturn;
            OnClickReturnImage.GestureRecognizers.Add(returnImageTap);
            buttonGrid.Children.Add(OnClickReturnImage, 1, 0);

            OnClickReturnLable = new Label
            {
                Text = "Hand History",
                TextColor = Color.Gray,
                FontSize = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 8),
                IsVisible = true
            };
            var returnLabelTap = new TapGestureRecognizer();
            returnLabelTap.Tapped += OnClickReturn;
            OnClickReturnLable.GestureRecognizers.Add(returnLabelTap);
            buttonGrid.Children.Add(OnClickReturnLable, 1, 0);

            OnClickleftImage = new Image
            {
                Source = "arrowLeft",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = true
            };
            var leftTap = new TapGestureRecognizer();
            leftTap.Tapped += OnClickLeft;
            OnClickleftImage.GestureRecognizers.Add(leftTap);
            buttonGrid.Children.Add(OnClickleftImage, 0, 1);

            OnClickRightImage = new Image
            {
                Source = "arrowRight",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = true
            };
            var rightTap = new TapGestureRecognizer();
            rightTap.Tapped += OnClickRight;
            OnClickRightImage.GestureRecognizers.Add(rightTap);
            buttonGrid.Children.Add(OnClickRightImage, 1, 1);

            OnClickUpImage = new Image
            {
                Source = "arrowUp",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = true
            };
            var upTap = new TapGestureRecognizer();
            upTap.Tapped += OnClickUp;
            OnClickUpImage.GestureRecognizers.Add(upTap);
            buttonGrid.Children.Add(OnClickUpImage, 1, 1);

            OnClickDownImage = new Image
            {
                Source = "arrowDown",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = false
            };
            var downTap = new TapGestureRecognizer();
            downTap.Tapped += OnClickDown;
            OnClickDownImage.GestureRecognizers.Add(downTap);
            buttonGrid.Children.Add(OnClickDownImage, 1, 1);

            OnSliderChange = new Slider
            {
                Maximum = 500,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            OnSliderChange.ValueChanged += OnSliderValueChanged;
            buttonGrid.Children.Add(OnSliderChange, 0, 2, 0, 1);

            displayLabel = new Label
            {
                Margin = new Thickness(-35, 0, 0, 0),
                Text = "0",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            buttonGrid.Children.Add(displayLabel, 0, 2, 1, 2);

            panelGrid.Children.Add(buttonGrid, 0, 2);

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
            foreach (var width in new double[] { 5, 12, 12, 6, 12, 12, 12, 12, 12, 5 })
            {
                LastHandDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            }

            LastHandDetailsGrid.Children.Add(new Image
            {
                Source = "HandCardsBG",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(5, 5, 5, 5)
            }, 0, 10, 0, 2);

            var myCard1 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(2, 20, -2, -20)
            };
            myCard1.SetBinding(Image.SourceProperty, "MyCard1");
            LastHandDetailsGrid.Children.Add(myCard1, 1, 0);

            var myCard2 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(13, 20, -13, -20),
                IsVisible = true
            };
            myCard2.SetBinding(Image.SourceProperty, "MyCard2");
            LastHandDetailsGrid.Children.Add(myCard2, 1, 0);

            var myCard3 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(23, 20, -23, -20),
                IsVisible = true
            };
            myCard3.SetBinding(Image.SourceProperty, "MyCard3");
            LastHandDetailsGrid.Children.Add(myCard3, 1, 0);

            var myCard4 = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(3.5, 20, -3.5, -20)
            };
            myCard4.SetBinding(Image.SourceProperty, "MyCard4");
            LastHandDetailsGrid.Children.Add(myCard4, 2, 0);

            for (int card = 1; card <= 5; card++)
            {
                var openCard = new Image
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 20, 0, -20)
                };
                openCard.SetBinding(Image.SourceProperty, new Binding("OpenCard" + card, converter: cardConverter));
                LastHandDetailsGrid.Children.Add(openCard, card + 3, 0);
            }

            LastHandDetailsGrid.Children.Add(new Label
            {
                Text = "122325656464564",
                TextColor = Color.White,
                FontSize = 10,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 5, 0, 0)
            }, 0, 10, 0, 1);
            LastHandDetailsGrid.Children.Add(new Label
            {
                Text = "Nick",
                TextColor = Color.White,
                FontSize = 10,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 0, 0, 0)
            }, 0, 6, 0, 1);
            LastHandDetailsGrid.Children.Add(new Label
            {
                Text = "",
                TextColor = Color.White,
                FontSize = 10,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0)
            }, 0, 10, 0, 1);
            LastHandDetailsGrid.Children.Add(new Label
            {
                Text = "",
                TextColor = Color.FromHex("#F56360"),
                FontSize = 10,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 0)
            }, 0, 10, 0, 1);

            var showdownFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                IsVisible = true
            };
            LastHandDetailsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                Margin = new Thickness(0, 0, 0, 10),
                ItemTemplate = new DataTemplate(LoadLastHandDetailsTemplate)
            };
            showdownFrame.Content = LastHandDetailsListView;
            LastHandDetailsGrid.Children.Add(showdownFrame, 0, 10, 1, 3);

            LastHandDetails.Content = LastHandDetailsGrid;
            panelGrid.Children.Add(LastHandDetails, 0, 1);

            HandHistoryList = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HasShadow = false,
                IsVisible = true
            };

            var historyGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            RelativeLayout.SetWidthConstraint(historyGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(historyGrid, Constraint.RelativeToParent(parent => parent.Height));
            historyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            historyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var historyFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            HandHistoryListview = new ListView
            {
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("#1F1F29"),
                SeparatorVisibility = SeparatorVisibility.None
            };
            HandHistoryListview.SetBinding(ListView.ItemsSourceProperty, "CommunitiesList");
            HandHistoryListview.SetBinding(ListView.SelectedItemProperty, "SelectedCommunity");
            HandHistoryListview.ItemTemplate = new DataTemplate(LoadHandHistoryTemplate);
            historyFrame.Content = HandHistoryListview;
            historyGrid.Children.Add(historyFrame, 0, 0);

            HandHistoryList.Content = historyGrid;
            panelGrid.Children.Add(HandHistoryList, 0, 1);

            pageGrid.Children.Add(panelGrid, 0, 0);

            mainLayout.Children.Add(pageGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = mainLayout;
        }

        /// <summary>
        /// Called from the constructor. Because it is async void, the constructor returns before
        /// the data arrives, and any exception other than the ones caught here cannot be observed
        /// by the caller.
        /// </summary>
        public async void GetTableDetailsUsers()
        {
            // Nothing on the page is changed before the await, so a failure in the service call
            // leaves the views as they were.
            try
            {
                var result = await App.EventBoxWebService.GetHandHistoryPlayersDetailsDataAsync(handrequest);
                // Only the data and status are carried over from the result into a new response
                // object.
                response = new HandHistoryResponse
                {
                    handHistoryResponseData = result.handHistoryResponseData,
                    responseStatus = result.responseStatus,
                };
                // The response code is compared as a string. "0" fills the lists and "96" means
                // there is no earlier hand. Any other code leaves the view unchanged. A null
                // response or null data throws and is swallowed by the empty catch.
                if (response.handHistoryResponseData.responseCode == "0")
                {
                    // New collections replace the ones from any earlier load, while the views keep
                    // showing the old ones until their ItemsSource is reset below.
                    PlayerDetails = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    lastHandContent = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown.Clear();
                    PlayerDetails.Clear();
                    lastHandContent.Clear();
                    // The sources are cleared before refilling, so the list views never show a
                    // collection that is still being built.
                    HandHistoryListview.ItemsSource = null;
                    LastHandDetailsListView.ItemsSource = null;
                    int count = 0;
                    // Every entry goes into PlayerDetails. Only entries that carry cardsToReveal
                    // also go into ShowDown. The copies keep a subset of fields and set odd to
                    // false. handCardValue goes only to PlayerDetails, and cardType and tableId go
                    // only to ShowDown.
                    foreach (HandHistoryRegisteredPlayerResponseData _response in response.handHistoryResponseData.responseData)
                    {
                        count++;
                        PlayerDetails.Add(new HandHistoryRegisteredPlayerResponseData
                        {
                            didPlayer = _response.didPlayer,
                            handCardValue = _response.handCardValue,
                            handValue = _response.handValue,
                            nickName = _response.nickName,
                            profilePic = _response.profilePic,
                            cards = _response.cards,
                            odd = false
                        });
                        //--If comes we can be added to Revealed hand
                        if (_response.cardsToReveal != null)
                        {

                            // Creating a new ObservableCollection from cardsToReveal copies the
                            // strings, so the ShowDown entry has its own list.
                            ShowDown.Add(new HandHistoryRegisteredPlayerResponseData
                            {
                                didPlayer = _response.didPlayer,
                                handValue = _response.handValue,
                                nickName = _response.nickName,
                                profilePic = _response.profilePic,
                                cardType = _response.cardType,
                                cards = _response.cards,
                                tableId = _response.tableId,
                                odd = false,
                                cardsToReveal = new ObservableCollection<string>(_response.cardsToReveal),
                            });
                        }
                    }
                    // This branch does not make the LastHandDetails and HandHistoryList frames
                    // visible, so if a "96" response hid them they stay hidden here.
                    LastHandDetailsGrid.IsVisible = true;
                    HandHistoryListview.IsVisible = true;
                    // HandHistoryListview gets every entry, while LastHandDetailsListView gets
                    // only the entries that had cards to reveal.
                    HandHistoryListview.ItemsSource = PlayerDetails;
                    LastHandDetailsListView.ItemsSource = ShowDown;
                    // The panel height grows with the number of players, 80 units each. Example: 6
                    // players gives 480.
                    LastHandDetails.HeightRequest = (PlayerDetails.Count) * 80;
                }
                // This is checked separately from "0", so both branches can never run for the same
                // response.
                if (response.handHistoryResponseData.responseCode == "96")
                {
                    // No earlier hand: the collections are emptied, both views are unbound, and
                    // the detail panels, history list and slider are hidden before the error
                    // toast.
                    PlayerDetails = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    lastHandContent = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown.Clear();
                    PlayerDetails.Clear();
                    lastHandContent.Clear();
                    HandHistoryListview.ItemsSource = null;
                    LastHandDetailsListView.ItemsSource = null;
                    LastHandDetailsGrid.IsVisible = false;
                    LastHandDetails.IsVisible = false;
                    HandHistoryList.IsVisible = false;
                    HandHistoryListview.IsVisible = false;
                    OnSliderChange.IsVisible = false;
                    ShowToast.DisplayError("NO LAST GAME RECORD!", 50);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Same load as GetTableDetailsUsers, but it returns a Task so callers can await it. It
        /// also clears the lists before the request is sent. Unlike the constructor path, it does
        /// not make LastHandDetailsGrid or HandHistoryListview visible again after a "96" response
        /// hid them.
        /// </summary>
        public async Task GetTableDetailsUser()
        {
            // Because the views are unbound before the await, they stay empty while the request
            // runs, and they stay empty if it throws, since the catch changes nothing.
            PlayerDetails = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
            ShowDown = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
            lastHandContent = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
            ShowDown.Clear();
            PlayerDetails.Clear();
            lastHandContent.Clear();
            HandHistoryListview.ItemsSource = null;
            LastHandDetailsListView.ItemsSource = null;
            try
            {
                // Sends handrequest as the caller left it, so an index or nextPrevious set by a
                // click handler takes effect here.
                var result = await App.EventBoxWebService.GetHandHistoryPlayersDetailsDataAsync(handrequest);
                response = new HandHistoryResponse
                {
                    handHistoryResponseData = result.handHistoryResponseData,
                    responseStatus = result.responseStatus,
                };
                if (response.handHistoryResponseData.responseCode == "0")
                {
                    PlayerDetails = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    lastHandContent = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown.Clear();
                    PlayerDetails.Clear();
                    lastHandContent.Clear();
                    HandHistoryListview.ItemsSource = null;
                    LastHandDetailsListView.ItemsSource = null;

                    int count = 0;
                    foreach (HandHistoryRegisteredPlayerResponseData _response in response.handHistoryResponseData.responseData)
                    {
                        count++;
                        PlayerDetails.Add(new HandHistoryRegisteredPlayerResponseData
                        {
                            didPlayer = _response.didPlayer,
                            handCardValue = _response.handCardValue,
                            handValue = _response.handValue,
                            nickName = _response.nickName,
                            profilePic = _response.profilePic,
                            cards = _response.cards,
                            odd = false,
                        });
                        //--If comes we can be added to Revealed hand
                        if (_response.cardsToReveal != null)
                        {

                            ShowDown.Add(new HandHistoryRegisteredPlayerResponseData
                            {
                                didPlayer = _response.didPlayer,
                                handValue = _response.handValue,
                                nickName = _response.nickName,
                                profilePic = _response.profilePic,
                                cardType = _response.cardType,
                                cards = _response.cards,
                                tableId = _response.tableId,
                                odd = false,
                                cardsToReveal = new ObservableCollection<string>(_response.cardsToReveal),
                            });
                        }
                    }
                    HandHistoryListview.ItemsSource = PlayerDetails;
                    LastHandDetailsListView.ItemsSource = ShowDown;
                    // Same sizing as the constructor path: 80 units per entry in PlayerDetails, so
                    // 0 entries give a height of 0.
                    LastHandDetails.HeightRequest = (PlayerDetails.Count) * 80;
                }
                if (response.handHistoryResponseData.responseCode == "96")
                {
                    PlayerDetails = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    lastHandContent = new ObservableCollection<HandHistoryRegisteredPlayerResponseData>();
                    ShowDown.Clear();
                    PlayerDetails.Clear();
                    lastHandContent.Clear();
                    HandHistoryListview.ItemsSource = null;
                    LastHandDetailsListView.ItemsSource = null;
                    LastHandDetailsGrid.IsVisible = false;
                    LastHandDetails.IsVisible = false;
                    HandHistoryList.IsVisible = false;
                    HandHistoryListview.IsVisible = false;
                    OnSliderChange.IsVisible = false;
                    ShowToast.DisplayError("NO LAST GAME RECORD!", 50);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Puts the buttons in last-hand state, with the history button highlighted, the return
        /// button shown and every arrow and the slider hidden, then reloads the current hand.
        /// </summary>
        public async Task OnClickLastHand(object sender, EventArgs e)
        {
            OnClickHandHistoryImage.Source = "btn_history_click";
            OnClickHandHistoryLable.TextColor = Color.White;
            OnClickReturnImage.IsVisible = true;
            OnClickReturnLable.IsVisible = true;
            OnClickleftImage.IsVisible = false;
            OnClickRightImage.IsVisible = false;
            OnClickUpImage.IsVisible = false;
            OnClickDownImage.IsVisible = false;
            OnSliderChange.IsVisible = false;
            // The hand index is read again from settings on each click, so a change saved
            // elsewhere is picked up before reloading.
            var currentIndex = appSettings.GetValueOrDefault("Index", new Int32().ToString());

            // Convert.ToInt32 throws on non-numeric text; there is no catch here, so the exception
            // reaches whoever awaits this Task.
            handrequest.index = Convert.ToInt32(currentIndex);
            request.index = Convert.ToInt32(currentIndex);

            // Resets the time offset so a later OnClickDown does not send a stale value.
            displayLabel.Text = "0";
            // Setting the value raises ValueChanged when it was not already 0, and
            // OnSliderValueChanged then writes Math.Round(0 / 0.65), which is "0", the same text
            // set just above.
            OnSliderChange.Value = 0;
            await GetTableDetailsUser();
        }

        /// <summary>
        /// Neither this method nor OnHandHistoryResponse awaits anything, so both run to the end
        /// before the call returns; OnClickUp and OnClickDown rely on this when they change
        /// controls right after calling it.
        /// </summary>
        public async void OnClickHandHistory(object sender, EventArgs e)
        {
            OnClickHandHistoryImage.Source = "BtnBlank";
            OnClickHandHistoryLable.TextColor = Color.FromHex("#6B6C7B");
            OnClickReturnImage.IsVisible = false;
            OnClickReturnLable.IsVisible = false;
            OnClickleftImage.IsVisible = false;
            OnClickRightImage.IsVisible = false;
            OnClickUpImage.IsVisible = false;
            OnClickDownImage.IsVisible = false;
            displayLabel.Text = "0";
            OnSliderChange.Value = 0;
            // Eight fixed time rows, to which OnHandHistoryResponse adds one or three more.
            // Example: MesseageTime true and MessageTime_Min "10" give 8 + 1 + 2 = 11 rows, and
            // any other minute setting gives 9.
            _models = new ObservableCollection<HandHistoryCommunityData>();
            _models.Clear();
            _models.Add(new HandHistoryCommunityData { time = "Just Now" });
            _models.Add(new HandHistoryCommunityData { time = "1 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "2 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "3 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "4 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "5 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "6 Min Ago" });
            _models.Add(new HandHistoryCommunityData { time = "7 Min Ago" });

            // Sent with this page as sender and no argument, before the page is rebuilt.
            MessagingCenter.Send<object>(this, "DISCOVER_PAGE");
            // InitializeComponent rebuilds the whole page and replaces every control field.
            // Controls changed earlier in this method are discarded, and any list bound before
            // this call is no longer shown.
            InitializeComponent();
            OnHandHistoryResponse(_models);
        }

        /// <summary>
        /// The parameter has the same name as the field, so all additions below go to the
        /// collection passed in, which OnClickHandHistory passes as the field's current value.
        /// </summary>
        private async void OnHandHistoryResponse(ObservableCollection<HandHistoryCommunityData> _models)
        {
            // Both settings are read as strings. Boolean.Parse throws if the stored value is not
            // "True" or "False", and this async void method has no catch.
            MesseageTime = Boolean.Parse(appSettings.GetValueOrDefault("MesseageTime", true.ToString()));
            // The default "8" matches a case in the switch below that adds nothing.
            messagetime = appSettings.GetValueOrDefault("MessageTime_Min", "8");

            // The flag picks only the ninth row: true adds "8 Min Ago", false adds "10 Min Ago".
            if (MesseageTime == true)
            {
                _models.Add(new HandHistoryCommunityData { time = "8 Min Ago" });
            }
            else
            {
                _models.Add(new HandHistoryCommunityData { time = "10 Min Ago" });
            }

            // Only "10" adds extra rows. "6", "8" and any other value leave the list as it is.
            switch (messagetime)
            {
                case "6":
                    break;
                case "8":
                    break;
                case "10":
                    _models.Add(new HandHistoryCommunityData { time = "11 Min Ago" });
                    _models.Add(new HandHistoryCommunityData { time = "12 Min Ago" });
                    break;
                default:
                    break;
            }
            // This runs on the list view created by the InitializeComponent call just made, so
            // _models is assigned as its source here.
            HandHistoryListview.ItemsSource = _models;
        }

        /// <summary>
        /// Loads the time rows from the data model, then hides the history list and its frame and
        /// puts every button back in the unselected state.
        /// </summary>
        public async void OnClickReturn(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the list from the time strings returned by the data model. Any failure
                // while loading, including network errors, is reported as a connectivity toast.
                _models = new ObservableCollection<HandHistoryCommunityData>();
                handHistoryCommunityDataModal = new HandHistoryCommunityDataModal();
                // If this call or the loop throws, nothing below runs and the controls keep their
                // current state; only the toast is shown.
                List<HandHistoryCommunityData> _data = await handHistoryCommunityDataModal.GetHandHistoryCommunityDataAsync();
                foreach (HandHistoryCommunityData _response in _data)
                {
                    // Only the time is copied into each new row.
                    _models.Add(new HandHistoryCommunityData
                    {
                        time = _response.time
                    });
                }

                int count = _models.Count;
                // HandHistoryList and LastHandDetails share the same cell of panelGrid, and
                // HandHistoryList was added later, so it draws on top; hiding it leaves
                // LastHandDetails showing.
                HandHistoryList.IsVisible = false;
                HandHistoryListview.IsVisible = false;
                OnClickHandHistoryImage.Source = "BtnBlank";
                OnClickHandHistoryLable.TextColor = Color.FromHex("#6B6C7B");
                OnClickReturnImage.IsVisible = false;
                OnClickReturnLable.IsVisible = false;
                OnClickleftImage.IsVisible = false;
                OnClickRightImage.IsVisible = false;
                OnClickUpImage.IsVisible = false;
                OnClickDownImage.IsVisible = false;
                displayLabel.Text = "0";
                OnSliderChange.Value = 0;
                // The same message that OnClickHandHistory sends, sent here only after the load
                // succeeded.
                MessagingCenter.Send<object>(this, "DISCOVER_PAGE");
            }
            catch (Exception exception)
            {
                ShowToast.DisplayError("Network Not Exist", 50);
            }
        }

        /// <summary>
        /// Moves to the previous hand: the return controls and the right arrow are shown and the
        /// left arrow hidden, so after one press only the right arrow is offered.
        /// </summary>
        public async void OnClickLeft(object sender, EventArgs e)
        {
            displayLabel.Text = "0";
            OnSliderChange.Value = 0;
            OnClickHandHistoryImage.Source = "BtnHistoryClick";
            OnClickHandHistoryLable.TextColor = Color.White;
            OnClickReturnImage.IsVisible = true;
            OnClickReturnLable.IsVisible = true;
            OnClickleftImage.IsVisible = false;
            OnClickRightImage.IsVisible = true;
            OnClickUpImage.IsVisible = false;
            OnClickDownImage.IsVisible = false;
            // The "previous" direction is stored on both requests before the reload reads handrequest.
            handrequest.nextPrevious = false;
            // The index is left unchanged; between a left and a right press only this flag
            // differs.
            request.nextPrevious = false;
            //------------------------------HandHistory Previous Hands-------------------------------------
            await GetTableDetailsUser();
        }

        /// <summary>
        /// Mirror of OnClickLeft for the next hand, except that the history button is shown
        /// unselected and the return controls are hidden.
        /// </summary>
        public async void OnClickRight(object sender, EventArgs e)
        {
            displayLabel.Text = "0";
            OnSliderChange.Value = 0;
            OnClickHandHistoryImage.Source = "BtnBlank";
            OnClickHandHistoryLable.TextColor = Color.FromHex("#6B6C7B");
            OnClickReturnImage.IsVisible = false;
            OnClickReturnLable.IsVisible = false;
            OnClickleftImage.IsVisible = true;
            OnClickRightImage.IsVisible = false;
            OnClickUpImage.IsVisible = false;
            OnClickDownImage.IsVisible = false;
            // The "next" direction is stored on both requests before the reload reads handrequest.
            handrequest.nextPrevious = true;
            request.nextPrevious = true;
            //------------------------------HandHistory Next Hands-------------------------------------
            await GetTableDetailsUser();
        }

        /// <summary>
        /// Switches to time-offset mode after a page rebuild: the down arrow and slider are shown,
        /// the history list is hidden and the last-hand panel shown, then a request is sent with a
        /// fixed time offset.
        /// </summary>
        public async void OnClickUp(object sender, EventArgs e)
        {
            // The try covers both the rebuild and the request; an exception from either is caught
            // and dropped without a message, unlike OnClickReturn, which shows a toast.
            try
            {
                // This call rebuilds the page, so it runs before the visibility changes below.
                OnClickHandHistory(null, null);
                OnClickHandHistoryImage.Source = "BtnHistoryClick";
                OnClickHandHistoryLable.TextColor = Color.White;
                OnClickReturnImage.IsVisible = true;
                OnClickReturnLable.IsVisible = true;
                OnClickleftImage.IsVisible = false;
                OnClickRightImage.IsVisible = false;
                OnClickUpImage.IsVisible = false;
                // Up and down sit in the same grid cell, and each handler shows the other one, so
                // only one of them is visible at a time.
                OnClickDownImage.IsVisible = true;
                OnSliderChange.IsVisible = true;
                HandHistoryListview.IsVisible = false;
                // As in OnClickReturn, hiding HandHistoryList uncovers LastHandDetails in the same
                // panelGrid cell, and this handler also sets that panel visible.
                HandHistoryList.IsVisible = false;
                LastHandDetails.IsVisible = true;
                LastHandDetailsGrid.IsVisible = true;
                // A fixed offset is sent instead of the slider value, unlike OnClickDown.
                handrequest.time = 489;
                // OnClickDown does not set nextPrevious, so a request sent from there reuses false
                // from here unless a left or right press has changed it since.
                handrequest.nextPrevious = false;
                var result = await App.EventBoxWebService.HandHistoryAsync(handrequest);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Same mode switch as OnClickUp but in the other direction, and it sends the offset chosen
        /// with the slider instead of a fixed one.
        /// </summary>
        public async void OnClickDown(object sender, EventArgs e)
        {
            try
            {
                // The communities list is fetched but not used in the code shown.
                WebServices.RequestCentre requestCentre = new WebServices.RequestCentre();
                var communities = requestCentre.GetCommunitiesList();

                // Reads the offset from displayLabel rather than from the slider, so it uses the
                // rounded step value. Convert.ToInt32 throws on non-numeric text, and that
                // exception is swallowed by the catch below. It is read before the page rebuild
                // resets the label.
                var sliderTime = Convert.ToInt32(displayLabel.Text);
                OnClickHandHistory(null, null);

                OnClickHandHistoryImage.Source = "BtnHistoryClick";
                OnClickHandHistoryLable.TextColor = Color.White;
                OnClickReturnImage.IsVisible = true;
                OnClickReturnLable.IsVisible = true;
                OnClickleftImage.IsVisible = false;
                OnClickRightImage.IsVisible = false;
                OnClickUpImage.IsVisible = true;
                OnClickDownImage.IsVisible = false;
                // After the rebuild this is a new slider at 0, so the offset shown next starts
                // again from "0".
                OnSliderChange.IsVisible = true;
                HandHistoryListview.IsVisible = false;
                HandHistoryList.IsVisible = false;
                LastHandDetails.IsVisible = true;
                LastHandDetailsGrid.IsVisible = true;
                // sliderTime was parsed from the label of the page that existed before the
                // rebuild.
                handrequest.time = sliderTime;

                var result = await App.EventBoxWebService.HandHistoryAsync(handrequest);
            }
            catch (Exception ex)
            { }
        }

        public void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Maps the slider value to the number shown in displayLabel, rounded to a whole step.
            // Example: slider 500 (its Maximum) gives 500 / 0.65 ≈ 769.2, shown as "769"; slider
            // 13 gives "20". OnClickDown later parses this text back into handrequest.time, so the
            // shown text must stay a plain integer.
            var newStep = Math.Round(e.NewValue / 0.65);
            displayLabel.Text = newStep.ToString();
        }
    }
}
