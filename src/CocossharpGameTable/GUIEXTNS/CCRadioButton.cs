/*
 * A tappable CocosSharp node made of a gray background sprite, a check-mark sprite that starts
 * hidden, and a centered label. ButtonText and ButtonValue both rebuild the label through
 * ShowText. IsChecked is nothing more than the check mark's visibility. A one-by-one touch
 * listener that swallows touches reports each tap through onClicked and leaves the checked state
 * for the subscriber to set.
 */
using CocosSharp;
using Garmerel.Views.ActionButton;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    /// <summary>
    /// Pre-select toggle of the action bar (Fold, Check or Call in advance). A tap reports
    /// ButtonAction and ButtonValue through onClicked; the owner sets IsChecked.
    /// </summary>
    public class CCRadioButton : CCNode
    {
        /// <summary>
        /// The Visible flag of this sprite is the only store of the checked state, so anything that
        /// hides or shows it also unchecks or checks the button.
        /// </summary>
        CCSprite checkImage;
        CCLabel buttonLable;
        string buttonText;
        double buttonValue;

        public event RadioButtonCheckedDelegate onClicked;

        public string ButtonAction { get; set; }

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

        public bool IsChecked
        {
            // Setting this raises no event and never touches onClicked, so code that sets
            // IsChecked does not trigger another tap report.
            set { checkImage.Visible = value; }
            get { return checkImage.Visible; }
        }

        public CCRadioButton(CCSize buttonSize, string fontName, float fontSize, string text)
        {
            ContentSize = buttonSize;
            var background = new CCSprite("buttonGray_nor.png")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
                ContentSize = buttonSize,
                BlendFunc = CCBlendFunc.NonPremultiplied,
            };
            checkImage = new CCSprite("radio_checked.png")
            {
                Position = new CCPoint(20, buttonSize.Height / 2),
                ContentSize = new CCSize(24, 24),
                Visible = false,
            };
            buttonLable = new CCLabel(text, fontName, fontSize, CCLabelFormat.SystemFont)
            {
                Position = buttonSize.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                IsAntialiased = true,
            };
            // The field is written directly rather than through ButtonText, so ShowText does not
            // run here; the label already shows text, and buttonValue is still 0.
            buttonText = text;
            AddChild(background);
            AddChild(checkImage);
            AddChild(buttonLable);
            AddEventListener(new CCEventListenerTouchOneByOne
            {
                IsSwallowTouches = true,
                OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
            }, this);
        }

        void ShowText()
        {
            // The amount is appended only when it is above 0. For example, "Call" with 1500 shows
            // "Call", a space, then ToKMB's form of 1500; a value of 0 or less shows the bare
            // text.
            buttonLable.Text = buttonValue > 0 ? string.Format("{0} {1}", buttonText, UtilityClasses.ModCommon.ToKMB(buttonValue)) : buttonText;
        }

        bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // Returning true claims the touch so that OnTouchEnded fires for it. A hidden button,
            // one with no subscriber, or a touch outside the bounds is refused. The world-space
            // touch point is converted to parent space because BoundingBox is measured in the
            // parent's coordinates.
            return Visible && onClicked != null
                && BoundingBox.ContainsPoint(WorldToParentspace(touch.Location));
        }

        void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
            // Reports the current ButtonAction and ButtonValue as they are when the finger lifts.
            onClicked?.Invoke(ButtonAction, ButtonValue);
        }
    }
}
