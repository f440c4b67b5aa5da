/*
 * Builds, in code, a list cell that shows one person's profile and two status images. A 4×3 grid
 * holds an avatar over a background image, three stacked text labels, and two overlapping checkbox
 * images, all wrapped in a ClubListFrame. Each binding resolves against the cell's BindingContext,
 * which must expose ProfileImageURL, NickName, UserId, ImageOpacity1 and ImageOpacity2.
 */
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubAgentDetails : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Gray used for the two smaller detail labels under the nickname.
        /// </summary>
        private static readonly Color AgentDetailTextColor = Color.FromRgb(173, 175, 174);

        private ViewCell CreateAgentCell()
        {
            // Looks up the image converter in the page's resources first, then in the
            // application's. If neither has the key, or the value is not an IValueConverter, the
            // cast below yields null and the raw URL is bound.
            object converter;
            if (!Resources.TryGetValue("SetProfileImage", out converter) && Application.Current != null)
                Application.Current.Resources.TryGetValue("SetProfileImage", out converter);

            var grid = new Grid { Padding = new Thickness(0) };
            // Star widths split the row 15:70:10:5, so a 200-unit-wide cell gives columns of 30,
            // 140, 20 and 10.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            // Two-unit spacer rows surround the 40-unit content row, and every child goes into row
            // 1.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

            var avatarBackground = new Image
            {
                StyleId = "BG_PlayerAvatar",
                Source = "AvatarBg",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            grid.Children.Add(avatarBackground, 0, 1);

            var playerAvatar = new NativeProfileImage { StyleId = "PlayerAvatar" };
            playerAvatar.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: converter as IValueConverter));
            // Shares cell (0,1) with the background and is added after it, so the avatar draws on
            // top.
            grid.Children.Add(playerAvatar, 0, 1);

            var nickNameLabel = new Label
            {
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 18,
                Margin = new Thickness(0, -5, 0, 0)
            };
            nickNameLabel.SetBinding(Label.TextProperty, "NickName");
            // All three labels share cell (1,1). Start, Center and End alignment plus the margins
            // keep them on separate lines.
            grid.Children.Add(nickNameLabel, 1, 1);

            var userIdLabel = new Label
            {
                TextColor = AgentDetailTextColor,
                FontSize = 10,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 8, 0, 0)
            };
            userIdLabel.SetBinding(Label.TextProperty, new Binding("UserId", stringFormat: "ID: {0}"));
            grid.Children.Add(userIdLabel, 1, 1);

            var nameLabel = new Label
            {
                TextColor = AgentDetailTextColor,
                FontSize = 10,
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 0, -5)
            };
            // Binds NickName again, with a different format from the label above.
            nameLabel.SetBinding(Label.TextProperty, new Binding("NickName", stringFormat: "Name: {0}"));
            grid.Children.Add(nameLabel, 1, 1);

            var checkBoxStatus1 = new Image
            {
                StyleId = "Chk_CheckBoxStatus1",
                Source = "CheckBox1"
            };
            checkBoxStatus1.SetBinding(VisualElement.OpacityProperty, "ImageOpacity1");
            // Both checkbox images occupy cell (2,1). Their bound opacities decide which one is
            // seen.
            grid.Children.Add(checkBoxStatus1, 2, 1);

            var checkBoxStatus2 = new Image
            {
                StyleId = "Chk_CheckBoxStatus2",
                Source = "CheckBox2"
            };
            checkBoxStatus2.SetBinding(VisualElement.OpacityProperty, "ImageOpacity2");
            grid.Children.Add(checkBoxStatus2, 2, 1);

            var frame = new ClubListFrame
            {
                CornerRadius = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(4, 0, 4, 4),
                BgPlain = true,
                Content = grid
            };

            // Each call returns a new, independent cell.
            return new ViewCell { View = frame };
        }
    }
}
