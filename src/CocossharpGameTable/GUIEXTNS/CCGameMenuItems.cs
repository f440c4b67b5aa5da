/*
 * Builds a menu entry from two child items, an image at the left and a text label beside it, with
 * a `MenuText` property that rewrites the label's text after construction. `ID` is only stored
 * here; nothing in this class reads it.
 */
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable.GUIEXTNS
{
    public class CCGameMenuItems : CCMenuItem
    {
        public CCMenuItem Menuitem;

        public string ID
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        public CCMenuItem MenuitemText;
        private string id;
        private string menutext;

        public string MenuText
        {
            get { return menutext; }
            set
            {
                // The cast relies on the constructor having assigned a `CCMenuItemLabel` to
                // `MenuitemText`.
                menutext = value;
                ((CCMenuItemLabel)MenuitemText).Label.Text = menutext;
            }
        }

        public CCGameMenuItems(string ImageName, string MenuName, float ScaleSize)
        {
            CCSprite BtnImage1 = new CCSprite(ImageName) { BlendFunc = CCBlendFunc.NonPremultiplied };
            // `ScaleSize` stretches the image only vertically; the horizontal scale is left
            // unchanged.
            Menuitem = new CCMenuItemImage(BtnImage1, null) { Position = new CCPoint(000f + 25, 000f + 15), ScaleY = ScaleSize, ContentSize = new CCSize(60, 60) };
            AddChild(Menuitem);

            MenuitemText = new CCMenuItemLabel(new CCLabel(MenuName, "Arial", 26, CCLabelFormat.SystemFont), null) { Position = new CCPoint(120, 000f + 010), ContentSize = new CCSize(100, 20) };
            AddChild(MenuitemText);
        }
    }
}
