/*
 * Drives how one seat at the poker table looks. ChangePlayerControl maps playerCrState onto the
 * visibility and opacity of the seat's backgrounds, avatar, labels and card sprites. SetPlayerCard
 * splits a card string into pairs and hands each slot to ShowPlayerCard, which picks between a
 * face and a back. GetProfileImage fetches an avatar URL that SetImage downloads, masks and
 * applies from a scene action. The IsOmaha flag decides whether slots 3 and 4 are touched, and
 * many methods catch their own exceptions and log them with ModCommon.TraceLog instead of passing
 * them on.
 */
using CocosSharp;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
    {
        /// <summary>
        /// Each case sets nearly every child's Visible flag, so the result mostly does not depend
        /// on the state before. Opacity is only written by SEATED, SITOUT and SEATEDWITHCARDS. A
        /// playerCrState value with no case here leaves every sprite as it was.
        /// </summary>
        private void ChangePlayerControl()
        {
            try
            {
                switch (playerCrState)
                {
                    case PlayerState.HIDE:
                        {
                            this.Visible = false;
                        }
                        break;
                    // The empty-seat look shows only the SeatHere marker. The name and chip labels
                    // are hidden too, so stale text from a player who left is not shown.
                    case PlayerState.AVIALABLETOSEAT:
                        {
                            this.Visible = true;
                            BackGround.Visible = false;
                            BackGround2.Visible = false;
                            PlayerAvatar.Visible = false;
                            SeatHere.Visible = true;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;

                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            // Slots 3 and 4 are only written when IsOmaha is true. In a two-card
                            // game they keep whatever visibility they already had.
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = false;
                            lblplayerCredit.Visible = false;
                            // Every case that leaves the node visible clears HandStrength, so no
                            // hand description carries over to the next occupant or hand.
                            HandStrength = "";

                        }
                        break;

                    // OCCUPIED does not reset opacity, so a seat dimmed by SITOUT stays dimmed if
                    // it goes straight to this state.
                    case PlayerState.OCCUPIED:
                        {
                            // Shows the name, chips, backgrounds and avatar with all cards hidden,
                            // but does not set opacity.
                            this.Visible = true;
                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;

                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";

                        }
                        break;

                    // Differs from AVIALABLETOSEAT only in hiding SeatHere. The node stays
                    // visible, but none of the children listed here are shown, so the seat cannot
                    // be picked.
                    case PlayerState.RESERVED:
                        {
                            this.Visible = true;
                            BackGround.Visible = false;
                            BackGround2.Visible = false;
                            PlayerAvatar.Visible = false;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = false;
                            lblplayerCredit.Visible = false;
                            HandStrength = "";
                        }
                        break;

                    // SEATED and SEATEDWITHCARDS put opacity back to 255. This undoes the 160
                    // dimming that SITOUT applies, which would otherwise stay on after the player
                    // comes back.
                    case PlayerState.SEATED:
                        {
                            // Opacity is reset before visibility is set, so a seat coming back
                            // from SITOUT reappears at full strength in the same call.
                            this.Visible = true;
                            lblplayerName.Opacity = 255;
                            lblplayerCredit.Opacity = 255;
                            BackGround.Opacity = 255;
                            BackGround2.Opacity = 255;
                            PlayerAvatar.Opacity = 255;

                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";
                        }
                        break;

                    // Sit-out dims the name, chips, backgrounds and avatar to 160 of 255 and shows
                    // the sit-out marker. It also hides all cards.
                    case PlayerState.SITOUT:
                        {
                            // The avatar, backgrounds and labels stay visible so the player can
                            // still be seen while the seat is dimmed.
                            this.Visible = true;
                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = true;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            lblplayerName.Opacity = 160;
                            lblplayerCredit.Opacity = 160;
                            BackGround.Opacity = 160;
                            BackGround2.Opacity = 160;
                            PlayerAvatar.Opacity = 160;
                            HandStrength = "";
                        }
                        break;

                    // This branch leaves every card sprite alone. Callers set up the card faces
                    // and backs before moving to this state, and calling this method afterward
                    // keeps them.
                    case PlayerState.SEATEDWITHCARDS:
                        {
                            // Every sprite that is not a card is set the same way as in SEATED,
                            // including the opacity reset to 255.
                            this.Visible = true;
                            lblplayerName.Opacity = 255;
                            lblplayerCredit.Opacity = 255;
                            BackGround.Opacity = 255;
                            BackGround2.Opacity = 255;
                            PlayerAvatar.Opacity = 255;

                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";
                        }
                        break;

                    // Hides the whole node, the same as HIDE.
                    case PlayerState.NOTAVIALABLETOSEAT:
                        {
                            this.Visible = false;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // The log gets the message and the stack trace. Children already changed before
                // the exception keep their new values, and the rest are left as they were.
                ModCommon.TraceLog("Error PokerPlayer ChangePlayerControl " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        /// <summary>
        /// Has no body, so calling it has no effect.
        /// </summary>
        private void CalloutCompletd()
        {

        }

        /// <summary>
        /// Draws the mask and then the image into a new render texture, and returns a sprite built
        /// on that texture. The position, anchor point and blend function of both nodes are saved
        /// first and written back afterward, so callers get the nodes back with the settings they
        /// had.
        /// </summary>
        public static CCSprite CreateMaskedSprite(CCSprite image, CCDrawNode mask)
        {
            // The _image locals hold the mask's settings and the _sprite locals hold the image's
            // settings. Each is written back to the node it came from after End.
            var _imagePosition = mask.Position;
            var _imageAnchorPoint = mask.AnchorPoint;
            var _imageBlendFunc = mask.BlendFunc;

            var _spritePosition = image.Position;
            var _spriteAnchorPoint = image.AnchorPoint;
            var _spriteBlendFunc = image.BlendFunc;

            // Both nodes are moved to the lower-left origin so they line up with the render
            // texture's own origin while it is drawn.
            mask.Position = CCPoint.Zero;
            mask.AnchorPoint = CCPoint.AnchorLowerLeft;
            // ONE/ZERO makes the mask overwrite the render texture outright, so its alpha becomes
            // the destination alpha.
            mask.BlendFunc = new CCBlendFunc(CCOGLES.GL_ONE, CCOGLES.GL_ZERO);

            image.Position = CCPoint.Zero;
            image.AnchorPoint = CCPoint.AnchorLowerLeft;
            // DST_ALPHA/ZERO multiplies each image pixel by the mask alpha already in the texture.
            // Where the mask is clear the result is clear. This only works if the mask is visited
            // before the image.
            image.BlendFunc = new CCBlendFunc(CCOGLES.GL_DST_ALPHA, CCOGLES.GL_ZERO);

            // The render texture takes the image's content size and pixel size, so the mask is
            // clipped to the image area.
            var _renderTexture = new CCRenderTexture(image.ContentSize, image.TextureRectInPixels.Size);

            // Between Begin and End, Visit draws into the render texture instead of the screen.
            // The mask has to be visited first so that its alpha is in place for the image's
            // DST_ALPHA blend.
            _renderTexture.Begin();

            mask.Visit();
            image.Visit();

            _renderTexture.End();

            // Restoring the settings after End means the nodes can still be drawn in the scene
            // with their own layout and blending.
            mask.Position = _imagePosition;
            mask.AnchorPoint = _imageAnchorPoint;
            mask.BlendFunc = _imageBlendFunc;

            image.Position = _spritePosition;
            image.AnchorPoint = _spriteAnchorPoint;
            image.BlendFunc = _spriteBlendFunc;

            // Wraps the texture of the render texture's sprite in a new CCSprite, so the result's
            // size comes from the image's content size.
            return new CCSprite(_renderTexture.Sprite.Texture);
        }



        /// <summary>
        /// Puts every face, back and win-highlight sprite at a fixed local offset for all four
        /// slots, whether or not IsOmaha is set. Faces sit at X of -5, 15, 35 and 54, which is
        /// about 20 units apart. Backs cluster around X 55 to 60 and Y 70 to 71, so they overlap as
        /// a stack. Each win card sits one unit left of and below its face, for example (-6,44)
        /// against (-5,45). Exceptions are swallowed without being logged.
        /// </summary>
        void SetDefaultCardPosition()
        {
            try
            {
                PlayerCard1.PositionX = -5;
                PlayerCard1.PositionY = 45;
                PlayerCard2.PositionX = 15;
                PlayerCard2.PositionY = 45;
                PlayerCard3.PositionX = 35;
                PlayerCard3.PositionY = 45;
                PlayerCard4.PositionX = 54;
                PlayerCard4.PositionY = 43;

                PlayerBackCard1.PositionX = 55;
                PlayerBackCard1.PositionY = 70;
                PlayerBackCard2.PositionX = 60;
                PlayerBackCard2.PositionY = 71;
                PlayerBackCard3.PositionX = 56;
                PlayerBackCard3.PositionY = 71;
                PlayerBackCard4.PositionX = 59;
                PlayerBackCard4.PositionY = 71;

                PlayerWinCard1.PositionX = -6;
                PlayerWinCard1.PositionY = 44;
                PlayerWinCard2.PositionX = 14;
                PlayerWinCard2.PositionY = 44;
                PlayerWinCard3.PositionX = 34;
                PlayerWinCard3.PositionY = 43;
                PlayerWinCard4.PositionX = 54;
                PlayerWinCard4.PositionY = 43;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up the player's note in SettingsImplementation.ObjPlayerNote by user id. When the
        /// id is not there, ObjPlayersNote keeps its earlier value and is not cleared, so a
        /// previous occupant's note can remain.
        /// </summary>
        void SetColorNote(long PlayerUserId)
        {
            try
            {

                // ContainsKey is checked before the indexer, so a missing id does not throw
                // KeyNotFoundException.
                if (SettingsImplementation.ObjPlayerNote.ContainsKey(PlayerUserId))
                {
                    ObjPlayersNote = SettingsImplementation.ObjPlayerNote[PlayerUserId];
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetColorNote " + ex.Message.ToString() + ex.StackTrace);
            }

        }
        /// <summary>
        /// Takes space-separated integers, for example "12 40" for two cards or "12 40 7 33" for
        /// Omaha. The whole call is skipped when the first token contains "-1" as a substring,
        /// which matches "-1" and also tokens like "-15". Faces are only shown when MySeatNo is
        /// greater than 0; otherwise each slot shows its back. A missing or non-numeric token
        /// throws and is logged. Slots updated before that point keep their change. With IsOmaha
        /// and "12 40", slots 1 and 2 are set, then card[2] throws.
        /// </summary>
        public void SetPlayerCard(string PlayerCards)
        {
            try
            {
                var card = PlayerCards.Split(' ');
                if (!card[0].Contains("-1"))
                {
                    // Slot 1 must run before slot 2. Slot 1 first clears the opacity of both the
                    // first and second faces and backs, and slot 2 then sets its own. Slot 1 reads
                    // only card[0] and slot 2 only card[1], even though both get the pair.
                    ShowPlayerCard(1, Convert.ToInt32(card[0]), Convert.ToInt32(card[1]), MySeatNo > 0 ? true : false);
                    ShowPlayerCard(2, Convert.ToInt32(card[0]), Convert.ToInt32(card[1]), MySeatNo > 0 ? true : false);
                    if (IsOmaha)
                    {
                        // Omaha slots reuse the same pairing: slot 3 reads card[2] and slot 4
                        // reads card[3].
                        ShowPlayerCard(3, Convert.ToInt32(card[2]), Convert.ToInt32(card[3]), MySeatNo > 0 ? true : false);
                        ShowPlayerCard(4, Convert.ToInt32(card[2]), Convert.ToInt32(card[3]), MySeatNo > 0 ? true : false);
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer SetPlayerCard " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stops every action on the emoji image before hiding it, so a running animation cannot
        /// change it after it is hidden. EmojiSprite's frames are cleared only when that object
        /// exists. EmojiSpriteImage is used without a null check, and any exception from it is
        /// logged.
        /// </summary>
        public void RemoveEmojiAction()
        {
            try
            {
                EmojiSpriteImage.StopAllActions();
                EmojiSpriteImage.Visible = false;
                if (EmojiSprite != null)
                {
                    EmojiSprite.Frames.Clear();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer RemoveEmojiAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only hides the node. Unlike RemoveEmojiAction, it stops no actions and clears no frames.
        /// </summary>
        public void RemoveOwnEmojiAction()
        {
            try
            {
                OwnEmojiSpriteImage.Visible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer RemoveOwnEmojiAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }



        /// <summary>
        /// i picks the slot from 1 to 4. Slots 1 and 3 read card1, and slots 2 and 4 read card2. A
        /// face is shown only when the value is neither -1 nor -2 and isShowCard is true; otherwise
        /// the slot's back is made fully opaque and visible. Any other value of i changes nothing.
        /// For example, ShowPlayerCard(1, 12, 40, false) sets faces 1 and 2 and backs 1 and 2 to
        /// opacity 0, then shows back 1 at 255.
        /// </summary>
        public void ShowPlayerCard(int i, int card1, int card2, bool isShowCard)
        {
            try
            {
                if (i == 1)
                {
                    // Only slot 1 clears these four sprites. This is why SetPlayerCard calls slot
                    // 1 before slot 2.
                    PlayerBackCard1.Opacity = 0;
                    PlayerBackCard2.Opacity = 0;

                    PlayerCard1.Opacity = 0;
                    PlayerCard2.Opacity = 0;

                    if (card1 != -1 && card1 != -2 && isShowCard)
                    {
                        PlayerCard1.Opacity = 255;
                        PlayerCard1.Visible = true;
                        // The card number is kept in UserObject so the face shown can be read back
                        // from the sprite.
                        PlayerCard1.Texture = ModCommon.GetTexttureCard(card1);
                        PlayerCard1.UserObject = card1;
                        PlayerBackCard1.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard1.Opacity = 255;
                        PlayerBackCard1.Visible = true;
                    }
                }
                else if (i == 2)
                {
                    // In the back branch, slots 2 to 4 write no face opacity. Slot 2's face is
                    // cleared only by the slot 1 call that comes before it.
                    if (card2 != -1 && card2 != -2 && isShowCard)
                    {
                        PlayerCard2.Texture = ModCommon.GetTexttureCard(card2);
                        PlayerCard2.UserObject = card2;
                        PlayerCard2.Visible = true;
                        PlayerCard2.Opacity = 255;
                        PlayerBackCard2.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard2.Opacity = 255;
                        PlayerBackCard2.Visible = true;
                    }
                }
                else if (i == 3)
                {
                    // The face branches hide the back by opacity only. Its Visible flag stays as
                    // it was, so a later opacity change can show it again.
                    if (card1 != -1 && card1 != -2 && isShowCard)
                    {
                        PlayerCard3.Texture = ModCommon.GetTexttureCard(card1);
                        PlayerCard3.UserObject = card1;
                        PlayerCard3.Visible = true;
                        PlayerCard3.Opacity = 255;
                        PlayerBackCard3.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard3.Opacity = 255;
                        PlayerBackCard3.Visible = true;
                    }
                }
                else if (i == 4)
                {
                    if (card2 != -1 && card2 != -2 && isShowCard)
                    {
                        PlayerCard4.Texture = ModCommon.GetTexttureCard(card2);
                        PlayerCard4.UserObject = card2;
                        PlayerCard4.Visible = true;
                        PlayerCard4.Opacity = 255;
                        PlayerBackCard4.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard4.Opacity = 255;
                        PlayerBackCard4.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer ShowPlayerCard " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        /// <summary>
        /// Sets IsSetAvatar to true before the request, so the flag is set even if the call fails.
        /// It posts a CommonFilter with the skin id and the PlayerId field to "GetProfileImage2",
        /// and passes the ImageSource of the parsed ProfileImage to SetImage. Because the method is
        /// async void, callers cannot await it, and its errors are logged here instead of being
        /// passed on.
        /// </summary>
        private async void GetProfileImage(int UserId)
        {
            try
            {
                IsSetAvatar = true;
                CommonFilter objboard = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = PlayerId
                };
                var commandvalues = await WebServiceCall.GetDataFromAPI("GetProfileImage2", objboard);
                var objProfileImage = JsonConvert.DeserializeObject<ProfileImage>(commandvalues);
                // A response that deserializes to null leaves the avatar unchanged.
                if (objProfileImage != null)
                {
                    SetImage(objProfileImage.ImageSource);
                }
            }
            catch (Exception)
            {
                ModCommon.TraceLog("Error PokerPlayer-SetPlayerAvatar");
            }
        }
        /// <summary>
        /// A null, empty or whitespace ImageData is ignored and the current avatar stays. Otherwise
        /// the work is queued on the avatar node, and this method returns before the image is
        /// fetched.
        /// </summary>
        public void SetImage(string ImageData)
        {
            try
            {

                if (!string.IsNullOrWhiteSpace(ImageData))
                {
                    try
                    {
                        bool IsSet = false;
                        // The download and masking run inside a CCCallFunc on the avatar node, so
                        // the texture is replaced from the scene's action update. IsSet makes the
                        // body apply at most once.
                        PlayerAvatar.RunActionAsync(
                            new CCCallFunc(() =>
                            {
                                if (!IsSet)
                                {
                                    try
                                    {
                                        // A string that is not a valid absolute URI makes the Uri
                                        // constructor throw inside this try. That sends the avatar
                                        // to the "Avatar_icon" fallback instead of escaping the
                                        // action.
                                        var client = new System.Net.Http.HttpClient();
                                        // .Result waits for the whole download before the texture is
                                        // built, and the stream is disposed after use.
                                        var stream = new System.IO.MemoryStream(client.GetByteArrayAsync(new Uri(ImageData)).Result);
                                        // The downloaded bytes are turned into a texture, then
                                        // clipped by AnimationCLS.avatraMASK through
                                        // CCMaskedSprite. Only the resulting texture is kept on
                                        // the avatar.
                                        PlayerAvatar.Texture = new CCMaskedSprite(new CCTexture2D(stream)
                                                    , AnimationCLS.avatraMASK)
                                                    .Texture;
                                        IsSet = true;
                                        stream.Dispose();
                                        stream = null;
                                    }
                                    catch (Exception)
                                    {
                                        // A download that fails here, in the scene's update, shows
                                        // the cached "Avatar_icon" texture too.
                                        PlayerAvatar.Texture = CCTextureCache.SharedTextureCache["Avatar_icon"];
                                    }
                                }
                            }));
                    }
                    catch (Exception)
                    {
                        // Falls back to the cached "Avatar_icon" texture when setting up the
                        // download throws.
                        PlayerAvatar.RunActionAsync(
                            new CCCallFunc(() =>
                            {
                                PlayerAvatar.Texture = CCTextureCache.SharedTextureCache["Avatar_icon"];
                            }));
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer SetImage " + ex.Message.ToString() + ex.StackTrace);
            }

        }


        /// <summary>
        /// Waits 0.5 seconds and then 3 seconds, 3.5 seconds in all, and then completes. An
        /// exception during the delays is logged.
        /// </summary>
        async Task ShowChatMsg()
        {
            try
            {
                await System.Threading.Tasks.Task.Delay(500);
                await System.Threading.Tasks.Task.Delay(3000);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ShowChatMsg " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        /// <summary>
        /// Shows ExtraTime and wobbles it without end. One cycle rotates to (-20,-30) in 0.05
        /// seconds, to (20,30) in 0.08 seconds, back to 0 in 0.04 seconds, then pauses 0.5 seconds,
        /// for 0.67 seconds per cycle. Calling this again without StopExtraTimeAnimation adds a
        /// second repeating action to the same node. TimerAnimSeq keeps a reference to the
        /// sequence.
        /// </summary>
        public void ExtraTimeAnimation()
        {
            try
            {
                ExtraTime.Visible = true;

                TimerAnimSeq = new CCSequence(
                    new CCRotateTo(0.05f, -20, -30),
                    new CCRotateTo(0.08f, 20, 30),
                    new CCRotateTo(0.04f, 00, 00),
                    new CCDelayTime(0.5f));
                ExtraTime.RunActionAsync(new CCRepeatForever(TimerAnimSeq));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ExtraTimeAnimation " + ex.Message.ToString() + ex.StackTrace);
            }

        }

        /// <summary>
        /// Hides ExtraTime, and it stays hidden until ExtraTimeAnimation runs again.
        /// </summary>
        public void StopExtraTimeAnimation()
        {
            try
            {
                ExtraTime.Visible = false;
                // The actions are stopped before the rotation is reset to 0, so the repeat cannot
                // tilt the icon again after it is hidden.
                ExtraTime.StopAllActions();
                // A CCRotateTo with zero duration puts both rotation angles back to 0, so the next
                // ExtraTimeAnimation starts from upright.
                ExtraTime.RunActions(new CCRotateTo(00, 00, 00));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error StopExtraTimeAnimation " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        void BrokenGlass()
        {
            // A 250-particle burst at (65,60) that removes itself when done. StartSize is assigned
            // twice, and the later 0.6 is the value that takes effect.
            CCParticleExplosion fire = new CCParticleExplosion(new CCPoint(65, 60));
            fire.TotalParticles = 250;
            fire.StartSize = 1f;
            fire.StartSize = 0.6f;
            fire.EndSize = 1f;
            fire.EndSizeVar = 0.6f;
            fire.PositionVar = new CCPoint(2, 0);
            fire.Life = 2f;
            fire.LifeVar = 0.1f;
            fire.Gravity = new CCPoint(3, 0);
            fire.AutoRemoveOnFinish = true;
            // The emitter is added as a child at z-order 0, so (65,60) is relative to this seat
            // and not to the scene. Gravity (3,0) pushes the particles toward positive X, and
            // PositionVar spreads their start only along X.
            AddChild(fire, 0);
        }
    }
}
