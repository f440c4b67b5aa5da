using Garmerel.Views.ActionButton;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// The elements that the hand-built InitializeComponent (PlayerHandHistory.cs) assigns, and the
    /// row loaders its templates name: RoundRowTemplate a betting round, ActionRowTemplate one player's
    /// action in it (the row of LoadDataTemplate), ShowdownRowTemplate a showdown player.
    /// </summary>
    public partial class PlayerHandHistory
    {
        SubmitImage OnClickHandHistoryImage, OnClickReturnImage;
        Frame LastHandDetails, HandHistoryList;
        Label lblHandStartTime, lblHandNumber, lblHandBlinds;
        Image ImgBlinds;
        ListView LastHandDetailsListView, HandHistoryListview;
        Grid HandHistoryListGrid;

        private sealed partial class RoundRowTemplate
        {
            internal object[] parentValues;
            internal PlayerHandHistory root;
        }

        private sealed class ActionRowTemplate
        {
            internal object[] parentValues;
            internal PlayerHandHistory root;
            internal object LoadDataTemplate() => root.LoadDataTemplate().CreateContent();
        }

        private sealed class ShowdownRowTemplate
        {
            internal object[] parentValues;
            internal PlayerHandHistory root;

            internal object LoadDataTemplate()
            {
                var name = new Label { TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                name.SetBinding(Label.TextProperty, "Nickname");
                return name;
            }
        }
    }
}
