// Stand-in for Rg.Plugins.Popup's animations (ScaleAnimation and its base): the values a page sets; nothing is drawn.
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    /// <summary>
    /// The library's IPopupAnimation declares Preparing, Disposing, Appearing and Disappearing
    /// members, but this stub interface declares none.
    /// </summary>
    public interface IPopupAnimation
    {
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Rg.Plugins.Popup.Animations.Base
{
    public abstract class BaseAnimation : IPopupAnimation
    {
        [TypeConverter(typeof(Converters.TypeConverters.UintTypeConverter))]
        public uint DurationIn { get; set; } = 200;

        [TypeConverter(typeof(Converters.TypeConverters.UintTypeConverter))]
        public uint DurationOut { get; set; } = 200;

        [TypeConverter(typeof(Converters.TypeConverters.EasingTypeConverter))]
        public Easing EasingIn { get; set; } = Easing.Linear;

        [TypeConverter(typeof(Converters.TypeConverters.EasingTypeConverter))]
        public Easing EasingOut { get; set; } = Easing.Linear;
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation : BaseAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}
