using Garmerel.ViewModels.Lobby;

namespace Garmerel
{
    /// <summary>
    /// The statics of the application that pages, view models and the game table read. The start
    /// (constructor, MainPage, resources) is in App.xaml.cs.
    /// </summary>
    public partial class App : Xamarin.Forms.Application
    {
        public static MainUserViewModel objMainUserViewModel;

        /// <summary>
        /// Device-to-design scale of the game table; 1 on a screen of the design size.
        /// </summary>
        public static float DisplayScaleX = 1f;
        public static float DisplayScaleY = 1f;
        public static float ExtraScreenWidth = 0f;
        public static float DisplayScreenWidth = 720f;
    }
}
