/*
 * Touch and value events of a control, defined as combinable bit flags.
 */
using System;

namespace Garmerel.Views.CocossharpGameTable
{
    /// <summary>
    /// Each member uses its own bit, so events can be combined with OR: TouchDown plus
    /// TouchUpInside gives 1 + 32 = 33.
    /// </summary>
    [Flags()]
    public enum CCControlEvent
    {
        TouchDown = 1 << 0,
        TouchDragInside = 1 << 1,
        TouchDragOutside = 1 << 2,
        TouchDragEnter = 1 << 3,
        TouchDragExit = 1 << 4,
        TouchUpInside = 1 << 5,
        TouchUpOutside = 1 << 6,
        TouchCancel = 1 << 7,
        ValueChanged = 1 << 8,
    }
}
