/*
 * Builds in code the two kinds of row the club member popup lists. A member row shows an avatar,
 * role badges, name and ID labels and statistic figures; a pending join request row shows an
 * avatar, name, ID, reason and reject/accept icons. Each row is a ViewCell wrapping a
 * ClubListFrame around a grid whose 40-unit content band sits between two 2-unit spacers; several
 * views share one cell and are kept apart by alignment and margins. The two nested classes keep a
 * reference to the page and build one fresh row per call through its builders. Value converters
 * are looked up in the page's resources first, then the application's.
 */
using Garmerel.NativeControls;
using Garmerel.Views.Menu;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Rg.Plugins.Popup.Pages;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubMemberList : PopupPage
    {
        /// <summary>
        /// Produces one member row per call by delegating to root, so root must be assigned before
        /// LoadDataTemplate is invoked.
        /// </summary>
        private sealed class MemberRowTemplate
        {
            internal object[] parentValues;
            internal ClubMemberList root;
            internal object LoadDataTemplate() => root.LoadMemberTemplate();
        }

        /// <summary>
        /// Builds a new DataTemplate from root and runs its factory once with CreateContent,
        /// yielding one ViewCell per call; root must be set first.
        /// </summary>
        private sealed class MemberRequestRowTemplate
        {
            internal object[] parentValues;
            internal ClubMemberList root;
            internal object LoadDataTemplate() => root.CreateMemberRequestTemplate().CreateContent();
        }

        /// <summary>
        /// Grey used for secondary detail text in member rows; the request rows repeat the same RGB
        /// values inline.
        /// </summary>
        private static readonly Color DetailTextColor = Color.FromRgb(173, 175, 174);

        /// <summary>
        /// Columns use star widths 2:15:60:20:3, which sum to 100, so on a 400-unit wide row they
        /// get 8, 60, 240, 80 and 12 units. Only row 1 holds content; rows 0 and 2 are fixed 2-unit
        /// spacers.
        /// </summary>
        private ViewCell LoadMemberTemplate()
        {
            var grid = new Grid { Padding = new Thickness(0) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

            var avatarBackground = new Image
            {
                Source = "AvatarBg",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The avatar background, profile image and the three badges all go into column 1, row
            // 1, and later children are drawn over earlier ones, so this backdrop must be added
            // first.
            grid.Children.Add(avatarBackground, 1, 1);

            var profileImage = new NativeProfileImage();
            // The cast throws if the "SetProfileImage" resource exists but is not an
            // IValueConverter; if it is missing, FindResource returns null and the binding runs
            // without a converter.
            profileImage.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: (IValueConverter)FindResource("SetProfileImage")));
            grid.Children.Add(profileImage, 1, 1);

            // Each badge shows only while its boolean item property is true; if several are true
            // they overlap in the same corner.
            grid.Children.Add(CreateRoleBadge("IconMember", "IsClubOwner"), 1, 1);
            grid.Children.Add(CreateRoleBadge("IconAgent", "IsAgent"), 1, 1);
            grid.Children.Add(CreateRoleBadge("IconManager", "IsManager"), 1, 1);

            // The three labels share column 2, row 1 and are kept apart vertically: top-aligned
            // and pulled up 5 units, centred and pushed down 8 units, and bottom-aligned with a -5
            // bottom margin.
            var nickNameLabel = new Label
            {
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 18,
                Margin = new Thickness(0, -5, 0, 0)
            };
            nickNameLabel.SetBinding(Label.TextProperty, "NickName");
            grid.Children.Add(nickNameLabel, 2, 1);

            var idLabel = new Label
            {
                TextColor = DetailTextColor,
                FontSize = 10,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 8, 0, 0)
            };
            idLabel.SetBinding(Label.TextProperty, new Binding("UserId", stringFormat: "ID : {0}"));
            grid.Children.Add(idLabel, 2, 1);

            var nameLabel = new Label
            {
                TextColor = DetailTextColor,
                FontSize = 10,
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 0, -5)
            };
            // Binds NickName again, this time formatted as "Name : {0}", so the name appears both
            // as the large heading and as this detail line.
            nameLabel.SetBinding(Label.TextProperty, new Binding("NickName", stringFormat: "Name : {0}"));
            grid.Children.Add(nameLabel, 2, 1);

            // All three statistic labels occupy column 3, row 1 at the same position; which ones
            // are visible is decided by CreateStatLabel's converter binding.
            grid.Children.Add(CreateStatLabel("Rake", "Rake"), 3, 1);
            grid.Children.Add(CreateStatLabel("Winnings", "Winnings"), 3, 1);
            grid.Children.Add(CreateStatLabel("Hand", "Hands"), 3, 1);

            // The bottom margin of 4 separates consecutive member rows; the request row uses a top
            // margin instead.
            var frame = new ClubListFrame
            {
                CornerRadius = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(4, 0, 4, 4),
                BgPlain = true,
                Content = grid
            };

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// The row span of 2 lets a badge placed in row 1 extend into the bottom spacer row, and
        /// the negative right and bottom margins push it past the avatar cell's corner. Scale 0.4
        /// shrinks the image around its centre.
        /// </summary>
        private Image CreateRoleBadge(string icon, string visibilityPath)
        {
            var badge = new Image
            {
                Source = icon,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(10, 5, -10, -5),
                Scale = 0.4
            };
            Grid.SetRowSpan(badge, 2);
            badge.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            return badge;
        }

        /// <summary>
        /// The label's text comes from valuePath on the item, while its visibility is bound to the
        /// Text of the page's lblClubListDetails label. The "memberMenuConverter" resource turns
        /// that text, with menuItem as the parameter, into the visibility value. In the calls
        /// above, "Hand" is the value path and "Hands" is the menu item.
        /// </summary>
        private Label CreateStatLabel(string valuePath, string menuItem)
        {
            var label = new Label
            {
                TextColor = Color.White,
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.End
            };
            label.SetBinding(Label.TextProperty, valuePath);
            label.SetBinding(VisualElement.IsVisibleProperty, new Binding("Text",
                converter: (IValueConverter)FindResource("memberMenuConverter"),
                converterParameter: menuItem,
                source: lblClubListDetails));
            return label;
        }

        // Row layout of a pending club member request
        // Row layout of a pending club member request
        DataTemplate CreateMemberRequestTemplate()
        {
            // The factory runs once for every cell the list creates, so each request row gets its
            // own views and its own tap recognizers. Columns use star widths 2:15:45:15:15:8, a
            // sum of 100, giving the reject and accept icons 15% of the width each.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(0) };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

                var bgPlayerAvatar = new Image
                {
                    StyleId = "BG_PlayerAvatar",
                    Source = "AvatarBg",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(bgPlayerAvatar, 1);
                Grid.SetColumn(bgPlayerAvatar, 1);
                grid.Children.Add(bgPlayerAvatar);

                object profileImageConverter;
                // If neither dictionary holds the key, TryGetValue leaves profileImageConverter
                // null, and the 'as' cast below then gives a binding with no converter instead of
                // throwing.
                if (!Resources.TryGetValue("SetProfileImage", out profileImageConverter) && Application.Current != null)
                    Application.Current.Resources.TryGetValue("SetProfileImage", out profileImageConverter);
                var playerAvatar = new NativeProfileImage { StyleId = "PlayerAvatar" };
                Grid.SetRow(playerAvatar, 1);
                Grid.SetColumn(playerAvatar, 1);
                playerAvatar.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: profileImageConverter as IValueConverter));
                grid.Children.Add(playerAvatar);

                var lblNickName = new Label
                {
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Start,
                    FontSize = 18,
                    Margin = new Thickness(0, -5, 0, 0)
                };
                Grid.SetRow(lblNickName, 1);
                Grid.SetColumn(lblNickName, 2);
                lblNickName.SetBinding(Label.TextProperty, "NickName");
                grid.Children.Add(lblNickName);

                var lblUserId = new Label
                {
                    TextColor = Color.FromRgb(173, 175, 174),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 8, 0, 0)
                };
                Grid.SetRow(lblUserId, 1);
                Grid.SetColumn(lblUserId, 2);
                lblUserId.SetBinding(Label.TextProperty, "UserId", stringFormat: "ID : {0}");
                grid.Children.Add(lblUserId);

                // This row shows the request's Reason where the member row shows its formatted
                // name.
                var lblReason = new Label
                {
                    TextColor = Color.FromRgb(173, 175, 174),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 0, 0, -5)
                };
                Grid.SetRow(lblReason, 1);
                Grid.SetColumn(lblReason, 2);
                lblReason.SetBinding(Label.TextProperty, "Reason");
                grid.Children.Add(lblReason);

                var imgRejectRequest = new Image { StyleId = "ImgRejectRequest", Source = "IconCross" };
                Grid.SetRow(imgRejectRequest, 1);
                Grid.SetColumn(imgRejectRequest, 3);
                // The handler receives the tapped image as sender; the image inherits the cell's
                // binding context, which is the request item for that row.
                var rejectTap = new TapGestureRecognizer();
                rejectTap.Tapped += OnBtnRejectRequest;
                imgRejectRequest.GestureRecognizers.Add(rejectTap);
                grid.Children.Add(imgRejectRequest);

                var imgAcceptRequest = new Image { StyleId = "ImgAcceptRequest", Source = "IconTick" };
                Grid.SetRow(imgAcceptRequest, 1);
                Grid.SetColumn(imgAcceptRequest, 4);
                var acceptTap = new TapGestureRecognizer();
                acceptTap.Tapped += OnBtnAcceptRequest;
                imgAcceptRequest.GestureRecognizers.Add(acceptTap);
                grid.Children.Add(imgAcceptRequest);

                // This frame sets an explicit dark background, and its top margin of 4 spaces
                // request rows from whatever sits above them.
                var frame = new ClubListFrame
                {
                    BackgroundColor = Color.FromRgb(40, 46, 57),
                    CornerRadius = 0,
                    Padding = new Thickness(0),
                    Margin = new Thickness(4, 4, 4, 0),
                    BgPlain = true,
                    Content = grid
                };

                return new ViewCell { View = frame };
            });
        }

        /// <summary>
        /// Searches the page's own resource dictionary first, then the application's, and returns
        /// null when neither has the key. A page-level entry therefore overrides an application
        /// entry with the same key.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
