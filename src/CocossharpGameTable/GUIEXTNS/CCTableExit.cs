/*
 * Builds a scaled confirmation popup node with a background, a heading, a message and two button
 * sprites with text labels on top, and registers a touch listener in the constructor. A touch is
 * claimed only while the parent, which must be a GameTableLayer, has ExitPopupLayer as its active
 * layer and the touch starts on a button; the pressed button then shrinks. When the touch ends
 * both buttons scale back, and a release still on a button raises OnBtnClick with "EXIT" or
 * "CLOSEPOPUP".
 */
using System;
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCTableExit : CCNode
    {
        /// <summary>
        /// Handlers receive "EXIT" for the exit button and "CLOSEPOPUP" for the cancel button.
        /// </summary>
        public delegate void OnExitPopupClick(string ButtonName);

        public event OnExitPopupClick OnBtnClick;

        /// <summary>
        /// Records where the current claimed or rejected touch started, once the active-layer check
        /// has passed.
        /// </summary>
        private CCPoint beginPosition;

        /// <summary>
        /// Kept as fields because hit tests and press animations need them after construction; the
        /// labels are separate children of this node, so scaling a button leaves its text unscaled.
        /// </summary>
        private CCSprite BtnExit;

        private CCSprite BtnCancel;

        public CCTableExit()
        {
            CreateGameClosePopup();
            AttachListener();
        }

        private void AttachListener()
        {
            // Swallowing means a touch claimed by OnTouchBegan is not passed to listeners below,
            // and OnTouchEnded only fires for touches that OnTouchBegan claimed.
            CCEventListenerTouchOneByOne listener = new CCEventListenerTouchOneByOne
            {
                IsSwallowTouches = true,
                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
            };

            AddEventListener(listener);
        }

        public void CreateGameClosePopup()
        {

            // Child positions are in unscaled popup coordinates; the whole node is stretched by
            // the display scale, so touch points must be mapped into this space before hit
            // testing.
            this.ScaleX = App.DisplayScaleX;
            this.ScaleY = App.DisplayScaleY;

            CCSprite ExitPopupSprite = new CCSprite("PopupWindow.jpg")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(50, 350),
                ContentSize = new CCSize(450, 360),
                BlendFunc = CCBlendFunc.NonPremultiplied,
            };

            AddChild(ExitPopupSprite, 0);

            CCLabel HeadingLbl = new CCLabel("Notice", "fonts/Roboto-Regular_1", 30, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(220, 665),
                Color = CCColor3B.White,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize,
            };

            AddChild(HeadingLbl);

            CCLabel ContentLbl = new CCLabel("The game is ongoing, sure to exit?", "fonts/Roboto-Regular_1", 20, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(120, 530),
                Color = CCColor3B.White,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize,
            };

            AddChild(ContentLbl);

            // Exit spans x 65 to 265 and y 363 to 413 in this node's space; Cancel, placed at x
            // 285, spans 285 to 485 at the same height, leaving a 20 unit gap.
            this.BtnExit = new CCSprite("BtnBlank.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                Position = new CCPoint(65, 360 + 3),
                ContentSize = new CCSize(200, 50),
            };

            CCLabel ExitLbl = new CCLabel("Exit", "fonts/Roboto-Regular_1", 22, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(145, 375),
                Color = CCColor3B.White,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize,
            };

            this.BtnCancel = new CCSprite("BtnBlank.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                Position = new CCPoint(220 + 65, 360 + 3),
                ContentSize = new CCSize(200, 50),
            };

            CCLabel CancelLbl = new CCLabel("Cancel", "fonts/Roboto-Regular_1", 22, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(355, 375),
                Color = CCColor3B.White,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize,
            };

            AddChild(BtnExit, 0);
            AddChild(ExitLbl, 0);
            AddChild(BtnCancel, 0);
            AddChild(CancelLbl, 0);
        }

        private bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // The cast requires the parent to be a GameTableLayer; while another layer is active,
            // returning false leaves the touch unclaimed so other listeners can take it.
            if (((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.ExitPopupLayer)
                return false;

            this.beginPosition = touch.Location;

            // Exit is tested before Cancel; the two boxes do not overlap, so the order only
            // matters if their positions change.
            if (TouchHits(touch))
            {
                ScaleButtonTo(0.8f, 0.8f);
                return true;
            }
            else if (TouchHitsCancel(touch))
            {
                ScaleCancelButtonTo(0.8f, 0.8f);
                return true;
            }
            else
            {
                return false;
            }
        }

        void OnTouchEnded(CCTouch EndPos, CCEvent touchEvent)
        {
            OnCheckTouchEnd(EndPos);
        }

        /// <summary>
        /// Re-testing the release point means dragging off a button before lifting cancels the
        /// click and returns false with no event raised.
        /// </summary>
        bool OnCheckTouchEnd(CCTouch EndPts)
        {
            // Any exception from the scale-back or from invoking OnBtnClick, including when it has
            // no subscriber, sets the parent's active layer back to GameTableLayer.
            try
            {
                ScaleButtonTo(1.0f, 1.0f);
                ScaleCancelButtonTo(1.0f, 1.0f);

                if (TouchHits(EndPts))
                {
                    OnBtnClick("EXIT");
                    return true;
                }
                else if (TouchHitsCancel(EndPts))
                {
                    OnBtnClick("CLOSEPOPUP");
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.GameTableLayer;
                return false;
            }
        }

        bool TouchHits(CCTouch touch)
        {
            // WorldToParentspace maps the touch into this node's space, where the child's
            // BoundingBox is expressed, so the display scale set on this node is taken into
            // account.
            return (BtnExit.BoundingBox.ContainsPoint(BtnExit.WorldToParentspace(touch.Location)));
        }

        bool TouchHitsCancel(CCTouch touch)
        {
            return (BtnCancel.BoundingBox.ContainsPoint(BtnCancel.WorldToParentspace(touch.Location)));
        }

        void ScaleButtonTo(float scaleX, float scaleY)
	    {
	        try
	        {
		        // Tag 900 lets StopAction cancel a still-running scale on this sprite before the
		        // new 0.1 second one starts, so press and release animations do not overlap.
		        var scaleUp = new CCScaleTo(0.1f, scaleX, scaleY)
		        {
			        Tag = 900
		        };
		
		        this.BtnExit.StopAction(900);
		        this.BtnExit.RunAction(scaleUp);
            } catch (Exception) {}
        }

        void ScaleCancelButtonTo(float scaleX, float scaleY)
        {
            try
            {
                // Same scheme as ScaleButtonTo for the cancel sprite; the shared tag does not
                // clash because StopAction only looks at this sprite's own actions.
                var scaleUp = new CCScaleTo(0.1f, scaleX, scaleY)
                {
                    Tag = 900
                };

                this.BtnCancel.StopAction(900);
                this.BtnCancel.RunAction(scaleUp);
            } catch (Exception) {}
        }
    }
}
