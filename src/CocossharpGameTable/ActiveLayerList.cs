/*
 * Numbers the layers and popups of the game table, so that code can refer to the one in front.
 */
namespace Garmerel.Views.CocossharpGameTable
{
    /// <summary>
    /// Values run without gaps from 1 to 17, and none of them is 0, so the default value of this
    /// enum matches no member.
    /// </summary>
    public enum ActiveLayerList
    {
        GameTableLayer = 1,
        HandHistory = 2,
        ChatLayer = 3,
        ResultLayer = 4,
        MenuLayer = 5,
        TablSettingsLayer = 6,
        EmojiLayer = 7,
        BettingBar = 8,
        OwnEmojiLayer = 9,
        opencreditform = 10,
        HostPrivilege = 11,
        openaddonrebuyform = 12,
        Counter = 13,
        Authorise = 14,
        ExitPopupLayer = 15,
        FoldCheckLayer=16,
        ShopPageLayer=17
    }
}
