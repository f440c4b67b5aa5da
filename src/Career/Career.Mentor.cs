/*
 * Shows a landing blurb and a list of careers for one module. The constructor fills in fallback
 * text, then CheckLogin either opens a login popup or loads the career list. Each time the page
 * appears, the landing content is refreshed: local storage is tried first, then the server, and
 * server results are cached. The list is also reloaded when gotQuestionaire is true. Tapping a
 * career cell moves the selection to that item, records it with Careerslist and opens a
 * CareerSelected page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using ModernHttpClient;

using Xamarin.Forms;
using Plugin.Settings;
using Garmerel.ViewModels;
using Newtonsoft.Json;
using Garmerel.Models;
using System.IO.Compression;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Garmerel.Services;
using Rg.Plugins.Popup.Extensions;

namespace Garmerel.Views.Career
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Career : ContentPage
    {
        HttpClient http;
        /// <summary>
        /// Endpoint URLs are built by appending an action name to StaticData.API_Career.
        /// </summary>
        string listingContinuousResponses_URL = StaticData.API_Career + "ListingContinuousResponses";
        string ContinuousResponsesStatus_URL = StaticData.API_Career + "ContinuousResponsesList";
        string SubmitResponse_URL = StaticData.API_Career + "SubmitResponse";
        string UpdateActiveStatus_URL = StaticData.API_Career + "UpdateActiveStatus";
        CollegeModel colleges;
        List<QuestionsModel> capturedResponses = new List<QuestionsModel>();
        List<CareerListModel> careerList;
        string module = "";
        List<Review> updatedResult;
        /// <summary>
        /// When true, OnAppearing reloads the career list each time the page is shown again.
        /// </summary>
        Boolean gotQuestionaire = false;
        bool wantToLeave = false;

        public Career(string module)
        {
            this.module = module;
            http = new HttpClient();

            InitializeComponent();

            this.Title = "Stride";
            // This placeholder text stays visible until GetLanding replaces it with content from
            // storage or the server.
            lblContents.Text = BorderRadiusConverter.text_transformer("&quotStride&quot is a mission to provide an indispensable career mentor for tertiary students. &#13;&#10;Use Stride to get good career guidance with our recommended actionable solutions.");
            lblHeader.Text = "Career Growth Journey";

            // A constructor cannot await, so the login check runs fire-and-forget and any
            // exception it throws goes unobserved.
            _ = CheckLogin();
        }

        private async Task GetLanding()
        {
            Functions.SetLoader(Load_with1, logo1, load_with_text1);
            // A null result means nothing is cached locally under the "Stride" key.
            var content = Functions.GetLanding("Stride");

            if (content == null)//not in local storage
            {
                content = await Functions.GetLandingFromSvr("Stride");

                // Only non-null server results are cached, so a failed fetch is retried the next
                // time the page appears.
                if (content != null)
                    Functions.AddRecordToDict("Stride", content);
            }

            if (content != null)
            {
                lblContents.Text = BorderRadiusConverter.text_transformer((string)content.content);
                load_with_text2.Text = (string)content.load_with_text;
                Title = (string)content.title;
                lblHeader.Text = (string)content.title;

                // load_with holds either an image URL, which is shown as a logo with caption text,
                // or an animation that is set on the animated loader instead.
                if (Functions.IsURL((string)content.load_with))
                {
                    load_with.IsAnimationPlaying = false;
                    load_with.IsVisible = false;
                    logo2.Source = (string)content.load_with;
                    load_with_text2.IsVisible = true;
                    logo2.IsVisible = true;
                }
                else
                {
                    load_with.Animation = (string)content.load_with;
                    logo2.IsVisible = false;
                    load_with_text2.IsVisible = false;
                }
            }

            // The loader is hidden even when no content was found, so the fallback text stays on
            // screen.
            Functions.HideLoader(Load_with1, logo1, load_with_text1);
        }

     
        protected override void OnAppearing()
        {
            //Interstitial loading, load_with text and logo from server
            _ = GetLanding();
            base.OnAppearing();

            if (gotQuestionaire)
            {
                _ = GetCareerList();
            }
        }

        private async Task CheckLogin()
        {
            if(!Functions.isValidatedUser)
            {
                // On this path the career list is not loaded.
                _ = Navigation.PushPopupAsync(new PopupHome(this));
            }
            else
            {                
                _ = GetCareerList();
            }            
        }

        private void Comparaision_Tapped(object sender, EventArgs e)
        {
            // Every border is cleared before the new selection, so only the tapped item can end up
            // highlighted.
            careerList.ForEach((item) => item.OuterBorderStrokeThickness = 0);
            var _previousSelection = careerList.Find(x => x.IsSelected == true);
            if (_previousSelection != null)
            {
                _previousSelection.IsSelected = false;
                _previousSelection.OuterBorderStrokeThickness = 0;
            }

            var cell = (Grid)sender;
            // The index comes from the cell's binding context, so careerList must stay in the same
            // order as the displayed items.
            var _selectedItem = careerList[cell.BindingContext.BindingObjectIndex()];
            Careerslist.SendSelected(_selectedItem);

            CareerSelected careerSelected =  new CareerSelected(_selectedItem, Careerslist.AllSelectedItems.Count, Careerslist.keyCarike.Text);
            careerSelected.BindingContext = cell.BindingContext;
            careerSelected.Title = this.Title;

            // On Android the page is pushed onto the navigation stack. On other platforms it is
            // shown modally.
            if (Device.RuntimePlatform == Device.Android)
                Application.Current.MainPage.Navigation.PushAsync(careerSelected);
            else
                Application.Current.MainPage.Navigation.PushModalAsync(careerSelected);
        }

        private void StackLayout_SizeChanged(object sender, EventArgs e)
        {
            // The height matches the current width, which keeps the element square, and it is then
            // scaled to 90%.
            Comparaision.HeightRequest = Comparaision.Width;
            Comparaision.ScaleY = 0.9;
            Comparaision.ScaleX = 0.9;
        }
    }
}
