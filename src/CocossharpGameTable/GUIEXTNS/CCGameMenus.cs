/*
 * Draws the in-game menu in one of three layouts and routes taps on the table's icons to the right
 * action. The constructor picks the layout: a club owner gets the six-item host menu even in a
 * tournament, a tournament player gets three items, and anyone else gets four. Each layout's
 * buttons forward their clicks through `OnMenuClicked`. On each touch begin, the node reads fresh
 * bounding boxes from the parent `GameTableLayer`. It then checks them in a fixed order: it
 * toggles the menu, sends an "OpenPopupWindow" message through `MessagingCenter` with a payload
 * that depends on the icon, raises `OnExtraTimeTap`, or closes an open menu when the tap lands
 * outside it. The parent's `ActiveLayer` is the shared state that records which overlay currently
 * owns input.
 */
using Garmerel.UtilityClasses;
using CocosSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCGameMenus : CCNode
    {
        public CCSprite MenuBGImage;
        public CCMenuButton MenuItem1;
        public CCMenuButton MenuItem2;
        public CCMenuButton MenuItem3;
        public CCMenuButton MenuItem4;
        public CCMenuButton MenuItem5;
        public CCMenuButton MenuItem6;
        public CCMenuButton MenuItem7;

        private CCPoint beginPosition;
        /// <summary>
        /// These rectangles are overwritten on every touch in `CheckTouchBegin`, so they always
        /// match the icons' current positions.
        /// </summary>
        private CCRect MenuBG;
        private CCRect ResultDrawer;
        private CCRect HandHistoryDrawer;
        private CCRect IconChatBounds;
        private CCRect IconAuthorizationKey;
        private CCRect IconTimeBank;
        /// <summary>
        /// Carries this menu as the sender and the string reported by the clicked button.
        /// </summary>
        public event TriggeredHandler OnMenuClicked;
        public delegate void TriggeredHandler(object sender, string menuitemtype);

        /// <summary>
        /// Raised, with no arguments, when the time bank icon is tapped while it is visible.
        /// </summary>
        public event ExtraTimeTap OnExtraTimeTap;
        public delegate void ExtraTimeTap();

        public CCGameMenus(bool IsClubOwner, bool IsTourney)
        {
            // The club-owner check comes first, so an owner in a tournament still gets the host
            // layout.
            if (IsClubOwner)
            {
                CreateMenuControlWithHostP();
            }
            else if (IsTourney)
            {
                TournyCreateMenuControl();
            }
            else
            {
                CreateMenuControl();
            }
            AttachListener();
        }

        private void AttachListener()
        {
            var touchListener = new CCEventListenerTouchOneByOne
            {
                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
                IsSwallowTouches = true
            };
            AddEventListener(touchListener);
        }

        private bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // Touches are ignored unless one of these six layers is active; for example, while
            // `ExitPopupLayer` is active this node claims nothing.
            if (((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.GameTableLayer &&
            ((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.MenuLayer &&
            ((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.ResultLayer &&
            ((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.HandHistory &&
            ((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.ChatLayer &&
            ((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.Authorise) return false;
            beginPosition = touch.Location;

            // A touch at Y 60 or below is never claimed here and stays free for other listeners.
            if (beginPosition.Y <= 60)
            {
                return false;
            }

            // The result decides whether the touch is claimed and, because the listener swallows
            // touches, whether listeners below it still receive it.
            return CheckTouchBegin(beginPosition);
        }

        private void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
            CCPoint End = touch.Location;
            CheckTouchEnd(beginPosition, End);
        }

        private bool CheckTouchBegin(CCPoint Start)
        {
            try
            {
                MenuBG = ((GameTableLayer)Parent).MenuBGParent.BoundingBox;
                ResultDrawer = ((GameTableLayer)Parent).IconRankParent.BoundingBox;
                HandHistoryDrawer = ((GameTableLayer)Parent).IconHandHistoryParent.BoundingBox;
                IconChatBounds = ((GameTableLayer)Parent).IconChatParent.BoundingBox;
                IconAuthorizationKey = ((GameTableLayer)Parent).AuthorizedBuyIn.BoundingBox;
                IconTimeBank = ((GameTableLayer)Parent).ExtraTime.BoundingBox;


                // The branches are tested in order and the first matching rectangle wins, so an
                // overlap between icons resolves in favour of the earlier check.
                if (MenuBG.ContainsPoint(Start))
                {
                    // Toggles the menu: an open menu closes and hands input back to the table, and
                    // a closed menu opens and takes input as `MenuLayer`.
                    if (((GameTableLayer)Parent).MenuControl.Visible)
                    {
                        ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.GameTableLayer;
                        ((GameTableLayer)Parent).MenuControl.Visible = false;
                    }
                    else
                    {
                        ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.MenuLayer;
                        ((GameTableLayer)Parent).MenuControl.Visible = true;
                    }
                    return true;
                }
                else if (ResultDrawer.ContainsPoint(Start))
                {
                    ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.ResultLayer;
                    ((GameTableLayer)Parent).MenuControl.Visible = false;
                    // The two payloads differ in shape. A tournament sends [true, TourneyID,
                    // RunningLevelTime]; a cash table sends [false, player list, watcher list]. In
                    // both, the first element is the `IsTourney` flag.
                    if (((GameTableLayer)Parent).IsTourney)
                    {
                        List<object> objList = new List<object>()
                        {
                            ((GameTableLayer)Parent).IsTourney,
                            ((GameTableLayer)Parent).objGameTablesViewModel.TourneyID,
                            ((GameTableLayer)Parent).objGameTablesViewModel.RunningLevelTime
                        };
                        var ViewModel = new ObservableCollection<object>(objList);
                        MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", ViewModel);
                    }
                    else
                    {

                        List<object> objList = new List<object>()
                        {
                            ((GameTableLayer)Parent).IsTourney,
                            ((GameTableLayer)Parent).tablePlayerList,
                            ((GameTableLayer)Parent).tableWatcherList
                        };
                        var ViewModel = new ObservableCollection<object>(objList);
                        MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", ViewModel);
                    }
                    return true;
                }
                else if (HandHistoryDrawer.ContainsPoint(Start))
                {
                    try
                    {
                        ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.HandHistory;
                        // Takes the 20 hands with the highest `HandNumber`. For example, with
                        // hands numbered 1 to 25, it sends 25 down to 6; with fewer than 20 hands,
                        // it sends them all.
                        var result1 = ((GameTableLayer)Parent).tablePlayerHandList
                                  .OrderByDescending(x => x.HandNumber)
                                  .Take(20);
                        var obsCollection = new ObservableCollection<object>(result1.ToList());
                        // Unlike the results payload, this one is a plain `List<object>` holding
                        // the hand collection and the current blinds text.
                        List<object> objList = new List<object>() { obsCollection, ((GameTableLayer)Parent).tableBlinds.Text };
                        MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", objList);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("On HandHistoryDrawer Item Click : " + ex.Message.ToString() + ex.StackTrace);
                        return false;
                    }
                }
                else if (IconChatBounds.ContainsPoint(Start) && !((GameTableLayer)Parent).IsHideBetBar)
                {
                    if (SettingsImplementation.TEXTMSG == true)
                    {
                        ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.ChatLayer;
                        MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", ((GameTableLayer)Parent).objPreviousChatList);
                    }
                    else
                    {
                        // The toast is posted to the main thread. The tap is still claimed even
                        // though no chat layer opens.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.ShortMessage("Chat disabled");
                        });
                    }
                    return true;
                }
                else if (IconTimeBank.ContainsPoint(Start) && ((GameTableLayer)Parent).ExtraTime.Visible)
                {
                    OnExtraTimeTap();
                    return true;
                }
                else if (IconAuthorizationKey.ContainsPoint(Start) && ((GameTableLayer)Parent).AuthorizedBuyIn.Visible)
                {
                    ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.Authorise;
                    // The payload here is only the table id.
                    MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", ((GameTableLayer)Parent).objGameTablesViewModel.tableid);
                    return true;
                }
                else if (((GameTableLayer)Parent).MenuControl.Visible == true)
                {
                    // While the menu is open, a tap inside X 15–388, Y 660–1140 leaves it open;
                    // anything else closes it. For example, (200, 700) keeps it open and (500,
                    // 700) closes it. Either way, the touch is not claimed.
                    if ((Start.X > 15) && (Start.X < 388) && (Start.Y > 660) && (Start.Y < 1140))
                    {
                    }
                    else
                    {
                        ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.GameTableLayer;
                        ((GameTableLayer)Parent).MenuControl.Visible = false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any failure is logged and input returns to the table layer, so a broken parent
                // reference cannot leave an overlay holding input.
                ModCommon.TraceLog("On CCGameMenus Item Click : " + ex.Message.ToString() + ex.StackTrace);
                ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.GameTableLayer;
                return false;
            }
        }

        private void CheckTouchEnd(CCPoint Start, CCPoint End)
        {
        }
        /// <summary>
        /// Host layout: a 400-tall background at Y 450, with six buttons stepping down from Y 763
        /// to Y 475. Each call overwrites `MenuItem1`–`MenuItem6` and adds new children, so it is
        /// meant to run once per instance.
        /// </summary>
        public void CreateMenuControlWithHostP()
        {
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;

            MenuBGImage = new CCSprite("background_Menu_for_owner") { AnchorPoint = new CCPoint(0, 0), IsAntialiased = true, Position = new CCPoint(000f + 15, 000f + 450), ContentSize = new CCSize(250, 400), BlendFunc = CCBlendFunc.NonPremultiplied, FlipX = true };

            MenuItem1 = new CCMenuButton("iconstandup.png", "Stand Away", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 763), ContentSize = new CCSize(220, 45), ID = "SITOUT" };
            MenuItem2 = new CCMenuButton("icontopup.png", "Top Up", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 705), ContentSize = new CCSize(196, 40), ID = "RELOAD" };
            MenuItem3 = new CCMenuButton("icontablesettings.png", "Table settings", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 645), ContentSize = new CCSize(196, 40), ID = "TABLESETTINGS" };
            MenuItem4 = new CCMenuButton("icon_host_privilege", "Host Privilege", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 588), ContentSize = new CCSize(196, 40), ID = "HOSTPRIVILEGE" };
            MenuItem5 = new CCMenuButton("icon_counter", "Counter", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 532), ContentSize = new CCSize(196, 40), ID = "COUNTER" };
            MenuItem6 = new CCMenuButton("iconexit.png", "Exit", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 475), ContentSize = new CCSize(196, 40), ID = "EXIT" };

            AddChild(MenuBGImage);
            AddChild(MenuItem1);
            AddChild(MenuItem2);
            AddChild(MenuItem3);
            AddChild(MenuItem4);
            AddChild(MenuItem5);
            AddChild(MenuItem6);

            MenuItem1.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem2.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem3.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem4.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem5.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem6.OnButtonClicked += OnMenuButtonClickEvent;
        }

        /// <summary>
        /// Standard layout: a 250-tall background at Y 590 with four buttons, the last being Exit
        /// at Y 600; `MenuItem5`–`MenuItem7` stay null.
        /// </summary>
        public void CreateMenuControl()
        {
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;

            MenuBGImage = new CCSprite("background_Menu.png") { AnchorPoint = new CCPoint(0, 0), IsAntialiased = true, Position = new CCPoint(000f + 15, 000f + 590), ContentSize = new CCSize(250, 250), BlendFunc = CCBlendFunc.NonPremultiplied, FlipX = true };

            MenuItem1 = new CCMenuButton("iconstandup.png", "Stand Away", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 773), ContentSize = new CCSize(220, 45), ID = "SITOUT" };
            MenuItem2 = new CCMenuButton("icontopup.png", "Top Up", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 715), ContentSize = new CCSize(196, 40), ID = "RELOAD" };
            MenuItem3 = new CCMenuButton("icontablesettings.png", "Table settings", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 660), ContentSize = new CCSize(196, 40), ID = "TABLESETTINGS" };
            MenuItem4 = new CCMenuButton("iconexit.png", "Exit", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 600), ContentSize = new CCSize(196, 40), ID = "EXIT" };

            AddChild(MenuBGImage);
            AddChild(MenuItem1);
            AddChild(MenuItem2);
            AddChild(MenuItem3);
            AddChild(MenuItem4);

            MenuItem1.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem2.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem3.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem4.OnButtonClicked += OnMenuButtonClickEvent;
        }

        /// <summary>
        /// Tournament layout: a 190-tall background at Y 650 with three buttons and no Top Up
        /// entry; `MenuItem4`–`MenuItem7` stay null.
        /// </summary>
        public void TournyCreateMenuControl()
        {
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;

            MenuBGImage = new CCSprite("background_Menu_for_torny") { AnchorPoint = new CCPoint(0, 0), IsAntialiased = true, Position = new CCPoint(000f + 15, 000f + 650), ContentSize = new CCSize(250, 190), BlendFunc = CCBlendFunc.NonPremultiplied, FlipX = true };

            MenuItem1 = new CCMenuButton("iconstandup.png", "Stand Away", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 773), ContentSize = new CCSize(220, 45), ID = "SITOUT" };
            MenuItem2 = new CCMenuButton("icontablesettings.png", "Table settings", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 715), ContentSize = new CCSize(196, 40), ID = "TABLESETTINGS" };
            MenuItem3 = new CCMenuButton("iconexit.png", "Exit", 1) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(000f + 30, 000f + 660), ContentSize = new CCSize(196, 40), ID = "EXIT" };
            AddChild(MenuBGImage);
            AddChild(MenuItem1);
            AddChild(MenuItem2);
            AddChild(MenuItem3);

            MenuItem1.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem2.OnButtonClicked += OnMenuButtonClickEvent;
            MenuItem3.OnButtonClicked += OnMenuButtonClickEvent;
        }

        /// <summary>
        /// A single handler serves every button; it passes on the button's string, with this menu
        /// as the sender.
        /// </summary>
        private void OnMenuButtonClickEvent(string ActionType)
        {
            OnMenuClicked(this, ActionType);
        }
    }
}
