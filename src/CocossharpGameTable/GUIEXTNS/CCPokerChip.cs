/*
 * Shows a chip as a centred background sprite with a label that displays the value in abbreviated
 * form. Setting ChipValue rewrites the label and shows the node only for values above zero.
 */
using System;
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCPokerChip : CCNode
    {
        float chipValue;

        public CCSprite ChipSprite { get; set; }
        public CCLabel ChipLable { get; set; }

        public float ChipValue
        {
            set
            {
                chipValue = value;

                ChipLable.Text = UtilityClasses.ModCommon.ToKMB(Convert.ToDouble(chipValue));

                // A value of 0 or below hides the whole node, including its label.
                if (chipValue > 0)
                {
                    Visible = true;
                }
                else
                {
                    Visible = false;
                }
            }
            get
            {
                return chipValue;
            }
        }

        /// <summary>
        /// Loads the sprite from the image file and hands it to the sprite-based constructor.
        /// </summary>
        public CCPokerChip(string bckImage, CCSize cntrlSize)
            :this(new CCSprite(bckImage), new CCSize(cntrlSize.Width, cntrlSize.Height))
        {
           
        }

        public CCPokerChip(CCSprite bckSprite, CCSize cntrlSize)
        {
            // Scaling the node also scales both children.
            ScaleX = App.DisplayScaleX;
            ScaleY = App.DisplayScaleY;

            ChipSprite = bckSprite;
            var size = bckSprite.BoundingBox;
            // The node's size comes from the sprite's bounding box before the sprite's ContentSize
            // is replaced with cntrlSize.
            ContentSize = new CCSize(size.Size.Width, size.Size.Height);
            ChipSprite.AnchorPoint = CCPoint.AnchorMiddle;
            ChipSprite.BlendFunc = CCBlendFunc.NonPremultiplied;
            ChipSprite.ContentSize = cntrlSize;
            ChipSprite.Position = ContentSize.Center;
            this.AddChild(ChipSprite);
            ChipLable = new CCLabel("", "fonts/Roboto-Regular_1", 15, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(cntrlSize.Width / 2 + 25, 10),
                VerticalAlignment = CCVerticalTextAlignment.Top,
                HorizontalAlignment = CCTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };
            this.AddChild(ChipLable);
        }
    }
}
