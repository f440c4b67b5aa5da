// Stand-in for Rg.Plugins.Popup's type converters: the text of a XAML attribute to uint / Easing.
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Converters.TypeConverters
{
    public class UintTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint result))
                return result;
            throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(uint)}");
        }
    }

    public class EasingTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            // The names are Xamarin.Forms.Easing's own statics (SinIn, SinOut, CubicIn, SpringOut ...).
            FieldInfo field = value == null ? null : typeof(Easing).GetField(value.Trim(), BindingFlags.Public | BindingFlags.Static);
            if (field?.GetValue(null) is Easing easing)
                return easing;
            throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(Easing)}");
        }
    }
}
