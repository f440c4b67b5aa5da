/*
 * Holds the numeric codes for poker variants, betting rounds, table positions, seat states and
 * player actions, plus two small contracts for alerts and converters. Each enum sets its numbers
 * explicitly, so code can cast between a member and its integer.
 */
#region

using System;
using System.Globalization;

#endregion

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// The numbers are not contiguous, because 4, 5 and 12 are skipped, so an integer inside the
    /// range may not name a member.
    /// </summary>
    public enum GameType
    {
        TEXAS = 1,
        OMAHA = 2,
        OMAHAHILO = 3,
        OMAHACAPADO = 6,
        TEENPATTI = 7,
        TEXASSTT = 8,
        TEXASMTT = 9,
        OMAHASTT = 10,
        OMAHAMTT = 11,
        TEXASRIT = 13,
        OMAHARIT = 14
    }

    public enum GameActionStatus
    {
        PREFLOP = 1,
        FLOP = 2,
        TURN = 3,
        RIVER = 4,
        SHOWDOWN = 5
    }

    /// <summary>
    /// Members 1 to 13 and 17 are seat roles, while 14 to 16 mark the stages where the flop, turn
    /// and river cards are dealt.
    /// </summary>
    public enum PlayerGamePosition
    {
        DEALER = 1,
        SB = 2,
        BB = 3,
        UTG = 4,
        UTG1 = 5,
        UTG2 = 6,
        UTG3 = 7,
        UTG4 = 8,
        UTG5 = 9,
        UTG6 = 10,
        UTG7 = 11,
        UTG8 = 12,
        CUTOFF = 13,
        FLOPCARDS = 14, //dealing cards for flop
        TURNCARDS = 15, //dealing cards for turn
        RIVERCARDS = 16, //dealing river card for river row
        SBDEALER = 17 //for SB and Dealer in same
    }

    /// <summary>
    /// PLAYER and SITBACK are aliases sharing the values 4 and 5 of SEATED and SITOUT, so they
    /// can't be told apart at runtime.
    /// </summary>
    public enum PlayerState
    {
        HIDE = 1,
        AVIALABLETOSEAT = 2,
        RESERVED = 3,
        SEATED = 4,
        SITOUT = 5,
        OCCUPIED = 6,
        NOTAVIALABLETOSEAT = 7,
        SEATEDWITHCARDS = 8,
        PLAYER = SEATED, //a seated player
        SITBACK = SITOUT //a seated player sitting out
    }

    /// <summary>
    /// Names shared with PlayerGamePosition carry other numbers here, such as FLOPCARDS with 17
    /// against 14, so casting between the two enums gives a different member.
    /// </summary>
    public enum GameActionType
    {
        SB = 1,
        BB = 2,
        POSTSMALLBLIND = 3,
        POSTBIGBLIND = 4,
        MISSBLIND = 5,
        CHECK = 6,
        BET = 7,
        RAISE = 8,
        CALL = 9,
        FOLD = 10,
        RERAISE = 11,
        REBET = 12,
        ALLIN = 13,
        SITOUT = 14,
        BACK = 15,
        CUTOFF = 16,
        FLOPCARDS = 17,
        TURNCARDS = 18,
        RIVERCARDS = 19,
        DEALER = 20,
        WINNER = 21
    }

    #region
    #region Message
    /// <summary>
    /// Shows a message to the user for a long or a short time.
    /// </summary>
    public interface IMessage
    {
        void LongAlert(string message);

        void ShortAlert(string message);
    }
    #endregion
    #region IMultiValueConverter

    /// <summary>
    /// Combines several input values into one result of the target type.
    /// </summary>
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
    }

    #endregion
    #endregion
}
