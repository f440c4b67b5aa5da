/*
 * Builds a modal notice popup with a background, two text labels and an Exit button, scaled to the
 * display, and turns a tap on that button into an `OnBtnClick("EXIT")` event. The touch listener
 * swallows touches, but it reacts only while the parent `GameTableLayer` reports `ExitPopupLayer`
 * as its active layer, so the node must be added to a `GameTableLayer`. A press on the button
 * shrinks it to 0.8 scale. The release restores full scale and fires the event only if the finger
 * is still over the button. The `BtnExit` sprite is shared between layout, hit testing and the
 * scaling animation.
 */
using CocosSharp;
using System;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCExitPopup : CCNode
    {
        private CCPoint beginPosition;
        /// <summary>
        /// Created in `CreateGameClosePopup`, and also used for hit testing and the press
        /// animation, so layout must run before any touch arrives.
        /// </summary>
        private CCSprite BtnExit;
        /// <summary>
        /// Raised with the literal "EXIT" when a tap starts and ends on the button.
        /// </summary>
        public event OnExitPopupClick OnBtnClick;
        public delegate void OnExitPopupClick(string ButtonName);

        public CCExitPopup()
        {
            // Layout comes first so that `BtnExit` exists before the listener can deliver a touch.
            CreateGameClosePopup();
            AttachListener();
        }

        private void AttachListener()
        {
            CCEventListenerTouchOneByOne eventListenerTouch = new CCEventListenerTouchOneByOne
            {
                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
                IsSwallowTouches = true
            };
            AddEventListener(eventListenerTouch);
        }

        public void CreateGameClosePopup()
        {
            // Scaling this node scales every child with it; the child positions below are in
            // unscaled node coordinates.
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;

            CCSprite popupBackground = new CCSprite("PopupWindow.jpg")
            {
                AnchorPoint = new CCPoint(0, 0),
                IsAntialiased = true,
                Position = new CCPoint(50, 350),
                ContentSize = new CCSize(450, 360),
                BlendFunc = CCBlendFunc.NonPremultiplied
            };
            AddChild(popupBackground);

            CCLabel lblMessage1 = new CCLabel("Notice", "fonts/Roboto-Regular_1", 30, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(220, 665),
                Color = new CCColor3B(CCColor4B.White),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize
            };
            AddChild(lblMessage1);

            CCLabel lblMessage2 = new CCLabel("Players in close proximity cannot play at the same table", "fonts/Roboto-Regular_1", 20, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(000f + 10, 530),
                Color = new CCColor3B(CCColor4B.White),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize
            };
            AddChild(lblMessage2);

            // The button sprite carries no text; `btnExitText` is a separate label placed over it
            // and added right after it, so the text draws on top.
            BtnExit = new CCSprite("BtnBlank.png")
            {
                AnchorPoint = new CCPoint(0, 0),
                Position = new CCPoint(000f + 250, 000f + 363),
                ContentSize = new CCSize(200, 50)
            };

            CCLabel btnExitText = new CCLabel("Exit", "fonts/Roboto-Regular_1", 22, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(000f + 320, 000f +000+ 375),
                Color = new CCColor3B(CCColor4B.White),
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = new CCPoint(0, 0),
                Dimensions = ContentSize
            };
            AddChild(BtnExit);
            AddChild(btnExitText);
        }

        private bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // Gating on the parent's active layer keeps the popup inert while another layer owns
            // input; the hard cast throws if the parent is not a `GameTableLayer`.
            if (((GameTableLayer)Parent).ActiveLayer != ActiveLayerList.ExitPopupLayer) return false;

            beginPosition = touch.Location;

            // Returning true claims the touch; with a one-by-one listener, only a claimed touch
            // goes on to `OnTouchEnded`.
            if (TouchHits(touch))
            {
                ScaleButtonTo(0.8f, 0.8f);
                return true;
            }

            return false;
        }

        private void OnTouchEnded(CCTouch EndPos, CCEvent touchEvent)
        {
            OnCheckTouchEnd(EndPos);
        }

        private bool OnCheckTouchEnd(CCTouch EndPts)
        {
            try
            {
                // Full scale is restored before the hit test, so the button springs back whether
                // or not the release counts as a click.
                ScaleButtonTo(1.0f, 1.0f);

                if (TouchHits(EndPts))
                {
                    // Any exception on this path, including one from the subscribed handler, lands
                    // in the catch below, which hands input back to the table layer.
                    OnBtnClick("EXIT");
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                ((GameTableLayer)Parent).ActiveLayer = ActiveLayerList.GameTableLayer;
                return false;
            }
        }

        private bool TouchHits(CCTouch touch)
        {
            // `BoundingBox` is in the parent's coordinate space, so the world-space touch location
            // is converted into that space first; this accounts for the display scale applied to
            // this node.
            return BtnExit.BoundingBox.ContainsPoint(BtnExit.WorldToParentspace(touch.Location));
        }

        private void ScaleButtonTo(float scaleX, float scaleY)
        {
            try
            {
                // Tag 900 identifies the press animation, so each new scale request cancels the
                // one still running and press and release never animate against each other.
                CCScaleTo scaleTo = new CCScaleTo(0.1f, scaleX, scaleY) { Tag = 900 };

                BtnExit.StopAction(900);

                BtnExit.RunAction(scaleTo);
            }
            catch (Exception)
            {
            }
        }
    }
}
