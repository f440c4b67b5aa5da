/*
 * Callbacks for popup commands, colour code commands and closing a popup.
 */
namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public delegate void PopupCommandDelegate(object objCommandParameter);
    public delegate void ColorCodeCommandDelegate(object objCommandParameter);
    public delegate void PopupCloseDelegate();

}
