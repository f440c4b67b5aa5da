/*
 * Holds colours as float components in HSV form and in RGBA form.
 */
namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public struct HSV
    {
        public float H;
        public float S;
        public float V;
    }

    struct RGBA
    {
        public float R;
        public float G;
        public float B;
        public float A;
    }
}
