/*
 * Builds the agent popup in code: a header with a close button, two tabs, and the empty frame plus
 * both tab bodies stacked in content row 2, with three footer buttons. Named elements are
 * registered in a name scope, and taps route to the page's handlers.
 */
namespace Garmerel.Views.Club {
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class ClubAgentDetails : global::Rg.Plugins.Popup.Pages.PopupPage {
        private Image ImgHeaderBG, ImgClosePopup, ImgDownLineTabBG, ImgCreditTabBG, ImgSerachMember, ImgFooterBG;
        private Label lblDownLineTab, lblCreditTab;
        private Frame FrmEmpty, FrmDownlineList, FrmGrantCreditList;
        private global::Garmerel.NativeControls.NativeEntry SearchDownlineUserName;
        private ListView ListDownlineTab, ListCreditTab;
        private global::Garmerel.Views.ActionButton.SubmitImage BtnConfirmDownline, BtnSendOut, BtnClaimBack;

        private sealed class DownlineRowTemplate
        {
            internal object[] parentValues;
            internal ClubAgentDetails root;
            /// <summary>
            /// Each downline row comes from the page's CreateAgentCell, so root must be set before
            /// the list loads any row.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateAgentCell();
        }

        /// <summary>
        /// Builds the popup tree; both tab bodies share row 2, shown or hidden elsewhere.
        /// </summary>
        private void InitializeComponent() {
            var scrollView = new ScrollView();
            var stacklayout = new StackLayout();
            var layout = new RelativeLayout();
            var popupGrid = new Grid();
            var popupFrame = new Frame();
            var contentGrid = new Grid();
            var downlineGrid = new Grid();
            var downlineListFrame = new Frame();
            var creditGrid = new Grid();
            var creditListFrame = new Frame();

            ImgHeaderBG = new Image();
            ImgClosePopup = new Image();
            ImgDownLineTabBG = new Image();
            ImgCreditTabBG = new Image();
            lblDownLineTab = new Label();
            lblCreditTab = new Label();
            FrmEmpty = new Frame();
            FrmDownlineList = new Frame();
            SearchDownlineUserName = new global::Garmerel.NativeControls.NativeEntry();
            ImgSerachMember = new Image();
            ListDownlineTab = new ListView(ListViewCachingStrategy.RecycleElement);
            FrmGrantCreditList = new Frame();
            ListCreditTab = new ListView(ListViewCachingStrategy.RecycleElement);
            ImgFooterBG = new Image();
            BtnConfirmDownline = new global::Garmerel.Views.ActionButton.SubmitImage();
            BtnSendOut = new global::Garmerel.Views.ActionButton.SubmitImage();
            BtnClaimBack = new global::Garmerel.Views.ActionButton.SubmitImage();

            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            void Register(Element element, string name) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }
            Register(ImgHeaderBG, "ImgHeaderBG");
            Register(ImgClosePopup, "ImgClosePopup");
            Register(ImgDownLineTabBG, "ImgDownLineTabBG");
            Register(ImgCreditTabBG, "ImgCreditTabBG");
            Register(lblDownLineTab, "lblDownLineTab");
            Register(lblCreditTab, "lblCreditTab");
            Register(FrmEmpty, "FrmEmpty");
            Register(FrmDownlineList, "FrmDownlineList");
            Register(SearchDownlineUserName, "SearchDownlineUserName");
            Register(ImgSerachMember, "ImgSerachMember");
            Register(ListDownlineTab, "ListDownlineTab");
            Register(FrmGrantCreditList, "FrmGrantCreditList");
            Register(ListCreditTab, "ListCreditTab");
            Register(ImgFooterBG, "ImgFooterBG");
            Register(BtnConfirmDownline, "BtnConfirmDownline");
            Register(BtnSendOut, "BtnSendOut");
            Register(BtnClaimBack, "BtnClaimBack");

            Resources = new ResourceDictionary();
            Resources.Add("inverseBooleanConverter", new global::Garmerel.UtilityClasses.InverseBooleanConverter());
            Resources.Add("SetProfileImage", new global::Garmerel.UtilityClasses.ProfileImageFromURL());
            Resources.Add("CheckboxImageConverter", new global::Garmerel.UtilityClasses.BooleanToStringConverterForCheckbox());
            Resources.Add("LocalDateTimeConverter", new global::Garmerel.UtilityClasses.UTCDateTimeToDeviceDateTimeConverter());
            CloseWhenBackgroundIsClicked = true;
            BackgroundColor = new Color(0.027450980618596077, 0.0313725508749485, 0.03921568766236305, 0.6000000238418579);
            Animation = new global::Rg.Plugins.Popup.Animations.ScaleAnimation {
                PositionIn = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                PositionOut = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center,
                ScaleIn = 1D,
                ScaleOut = 1D,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            popupGrid.RowSpacing = 0D;
            popupGrid.ColumnSpacing = 0D;
            RelativeLayout.SetHeightConstraint(popupGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(popupGrid, Constraint.RelativeToParent(parent => parent.Width));
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9.0, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.9, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.05, GridUnitType.Star) });

            var popupBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(popupBackground, 1);
            Grid.SetColumn(popupBackground, 1);
            popupBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            popupBackground.VerticalOptions = LayoutOptions.FillAndExpand;
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
            popupBackground.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 3D);
            popupGrid.Children.Add(popupBackground);

            Grid.SetRow(popupFrame, 1);
            Grid.SetColumn(popupFrame, 1);
            popupFrame.Padding = new Thickness(0D);
            popupFrame.BackgroundColor = Color.Transparent;
            popupFrame.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            popupFrame.CornerRadius = 0F;
            popupFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
            popupFrame.VerticalOptions = LayoutOptions.FillAndExpand;
            popupFrame.HasShadow = false;

            contentGrid.RowSpacing = 0D;
            contentGrid.ColumnSpacing = 0D;
            contentGrid.Padding = new Thickness(0D);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.12, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.88, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.85, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.85, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });

            Grid.SetRow(ImgHeaderBG, 0);
            Grid.SetColumn(ImgHeaderBG, 0);
            Grid.SetColumnSpan(ImgHeaderBG, 4);
            ImgHeaderBG.Source = ImageSource.FromFile("PopupHeaderBG");
            ImgHeaderBG.VerticalOptions = LayoutOptions.Start;
            ImgHeaderBG.Aspect = Aspect.Fill;
            contentGrid.Children.Add(ImgHeaderBG);

            var lblTitleBar = new Label();
            Grid.SetRow(lblTitleBar, 0);
            Grid.SetColumn(lblTitleBar, 0);
            Grid.SetColumnSpan(lblTitleBar, 4);
            lblTitleBar.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblTitleBar.VerticalOptions = LayoutOptions.Center;
            lblTitleBar.TextColor = new Color(0.7254902124404907, 0.7254902124404907, 0.7254902124404907, 1D);
            lblTitleBar.Text = "Agent";
            lblTitleBar.FontSize = 20D;
            contentGrid.Children.Add(lblTitleBar);

            Grid.SetRow(ImgClosePopup, 0);
            Grid.SetColumn(ImgClosePopup, 2);
            Grid.SetColumnSpan(ImgClosePopup, 2);
            ImgClosePopup.Source = ImageSource.FromFile("PopupClose1");
            ImgClosePopup.HorizontalOptions = LayoutOptions.End;
            ImgClosePopup.VerticalOptions = LayoutOptions.StartAndExpand;
            ImgClosePopup.Margin = new Thickness(5D);
            var closePopupTap = new TapGestureRecognizer();
            closePopupTap.Tapped += this.OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closePopupTap);
            contentGrid.Children.Add(ImgClosePopup);

            var subMenuBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(subMenuBackground, 1);
            Grid.SetColumn(subMenuBackground, 1);
            Grid.SetColumnSpan(subMenuBackground, 2);
            subMenuBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            subMenuBackground.VerticalOptions = LayoutOptions.FillAndExpand;
            subMenuBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonMenuBG");
            subMenuBackground.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0D);
            contentGrid.Children.Add(subMenuBackground);

            var separatorLine = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(separatorLine, 1);
            Grid.SetColumn(separatorLine, 1);
            Grid.SetColumnSpan(separatorLine, 2);
            separatorLine.HorizontalOptions = LayoutOptions.FillAndExpand;
            separatorLine.VerticalOptions = LayoutOptions.FillAndExpand;
            separatorLine.Margin = new Thickness(5D, 5D, 5D, 5D);
            separatorLine.SetDynamicResource(VisualElement.StyleProperty, "CommonSubMenuBG");
            contentGrid.Children.Add(separatorLine);

            Grid.SetRow(ImgDownLineTabBG, 1);
            Grid.SetColumn(ImgDownLineTabBG, 1);
            ImgDownLineTabBG.Source = ImageSource.FromFile("ImgTabOver");
            ImgDownLineTabBG.Aspect = Aspect.Fill;
            ImgDownLineTabBG.Margin = new Thickness(8D, 8D, 0D, 8D);
            ImgDownLineTabBG.Opacity = 0D;
            contentGrid.Children.Add(ImgDownLineTabBG);

            Grid.SetRow(ImgCreditTabBG, 1);
            Grid.SetColumn(ImgCreditTabBG, 2);
            ImgCreditTabBG.Source = ImageSource.FromFile("ImgTabOver");
            ImgCreditTabBG.Aspect = Aspect.Fill;
            ImgCreditTabBG.Margin = new Thickness(0D, 8D, 8D, 8D);
            ImgCreditTabBG.Opacity = 0D;
            contentGrid.Children.Add(ImgCreditTabBG);

            Grid.SetRow(lblDownLineTab, 1);
            Grid.SetColumn(lblDownLineTab, 1);
            lblDownLineTab.Text = "Select Downline";
            lblDownLineTab.TextColor = Color.White;
            lblDownLineTab.HorizontalTextAlignment = TextAlignment.Center;
            lblDownLineTab.VerticalTextAlignment = TextAlignment.Center;
            lblDownLineTab.Margin = new Thickness(5D, 5D, 0D, 5D);
            var downLineTabTap = new TapGestureRecognizer();
            downLineTabTap.Tapped += this.OnDownLineTab;
            downLineTabTap.NumberOfTapsRequired = 1;
            lblDownLineTab.GestureRecognizers.Add(downLineTabTap);
            contentGrid.Children.Add(lblDownLineTab);

            Grid.SetRow(lblCreditTab, 1);
            Grid.SetColumn(lblCreditTab, 2);
            lblCreditTab.Text = "Grant Credit";
            lblCreditTab.TextColor = Color.White;
            lblCreditTab.HorizontalTextAlignment = TextAlignment.Center;
            lblCreditTab.VerticalTextAlignment = TextAlignment.Center;
            lblCreditTab.Margin = new Thickness(0D, 5D, 5D, 5D);
            var creditTabTap = new TapGestureRecognizer();
            creditTabTap.Tapped += this.OnCreditTab;
            creditTabTap.NumberOfTapsRequired = 1;
            lblCreditTab.GestureRecognizers.Add(creditTabTap);
            contentGrid.Children.Add(lblCreditTab);

            Grid.SetRow(FrmEmpty, 2);
            Grid.SetColumn(FrmEmpty, 1);
            Grid.SetColumnSpan(FrmEmpty, 2);
            FrmEmpty.BackgroundColor = Color.Transparent;
            FrmEmpty.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            FrmEmpty.HasShadow = false;
            FrmEmpty.HorizontalOptions = LayoutOptions.Center;
            FrmEmpty.VerticalOptions = LayoutOptions.Center;
            FrmEmpty.IsVisible = false;
            var emptyMessageGrid = new Grid();
            emptyMessageGrid.Padding = new Thickness(0D);
            emptyMessageGrid.RowSpacing = 0D;
            emptyMessageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            emptyMessageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            var emptyRecordsLabel = new Label();
            Grid.SetRow(emptyRecordsLabel, 1);
            emptyRecordsLabel.Text = "No messages";
            emptyRecordsLabel.TextColor = new Color(0.3607843220233917, 0.3921568691730499, 0.47058823704719543, 1D);
            emptyRecordsLabel.HorizontalOptions = LayoutOptions.Center;
            emptyRecordsLabel.VerticalOptions = LayoutOptions.Start;
            emptyRecordsLabel.Opacity = 0.3D;
            emptyMessageGrid.Children.Add(emptyRecordsLabel);
            FrmEmpty.Content = emptyMessageGrid;
            contentGrid.Children.Add(FrmEmpty);

            Grid.SetRow(FrmDownlineList, 2);
            Grid.SetColumn(FrmDownlineList, 1);
            Grid.SetColumnSpan(FrmDownlineList, 2);
            FrmDownlineList.Padding = new Thickness(0D);
            FrmDownlineList.BackgroundColor = Color.Transparent;
            FrmDownlineList.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            FrmDownlineList.HasShadow = false;
            FrmDownlineList.Margin = new Thickness(5D, 5D, 5D, 0D);
            downlineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
            downlineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(81, GridUnitType.Star) });
            downlineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            downlineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
            downlineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            downlineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(86, GridUnitType.Star) });

            var lblPleaseSelect = new Label();
            Grid.SetRow(lblPleaseSelect, 0);
            Grid.SetColumn(lblPleaseSelect, 0);
            Grid.SetColumnSpan(lblPleaseSelect, 3);
            lblPleaseSelect.Text = "Please tick the players recruited by the agent";
            lblPleaseSelect.TextColor = new Color(0.48235294222831726, 0.4745098054409027, 0.5803921818733215, 1D);
            lblPleaseSelect.FontSize = 11D;
            lblPleaseSelect.VerticalOptions = LayoutOptions.Start;
            lblPleaseSelect.Margin = new Thickness(10D, 0D, 0D, 0D);
            downlineGrid.Children.Add(lblPleaseSelect);

            Grid.SetRow(SearchDownlineUserName, 1);
            Grid.SetColumn(SearchDownlineUserName, 0);
            Grid.SetColumnSpan(SearchDownlineUserName, 3);
            SearchDownlineUserName.Placeholder = "Search Member";
            SearchDownlineUserName.SetBinding(Entry.TextProperty, "SearchDownLineName");
            SearchDownlineUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchDownlineUserName.VerticalOptions = LayoutOptions.FillAndExpand;
            SearchDownlineUserName.TextColor = Color.White;
            SearchDownlineUserName.SetValue(global::Garmerel.NativeControls.NativeEntry.IsTxtSearchMemberProperty, true);
            SearchDownlineUserName.FontSize = 14D;
            downlineGrid.Children.Add(SearchDownlineUserName);

            Grid.SetRow(ImgSerachMember, 1);
            Grid.SetColumn(ImgSerachMember, 0);
            ImgSerachMember.Source = ImageSource.FromFile("IconSerachMember");
            ImgSerachMember.HorizontalOptions = LayoutOptions.Start;
            ImgSerachMember.VerticalOptions = LayoutOptions.Center;
            ImgSerachMember.Scale = 0.8D;
            downlineGrid.Children.Add(ImgSerachMember);

            var imgClearText = new Image();
            Grid.SetRow(imgClearText, 1);
            Grid.SetColumn(imgClearText, 2);
            imgClearText.Source = ImageSource.FromFile("IconClear");
            imgClearText.HorizontalOptions = LayoutOptions.End;
            imgClearText.VerticalOptions = LayoutOptions.Center;
            imgClearText.Scale = 0.8D;
            imgClearText.SetBinding(VisualElement.OpacityProperty, "IconTextCross");
            var clearTextTap = new TapGestureRecognizer();
            clearTextTap.Tapped += this.OnClearText;
            imgClearText.GestureRecognizers.Add(clearTextTap);
            downlineGrid.Children.Add(imgClearText);

            var downlineListBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(downlineListBackground, 2);
            Grid.SetColumn(downlineListBackground, 0);
            Grid.SetColumnSpan(downlineListBackground, 3);
            downlineListBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            downlineListBackground.VerticalOptions = LayoutOptions.FillAndExpand;
            downlineListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            downlineListBackground.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0D);
            downlineGrid.Children.Add(downlineListBackground);

            Grid.SetRow(downlineListFrame, 2);
            Grid.SetColumn(downlineListFrame, 0);
            Grid.SetColumnSpan(downlineListFrame, 3);
            downlineListFrame.BackgroundColor = Color.Transparent;
            downlineListFrame.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            downlineListFrame.HasShadow = false;
            downlineListFrame.Padding = new Thickness(0D, 5D, 0D, 5D);
            ListDownlineTab.BackgroundColor = Color.Transparent;
            ListDownlineTab.SeparatorVisibility = SeparatorVisibility.None;
            ListDownlineTab.ItemTapped += this.Handle_ItemTappedDownLineList;
            ListDownlineTab.HasUnevenRows = true;
            var downlineTemplate = new DataTemplate();
            var downlineTemplateLoader = new ClubAgentDetails.DownlineRowTemplate();
            downlineTemplateLoader.parentValues = new object[] {
                downlineTemplate,
                ListDownlineTab,
                downlineListFrame,
                downlineGrid,
                FrmDownlineList,
                contentGrid,
                popupFrame,
                popupGrid,
                layout,
                stacklayout,
                scrollView,
                this};
            downlineTemplateLoader.root = this;
            ((IDataTemplate)downlineTemplate).LoadTemplate = downlineTemplateLoader.LoadDataTemplate;
            ListDownlineTab.ItemTemplate = downlineTemplate;
            downlineListFrame.Content = ListDownlineTab;
            downlineGrid.Children.Add(downlineListFrame);
            FrmDownlineList.Content = downlineGrid;
            contentGrid.Children.Add(FrmDownlineList);

            Grid.SetRow(FrmGrantCreditList, 2);
            Grid.SetColumn(FrmGrantCreditList, 1);
            Grid.SetColumnSpan(FrmGrantCreditList, 2);
            FrmGrantCreditList.Padding = new Thickness(0D);
            FrmGrantCreditList.BackgroundColor = Color.Transparent;
            FrmGrantCreditList.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            FrmGrantCreditList.HasShadow = false;
            creditGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
            creditGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            creditGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(94, GridUnitType.Star) });

            var lblLimit = new Label();
            Grid.SetRow(lblLimit, 0);
            Grid.SetColumn(lblLimit, 0);
            lblLimit.Text = "Grant send out limit to the agent";
            lblLimit.TextColor = new Color(0.48235294222831726, 0.4745098054409027, 0.5803921818733215, 1D);
            lblLimit.FontSize = 11D;
            lblLimit.VerticalOptions = LayoutOptions.Center;
            lblLimit.Margin = new Thickness(10D, 0D, 0D, 0D);
            creditGrid.Children.Add(lblLimit);

            var creditListBackground = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            Grid.SetRow(creditListBackground, 1);
            Grid.SetColumn(creditListBackground, 0);
            creditListBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            creditListBackground.VerticalOptions = LayoutOptions.FillAndExpand;
            creditListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            creditListBackground.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0D);
            creditGrid.Children.Add(creditListBackground);

            Grid.SetRow(creditListFrame, 1);
            Grid.SetColumn(creditListFrame, 0);
            creditListFrame.BackgroundColor = Color.Transparent;
            creditListFrame.SetValue(Frame.OutlineColorProperty, Color.Transparent);
            creditListFrame.HasShadow = false;
            creditListFrame.Padding = new Thickness(0D, 5D, 0D, 5D);
            ListCreditTab.BackgroundColor = Color.Transparent;
            ListCreditTab.SeparatorVisibility = SeparatorVisibility.None;
            ListCreditTab.HasUnevenRows = true;
            var creditTemplate = new DataTemplate();
            var creditTemplateLoader = new ClubAgentDetails.TransactionCellTemplate();
            creditTemplateLoader.parentValues = new object[] {
                creditTemplate,
                ListCreditTab,
                creditListFrame,
                creditGrid,
                FrmGrantCreditList,
                contentGrid,
                popupFrame,
                popupGrid,
                layout,
                stacklayout,
                scrollView,
                this};
            creditTemplateLoader.root = this;
            ((IDataTemplate)creditTemplate).LoadTemplate = creditTemplateLoader.LoadDataTemplate;
            ListCreditTab.ItemTemplate = creditTemplate;
            creditListFrame.Content = ListCreditTab;
            creditGrid.Children.Add(creditListFrame);
            FrmGrantCreditList.Content = creditGrid;
            contentGrid.Children.Add(FrmGrantCreditList);

            Grid.SetRow(ImgFooterBG, 3);
            Grid.SetColumn(ImgFooterBG, 0);
            Grid.SetColumnSpan(ImgFooterBG, 4);
            ImgFooterBG.Source = ImageSource.FromFile("PopupFooterBG");
            ImgFooterBG.VerticalOptions = LayoutOptions.End;
            ImgFooterBG.Aspect = Aspect.Fill;
            contentGrid.Children.Add(ImgFooterBG);

            Grid.SetRow(BtnConfirmDownline, 3);
            Grid.SetColumn(BtnConfirmDownline, 0);
            Grid.SetColumnSpan(BtnConfirmDownline, 4);
            BtnConfirmDownline.VerticalOptions = LayoutOptions.Center;
            BtnConfirmDownline.HorizontalOptions = LayoutOptions.Center;
            BtnConfirmDownline.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            BtnConfirmDownline.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.LabelTextProperty, "Confirm");
            BtnConfirmDownline.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularScaleProperty, 0.8D);
            BtnConfirmDownline.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.7D);
            BtnConfirmDownline.Completed += this.OnSaveDownLineList;
            contentGrid.Children.Add(BtnConfirmDownline);

            Grid.SetRow(BtnSendOut, 3);
            Grid.SetColumn(BtnSendOut, 1);
            BtnSendOut.VerticalOptions = LayoutOptions.Center;
            BtnSendOut.HorizontalOptions = LayoutOptions.Center;
            BtnSendOut.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            BtnSendOut.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.LabelTextProperty, "Send Out");
            BtnSendOut.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularScaleProperty, 1D);
            BtnSendOut.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.9D);
            BtnSendOut.Completed += this.OnSendOutClick;
            contentGrid.Children.Add(BtnSendOut);

            Grid.SetRow(BtnClaimBack, 3);
            Grid.SetColumn(BtnClaimBack, 2);
            BtnClaimBack.VerticalOptions = LayoutOptions.Center;
            BtnClaimBack.HorizontalOptions = LayoutOptions.Center;
            BtnClaimBack.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            BtnClaimBack.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.LabelTextProperty, "Claim Back");
            BtnClaimBack.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.RegularScaleProperty, 1D);
            BtnClaimBack.SetValue(global::Garmerel.Views.ActionButton.SubmitImage.PressedScaleProperty, 0.9D);
            BtnClaimBack.Completed += this.OnClaimBackClick;
            contentGrid.Children.Add(BtnClaimBack);

            popupFrame.Content = contentGrid;
            popupGrid.Children.Add(popupFrame);
            ((System.Collections.Generic.ICollection<View>)layout.Children).Add(popupGrid);
            stacklayout.Children.Add(layout);
            scrollView.Content = stacklayout;
            Content = scrollView;
        }
    }
}
