// Stand-in for CocosSharp: the value types (points, sizes, rectangles, colours, blending) and enums the table uses.

namespace CocosSharp
{
    public struct CCPoint
    {
        public static readonly CCPoint Zero = new CCPoint(0, 0);
        public static readonly CCPoint AnchorMiddle = new CCPoint(0.5f, 0.5f);
        public static readonly CCPoint AnchorLowerLeft = new CCPoint(0, 0);

        public float X;
        public float Y;

        public CCPoint(float x, float y) { X = x; Y = y; }

        public override string ToString() => $"({X}, {Y})";
    }

    public struct CCSize
    {
        public static readonly CCSize Zero = new CCSize(0, 0);

        public float Width;
        public float Height;

        public CCSize(float width, float height) { Width = width; Height = height; }

        public CCPoint Center => new CCPoint(Width / 2, Height / 2);

        public override string ToString() => $"{Width}x{Height}";
    }

    /// <summary>An integer size, as CCGameView.DesignResolution takes it.</summary>
    public struct CCSizeI
    {
        public int Width;
        public int Height;

        public CCSizeI(int width, int height) { Width = width; Height = height; }
    }

    public struct CCRect
    {
        public CCPoint Origin;
        public CCSize Size;

        public CCRect(float x, float y, float width, float height)
        {
            Origin = new CCPoint(x, y);
            Size = new CCSize(width, height);
        }

        public float MinX => Origin.X;
        public float MinY => Origin.Y;
        public float MaxX => Origin.X + Size.Width;
        public float MaxY => Origin.Y + Size.Height;

        public bool ContainsPoint(CCPoint point) =>
            point.X >= MinX && point.X <= MaxX && point.Y >= MinY && point.Y <= MaxY;

        public override string ToString() => $"[{Origin} {Size}]";
    }

    public struct CCColor3B
    {
        public static readonly CCColor3B White = new CCColor3B(255, 255, 255);
        public static readonly CCColor3B Yellow = new CCColor3B(255, 255, 0);

        public byte R;
        public byte G;
        public byte B;

        public CCColor3B(byte red, byte green, byte blue) { R = red; G = green; B = blue; }

        public CCColor3B(CCColor4B color) : this(color.R, color.G, color.B) { }

    }

    public struct CCColor4B
    {
        public static readonly CCColor4B White = new CCColor4B(255, 255, 255, 255);
        public static readonly CCColor4B Yellow = new CCColor4B(255, 255, 0, 255);

        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public CCColor4B(byte red, byte green, byte blue, byte alpha) { R = red; G = green; B = blue; A = alpha; }
    }

    public struct CCBlendFunc
    {
        public static readonly CCBlendFunc NonPremultiplied = new CCBlendFunc(CCOGLES.GL_SRC_ALPHA, CCOGLES.GL_ONE_MINUS_SRC_ALPHA);

        public int Source;
        public int Destination;

        public CCBlendFunc(int source, int destination) { Source = source; Destination = destination; }
    }

    /// <summary>The GL blend factor constants the code names.</summary>
    public static class CCOGLES
    {
        public const int GL_ZERO = 0;
        public const int GL_ONE = 1;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_DST_ALPHA = 0x0304;
    }

    public enum CCLabelFormat { SystemFont }
    public enum CCTextAlignment { Left, Center, Right }
    public enum CCVerticalTextAlignment { Top, Center, Bottom }
    public enum CCLabelLineBreak { None, Character, Word }
    public enum CCProgressTimerType { Radial, Bar }
    public enum CCViewResolutionPolicy { ExactFit, NoBorder, ShowAll }
}
