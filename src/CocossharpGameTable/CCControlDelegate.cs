/*
 * Event handler shape for game table controls, using the standard sender and EventArgs pair.
 */
using System;

namespace Garmerel.Views.CocossharpGameTable
{
    public delegate void TriggeredGameHandler(object sender, EventArgs e);

}
