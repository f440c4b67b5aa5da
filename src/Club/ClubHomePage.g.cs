using Xamarin.Forms;

namespace Garmerel.Views.Club {
    /// <summary>
    /// Club
    /// </summary>
    public partial class ClubHomePage : global::Xamarin.Forms.ContentPage {
        private global::Xamarin.Forms.Label ClubChips;
        private global::DLToolkit.Forms.Controls.FlowListView ClubTableListView;
        private global::Xamarin.Forms.Image ImgEmailTab, ImgMemberTab, ImgNewMemReq, ImgCounterTab, ImgDataTab, ImgAdminTab;
        private global::Xamarin.Forms.Image ImgEmailTabAgent, ImgMemberTabAgent, ImgCounterTabAgent, ImgDataTabAgent, ImgAdminTabAgent;
        private global::Xamarin.Forms.Image ImgEmailTabManager, ImgMemberTabManager, ImgCounterTabManager, ImgDataTabManager, ImgAdminTabManager;
        private global::Garmerel.Views.Menu.UnionMenu mnuUnion;
        private global::Garmerel.UtilityClasses.SharedTimer TableTimer, ClubTableListTimer;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var resourceDictionary = new global::Xamarin.Forms.ResourceDictionary();
            this.Resources = resourceDictionary;
            resourceDictionary.Add("binaryToImageConverterForClub", new global::Garmerel.UtilityClasses.ImageFromURL());
            resourceDictionary.Add("doubleToStringConverter", new global::Garmerel.UtilityClasses.DoubleToStringConverter());
            resourceDictionary.Add("LocalDateTimeConverter", new global::Garmerel.UtilityClasses.UTCDateTimeToDeviceDateTimeConverterClubMTT());
            this.SetValue(global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)global::Xamarin.Forms.Application.Current.Resources["Club_NavigationBarTemplate"];
            this.Resources = resourceDictionary;
            global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
            global::Xamarin.Forms.RelativeLayout relMainLayout = new global::Xamarin.Forms.RelativeLayout();
            global::Xamarin.Forms.ColumnDefinition columnDefinition;
            global::Xamarin.Forms.ColumnDefinition columnDefinition1;
            global::Xamarin.Forms.ColumnDefinition columnDefinition2;
            global::Xamarin.Forms.ColumnDefinition columnDefinition3;
            global::Xamarin.Forms.ColumnDefinition columnDefinition4;
            global::Xamarin.Forms.RowDefinition rowDefinition;
            global::Xamarin.Forms.RowDefinition rowDefinition1;
            ((global::Xamarin.Forms.BindableObject)grid).SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0d);
            ((global::Xamarin.Forms.BindableObject)grid).SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
            global::Xamarin.Forms.RelativeLayout.SetHeightConstraint(grid, global::Xamarin.Forms.Constraint.RelativeToParent((parent) => {
                return parent.Height;
            }));
            global::Xamarin.Forms.RelativeLayout.SetWidthConstraint(grid, global::Xamarin.Forms.Constraint.RelativeToParent((parent) => {
                return parent.Width;
            }));
            ((global::Xamarin.Forms.BindableObject)grid).SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
            columnDefinition = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)columnDefinition).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20*"));
            grid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)columnDefinition1).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20*"));
            grid.ColumnDefinitions.Add(columnDefinition1);
            columnDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)columnDefinition2).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20*"));
            grid.ColumnDefinitions.Add(columnDefinition2);
            columnDefinition3 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)columnDefinition3).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20*"));
            grid.ColumnDefinitions.Add(columnDefinition3);
            columnDefinition4 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)columnDefinition4).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20*"));
            grid.ColumnDefinitions.Add(columnDefinition4);
            rowDefinition = new global::Xamarin.Forms.RowDefinition();
            ((global::Xamarin.Forms.BindableObject)rowDefinition).SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("91*"));
            grid.RowDefinitions.Add(rowDefinition);
            rowDefinition1 = new global::Xamarin.Forms.RowDefinition();
            ((global::Xamarin.Forms.BindableObject)rowDefinition1).SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("9*"));
            grid.RowDefinitions.Add(rowDefinition1);
            global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView AdmGroup = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.13725490868091583, 0.13725490868091583, 0.1725490242242813, 0.43921568989753723));
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0d);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.BorderColorProperty, new global::Xamarin.Forms.Color(0.19607843458652496, 0.20000000298023224, 0.24705882370471954, 1));
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.BorderThicknessProperty, 3);
            ((global::Xamarin.Forms.BindableObject)AdmGroup).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(20, 20, 20, 0));
            ((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(AdmGroup);
            global::Xamarin.Forms.Grid grdContainer = new global::Xamarin.Forms.Grid();
            ((global::Xamarin.Forms.BindableObject)grdContainer).SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0d);
            ((global::Xamarin.Forms.BindableObject)grdContainer).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)grdContainer).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)grdContainer).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            ((global::Xamarin.Forms.BindableObject)grdContainer).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(20, 20, 20, 0));
            global::Xamarin.Forms.ColumnDefinition colDef_1;
            global::Xamarin.Forms.ColumnDefinition colDef_2;
            global::Xamarin.Forms.ColumnDefinition colDef_3;
            global::Xamarin.Forms.ColumnDefinition colDef_4;
            global::Xamarin.Forms.ColumnDefinition colDef_5;
            global::Xamarin.Forms.RowDefinition rowDef_1;
            global::Xamarin.Forms.RowDefinition rowDef_2;
            colDef_1 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)colDef_1).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.2*"));
            grdContainer.ColumnDefinitions.Add(colDef_1);
            colDef_2 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)colDef_2).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.3*"));
            grdContainer.ColumnDefinitions.Add(colDef_2);
            colDef_3 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)colDef_3).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.1*"));
            grdContainer.ColumnDefinitions.Add(colDef_3);
            colDef_4 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)colDef_4).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.2*"));
            grdContainer.ColumnDefinitions.Add(colDef_4);
            colDef_5 = new global::Xamarin.Forms.ColumnDefinition();
            ((global::Xamarin.Forms.BindableObject)colDef_5).SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.2*"));
            grdContainer.ColumnDefinitions.Add(colDef_5);
            rowDef_1 = new global::Xamarin.Forms.RowDefinition();
            ((global::Xamarin.Forms.BindableObject)rowDef_1).SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30"));
            grdContainer.RowDefinitions.Add(rowDef_1);
            rowDef_2 = new global::Xamarin.Forms.RowDefinition();
            ((global::Xamarin.Forms.BindableObject)rowDef_2).SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30"));
            grdContainer.RowDefinitions.Add(rowDef_2);
            grdContainer.RowDefinitions.Add(new RowDefinition {
                    Height = new GridLength (60, GridUnitType.Star)
                });
            global::Xamarin.Forms.BoxView ClubNameBG = new global::Xamarin.Forms.BoxView();
            ((global::Xamarin.Forms.BindableObject)ClubNameBG).SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.19607843458652496, 0.20000000298023224, 0.24705882370471954, 1));
            ((global::Xamarin.Forms.BindableObject)ClubNameBG).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubNameBG).SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubNameBG).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubNameBG).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer.Tapped += OnHeaderClick;
            ClubNameBG.GestureRecognizers.Add(tapRecognizer);
            grdContainer.Children.Add(ClubNameBG);
            global::Xamarin.Forms.Image ClubLogoBG = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubBackground"));
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            ((global::Xamarin.Forms.BindableObject)ClubLogoBG).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10, 5, 0, 5));
            grdContainer.Children.Add(ClubLogoBG);
            global::Xamarin.Forms.Image ClubLogo = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding {
                        Converter = (global::Xamarin.Forms.IValueConverter)resourceDictionary["binaryToImageConverterForClub"],
                        Path = "ImageSource"
                    });
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            ((global::Xamarin.Forms.BindableObject)ClubLogo).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(12, 7, 2, 7));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer1 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer1.Tapped += OnHeaderClick;
            ClubLogo.GestureRecognizers.Add(tapRecognizer1);
            grdContainer.Children.Add(ClubLogo);
            global::Xamarin.Forms.Label ClubName = new global::Xamarin.Forms.Label();
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                        Path = "ClubName"
                    });
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5, 10, 0, 0));
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            ((global::Xamarin.Forms.BindableObject)ClubName).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            ClubName.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("18"));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer2 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer2.Tapped += OnHeaderClick;
            ClubName.GestureRecognizers.Add(tapRecognizer2);
            grdContainer.Children.Add(ClubName);
            global::Xamarin.Forms.Label ClubID = new global::Xamarin.Forms.Label();
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            ((global::Xamarin.Forms.BindableObject)ClubID).SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                        Path = "ClubID"
                    });
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.48235294222831726, 0.4745098054409027, 0.5803921818733215, 1));
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5, 0, 0, 0));
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            ((global::Xamarin.Forms.BindableObject)ClubID).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            ClubID.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12"));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer3 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer3.Tapped += OnHeaderClick;
            ClubID.GestureRecognizers.Add(tapRecognizer3);
            grdContainer.Children.Add(ClubID);
            global::Xamarin.Forms.Image JackpotImg = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("jackpot"));
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)JackpotImg).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10, -20, 10, -5));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer4 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer4.Tapped += OnJackpotClick;
            JackpotImg.GestureRecognizers.Add(tapRecognizer4);
            grdContainer.Children.Add(JackpotImg);
            global::Xamarin.Forms.Image ControlField1 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ControlField1"));
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ControlField1).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2, 0, 6, 0));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer5 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer5.Tapped += OnAddClubChips;
            ControlField1.GestureRecognizers.Add(tapRecognizer5);
            grdContainer.Children.Add(ControlField1);
            global::Xamarin.Forms.Image Chips = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("Chips"));
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            ((global::Xamarin.Forms.BindableObject)Chips).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2, 0, 0, 0));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer6 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer6.Tapped += OnAddClubChips;
            Chips.GestureRecognizers.Add(tapRecognizer6);
            grdContainer.Children.Add(Chips);
            global::Xamarin.Forms.Label ClubChips = new global::Xamarin.Forms.Label();
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                        Converter = (global::Xamarin.Forms.IValueConverter)resourceDictionary["doubleToStringConverter"],
                        Path = "ClubCredit"
                    });
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
            ((global::Xamarin.Forms.BindableObject)ClubChips).SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
            ClubChips.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12"));
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer7 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer7.Tapped += OnAddClubChips;
            ClubChips.GestureRecognizers.Add(tapRecognizer7);
            grdContainer.Children.Add(ClubChips);
            global::Xamarin.Forms.Image BtnAdd = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("BtnAdd"));
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 2, 0));
            ((global::Xamarin.Forms.BindableObject)BtnAdd).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer8 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer8.Tapped += OnAddClubChips;
            BtnAdd.GestureRecognizers.Add(tapRecognizer8);
            grdContainer.Children.Add(BtnAdd);
            global::DLToolkit.Forms.Controls.FlowListView ClubTableListView = new global::DLToolkit.Forms.Controls.FlowListView();
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.Default);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, 2);
            ClubTableListView.FlowItemTapped += (global::System.EventHandler<global::Xamarin.Forms.ItemTappedEventArgs>)this.Handle_ItemTapped;
            global::Xamarin.Forms.DataTemplate clubTableTemplate = new global::Xamarin.Forms.DataTemplate();
            ClubTableTemplateLoader clubTableTemplateLoader = new ClubTableTemplateLoader();
            clubTableTemplateLoader.parentValues = new object[] { clubTableTemplate, ClubTableListView, grdContainer, grid, relMainLayout, this };
            clubTableTemplateLoader.root = this;
            ((global::Xamarin.Forms.Internals.IDataTemplate)clubTableTemplate).LoadTemplate = clubTableTemplateLoader.LoadDataTemplate;
            ((global::Xamarin.Forms.BindableObject)ClubTableListView).SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, clubTableTemplate);
            grdContainer.Children.Add(ClubTableListView);
            grid.Children.Add(grdContainer);
            global::Xamarin.Forms.Image ImgEmailTab = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgEmailTab).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTab).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTab).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubEmail"));
            ((global::Xamarin.Forms.BindableObject)ImgEmailTab).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTab).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer9 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer9.Tapped += OnEmailClick;
            ImgEmailTab.GestureRecognizers.Add(tapRecognizer9);
            grid.Children.Add(ImgEmailTab);
            global::Xamarin.Forms.Image ImgMenuDivider = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDivider).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDivider);
            global::Xamarin.Forms.Image ImgMemberTab = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMemberTab).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTab).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTab).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMember"));
            ((global::Xamarin.Forms.BindableObject)ImgMemberTab).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTab).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer10 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer10.Tapped += OnMemberClick;
            ImgMemberTab.GestureRecognizers.Add(tapRecognizer10);
            grid.Children.Add(ImgMemberTab);
            global::Xamarin.Forms.Image ImgNewMemReq = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubNewReq"));
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(18, -7, -18, 7));
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
            ((global::Xamarin.Forms.BindableObject)ImgNewMemReq).SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("False"));
            grid.Children.Add(ImgNewMemReq);
            global::Xamarin.Forms.Image ImgMenuDividerMid = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerMid);
            global::Xamarin.Forms.Image ImgCounterTab = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgCounterTab).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTab).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTab).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubCounter"));
            ((global::Xamarin.Forms.BindableObject)ImgCounterTab).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTab).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer11 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer11.Tapped += OnCounterClick;
            ImgCounterTab.GestureRecognizers.Add(tapRecognizer11);
            grid.Children.Add(ImgCounterTab);
            global::Xamarin.Forms.Image ImgMenuDividerMid2 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid2).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerMid2);
            global::Xamarin.Forms.Image ImgDataTab = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgDataTab).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgDataTab).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgDataTab).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubData"));
            ((global::Xamarin.Forms.BindableObject)ImgDataTab).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgDataTab).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer12 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer12.Tapped += OnDataClick;
            ImgDataTab.GestureRecognizers.Add(tapRecognizer12);
            grid.Children.Add(ImgDataTab);
            global::Xamarin.Forms.Image ImgMenuDividerMid1 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerMid1).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerMid1);
            global::Xamarin.Forms.Image ImgAdminTab = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgAdminTab).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTab).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTab).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubAdmin"));
            ((global::Xamarin.Forms.BindableObject)ImgAdminTab).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTab).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsMyClub"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer13 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer13.Tapped += OnAdminClick;
            ImgAdminTab.GestureRecognizers.Add(tapRecognizer13);
            grid.Children.Add(ImgAdminTab);
            global::Xamarin.Forms.Image ImgEmailTabAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubEmail"));
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabAgent).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer14 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer14.Tapped += OnEmailClick;
            ImgEmailTabAgent.GestureRecognizers.Add(tapRecognizer14);
            grid.Children.Add(ImgEmailTabAgent);
            global::Xamarin.Forms.Image ImgMenuDividerAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerAgent);
            global::Xamarin.Forms.Image ImgMemberTabAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMember"));
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabAgent).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer15 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer15.Tapped += OnAgentMemberClick;
            ImgMemberTabAgent.GestureRecognizers.Add(tapRecognizer15);
            grid.Children.Add(ImgMemberTabAgent);
            global::Xamarin.Forms.Image ImgMenuDividerAgent2 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent2).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerAgent2);
            global::Xamarin.Forms.Image ImgCounterTabAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubCounter"));
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabAgent).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer16 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer16.Tapped += OnCounterClick;
            ImgCounterTabAgent.GestureRecognizers.Add(tapRecognizer16);
            grid.Children.Add(ImgCounterTabAgent);
            global::Xamarin.Forms.Image ImgMenuDividerAgent3 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent3).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerAgent3);
            global::Xamarin.Forms.Image ImgDataTabAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgDataTabAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubData"));
            ((global::Xamarin.Forms.BindableObject)ImgDataTabAgent).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer17 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer17.Tapped += OnDataClick;
            ImgDataTabAgent.GestureRecognizers.Add(tapRecognizer17);
            grid.Children.Add(ImgDataTabAgent);
            global::Xamarin.Forms.Image ImgMenuDividerAgent4 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerAgent4).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerAgent4);
            global::Xamarin.Forms.Image ImgAdminTabAgent = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabAgent).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabAgent).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabAgent).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubAdmin"));
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabAgent).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabAgent).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubAgent"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer18 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer18.Tapped += OnAgentAdminClick;
            ImgAdminTabAgent.GestureRecognizers.Add(tapRecognizer18);
            grid.Children.Add(ImgAdminTabAgent);
            global::Xamarin.Forms.Image ImgEmailTabManager = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabManager).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabManager).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabManager).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubEmail"));
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabManager).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgEmailTabManager).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer19 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer19.Tapped += OnEmailClick;
            ImgEmailTabManager.GestureRecognizers.Add(tapRecognizer19);
            grid.Children.Add(ImgEmailTabManager);
            global::Xamarin.Forms.Image ImgMenuDividerManDef = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerManDef);
            global::Xamarin.Forms.Image ImgMemberTabManager = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabManager).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabManager).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabManager).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMember"));
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabManager).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgMemberTabManager).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer20 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer20.Tapped += OnMemberClick;
            ImgMemberTabManager.GestureRecognizers.Add(tapRecognizer20);
            grid.Children.Add(ImgMemberTabManager);
            global::Xamarin.Forms.Image ImgMenuDividerManDef1 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef1).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerManDef1);
            global::Xamarin.Forms.Image ImgCounterTabManager = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabManager).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabManager).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabManager).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubCounter"));
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabManager).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgCounterTabManager).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer21 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer21.Tapped += OnCounterClick;
            ImgCounterTabManager.GestureRecognizers.Add(tapRecognizer21);
            grid.Children.Add(ImgCounterTabManager);
            global::Xamarin.Forms.Image ImgMenuDividerManDef2 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef2).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerManDef2);
            global::Xamarin.Forms.Image ImgDataTabManager = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgDataTabManager).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabManager).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabManager).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubData"));
            ((global::Xamarin.Forms.BindableObject)ImgDataTabManager).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgDataTabManager).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer22 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer22.Tapped += OnDataClick;
            ImgDataTabManager.GestureRecognizers.Add(tapRecognizer22);
            grid.Children.Add(ImgDataTabManager);
            global::Xamarin.Forms.Image ImgMenuDividerManDef3 = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubMenuDivider"));
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            ((global::Xamarin.Forms.BindableObject)ImgMenuDividerManDef3).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            grid.Children.Add(ImgMenuDividerManDef3);
            global::Xamarin.Forms.Image ImgAdminTabManager = new global::Xamarin.Forms.Image();
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabManager).SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabManager).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabManager).SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ClubAdmin"));
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabManager).SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            ((global::Xamarin.Forms.BindableObject)ImgAdminTabManager).SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding {
                        Path = "IsClubManager"
                    });
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizer23 = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizer23.Tapped += OnAdminClick;
            ImgAdminTabManager.GestureRecognizers.Add(tapRecognizer23);
            grid.Children.Add(ImgAdminTabManager);
            global::Xamarin.Forms.Image ImgAdminTabPlayer = new global::Xamarin.Forms.Image { StyleId = "ImgAdminTabPlayer", Source = "ClubAdmin", Aspect = global::Xamarin.Forms.Aspect.Fill };
            ImgAdminTabPlayer.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            ImgAdminTabPlayer.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ImgAdminTabPlayer.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "IsClubPlayer");
            global::Xamarin.Forms.TapGestureRecognizer tapRecognizerPlayer = new global::Xamarin.Forms.TapGestureRecognizer();
            tapRecognizerPlayer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, "ShowIsPlayerClub");
            ImgAdminTabPlayer.GestureRecognizers.Add(tapRecognizerPlayer);
            grid.Children.Add(ImgAdminTabPlayer);
            global::Garmerel.Views.Menu.UnionMenu mnuUnion = new global::Garmerel.Views.Menu.UnionMenu();
            ((global::Xamarin.Forms.BindableObject)mnuUnion).SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ((global::Xamarin.Forms.BindableObject)mnuUnion).SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            ((global::Xamarin.Forms.BindableObject)mnuUnion).SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            ((global::Xamarin.Forms.BindableObject)mnuUnion).SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("False"));
            mnuUnion.ListItemClicked += OnUnionItemClicked;
            grid.Children.Add(mnuUnion);
            ((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)relMainLayout.Children).Add(grid);
            this.Content = relMainLayout;
            global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("ClubChips", ClubChips);
            nameScope.RegisterName("ClubTableListView", ClubTableListView);
            nameScope.RegisterName("ImgEmailTab", ImgEmailTab);
            nameScope.RegisterName("ImgMemberTab", ImgMemberTab);
            nameScope.RegisterName("ImgNewMemReq", ImgNewMemReq);
            nameScope.RegisterName("ImgCounterTab", ImgCounterTab);
            nameScope.RegisterName("ImgDataTab", ImgDataTab);
            nameScope.RegisterName("ImgAdminTab", ImgAdminTab);
            nameScope.RegisterName("ImgEmailTabAgent", ImgEmailTabAgent);
            nameScope.RegisterName("ImgMemberTabAgent", ImgMemberTabAgent);
            nameScope.RegisterName("ImgCounterTabAgent", ImgCounterTabAgent);
            nameScope.RegisterName("ImgDataTabAgent", ImgDataTabAgent);
            nameScope.RegisterName("ImgAdminTabAgent", ImgAdminTabAgent);
            nameScope.RegisterName("ImgEmailTabManager", ImgEmailTabManager);
            nameScope.RegisterName("ImgMemberTabManager", ImgMemberTabManager);
            nameScope.RegisterName("ImgCounterTabManager", ImgCounterTabManager);
            nameScope.RegisterName("ImgDataTabManager", ImgDataTabManager);
            nameScope.RegisterName("ImgAdminTabManager", ImgAdminTabManager);
            nameScope.RegisterName("mnuUnion", mnuUnion);
            ClubChips.StyleId = "ClubChips";
            ClubTableListView.StyleId = "ClubTableListView";
            ImgEmailTab.StyleId = "ImgEmailTab";
            ImgMemberTab.StyleId = "ImgMemberTab";
            ImgNewMemReq.StyleId = "ImgNewMemReq";
            ImgCounterTab.StyleId = "ImgCounterTab";
            ImgDataTab.StyleId = "ImgDataTab";
            ImgAdminTab.StyleId = "ImgAdminTab";
            ImgEmailTabAgent.StyleId = "ImgEmailTabAgent";
            ImgMemberTabAgent.StyleId = "ImgMemberTabAgent";
            ImgCounterTabAgent.StyleId = "ImgCounterTabAgent";
            ImgDataTabAgent.StyleId = "ImgDataTabAgent";
            ImgAdminTabAgent.StyleId = "ImgAdminTabAgent";
            ImgEmailTabManager.StyleId = "ImgEmailTabManager";
            ImgMemberTabManager.StyleId = "ImgMemberTabManager";
            ImgCounterTabManager.StyleId = "ImgCounterTabManager";
            ImgDataTabManager.StyleId = "ImgDataTabManager";
            ImgAdminTabManager.StyleId = "ImgAdminTabManager";
            mnuUnion.StyleId = "mnuUnion";
            this.ClubChips = ClubChips;
            this.ClubTableListView = ClubTableListView;
            this.ImgEmailTab = ImgEmailTab;
            this.ImgMemberTab = ImgMemberTab;
            this.ImgNewMemReq = ImgNewMemReq;
            this.ImgCounterTab = ImgCounterTab;
            this.ImgDataTab = ImgDataTab;
            this.ImgAdminTab = ImgAdminTab;
            this.ImgEmailTabAgent = ImgEmailTabAgent;
            this.ImgMemberTabAgent = ImgMemberTabAgent;
            this.ImgCounterTabAgent = ImgCounterTabAgent;
            this.ImgDataTabAgent = ImgDataTabAgent;
            this.ImgAdminTabAgent = ImgAdminTabAgent;
            this.ImgEmailTabManager = ImgEmailTabManager;
            this.ImgMemberTabManager = ImgMemberTabManager;
            this.ImgCounterTabManager = ImgCounterTabManager;
            this.ImgDataTabManager = ImgDataTabManager;
            this.ImgAdminTabManager = ImgAdminTabManager;
            this.mnuUnion = mnuUnion;
        }
    }
}
