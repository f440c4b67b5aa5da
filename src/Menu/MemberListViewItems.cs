/*
 * Holds one menu list entry's identifier, display text and image source as settable strings.
 */
namespace Garmerel.Views.Menu
{
    public class MemberListViewItems
    {
        public string Id
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// An auto-property, so setting it neither validates the value nor raises change
        /// notifications.
        /// </summary>
        public string RBImageSource
        {
            get;
            set;
        }
    }
}
