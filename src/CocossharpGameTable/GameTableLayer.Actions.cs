using System;
using System.Collections.Generic;
using CocosSharp;
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        /// <summary>
        /// Hands the view model's server actions to this layer and places the seats and their chip
        /// stacks for the table's size. objTable is kept: seating and the action bar read it later.
        /// </summary>
        public void PlayersServerActions()
        {
            try
            {
                var vm = objGameTablesViewModel;
                vm.SetTableCommandeAction = cmd => OnSetTableCommandeAction(cmd);
                vm.SetToSinglePlayerAction = (seat, command, details) => OnSetToSinglePlayerAction(seat, command, details);
                vm.SetAllPlayerAction = (command, details) => OnSetAllPlayerAction(command, details);
                vm.SetPlayerCardsAnimationAction = cmd => OnSetPlayerCardsAnimationAction(cmd);
                vm.SetPlayerChipsAction = (seat, value) => OnSetPlayerChipsAction(seat, value);
                vm.SetTableRoundAction = (round, card1, card2, card3) => DrawCommunityCards(card1, card2, card3, round);
                vm.SetRITTableRoundAction = (round, card1, card2, card3) => DrawRITCommunityCards(card1, card2, card3, round);
                vm.SetDrawCommunityCards = (card1, card2, card3, card4, card5) => DrawCards(card1, card2, card3, card4, card5);
                vm.SetClearTableAction = ClearTable;
                // Before a seat is known every empty seat is offered; once seated, the others close.
                vm.OpenPlayerSeatControlAction = () => OnSetAllPlayerAction("STANDUP", null);
                vm.SetPlayerSeatControlAction = () =>
                {
                    if (vm.MySeatNo > 0)
                        OnSetAllPlayerAction("SITBACK", null);
                };
                vm.ReserveAction = (seats, maxPlayers) => OnReserveSeats(seats, true);
                vm.MarkReserveAction = seats => OnReserveSeats(seats, true);
                vm.SetReserveUnReserveAction = (seat, isReserve) => OnReserveSeats(new[] { seat.ToString() }, isReserve);

                int maxPlayers = Convert.ToInt32(objTable.Maxplayers);
                PokerPlayer[] seats = { player1, player2, player3, player4, player5, player6, player7, player8, player9, player10 };
                for (int seat = 1; seat <= seats.Length; seat++)
                {
                    if (seat <= maxPlayers && playerSeatCoordinate.ContainsKey(seat))
                        seats[seat - 1].Position = playerSeatCoordinate[seat];
                    else
                        seats[seat - 1].PlayerCurrentState = PlayerState.HIDE;
                }
                SetDeafultChipLocation();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayersServerActions " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Marks unnamed seats as reserved, or opens them again.
        /// </summary>
        void OnReserveSeats(string[] seats, bool isReserve)
        {
            foreach (string seat in seats)
            {
                if (!int.TryParse(seat, out int seatNo) || seatNo < 1 || seatNo > 9)
                    continue;
                PokerPlayer player = GetPlayerComponent(seatNo);
                if (string.IsNullOrWhiteSpace(player.PlayerName) && player.PlayerCurrentState != PlayerState.HIDE)
                    player.PlayerCurrentState = isReserve ? PlayerState.RESERVED : PlayerState.AVIALABLETOSEAT;
            }
        }

        /// <summary>
        /// Sends a betting action (FOLD, CHECK, CALL, BET, RAISE, ALLIN...) with its amount and
        /// closes the action bar. Sending consumes any pre-selected action.
        /// </summary>
        void OnButtonClickEvent(string ActionType, double ActionValue)
        {
            try
            {
                // A fold while a check is free is asked about first (FoldCheckPopup answers FOLD or CHECK).
                if (ActionType == "FOLD" && btnCheck.Visible && ActiveLayer != ActiveLayerList.FoldCheckLayer)
                {
                    ActiveLayer = ActiveLayerList.FoldCheckLayer;
                    Xamarin.Forms.MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", (object)"0");
                    return;
                }
                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("{0}\t{1}\t{2}\n", ActionType, App.objMainUserViewModel.UserEmail, Math.Round(ActionValue, 2)));
                IsActionTaken = true;
                PreplayActionType = "";
                btnFoldR.IsChecked = btnCheckR.IsChecked = btnCallR.IsChecked = false;
                HideActionButtons();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnButtonClickEvent " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Raise and Bet: on a table with a slider the first tap shows it, the next sends the
        /// slider's amount; otherwise the button's own amount goes out.
        /// </summary>
        void BtnShowBetbar_onClicked(string ActionType, double ActionValue)
        {
            if (IsShowBettingBar)
            {
                onSetActionControl("ACTION", ActionButtons, ActionButtonsValue);
                return;
            }
            OnButtonClickEvent(ActionType, IsHideBetBar ? bettingBar.Value : ActionValue);
        }

        /// <summary>
        /// Pre-selects Fold, Check or Call for the next turn; tapping the chosen one again clears it.
        /// </summary>
        void OnActionButtonClickEvent(string ActionType, double ActionValue)
        {
            PreplayActionType = PreplayActionType == ActionType ? "" : ActionType;
            PreplayActionValue = (float)ActionValue;
            btnFoldR.IsChecked = PreplayActionType == "FOLD";
            btnCheckR.IsChecked = PreplayActionType == "CHECK";
            btnCallR.IsChecked = PreplayActionType == "CALL";
        }

        void OnRITActionButtonClickEvent(string ActionType, double ActionValue)
        {
            try
            {
                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("{0}\t{1}\n", ActionType, App.objMainUserViewModel.UserEmail));
                HideRITActionButtons();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnRITActionButtonClickEvent " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Moves the action bar below the screen and hides it.
        /// </summary>
        void HideActionButtons()
        {
            foreach (CCNode control in new CCNode[] { btnFold, btnCheck, btnCall, btnRaise, btnBet, btnAllIN, btn1X, btn2X, btnPot, bettingBar })
                HideControl(control);
            IsShowBettingBar = false;
            IsHideBetBar = false;
        }

        void HidePrePlay()
        {
            foreach (CCNode control in new CCNode[] { btnFoldR, btnCheckR, btnCallR })
                HideControl(control);
        }

        /// <summary>
        /// Moves the run-it-twice prompt below the screen; it stays visible, as RUNITTWICEALLOW only moves it back up.
        /// </summary>
        void HideRITActionButtons()
        {
            foreach (CCNode control in new CCNode[] { btnRuntwiceAccept, lblRunItTwice, btnRuntwiceReject })
            {
                HideControl(control);
                if (control != null) control.Visible = true;
            }
        }

        void HideControl(CCNode control)
        {
            if (control == null)
                return;
            control.StopAllActions();
            control.PositionY = -100f;
            if (control is CCActionButton || control is CCControlSlider)
                control.Visible = false;
        }

        /// <summary>
        /// The turn timer's warning five seconds before the end, and its end.
        /// </summary>
        void CheekSound()
        {
            AnimationCLS.PlaySoundEffect("Actionend");
        }

        void EndCheekSound()
        {
            AnimationCLS.PlaySoundEffect("EndTurn");
        }

        /// <summary>
        /// Where a seat's bet chips stand; pots move there when the seat wins them.
        /// </summary>
        CCPoint GetChipLocation(int seatNo)
        {
            return playerChipCoordinate.ContainsKey(seatNo) ? playerChipCoordinate[seatNo] : mainPot.Position;
        }

        void SetDeafultChipLocation()
        {
            CCPokerChip[] chips = { playerChip1, playerChip2, playerChip3, playerChip4, playerChip5, playerChip6, playerChip7, playerChip8, playerChip9 };
            for (int seat = 1; seat <= chips.Length; seat++)
            {
                if (playerChipCoordinate.ContainsKey(seat))
                    chips[seat - 1].Position = playerChipCoordinate[seat];
            }
        }

        // The card back for a seat appears at the deal point before it flies to the seat.
        void bckCard1Animation() => ShowDealCard(bckCard1);
        void bckCard2Animation() => ShowDealCard(bckCard2);
        void bckCard3Animation() => ShowDealCard(bckCard3);
        void bckCard4Animation() => ShowDealCard(bckCard4);
        void bckCard5Animation() => ShowDealCard(bckCard5);
        void bckCard6Animation() => ShowDealCard(bckCard6);
        void bckCard7Animation() => ShowDealCard(bckCard7);
        void bckCard8Animation() => ShowDealCard(bckCard8);
        void bckCard9Animation() => ShowDealCard(bckCard9);

        void ShowDealCard(CCSprite card)
        {
            card.Position = new CCPoint(350f, 700f);
            card.Visible = true;
        }

        /// <summary>
        /// Clears the table for the next hand (RESTART, CLEARINSTANCE, and 8 s after WINNER): the
        /// board, the win marks, the pots and the hand's flags.
        /// </summary>
        void ClearTable()
        {
            try
            {
                foreach (CCSprite card in new[] { TableCard1, TableCard2, TableCard3, TableCard4, TableCard5, TableWinCard1, TableWinCard2, TableWinCard3, TableWinCard4, TableWinCard5 })
                {
                    card.StopAllActions();
                    card.Visible = false;
                    card.UserObject = -1;
                    card.PositionY = 820;
                }
                if (IsRITTable)
                {
                    foreach (CCSprite card in new[] { TableRITCard1, TableRITCard2, TableRITCard3, TableRITCard4, TableRITCard5 })
                    {
                        card.StopAllActions();
                        card.Visible = false;
                        card.UserObject = -1;
                        card.PositionY = 700;
                    }
                    foreach (CCSprite card in new[] { TableWinRITCard1, TableWinRITCard2, TableWinRITCard3, TableWinRITCard4, TableWinRITCard5 })
                    {
                        card.StopAllActions();
                        card.Visible = false;
                        card.PositionY = 701;
                    }
                    HideRITActionButtons();
                }
                foreach (CCPokerChip pot in new[] { sidePot1, sidePot2, sidePot3, sidePot4, sidePot5, sidePot6, sidePot7, sidePot8 })
                    pot.ChipValue = 0;
                mainPot.ChipValue = 0;
                Array.Clear(sidePotArray, 0, sidePotArray.Length);
                Array.Clear(moveSidePotArray, 0, moveSidePotArray.Length);
                splitPotList.Clear();
                SplitPotCount = 0;
                MainPot = 0;
                currentHandRake = 0;
                IsPreflop = true;
                OpenCardGroup1 = OpenCardGroup2 = false;
                Count = 1;
                tableWinningHHLabel.Visible = false;
                PreplayActionType = "";
                btnFoldR.IsChecked = btnCheckR.IsChecked = btnCallR.IsChecked = false;
                HideActionButtons();
                HidePrePlay();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClearTable " + ex.Message + ex.StackTrace);
            }
        }
    }
}
