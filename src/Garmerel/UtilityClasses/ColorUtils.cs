/*
 * Two shared colours, parsed once from hex text when the class first loads.
 */
using Xamarin.Forms;

namespace Garmerel.UtilityClasses
{
    public static class ColorUtils
    {
        public static Color TabSelectionColor = Color.FromHex("#10528F");
        public static Color DetailSeparatorColor = Color.FromHex("#363E4E");
    }
}
