/*
 * Handles text commands from the web side of the game table. Each command is a '#'-separated
 * string whose first field names it. Every non-empty message is logged. "setFrame" resizes the
 * parent's first child layer, and "showMessage" and "showToast" show text depending on the
 * platform.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using CocosSharp;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        public async Task proccessMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            PageViewModel.AddLog("cocos2d:"+ message);
            // Only the field after the first '#' is read as the argument, so any later '#' fields
            // are ignored.
            var cmdArray = message.Split('#');
            // Unrecognised command names fall through with nothing done beyond the log entry.
            switch (cmdArray[0])
            {
                case "console.log":
                    Debug.WriteLine(message);
                    break;
                case "setFrame":
                    var frame=JsonConvert.DeserializeObject<Frame>(cmdArray[1]);
                    var ratio=float.Parse(PageViewModel.Canvasheight)/float.Parse(PageViewModel.Canvaswidth);
                    var ratio2=WindowSize.Height/WindowSize.Width;
                    frame.width=WindowSize.Width;
                    // Height becomes window width times canvas height/width. For example, a
                    // 800x600 canvas in an 800-wide, 1000-high window gives ratio 0.75, ratio2
                    // 1.25 and height 1000*0.75/1.25 = 600.
                    frame.height=WindowSize.Height*ratio/ratio2;
                    // This centres the layer vertically: (1000-600)/2 = 200. The x value is kept
                    // from the JSON.
                    frame.y=(WindowSize.Height-frame.height)/2;
                    (Parent.Children[0] as CCLayerColor).Position=new CCPoint(frame.x,frame.y);
                    (Parent.Children[0] as CCLayerColor).ContentSize=new CCSize(frame.width,frame.height);
                    break;
                case "showMessage":
                    var msgcst=cmdArray[1];
                    // Android shows a toast on the main thread and returns; other platforms await
                    // a pushed popup.
                    if(Device.RuntimePlatform==Device.Android)
                    {
                        Device.BeginInvokeOnMainThread(()=>Garmerel.UtilityClasses.CustomToast.ShortMessage(msgcst));
                        return;
                    }
                    await PageViewModel.Instance.PopupNavigation.PushAsync(new Views.ReservationResultPopUp(msgcst), true);
                    break;
                case "showToast":
                    var msg=cmdArray[1];
                    // Other platforms show nothing for a toast.
                    if(Device.RuntimePlatform==Device.Android)
					{
                        Device.BeginInvokeOnMainThread(()=>Garmerel.UtilityClasses.CustomToast.ShortMessage(msg));
					}
                        break;
            }
        }
    }
}
