using DLToolkit.Forms.Controls;
using Garmerel.NativeControls;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// The elements that the hand-built InitializeComponent (ShowOwnProfileData.Layout.cs) assigns, and
    /// the loader of its emoji tile.
    /// </summary>
    public partial class ShowOwnProfileData
    {
        Image ImgHeaderBG, ImgClosePopup, BG_PlayerAvatar;
        NativeProfileImage ImgPlayerAvatar;
        Label zero, text1, text2, text3, lblEmojiLeft, lblTimeBankLeft;
        VerticalProgressBar pro_one;
        FlowListView OwnEmojiItemList;

        private sealed class EmojiItemTemplate
        {
            internal object[] parentValues;
            internal ShowOwnProfileData root;
            internal object LoadDataTemplate() => root.CreateEmojiItemView();
        }
    }
}
