/*
 * Callback for a registration command that takes no arguments.
 */
namespace Garmerel.Views.GlobalTournaments
{
    public delegate void RegisterCommandDelegate();
        
}
