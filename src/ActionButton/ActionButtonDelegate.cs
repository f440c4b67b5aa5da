/*
 * Callback signatures for action button clicks, radio button checks and submit clicks, passing
 * action type and value.
 */
namespace Garmerel.Views.ActionButton
{
    public delegate void ButtonClickDelegate(string ActionType, double ActionValue);
    public delegate void RadioButtonCheckedDelegate(string ActionType, double ActionValue);
    public delegate void SubmitButtonClickDelegate();
}
