/*
 * Draws and drives one seat at a poker table as a CocosSharp node: avatar, frame, name and credit
 * plate, a progress bar, face-down and face-up cards (two or four, chosen by the constructor
 * flag), hand-strength and chat labels, action tags and emoji sprites. The constructor builds
 * every child once, then registers a touch listener, then scales the whole node by the app's
 * display factors. Several property setters write straight into child labels or call further
 * routines of this class, so they must not run before CreatePlayerControl has built the labels. A
 * touch on the seat-marker sprite is classified in OnTouchBegan as a seat request or an emoji
 * action and stored in ActionType. On release, OnTouchEnded hands that value to the Triggered
 * event together with SeatPosition.
 */
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using CocosSharp;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable
{
    internal partial class PokerPlayer : CCNode
    {
        /// <summary>
        /// Child sprites shared by the layout code and the state routines; each is created once in
        /// CreatePlayerControl and kept for the node's lifetime.
        /// </summary>
        private CCSprite BackGround, BackGround2, PlayerAvatar, SeatHere, PlayerCallout, PlayerSitout, ExtraTime;
        private CCSequence TimerAnimSeq;
        /// <summary>
        /// The only card sprite exposed outside the class; in both layouts it is the leftmost
        /// face-up card at x = -5.
        /// </summary>
        public CCSprite PlayerCard1;
        /// <summary>
        /// The third and fourth face, highlight and back sprites are created only in the four-card
        /// layout; in the two-card layout they stay null.
        /// </summary>
        private CCSprite PlayerCard2, PlayerCard3, PlayerCard4, PlayerWinCard1, PlayerWinCard2, PlayerWinCard3, PlayerWinCard4, PlayerBackCard1, PlayerBackCard2, PlayerBackCard3, PlayerBackCard4;
        /// <summary>
        /// Timer drawn over the name plate; it starts at 0 percent and fills left to right.
        /// </summary>
        private CCProgressTimer PlayerProgressBar;
        private CCLabel lblplayerName, lblplayerCredit, lblHH;
        private CCSprite EmojiSpriteImage, OwnEmojiSpriteImage;
        private CCSpriteSheet EmojiSprite;
        /// <summary>
        /// Backing value for PlayerCurrentState; assign through the property so the state routine
        /// runs.
        /// </summary>
        private PlayerState playerCrState;
        private CCLabel lblChatMsg;
        /// <summary>
        /// Raw credit value; only the label holds the formatted text.
        /// </summary>
        private double playercredit;
        private string playername;
        private bool isdealer;
        private bool isAuthorization;
        private string calloutText;
        private int seatposition;
        private int myseatno;
        private bool isOmaha;
        private bool isTourney;
        private string handstrength;
        private string _PlayerMessage;
        private object playeravatar;
        private int playerid;
        private string _IsCelebrity;
        private string _PlayerReEntryCount;
        private string _IsBountyPlayer;
        private bool _IsShowBountyIcon;
        private string _BountyDesc;
        private string _BountyType;
        private double _BountyAmount;
        private string _PlayerVIPLevel;
        /// <summary>
        /// A Xamarin.Forms Color, not a CocosSharp colour, so it cannot be assigned to a node's
        /// Color directly.
        /// </summary>
        private Color _PlayerColorNote;
        private string playerImageURL;
        private bool Issetavatar;
        private int _PlayerEmojiCount;
        private int _PlayerTimeBankCount;
        private PlayerNoteDetails ObjPlayersNote = new PlayerNoteDetails();

        /// <summary>
        /// Every assignment calls ChangePlayerControl, even when the new state equals the current
        /// one, so re-setting a state re-applies it.
        /// </summary>
        public PlayerState PlayerCurrentState
        {
            get { return playerCrState; }
            set
            {
                playerCrState = value;
                ChangePlayerControl();
            }
        }

        public double PlayerCredit
        {
            get { return playercredit; }
            set
            {
                playercredit = value;

                lblplayerCredit.Text = ModCommon.ToKMB(Convert.ToDouble(playercredit));
            }
        }

        /// <summary>
        /// The chained assignment stores the name and puts the same string on the label, including
        /// null or empty.
        /// </summary>
        public string PlayerName
        {
            get { return playername; }
            set
            {
                lblplayerName.Text = playername = value; 
            }
        }

        /// <summary>
        /// Plain flag: setting it changes nothing on screen by itself.
        /// </summary>
        public bool IsDealer
        {
            get { return isdealer; }
            set
            {
                isdealer = value;
            }
        }

        public bool IsAuthorization
        {
            get { return isAuthorization; }
            set
            {
                isAuthorization = value;
            }
        }

        /// <summary>
        /// Every assignment, including null or a repeat of the same text, runs AnimateCallout with
        /// the new value.
        /// </summary>
        public string CallouText
        {
            get { return calloutText; }
            set
            {
                calloutText = value;
                AnimateCallout(calloutText);
            }
        }

        public int SeatPosition
        {
            get { return seatposition; }
            set { seatposition = value; }
        }

        public int MySeatNo
        {
            get { return myseatno; }
            set { myseatno = value; }
        }

        public bool IsOmaha
        {
            get { return isOmaha; }
            set { isOmaha = value; }
        }

        public bool IsTourney
        {
            get { return isTourney; }
            set { isTourney = value; }
        }

        /// <summary>
        /// Null, empty or whitespace-only text hides the label and returns before the text is
        /// changed, so the hidden label keeps its old text. For example, "  " hides it, while "Two
        /// Pair" is written and shown.
        /// </summary>
        public string HandStrength
        {
            get { return handstrength; }
            set
            {
                handstrength = value;

                if (string.IsNullOrWhiteSpace(handstrength))
                {
                    lblHH.Visible = false;
                    return;
                }

                lblHH.Text = handstrength;
                lblHH.Visible = true;
            }
        }

        /// <summary>
        /// Raised from OnTouchEnded with this node, SeatPosition and the ActionType gathered in
        /// OnTouchBegan.
        /// </summary>
        public event TriggeredHandler Triggered;
        /// <summary>
        /// Holds "SEATONTABLE", "EMOJIBOX" or empty. OnTouchBegan sets it and OnTouchEnded clears
        /// it after raising Triggered.
        /// </summary>
        private string ActionType = string.Empty;
        /// <summary>
        /// Writes the text to the chat label, which starts at scale 0, and then calls ShowChatMsg.
        /// </summary>
        public string PlayerMessage
        {
            get { return _PlayerMessage; }
            set
            {
                lblChatMsg.Text = _PlayerMessage = value;
                ShowChatMsg();
            }
        }

        /// <summary>
        /// Keeps whatever object the caller assigns; the setter does not touch the avatar sprite.
        /// </summary>
        public object PlayerAvatarByte
        {
            get { return playeravatar; }
            set
            {
                playeravatar = value;
            }
        }

        public int PlayerId
        {
            get { return playerid; }
            set { playerid = value; }
        }

        /// <summary>
        /// This property and those below are plain stored values; setting them does not redraw
        /// anything.
        /// </summary>
        public string IsCelebrity
        {
            get { return _IsCelebrity; }
            set { _IsCelebrity = value; }
        }

        public string PlayerReEntryCount
        {
            get { return _PlayerReEntryCount; }
            set { _PlayerReEntryCount = value; }
        }

        public string IsBountyPlayer
        {
            get { return _IsBountyPlayer; }
            set { _IsBountyPlayer = value; }
        }

        public bool IsShowBountyIcon
        {
            get { return _IsShowBountyIcon; }
            set { _IsShowBountyIcon = value; }
        }

        public string BountyDesc
        {
            get { return _BountyDesc; }
            set { _BountyDesc = value; }
        }

        public string BountyType
        {
            get { return _BountyType; }
            set { _BountyType = value; }
        }

        public double BountyAmount
        {
            get { return _BountyAmount; }
            set { _BountyAmount = value; }
        }

        public string PlayerVIPLevel
        {
            get { return _PlayerVIPLevel; }
            set { _PlayerVIPLevel = value; }
        }

        public Color PlayerColorNote
        {
            get { return _PlayerColorNote; }
            set { _PlayerColorNote = value; }
        }

        public string PlayerImageURL
        {
            get { return playerImageURL; }
            set
            {
                this.playerImageURL = value;
            }
        }

        public bool IsSetAvatar
        {
            get { return Issetavatar; }
            set
            {
                Issetavatar = value;
            }
        }

        public int PlayerEmojiCount
        {
            get { return _PlayerEmojiCount; }
            set { _PlayerEmojiCount = value; }
        }

        public int PlayerTimeBankCount
        {
            get { return _PlayerTimeBankCount; }
            set { _PlayerTimeBankCount = value; }
        }

        /// <summary>
        /// IsOmaha must be assigned before CreatePlayerControl, because it chooses between the two-
        /// and four-card layouts. Scale is applied last to the whole node, so every child position
        /// below is in unscaled units and is multiplied by App.DisplayScaleX and App.DisplayScaleY
        /// on screen.
        /// </summary>
        public PokerPlayer(bool isOmaha)
        {
            IsOmaha = isOmaha;
            
            CreatePlayerControl();
            AttachListener();
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;
        }

        /// <summary>
        /// Children with the same z-order are drawn in the order they are added, so the order of
        /// AddChild calls below fixes the stacking. The frame covers the avatar, the name plate
        /// covers the marker and frame, the cards cover the plate, and the progress bar, added
        /// after the labels, draws over them.
        /// </summary>
        private void CreatePlayerControl()
        {
            // Bottom-left anchored at (5, 39) at 85 by 85. The frame shadow uses the same
            // rectangle and is added after it, so the frame is drawn on top.
            PlayerAvatar = new CCSprite(CCTextureCache.SharedTextureCache["Avatar_icon"])
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(5, 39),
                ContentSize = new CCSize(85, 85),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(PlayerAvatar);

            // The seat marker. OnTouchBegan uses its visibility to choose between the seat request
            // and the emoji action, and TouchHits tests touches against its box.
            SeatHere = new CCSprite(CCTextureCache.SharedTextureCache["emptyPosition_eng"])
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(22, 50),
                ContentSize = new CCSize(63, 63),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(SeatHere);

            BackGround = new CCSprite(CCTextureCache.SharedTextureCache["headFrame_shadow"])
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(5, 39),
                ContentSize = new CCSize(85, 85),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(BackGround);

            // Used only as the progress timer's image; it is never added as a child itself.
            var emptyprogbar = new CCSprite(CCTextureCache.SharedTextureCache["playerprogress"])
            {
                ContentSize = new CCSize(100, 50),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };

            // With Midpoint (0, 0.5) and BarChangeRate (1, 0), the bar grows horizontally from the
            // left edge only. At Percentage 0 nothing is drawn, and at 50 the left 50 of its 100
            // units are drawn.
            PlayerProgressBar = new CCProgressTimer(emptyprogbar)
            {
                AnchorPoint = new CCPoint(0, 0),
                Position = new CCPoint(0, 0),
                ContentSize = new CCSize(100, 50),
                Midpoint = new CCPoint(0, 0.5f),
                BarChangeRate = new CCPoint(1, 0),
                Type = CCProgressTimerType.Bar,
                Percentage = 0.0f
            };

            // The name plate shares the progress bar's 100 by 50 rectangle at the origin; the bar
            // is added later and draws over it.
            BackGround2 = new CCSprite(CCTextureCache.SharedTextureCache["name_chips"])
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(0, 0),
                ContentSize = new CCSize(100, 50),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(BackGround2);



            // Highlights are 2 units wider than the faces and sit 1 unit to the left. For example,
            // a face at (-5, 45) sized 63x90 is framed by a highlight at (-6, 44) sized 65x90.
            var size1 = new CCSize(63, 90);
            var size2 = new CCSize(65, 90);

            // Two-card layout: two back cards are visible from the start, fanned at -2 and +2
            // degrees. Face cards sit at x = -5 and 15, 20 units apart, and their highlights are
            // hidden.
            if (!IsOmaha)
            {
                PlayerBackCard1 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(55, 70),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = -2
                };
                this.AddChild(PlayerBackCard1);

                PlayerBackCard2 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(60, 71),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = 2
                };
                this.AddChild(PlayerBackCard2);

                PlayerCard1 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(-5, 45),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard1);

                PlayerWinCard1 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(-6, 44),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard1);

                PlayerCard2 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(15, 45),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard2);

                PlayerWinCard2 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(14, 44),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard2);
            }
            else
            {
                // Four-card layout: four back cards start hidden, fanned at -4, -2, 1 and 4
                // degrees from x = 50 to 59. Face cards step 20 units apart at x = -5, 15, 35 and
                // 55.
                PlayerBackCard1 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(50, 70),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = -4,
                    Visible = false
                };
                this.AddChild(PlayerBackCard1);

                PlayerBackCard2 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(53, 71),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = -2,
                    Visible = false
                };
                this.AddChild(PlayerBackCard2);

                PlayerBackCard3 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(56, 71),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = 1,
                    Visible = false
                };
                this.AddChild(PlayerBackCard3);

                PlayerBackCard4 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(59, 71),
                    ContentSize = new CCSize(24, 36),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Rotation = 4,
                    Visible = false
                };
                this.AddChild(PlayerBackCard4);

                PlayerCard1 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(-5, 45),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard1);

                PlayerWinCard1 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(-6, 44),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard1);

                PlayerCard2 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(15, 45),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard2);

                PlayerWinCard2 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(14, 44),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard2);

                PlayerCard3 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(35, 45),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard3);

                PlayerWinCard3 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(34, 43),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard3);

                PlayerCard4 = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(55, 43),
                    ContentSize = size1,
                    BlendFunc = CCBlendFunc.NonPremultiplied
                };
                this.AddChild(PlayerCard4);

                PlayerWinCard4 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(54, 43),
                    ContentSize = size2,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                this.AddChild(PlayerWinCard4);
            }

            // Name and credit labels are centred at x = 50, the middle of the 100-wide plate, with
            // the name at y = 37 above the credit at y = 13.
            lblplayerName = new CCLabel("", "fonts/Roboto-Regular_1", 15, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(50, 37),
                Color = new CCColor3B(CCColor4B.Yellow),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };
            this.AddChild(lblplayerName);

            lblplayerCredit = new CCLabel("", "fonts/Roboto-Regular_1", 15, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(50, 13),
                Color = new CCColor3B(CCColor4B.White),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };
            this.AddChild(lblplayerCredit);

            //New Hand Strength
            lblHH = new CCLabel("", "fonts/Roboto-Regular_1", 13, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(50, 140),
                Color = new CCColor3B(CCColor4B.Yellow),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                IsAntialiased = true,
                Dimensions = ContentSize
            };
            this.AddChild(lblHH);

            this.AddChild(PlayerProgressBar);

            // The sit-out and callout tags share position (0, 45), start hidden and use explicit
            // z-order 0, so they still stack by insertion order.
            PlayerSitout = new CCSprite("actionTag_Sitout.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(0, 45),
                ContentSize = new CCSize(65, 28),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(PlayerSitout, 0);

            PlayerCallout = new CCSprite("actionTag_AllIn.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(0, 45),
                ContentSize = new CCSize(65, 33),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(PlayerCallout, 0);

            // Assigned through the property, so ChangePlayerControl runs here. At this moment
            // ExtraTime, both emoji sprites and lblChatMsg are still null, because they are
            // created below.
            PlayerCurrentState = PlayerState.HIDE;

            // No AnchorPoint is set, so the sprite keeps the default centre anchor and (45, 70) is
            // its centre, unlike the bottom-left anchored sprites around it.
            ExtraTime = new CCSprite(CCTextureCache.SharedTextureCache["IconTimer"])
            {
                Position = new CCPoint(45, 70),
                ContentSize = new CCSize(55, 55),
                BlendFunc = CCBlendFunc.NonPremultiplied,
                Visible = false
            };
            this.AddChild(ExtraTime);

            // Anchored bottom-left at (0, 40) and 100 units wide, so it is centred at x = 50 like
            // the centre-anchored emoji sprite below.
            OwnEmojiSpriteImage = new CCSprite("")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(0, 40),
                ContentSize = new CCSize(100, 100),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(OwnEmojiSpriteImage, 0);

            EmojiSpriteImage = new CCSprite("")
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                IsAntialiased = true,
                Position = new CCPoint(50, 90),
                ContentSize = new CCSize(90, 90),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(EmojiSpriteImage, 0);


            //Chat
            lblChatMsg = new CCLabel("", "fonts/Roboto-Regular_1", 15, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(50, 140),
                Color = new CCColor3B(CCColor4B.White),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize,
                Scale = 0f,
                ContentSize = new CCSize(5, 50),
                LineBreak = CCLabelLineBreak.Character
            };
            this.AddChild(lblChatMsg);
        }


        /// <summary>
        /// Swallowing means that once OnTouchBegan returns true, listeners below this one do not
        /// receive that touch. When it returns false, this listener gets no ended or cancelled call
        /// for that touch.
        /// </summary>
        private void AttachListener()
        {
            var tableControlListener = new CCEventListenerTouchOneByOne()
            {
                IsSwallowTouches = true,

                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
                OnTouchCancelled = OnTouchCancelled,
            };
            this.AddEventListener(tableControlListener, this);
        }

        /// <summary>
        /// Converts the touch into this node's space, which is SeatHere's parent space, and tests
        /// it against SeatHere's bounding box in the same space. Because the box follows the
        /// marker's scale, it shrinks while the press animation runs. The test does not check
        /// visibility, so a hidden marker still has a hit area.
        /// </summary>
        private bool TouchHits(CCTouch touch)
        {
            return SeatHere.BoundingBox.ContainsPoint(SeatHere.WorldToParentspace(touch.Location));
        }

        /// <summary>
        /// The seat path needs a subscriber, a visible marker, opacity above 0, a visible node and
        /// the parent layer's ActiveLayer set to GameTableLayer. The parent cast is reached only
        /// after the other checks pass, and it throws if the parent is not a GameTableLayer. When
        /// any check fails, a touch on a hidden marker's box becomes the emoji action. A visible
        /// marker with no subscriber claims nothing and returns false.
        /// </summary>
        private bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            if (Triggered != null && SeatHere.Visible == true && this.Opacity > 0 && this.Visible == true && ((GameTableLayer)this.Parent).ActiveLayer == ActiveLayerList.GameTableLayer)
            {
                if (TouchHits(touch))
                {
                    // TouchDown action
                    ScaleButtonTo(0.9f);
                    ActionType = "SEATONTABLE";

                    return true;
                }
            }
            else
            {
                if (!SeatHere.Visible && TouchHits(touch))
                {
                    ActionType = "EMOJIBOX";

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs only for touches claimed in OnTouchBegan. It passes the stored ActionType out, then
        /// clears it so the next touch starts empty.
        /// </summary>
        private void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
            //Seating
            Triggered?.Invoke(this, SeatPosition, ActionType);
            ActionType = string.Empty;

            ScaleButtonTo(1.0f);
        }

        /// <summary>
        /// Restores the marker's size without raising Triggered.
        /// </summary>
        private void OnTouchCancelled(CCTouch touch, CCEvent touchEvent)
        {
            ScaleButtonTo(1.0f);
        }

        /// <summary>
        /// Tweens SeatHere's scale to the target over 0.1 seconds, tagging the action with 900.
        /// </summary>
        private void ScaleButtonTo(float scale)
        {
            var scaleTo = new CCScaleTo(0.1f, scale) { Tag = 900 };
            this.StopAction(900);
            SeatHere.RunAction(scaleTo);
        }
    }
}
