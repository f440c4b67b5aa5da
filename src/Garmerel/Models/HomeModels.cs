namespace Garmerel.Models
{
    /// <summary>
    /// The player's own private (home game) table: a lobby table row plus the time it has left to
    /// run, as "H:mm:ss".
    /// </summary>
    public class HomeTable : Table
    {
        public string TimeLeft { get; set; }
    }

    /// <summary>
    /// Request of the home games calls: the player's own private table, or a private table by its
    /// number (TableId).
    /// </summary>
    public class HomeGamesFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string TableId { get; set; }
    }
}
