/*
 * An image-and-caption node for the game table's action bar that turns one accepted touch into one
 * onClicked call. Setting ButtonText or ButtonValue rewrites the caption straight away, and
 * setting IsEnable changes the image's opacity. The constructor builds the sprite and label before
 * any property setter can reach them, then registers the touch listener on the node itself.
 */
using CocosSharp;
using Garmerel.Views.ActionButton;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    /// <summary>
    /// Action bar button: an image with a caption that shows the amount when it has one. A tap on
    /// a visible, enabled button reports ButtonAction and ButtonValue through onClicked.
    /// </summary>
    public class CCActionButton : CCNode
    {
        CCSprite buttonImage;
        CCLabel buttonLable;
        string buttonText;
        double buttonValue;
        /// <summary>
        /// The button starts enabled, and the image keeps its default opacity until IsEnable is
        /// set.
        /// </summary>
        bool isEnable = true;

        public event ButtonClickDelegate onClicked;

        public string ButtonAction { get; set; }
        /// <summary>
        /// IsPreplay is only stored here.
        /// </summary>
        public bool IsPreplay { get; set; }

        public string ButtonText
        {
            set { buttonText = value; ShowText(); }
            get { return buttonText; }
        }

        public double ButtonValue
        {
            set { buttonValue = value; ShowText(); }
            get { return buttonValue; }
        }

        /// <summary>
        /// A disabled button is dimmed and ignores taps.
        /// </summary>
        public bool IsEnable
        {
            // An opacity of 100 out of 255 dims the image to about 39%; 255 restores it fully.
            set { isEnable = value; buttonImage.Opacity = value ? (byte)255 : (byte)100; }
            get { return isEnable; }
        }

        public CCActionButton(CCSize buttonSize, string imageFile, string fontName, float fontSize, string text)
        {
            ContentSize = buttonSize;
            buttonImage = new CCSprite(imageFile)
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
                ContentSize = buttonSize,
                BlendFunc = CCBlendFunc.NonPremultiplied,
            };
            buttonLable = new CCLabel(text, fontName, fontSize, CCLabelFormat.SystemFont)
            {
                Position = buttonSize.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                IsAntialiased = true,
            };
            // The field is set directly, so ShowText does not run and the label keeps the text it
            // was built with.
            buttonText = text;
            AddChild(buttonImage);
            AddChild(buttonLable);
            // Swallowing means a touch this button accepts is not passed on to nodes below it.
            AddEventListener(new CCEventListenerTouchOneByOne
            {
                IsSwallowTouches = true,
                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
            }, this);
        }

        void ShowText()
        {
            // A value of 2500 gives the text, a space, then ToKMB(2500); a value of zero or less
            // shows the text alone.
            buttonLable.Text = buttonValue > 0 ? string.Format("{0} {1}", buttonText, UtilityClasses.ModCommon.ToKMB(buttonValue)) : buttonText;
        }

        bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // Only a true return here makes OnTouchEnded fire for this touch; the point is
            // converted to parent space because BoundingBox is measured there.
            return Visible && isEnable && onClicked != null
                && BoundingBox.ContainsPoint(WorldToParentspace(touch.Location));
        }

        void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
            // The event fires on release, without checking whether the finger is still over the
            // button.
            onClicked?.Invoke(ButtonAction, ButtonValue);
        }
    }
}
