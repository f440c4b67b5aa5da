using System;
using Garmerel.Models;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// Details of the last hand for the review popup. These auto-properties raise no change notice
    /// in their own setters, so fill them before the object is bound, or bind a new instance. Cards
    /// 1 to 4 are the player's hole cards and 1 to 5 are the shared open cards; any card left unset
    /// stays null. otherPlayerDetails is also null until assigned. Adding or removing items in it
    /// notifies the view, but assigning a new collection does not by itself.
    /// </summary>
    public class LastHandDetailsList : ChangePropertyClass
    {
        /// <summary>
        /// Property to handle Hand Number 
        /// </summary>
        public long HandNumber { get; set; }

        /// <summary>
        /// Property to handle name of Player
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// Property to handle Player handcard 1
        /// </summary>
        public string MyCard1 { get; set; }

        /// <summary>
        /// Property to handle Player Handcard 2
        /// </summary>
        public string MyCard2 { get; set; }

        /// <summary>
        /// Property to handle Player handcard 3
        /// </summary>
        public string MyCard3 { get; set; }

        /// <summary>
        /// Property to handle Player handcard 4
        /// </summary>
        public string MyCard4 { get; set; }

        /// <summary>
        /// Property to handle opencard 1
        /// </summary>
        public string OpenCard1 { get; set; }

        /// <summary>
        /// Property to handle open card 2
        /// </summary>
        public string OpenCard2 { get; set; }

        /// <summary>
        /// Property to handle open card 3
        /// </summary>
        public string OpenCard3 { get; set; }

        /// <summary>
        /// Property to handle open card 4
        /// </summary>
        public string OpenCard4 { get; set; }

        /// <summary>
        /// Property to handle open card 5
        /// </summary>
        public string OpenCard5 { get; set; }

        /// <summary>
        /// Property to handle Other player details
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<OtherPlayerDetails> otherPlayerDetails { get; set; }

        /// <summary>
        /// Property to Action Type
        /// </summary>
        public string ActionType { get; set; }

        /// <summary>
        /// Property to handle Player Points
        /// </summary>
        public double PlayerPoints { get; set; }
    }

    /// <summary>
    /// One other player's part of the last hand, matching the per-player fields of
    /// LastHandDetailsList. It holds no hand number or open cards, since those belong to the whole
    /// table. It is a plain class with no base, so edits to an item after binding are not pushed to
    /// the view.
    /// </summary>
    public class OtherPlayerDetails
    {
        /// <summary>
        /// Property to handle name of Player
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// Property to handle Player handcard 1
        /// </summary>
        public string MyCard1 { get; set; }

        /// <summary>
        /// Property to handle Player Handcard 2
        /// </summary>
        public string MyCard2 { get; set; }

        /// <summary>
        /// Property to handle Player handcard 3
        /// </summary>
        public string MyCard3 { get; set; }

        /// <summary>
        /// Property to handle Player handcard 4
        /// </summary>
        public string MyCard4 { get; set; }

        /// <summary>
        /// Property to Action Type
        /// </summary>
        public string ActionType { get; set; }

        /// <summary>
        /// Property to handle Player Points
        /// </summary>
        public double PlayerPoints { get; set; }
    }
}
