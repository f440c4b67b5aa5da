/*
 * Keeps a collapsible three-section career menu (Club, Lobby, Global) and a single selection
 * across the eight game options inside those sections, with each option naming itself to listeners
 * by a string key. Each option is drawn as a pair of stacked images, and its state lives only in
 * their Opacity values: the selected image of the pair is at 1 and the plain one at 0. Every
 * option handler reads its own pair to decide whether to redraw, then raises ClubItemClicked. The
 * three header handlers work the same way on Up/Down arrow images, so at most one section is open
 * at a time.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerMainMenu : ContentView
    {

        /// <summary>
        /// Raised by every option tap with the tapped option's key: "NLH", "PLO", "SNG", "MTT",
        /// "LobbyNLH", "LobbyPLO", "GlobalSNG" or "GlobalMTT".
        /// </summary>
        public event CareerMenuDelegate ClubItemClicked;


        /// <summary>
        /// Builds the XAML tree first, because every named element used below exists only after
        /// InitializeComponent has run.
        /// </summary>
        public CareerMainMenu()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control itself.
            BindingContext = this;

            // The menu starts with only the Club section shown; the arrow images keep whatever
            // opacity the XAML gives them.
            ClubMenu.IsVisible = true;
            LobbyMenu.IsVisible = false;
            GlobalMenu.IsVisible = false;

        }

        /// <summary>
        /// Makes NLH the one selected option across all three sections and reports it. Example:
        /// with PLO selected, NLH's selected image (RB_NLHImage2) is at 0, so it is raised to 1 and
        /// PLO's pair flips back to its plain image.
        /// </summary>
        void OnClubNLHClick(object sender, EventArgs args)
        {
            // Opacity is only ever set to exactly 0 or 1 here, so the exact comparison works; a
            // value of 0 means NLH is not yet selected. When it is already selected, the redraw is
            // skipped.
            if (RB_NLHImage2.Opacity == 0)
            {
                RB_NLHImage2.Opacity = 1;
                RB_NLHImage1.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;


                // Lobby and Global pairs are reset too, so selecting in one section clears a
                // choice made in another section.
                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;
              

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
            }
            // Runs whether or not the selection changed, so tapping the current option still
            // notifies listeners.
            ClubItemClicked("NLH");
        }

        /// <summary>
        /// Same pattern as OnClubNLHClick, with PLO as the selected pair.
        /// </summary>
        void OnClubPLOClick(object sender, EventArgs args)
        {
            if (RB_PLOImage2.Opacity == 0)
            {
                RB_PLOImage2.Opacity = 1;
                RB_PLOImage1.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;

                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;


                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
            }
            ClubItemClicked("PLO");
        }

        /// <summary>
        /// Same pattern, with SNG as the selected pair.
        /// </summary>
        void OnClubSNGClick(object sender, EventArgs args)
        {
            if (RB_SNGImage2.Opacity == 0)
            {
                RB_SNGImage2.Opacity = 1;
                RB_SNGImage1.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;

                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;


                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
            }
            ClubItemClicked("SNG");
        }

        /// <summary>
        /// Same pattern, with MTT as the selected pair.
        /// </summary>
        void OnClubMTTClick(object sender, EventArgs args)
        {
            if (RB_MTTImage2.Opacity == 0)
            {
                RB_MTTImage2.Opacity = 1;
                RB_MTTImage1.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;

                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;


                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
            }
            ClubItemClicked("MTT");
        }

        /// <summary>
        /// Lobby options use the reverse naming: the image with the "1" suffix (RB_NLHImageLB1) is
        /// the selected one, and the one without it is plain.
        /// </summary>
        void OnLobbyNLHClick(object sender, EventArgs args)
        {
            // A value of 0 means LobbyNLH is not selected yet. When it passes this check, all
            // eight pairs are written, leaving exactly one selected image visible.
            if (RB_NLHImageLB1.Opacity == 0)
            {
                RB_NLHImageLB1.Opacity = 1;
                RB_NLHImageLB.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;
            }
            // The key carries a "Lobby" prefix so listeners can tell it from the Club NLH option.
            ClubItemClicked("LobbyNLH");
        }

        /// <summary>
        /// Same pattern as OnLobbyNLHClick, with the Lobby PLO pair selected.
        /// </summary>
        void OnLobbyPLOClick(object sender, EventArgs args)
        {
            if (RB_PLOImageLB1.Opacity == 0)
            {
                RB_PLOImageLB1.Opacity = 1;
                RB_PLOImageLB.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;

            }
            ClubItemClicked("LobbyPLO");
        }


        /// <summary>
        /// Global options also mark selection with the "1" suffix image (RB_SNGGTImage1).
        /// </summary>
        void OnGlobalSNGClick(object sender, EventArgs args)
        {
            // Passes only when GlobalSNG is not already selected. All eight pairs are then reset,
            // the same way as in the other option handlers.
            if (RB_SNGGTImage1.Opacity == 0)
            {
                RB_SNGGTImage1.Opacity = 1;
                RB_SNGGTImage.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;
            }
            ClubItemClicked("GlobalSNG");
        }

        /// <summary>
        /// Same pattern as OnGlobalSNGClick, with the Global MTT pair selected.
        /// </summary>
        void OnGlobalMTTClick(object sender, EventArgs args)
        {
            if (RB_MTTGTImage1.Opacity == 0)
            {
                RB_MTTGTImage1.Opacity = 1;
                RB_MTTGTImage.Opacity = 0;
                RB_NLHImage1.Opacity = 1;
                RB_NLHImage2.Opacity = 0;
                RB_PLOImage1.Opacity = 1;
                RB_PLOImage2.Opacity = 0;
                RB_SNGImage1.Opacity = 1;
                RB_SNGImage2.Opacity = 0;
                RB_NLHImageLB.Opacity = 1;
                RB_NLHImageLB1.Opacity = 0;
                RB_PLOImageLB.Opacity = 1;
                RB_PLOImageLB1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;
                RB_MTTImage1.Opacity = 1;
                RB_MTTImage2.Opacity = 0;
            }
            ClubItemClicked("GlobalMTT");
        }



        /// <summary>
        /// Works as an accordion toggle. If the Club arrow shows Up (closed), Club opens and the
        /// other two sections close. If it shows Down (open), all three sections close. If neither
        /// arrow image is at 1, nothing changes.
        /// </summary>
        void OnClubClick(object sender, EventArgs args)
        {
            if (UpClub.Opacity == 1)
            {
                DownClub.Opacity = 1;
                UpClub.Opacity = 0;
                ClubMenu.IsVisible = true;

                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                // Closes the tornament view along with the Global section, because only
                // OnGlobalClick turns it on.
                tornament.IsVisible = false;
            }
            else if (DownClub.Opacity == 1)
            {
                // Collapse branch: Down at 0 and Up at 1 is the closed state. Every section is set
                // to closed, not only Club.
                DownClub.Opacity = 0;
                UpClub.Opacity = 1;
                ClubMenu.IsVisible = false;

                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
            }

            // Ends the handler; no code depends on it.
            return;
        }
        /// <summary>
        /// Same accordion rule as OnClubClick, applied to Lobby. Example: with Club open, tapping
        /// Lobby finds UpLG at 1, so Lobby opens while Club's arrow flips back to Up and ClubMenu
        /// is hidden.
        /// </summary>
        void OnLobbyClick(object sender, EventArgs args)
        {
            if (UpLG.Opacity == 1)
            {
                DownClub.Opacity = 0;
                UpClub.Opacity = 1;
                ClubMenu.IsVisible = false;

                DownLG.Opacity = 1;
                UpLG.Opacity = 0;
                LobbyMenu.IsVisible = true;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                tornament.IsVisible = false;
            }
            else if (DownLG.Opacity == 1)
            {
                // Lobby was open, so tapping it again closes all three sections.
                DownClub.Opacity = 0;
                UpClub.Opacity = 1;
                ClubMenu.IsVisible = false;

                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
            }

            return;
        }
        /// <summary>
        /// Same accordion rule, applied to Global. Opening Global is the only path in this control
        /// that makes the tornament view visible.
        /// </summary>
        void OnGlobalClick(object sender, EventArgs args)
        {
            // UpGT at 1 means Global is closed, so this tap opens it.
            if (UpGT.Opacity == 1)
            {
                DownClub.Opacity = 0;
                UpClub.Opacity = 1;
                ClubMenu.IsVisible = false;

                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 1;
                UpGT.Opacity = 0;
                GlobalMenu.IsVisible = true;
                // The tornament view is shown or hidden together with GlobalMenu, so the two stay
                // in step whenever a header is tapped.
                tornament.IsVisible = true;
            }
            else if(DownGT.Opacity == 1)
            {
                // Global was open, so every section closes, and the tornament view is hidden again
                // in this branch.
                DownClub.Opacity = 0;
                UpClub.Opacity = 1;
                ClubMenu.IsVisible = false;

                DownLG.Opacity = 0;
                UpLG.Opacity = 1;
                LobbyMenu.IsVisible = false;

                DownGT.Opacity = 0;
                UpGT.Opacity = 1;
                GlobalMenu.IsVisible = false;
                tornament.IsVisible = false;
            }
        }
    }
}
