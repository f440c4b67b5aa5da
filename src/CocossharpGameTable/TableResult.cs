/*
 * Plain settable record of one player's table outcome, with no logic or checks of its own.
 */
using CocosSharp;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Windows;

namespace Garmerel.Views.CocossharpGameTable
{
    public class TableResult
    {

        public string PlayerName { get; set; }

        public double BuyIn { get; set; }

        public double Winnings { get; set; }

        public string PlayerImageURL { get; set; }

        /// <summary>
        /// Kept as a string, so no time format is enforced.
        /// </summary>
        public string ChangeLevelTime { get; set; }
    }
}
