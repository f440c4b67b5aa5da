/*
 * Builds the profile popup in code unless a XAML provider supplies it.
 */
using System;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class ShowOwnProfileData
    {
        private void InitializeComponent()
        {
            if (global::Xamarin.Forms.Internals.ResourceLoader.ResourceProvider != null && global::Xamarin.Forms.Internals.ResourceLoader.ResourceProvider(global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Garmerel.Views.CocossharpGameTable.POPUPPAGES.ShowOwnProfileData)).Assembly.GetName(), "Views/CocossharpGameTable/POPUPPAGES/ShowOwnProfileData.xaml") != null)
            {
                __InitComponentRuntime();
                return;
            }

            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }

            var __binaryStringToImageConverter = new global::Garmerel.UtilityClasses.BinaryStringToImageConverter();
            var __profileImageFromURL = new global::Garmerel.UtilityClasses.ProfileImageFromURL();
            var __blackCardVisibleConverter = new global::Garmerel.UtilityClasses.BlackCardVisibleConverter();
            var __frameVisibleConverter = new global::Garmerel.UtilityClasses.FrameVisibleConverter();
            var __setDefaultVIPImageConverter = new global::Garmerel.UtilityClasses.SetDefaultVIPImageConverter();
            var __resources = new global::Xamarin.Forms.ResourceDictionary();
            var __pagePopupanimationScaleAnimation = new global::Rg.Plugins.Popup.Animations.ScaleAnimation();

            var MainLayout = new global::Xamarin.Forms.RelativeLayout();
            var ExternalLayout = new global::Xamarin.Forms.Grid();
            var externalLayoutRowDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            var externalLayoutRowDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
            var externalLayoutRowDefinition3 = new global::Xamarin.Forms.ColumnDefinition();
            var mainLayoutRowdefinition1 = new global::Xamarin.Forms.RowDefinition();
            var mainLayoutRowdefinition2 = new global::Xamarin.Forms.RowDefinition();
            var mainLayoutRowDefinition3 = new global::Xamarin.Forms.RowDefinition();
            var RoundBoxViewBgPopup = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
            var InnerLayout = new global::Xamarin.Forms.Grid();
            var innerLayoutColumnDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutColumnDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutColumnDefinition3 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutColumnDefinition4 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutColumnDefinition5 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutColumnDefinition6 = new global::Xamarin.Forms.ColumnDefinition();
            var innerLayoutRowDefinition1 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition2 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition3 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition4 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition5 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition6 = new global::Xamarin.Forms.RowDefinition();
            var innerLayoutRowDefinition7 = new global::Xamarin.Forms.RowDefinition();
            var lblZoneInfo = new global::Xamarin.Forms.Label();
            var __gestureRecognizer62 = new global::Xamarin.Forms.TapGestureRecognizer();
            var lblUserName = new global::Xamarin.Forms.Label();
            var lblUserID = new global::Xamarin.Forms.Label();
            var profilelayout = new global::Xamarin.Forms.Frame();
            var profileinnerLayout = new global::Xamarin.Forms.Grid();
            var profileInnerColumnDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            var profileInnerColumnDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
            var profileInnerColumnDefinition3 = new global::Xamarin.Forms.ColumnDefinition();
            var profileInnerColumnDefinition4 = new global::Xamarin.Forms.ColumnDefinition();
            var profileInnerRowDefinition1 = new global::Xamarin.Forms.RowDefinition();
            var profileInnerRowDefinition2 = new global::Xamarin.Forms.RowDefinition();
            var profileInnerRowDefinition3 = new global::Xamarin.Forms.RowDefinition();
            var vpip = new global::Xamarin.Forms.Label();
            var lblVpip = new global::Xamarin.Forms.Label();
            var imgVpipDivider = new global::Xamarin.Forms.Image();
            var lblPfrValue = new global::Xamarin.Forms.Label();
            var lblPfr = new global::Xamarin.Forms.Label();
            var imgPfrDivider = new global::Xamarin.Forms.Image();
            var lblThreeBetValue = new global::Xamarin.Forms.Label();
            var lblThreeBet = new global::Xamarin.Forms.Label();
            var imgThreeBetDivider = new global::Xamarin.Forms.Image();
            var lblCBetValue = new global::Xamarin.Forms.Label();
            var lblCBet = new global::Xamarin.Forms.Label();
            var imgFirstRowLine = new global::Xamarin.Forms.Image();
            var lblTotalHandsValue = new global::Xamarin.Forms.Label();
            var lblTotalHands = new global::Xamarin.Forms.Label();
            var imgTotalHandsDivider = new global::Xamarin.Forms.Image();
            var lblTotalGamesValue = new global::Xamarin.Forms.Label();
            var lblTotalGames = new global::Xamarin.Forms.Label();
            var imgTotalGamesDivider = new global::Xamarin.Forms.Image();
            var lblWinnerValue = new global::Xamarin.Forms.Label();
            var lblWinner = new global::Xamarin.Forms.Label();
            var imgWinnerDivider = new global::Xamarin.Forms.Image();
            var lblFishValue = new global::Xamarin.Forms.Label();
            var lblFish = new global::Xamarin.Forms.Label();
            var imgSecondRowLine = new global::Xamarin.Forms.Image();
            var stickyLayout = new global::Xamarin.Forms.Frame();
            var stickyInnerLayout = new global::Xamarin.Forms.Grid();
            var stickyinnerRowdefinition1 = new global::Xamarin.Forms.ColumnDefinition();
            var stickyinnerColumDefinition1 = new global::Xamarin.Forms.RowDefinition();
            var stickyinnerColumDefinition2 = new global::Xamarin.Forms.RowDefinition();
            var stickyinnerColumDefinition3 = new global::Xamarin.Forms.RowDefinition();
            var __dataTemplate94 = new global::Xamarin.Forms.DataTemplate();

            this.ImgHeaderBG = new global::Xamarin.Forms.Image();
            this.ImgClosePopup = new global::Xamarin.Forms.Image();
            this.BG_PlayerAvatar = new global::Xamarin.Forms.Image();
            this.ImgPlayerAvatar = new global::Garmerel.NativeControls.NativeProfileImage();
            this.zero = new global::Xamarin.Forms.Label();
            this.text1 = new global::Xamarin.Forms.Label();
            this.text2 = new global::Xamarin.Forms.Label();
            this.text3 = new global::Xamarin.Forms.Label();
            this.pro_one = new global::Garmerel.NativeControls.VerticalProgressBar();
            this.lblEmojiLeft = new global::Xamarin.Forms.Label();
            this.lblTimeBankLeft = new global::Xamarin.Forms.Label();
            this.OwnEmojiItemList = new global::DLToolkit.Forms.Controls.FlowListView();

            global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(ImgHeaderBG, nameScope);
            nameScope.RegisterName("ImgHeaderBG", ImgHeaderBG);
            if (ImgHeaderBG.StyleId == default(string))
                ImgHeaderBG.StyleId = "ImgHeaderBG";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(ImgClosePopup, nameScope);
            nameScope.RegisterName("ImgClosePopup", ImgClosePopup);
            if (ImgClosePopup.StyleId == default(string))
                ImgClosePopup.StyleId = "ImgClosePopup";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(BG_PlayerAvatar, nameScope);
            nameScope.RegisterName("BG_PlayerAvatar", BG_PlayerAvatar);
            if (BG_PlayerAvatar.StyleId == default(string))
                BG_PlayerAvatar.StyleId = "BG_PlayerAvatar";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(ImgPlayerAvatar, nameScope);
            nameScope.RegisterName("ImgPlayerAvatar", ImgPlayerAvatar);
            if (ImgPlayerAvatar.StyleId == default(string))
                ImgPlayerAvatar.StyleId = "ImgPlayerAvatar";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(zero, nameScope);
            nameScope.RegisterName("zero", zero);
            if (zero.StyleId == default(string))
                zero.StyleId = "zero";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(text1, nameScope);
            nameScope.RegisterName("text1", text1);
            if (text1.StyleId == default(string))
                text1.StyleId = "text1";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(text2, nameScope);
            nameScope.RegisterName("text2", text2);
            if (text2.StyleId == default(string))
                text2.StyleId = "text2";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(text3, nameScope);
            nameScope.RegisterName("text3", text3);
            if (text3.StyleId == default(string))
                text3.StyleId = "text3";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(pro_one, nameScope);
            nameScope.RegisterName("pro_one", pro_one);
            if (pro_one.StyleId == default(string))
                pro_one.StyleId = "pro_one";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(lblEmojiLeft, nameScope);
            nameScope.RegisterName("lblEmojiLeft", lblEmojiLeft);
            if (lblEmojiLeft.StyleId == default(string))
                lblEmojiLeft.StyleId = "lblEmojiLeft";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(lblTimeBankLeft, nameScope);
            nameScope.RegisterName("lblTimeBankLeft", lblTimeBankLeft);
            if (lblTimeBankLeft.StyleId == default(string))
                lblTimeBankLeft.StyleId = "lblTimeBankLeft";
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(OwnEmojiItemList, nameScope);
            nameScope.RegisterName("OwnEmojiItemList", OwnEmojiItemList);
            if (OwnEmojiItemList.StyleId == default(string))
                OwnEmojiItemList.StyleId = "OwnEmojiItemList";

            this.Resources = __resources;
            __resources.Add("binaryStringToImageConverter", __binaryStringToImageConverter);
            __resources.Add("SetProfileImage", __profileImageFromURL);
            __resources.Add("IsVIPVisible", __blackCardVisibleConverter);
            __resources.Add("FrameVisibility", __frameVisibleConverter);
            __resources.Add("IsSetDefaultCard", __setDefaultVIPImageConverter);
            SetValue(global::Xamarin.Forms.Page.TitleProperty, "Own Emoji");
            SetValue(global::Rg.Plugins.Popup.Pages.PopupPage.CloseWhenBackgroundIsClickedProperty, false);
            this.Resources = __resources;
            __pagePopupanimationScaleAnimation.PositionIn = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
            __pagePopupanimationScaleAnimation.PositionOut = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
            __pagePopupanimationScaleAnimation.ScaleIn = 1;
            __pagePopupanimationScaleAnimation.ScaleOut = 1;
            __pagePopupanimationScaleAnimation.DurationIn = ((global::System.Func<global::Rg.Plugins.Popup.Animations.Base.BaseAnimation, uint>)(arg => (uint)new global::Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200")))(__pagePopupanimationScaleAnimation);
            __pagePopupanimationScaleAnimation.DurationOut = ((global::System.Func<global::Rg.Plugins.Popup.Animations.Base.BaseAnimation, uint>)(arg => (uint)new global::Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200")))(__pagePopupanimationScaleAnimation);
            __pagePopupanimationScaleAnimation.EasingIn = (global::Xamarin.Forms.Easing)new global::Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinOut");
            __pagePopupanimationScaleAnimation.EasingOut = (global::Xamarin.Forms.Easing)new global::Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinIn");
            __pagePopupanimationScaleAnimation.HasBackgroundAnimation = true;
            SetValue(global::Rg.Plugins.Popup.Pages.PopupPage.AnimationProperty, __pagePopupanimationScaleAnimation);

            ExternalLayout.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
            ExternalLayout.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0.0);
            global::Xamarin.Forms.RelativeLayout.SetHeightConstraint(ExternalLayout, global::Xamarin.Forms.Constraint.RelativeToParent(parent => parent.Height));
            global::Xamarin.Forms.RelativeLayout.SetWidthConstraint(ExternalLayout, global::Xamarin.Forms.Constraint.RelativeToParent(parent => parent.Width));
            externalLayoutRowDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5*"));
            ExternalLayout.ColumnDefinitions.Add(externalLayoutRowDefinition1);
            externalLayoutRowDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("90*"));
            ExternalLayout.ColumnDefinitions.Add(externalLayoutRowDefinition2);
            externalLayoutRowDefinition3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5*"));
            ExternalLayout.ColumnDefinitions.Add(externalLayoutRowDefinition3);
            mainLayoutRowdefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("10*"));
            ExternalLayout.RowDefinitions.Add(mainLayoutRowdefinition1);
            mainLayoutRowdefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("80*"));
            ExternalLayout.RowDefinitions.Add(mainLayoutRowdefinition2);
            mainLayoutRowDefinition3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("10*"));
            ExternalLayout.RowDefinitions.Add(mainLayoutRowDefinition3);

            RoundBoxViewBgPopup.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            RoundBoxViewBgPopup.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            RoundBoxViewBgPopup.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            RoundBoxViewBgPopup.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            RoundBoxViewBgPopup.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "CommonPopupStyle");
            RoundBoxViewBgPopup.SetValue(global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, (object)(double)3);
            ExternalLayout.Children.Add(RoundBoxViewBgPopup);

            InnerLayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            InnerLayout.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            InnerLayout.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
            InnerLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0.0));
            innerLayoutColumnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition1);
            innerLayoutColumnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("24.5*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition2);
            innerLayoutColumnDefinition3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("24.5*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition3);
            innerLayoutColumnDefinition4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("24.5*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition4);
            innerLayoutColumnDefinition5.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("24.5*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition5);
            innerLayoutColumnDefinition6.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1*"));
            InnerLayout.ColumnDefinitions.Add(innerLayoutColumnDefinition6);
            innerLayoutRowDefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition1);
            innerLayoutRowDefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition2);
            innerLayoutRowDefinition3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("15*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition3);
            innerLayoutRowDefinition4.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition4);
            innerLayoutRowDefinition5.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("47*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition5);
            innerLayoutRowDefinition6.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition6);
            innerLayoutRowDefinition7.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("31*"));
            InnerLayout.RowDefinitions.Add(innerLayoutRowDefinition7);

            ImgHeaderBG.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ImgHeaderBG.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            ImgHeaderBG.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 6);
            ImgHeaderBG.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("PopupHeaderBG"));
            ImgHeaderBG.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            ImgHeaderBG.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
            InnerLayout.Children.Add(ImgHeaderBG);
            lblZoneInfo.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblZoneInfo.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            lblZoneInfo.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            lblZoneInfo.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            lblZoneInfo.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblZoneInfo.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.7254902124404907, 0.7254902124404907, 0.7254902124404907, 1));
            lblZoneInfo.SetValue(global::Xamarin.Forms.Label.TextProperty, "Profile");
            lblZoneInfo.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("20")))(lblZoneInfo));
            InnerLayout.Children.Add(lblZoneInfo);
            ImgClosePopup.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            ImgClosePopup.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            ImgClosePopup.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ImgClosePopup.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("PopupClose1"));
            ImgClosePopup.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            ImgClosePopup.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            ImgClosePopup.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5));
            __gestureRecognizer62.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(__gestureRecognizer62);
            InnerLayout.Children.Add(ImgClosePopup);
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("AvatarBg"));
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            BG_PlayerAvatar.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            InnerLayout.Children.Add(BG_PlayerAvatar);
            var __binding127 = new global::Xamarin.Forms.Binding()
            {
                Source = global::Garmerel.App.objMainUserViewModel,
                Converter = __profileImageFromURL,
                Path = "ProfileImageSource"
            };
            ImgPlayerAvatar.SetBinding(global::Xamarin.Forms.Image.SourceProperty, __binding127);
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(1, 0, 0, 0));
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            ImgPlayerAvatar.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            InnerLayout.Children.Add(ImgPlayerAvatar);
            lblUserName.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            lblUserName.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            lblUserName.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 3);
            var __bindTest64Path = "lblUserName";
            var __binding65 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest64Path
            };
            lblUserName.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding65);
            lblUserName.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblUserName.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("16")))(lblUserName));
            lblUserName.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblUserName.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            lblUserName.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, -10, 0, 10));
            InnerLayout.Children.Add(lblUserName);
            lblUserID.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            lblUserID.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            lblUserID.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 3);
            var __bindTest66Path = "lblUserId";
            var __binding67 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "User ID : {0}",
                Path = __bindTest66Path
            };
            lblUserID.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding67);
            lblUserID.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblUserID.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12")))(lblUserID));
            lblUserID.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblUserID.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            lblUserID.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 15, 0, -10));
            InnerLayout.Children.Add(lblUserID);

            profilelayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
            profilelayout.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            profilelayout.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            profilelayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
            profilelayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, (global::Xamarin.Forms.Color)new global::Xamarin.Forms.ColorTypeConverter().ConvertFromInvariantString("#14191B"));
            profilelayout.SetValue(global::Xamarin.Forms.Frame.HasShadowProperty, false);
            profileinnerLayout.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
            profileinnerLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
            profileInnerColumnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("25*"));
            profileinnerLayout.ColumnDefinitions.Add(profileInnerColumnDefinition1);
            profileInnerColumnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("25*"));
            profileinnerLayout.ColumnDefinitions.Add(profileInnerColumnDefinition2);
            profileInnerColumnDefinition3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("25*"));
            profileinnerLayout.ColumnDefinitions.Add(profileInnerColumnDefinition3);
            profileInnerColumnDefinition4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("25*"));
            profileinnerLayout.ColumnDefinitions.Add(profileInnerColumnDefinition4);
            profileInnerRowDefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("38*"));
            profileinnerLayout.RowDefinitions.Add(profileInnerRowDefinition1);
            profileInnerRowDefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("38*"));
            profileinnerLayout.RowDefinitions.Add(profileInnerRowDefinition2);
            profileInnerRowDefinition3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("24*"));
            profileinnerLayout.RowDefinitions.Add(profileInnerRowDefinition3);

            vpip.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            vpip.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            var __bindTest68Path = "Career_VIPI";
            var __binding69 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest68Path
            };
            vpip.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding69);
            vpip.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            vpip.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            vpip.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            vpip.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(vpip);
            lblVpip.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblVpip.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            lblVpip.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblVpip));
            lblVpip.SetValue(global::Xamarin.Forms.Label.TextProperty, "VPIP");
            lblVpip.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblVpip.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblVpip.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblVpip.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblVpip);
            imgVpipDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgVpipDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            imgVpipDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            imgVpipDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgVpipDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgVpipDivider);
            lblPfrValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblPfrValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            var __bindTest70Path = "Career_PFR";
            var __binding71 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest70Path
            };
            lblPfrValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding71);
            lblPfrValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblPfrValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblPfrValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblPfrValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblPfrValue);
            lblPfr.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblPfr.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            lblPfr.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblPfr));
            lblPfr.SetValue(global::Xamarin.Forms.Label.TextProperty, "PFR");
            lblPfr.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblPfr.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblPfr.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblPfr.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblPfr);
            imgPfrDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgPfrDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            imgPfrDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            imgPfrDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgPfrDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgPfrDivider);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            var __bindTest72Path = "Career_BET3";
            var __binding73 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest72Path
            };
            lblThreeBetValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding73);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblThreeBetValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblThreeBetValue);
            lblThreeBet.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblThreeBet.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            lblThreeBet.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblThreeBet));
            lblThreeBet.SetValue(global::Xamarin.Forms.Label.TextProperty, "3-Bet");
            lblThreeBet.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblThreeBet.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblThreeBet.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblThreeBet.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblThreeBet);
            imgThreeBetDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgThreeBetDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            imgThreeBetDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            imgThreeBetDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgThreeBetDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgThreeBetDivider);
            lblCBetValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblCBetValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            var __bindTest74Path = "Career_CBET";
            var __binding75 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest74Path
            };
            lblCBetValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding75);
            lblCBetValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblCBetValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblCBetValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblCBetValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblCBetValue);
            lblCBet.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblCBet.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            lblCBet.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblCBet));
            lblCBet.SetValue(global::Xamarin.Forms.Label.TextProperty, "c-Bet");
            lblCBet.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblCBet.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblCBet.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblCBet.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblCBet);
            imgFirstRowLine.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("line"));
            imgFirstRowLine.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            imgFirstRowLine.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            imgFirstRowLine.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            imgFirstRowLine.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            imgFirstRowLine.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            profileinnerLayout.Children.Add(imgFirstRowLine);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            var __bindTest76Path = "Career_TotalHands";
            var __binding77 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest76Path
            };
            lblTotalHandsValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding77);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalHandsValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblTotalHandsValue);
            lblTotalHands.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblTotalHands.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            lblTotalHands.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblTotalHands));
            lblTotalHands.SetValue(global::Xamarin.Forms.Label.TextProperty, "Total Hands");
            lblTotalHands.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblTotalHands.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalHands.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalHands.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(1, 14, 0, 0));
            profileinnerLayout.Children.Add(lblTotalHands);
            imgTotalHandsDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgTotalHandsDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            imgTotalHandsDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            imgTotalHandsDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgTotalHandsDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgTotalHandsDivider);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            var __bindTest78Path = "Career_TotalGames";
            var __binding79 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest78Path
            };
            lblTotalGamesValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding79);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalGamesValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblTotalGamesValue);
            lblTotalGames.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblTotalGames.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            lblTotalGames.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblTotalGames));
            lblTotalGames.SetValue(global::Xamarin.Forms.Label.TextProperty, "Total Games");
            lblTotalGames.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblTotalGames.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalGames.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTotalGames.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblTotalGames);
            imgTotalGamesDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgTotalGamesDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            imgTotalGamesDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            imgTotalGamesDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgTotalGamesDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgTotalGamesDivider);
            lblWinnerValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblWinnerValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            var __bindTest80Path = "Career_Winner";
            var __binding81 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest80Path
            };
            lblWinnerValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding81);
            lblWinnerValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblWinnerValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblWinnerValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblWinnerValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblWinnerValue);
            lblWinner.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblWinner.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            lblWinner.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblWinner));
            lblWinner.SetValue(global::Xamarin.Forms.Label.TextProperty, "Winner");
            lblWinner.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblWinner.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblWinner.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblWinner.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblWinner);
            imgWinnerDivider.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ImageDivider"));
            imgWinnerDivider.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            imgWinnerDivider.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            imgWinnerDivider.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            imgWinnerDivider.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            profileinnerLayout.Children.Add(imgWinnerDivider);
            lblFishValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblFishValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            var __bindTest82Path = "Career_Fish";
            var __binding83 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest82Path
            };
            lblFishValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding83);
            lblFishValue.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblFishValue.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblFishValue.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblFishValue.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 14));
            profileinnerLayout.Children.Add(lblFishValue);
            lblFish.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblFish.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            lblFish.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(lblFish));
            lblFish.SetValue(global::Xamarin.Forms.Label.TextProperty, "Fish");
            lblFish.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblFish.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblFish.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblFish.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 14, 0, 0));
            profileinnerLayout.Children.Add(lblFish);
            imgSecondRowLine.SetValue(global::Xamarin.Forms.Image.SourceProperty, (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("line"));
            imgSecondRowLine.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            imgSecondRowLine.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 5);
            imgSecondRowLine.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            imgSecondRowLine.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            imgSecondRowLine.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            profileinnerLayout.Children.Add(imgSecondRowLine);
            zero.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            zero.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            var __bindTest84Path = "Career_WTSD";
            var __binding85 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest84Path
            };
            zero.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding85);
            zero.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(zero));
            zero.SetValue(global::Xamarin.Forms.Label.TextColorProperty, (global::Xamarin.Forms.Color)new global::Xamarin.Forms.ColorTypeConverter().ConvertFromInvariantString("#DE943C"));
            zero.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            zero.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            zero.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(7, 0, 0, 0));
            profileinnerLayout.Children.Add(zero);
            text1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            text1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            text1.SetValue(global::Xamarin.Forms.Label.TextProperty, "WTSD");
            text1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(text1));
            text1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Gray);
            text1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            text1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            profileinnerLayout.Children.Add(text1);
            text2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            text2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            text2.SetValue(global::Xamarin.Forms.Label.TextProperty, "W$SD%");
            text2.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            text2.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12")))(text2));
            text2.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Gray);
            text2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            text2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            profileinnerLayout.Children.Add(text2);
            text3.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            text3.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
            text3.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
            var __bindTest86Path = "Career_WSSD";
            var __binding87 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "{0}%",
                Path = __bindTest86Path
            };
            text3.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding87);
            text3.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11")))(text3));
            text3.SetValue(global::Xamarin.Forms.Label.TextColorProperty, (global::Xamarin.Forms.Color)new global::Xamarin.Forms.ColorTypeConverter().ConvertFromInvariantString("#4DCB95"));
            text3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            text3.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            profileinnerLayout.Children.Add(text3);
            pro_one.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            pro_one.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            pro_one.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            pro_one.SetValue(global::Garmerel.NativeControls.VerticalProgressBar.MaxValueProperty, 100);
            var __bindTest88Path = "Career_ProgressWTSD";
            var __binding89 = new global::Xamarin.Forms.Binding()
            {
                Path = __bindTest88Path
            };
            pro_one.SetBinding(global::Garmerel.NativeControls.VerticalProgressBar.ProgressValueProperty, __binding89);
            pro_one.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            pro_one.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5, -5, -5, 5));
            profileinnerLayout.Children.Add(pro_one);
            profilelayout.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, profileinnerLayout);
            InnerLayout.Children.Add(profilelayout);

            stickyLayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 6);
            stickyLayout.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            stickyLayout.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
            stickyLayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, (global::Xamarin.Forms.Color)new global::Xamarin.Forms.ColorTypeConverter().ConvertFromInvariantString("#14191B"));
            stickyLayout.SetValue(global::Xamarin.Forms.Frame.HasShadowProperty, false);
            stickyLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
            stickyLayout.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 10));
            stickyInnerLayout.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
            stickyInnerLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
            stickyinnerRowdefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("100*"));
            stickyInnerLayout.ColumnDefinitions.Add(stickyinnerRowdefinition1);
            stickyinnerColumDefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("16*"));
            stickyInnerLayout.RowDefinitions.Add(stickyinnerColumDefinition1);
            stickyinnerColumDefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("16*"));
            stickyInnerLayout.RowDefinitions.Add(stickyinnerColumDefinition2);
            stickyinnerColumDefinition3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("68*"));
            stickyInnerLayout.RowDefinitions.Add(stickyinnerColumDefinition3);
            lblEmojiLeft.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            lblEmojiLeft.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            var __bindTest90Path = "lblEmojiCount";
            var __binding91 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "Emoji Left : {0}",
                Path = __bindTest90Path
            };
            lblEmojiLeft.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding91);
            lblEmojiLeft.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12")))(lblEmojiLeft));
            lblEmojiLeft.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblEmojiLeft.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblEmojiLeft.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            stickyInnerLayout.Children.Add(lblEmojiLeft);
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            var __bindTest92Path = "lblTimeBankCount";
            var __binding93 = new global::Xamarin.Forms.Binding()
            {
                StringFormat = "Time Bank Left : {0}",
                Path = __bindTest92Path
            };
            lblTimeBankLeft.SetBinding(global::Xamarin.Forms.Label.TextProperty, __binding93);
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Func<global::Xamarin.Forms.Label, object>)(arg => new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12")))(lblTimeBankLeft));
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            lblTimeBankLeft.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            stickyInnerLayout.Children.Add(lblTimeBankLeft);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            OwnEmojiItemList.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowTotalRecordsProperty, 10);
            OwnEmojiItemList.FlowItemTapped += Handle_EmojiItemTapped;
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            OwnEmojiItemList.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, 4);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.Default);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            OwnEmojiItemList.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            var __emojiItemTemplate = new EmojiItemTemplate
            {
                parentValues = new object[] { __dataTemplate94, OwnEmojiItemList, stickyInnerLayout, stickyLayout, InnerLayout, ExternalLayout, MainLayout, this },
                root = this
            };
            ((global::Xamarin.Forms.Internals.IDataTemplate)__dataTemplate94).LoadTemplate = new global::System.Func<object>(__emojiItemTemplate.LoadDataTemplate);
            OwnEmojiItemList.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, __dataTemplate94);
            stickyInnerLayout.Children.Add(OwnEmojiItemList);
            stickyLayout.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, stickyInnerLayout);
            InnerLayout.Children.Add(stickyLayout);
            ExternalLayout.Children.Add(InnerLayout);
            ((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)MainLayout.Children).Add(ExternalLayout);
            SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, MainLayout);
        }
    }
}
