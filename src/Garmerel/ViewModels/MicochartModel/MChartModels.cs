/*
 * Chooses how a chart draws the line between its points and how it marks each point, with None as
 * the default value 0.
 */
#region

using System.Runtime.CompilerServices;
using Xamarin.Forms;

#endregion

namespace Garmerel.ViewModels.MicochartModel
{
    //MicroChart Models

    public enum LineMode
    {
        None,
        Spline,
        Straight
    }


    public enum PointMode
    {
        None,
        Circle,
        Square
    }
    
}
