/*
 * Plain property classes that nest hand-history data: a wrapper holds a list of entries, and each
 * entry holds its action fields plus a list of per-player records.
 */
using System.Collections.Generic;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public class HandHistoryDetails
    {
        public HandLevelDetails ObjGamestatus { get; set; }
       

    }
    /// <summary>
    /// Derives from List&lt;HandHDetails&gt; and adds no members, so it acts as a plain list of
    /// entries.
    /// </summary>
    public class HandLevelDetails : List<HandHDetails>
    { }

    public  class HandHDetails
    {
        public string GameStatus { get; set; }
        public string ActionValues { get; set; }
        public double ActionAmount { get; set; }
        public string TransDate { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<HandPlayerDetails> GHH { get; set; }
    }
    public class HandPlayerDetails
    {
        public string Userid { get; set; }
        public string Nickname { get; set; }
        public string PlayerPosition { get; set; }
        public double PlayerCurrentCredit { get; set; }
        public string ActionType { get; set; }
        public double ActionAmount { get; set; }

    }
}
