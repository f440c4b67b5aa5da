using System.Collections.Generic;

namespace Garmerel.Models
{
    #region Table popups
    /// <summary>
    /// GetAuthorisedPlayerList request: the table whose pending buy-in requests the host sees.
    /// </summary>
    public class AuthorisedFilter
    {
        public string TableId { get; set; }
    }

    /// <summary>
    /// GetAuthorisedPlayerList reply: the players waiting for the host to approve their buy-in.
    /// </summary>
    public class AuthorisedData
    {
        public List<AuthorisedPlayerListDetails> PlayerList { get; set; }
    }

    public class AuthorisedPlayerListDetails
    {
        public string UserId { get; set; }
        public string NickName { get; set; }
        public string ProfileImageURL { get; set; }
    }

    /// <summary>
    /// GetHandDetailsData request: the hand whose rounds the hand history shows.
    /// </summary>
    public class HandHistoryFilter
    {
        public int HandId { get; set; }
    }

    /// <summary>
    /// UpdateClubTable request of ExtendTableDuration: the hours added to the table's show time.
    /// </summary>
    public class ExtendTableFilter : UpdateClubTableFilter
    {
        public double TableShowTime { get; set; }
    }
    #endregion
}
