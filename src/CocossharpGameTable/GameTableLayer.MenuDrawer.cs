/*
 * Builds the table layer's overlay UI: the top-left menu icon and drawer, a buy-in authorization
 * icon, rank and hand-history icons, an exit confirmation popup, card-turn animation sprites, ten
 * face-down card sprites, and SHOW/MUCK buttons, and wires their events. Each element is added to
 * this layer at z-order 0. Most of them start hidden, and handlers in this class show or hide
 * them. Button and popup handlers send tab-separated, newline-terminated commands through the view
 * model's socket client. The location part asks for location permission, starts the geolocator,
 * and forwards each new position to the server until the player exits the table.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using Xamarin.Forms;
using CocosSharp;


using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using Plugin.Geolocator;
using System.Diagnostics;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions.Abstractions;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Runtime.CompilerServices;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
         
         
        /// <summary>
        /// Creates the drawer-related sprites and the exit popup, each positioned in design units.
        /// Most sprites take App.DisplayScaleX/Y so they follow the device scale. It reads
        /// IsAuthorization, objTable and IsTourney, so those must already be set when this runs.
        /// </summary>
        private void CreateDrawerComponent()
        {
            #region Drawer Menu Iconss
            //Dark blank object only for background
            MenuBGParent = new CCSprite(CCTextureCache.SharedTextureCache["Result2"], null, false)
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(10f, 1160),
                ContentSize = new CCSize(80f, 70f),
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY,
                Visible = false

            };
            // The dark backdrop is added before the menu icon. At equal z-order later children
            // draw on top, so the icon appears over the box whenever the box is shown.
            this.AddChild(MenuBGParent, 0);
            


            //Menu option icon to show on images
            MenuBG = new CCSprite("menu.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(25f, 1180),
                ContentSize = new CCSize(50f, 40f),
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY
            };
            this.AddChild(MenuBG, 0);


            // Created hidden; the check below decides whether it shows.
            AuthorizedBuyIn = new CCSprite("Autorized_key")
             {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(25f, 1100),
                ContentSize = new CCSize(43f, 40f),
                BlendFunc = CCBlendFunc.NonPremultiplied, 
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY,
                Visible = false
            };
         this.AddChild(AuthorizedBuyIn, 0);



            // The icon shows only when authorization is on and the table is a club-owner table or
            // a private one. For example, IsAuthorization true on a public table the user doesn't
            // own leaves it hidden.
            if (IsAuthorization && (objTable.IsClubOwner || objTable.IsPrivateTable))
            {
                AuthorizedBuyIn.Visible = true;
            }
            else
            {
                AuthorizedBuyIn.Visible = false;
            }

            // Drawer menu component added 
            MenuControl = new CCGameMenus(objTable.IsClubOwner, IsTourney)
            {
                AnchorPoint = new CCPoint(0, 0),
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY
            };

           

            // On tablets the drawer is lifted to y = 180. On other idioms it keeps its default
            // position.
            if (Device.Idiom == TargetIdiom.Tablet)
            {

                MenuControl.Position = new CCPoint(0, 180);
            }


            // Menu selections and extra-time taps go to handlers in this class. The drawer itself
            // starts hidden.
            MenuControl.OnMenuClicked += MenuControl_OnMenuClicked;
            MenuControl.OnExtraTimeTap += new CCGameMenus.ExtraTimeTap(OnExtraTimeClick);

            this.AddChild(MenuControl, 0);
            MenuControl.Visible = false;

            #endregion

            #region Ranking Icons
           // rank icon
            IconRankParent = new CCSprite(CCTextureCache.SharedTextureCache["Result2"], null, false)
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(620f, 1170),
                ContentSize = new CCSize(50f, 50f),

                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY,
                Visible = false

            };
            this.AddChild(IconRankParent, 0);
            // The 50x50 backdrop starts at y = 1170, 10 units below the 50x40 icon at y = 1180, so
            // it extends under the icon's bottom edge.
            IconRank = new CCSprite("topbar2.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(620f, 1180),
                ContentSize = new CCSize(50f, 40f),
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY
            };
            this.AddChild(IconRank, 0);


            // The 65x65 backdrop sits at (20, 110) and the 50x50 replay icon at (30, 120), so the
            // icon is inset 10 units from the box's left and bottom.
            IconHandHistoryParent = new CCSprite(CCTextureCache.SharedTextureCache["Result2"], null, false)
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(20f, 110),
                ContentSize = new CCSize(65f, 65f ),
               
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY,
                Visible = false

            };
            this.AddChild(IconHandHistoryParent, 0);
            IconHandHistory = new CCSprite("replay.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(30f, 120),
                ContentSize = new CCSize(50f, 50f),
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY
            };


            this.AddChild(IconHandHistory, 0);

            #endregion

            // Confirm exit popup dialog
            TableExit = new CCTableExit()
            {
                AnchorPoint = new CCPoint(0, 0),
                Position = new CCPoint(0, 0),


            };

            // The popup is placed at the layer origin without display scaling and starts hidden.
            // Its button name is passed to TableExit_OnBtnClicked.
            this.AddChild(TableExit, 0);

            TableExit.OnBtnClick += new CCTableExit.OnExitPopupClick(TableExit_OnBtnClicked);

            TableExit.Visible = false;
        }

        /// <summary>
        /// Acts on the exit popup's buttons by name. "EXIT" tells the server the player left, flags
        /// the view model to close, removes the location handler and pops the modal page.
        /// "CLOSEPOPUP" only hides the popup, and any other name leaves everything as it is.
        /// </summary>
        async void TableExit_OnBtnClicked(string ButtonName)
        {
            try
            {
                // ActiveLayer is reset here and again in the catch, so the table layer is active
                // even if a later step throws.
                ActiveLayer = ActiveLayerList.GameTableLayer;
                if (ButtonName == "EXIT")
                {
                     

                    //remove entry from session table

                    string sCmdForSocket = "LOGGEDOUTPLAYER" + "\t" + objGameTablesViewModel.GameID
                        + "\t" + objGameTablesViewModel.tableid + "\t" + App.objMainUserViewModel.UserEmail + "\t" + objGameTablesViewModel.MySeatNo + "\n";
                    // The command is tab-separated: LOGGEDOUTPLAYER, game id, table id, user email
                    // and seat number, then a newline. It is sent before the page is popped.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(sCmdForSocket);
                    
                    TableExit.Visible = false;
                    objGameTablesViewModel.isCloseApplication = true;
                    // Removes one subscription of the handler that StartListening added, so
                    // position changes stop producing location commands from this layer.
                    CrossGeolocator.Current.PositionChanged -= Current_PositionChanged;

                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
                    return;
                }
                else if (ButtonName == "CLOSEPOPUP")
                {
                    TableExit.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ActiveLayer = ActiveLayerList.GameTableLayer;
              
            }
        }



        /// <summary>
        /// Loads the card-turn sprite sheet and keeps each frame whose texture name ends in ".png".
        /// It builds a one-shot animation at 0.05 s per frame, so 10 frames would play in 0.5 s. A
        /// hidden sprite showing the first frame is placed on the board for the animation to run
        /// on. Errors are only logged, which can leave the animation fields unset.
        /// </summary>
        private void CreateAnimationObjects()
        {
            try
            {


                CCSpriteSheet NormalCards = new CCSpriteSheet("effect/card_turn_front.plist", "effect/card_turn_front.png");
                // If no frame matches, animFrames[0] below throws and the catch logs it.
                List<CCSpriteFrame> animFrames = NormalCards.Frames.FindAll(x => x.TextureFilename.EndsWith(".png"));
                var animation = new CCAnimation(animFrames, 0.05f);
                // A CCRepeat count of 1 plays the animation exactly once.
                objCardAnimation = new CCRepeat(new CCAnimate(animation), 1);


                objTableCardAnimation = new CCSprite(animFrames[0]);
                objTableCardAnimation.Position = new CCPoint(190, 590);
                objTableCardAnimation.ContentSize = new CCSize(100f, 110f);

                objTableCardAnimation.Visible = false;
                objTableCardAnimation.BlendFunc = CCBlendFunc.NonPremultiplied;
                this.AddChild(objTableCardAnimation, 0);


                // Only when IsRITTable is set, a second hidden sprite of 80x90 is added at (220,
                // 520) along with its own action field.
                if (IsRITTable)
                {


                    CCSpriteSheet RITCards = new CCSpriteSheet("effect/card_turn_front.plist", "effect/card_turn_front.png");
                    List<CCSpriteFrame> animFramesRIT = NormalCards.Frames.FindAll(x => x.TextureFilename.EndsWith(".png"));
                    var animationRIT = new CCAnimation(animFrames, 0.05f);
                    objRITCardAnimation = new CCRepeat(new CCAnimate(animation), 1);


                    objTableRITCardAnimation = new CCSprite(animFrames[0]);
                    objTableRITCardAnimation.Position = new CCPoint(220, 520);
                    objTableRITCardAnimation.ContentSize = new CCSize(80f, 90f);

                    objTableRITCardAnimation.Visible = false;
                    objTableRITCardAnimation.BlendFunc = CCBlendFunc.NonPremultiplied;
                    this.AddChild(objTableRITCardAnimation, 0);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CreateAnimationObject " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Creates ten identical face-down card sprites, bckCard1 to bckCard10. All start hidden
        /// and stacked at (350, 700) on this layer, using non-premultiplied blending for the
        /// image's alpha.
        /// </summary>
        private void CreateBackCardCard()
        {
            bckCard1 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard1, 0);
            bckCard2 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard2, 0);
            bckCard3 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard3, 0);
            bckCard4 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard4, 0);
            bckCard5 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard5, 0);
            bckCard6 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard6, 0);
            bckCard7 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard7, 0);
            bckCard8 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard8, 0);
            bckCard9 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard9, 0);
            bckCard10 = new CCSprite("carBack.png")
            {
                Position = new CCPoint(350f, 700),
                Visible = false,
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            this.AddChild(bckCard10, 0);
        }
		
		/// <summary>
		/// Checks location permission, requests it if missing, and starts position listening. The
		/// result is the geolocator's IsListening at the end, so false means listening did not
		/// start. Exceptions are logged and still reach the return.
		/// </summary>
		public async Task<bool> SetGPSOn()
        {
            try
            {
                PermissionStatus  status = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Location);
                // On Android, a refused request leaves GPS alone and starts no listening.
                // Platforms other than Android and iOS skip both branches and only report the
                // current listening state.
                if (Device.RuntimePlatform == "Android")
                {
                    if (status != PermissionStatus.Granted)
                    {
                        // RequestPermissionsAsync returns a dictionary keyed by permission, and
                        // only the location entry is read.
                        status = (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Location))[Plugin.Permissions.Abstractions.Permission.Location];
                    }

                    if (status == PermissionStatus.Granted)
                    {
                        // The platform GPS service comes from DependencyService and may not be
                        // registered, hence the null check. EnableGPS runs before listening
                        // starts.
                        var gps = DependencyService.Get<Garmerel.Models.IGPSPermission>();
                        if (gps != null)
                        {
                            gps.EnableGPS();

                            await StartListening();
                        }
                    }
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    if (status != PermissionStatus.Granted)
                    {
                        // The rationale result is awaited but not used; the request follows either
                        // way.
                        await Plugin.Permissions.CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Location);
                        
                        status = (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Location))[Plugin.Permissions.Abstractions.Permission.Location];
                    }
                    if (status == PermissionStatus.Granted)
                    {
                        await StartListening();
                    }
                    else
                    {
                        // When permission is still not granted, the platform GPS service, if
                        // registered, is asked to enable location and listening is attempted. The
                        // final IsListening value tells the caller whether it started.
                        var gps = DependencyService.Get<Garmerel.Models.IGPSPermission>();
                        if (gps != null)
                            gps.EnableGPS();

                        await StartListening();
                    }

                }
            }


            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetGPSOn " + ex.Message.ToString() + ex.StackTrace);
            }

            return CrossGeolocator.Current.IsListening;


        }

        /// <summary>
        /// Starts geolocator updates with a 10 s minimum interval, a 2 m minimum distance and
        /// heading included, then subscribes Current_PositionChanged. If StartListeningAsync
        /// throws, the error is logged and no handler is added. Each successful call adds one more
        /// subscription.
        /// </summary>
        async Task StartListening()
        {
            try
            {
                // Background updates are allowed and location updates are not paused
                // automatically. Deferral uses 1 m and 1 s thresholds, and significant-change
                // listening is on.
                await CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(10), 2, true, new ListenerSettings
                {
                    ActivityType = ActivityType.AutomotiveNavigation,
                    AllowBackgroundUpdates = true,
                    DeferLocationUpdates = true,
                    DeferralDistanceMeters = 1,
                    DeferralTime = TimeSpan.FromSeconds(1),
                    ListenForSignificantChanges = true,
                    PauseLocationUpdatesAutomatically = false
                });
                CrossGeolocator.Current.PositionChanged += Current_PositionChanged;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  StartListening " + ex.Message.ToString() + ex.StackTrace);
            }

        }

        /// <summary>
        /// Sends each new position to the server as a tab-separated location command. The send is
        /// queued to the main thread, so this try only covers scheduling the lambda, not errors
        /// raised when the lambda later runs.
        /// </summary>
        private void Current_PositionChanged(object sender, PositionEventArgs e)
        {

            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var position = e.Position;

                    // The command tag and its spelling are sent exactly as written here, so they
                    // must match what the server parses. Latitude and longitude use the invariant
                    // culture's ToString format.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("GEOLOCAITON\t{0}\t{1}\n", position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture), position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                });
            }
            catch (Exception ex)
            {

                ModCommon.TraceLog("Error GameTableLayer -  Current_PositionChanged " + ex.Message.ToString() + ex.StackTrace);
            }

        }

        /// <summary>
        /// Builds SHOW and MUCK buttons of 115x45 with the red button image and Roboto text at size
        /// 22. Both are parked below the visible area at y = -100 and hidden, at x = 170 and x =
        /// 400. Both buttons route clicks to one handler.
        /// </summary>
        private void CreateShowMuckButtons()
        {
            CCSize btnSize = new CCSize(115f, 45f);
            BtnShow = new CCActionButton(btnSize, "buttonRed_nor.png","fonts/Roboto-Regular_1",22, "SHOW")
            {
                Position = new CCPoint(170, -100f),
                ButtonText = "SHOW",
                ButtonAction = "SHOWCARD",
                Visible = false,
            };

            BtnMuck = new CCActionButton(btnSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 22, "MUCK")
            {
                Position = new CCPoint(400f, -100f),
                ButtonText = "MUCK" ,
                ButtonAction= "MUCKCARD",
                Visible = false
            };

            this.AddChild(BtnShow, 0);
            this.AddChild(BtnMuck, 0);


            // The shared handler tells the two buttons apart by the action string it receives,
            // matching the ButtonAction values set above.
            BtnShow.onClicked += OnShowMuckButtonClickEvent;
            BtnMuck.onClicked += OnShowMuckButtonClickEvent;

        }
        

        /// <summary>
        /// Sends SHOWCARDS or MUCKCARDS followed by the user's email and ShowMuckOtherUserName,
        /// then hides both buttons. An unrecognised action sends nothing but still hides them.
        /// Actionvalue is never read.
        /// </summary>
        private void OnShowMuckButtonClickEvent(string ActionType, double Actionvalue)
        {

            try
            {
                switch (ActionType)
                {
                    case "SHOWCARD":


                        // The resulting line is SHOWCARDS, tab, the user's email, tab,
                        // ShowMuckOtherUserName, then a newline.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SHOWCARDS\t"+ App.objMainUserViewModel.UserEmail + "\t" + ShowMuckOtherUserName+"\n"));
                      
                        break;
                    case "MUCKCARD":


                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("MUCKCARDS\t"+ App.objMainUserViewModel.UserEmail + "\t" + ShowMuckOtherUserName + "\n"));

                        break;
                }
                HideMuckButtons();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnShowMuckButtonClickEvent " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes both buttons visible and slides them in 0.05 s from the parked y = -100 up to y =
        /// 10, keeping x at 170 and 400.
        /// </summary>
        private void ShowMuckButtons()
        {

            try
            {
                BtnShow.Visible = true;
                BtnMuck.Visible = true;
                BtnShow.RunAction(new CCMoveTo(0.05f, new CCPoint(170f, 10f)));
                BtnMuck.RunAction(new CCMoveTo(0.05f, new CCPoint(400f, 10f)));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ShowMuckButtons " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the 0.05 s slide back to y = -100 but hides both buttons at once, so the slide
        /// isn't seen. The slide returns them to the parked position that ShowMuckButtons moves up
        /// from.
        /// </summary>
        private void HideMuckButtons()
        {

            try
            {
                BtnShow.RunAction(new CCMoveTo(0.05f, new CCPoint(170f, -100f)));
                BtnMuck.RunAction(new CCMoveTo(0.05f, new CCPoint(400f, -100f)));
                BtnShow.Visible = false;
                BtnMuck.Visible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HideMuckButtons " + ex.Message.ToString() + ex.StackTrace);
            }
        }
        /// <summary>
        /// Only resets ActiveLayer to the table layer and changes no popup's visibility.
        /// </summary>
        private void All_PopupClose()
        {
            ActiveLayer = ActiveLayerList.GameTableLayer;
        }
    }
}
