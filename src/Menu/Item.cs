namespace Garmerel.Views.Menu
{
    /// <summary>
    /// A row of SlideMenuView: the text and the picture its layout binds.
    /// </summary>
    public class Item
    {
        public string Text
        {
            get;
            set;
        }

        public string ImageFilename
        {
            get;
            set;
        }
    }
}
