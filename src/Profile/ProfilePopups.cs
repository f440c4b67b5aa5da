/*
 * Builds the profile's popups in code around one shared helper. ProfileLayout stacks a title, the
 * given rows and a centred button row inside a dark rounded frame, makes bound entries and labels,
 * and supplies a Close button that pops the top popup. Popups that need data create their own
 * ProfilePageViewModel. PromosPopup and ChangeNicknamePopup fetch their text on each appearance.
 * SettingPopup sends each tapped setting to a music toggle, a nested popup or a logout command on
 * the lobby socket.
 */
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Profile;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Garmerel.Views.Profile.BindMailbox;
using Garmerel.Views.Profile.ChangePasswordPage;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.Profile
{
    /// <summary>The frame of the profile's popups: a title, the popup's own rows, then its buttons.</summary>
    static class ProfileLayout
    {
        /// <summary>
        /// Rows follow the title in the given order, and the buttons sit side by side in one row;
        /// an empty rows array leaves just the title and the buttons.
        /// </summary>
        public static View Box(string title, View[] rows, params View[] buttons)
        {
            var box = new StackLayout { Padding = 20, Spacing = 12, Children = { new Label { Text = title, TextColor = Color.White, FontSize = 20, HorizontalTextAlignment = TextAlignment.Center } } };
            foreach (var row in rows)
                box.Children.Add(row);
            var buttonRow = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            foreach (var button in buttons)
                buttonRow.Children.Add(button);
            box.Children.Add(buttonRow);
            return new Frame { BackgroundColor = Color.FromHex("#202736"), CornerRadius = 8, Margin = 30, VerticalOptions = LayoutOptions.Center, Content = box };
        }

        public static Entry Entry(string placeholder, string path, bool isPassword = false)
        {
            var entry = new Entry { Placeholder = placeholder, IsPassword = isPassword, TextColor = Color.White, PlaceholderColor = Color.Gray };
            // The path is resolved against the BindingContext the popup sets later; Entry.Text
            // binds two-way by default, so typing writes to the view model property.
            entry.SetBinding(Xamarin.Forms.Entry.TextProperty, path);
            return entry;
        }

        public static Label Label(string path)
        {
            // Takes PopupLayout.Message's styling with empty text, and the binding then supplies
            // the text.
            var label = PopupLayout.Message("");
            label.SetBinding(Xamarin.Forms.Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Every Close button shares this one handler, so each popup closes the same way.
        /// </summary>
        public static SubmitImage Close() => PopupLayout.Button("Close", OnClose);

        /// <summary>
        /// PopAsync removes whichever popup is on top, which is the one holding this button while
        /// it is frontmost; a failed pop is only logged.
        /// </summary>
        public static async void OnClose(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnClose " + ex.Message.ToString());
            }
        }
    }

    /// <summary>The Contact tile: where to write for help.</summary>
    public class ContactPopup : PopupPage
    {
        /// <summary>
        /// The contact text is static, with no tap or link attached.
        /// </summary>
        readonly Label lblContact = PopupLayout.Message("If you forget your account and bound mailbox, please email to info@support.example for help");
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public ContactPopup()
        {
            Content = ProfileLayout.Box("Contact", new View[] { lblContact }, ImgClose);
        }
    }

    /// <summary>The Home Game tile.</summary>
    public class HomeGamePopup : PopupPage
    {
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public HomeGamePopup()
        {
            // An empty rows array, so only the title and Close show; the same holds for the
            // Credits and Fair Gaming tiles.
            Content = ProfileLayout.Box("Home Game", new View[0], ImgClose);
        }
    }

    /// <summary>The Credits tile.</summary>
    public class CreaditsPopup : PopupPage
    {
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public CreaditsPopup()
        {
            Content = ProfileLayout.Box("Credits", new View[0], ImgClose);
        }
    }

    /// <summary>The Fair Gaming tile.</summary>
    public class FairGamingPopup : PopupPage
    {
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public FairGamingPopup()
        {
            Content = ProfileLayout.Box("Fair Gaming", new View[0], ImgClose);
        }
    }

    /// <summary>The Promos tile: the skin's promotions text from the server.</summary>
    public class PromosPopup : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly Label lblPromos = ProfileLayout.Label(nameof(ProfilePageViewModel.PromosText));
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public PromosPopup()
        {
            BindingContext = vm;
            Content = ProfileLayout.Box("Promos", new View[] { lblPromos }, ImgClose);
        }

        /// <summary>
        /// The method is async void, so the catch below is the only place an error in the fetch can
        /// be handled.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // If the fetch returns null, the null-conditional makes PromosText null and the
                // label shows nothing.
                vm.PromosText = (await vm.ShowSkinPromosText())?.PromosText;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-PromosPopup " + ex.Message.ToString());
            }
        }
    }

    /// <summary>The pencil by the name: a new nickname, at the count and cost the server tells.</summary>
    public class ChangeNicknamePopup : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly Label lblCostMessage = ProfileLayout.Label(nameof(ProfilePageViewModel.ShowCostMessage));
        readonly Entry txtNickName = ProfileLayout.Entry("New nickname", nameof(ProfilePageViewModel.Obj_NickName));
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public ChangeNicknamePopup()
        {
            BindingContext = vm;
            // Same self-removal pattern as the password and mailbox popups, triggered by
            // SaveNickName.
            vm.SaveNickName = () => Device.BeginInvokeOnMainThread(() => PopupNavigation.RemovePageAsync(this, true));
            ImgConfirm = PopupLayout.Button("Confirm", (sender, args) => vm.UpdateNickName.Execute(null));
            Content = ProfileLayout.Box("Change Nickname", new View[] { lblCostMessage, txtNickName }, ImgConfirm, ImgClose);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Fetched on each appearance; a null result leaves the previous cost message as it
                // was.
                var countCost = await vm.ShowChangeCount();
                if (countCost != null)
                    vm.ShowCostMessage = countCost.CostMessage;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-ChangeNicknamePopup " + ex.Message.ToString());
            }
        }
    }

    /// <summary>The Settings tile: the settings list; each item opens its page, or switches the music.</summary>
    public class SettingPopup : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly ListView SettingListView;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public SettingPopup()
        {
            BindingContext = vm;
            // Each row shows the item's name beside an image whose source and scale come from the
            // item's ImageUrl and ImageScale.
            SettingListView = new ListView
            {
                BackgroundColor = Color.Transparent,
                ItemTemplate = new DataTemplate(() =>
                {
                    var name = new Label { TextColor = Color.White, HorizontalOptions = LayoutOptions.StartAndExpand };
                    name.SetBinding(Label.TextProperty, nameof(ProfilePageViewModel.SettingsMenu.SettingMenuName));
                    var image = new Image();
                    image.SetBinding(Image.SourceProperty, nameof(ProfilePageViewModel.SettingsMenu.ImageUrl));
                    image.SetBinding(ScaleProperty, nameof(ProfilePageViewModel.SettingsMenu.ImageScale));
                    return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, image } } };
                })
            };
            SettingListView.ItemTapped += OnSettingTapped;
            // The list is filled before ItemsSource is set, so the first display already has its
            // rows.
            vm.ShowSettingList();
            SettingListView.ItemsSource = vm.SettingsMenuList;
            Content = ProfileLayout.Box("Settings", new View[] { SettingListView }, ImgClose);
        }

        async void OnSettingTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = (ProfilePageViewModel.SettingsMenu)e.Item;
                // Items are matched by SMenuName, not the displayed SettingMenuName; any other
                // value does nothing.
                switch (item.SMenuName)
                {
                    case "Music":
                        SettingsImplementation.MUSIC = !SettingsImplementation.MUSIC;
                        // Sets the row's image to match the new MUSIC value.
                        item.ImageUrl = SettingsImplementation.MUSIC ? "BtnOn" : "BtnOff";
                        break;
                    case "Mailbox":
                        // A null or empty UserEmail offers binding; any stored address offers
                        // unbinding instead.
                        if (string.IsNullOrEmpty(vm.UserEmail))
                            await PopupNavigation.PushAsync(new BindMailboxPopup(), true);
                        else
                            await PopupNavigation.PushAsync(new UnBindMailboxPopup(), true);
                        break;
                    case "Password":
                        await PopupNavigation.PushAsync(new ChangePasswordPopup(), true);
                        break;
                    case "SwitchAccount":
                        // The server answers LOGOUT, and the lobby then shows the logout popup that leads back to
                        // the login page; the saved login is forgotten so that another account can log in.
                        await PopupNavigation.PopAsync(true);
                        // Both values are blanked before the command is sent, so they are already
                        // cleared when the LOGOUT answer comes back.
                        SettingsImplementation.App_Id = "";
                        App.objMainUserViewModel.Password = "";
                        // The command is LOGOUT, a tab, the user's e-mail, then a newline, the
                        // same framing as the other socket commands.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGOUT\t{0}\n", App.objMainUserViewModel.UserEmail));
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnSettingTapped " + ex.Message.ToString());
            }
        }
    }
}
