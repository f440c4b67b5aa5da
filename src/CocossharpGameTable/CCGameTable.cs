/*
 * Shows a poker-style game table. The page builds a CocosSharp view, and once that view exists it
 * puts the table layer into a fixed-size design scene, storing display scale factors in App first.
 * The layer asks for popups through "OpenPopupWindow" messages. The page reads the layer's
 * ActiveLayer on the main thread, then builds or reuses the matching popup and pushes it. Every
 * popup's close event sets ActiveLayer back to the table, and its command event goes to
 * SendPopupCommand, which writes one tab-separated line to the table's socket client. Leaving the
 * page drops the subscriptions and closes that socket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CocosSharp;
using Garmerel.Models;
using Garmerel.Views.Career;
using Garmerel.UtilityClasses;
using Garmerel.Views.Chat;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable
{
    /// <summary>
    /// The game table page: a CocosSharp view whose 720x1280 scene holds the GameTableLayer of
    /// the table it was opened with (a lobby Table, or a tournament's table). It opens the popup
    /// that the layer asks for with "OpenPopupWindow", sends the popups' commands on the table
    /// socket, and closes that socket when the page goes.
    /// </summary>
    public class CCGameTable : ContentPage
    {
        /// <summary>
        /// The fixed scene size; the scale factors below are also computed against it.
        /// </summary>
        const float DesignWidth = 720f, DesignHeight = 1280f;
        /// <summary>
        /// Kept untyped: it is handed to the layer as is, and the Counter case reads IsClubOwner
        /// from it through dynamic, so that property must exist at run time.
        /// </summary>
        readonly object objTable;
        /// <summary>
        /// Stays null until OnViewCreated succeeds; OpenPopupWindow and SendPopupCommand
        /// dereference it without a check, while OnDisappearing uses a null-conditional.
        /// </summary>
        GameTableLayer objGameTableLayer;

        public CCGameTable(object table)
        {
            objTable = table;
            // These run before the view is created, so whatever AnimationCLS prepares is in place
            // before OnViewCreated builds the layer.
            NavigationPage.SetHasNavigationBar(this, false);
            AnimationCLS.AnimationInitiliase();
            AnimationCLS.FillCallout();
            AnimationCLS.FillCard();
            Content = new CocosSharpView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ViewCreated = OnViewCreated
            };
            // The layer sends the popup's data as an object, a List<object> (seat popups) or a
            // string (menu popups); each is a separate subscription.
            MessagingCenter.Subscribe<App, object>(this, "OpenPopupWindow", (sender, data) => OpenPopupWindow(data));
            // MessagingCenter matches on the argument type too, so a message sent as List<object>
            // reaches only this subscription and not the object one.
            MessagingCenter.Subscribe<App, List<object>>(this, "OpenPopupWindow", (sender, data) => OpenPopupWindow(data));
            MessagingCenter.Subscribe<App, string>(this, "OpenPopupWindow", (sender, data) => OpenPopupWindow(data));
        }

        /// <summary>
        /// The guard below builds the layer at most once, even if ViewCreated fires again.
        /// </summary>
        void OnViewCreated(object sender, EventArgs e)
        {
            var gameView = sender as CCGameView;
            // A sender that is not a CCGameView builds nothing, leaving objGameTableLayer null.
            if (gameView == null || objGameTableLayer != null)
                return;
            gameView.DesignResolution = new CCSizeI((int)DesignWidth, (int)DesignHeight);
            // The design is stretched to the view; labels and chips are scaled back so that they
            // keep their shape (1 on a screen of the design's proportions).
            float stretchX = Width > 0 ? (float)Width / DesignWidth : 1f;
            // Width and Height are -1 or 0 before layout; then the factor falls back to 1.
            // Example: a 360x800 view gives stretchX 0.5 and stretchY 0.625.
            float stretchY = Height > 0 ? (float)Height / DesignHeight : 1f;
            // Continuing the example, min is 0.5, so DisplayScaleX is 1 and DisplayScaleY is 0.8;
            // the stretched axis is squeezed back.
            App.DisplayScaleX = Math.Min(stretchX, stretchY) / stretchX;
            App.DisplayScaleY = Math.Min(stretchX, stretchY) / stretchY;

            objGameTableLayer = new GameTableLayer(objTable);
            // The credit box and fold-check popups belong to the layer and are reused. Their
            // commands are wired once here, and they get no PopupClose handler from this page.
            objGameTableLayer.ObjShowCreditBox.PopupCommand += SendPopupCommand;
            objGameTableLayer.objFoldCheckPopup.PopupCommand += SendPopupCommand;
            var scene = new CCScene(gameView);
            scene.AddLayer(objGameTableLayer);
            gameView.RunWithScene(scene);
        }

        /// <summary>
        /// Opens the popup for the layer's ActiveLayer. A layer whose popup is not part of this
        /// build goes back to the table at once.
        /// </summary>
        void OpenPopupWindow(object data)
        {
            // The popup is built and pushed on the UI thread. ActiveLayer is read when this lambda
            // runs, not when the message was sent.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    PopupPage popup = null;
                    switch (objGameTableLayer.ActiveLayer)
                    {
                        case ActiveLayerList.opencreditform:
                            // The reused credit box receives the new data every time it opens.
                            objGameTableLayer.ObjShowCreditBox.ObjCreditBox = data;
                            popup = objGameTableLayer.ObjShowCreditBox;
                            break;
                        case ActiveLayerList.HandHistory:
                            var hands = (List<object>)data;
                            // Expects [ObservableCollection<object>, blinds]. Any other shape
                            // throws here; the catch only logs it and leaves ActiveLayer
                            // unchanged.
                            var handHistory = new PlayerHandHistory { objHandHistoryList = (ObservableCollection<object>)hands[0], Blinds = Convert.ToString(hands[1]) };
                            handHistory.PopupClose += BackToTable;
                            popup = handHistory;
                            break;
                        case ActiveLayerList.TablSettingsLayer:
                            var settings = new TableSettingsPopup();
                            settings.PopupClose += BackToTable;
                            settings.PopupCommand += SendPopupCommand;
                            popup = settings;
                            break;
                        case ActiveLayerList.HostPrivilege:
                            var host = (List<object>)data;
                            // Expects [table id, authorised-buy-in flag], and the flag must be a
                            // boxed bool.
                            var hostPrivilege = new HostPrivilege { Tableid = Convert.ToInt64(host[0]), AuthorizedBuyIn = (bool)host[1] };
                            hostPrivilege.PopupClose += BackToTable;
                            hostPrivilege.PopupCommand += SendPopupCommand;
                            popup = hostPrivilege;
                            break;
                        case ActiveLayerList.Counter:
                            // The host's counter of the table's club.
                            var table = objGameTableLayer.objGameTablesViewModel;
                            // Credit and access come from ClubCommon, while ownership comes from
                            // the table object given to the page.
                            var counter = new Club.ClubCounter(new ViewModels.Club.ClubHomeViewModel { CurrentClubID = Convert.ToInt32(table.ClubId), ClubCredit = ClubCommon.ClubCredit, ClubAccess = ClubCommon.ClubAccess, IsMyClub = ((dynamic)objTable).IsClubOwner }, "TABLE");
                            counter.PopupClose += BackToTable;
                            popup = counter;
                            break;
                        case ActiveLayerList.Authorise:
                            var authorise = new AutorizedBuyInPopup { TableID = Convert.ToString(data) };
                            authorise.PopupClose += BackToTable;
                            authorise.PopupCommand += SendPopupCommand;
                            popup = authorise;
                            break;
                        case ActiveLayerList.openaddonrebuyform:
                            var rebuy = new TourneyAddOnRebuy();
                            rebuy.LoadTourneyAddonRebuyInfo((TournamentRebuyAddOnData)data);
                            rebuy.PopupClose += BackToTable;
                            rebuy.PopupCommand += SendPopupCommand;
                            popup = rebuy;
                            break;
                        case ActiveLayerList.EmojiLayer:
                            var other = (List<object>)data;
                            var otherProfile = new ShowOtherProfileData { objEmoji = other[0], PlayerID = other[1], PlayerName = other[2] };
                            otherProfile.PopupClose += BackToTable;
                            otherProfile.PopupCommand += SendPopupCommand;
                            popup = otherProfile;
                            break;
                        case ActiveLayerList.OwnEmojiLayer:
                            // [3] is my emoji count and [4] my time bank count, whatever the layer names them.
                            var own = (List<object>)data;
                            var ownProfile = new ShowOwnProfileData { objEmoji = own[0], PlayerID = own[1], PlayerName = own[2], EmojiLeft = own[3], TimeBankLeft = own[4] };
                            ownProfile.PopupClose += BackToTable;
                            ownProfile.PopupCommand += SendPopupCommand;
                            popup = ownProfile;
                            break;
                        // This guarded case must stay above the plain ResultLayer case. Otherwise
                        // the plain case would take every ResultLayer, and the compiler rejects a
                        // case it makes unreachable.
                        case ActiveLayerList.ResultLayer when objGameTableLayer.IsTourney:
                            // [IsTourney, TourneyID, RunningLevelTime]: the running tournament's info.
                            var result = (IList<object>)data;
                            var tourneyInfo = new GlobalTournaments.RunningTourneyInfo { myTourneyID = result[1] as string, myLevelChangeTime = result[2] as string };
                            tourneyInfo.PopupClose += BackToTable;
                            popup = tourneyInfo;
                            break;
                        case ActiveLayerList.ResultLayer:
                            var results = (IList<object>)data;
                            // A true first element leaves popup null, so the code below returns to
                            // the table with nothing shown. For example, [true, a, b] opens no
                            // popup.
                            if ((bool)results[0])
                                break;
                            var tableResult = new TableResultPopup((IEnumerable)results[1], (IEnumerable)results[2]);
                            tableResult.PopupClose += BackToTable;
                            popup = tableResult;
                            break;
                        case ActiveLayerList.FoldCheckLayer:
                            // Like the credit box, the fold-check popup is reused and only its
                            // form data changes.
                            objGameTableLayer.objFoldCheckPopup.ObjFormdata = Convert.ToString(data);
                            popup = objGameTableLayer.objFoldCheckPopup;
                            break;
                        case ActiveLayerList.ShopPageLayer:
                            // A non-string data gives a null GlbSetTab.
                            var shop = new DimondTips("TABLE") { GlbSetTab = data as string };
                            shop.PopupClose += BackToTable;
                            popup = shop;
                            break;
                        case ActiveLayerList.ChatLayer:
                            var chatBox = new ChatBox(data) { MySeatNumber = objGameTableLayer.objGameTablesViewModel.MySeatNo };
                            chatBox.PopupClose += BackToTable;
                            popup = chatBox;
                            break;
                    }
                    // Popup is null for any ActiveLayer not listed above and for the ResultLayer
                    // early break; either way the layer goes back to the table.
                    if (popup == null)
                        BackToTable();
                    else if (!PopupNavigation.PopupStack.Contains(popup))
                        await PopupNavigation.PushAsync(popup);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error CCGameTable OpenPopupWindow " + ex.Message + ex.StackTrace);
                }
            });
        }

        void BackToTable()
        {
            // The one place where popups hand control back to the table.
            objGameTableLayer.ActiveLayer = ActiveLayerList.GameTableLayer;
        }

        /// <summary>
        /// A popup's command (e.g. CREDIT, email, amount) goes out as one tab-separated line.
        /// </summary>
        void SendPopupCommand(object command)
        {
            try
            {
                // Example: {"REBUYBREAK2"} becomes {"REBUYOK","Y","2"} and is sent as
                // "REBUYOK\tY\t2\n". A command that is not a string[] fails the cast and is only
                // logged, so nothing is sent.
                objGameTableLayer.objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Join("\t", TableForm((string[])command)) + "\n");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CCGameTable SendPopupCommand " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The popups' short forms of commands that the layer itself sends in full (GameTableLayer.Input, .SeatCommands).
        /// </summary>
        static string[] TableForm(string[] command)
        {
            // An empty array throws here, and the caller's catch logs it.
            switch (command[0])
            {
                case "AUTOMUCK":
                    // Needs command[1]; the user's email is put between the keyword and that
                    // value.
                    return new[] { "AUTOMUCK", App.objMainUserViewModel.UserEmail, command[1] };
                case "REBUYBREAK1":
                case "REBUYBREAK2":
                    // Keeps only the text after "REBUYBREAK", so the third field is "1" or "2".
                    return new[] { "REBUYOK", "Y", command[0].Substring("REBUYBREAK".Length) };
                case "ADDON":
                    return new[] { "ADDONCHIPS", "Y" };
            }
            // Every other command is sent exactly as the popup built it.
            return command;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Each Unsubscribe repeats the type arguments of its Subscribe. The subscriptions are
            // made only in the constructor, so after this the page gets no more popup requests.
            MessagingCenter.Unsubscribe<App, object>(this, "OpenPopupWindow");
            MessagingCenter.Unsubscribe<App, List<object>>(this, "OpenPopupWindow");
            MessagingCenter.Unsubscribe<App, string>(this, "OpenPopupWindow");
            // Also removes any "SendChatToServer" subscription registered with Application.Current
            // as the subscriber.
            MessagingCenter.Unsubscribe<App, string[]>((App)Application.Current, "SendChatToServer");
            // If the view was never created there is no layer, and nothing is closed.
            objGameTableLayer?.objGameTablesViewModel.CloseSocketConnection();
        }
    }
}
