/*
 * Menu view code-behind that turns taps on its join and create items into one ListItemClicked
 * event carrying a fixed key string.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnionMenu : ContentView
    {
        /// <summary>
        /// Subscribers tell the two items apart only by the key string passed, "JOINUNION" or
        /// "CREATEUNION".
        /// </summary>
        public event UnionMenuDelegate ListItemClicked;


        public UnionMenu()
        {
            InitializeComponent();
        }

        private void OnJoinUnionClick(object sender, EventArgs args)
        {
            ListItemClicked("JOINUNION");
        }
        private void OnCreateUnionClick(object sender, EventArgs args)
        {
            ListItemClicked("CREATEUNION");
        }
    }

}
