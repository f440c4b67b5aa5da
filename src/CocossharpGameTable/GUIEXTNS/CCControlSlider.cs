using System;
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    /// <summary>
    /// The bet slider: a track, its filled part, a thumb and a box showing the amount. A touch
    /// along the track sets Value between MinimumValue and MaximumValue, in steps of
    /// SnappingInterval (within half a step of the top, the top itself), or to the cent on a
    /// decimal table. The table turns it upright with Rotation -90, so the track runs up the screen.
    /// </summary>
    public class CCControlSlider : CCNode
    {
        const float TrackLength = 300f;
        CCSprite progressSprite;
        CCSprite thumbSprite;
        CCLabel valueLable;
        float value;

        public float MinimumValue { get; set; }
        public float MaximumValue { get; set; }
        public float SnappingInterval { get; set; }
        public bool IsDecimalTable { get; set; }

        public float Value
        {
            set
            {
                float newValue = Math.Min(Math.Max(value, MinimumValue), MaximumValue);
                if (IsDecimalTable)
                    newValue = (float)Math.Round(newValue, 2);
                else if (SnappingInterval > 0)
                    newValue = MaximumValue - newValue < SnappingInterval / 2 ? MaximumValue : Math.Min(MaximumValue, MinimumValue + (float)Math.Round((newValue - MinimumValue) / SnappingInterval) * SnappingInterval);
                this.value = newValue;
                float part = MaximumValue > MinimumValue ? (newValue - MinimumValue) / (MaximumValue - MinimumValue) : 0;
                thumbSprite.PositionX = part * TrackLength;
                progressSprite.ScaleX = part;
                valueLable.Text = UtilityClasses.ModCommon.ToKMB(newValue);
            }
            get { return value; }
        }

        public CCControlSlider(string backgroundFile, string progressFile, string thumbFile, string valueBoxFile)
        {
            ContentSize = new CCSize(TrackLength, 40);
            AnchorPoint = CCPoint.AnchorMiddle;
            AddChild(new CCSprite(backgroundFile) { AnchorPoint = new CCPoint(0, 0.5f), Position = new CCPoint(0, 20), ContentSize = new CCSize(TrackLength, 20) });
            progressSprite = new CCSprite(progressFile) { AnchorPoint = new CCPoint(0, 0.5f), Position = new CCPoint(0, 20), ContentSize = new CCSize(TrackLength, 20), ScaleX = 0 };
            thumbSprite = new CCSprite(thumbFile) { Position = new CCPoint(0, 20), ContentSize = new CCSize(40, 40) };
            var valueBox = new CCSprite(valueBoxFile) { Position = new CCPoint(TrackLength + 50, 20), ContentSize = new CCSize(80, 40), Rotation = 90 };
            valueLable = new CCLabel("", "fonts/Roboto-Regular_1", 20, CCLabelFormat.SystemFont) { Position = valueBox.Position, Rotation = 90 };
            AddChild(progressSprite);
            AddChild(thumbSprite);
            AddChild(valueBox);
            AddChild(valueLable);
            AddEventListener(new CCEventListenerTouchOneByOne
            {
                IsSwallowTouches = true,
                OnTouchBegan = (touch, touchEvent) => Visible && OnTrack(touch) && SetValueFrom(touch),
            }, this);
        }

        /// <summary>
        /// The upright track stands centred on Position, TrackLength * ScaleX high and 40 wide; a
        /// touch on the thumb (40 across) past an end of it counts as that end.
        /// </summary>
        bool OnTrack(CCTouch touch)
        {
            CCPoint point = WorldToParentspace(touch.Location);
            float half = TrackLength * ScaleX / 2;
            return Math.Abs(point.X - PositionX) <= 40 && Math.Abs(point.Y - PositionY) <= half + 20;
        }

        bool SetValueFrom(CCTouch touch)
        {
            CCPoint point = WorldToParentspace(touch.Location);
            float half = TrackLength * ScaleX / 2;
            float part = Math.Min(Math.Max((point.Y - (PositionY - half)) / (2 * half), 0), 1);
            Value = MinimumValue + part * (MaximumValue - MinimumValue);
            return true;
        }
    }
}
