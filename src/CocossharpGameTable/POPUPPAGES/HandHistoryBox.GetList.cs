/*
 * Fills the hand history popup from objHandHistoryList: the first entry becomes the page's binding
 * context and decides whether the card background shows, while the list view gets every entry and
 * the player list gets the first entry's other players.
 */
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Garmerel.Models;


namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HandHistoryBox : PopupPage
    {
        public HandHistoryBox()
        {
            InitializeComponent();
        }

        private async Task GetList_Clicked(object sender, EventArgs e)
        {
            // Any exception, such as a failed cast below, is swallowed, so the page may be left
            // partly filled.
            try
            {
                // An empty list changes nothing and avoids indexing [0].
                if (objHandHistoryList.Count > 0)
                {
                    tempLastHandDetailsList = (LastHandDetailsList)objHandHistoryList[0];
                    BindingContext = tempLastHandDetailsList;

                    // The card background shows only when the first entry has a MyCard1.
                    if (tempLastHandDetailsList.MyCard1 != null)
                    {
                        ImgHandCardBg.IsVisible = true;
                    }
                    else
                    {
                        ImgHandCardBg.IsVisible = false;
                    }

                    HandHistoryListview.ItemsSource = objHandHistoryList;

                    // When otherPlayerDetails is null, the player list keeps its previous items.
                    if (objHandHistoryList[0].otherPlayerDetails != null)
                    {
                        LastHandDetailsListView.ItemsSource = objHandHistoryList[0].otherPlayerDetails;
                    }
                    
                }
            }
            catch (Exception) { }
        }
    }
}
