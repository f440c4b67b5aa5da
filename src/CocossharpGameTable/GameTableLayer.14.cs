using CocosSharp;
using System;

using Xamarin.Forms;
using Garmerel.UtilityClasses;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        /// <summary>
        /// Sends one command to seats player1 through player9 in fixed order, awaiting each before
        /// starting the next, so no two seats run the command at once. The first argument is always
        /// 0.
        /// </summary>
        private async Task OnSetAllPlayerAction(string action, dynamic value)
        {
            // One try covers all nine calls, so an exception skips every later seat; it is logged
            // and never rethrown to the caller.
            try
            {
                await player1.ProceesPlayerCommnad(0, action, value);

                await player2.ProceesPlayerCommnad(0, action, value);

                await player3.ProceesPlayerCommnad(0, action, value);

                await player4.ProceesPlayerCommnad(0, action, value);

                await player5.ProceesPlayerCommnad(0, action, value);

                await player6.ProceesPlayerCommnad(0, action, value);

                await player7.ProceesPlayerCommnad(0, action, value);

                await player8.ProceesPlayerCommnad(0, action, value);

                await player9.ProceesPlayerCommnad(0, action, value);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetAllPlayerAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
