namespace Garmerel.Models
{
    /// <summary>
    /// Base of Table: the state of an open game table that its view model keeps and the table
    /// layer reads (blinds, stakes, pot, own seat, session and hand).
    /// </summary>
    public class GameTableDetail : ChangePropertyClass
    {
        public double SmallBlind { get; set; }
        public double BigBlind { get; set; }
        public double MinStake { get; set; }
        public double MaxStake { get; set; }
        public double Ante { get; set; }
        public double PotValue { get; set; }

        /// <summary>
        /// The player's own seat; -1 or 0 while only watching.
        /// </summary>
        public int MySeatNo { get; set; }
        public long SessionID { get; set; }
        public long HandNumber { get; set; }
        public string TableDetails { get; set; }
        public string TableNameId { get; set; }
    }
}
