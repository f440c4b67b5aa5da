/*
 * Drives the per-seat visual effects of a poker player node: an animated emoji sent by another
 * player, a static emoji the player sent, a turn countdown bar, a chat label pop-up and the
 * lifting of winning hole cards. Each method builds CocosSharp actions and runs them on sprites
 * and labels held by this partial class. Errors are written to ModCommon.TraceLog, except in
 * ShowCloseChat, which ignores them. The emoji paths clear any current emoji before showing a new
 * one and queue the same removal at the end of their action chain, so a new emoji replaces the one
 * still playing. None of the async methods awaits anything, so each returns once its actions are
 * scheduled.
 */
using System;
using System.Threading.Tasks;
using CocosSharp;
using System.Diagnostics;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
    {
		public async Task PlayEmoji(string EmojiAction, bool isOwnEmoji)
        {
			try
			{
                // Emoji from another player play as a frame animation; the player's own emoji
                // shows one still texture.
                if (!isOwnEmoji)
                {
                    RemoveEmojiAction();

                    EmojiSpriteImage.Visible = true;
                    EmojiSprite = null;
                    EmojiSprite = AnimationCLS.GetEmojiSpriteSheet(EmojiAction);
                    if (EmojiSprite != null)
                    {

                        // Only frames whose texture file name ends in .png are used. If none
                        // match, PRunes[0] below throws, and the catch logs it.
                        var PRunes = EmojiSprite.Frames.FindAll(x => x.TextureFilename.EndsWith(".png"));
                        CCAnimation tempanim = new CCAnimation(PRunes, 0.04f);
                        // More frames get a shorter delay per frame, which keeps one pass fairly
                        // short. For example, 60 frames falls in the over-50 band at 0.045 s,
                        // about 2.7 s per pass, and 130 frames at 0.012 s takes about 1.6 s.
                        if (PRunes.Count > 120)
                        {
                            tempanim.DelayPerUnit = 0.012f;
                        }
                        else if (PRunes.Count > 110)
                        {
                            tempanim.DelayPerUnit = 0.035f;
                        }
                        else if (PRunes.Count > 50)
                        {
                            tempanim.DelayPerUnit = 0.045f;
                        }
                        else if (PRunes.Count > 30)
                        {
                            tempanim.DelayPerUnit = 0.07f;
                        }
                        else if (PRunes.Count > 20)
                        {
                            tempanim.DelayPerUnit = 0.08f;
                        }
                        else if (PRunes.Count > 10)
                        {
                            tempanim.DelayPerUnit = 0.09f;
                        }
                        else if (PRunes.Count > 5)
                        {
                            tempanim.DelayPerUnit = 0.15f;
                        }
                        else
                        {
                            tempanim.DelayPerUnit = 0.16f;
                        }

                        // The sprite keeps the last frame when the animation ends instead of going
                        // back to the first one.
                        tempanim.RestoreOriginalFrame = false;

                        // The first frame is shown at once, before the animation starts.
                        EmojiSpriteImage.Texture = PRunes[0].Texture;
                        // RepeatDelay is passed to CCRepeat as the number of passes: 2 by default,
                        // 1 for the names listed below and 3 for dollar and flower.
                        uint RepeatDelay = 2;

                        // The scale is chosen per emoji name, and names not listed get 0.3.
                        if (EmojiAction == "kiss" || EmojiAction == "ghost" || EmojiAction == "water" || EmojiAction == "bomb" || EmojiAction == "cock" || EmojiAction == "tomato" || EmojiAction == "rose" || EmojiAction == "rose1" || EmojiAction == "knife")
                        {
                            EmojiSpriteImage.Scale = 0.8f;
                        }
                        else if (EmojiAction == "dog")
                        {
                            EmojiSpriteImage.Scale = 0.6f;
                        }
                        else if (EmojiAction == "dollar" || EmojiAction == "flower")
                        {
                            EmojiSpriteImage.Scale = 0.2f;
                        }
                        else
                        {
                            EmojiSpriteImage.Scale = 0.3f;
                        }

                        if (EmojiAction == "kiss" || EmojiAction == "knife" || EmojiAction == "ghost" || EmojiAction == "dog" || EmojiAction == "tomato" || EmojiAction == "bomb" || EmojiAction == "water")
                        {
                            RepeatDelay = 1;
                        }

                        if (EmojiAction == "dollar" || EmojiAction == "flower")
                        {
                            RepeatDelay = 3;
                        }
                        EmojiSpriteImage.IsAntialiased = true;
                        // NonPremultiplied blending draws textures whose colours are not
                        // multiplied by alpha.
                        EmojiSpriteImage.BlendFunc = CCBlendFunc.NonPremultiplied;

                        // The animation repeats, then holds for 0.5 s, then is removed. For 60
                        // frames with two passes, that is about 5.4 s plus 0.5 s.
                        EmojiSpriteImage.RunActions(new CCRepeat(new CCAnimate(tempanim),RepeatDelay),
                                                    new CCDelayTime(0.5f), new CCCallFunc(() =>
                                                           {
                                                               RemoveEmojiAction();
                                                           }));
                    }
                }
                else
                {
                    // The own emoji is a single 100x100 texture placed 40 units above the node
                    // origin and removed after 8 s. If the sprite sheet lookup returns null,
                    // reading .Texture throws and the catch logs it.
                    RemoveOwnEmojiAction();

                    OwnEmojiSpriteImage.Visible = true;
                    OwnEmojiSpriteImage.Position = new CCPoint(0, 40);
                    OwnEmojiSpriteImage.ContentSize = new CCSize(100, 100);

                    OwnEmojiSpriteImage.Texture = AnimationCLS.GetOwnEmojiSpriteSheet(EmojiAction).Texture;

                    OwnEmojiSpriteImage.IsAntialiased = true;
                    OwnEmojiSpriteImage.BlendFunc = CCBlendFunc.NonPremultiplied;
                    OwnEmojiSpriteImage.Scale = 1f;

                    OwnEmojiSpriteImage.RunActions(new CCDelayTime(8f), new CCCallFunc(() =>
                                       {
                                           RemoveOwnEmojiAction();
                                       }));

                }
            }
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PokerPlayer PlayEmoji " + ex.Message.ToString() + ex.StackTrace);
			}
			
              
        }


        /// <summary>
        /// time is in milliseconds. When isHide is true, the bar is shown and filled from 0 to 100
        /// percent over time/1000 seconds, so 15000 fills it in 15 s. When false, the bar is reset
        /// to 0 and hidden. StopAllActions runs first so that an earlier countdown cannot keep
        /// filling the bar.
        /// </summary>
        public async Task StartProgressBar(long time, bool isHide)
        {
			try
			{
                PlayerProgressBar.StopAllActions();
                if (isHide)
                {
                    CCProgressFromTo ActionSpriteProgress =
                            new CCProgressFromTo(
                                time / 1000.0f,
                                0f,
                                100f
                            );

                    PlayerProgressBar.Visible = true;

                    // The returned task is not awaited, so the method returns while the bar is
                    // still filling.
                    PlayerProgressBar.RunActionsAsync(ActionSpriteProgress);
                }
                else
                {
                    PlayerProgressBar.Percentage = 0;
                    PlayerProgressBar.Visible = false;
                }
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PokerPlayer StartProgressBar " + ex.Message.ToString() + ex.StackTrace);
			}
        }

        /// <summary>
        /// The chat label pops to full size at once, stays for 4 s, then shrinks to zero over 1 s.
        /// </summary>
        async Task ShowCloseChat()
        {
			try
			{
                CCSequence seq = new CCSequence(new CCFiniteTimeAction[]{
                        new CCScaleTo(0f,1f),
                        new CCDelayTime(4f),
                        new CCScaleTo(1f,0f)
                    });

                lblChatMsg.RunActionAsync(seq);
			}
            catch (Exception)
			{
			}           
        }

        /// <summary>
        /// cmdArray[2] holds space-separated card numbers, and each is compared with the number
        /// stored in the UserObject of each hole card. A match shows that card's win overlay and
        /// moves the card and the overlay up 10 units over 0.4 s. Because of the else-if, a number
        /// can match at most one of cards 1 and 2, and cards 3 and 4 are checked only when IsOmaha
        /// is true.
        /// </summary>
        public async void SetWinningCards(string[] cmdArray)
        {
			try
			{
                foreach (var aa in cmdArray[2].Trim().Split(' '))
                {
                    // A token that is not a number, including the empty token left by doubled
                    // spaces, throws FormatException. The catch logs it, and the remaining tokens
                    // are skipped.
                    int cardNumber = Convert.ToInt32(aa);

                    // Convert.ToInt32 returns 0 for a null UserObject, so a card with no stored
                    // number matches card number 0.
                    if (Convert.ToInt32(PlayerCard1.UserObject) == cardNumber)
                    {
                        PlayerWinCard1.Visible = true;
                        PlayerWinCard1.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerWinCard1.PositionX, PlayerWinCard1.PositionY + 10)));
                        PlayerCard1.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerCard1.PositionX, PlayerCard1.PositionY + 10)));
                    }

                    else if (Convert.ToInt32(PlayerCard2.UserObject) == cardNumber)
                    {
                        PlayerWinCard2.Visible = true;
                        PlayerWinCard2.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerWinCard2.PositionX, PlayerWinCard2.PositionY + 10)));
                        PlayerCard2.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerCard2.PositionX, PlayerCard2.PositionY + 10)));
                    }
                    if (IsOmaha)
                    {
                        if (Convert.ToInt32(PlayerCard3.UserObject) == cardNumber)
                        {
                            PlayerWinCard3.Visible = true;
                            PlayerWinCard3.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerWinCard3.PositionX, PlayerWinCard3.PositionY + 10)));
                            PlayerCard3.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerCard3.PositionX, PlayerCard3.PositionY + 10)));
                        }
                        else if (Convert.ToInt32(PlayerCard4.UserObject) == cardNumber)
                        {
                            PlayerWinCard4.Visible = true;
                            PlayerWinCard4.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerWinCard4.PositionX, PlayerWinCard4.PositionY + 10)));
                            PlayerCard4.RunActions(new CCMoveTo(0.4f, new CCPoint(PlayerCard4.PositionX, PlayerCard4.PositionY + 10)));
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PokerPlayer SetWinningCards " + ex.Message.ToString() + ex.StackTrace);
			}           
        }
    }
}
