/*
 * Builds, in code, a centered popup of bound game figures, a player list and a filter menu.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.Menu;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
	public partial class ClubGameData : PopupPage
	{
		private void InitializeComponent()
		{
			var headerTextColor = Color.FromRgb(185, 185, 185);
			var captionColor = Color.FromRgb(123, 121, 148);
			var dividerColor = Color.FromRgb(42, 50, 67);
			var borderColor = Color.FromRgb(25, 24, 33);

			Resources = new ResourceDictionary();
			Resources.Add("SetProfileImage", new ProfileImageFromURL());
			Resources.Add("memberMenuConverter", new MemberMenuToBoolConverter());
			CloseWhenBackgroundIsClicked = true;
			BackgroundColor = Color.FromRgba(7, 8, 10, 153);

			Animation = new ScaleAnimation
			{
				PositionIn = MoveAnimationOptions.Center,
				PositionOut = MoveAnimationOptions.Center,
				ScaleIn = 1.0,
				ScaleOut = 1.0,
				DurationIn = 200,
				DurationOut = 200,
				EasingIn = Easing.SinOut,
				EasingOut = Easing.SinIn,
				HasBackgroundAnimation = true
			};

			var scrollView = new ScrollView();
			var stackLayout = new StackLayout();
			var relativeLayout = new RelativeLayout();

			var outerGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			RelativeLayout.SetHeightConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Height));
			RelativeLayout.SetWidthConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Width));
			outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9.0, GridUnitType.Star) });
			outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.08, GridUnitType.Star) });
			outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.82, GridUnitType.Star) });
			outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) });

			var popupBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(popupBackground, 1);
			Grid.SetColumn(popupBackground, 1);
			popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
			popupBackground.CornerRadius = 3;
			outerGrid.Children.Add(popupBackground);

			#pragma warning disable 612, 618
			var popupFrame = new Frame
			{
				Padding = 0,
				BackgroundColor = Color.Transparent,
				OutlineColor = Color.Transparent,
				CornerRadius = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HasShadow = false
			};
			#pragma warning restore 612, 618
			Grid.SetRow(popupFrame, 1);
			Grid.SetColumn(popupFrame, 1);

			var contentGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				Padding = 0
			};
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(75, GridUnitType.Star) });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.2, GridUnitType.Star) });
			contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

			void AddToGrid(View view, int row, int column, int rowSpan = 1, int columnSpan = 1)
			{
				Grid.SetRow(view, row);
				Grid.SetColumn(view, column);
				if (rowSpan != 1)
					Grid.SetRowSpan(view, rowSpan);
				if (columnSpan != 1)
					Grid.SetColumnSpan(view, columnSpan);
				contentGrid.Children.Add(view);
			}

			Image CreateIcon(string source)
			{
				return new Image
				{
					Source = source,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Scale = 0.8,
					Margin = new Thickness(5, 0, 0, 0)
				};
			}

			Label CreateValueLabel(string path, string format, LayoutOptions verticalOptions, double fontSize)
			{
				var label = new Label
				{
					TextColor = Color.White,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = verticalOptions,
					FontSize = fontSize
				};
				label.SetBinding(Label.TextProperty, path, stringFormat: format);
				return label;
			}

			Label CreateCaption(string text)
			{
				return new Label
				{
					Text = text,
					TextColor = captionColor,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Start,
					FontSize = 12
				};
			}

			ImgHeaderBG = new Image
			{
				Source = "PopupHeaderBG",
				VerticalOptions = LayoutOptions.Start,
				Aspect = Aspect.Fill
			};
			AddToGrid(ImgHeaderBG, 0, 0, columnSpan: 5);

			var titleLabel = new Label
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Center,
				TextColor = headerTextColor,
				Text = "Club Data",
				FontSize = 20
			};
			AddToGrid(titleLabel, 0, 0, columnSpan: 5);

			var gameTypeImage = new Image
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Scale = 0.4,
				Margin = new Thickness(20, 0, -20, 0)
			};
			gameTypeImage.SetBinding(Image.SourceProperty, "GD_GameType");
			AddToGrid(gameTypeImage, 0, 2, columnSpan: 2);

			ImgClosePopup = new Image
			{
				Source = "PopupClose1",
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Margin = 5
			};
			var closeTap = new TapGestureRecognizer();
			closeTap.Tapped += OnBtnClosePopup;
			ImgClosePopup.GestureRecognizers.Add(closeTap);
			AddToGrid(ImgClosePopup, 0, 2, columnSpan: 3);

			var infoPanel = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromRgb(25, 24, 25),
				CornerRadius = 0,
				BorderColor = borderColor,
				BorderThickness = 1
			};
			AddToGrid(infoPanel, 1, 1, 3, 3);

			AddToGrid(CreateIcon("IconChip"), 1, 1);
			AddToGrid(CreateValueLabel("GD_Blinds", null, LayoutOptions.Center, 12), 1, 1);
			AddToGrid(CreateIcon("IconsDollar"), 1, 2);
			AddToGrid(CreateValueLabel("GD_RakePecent", "{0} %", LayoutOptions.Center, 12), 1, 2);
			AddToGrid(CreateIcon("IconClock1"), 1, 3);
			AddToGrid(CreateValueLabel("GD_TableShowTime", "{0} h", LayoutOptions.Center, 12), 1, 3);

			var infoDivider = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(5, 3, 5, 0),
				BackgroundColor = dividerColor,
				CornerRadius = 0
			};
			AddToGrid(infoDivider, 1, 1, 2, 3);

			lblBuyIn = CreateValueLabel("GD_BuyIn", null, LayoutOptions.End, 16);
			AddToGrid(lblBuyIn, 2, 1);
			lblRake = CreateValueLabel("GD_TotalRake", null, LayoutOptions.End, 16);
			AddToGrid(lblRake, 2, 2);
			lblPlayers = CreateValueLabel("GD_PlayerCount", null, LayoutOptions.End, 16);
			AddToGrid(lblPlayers, 2, 3);

			AddToGrid(CreateCaption("Buy-in"), 3, 1);
			AddToGrid(CreateCaption("Rake"), 3, 2);
			AddToGrid(CreateCaption("Players"), 3, 3);

			var firstDivider = new Image
			{
				Source = "ImageDivider1",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			AddToGrid(firstDivider, 2, 1, 2, 2);

			var secondDivider = new Image
			{
				Source = "ImageDivider1",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			AddToGrid(secondDivider, 2, 2, 2, 2);

			var nameHeader = new Label
			{
				Text = "Name",
				TextColor = captionColor,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				FontSize = 14,
				Margin = new Thickness(10, 0, 0, 0)
			};
			AddToGrid(nameHeader, 4, 1);

			var handsHeader = new Label
			{
				Text = "Hands",
				TextColor = captionColor,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				FontSize = 14,
				Margin = new Thickness(0, 0, -15, 0)
			};
			AddToGrid(handsHeader, 4, 2);

			lblGameDataDetails = new Label
			{
				Text = "Winnings"
			};
			lblGameDataDetails.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
			lblGameDataDetails.HorizontalOptions = LayoutOptions.Center;
			lblGameDataDetails.VerticalOptions = LayoutOptions.Center;
			lblGameDataDetails.FontSize = 14;
			lblGameDataDetails.Margin = 0;
			var detailsTap = new TapGestureRecognizer();
			detailsTap.Tapped += OnSlideMenuTap;
			lblGameDataDetails.GestureRecognizers.Add(detailsTap);
			AddToGrid(lblGameDataDetails, 4, 3);

			ImgArrowDown = new Image
			{
				Source = "IconDownArrow",
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(15, 8, 10, 5),
				Opacity = 1
			};
			var arrowDownTap = new TapGestureRecognizer();
			arrowDownTap.Tapped += OnSlideMenuTap;
			ImgArrowDown.GestureRecognizers.Add(arrowDownTap);
			AddToGrid(ImgArrowDown, 4, 3, columnSpan: 2);

			ImgArrowUp = new Image
			{
				Source = "IconUpArrow",
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(15, 8, 10, 5),
				Opacity = 0
			};
			var arrowUpTap = new TapGestureRecognizer();
			arrowUpTap.Tapped += OnSlideMenuTap;
			ImgArrowUp.GestureRecognizers.Add(arrowUpTap);
			AddToGrid(ImgArrowUp, 4, 3, columnSpan: 2);

			var headerDivider = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End,
				Margin = new Thickness(0, 5, 0, -5),
				BackgroundColor = dividerColor,
				CornerRadius = 0
			};
			AddToGrid(headerDivider, 4, 1, columnSpan: 3);

			var listBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			listBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
			listBackground.CornerRadius = 0;
			listBackground.BorderColor = borderColor;
			listBackground.BorderThickness = 1;
			listBackground.Margin = new Thickness(5, 0, 5, 5);
			AddToGrid(listBackground, 5, 0, 2, 5);

			#pragma warning disable 612, 618
			var listFrame = new Frame
			{
				BackgroundColor = Color.Transparent,
				OutlineColor = Color.Transparent,
				HasShadow = false,
				Padding = new Thickness(0, 5, 0, 0)
			};
			#pragma warning restore 612, 618

			PlayerDetailsList = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				BackgroundColor = Color.Transparent,
				SeparatorVisibility = SeparatorVisibility.None,
				HasUnevenRows = true
			};
			PlayerDetailsList.ItemTapped += Handle_PlayerDetails;

			var playerTemplate = new DataTemplate();
			var templateLoader = new PlayerDetailsTemplateLoader
			{
				parentValues = new object[] { playerTemplate, PlayerDetailsList, listFrame, contentGrid, popupFrame, outerGrid, relativeLayout, stackLayout, scrollView, this },
				root = this
			};
			#pragma warning disable 612, 618
			((global::Xamarin.Forms.Internals.IDataTemplate)playerTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
			#pragma warning restore 612, 618
			PlayerDetailsList.ItemTemplate = playerTemplate;
			listFrame.Content = PlayerDetailsList;
			AddToGrid(listFrame, 5, 1, columnSpan: 3);

			DataFilter = new ClubDataSlideMenu();
			DataFilter.RakeItemClicked += OnRakeItemClicked;
			DataFilter.WinningItemClicked += OnWinningItemClicked;
			DataFilter.BuyInItemClicked += OnBuyInItemClicked;
			DataFilter.WidthRequest = 140;
			DataFilter.HorizontalOptions = LayoutOptions.End;
			DataFilter.VerticalOptions = LayoutOptions.Start;
			DataFilter.Margin = new Thickness(0, 10, 0, 0);
			AddToGrid(DataFilter, 5, 1, columnSpan: 3);

			popupFrame.Content = contentGrid;
			outerGrid.Children.Add(popupFrame);
			((System.Collections.Generic.ICollection<View>)relativeLayout.Children).Add(outerGrid);
			stackLayout.Children.Add(relativeLayout);
			scrollView.Content = stackLayout;
			Content = scrollView;
		}
	}
}
