/*
 * Builds a menu entry from a hidden highlight sprite, an icon and a text label, then attaches a
 * touch listener. A press inside the node's bounds shows the highlight, and the release hides it
 * and raises OnButtonClicked with ID. Presses are accepted only while the node is visible, a
 * handler is subscribed and the grandparent GameTableLayer reports MenuLayer as its ActiveLayer.
 */
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCMenuButton : CCNode
    {
        CCSprite buttonImage;
        CCLabel buttonLable;
        CCSprite SelectedImage;


        string buttonText;
        string id;



        /// <summary>
        /// Raised on touch release with the button's ID, so subscribers can tell several buttons
        /// apart through one handler.
        /// </summary>
        public event OnClicked OnButtonClicked;
        public delegate void OnClicked(string ID);

        public string ButtonText
        {
            set
            {
                buttonText = value;
                // The label is created in the constructor, so the text can be changed at any time
                // after construction.
                buttonLable.Text = buttonText;
            }
            get { return buttonText; }
        }
        public string ID
        {
            set { id = value; }
            get { return id; }
        }

        public CCMenuButton(string imageFile, string buttonText, float ScaleSize)
        {
            CreateButtonControl(imageFile, buttonText, ScaleSize);
            AttachListener();
        }

        private void CreateButtonControl(string imageFile, string buttonText, float scaleSize)
        {
            buttonImage = new CCSprite(imageFile)
            {
                AnchorPoint = new CCPoint(0.0f, 0.0f),
                IsAntialiased = true,
                Position = new CCPoint(8, 8),
				ContentSize = new CCSize (40, 40),
				BlendFunc = CCBlendFunc.NonPremultiplied,
            };

			buttonLable = new CCLabel(buttonText, "fonts/Roboto-Regular_1", 22, CCLabelFormat.SystemFont)
            {
                AnchorPoint = new CCPoint(0.0f, 0.0f),
                Position = new CCPoint(65, 16),
				VerticalAlignment = CCVerticalTextAlignment.Top,
				HorizontalAlignment = CCTextAlignment.Center,
				Dimensions = this.ContentSize,
				IsAntialiased = true,
                
            };

            SelectedImage = new CCSprite("MenuSelected.png")
            {
                AnchorPoint = new CCPoint(0.0f, 0.0f),
                Position = new CCPoint(0f, 4f),
                ContentSize = new CCSize(224, 48),
				Visible=false,
            };

            // Children with equal z order draw in the order they are added, so the highlight sits
            // beneath the icon and the label.
            this.AddChild(SelectedImage);
            this.AddChild(buttonImage);
            this.AddChild(buttonLable);
        }

        void AttachListener()
        {
            var listener = new CCEventListenerTouchOneByOne()
            {
             	IsSwallowTouches = true,
				OnTouchBegan = OnTouchBegan,
                OnTouchEnded = OnTouchEnded,
            };
            this.AddEventListener(listener, this);
        }

        bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            // The cast throws unless the button sits exactly two levels below a GameTableLayer.
            bool acked = this.Visible && OnButtonClicked != null && ((GameTableLayer)this.Parent.Parent).ActiveLayer == ActiveLayerList.MenuLayer ? true : false;
            if (acked)
            {
                if (TouchHits(touch))
                {

                    SelectedImage.Visible=true;
                    // Returning true claims the touch, so OnTouchEnded runs for it, and
                    // IsSwallowTouches keeps other listeners from receiving it.
                    return true;
                }
                return false;
            }
            return false;
        }

        void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
            SelectedImage.Visible = false;
            // This fires even if the finger is lifted outside the button; it is only reached after
            // OnTouchBegan confirmed a subscribed handler.
            OnButtonClicked.Invoke(ID);
        }

        bool TouchHits(CCTouch touch)
        {
            // BoundingBox is in parent coordinates, so the touch is converted into that space
            // before the containment test.
            return this.BoundingBox.ContainsPoint(this.WorldToParentspace(touch.Location));
        }

    }
}
