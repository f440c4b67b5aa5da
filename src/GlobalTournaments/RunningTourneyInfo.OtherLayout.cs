/*
 * Loads this popup page's XAML layout, then looks up each named element in the loaded tree and
 * stores it in a field, so the rest of the class can set label text and change the grid's columns,
 * rows and list. InitializeComponent must run before any field is read, because until then every
 * field is null. FindByName gives null when no element has that name, so a name missing from the
 * markup leaves its field null rather than failing. The list is the only element that gets further
 * setup here: an item template built from LoadLevelItemTemplate.
 */
namespace Garmerel.Views.GlobalTournaments
{
    using Xamarin.Forms.Xaml;
    
    [XamlFilePathAttribute("D:\\Lormeren_Backup\\Xamarin\\Garmerel Final\\Garmerel\\Garmerel\\Garmerel\\Views\\GlobalTournaments" +
        "\\RunningTourneyInfo.xaml")]
    public partial class RunningTourneyInfo : global::Rg.Plugins.Popup.Pages.PopupPage
    {
        
        /// <summary>
        /// Root grid of the popup; its column and row definitions below are held separately so
        /// their sizes can be read or changed in code.
        /// </summary>
        private global::Xamarin.Forms.Grid GridRootLayout;
        
        private global::Xamarin.Forms.ColumnDefinition column1;
        
        private global::Xamarin.Forms.ColumnDefinition column2;
        
        private global::Xamarin.Forms.ColumnDefinition column3;
        
        private global::Xamarin.Forms.ColumnDefinition column4;
        
        private global::Xamarin.Forms.RowDefinition row2;
        
        private global::Xamarin.Forms.Label StageLbl;
        
        private global::Xamarin.Forms.Label TimeLeftLbl;
        
        private global::Xamarin.Forms.Label LevelOverAllBlindLbl;
        
        private global::Xamarin.Forms.Label LevelDownBlindLbl;
        
        private global::Xamarin.Forms.Label LevelAnteLbl;
        
        private global::Xamarin.Forms.Label TourneyDateLbl;
        
        private global::Xamarin.Forms.Label TourneyLocationLbl;
        
        private global::Xamarin.Forms.Label NextBreakLbl;
        
        /// <summary>
        /// Unlike the labels around it, this is the stack that holds the next-level blind labels,
        /// so it can be handled as one block.
        /// </summary>
        private global::Xamarin.Forms.StackLayout NextLevelBlindsStack;
        
        private global::Xamarin.Forms.Label NextLevelLbl;
        
        private global::Xamarin.Forms.Label NextIncreaseSmallBlindBigBlindLbl;
        
        private global::Xamarin.Forms.Label NextLevelAnteLbl;
        
        private global::Xamarin.Forms.Label NextTimeRemainLbl;
        
        private global::Xamarin.Forms.Label NoOfBreaksLbl;
        
        private global::Xamarin.Forms.Label AverageStackLbl;
        
        private global::Xamarin.Forms.Label LevelsRemainingLbl;
        
        private global::Xamarin.Forms.Label TimeToNextBreakLbl;
        
        private global::Xamarin.Forms.Label TotalPlayersLeftLbl;
        
        private global::Xamarin.Forms.Label TotalRebuyDoneLbl;
        
        private global::Xamarin.Forms.Label TotalAddonDoneLbl;
        
        private global::Xamarin.Forms.Label PrizePoolLbl;
        
        private global::Xamarin.Forms.Label TicketNameLbl;
        
        private global::Xamarin.Forms.Label UserPositionLbl;
        
        private global::Xamarin.Forms.Label UserStackLbl;
        
        private global::Xamarin.Forms.Label StackRankLbl;
        
        private global::Xamarin.Forms.Label PlayerLbl;
        
        private global::Xamarin.Forms.Label SeatLbl;
        
        private global::Xamarin.Forms.Label StackLbl;
        
        private global::Xamarin.Forms.Label ChipRankLbl;
        
        private global::Xamarin.Forms.ListView FriendListV;
        
        /// <summary>
        /// LoadFromXaml must come first, because name lookup only works on the tree it builds. The
        /// DataTemplate takes LoadLevelItemTemplate as a factory and calls it to create the view
        /// for each list row. The null check skips the template step when the markup has no element
        /// named FriendListV, so a missing list does not throw here.
        /// </summary>
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RunningTourneyInfo));
            GridRootLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "GridRootLayout");
            column1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ColumnDefinition>(this, "column1");
            column2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ColumnDefinition>(this, "column2");
            column3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ColumnDefinition>(this, "column3");
            column4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ColumnDefinition>(this, "column4");
            row2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.RowDefinition>(this, "row2");
            StageLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "StageLbl");
            TimeLeftLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TimeLeftLbl");
            LevelOverAllBlindLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "LevelOverAllBlindLbl");
            LevelDownBlindLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "LevelDownBlindLbl");
            LevelAnteLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "LevelAnteLbl");
            TourneyDateLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TourneyDateLbl");
            TourneyLocationLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TourneyLocationLbl");
            NextBreakLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NextBreakLbl");
            NextLevelBlindsStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "NextLevelBlindsStack");
            NextLevelLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NextLevelLbl");
            NextIncreaseSmallBlindBigBlindLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NextIncreaseSmallBlindBigBlindLbl");
            NextLevelAnteLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NextLevelAnteLbl");
            NextTimeRemainLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NextTimeRemainLbl");
            NoOfBreaksLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "NoOfBreaksLbl");
            AverageStackLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "AverageStackLbl");
            LevelsRemainingLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "LevelsRemainingLbl");
            TimeToNextBreakLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TimeToNextBreakLbl");
            TotalPlayersLeftLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TotalPlayersLeftLbl");
            TotalRebuyDoneLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TotalRebuyDoneLbl");
            TotalAddonDoneLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TotalAddonDoneLbl");
            PrizePoolLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PrizePoolLbl");
            TicketNameLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TicketNameLbl");
            UserPositionLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "UserPositionLbl");
            UserStackLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "UserStackLbl");
            StackRankLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "StackRankLbl");
            PlayerLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PlayerLbl");
            SeatLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "SeatLbl");
            StackLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "StackLbl");
            ChipRankLbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ChipRankLbl");
            FriendListV = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "FriendListV");
            if (FriendListV != null)
            {
                FriendListV.ItemTemplate = new global::Xamarin.Forms.DataTemplate(LoadLevelItemTemplate);
            }
        }
    }
}
