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
        /// starting the next, so no two seats run the command at once. The seat argument is always
        /// 0, which every seat handles.
        /// </summary>
        private async Task OnSetAllPlayerAction(string action, dynamic value)
        {
            // One try covers all nine calls, so an exception skips every later seat; it is logged
            // and never rethrown to the caller.
            try
            {
                await player1.ProceesPlayerCommnad(action, value, 0);

                await player2.ProceesPlayerCommnad(action, value, 0);

                await player3.ProceesPlayerCommnad(action, value, 0);

                await player4.ProceesPlayerCommnad(action, value, 0);

                await player5.ProceesPlayerCommnad(action, value, 0);

                await player6.ProceesPlayerCommnad(action, value, 0);

                await player7.ProceesPlayerCommnad(action, value, 0);

                await player8.ProceesPlayerCommnad(action, value, 0);

                await player9.ProceesPlayerCommnad(action, value, 0);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetAllPlayerAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
