/*
 * Shows a chat popup bound to a MainChatViewModel built from the object passed in. It keeps the
 * newest message scrolled into view, clears list selection and caps outgoing text at 50
 * characters. On closing it raises PopupClose and sends a CLOSECHAT notice to the app through
 * MessagingCenter. MySeatNumber should be set before the page appears, since OnAppearing copies it
 * into the view model.
 */
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Chat;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatBox : PopupPage
    {
        MainChatViewModel vm;

        public int MySeatNumber;

        public event PopupCloseDelegate PopupClose;

        public ChatBox(dynamic tempObj)
        {
            vm = new MainChatViewModel(tempObj);
            // The binding context is set before InitializeComponent, so the XAML bindings find the
            // view model at once.
            BindingContext = vm;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.MySeatNo = MySeatNumber;
            vm.Messages.CollectionChanged += (sender, e) =>
            {
                try
                {
                    // The last item is taken as the newest; if the collection is empty the index
                    // is -1 and the thrown exception is only logged.
                    Models.Message obj = vm.Messages[vm.Messages.Count - 1];
                    MessagesListView.ScrollTo(obj, ScrollToPosition.MakeVisible, true);
                }
                catch (Exception ex1)
                {
                    ModCommon.TraceLog("Error Messages.CollectionChanged " + ex1.Message.ToString()+ex1.StackTrace);
                }
            };
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            PopupClose?.Invoke();

            string[] stringArr = { "CLOSECHAT", "" };
            MessagingCenter.Send((App)Application.Current, "SendChatToServer", stringArr);            
        }

        void MyListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection keeps a tapped row from staying highlighted.
            MessagesListView.SelectedItem = null;
        }

        void MyListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            MessagesListView.SelectedItem = null;
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync();
        }
        /// <summary>
        /// Limit Text Message 50 Characters
        /// </summary>
        void TxtMessage_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (e.NewTextValue != null && e.NewTextValue.Length > 50)
                {
                    // A 53-character entry is cut to its first 50; that change raises TextChanged
                    // again, which then finds the length within the limit.
                    vm.OutGoingText = vm.OutGoingText.Remove(50);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChatBox-TxtMessage_TextChanged " + ex.Message.ToString());
            }
        }


    }
}
