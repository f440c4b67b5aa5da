/*
 * Fills the hand-history popup from objHandHistoryList by binding the list, showing the hand label
 * and blinds image, and opening the first entry through OnHandTap.
 */
using Garmerel.Models;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage
    {
        private async Task LoadHandHistory()
        {
            try
            {
                // With an empty list the labels stay hidden and no hand is opened.
                if (objHandHistoryList.Count > 0)
                {
                    lblHandNumber.IsVisible = true;
                    ImgBlinds.IsVisible = true;
                    tempLastHandDetailsList = (LastHandDetailsList)objHandHistoryList[0];
                    vm.HHCurentHandBlinds = Blinds;
                    HandHistoryListview.ItemsSource = objHandHistoryList;
                    // A HandNumber of "12" selects hand 12; a failed cast or conversion ends the
                    // load inside the catch.
                    int i = System.Convert.ToInt32(tempLastHandDetailsList.HandNumber);

                    OnHandTap(i);
                }
            }
            catch(Exception Erc)
            {

            }
        }
    }
}
