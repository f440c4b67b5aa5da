/*
 * Builds the private-table setup page in code, with overlaid paired images per option and taps
 * routed to the page's handlers.
 */
namespace Garmerel.Views.Home
{
  using Garmerel.NativeControls;
  using Garmerel.UtilityClasses;
  using Garmerel.Views.ActionButton;
  using Garmerel.Views.Menu;
  using Xamarin.Forms;
  using Xamarin.RangeSlider.Forms;

  public partial class CreatePrivateTable : ContentPage
  {
    /// <summary>
    /// TotalTimeRangeSlider is created before the hour labels because each label uses it as its
    /// binding context.
    /// </summary>
    private void InitializeComponent()
    {
      var __colorConverter = new StringToColorConverter();
      Resources = new ResourceDictionary();
      Resources.Add("colorConverter", __colorConverter);
      SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

      var __mainLayout = new RelativeLayout();

      var __rootGrid = new Grid
      {
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand,
        RowSpacing = 0,
        ColumnSpacing = 0,
      };
      __rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
      __rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
      __rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(82, GridUnitType.Star) });
      __rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
      __rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
      __rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

      var __lblTitle = new Label
      {
        Text = "Start a new table",
        VerticalOptions = LayoutOptions.EndAndExpand,
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.Center,
        FontSize = 20,
      };
      Grid.SetRow(__lblTitle, 0);
      Grid.SetColumn(__lblTitle, 0);
      Grid.SetColumnSpan(__lblTitle, 4);
      __rootGrid.Children.Add(__lblTitle);

      BtnClose = new Image
      {
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.EndAndExpand,
        Scale = 0.7,
        Source = "ImgClose",
        Margin = new Thickness(-5, 5, 5, -5),
      };
      Grid.SetRow(BtnClose, 0);
      Grid.SetColumn(BtnClose, 2);
      Grid.SetColumnSpan(BtnClose, 2);
      var __closeTap = new TapGestureRecognizer();
      __closeTap.Tapped += OnBtnClose;
      BtnClose.GestureRecognizers.Add(__closeTap);
      __rootGrid.Children.Add(BtnClose);

      BtnHoldem1 = new Image { Source = "TabBtn1", Opacity = 1 };
      Grid.SetRow(BtnHoldem1, 1);
      Grid.SetColumn(BtnHoldem1, 1);
      var __holdem1Tap = new TapGestureRecognizer();
      __holdem1Tap.Tapped += OnBtnHoldem;
      BtnHoldem1.GestureRecognizers.Add(__holdem1Tap);
      __rootGrid.Children.Add(BtnHoldem1);

      BtnHoldem2 = new Image { Source = "TabBtn1_Over", Opacity = 0 };
      Grid.SetRow(BtnHoldem2, 1);
      Grid.SetColumn(BtnHoldem2, 1);
      var __holdem2Tap = new TapGestureRecognizer();
      __holdem2Tap.Tapped += OnBtnHoldem;
      BtnHoldem2.GestureRecognizers.Add(__holdem2Tap);
      __rootGrid.Children.Add(BtnHoldem2);

      lblHoldem = new Label
      {
        Text = "Hold'em",
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.CenterAndExpand,
        VerticalOptions = LayoutOptions.CenterAndExpand,
      };
      Grid.SetRow(lblHoldem, 1);
      Grid.SetColumn(lblHoldem, 1);
      var __lblHoldemTap = new TapGestureRecognizer();
      __lblHoldemTap.Tapped += OnBtnHoldem;
      lblHoldem.GestureRecognizers.Add(__lblHoldemTap);
      __rootGrid.Children.Add(lblHoldem);

      BtnOmaha1 = new Image { Source = "TabBtn3", Opacity = 1 };
      Grid.SetRow(BtnOmaha1, 1);
      Grid.SetColumn(BtnOmaha1, 2);
      var __omaha1Tap = new TapGestureRecognizer();
      __omaha1Tap.Tapped += OnBtnOmaha;
      BtnOmaha1.GestureRecognizers.Add(__omaha1Tap);
      __rootGrid.Children.Add(BtnOmaha1);

      BtnOmaha2 = new Image { Source = "TabBtn3_Over", Opacity = 0 };
      Grid.SetRow(BtnOmaha2, 1);
      Grid.SetColumn(BtnOmaha2, 2);
      var __omaha2Tap = new TapGestureRecognizer();
      __omaha2Tap.Tapped += OnBtnOmaha;
      BtnOmaha2.GestureRecognizers.Add(__omaha2Tap);
      __rootGrid.Children.Add(BtnOmaha2);

      lblOmaha = new Label
      {
        Text = "Omaha",
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.CenterAndExpand,
        VerticalOptions = LayoutOptions.CenterAndExpand,
      };
      Grid.SetRow(lblOmaha, 1);
      Grid.SetColumn(lblOmaha, 2);
      var __lblOmahaTap = new TapGestureRecognizer();
      __lblOmahaTap.Tapped += OnBtnOmaha;
      lblOmaha.GestureRecognizers.Add(__lblOmahaTap);
      __rootGrid.Children.Add(lblOmaha);

      FrmCreateTable = new Frame
      {
        Padding = new Thickness(0),
        BackgroundColor = Color.Transparent,
        OutlineColor = Color.Transparent,
        HasShadow = false,
      };
      Grid.SetRow(FrmCreateTable, 2);
      Grid.SetColumn(FrmCreateTable, 0);
      Grid.SetColumnSpan(FrmCreateTable, 4);

      var __scr = new ScrollView();

      var __mainGrid = new Grid
      {
        Margin = new Thickness(10, 0, 10, 0),
        ColumnSpacing = 0,
      };
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(65) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(200) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(150) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
      __mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
      __mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

      txtTableName = new NativeEntry();
      Grid.SetRow(txtTableName, 0);
      Grid.SetColumn(txtTableName, 0);
      Grid.SetColumnSpan(txtTableName, 5);
      txtTableName.SetBinding(Entry.TextProperty, "TbleName");
      txtTableName.Placeholder = "Table Name";
      txtTableName.TextChanged += txtTableName_TextChanged;
      txtTableName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
      txtTableName.VerticalOptions = LayoutOptions.FillAndExpand;
      txtTableName.TextColor = Color.White;
      txtTableName.IsShowBG = true;
      __mainGrid.Children.Add(txtTableName);

      TableType1 = new Image { Source = "TableType1", Opacity = 1, HeightRequest = 35 };
      Grid.SetRow(TableType1, 0);
      Grid.SetColumn(TableType1, 3);
      var __tableType1Tap = new TapGestureRecognizer();
      __tableType1Tap.Tapped += OnTableType6;
      TableType1.GestureRecognizers.Add(__tableType1Tap);
      __mainGrid.Children.Add(TableType1);

      TableType2 = new Image { Source = "TableType2", Opacity = 0, HeightRequest = 35 };
      Grid.SetRow(TableType2, 0);
      Grid.SetColumn(TableType2, 3);
      var __tableType2Tap = new TapGestureRecognizer();
      __tableType2Tap.Tapped += OnTableType6;
      TableType2.GestureRecognizers.Add(__tableType2Tap);
      __mainGrid.Children.Add(TableType2);

      TableType3 = new Image { Source = "TableType3", Opacity = 1, HeightRequest = 35 };
      Grid.SetRow(TableType3, 0);
      Grid.SetColumn(TableType3, 4);
      var __tableType3Tap = new TapGestureRecognizer();
      __tableType3Tap.Tapped += OnTableType9;
      TableType3.GestureRecognizers.Add(__tableType3Tap);
      __mainGrid.Children.Add(TableType3);

      TableType4 = new Image { Source = "TableType4", Opacity = 0, HeightRequest = 35 };
      Grid.SetRow(TableType4, 0);
      Grid.SetColumn(TableType4, 4);
      var __tableType4Tap = new TapGestureRecognizer();
      __tableType4Tap.Tapped += OnTableType9;
      TableType4.GestureRecognizers.Add(__tableType4Tap);
      __mainGrid.Children.Add(TableType4);

      var __lblActionTime = new Label
      {
        Text = "Action time:",
        VerticalTextAlignment = TextAlignment.Center,
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
      };
      Grid.SetRow(__lblActionTime, 1);
      Grid.SetColumn(__lblActionTime, 0);
      Grid.SetColumnSpan(__lblActionTime, 2);
      __mainGrid.Children.Add(__lblActionTime);

      Img15s = new Image { Source = "RadioBtn1", Opacity = 1, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img15s, 1);
      Grid.SetColumn(Img15s, 1);
      var __img15sTap = new TapGestureRecognizer();
      __img15sTap.Tapped += OnImageFifteenS;
      Img15s.GestureRecognizers.Add(__img15sTap);
      __mainGrid.Children.Add(Img15s);

      Img15s2 = new Image { Source = "RadioBtn2", Opacity = 0, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img15s2, 1);
      Grid.SetColumn(Img15s2, 1);
      var __img15s2Tap = new TapGestureRecognizer();
      __img15s2Tap.Tapped += OnImageFifteenS;
      Img15s2.GestureRecognizers.Add(__img15s2Tap);
      __mainGrid.Children.Add(Img15s2);

      var __lblActionTimeText15s = new Label
      {
        Text = "15s",
        VerticalTextAlignment = TextAlignment.Center,
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
      };
      Grid.SetRow(__lblActionTimeText15s, 1);
      Grid.SetColumn(__lblActionTimeText15s, 2);
      var __lbl15sTap = new TapGestureRecognizer();
      __lbl15sTap.Tapped += OnImageFifteenS;
      __lblActionTimeText15s.GestureRecognizers.Add(__lbl15sTap);
      __mainGrid.Children.Add(__lblActionTimeText15s);

      Img20s = new Image { Source = "RadioBtn1", Opacity = 1, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img20s, 1);
      Grid.SetColumn(Img20s, 2);
      var __img20sTap = new TapGestureRecognizer();
      __img20sTap.Tapped += OnImageTwentyS;
      __img20sTap.NumberOfTapsRequired = 1;
      Img20s.GestureRecognizers.Add(__img20sTap);
      __mainGrid.Children.Add(Img20s);

      Img20s2 = new Image { Source = "RadioBtn2", Opacity = 0, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img20s2, 1);
      Grid.SetColumn(Img20s2, 2);
      var __img20s2Tap = new TapGestureRecognizer();
      __img20s2Tap.Tapped += OnImageTwentyS;
      __img20s2Tap.NumberOfTapsRequired = 1;
      Img20s2.GestureRecognizers.Add(__img20s2Tap);
      __mainGrid.Children.Add(Img20s2);

      var __lblActionTimeText20s = new Label
      {
        Text = "20s",
        VerticalTextAlignment = TextAlignment.Center,
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
      };
      Grid.SetRow(__lblActionTimeText20s, 1);
      Grid.SetColumn(__lblActionTimeText20s, 3);
      var __lbl20sTap = new TapGestureRecognizer();
      __lbl20sTap.Tapped += OnImageTwentyS;
      __lblActionTimeText20s.GestureRecognizers.Add(__lbl20sTap);
      __mainGrid.Children.Add(__lblActionTimeText20s);

      Img30s = new Image { Source = "RadioBtn1", Opacity = 1, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img30s, 1);
      Grid.SetColumn(Img30s, 3);
      var __img30sTap = new TapGestureRecognizer();
      __img30sTap.Tapped += OnImageThirtyS;
      __img30sTap.NumberOfTapsRequired = 1;
      Img30s.GestureRecognizers.Add(__img30sTap);
      __mainGrid.Children.Add(Img30s);

      Img30s2 = new Image { Source = "RadioBtn2", Opacity = 0, Scale = 0.6, HorizontalOptions = LayoutOptions.End };
      Grid.SetRow(Img30s2, 1);
      Grid.SetColumn(Img30s2, 3);
      var __img30s2Tap = new TapGestureRecognizer();
      __img30s2Tap.Tapped += OnImageThirtyS;
      Img30s2.GestureRecognizers.Add(__img30s2Tap);
      __mainGrid.Children.Add(Img30s2);

      var __lblActionTimeText30s = new Label
      {
        Text = "30s",
        VerticalTextAlignment = TextAlignment.Center,
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
      };
      Grid.SetRow(__lblActionTimeText30s, 1);
      Grid.SetColumn(__lblActionTimeText30s, 4);
      var __lbl30sTap = new TapGestureRecognizer();
      __lbl30sTap.Tapped += OnImageThirtyS;
      __lblActionTimeText30s.GestureRecognizers.Add(__lbl30sTap);
      __mainGrid.Children.Add(__lblActionTimeText30s);

      BlindsFrame = new Frame { CornerRadius = 5 };
      Grid.SetRow(BlindsFrame, 2);
      Grid.SetColumn(BlindsFrame, 0);
      Grid.SetColumnSpan(BlindsFrame, 5);
      BlindsFrame.SetDynamicResource(VisualElement.StyleProperty, "ThemeFrameBG");

      var __blindsGrid = new Grid
      {
        RowSpacing = 0,
        VerticalOptions = LayoutOptions.Start,
        Margin = new Thickness(0, -10, 0, 0),
      };
      __blindsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });
      __blindsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
      __blindsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
      __blindsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
      __blindsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
      __blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
      __blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
      __blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

      var __lblBlinds = new Label
      {
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Start,
      };
      __lblBlinds.SetBinding(Label.TextProperty, new Binding("Blinds", stringFormat: "Blinds : {0}"));
      Grid.SetRow(__lblBlinds, 0);
      Grid.SetColumn(__lblBlinds, 0);
      Grid.SetColumnSpan(__lblBlinds, 4);
      __blindsGrid.Children.Add(__lblBlinds);

      var __imgBlindsBackground = new Image
      {
        Source = "SliderBackground",
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.CenterAndExpand,
      };
      Grid.SetRow(__imgBlindsBackground, 1);
      Grid.SetColumn(__imgBlindsBackground, 0);
      Grid.SetColumnSpan(__imgBlindsBackground, 4);
      __blindsGrid.Children.Add(__imgBlindsBackground);

      BlindsRangeSlider = new RangeSlider
      {
        MinimumValue = 0f,
        StepValue = 1f,
        StepValueContinuously = true,
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.CenterAndExpand,
        MinThumbHidden = true,
        UpperValue = 0f,
        BarHeight = 18,
        Margin = new Thickness(-15, -1, -15, 1),
      };
      BlindsRangeSlider.SetBinding(RangeSlider.MaximumValueProperty, "BlindMaxCount");
      Grid.SetRow(BlindsRangeSlider, 1);
      Grid.SetColumn(BlindsRangeSlider, 0);
      Grid.SetColumnSpan(BlindsRangeSlider, 4);
      __blindsGrid.Children.Add(BlindsRangeSlider);

      var __labelMinLimit = new Label
      {
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.End,
      };
      __labelMinLimit.SetBinding(Label.TextProperty, new Binding("MinLimit", stringFormat: "Buy-In : {0}"));
      Grid.SetRow(__labelMinLimit, 2);
      Grid.SetColumn(__labelMinLimit, 0);
      Grid.SetColumnSpan(__labelMinLimit, 2);
      __blindsGrid.Children.Add(__labelMinLimit);

      var __labelMaxLimit = new Label
      {
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.End,
        HorizontalTextAlignment = TextAlignment.End,
        VerticalTextAlignment = TextAlignment.End,
      };
      __labelMaxLimit.SetBinding(Label.TextProperty, new Binding("MaxLimit", stringFormat: "Max : {0}"));
      Grid.SetRow(__labelMaxLimit, 2);
      Grid.SetColumn(__labelMaxLimit, 2);
      Grid.SetColumnSpan(__labelMaxLimit, 2);
      __blindsGrid.Children.Add(__labelMaxLimit);

      var __imgBuyInBackground = new Image
      {
        Source = "SliderBackground",
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.EndAndExpand,
      };
      Grid.SetRow(__imgBuyInBackground, 3);
      Grid.SetColumn(__imgBuyInBackground, 0);
      Grid.SetColumnSpan(__imgBuyInBackground, 4);
      __blindsGrid.Children.Add(__imgBuyInBackground);

      BuyInRangeSlider = new RangeSlider
      {
        MinimumValue = 0f,
        MaximumValue = 11f,
      };
      BuyInRangeSlider.SetBinding(RangeSlider.LowerValueProperty, "BuyInLower");
      BuyInRangeSlider.SetBinding(RangeSlider.UpperValueProperty, "BuyInUpper");
      BuyInRangeSlider.StepValue = 1f;
      BuyInRangeSlider.StepValueContinuously = true;
      BuyInRangeSlider.HorizontalOptions = LayoutOptions.FillAndExpand;
      BuyInRangeSlider.VerticalOptions = LayoutOptions.EndAndExpand;
      BuyInRangeSlider.BarHeight = 18;
      BuyInRangeSlider.Margin = new Thickness(-15, 5, -15, -5);
      Grid.SetRow(BuyInRangeSlider, 3);
      Grid.SetColumn(BuyInRangeSlider, 0);
      Grid.SetColumnSpan(BuyInRangeSlider, 4);
      __blindsGrid.Children.Add(BuyInRangeSlider);

      var __authorizeLabel = new Label
      {
        Text = "Authorized to buy in:",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.End,
      };
      Grid.SetRow(__authorizeLabel, 4);
      Grid.SetColumn(__authorizeLabel, 0);
      Grid.SetColumnSpan(__authorizeLabel, 2);
      __blindsGrid.Children.Add(__authorizeLabel);

      BtnAuthorizedToBuyIn1 = new Image
      {
        Source = "BtnOff",
        Opacity = 1,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.End,
        Margin = new Thickness(0, 3, 0, -3),
      };
      Grid.SetRow(BtnAuthorizedToBuyIn1, 4);
      Grid.SetColumn(BtnAuthorizedToBuyIn1, 3);
      var __authorized1Tap = new TapGestureRecognizer();
      __authorized1Tap.Tapped += OnBtnAuthorizedToBuyIn;
      BtnAuthorizedToBuyIn1.GestureRecognizers.Add(__authorized1Tap);
      __blindsGrid.Children.Add(BtnAuthorizedToBuyIn1);

      BtnAuthorizedToBuyIn2 = new Image
      {
        Source = "BtnOn",
        Opacity = 0,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.End,
        Margin = new Thickness(0, 3, 0, -3),
      };
      Grid.SetRow(BtnAuthorizedToBuyIn2, 4);
      Grid.SetColumn(BtnAuthorizedToBuyIn2, 3);
      var __authorized2Tap = new TapGestureRecognizer();
      __authorized2Tap.Tapped += OnBtnAuthorizedToBuyIn;
      BtnAuthorizedToBuyIn2.GestureRecognizers.Add(__authorized2Tap);
      __blindsGrid.Children.Add(BtnAuthorizedToBuyIn2);

      BlindsFrame.Content = __blindsGrid;
      __mainGrid.Children.Add(BlindsFrame);

      RiskMgmtFrame = new Frame { CornerRadius = 5 };
      Grid.SetRow(RiskMgmtFrame, 3);
      Grid.SetColumn(RiskMgmtFrame, 0);
      Grid.SetColumnSpan(RiskMgmtFrame, 5);
      RiskMgmtFrame.SetDynamicResource(VisualElement.StyleProperty, "ThemeFrameBG");
      RiskMgmtFrame.HasShadow = false;

      var __riskGrid = new Grid
      {
        RowSpacing = 0,
        VerticalOptions = LayoutOptions.Start,
        Margin = new Thickness(0, -10, 0, 0),
        Padding = new Thickness(0),
      };
      __riskGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35, GridUnitType.Star) });
      __riskGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45, GridUnitType.Star) });
      __riskGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45, GridUnitType.Star) });
      __riskGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
      __riskGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
      __riskGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
      __riskGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

      var __lblRiskManagement = new Label
      {
        Text = "Risk Management:",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Start,
      };
      Grid.SetRow(__lblRiskManagement, 0);
      Grid.SetColumn(__lblRiskManagement, 0);
      Grid.SetColumnSpan(__lblRiskManagement, 2);
      __riskGrid.Children.Add(__lblRiskManagement);

      ChkRunItMultiTimes1 = new Image
      {
        Source = "CheckBox1",
        Opacity = 1,
        Scale = 0.8,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.Start,
      };
      Grid.SetRow(ChkRunItMultiTimes1, 1);
      Grid.SetColumn(ChkRunItMultiTimes1, 0);
      var __runItMultiTimes1Tap = new TapGestureRecognizer();
      __runItMultiTimes1Tap.Tapped += OnChkRunItMultiTimes;
      ChkRunItMultiTimes1.GestureRecognizers.Add(__runItMultiTimes1Tap);
      __riskGrid.Children.Add(ChkRunItMultiTimes1);

      ChkRunItMultiTimes2 = new Image
      {
        Source = "CheckBox2",
        Opacity = 0,
        Scale = 0.8,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.Start,
      };
      Grid.SetRow(ChkRunItMultiTimes2, 1);
      Grid.SetColumn(ChkRunItMultiTimes2, 0);
      var __runItMultiTimes2Tap = new TapGestureRecognizer();
      __runItMultiTimes2Tap.Tapped += OnChkRunItMultiTimes;
      ChkRunItMultiTimes2.GestureRecognizers.Add(__runItMultiTimes2Tap);
      __riskGrid.Children.Add(ChkRunItMultiTimes2);

      var __labelRunItMultiTimes = new Label
      {
        Text = "Run It Multi-Times",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Start,
        Margin = new Thickness(0, 5, 0, 0),
      };
      Grid.SetRow(__labelRunItMultiTimes, 1);
      Grid.SetColumn(__labelRunItMultiTimes, 1);
      Grid.SetColumnSpan(__labelRunItMultiTimes, 3);
      var __labelRunItMultiTimesTap = new TapGestureRecognizer();
      __labelRunItMultiTimesTap.Tapped += OnChkRunItMultiTimes;
      __labelRunItMultiTimes.GestureRecognizers.Add(__labelRunItMultiTimesTap);
      __riskGrid.Children.Add(__labelRunItMultiTimes);

      ChkInsurance1 = new Image
      {
        Source = "CheckBox1",
        Opacity = 1,
        Scale = 0.8,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.Start,
        IsVisible = false,
      };
      Grid.SetRow(ChkInsurance1, 1);
      Grid.SetColumn(ChkInsurance1, 2);
      var __insurance1Tap = new TapGestureRecognizer();
      __insurance1Tap.Tapped += OnChkInsurance;
      ChkInsurance1.GestureRecognizers.Add(__insurance1Tap);
      __riskGrid.Children.Add(ChkInsurance1);

      ChkInsurance2 = new Image
      {
        Source = "CheckBox2",
        Opacity = 0,
        Scale = 0.8,
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.Start,
        IsVisible = false,
      };
      Grid.SetRow(ChkInsurance2, 1);
      Grid.SetColumn(ChkInsurance2, 2);
      var __insurance2Tap = new TapGestureRecognizer();
      __insurance2Tap.Tapped += OnChkInsurance;
      ChkInsurance2.GestureRecognizers.Add(__insurance2Tap);
      __riskGrid.Children.Add(ChkInsurance2);

      var __labelInsurance = new Label
      {
        Text = "Insurance",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Start,
        Margin = new Thickness(0, 5, 0, 0),
        IsVisible = false,
      };
      Grid.SetRow(__labelInsurance, 1);
      Grid.SetColumn(__labelInsurance, 3);
      var __labelInsuranceTap = new TapGestureRecognizer();
      __labelInsuranceTap.Tapped += OnChkInsurance;
      __labelInsurance.GestureRecognizers.Add(__labelInsuranceTap);
      __riskGrid.Children.Add(__labelInsurance);

      var __labelRakeTitle = new Label
      {
        Text = "Rake",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Center,
      };
      Grid.SetRow(__labelRakeTitle, 2);
      Grid.SetColumn(__labelRakeTitle, 0);
      __riskGrid.Children.Add(__labelRakeTitle);

      var __imgRakeBackground = new Image
      {
        Source = "RakeBG",
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand,
      };
      Grid.SetRow(__imgRakeBackground, 2);
      Grid.SetColumn(__imgRakeBackground, 1);
      var __imgRakeBackgroundTap = new TapGestureRecognizer();
      __imgRakeBackgroundTap.Tapped += OnShowRakeSlide;
      __imgRakeBackground.GestureRecognizers.Add(__imgRakeBackgroundTap);
      __riskGrid.Children.Add(__imgRakeBackground);

      lblRake = new Label
      {
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.Start,
        VerticalOptions = LayoutOptions.Center,
        Margin = new Thickness(10, 0, 0, 0),
      };
      lblRake.SetBinding(Label.TextProperty, new Binding("Rakepercent", stringFormat: "{0}%"));
      Grid.SetRow(lblRake, 2);
      Grid.SetColumn(lblRake, 1);
      var __lblRakeTap = new TapGestureRecognizer();
      __lblRakeTap.Tapped += OnShowRakeSlide;
      lblRake.GestureRecognizers.Add(__lblRakeTap);
      __riskGrid.Children.Add(lblRake);

      var __labelCapTitle = new Label
      {
        Text = "Cap",
        TextColor = Color.White,
        HorizontalTextAlignment = TextAlignment.Start,
        VerticalTextAlignment = TextAlignment.Center,
      };
      Grid.SetRow(__labelCapTitle, 2);
      Grid.SetColumn(__labelCapTitle, 2);
      __riskGrid.Children.Add(__labelCapTitle);

      var __imgCapBackground = new Image
      {
        Source = "RakeBG",
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand,
      };
      Grid.SetRow(__imgCapBackground, 2);
      Grid.SetColumn(__imgCapBackground, 3);
      var __imgCapBackgroundTap = new TapGestureRecognizer();
      __imgCapBackgroundTap.Tapped += OnShowCapSlide;
      __imgCapBackground.GestureRecognizers.Add(__imgCapBackgroundTap);
      __riskGrid.Children.Add(__imgCapBackground);

      lblcap = new Label
      {
        TextColor = Color.White,
        HorizontalOptions = LayoutOptions.Start,
        VerticalOptions = LayoutOptions.Center,
        Margin = new Thickness(10, 0, 0, 0),
      };
      lblcap.SetBinding(Label.TextProperty, new Binding("Maxrake", stringFormat: "{0} BBs"));
      Grid.SetRow(lblcap, 2);
      Grid.SetColumn(lblcap, 3);
      var __lblcapTap = new TapGestureRecognizer();
      __lblcapTap.Tapped += OnShowCapSlide;
      lblcap.GestureRecognizers.Add(__lblcapTap);
      __riskGrid.Children.Add(lblcap);

      RiskMgmtFrame.Content = __riskGrid;
      __mainGrid.Children.Add(RiskMgmtFrame);

      TotalTimeFrame = new Frame
      {
        CornerRadius = 0,
        BackgroundColor = Color.Transparent,
        OutlineColor = Color.Transparent,
        HasShadow = false,
      };
      Grid.SetRow(TotalTimeFrame, 4);
      Grid.SetColumn(TotalTimeFrame, 0);
      Grid.SetColumnSpan(TotalTimeFrame, 5);

      var __totalTimeGrid = new Grid
      {
        RowSpacing = 0,
        Margin = new Thickness(0, -10, 0, -10),
      };
      __totalTimeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
      __totalTimeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });
      __totalTimeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(14.28, GridUnitType.Star) });

      TotalTimeRangeSlider = new RangeSlider();

      Time0 = new Label { Text = "0.5 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time0, 0);
      Grid.SetColumn(Time0, 0);
      Time0.BindingContext = TotalTimeRangeSlider;
      Time0.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "0"));
      Time0.HorizontalTextAlignment = TextAlignment.Start;
      __totalTimeGrid.Children.Add(Time0);

      Time1 = new Label { Text = "1 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time1, 0);
      Grid.SetColumn(Time1, 1);
      Time1.BindingContext = TotalTimeRangeSlider;
      Time1.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "1"));
      Time1.HorizontalTextAlignment = TextAlignment.Center;
      __totalTimeGrid.Children.Add(Time1);

      Time2 = new Label { Text = "2 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time2, 0);
      Grid.SetColumn(Time2, 2);
      Time2.BindingContext = TotalTimeRangeSlider;
      Time2.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "2"));
      Time2.HorizontalTextAlignment = TextAlignment.Center;
      __totalTimeGrid.Children.Add(Time2);

      Time3 = new Label { Text = "3 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time3, 0);
      Grid.SetColumn(Time3, 3);
      Time3.BindingContext = TotalTimeRangeSlider;
      Time3.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "3"));
      Time3.HorizontalTextAlignment = TextAlignment.Center;
      __totalTimeGrid.Children.Add(Time3);

      Time4 = new Label { Text = "5 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time4, 0);
      Grid.SetColumn(Time4, 4);
      Time4.BindingContext = TotalTimeRangeSlider;
      Time4.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "4"));
      Time4.HorizontalTextAlignment = TextAlignment.Center;
      __totalTimeGrid.Children.Add(Time4);

      Time5 = new Label { Text = "8 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time5, 0);
      Grid.SetColumn(Time5, 5);
      Time5.BindingContext = TotalTimeRangeSlider;
      Time5.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "5"));
      Time5.HorizontalTextAlignment = TextAlignment.End;
      __totalTimeGrid.Children.Add(Time5);

      Time6 = new Label { Text = "12 h", VerticalTextAlignment = TextAlignment.End };
      Grid.SetRow(Time6, 0);
      Grid.SetColumn(Time6, 6);
      Time6.BindingContext = TotalTimeRangeSlider;
      Time6.SetBinding(Label.TextColorProperty, new Binding("UpperValue", converter: __colorConverter, converterParameter: "6"));
      Time6.HorizontalTextAlignment = TextAlignment.End;
      __totalTimeGrid.Children.Add(Time6);

      var __imgTotalTimeBackground = new Image
      {
        Source = "SliderBackground",
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand,
      };
      Grid.SetRow(__imgTotalTimeBackground, 1);
      Grid.SetColumn(__imgTotalTimeBackground, 0);
      Grid.SetColumnSpan(__imgTotalTimeBackground, 7);
      __totalTimeGrid.Children.Add(__imgTotalTimeBackground);

      Grid.SetRow(TotalTimeRangeSlider, 1);
      Grid.SetColumn(TotalTimeRangeSlider, 0);
      Grid.SetColumnSpan(TotalTimeRangeSlider, 7);
      TotalTimeRangeSlider.MinimumValue = 0f;
      TotalTimeRangeSlider.MaximumValue = 6f;
      TotalTimeRangeSlider.StepValue = 1f;
      TotalTimeRangeSlider.StepValueContinuously = true;
      TotalTimeRangeSlider.HorizontalOptions = LayoutOptions.FillAndExpand;
      TotalTimeRangeSlider.VerticalOptions = LayoutOptions.FillAndExpand;
      TotalTimeRangeSlider.MinThumbHidden = true;
      TotalTimeRangeSlider.UpperValue = 1f;
      TotalTimeRangeSlider.BarHeight = 15;
      TotalTimeRangeSlider.Margin = new Thickness(-15, 2, -15, 0);
      __totalTimeGrid.Children.Add(TotalTimeRangeSlider);

      TotalTimeFrame.Content = __totalTimeGrid;
      __mainGrid.Children.Add(TotalTimeFrame);

      ImgStartPrivate = new SubmitImage
      {
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Center,
      };
      Grid.SetRow(ImgStartPrivate, 5);
      Grid.SetColumn(ImgStartPrivate, 0);
      Grid.SetColumnSpan(ImgStartPrivate, 5);
      ImgStartPrivate.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank2"));
      ImgStartPrivate.SetValue(SubmitImage.LabelTextProperty, "Start");
      ImgStartPrivate.SetValue(SubmitImage.RegularScaleProperty, 1d);
      ImgStartPrivate.SetValue(SubmitImage.PressedScaleProperty, 0.9);
      ImgStartPrivate.Completed += OnSubmitPrivateTable;
      __mainGrid.Children.Add(ImgStartPrivate);

      RakeSlide = new NewTableRakeSlide
      {
        WidthRequest = 180,
        HorizontalOptions = LayoutOptions.Start,
        VerticalOptions = LayoutOptions.Start,
        Margin = new Thickness(-10, -25, 30, 0),
      };
      Grid.SetRow(RakeSlide, 4);
      Grid.SetRowSpan(RakeSlide, 2);
      Grid.SetColumn(RakeSlide, 1);
      Grid.SetColumnSpan(RakeSlide, 2);
      RakeSlide.Item5Clicked += OnRakeSlide5Tap;
      RakeSlide.Item3Clicked += OnRakeSlide3Tap;
      RakeSlide.Item2Clicked += OnRakeSlide2Tap;
      RakeSlide.Item1Clicked += OnRakeSlide1Tap;
      __mainGrid.Children.Add(RakeSlide);

      CapSlide = new NewTableCapSlide
      {
        WidthRequest = 180,
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.Start,
        Margin = new Thickness(0, -25, 20, 0),
      };
      Grid.SetRow(CapSlide, 4);
      Grid.SetRowSpan(CapSlide, 2);
      Grid.SetColumn(CapSlide, 3);
      Grid.SetColumnSpan(CapSlide, 2);
      CapSlide.ItemClicked_3BBS += OnCapSlideTap3BBS;
      CapSlide.ItemClicked_2BBS += OnCapSlideTap2BBS;
      CapSlide.ItemClicked_1BBS += OnCapSlideTap1BBS;
      CapSlide.ItemClicked_HalfBB += OnCapSlideTapHalfBBS;
      __mainGrid.Children.Add(CapSlide);

      __scr.Content = __mainGrid;
      FrmCreateTable.Content = __scr;
      __rootGrid.Children.Add(FrmCreateTable);

      __mainLayout.Children.Add(
        __rootGrid,
        widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
        heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

      Content = __mainLayout;
    }
  }
}
