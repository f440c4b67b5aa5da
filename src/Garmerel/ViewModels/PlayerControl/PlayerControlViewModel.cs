/*
 * Empty view model with only a parameterless constructor and no state.
 */
namespace Garmerel.ViewModels.PlayerControl
{
    public class PlayerControlViewModel
    {
        public PlayerControlViewModel()
        {

        }
    }
}
