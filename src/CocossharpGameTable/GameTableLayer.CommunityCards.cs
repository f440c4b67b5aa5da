/*
 * Draws the shared board cards on the table layer, plus a second row for the RIT cards, and
 * handles the time-bank button and the sit-out toggle. DrawCommunityCards and
 * DrawRITCommunityCards play a card animation first, and only its completion callback puts the
 * real card face on each slot sprite. DrawCards sets faces at once with no animation, and it fills
 * only slots that are still marked empty. The deal methods share the OpenCardGroup1/OpenCardGroup2
 * flags and Count, so board rounds must arrive in the order 1, 2, 3.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Garmerel.Views;
using CocosSharp;
using Garmerel.UtilityClasses;
using System.Diagnostics;


namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer :CCLayer
    {
        /// <summary>
        /// None of these async methods awaits anything, so each runs to completion synchronously on
        /// the caller's thread. The catch block logs the error, so the returned task never faults.
        /// This method draws the RIT row at y 700, where slot x positions step by 75: 210, 285,
        /// 360, 435, 510.
        /// </summary>
        async Task DrawRITCommunityCards(int card1, int card2, int card3, int round)
        {
            try
            {
                WaitForAnimation(0.4f);
                // There is no flag gating here, unlike DrawCommunityCards, so a round can be drawn
                // in any order or repeated. A round value outside 1–3 draws nothing.
                switch (round)
                {
                    case 1:
                        objTableRITCardAnimation.Position = new CCPoint(220, 520);
                        objTableRITCardAnimation.Visible = true;
                        // The CCCallFunc runs only after objRITCardAnimation finishes, so the card
                        // faces appear once the animation ends. Rounds 2 and 3 use
                        // objCardAnimation instead.
                        objTableRITCardAnimation.RunActions(objRITCardAnimation, new CCCallFunc(() =>
                        {
                            objTableRITCardAnimation.Visible = false;
                            TableRITCard1.Texture = ModCommon.GetTexttureCard(card1);
                            TableRITCard1.UserObject = card1;
                            TableRITCard1.Visible = true;
                            TableRITCard1.Opacity = 255;
                            // Card 2 starts at x 210 and slides to 285 in 0.15 s. Card 3 starts
                            // lower, at (210, 520), and moves to (360, 700) in 0.30 s, so the
                            // three cards fan out one after another. TableRITCard1 keeps its
                            // current position.
                            TableRITCard2.Position = new CCPoint(210, 700);
                            TableRITCard2.Texture = ModCommon.GetTexttureCard(card2);
                            TableRITCard2.UserObject = card2;
                            TableRITCard2.Visible = true;
                            TableRITCard2.Opacity = 255;
                            TableRITCard2.RunAction(new CCMoveTo(0.15f, new CCPoint(285, 700)));

                            TableRITCard3.Position = new CCPoint(210, 520);
                            TableRITCard3.Texture = ModCommon.GetTexttureCard(card3);
                            TableRITCard3.UserObject = card3;
                            TableRITCard3.Visible = true;
                            TableRITCard3.Opacity = 255;
                            TableRITCard3.RunAction(new CCMoveTo(0.30f, new CCPoint(360, 700)));
                        }));
                        break;
                    case 2:
                        objTableRITCardAnimation.Position = new CCPoint(435, 700);
                        objTableRITCardAnimation.Visible = true;
                        objTableRITCardAnimation.RunActions(objCardAnimation, new CCCallFunc(() =>
                        {
                            objTableRITCardAnimation.Visible = false;
                            // Rounds 2 and 3 read only card1. The card2 and card3 arguments are
                            // ignored for a single-card street.
                            TableRITCard4.Texture = ModCommon.GetTexttureCard(card1);
                            TableRITCard4.UserObject = card1;
                            TableRITCard4.Visible = true;
                            TableRITCard4.Opacity = 255;
                        }));
                        break;
                    case 3:
                        objTableRITCardAnimation.Position = new CCPoint(510, 700);
                        objTableRITCardAnimation.Visible = true;
                        objTableRITCardAnimation.RunActions(objCardAnimation, new CCCallFunc(() =>
                        {
                            objTableRITCardAnimation.Visible = false;
                            TableRITCard5.Texture = ModCommon.GetTexttureCard(card1);
                            TableRITCard5.UserObject = card1;
                            TableRITCard5.Visible = true;
                            TableRITCard5.Opacity = 255;
                        }));
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OpenRITCardAnimation " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills board slots without animation. A slot changes only when its UserObject converts to
        /// -1 and the incoming card is not -1. For example, if TableCard4 holds -1 and card4 is 23,
        /// slot 4 shows card 23. If the slot already holds 17, it stays 17 even when card4 differs.
        /// </summary>
        async Task DrawCards(int card1, int card2, int card3, int card4, int card5)
        {
            try
            {

                // Convert.ToInt32 turns a null UserObject into 0, so a slot whose UserObject was
                // never set does not count as empty here. Only an explicit -1 does.
                if (Convert.ToInt32(TableCard1.UserObject) == -1 && card1 != -1)
                {
                    TableCard1.Texture = ModCommon.GetTexttureCard(card1);
                    TableCard1.UserObject = card1;
                    TableCard1.Visible = true;
                    TableCard1.Opacity = 255;
                }

                if (Convert.ToInt32(TableCard2.UserObject) == -1 && card2 != -1)
                {
                    TableCard2.Texture = ModCommon.GetTexttureCard(card2);
                    TableCard2.UserObject = card2;
                    TableCard2.Visible = true;
                    TableCard2.Opacity = 255;
                }

                if (Convert.ToInt32(TableCard3.UserObject) == -1 && card3 != -1)
                {
                    TableCard3.Texture = ModCommon.GetTexttureCard(card3);
                    TableCard3.UserObject = card3;
                    TableCard3.Visible = true;
                    TableCard3.Opacity = 255;
                }
                if (Convert.ToInt32(TableCard4.UserObject) == -1 && card4 != -1)
                {
                    TableCard4.Texture = ModCommon.GetTexttureCard(card4);
                    TableCard4.UserObject = card4;
                    TableCard4.Visible = true;
                    TableCard4.Opacity = 255;
                }
                if (Convert.ToInt32(TableCard5.UserObject) == -1 && card5 != -1)
                {
                    TableCard5.Texture = ModCommon.GetTexttureCard(card5);
                    TableCard5.UserObject = card5;
                    TableCard5.Visible = true;
                    TableCard5.Opacity = 255;
                }


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error DrawCommunityCards " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Draws the main board at y 820, where slots step by 85: 190, 275, 360, 445, 530. It also
        /// stores the opened cards in CurrentHandDeatials when that object exists.
        /// </summary>
        async Task DrawCommunityCards(int card1, int card2, int card3, int round)
        {
            try
            {
                WaitForAnimation(0.5f);
                // The chips are collected and IsPreflop is cleared on every call, even when the
                // round gate below skips the draw.
                CollectAllChipsToPot();
                IsPreflop = false;
                switch (round)
                {
                    case 1:
                        // Setting this flag is what lets round 2 draw later. It is set before the
                        // animation callback runs.
                        OpenCardGroup1 = true;
                        objTableCardAnimation.Position = new CCPoint(195, 820);
                        objTableCardAnimation.Visible = true;
                        // The face textures are applied inside the completion callback, so they
                        // show only after objCardAnimation has played at the deal position.
                        objTableCardAnimation.RunActions(objCardAnimation, new CCCallFunc(() =>
                        {
                            objTableCardAnimation.Visible = false;
                            TableCard1.Texture = ModCommon.GetTexttureCard(card1);
                            TableCard1.UserObject = card1;
                            TableCard1.Visible = true;
                            TableCard1.Opacity = 255;

                            TableCard2.Position = new CCPoint(190, 820);
                            TableCard2.Texture = ModCommon.GetTexttureCard(card2);
                            TableCard2.UserObject = card2;
                            TableCard2.Visible = true;
                            TableCard2.Opacity = 255;
                            TableCard2.RunAction(new CCMoveTo(0.15f, new CCPoint(275, 820)));

                            TableCard3.Position = new CCPoint(195, 820);
                            TableCard3.Texture = ModCommon.GetTexttureCard(card3);
                            TableCard3.UserObject = card3;
                            TableCard3.Visible = true;
                            TableCard3.Opacity = 255;
                            TableCard3.RunAction(new CCMoveTo(0.30f, new CCPoint(360, 820)));
                        }));
                        // Count changes right away, not when the animation ends.
                        Count = Count + 1;
                        if (CurrentHandDeatials != null)
                        {
                            CurrentHandDeatials.OpenCard1 = ModCommon.GetCard(card1);
                            CurrentHandDeatials.OpenCard2 = ModCommon.GetCard(card2);
                            CurrentHandDeatials.OpenCard3 = ModCommon.GetCard(card3);
                        }
                        break;
                    case 2:
                        // A turn arriving without an earlier flop since the last reset is dropped
                        // entirely. No texture, no Count change and no hand record happen.
                        if (OpenCardGroup1)
                        {
                            OpenCardGroup2 = true;
                            objTableCardAnimation.Position = new CCPoint(445, 820);
                            objTableCardAnimation.Visible = true;
                            objTableCardAnimation.RunActions(objCardAnimation, new CCCallFunc(() =>
                            {
                                objTableCardAnimation.Visible = false;
                                TableCard4.Texture = ModCommon.GetTexttureCard(card1);
                                TableCard4.UserObject = card1;
                                TableCard4.Visible = true;
                                TableCard4.Opacity = 255;
                            }));
                            Count = Count + 1;
                            if (CurrentHandDeatials != null)
                            {
                                CurrentHandDeatials.OpenCard4 = ModCommon.GetCard(card1);
                            }
                        }
                        break;
                    case 3:
                        // The river needs both earlier flags. After it, both flags are cleared, so
                        // the next hand must again start with round 1.
                        if (OpenCardGroup1 && OpenCardGroup2)
                        {
                            objTableCardAnimation.Position = new CCPoint(530, 820);
                            objTableCardAnimation.Visible = true;
                            objTableCardAnimation.RunActions(objCardAnimation, new CCCallFunc(() =>
                            {
                                objTableCardAnimation.Visible = false;
                                TableCard5.Texture = ModCommon.GetTexttureCard(card1);
                                TableCard5.UserObject = card1;
                                TableCard5.Visible = true;
                                TableCard5.Opacity = 255;
                            }));
                            Count = Count + 1;
                            // Count is overwritten with 1 right after the increment, so it always
                            // ends at 1 after a river, whatever it held before.
                            Count = 1;
                            OpenCardGroup1 = false;
                            OpenCardGroup2 = false;
                            if (CurrentHandDeatials != null)
                            {
                                CurrentHandDeatials.OpenCard5 = ModCommon.GetCard(card1);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OpenCardAnimation " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and any exception would escape only
        /// through the catch below. With time-bank uses left, it asks the server to activate one.
        /// Otherwise it sends the player to the shop.
        /// </summary>
        async void OnExtraTimeClick()
        {
            try
            {
                if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerTimeBankCount > 0)
                {
                    // The button is hidden and its running actions are stopped before the request
                    // goes out, so it cannot be pressed again while the reply is pending.
                    ExtraTime.Visible = false;
                    ExtraTime.StopAllActions();
                    // The command is tab-separated and ends with a newline: the verb, the user's
                    // email, then the current HandNum.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("ACTIVATETIMEBANK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, HandNum));
                }
                else
                {
                    // The active layer is switched to the shop before the popup opens, whichever
                    // popup is chosen.
                    ActiveLayer = ActiveLayerList.ShopPageLayer;
                    // Zero or negative diamonds opens the "DIAMOND" popup. Any positive balance
                    // opens the "VIP" popup instead.
                    if (App.objMainUserViewModel.PlayerDiamonds <= 0)
                    {
                        MessagingCenter.Send<App, object>(((App)Application.Current), "OpenPopupWindow", "DIAMOND");
                        // The toast goes through BeginInvokeOnMainThread because it is
                        // Xamarin.Forms UI work, and this handler may run off the main thread.
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.LongMessage("Not enough diamonds,please purchase in the shop");

                        });
                    }
                    else
                    {
                        MessagingCenter.Send<App, object>(((App)Application.Current), "OpenPopupWindow", "VIP");
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.LongMessage("Not enough Timebank,please purchase in the shop");
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnExtraTimeClick " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        async Task ONBackStateChanged(bool isSitoutSate)
        {
            try
            {
                if (isSitoutSate)
                {
                    // The menu item's ID changes together with its text, so the next tap on it
                    // sends the opposite request.
                    MenuControl.MenuItem1.ButtonText = "Im Back";
                    MenuControl.MenuItem1.ID = "IMBACK";
                    MenuControl.Visible = false;
                    IsPlayerSitout = true;
                    // The action buttons are hidden only when entering sit-out. Leaving sit-out
                    // does not restore them here.
                    HideActionButtons();
                    btnIamBack.Visible = true;
                    // The button slides to y 5 in 0.05 s. The other branch moves it to y -100,
                    // hiding it as well as setting it invisible.
                    btnIamBack.RunAction(new CCMoveTo(0.05f, new CCPoint(245, 5)));
                }
                else
                {
                    MenuControl.MenuItem1.ButtonText = "Stand Away";
                    MenuControl.MenuItem1.ID = "SITOUT";
                    MenuControl.Visible = false;
                    IsPlayerSitout = false;
                    btnIamBack.Visible = false;
                    btnIamBack.RunAction(new CCMoveTo(0.05f, new CCPoint(245, -100)));
                }
                // The extra-time button is hidden and stopped in both states, so it never stays
                // visible across a sit-out change.
                ExtraTime.Visible = false;
                ExtraTime.StopAllActions();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ONBackStateChanged " + ex.Message.ToString() + ex.StackTrace);
            }
        }
	}
}
