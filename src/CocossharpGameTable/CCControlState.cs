using System;

namespace Garmerel.Views.CocossharpGameTable
{
    /// <summary>
    /// Single-bit values let states combine, for example Highlighted | Selected is 10, and zero
    /// means no state.
    /// </summary>
    [Flags()]
    public enum CCControlState
    {
        Normal = 1 << 0,     	// The normal, or default state of a control—that is, enabled but neither selected nor highlighted.
        Highlighted = 1 << 1,	//     Highlighted state of a control. A control enters this state when a touch is down inside it.
        Disabled = 1 << 2,	//     Disabled state of a control. This state indicates that the control is currently disabled.
        Selected = 1 << 3,			//    Selected state of a control. This state indicates that the control is currently selected.
    }
}
