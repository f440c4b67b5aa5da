/*
 * Backs a chat screen. The constructor copies an earlier chat history into Messages and sets up
 * SendCommand, which publishes the typed text and seat number through MessagingCenter. It also
 * subscribes to incoming chat broadcasts, which receivedMessages turns into Message entries on the
 * UI thread. SendCommand never adds to Messages itself, so a line appears only when it arrives
 * through receivedMessages.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Chat
{
    public class MainChatViewModel : ChangePropertyClass
    {
        public ObservableCollection<Message> Messages { get; }

        public MainChatViewModel(object tempObj)
        {
            try
            {
                // The dynamic cast converts tempObj at runtime. If it is another type, the
                // exception is caught at the bottom of the constructor, and Messages, SendCommand
                // and the subscription are never set.
                objPreviousChatList = (dynamic)tempObj;
                Messages = new ObservableCollection<Message>();
                SendCommand = new Command(() =>
                {
                    try
                    {
                        // The payload order is command name, text, then seat number.
                        string[] temp = { "SENDCHAT", OutGoingText, MySeatNo.ToString() };
                        if (!string.IsNullOrEmpty(OutGoingText))
                        {
                            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "SendChatToServer", temp);
                        }
                        // The text is cleared even when nothing was sent, so an empty entry just
                        // resets the field.
                        OutGoingText = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error MainChatViewModel SendCommand = " + ex.Message.ToString() + ex.StackTrace);
                    }
                });
                // The handler expects cmd[0] to be the sender's email and cmd[1] the text.
                MessagingCenter.Subscribe((App)Xamarin.Forms.Application.Current, "RecievedChat", (App sender, string[] cmd) =>
                {
                    receivedMessages(cmd);
                });

                if (objPreviousChatList != null && objPreviousChatList.Count > 0)
                {
                    for (int j = 0; j < objPreviousChatList.Count; j++)
                    {
                        Message objMessage = new Message()
                        {
                            Text = objPreviousChatList[j].Text.ToString(),
                            IsIncoming = objPreviousChatList[j].IsIncoming,
                            TimeNPlayerName = objPreviousChatList[j].TimeNPlayerName.ToString(),
                            PlayerAvatar = "Avatar_icon"
                        };
                        Messages.Add(objMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                var errMsg = ex.Message;
            }
        }
        private string outgoingText = string.Empty;
        public string OutGoingText
        {
            get { return outgoingText; }
            set { SetProperty(ref outgoingText, value); }
        }
        public ICommand SendCommand { get; set; }
        public ICommand LocationCommand { get; set; }
        private ObservableCollection<PreviousChatListMessage> objPreviousChatList;
        public int MySeatNo { get; set; }
        public void receivedMessages(string[] cmdArray)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    bool isIncoming = false;
                    // A sender that matches the logged-in user's email after trimming is shown as
                    // outgoing, and any other sender as incoming.
                    if (App.objMainUserViewModel.UserEmail == cmdArray[0].ToString().Trim())
                    {
                        isIncoming = false;
                    }
                    else
                    {
                        isIncoming = true;
                    }
                    Message objMessage = new Message()
                    {
                        Text = cmdArray[1].ToString(),
                        IsIncoming = isIncoming,
                        TimeNPlayerName = string.Format("{0:hh:mm tt}   {1}", DateTime.Now, cmdArray[0].Trim()),
                        PlayerAvatar = "Avatar_icon"
                    };
                    Messages.Add(objMessage);
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
