// Stand-in for CocosSharp: the node kinds the table builds (layers, sprites, labels, menu items, progress bar,
// particles, draw node, render texture). They keep what they are given; nothing is drawn.
using System;

namespace CocosSharp
{
    public class CCLayer : CCNode
    {
        bool sized;

        public CCLayer() { }

        /// <summary>A layer with no size of its own takes its scene's size, as a full-screen layer does.</summary>
        public override CCSize ContentSize
        {
            get => sized || Scene == null ? base.ContentSize : Scene.ContentSize;
            set { sized = true; base.ContentSize = value; }
        }
    }

    public class CCLayerColor : CCLayer
    {
        public CCLayerColor() { }

        public CCLayerColor(CCColor4B color)
        {
            Color = new CCColor3B(color);
            Opacity = color.A;
        }
    }

    public class CCSprite : CCNode
    {
        bool sized;
        CCTexture2D texture;

        public CCSprite() { AnchorPoint = CCPoint.AnchorMiddle; }

        public CCSprite(CCTexture2D texture, CCRect? texRectInPixels = null, bool rotated = false) : this()
        {
            Texture = texture;
            if (texRectInPixels.HasValue) ContentSize = texRectInPixels.Value.Size;
        }

        /// <summary>A sprite of the named image; a missing file gives a blank texture of that name.</summary>
        public CCSprite(string fileName) : this(CCTextureCache.SharedTextureCache[fileName]) { }

        public CCSprite(CCSpriteFrame frame) : this(frame.Texture, frame.TextureRectInPixels) { }

        public CCTexture2D Texture
        {
            get => texture;
            set
            {
                texture = value;
                if (!sized && value != null) base.ContentSize = value.ContentSizeInPixels;
            }
        }

        public override CCSize ContentSize
        {
            get => base.ContentSize;
            set { sized = true; base.ContentSize = value; }
        }

        public CCRect TextureRectInPixels => new CCRect(0, 0, texture?.PixelsWide ?? 0, texture?.PixelsHigh ?? 0);
        public CCBlendFunc BlendFunc { get; set; } = CCBlendFunc.NonPremultiplied;
        public bool IsAntialiased { get; set; }
        public bool FlipX { get; set; }
    }

    /// <summary>Stands in for a sprite drawn through a mask; the mask changes nothing when nothing is drawn.</summary>
    public class CCMaskedSprite : CCSprite
    {
        public CCMaskedSprite(CCTexture2D texture, byte[] mask) : base(texture) { }
    }

    public class CCLabel : CCNode
    {
        bool sized;

        public CCLabel(string text, string fontName, float fontSize, CCLabelFormat labelFormat)
        {
            AnchorPoint = CCPoint.AnchorMiddle;
            Text = text;
            FontSize = fontSize;
        }

        public string Text { get; set; }
        public float FontSize { get; set; }
        public CCSize Dimensions { get; set; }
        public CCLabelLineBreak LineBreak { get; set; }
        public CCTextAlignment HorizontalAlignment { get; set; }
        public CCVerticalTextAlignment VerticalAlignment { get; set; }
        public bool IsAntialiased { get; set; }

        /// <summary>The given size, else the dimensions, else one line of the text at about half the font size a letter.</summary>
        public override CCSize ContentSize
        {
            get
            {
                if (sized) return base.ContentSize;
                if (Dimensions.Width > 0 && Dimensions.Height > 0) return Dimensions;
                return new CCSize((Text ?? "").Length * FontSize * 0.5f, FontSize);
            }
            set { sized = true; base.ContentSize = value; }
        }
    }

    public class CCMenuItem : CCNode
    {
        public CCMenuItem() { }

        public CCMenuItem(Action<object> target) { Target = target; }

        /// <summary>What a tap on the item would call; nothing taps a menu item on the table.</summary>
        public Action<object> Target { get; }
    }

    public class CCMenuItemImage : CCMenuItem
    {
        public CCMenuItemImage(CCSprite normalSprite, Action<object> target) : base(target)
        {
            NormalImage = normalSprite;
            if (normalSprite != null)
            {
                ContentSize = normalSprite.ContentSize;
                AddChild(normalSprite);
            }
        }

        public CCSprite NormalImage { get; }
    }

    public class CCMenuItemLabel : CCMenuItem
    {
        public CCMenuItemLabel(CCLabel label, Action<object> target) : base(target)
        {
            Label = label;
            if (label != null) AddChild(label);
        }

        public CCLabel Label { get; }
    }

    public class CCProgressTimer : CCNode
    {
        public CCProgressTimer(CCSprite sprite)
        {
            Sprite = sprite;
            if (sprite != null) ContentSize = sprite.ContentSize;
        }

        public CCSprite Sprite { get; set; }
        public CCProgressTimerType Type { get; set; }
        public float Percentage { get; set; }
        public CCPoint Midpoint { get; set; }
        public CCPoint BarChangeRate { get; set; }
    }

    public class CCParticleSystem : CCNode
    {
        float age;

        public CCParticleSystem() { Schedule(Age); }

        public int TotalParticles { get; set; }
        public float Duration { get; set; }
        public float StartSize { get; set; }
        public float EndSize { get; set; }
        public float EndSizeVar { get; set; }
        public CCPoint PositionVar { get; set; }
        public float Life { get; set; }
        public float LifeVar { get; set; }
        public CCPoint Gravity { get; set; }
        public bool AutoRemoveOnFinish { get; set; }

        // The burst ends when it has emitted and its longest-lived particle is gone.
        void Age(float dt)
        {
            age += dt;
            if (age < Duration + Life + LifeVar) return;
            Unschedule(Age);
            if (AutoRemoveOnFinish) RemoveFromParent();
        }
    }

    public class CCParticleExplosion : CCParticleSystem
    {
        public CCParticleExplosion(CCPoint position)
        {
            Position = position;
            Duration = 0.1f;
        }
    }

    public class CCDrawNode : CCNode
    {
        public CCBlendFunc BlendFunc { get; set; } = CCBlendFunc.NonPremultiplied;
    }

    /// <summary>An off-screen target; what is visited between Begin and End would be drawn into Sprite.</summary>
    public class CCRenderTexture : CCNode
    {
        public CCRenderTexture(CCSize contentSize, CCSize textureSizeInPixels)
        {
            ContentSize = contentSize;
            Sprite = new CCSprite(new CCTexture2D("render texture", textureSizeInPixels)) { ContentSize = contentSize };
        }

        public CCSprite Sprite { get; }

        public void Begin() { }

        public void End() { }
    }
}
