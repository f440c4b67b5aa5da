/*
 * Keeps the signed-in player's lobby state as bindable properties and runs a line-based,
 * tab-separated text protocol over a socket client. A login starts from typed credentials
 * (OnOpenLobby), from stored credentials (OnDirectUserLogin), or from a Google or Facebook
 * sign-in; a social sign-in's web-service reply supplies the email and password that OnOpenLobby1
 * then sends. Every path sends the same LOGIN line. Server lines arrive in
 * ObjAsyncSocketClient_CommandReceived, which updates properties, calls the Action hooks assigned
 * by the views, and broadcasts MessagingCenter messages that other pages subscribe to. A
 * disconnect releases the client and starts a three-second timer that builds a new one and, once
 * it is connected, sends LOGIN again. The hooks are invoked without null checks, so they must be
 * assigned before the paths that use them run.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using Xamarin.Forms;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;
using Garmerel.Services;
using Prism.Services;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Prism.Navigation;
using Prism.Mvvm;
using Prism.Commands;
using Garmerel.Models;
using System.Windows.Input;
using System.Collections.Generic;
using Garmerel.WebCall;

namespace Garmerel.ViewModels.Lobby
{
    /// <summary>
    /// Setters resolve to the SetProperty declared in this class, because C# prefers applicable
    /// methods of the most derived type. That method raises this class's own PropertyChanged event,
    /// which is the one mapped to INotifyPropertyChanged because the interface is listed again
    /// here.
    /// </summary>
    public class MainUserViewModel : BindableBase, INotifyPropertyChanged, INavigationAware
    {
        #region Game Player
        long userId;
        public long UserId
        {
            get { return userId; }
            set { SetProperty(ref userId, value); }
        }

        string nickname;
        public string Nickname
        {
            get { return nickname; }
            set { SetProperty(ref nickname, value); }
        }

        /// <summary>
        /// Starts as the email typed for login, is overwritten by USERINFO field 5 and by a social
        /// sign-in reply, and is the value that KICKED and LOGOUT lines are compared against.
        /// </summary>
        string email;
        public string UserEmail
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }

        string emailID;
        public string UserEmailID
        {
            get { return emailID; }
            set { SetProperty(ref emailID, value); }
        }

        /// <summary>
        /// Sent as the second field of every LOGIN line, including the automatic LOGIN after a
        /// reconnect, so it stays in memory for the whole session.
        /// </summary>
        string password;
        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        public string playerCity;
        public string PlayerCity
        {
            get { return playerCity; }
            set { SetProperty(ref playerCity, value); }
        }

        public string playerCountry;
        public string PlayerCountry
        {
            get { return playerCountry; }
            set { SetProperty(ref playerCountry, value); }
        }

        public string vipTitle;
        public string VIPTitle
        {
            get { return vipTitle; }
            set { SetProperty(ref vipTitle, value); }
        }

        public string vipLevel;
        public string VIPLevel
        {
            get { return vipLevel; }
            set { SetProperty(ref vipLevel, value); }
        }

        public double playerChip;
        public double PlayerChip
        {
            get { return playerChip; }
            set { SetProperty(ref playerChip, value); }
        }

        /// <summary>
        /// Text form of PlayerChip, produced by ModCommon.ToKMB from the same CREDITINFO field.
        /// </summary>
        public string playerChipDisplay;
        public string PlayerChipDisplay
        {
            get { return playerChipDisplay; }
            set { SetProperty(ref playerChipDisplay, value); }
        }

        public double playerDiamonds;
        public double PlayerDiamonds
        {
            get { return playerDiamonds; }
            set { SetProperty(ref playerDiamonds, value); }
        }

        public double playerPlayChip;
        public double PlayerPlayChip
        {
            get { return playerPlayChip; }
            set { SetProperty(ref playerPlayChip, value); }
        }

        public bool isChatBanned;
        public bool IsChatBanned
        {
            get { return isChatBanned; }
            set { SetProperty(ref isChatBanned, value); }
        }

        public bool blockRoomChat;
        public bool BlockRoomChat
        {
            get { return blockRoomChat; }
            set { SetProperty(ref blockRoomChat, value); }
        }

        public bool alloweWatcherChat;
        public bool AlloweWatcherChat
        {
            get { return alloweWatcherChat; }
            set { SetProperty(ref alloweWatcherChat, value); }
        }

        public bool allowAdminUserInChat;
        public bool AllowAdminUserInChat
        {
            get { return allowAdminUserInChat; }
            set { SetProperty(ref allowAdminUserInChat, value); }
        }

        public int maxTables;
        public int MaxTables
        {
            get { return maxTables; }
            set { SetProperty(ref maxTables, value); }
        }

        public int userCount;
        public int UserCount
        {
            get { return userCount; }
            set { SetProperty(ref userCount, value); }
        }

        public int tableCount;
        public int TableCount
        {
            get { return tableCount; }
            set { SetProperty(ref tableCount, value); }
        }

        /// <summary>
        /// Set to 1 by the constructor; sent as the last LOGIN field and copied into every
        /// web-service filter and sign-in payload built here.
        /// </summary>
        public int skinid;
        public int SkinID
        {
            get { return skinid; }
            set { SetProperty(ref skinid, value); }
        }

        public int loginDay;
        public int LoginDay
        {
            get { return loginDay; }
            set { SetProperty(ref loginDay, value); }
        }

        public bool Isfreechipstaken;
        public bool IsFreeChipsTaken
        {
            get { return Isfreechipstaken; }
            set { SetProperty(ref Isfreechipstaken, value); }
        }

        public bool Isfreechippopupclosed;
        public bool IsFreeChipPopupClosed
        {
            get { return Isfreechippopupclosed; }
            set { SetProperty(ref Isfreechippopupclosed, value); }
        }

        public string profileImageSource;
        public string ProfileImageSource
        {
            get { return profileImageSource; }
            set { SetProperty(ref profileImageSource, value); }
        }

        /// <summary>
        /// When true, a successful USERINFO skips OpenGameLobby but still broadcasts
        /// LoadValuesAfterLogin. Only OnDirectUserLogin sets it; the other login paths clear it.
        /// </summary>
        public bool Isdirectlogin;
        public bool IsDirectLogin
        {
            get { return Isdirectlogin; }
            set { SetProperty(ref Isdirectlogin, value); }
        }

        /// <summary>
        /// Guards USERINFO handling so only the first OK after a login is applied.
        /// CloseSocketConnection and SendLogout reset it; the disconnect and reconnect path leaves
        /// it unchanged.
        /// </summary>
        public bool Isloggedin;
        public bool IsLoggedin
        {
            get { return Isloggedin; }
            set { SetProperty(ref Isloggedin, value); }
        }

        public bool _IsNewVersionAvailable;
        public bool IsNewVersionAvailable
        {
            get { return _IsNewVersionAvailable; }
            set { SetProperty(ref _IsNewVersionAvailable, value); }
        }

        public double _ClubCredit;
        public double ClubCredit
        {
            get { return _ClubCredit; }
            set { SetProperty(ref _ClubCredit, value); }
        }

        /// <summary>
        /// Replaced on every reconnect attempt and set to null by ReleaseSocketClient, so it is
        /// null between a release and the timer rebuilding it.
        /// </summary>
        public AsyncSocketClient objAsyncSocketClient;
        /// <summary>
        /// Holds the single pending reconnect cycle; SocketReconnect stops the earlier one before
        /// creating a new one.
        /// </summary>
        SharedTimer ReconnectSocketTimer;

        /// <summary>
        /// Callbacks supplied by the view layer; this class calls them directly when login prompts,
        /// animations or bans are needed.
        /// </summary>
        public Action OpenGameLobby,
                      DisplayInvalidLoginPrompt,
                      ButtonClickAnimation,
                      NoInternetConnection,
                      ShowLoaderAnimation,
                      HideLoaderAnimation,
                      IPBan;
        public Action<string> DisplayAdminMessages;
        public Action<bool> ShowLoading;

        /// <summary>
        /// Scratch arrays reused by the command handler: DataCommands holds the lines of the
        /// current buffer, and cmd holds the fields of the line being handled, which the handler's
        /// catch also reads for its log text.
        /// </summary>
        string[] DataCommands;
        string[] cmd;

        public ICommand LoginWithGoogle { get; protected set; }
        public ICommand LoginOutWithGoogle { get; protected set; }
        public ICommand LoginWithfacebook { get; protected set; }
        public ICommand OpenLobby { get; protected set; }


        private readonly IGoogleManager _googleManager;
        private readonly IPageDialogService _dialogService;
        private string _title;
        /// <summary>
        /// Separate from IsLoggedin: set by a successful Google or Facebook sign-in and cleared by
        /// the Google logout, independent of the socket session.
        /// </summary>
        private bool _isLogedIn;
        private GoogleUser _googleUser;

        private readonly IFacebookManager _facebookManager;
        private FacebookUser _facebookUser;

        #endregion

        /// <summary>
        /// ConnectToSocket runs first, and the whole body shares one empty catch, so an exception
        /// there also skips the command creation and the defaults assigned after it, including
        /// SkinID = 1.
        /// </summary>
        public MainUserViewModel(IGoogleManager googleManager,  IFacebookManager facebookManager)
        {
            try
            {
                _googleManager = googleManager;
                _facebookManager = facebookManager;
                ConnectToSocket();
                OpenLobby = new Command(OnOpenLobby);
                LoginWithGoogle = new Command(OnLoginWithGoogle);
                LoginWithfacebook = new Command(OnLoginWithFacebook);
                SkinID = 1;
                IsLoggedin = false;
                IsDirectLogin = false;
                IsFreeChipsTaken = false;
                IsNewVersionAvailable = false;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Each call creates a new client for the ModCommon address and port and subscribes this
        /// view model's three handlers to it. ReleaseSocketClient undoes exactly these three
        /// subscriptions.
        /// </summary>
        public void ConnectToSocket()
        {
            objAsyncSocketClient = new AsyncSocketClient(IPAddress.Parse(ModCommon.IP_ADDRESS), ModCommon.PORT, false);
            objAsyncSocketClient.OnCommandReceived += ObjAsyncSocketClient_CommandReceived;
            objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
            objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;
        }

        /// <summary>
        /// Subscribed and unsubscribed together with the other two handlers. A successful reconnect
        /// is detected by reading Connected inside the reconnect timer, not through this event.
        /// </summary>
        private void ObjAsyncSocketClient_OnConnected(bool obj)
        {
        }

        public async void GetVersion(string AVersion)
        {
            AppVesrionData Data = null;
            try
            {
                CommonFilter tCommonFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                var APVersion = await WebServiceCall.GetDataFromAPI("GetAppVersion", tCommonFilter);
                Data = JsonConvert.DeserializeObject<AppVesrionData>(APVersion);

                if (Data != null)
                {
                    // Stored before the platform check, so these three values are refreshed
                    // whenever the server returns data, even when no update is flagged.
                    ModCommon.CurrentVersion = AVersion;
                    ModCommon.AndroidVersion = Convert.ToDouble(Data.AndroidVersion);
                    ModCommon.IOSVersion = Convert.ToDouble(Data.IOSVersion);

                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // A build marked as in review for this platform suppresses the prompt even
                        // when the numbers differ. Platforms other than Android and iOS never flag
                        // an update.
                        if (ModCommon.AndroidVersion != Convert.ToDouble(AVersion) && (!Data.IsAndroidInReview))
                        {
                            IsNewVersionAvailable = true;
                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "UpdateAppVesion");
                            ModCommon.TraceLog(string.Format("Update Android Application = {0} {1} {2} ", App.objMainUserViewModel.UserEmail , ModCommon.AndroidVersion , AVersion ));
                        }
                    }
                    else if (Device.RuntimePlatform == Device.iOS)
                    {
                        if (ModCommon.IOSVersion != Convert.ToDouble(AVersion) && (!Data.IsIOSInReview))
                        {
                            IsNewVersionAvailable = true;
                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "UpdateAppVesion");
                            ModCommon.TraceLog(string.Format("Update IOS Application = {0} {1} {2} ", App.objMainUserViewModel.UserEmail, ModCommon.IOSVersion, AVersion));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Login-GetVersion " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Typed-credential login. IsDirectLogin is cleared so that a successful USERINFO opens the
        /// lobby. Any exception, including one from a hook that was never assigned or from the send
        /// itself, is logged and reported through NoInternetConnection.
        /// </summary>
        public void OnOpenLobby()
        {
            try
            {
                IsDirectLogin = false;
                ButtonClickAnimation();

                if (!string.IsNullOrWhiteSpace(UserEmail) && !string.IsNullOrWhiteSpace(Password))
                {
                    // Creates a fresh client when the current one has no send command. The LOGIN
                    // line is then sent through whatever client objAsyncSocketClient refers to
                    // after that call.
                    if (objAsyncSocketClient.SendCommand == null)
                    {
                        ConnectToSocket();
                    }
                    // Wire format: verb and fields separated by tabs and ended by a newline, for
                    // example LOGIN, the email, the password and the SkinID 1 as four
                    // tab-separated fields.
                    objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\n", UserEmail, Password, SkinID));
                }
                else
                {
                    DisplayInvalidLoginPrompt();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Login-OnOpenLobby " + ex.Message.ToString());
                NoInternetConnection();
            }
        }

        /// <summary>
        /// Same login as OnOpenLobby, but it shows the loader instead of the button animation and
        /// has no catch. Its exceptions therefore reach the social sign-in callbacks, whose own
        /// catch blocks log them.
        /// </summary>
        public void OnOpenLobby1()
        {
            IsDirectLogin = false;
            ShowLoaderAnimation();
            if (!string.IsNullOrWhiteSpace(UserEmail) && !string.IsNullOrWhiteSpace(Password))
            {
                if (objAsyncSocketClient.SendCommand == null)
                {
                    ConnectToSocket();
                }
                objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\n", UserEmail, Password, SkinID));
            }
            else
            {
                DisplayInvalidLoginPrompt();
            }
        }

        
        /// <summary>
        /// Silent variant for stored credentials: when either value is blank it does nothing, and
        /// it shows no invalid-login prompt.
        /// </summary>
        public void OnDirectUserLogin()
        {
            try
            {
                IsDirectLogin = true;
                if (!string.IsNullOrWhiteSpace(UserEmail) && !string.IsNullOrWhiteSpace(Password))
                {
                    if (objAsyncSocketClient.SendCommand == null)
                    {
                        ConnectToSocket();
                    }
                    objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\n", UserEmail, Password, SkinID));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Login-OnDirectUserLogin " + ex.Message.ToString());
                NoInternetConnection();
            }
        }

        /// <summary>
        /// The three steps are guarded separately, so a failed broadcast cannot prevent the
        /// release, and the release always happens before the reconnect cycle starts.
        /// </summary>
        void ObjAsyncSocketClient_Disconnected(SocketAsyncEventArgs obj)
        {
            try
            {
                Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "AddNoInternetConnection");
            }
            catch (Exception)
            {
            }
            ReleaseSocketClient();

            try
            {
                SocketReconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Unhooks and disposes the lobby connection, if there is one, and forgets it.</summary>
        void ReleaseSocketClient()
        {
            if (objAsyncSocketClient == null)
                return;
            // Handlers are removed before Dispose so that nothing the old client raises afterwards
            // reaches this view model.
            objAsyncSocketClient.OnCommandReceived -= this.ObjAsyncSocketClient_CommandReceived;
            objAsyncSocketClient.OnDisconnected -= this.ObjAsyncSocketClient_Disconnected;
            objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
            try
            {
                objAsyncSocketClient.Dispose();
            }
            catch (Exception)
            {
            }
            // Null marks "no client"; SocketReconnect and AfterReconnect check for it.
            objAsyncSocketClient = null;
        }

        /// <summary>
        /// Each timer callback, three seconds apart, releases the current client, builds a new one
        /// with the same three handlers, and reads Connected immediately after construction. Only
        /// when that is already true is the timer stopped, LOGIN sent again and
        /// RemoveNoInternetConnection broadcast. When it is not connected, the timer is not stopped
        /// here. Failures while creating the timer are logged.
        /// </summary>
        void SocketReconnect()
        {
            try
            {

                ReconnectSocketTimer?.Stop();
                ReconnectSocketTimer = new SharedTimer(TimeSpan.FromSeconds(3), () =>
                {
                    ReleaseSocketClient();
                    objAsyncSocketClient = new AsyncSocketClient(IPAddress.Parse(ModCommon.IP_ADDRESS), ModCommon.PORT, false);
                    objAsyncSocketClient.OnCommandReceived += this.ObjAsyncSocketClient_CommandReceived;
                    objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
                    objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;
                    if (objAsyncSocketClient != null && objAsyncSocketClient.Connected)
                    {
                        ReconnectSocketTimer.Stop();
                        AfterReconnect();
                        Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "RemoveNoInternetConnection");

                    }

                }, false).Start();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Main-SocketReconnect " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Sends the stored credentials again on the new connection. The disconnect path leaves
        /// IsLoggedin as it was, so after an earlier successful login the USERINFO OK that answers
        /// this LOGIN skips the login block and the lobby is not opened a second time.
        /// </summary>
        public void AfterReconnect()
        {
            try
            {
                if (objAsyncSocketClient != null && objAsyncSocketClient.Connected)
                {
                    objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\n", UserEmail, Password, SkinID));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// IsLoggedin is cleared first so that a later USERINFO OK is applied again. The handlers
        /// are removed before Disconnect, so the Disconnected handler, and with it the reconnect
        /// cycle, does not run for this close. Unlike ReleaseSocketClient, the client object is
        /// kept and not disposed.
        /// </summary>
        public void CloseSocketConnection()
        {
            IsLoggedin = false;
            try
            {
                objAsyncSocketClient.OnCommandReceived -= this.ObjAsyncSocketClient_CommandReceived;
                objAsyncSocketClient.OnDisconnected -= this.ObjAsyncSocketClient_Disconnected;
                objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
            }
            catch (Exception)
            {

            }
            try
            {
                objAsyncSocketClient.Disconnect();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// One buffer may hold several lines, and the buffer is only handled when it contains a
        /// newline. An exception on any line ends processing of the whole buffer, so later lines in
        /// the same buffer are dropped.
        /// </summary>
        void ObjAsyncSocketClient_CommandReceived(string strcmd)
        {
            if (strcmd.Contains("\n"))
            {
                    try
                    {
                        strcmd = strcmd.Replace("\r", "");

                        if (DataCommands != null)
                        {
                            Array.Clear(DataCommands, 0, DataCommands.Length);
                        }
                        DataCommands = null;
                        DataCommands = strcmd.Split('\n');
                        // The last element after splitting is whatever follows the final newline.
                        // It is removed, and any partial text there is discarded rather than kept
                        // for the next call. For example,
                        // "CREDITINFO\tx\t500\ty\t20\nADMINCHAT\thi\n" splits into three elements;
                        // the trailing "" is removed, leaving two commands.
                        Array.Resize(ref DataCommands, DataCommands.Length - 1);
                    foreach (string cmdlength in DataCommands)
                        {

                            if (cmd != null)
                            {
                                // This clears the previous line's array in place. Subscribers that
                                // received cmd, such as those for OPENTOURNAMENTTABLE, must copy
                                // any values they need before the next line is parsed.
                                Array.Clear(cmd, 0, cmd.Length);
                            }
                            cmd = null;
                            // Field 0 is the verb. The cases below index fixed positions, so a
                            // line with too few fields throws IndexOutOfRangeException into the
                            // catch.
                            cmd = cmdlength.Split('\t');

                            switch (cmd[0])
                            {
                                case "ADMINCHAT":
                                    DisplayAdminMessages(cmd[1]);
                                    break;
                                case "USERINFO":
                                    // Accepts "OK" in any case and with surrounding spaces. On
                                    // success, fields 5 to 9 supply the email, numeric user id,
                                    // login day, email id and VIP title. Any other status shows
                                    // the invalid-login prompt, even when already logged in.
                                    if (cmd[1].Trim().ToUpper() == "OK")
                                    {
                                        if (!IsLoggedin)
                                        {
                                            IsLoggedin = true;
                                            UserEmail = cmd[5].ToString();
                                            UserId = Convert.ToInt64(cmd[6]);
                                            LoginDay = Convert.ToInt32(cmd[7]);
                                            IsFreeChipsTaken = false;
                                            UserEmailID = cmd[8].ToString();
                                            VIPTitle = cmd[9].ToString();
                                            if (!IsDirectLogin)
                                            {
                                                OpenGameLobby();
                                            }
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "LoadValuesAfterLogin");
                                        }
                                    }
                                    else
                                    {
                                        DisplayInvalidLoginPrompt();
                                    }
                                    break;
                                case "CREDITINFO":
                                    // Field 2 is the chip balance and field 4 the diamond count.
                                    // Field 2 is parsed twice, once for the number and once for
                                    // its ToKMB text.
                                    PlayerChip = Convert.ToDouble(cmd[2]);
                                    PlayerChipDisplay = ModCommon.ToKMB(Convert.ToDouble(cmd[2]));
                                    PlayerDiamonds = Convert.ToDouble(cmd[4]);
                                    break;
                                case "MTOURNAMENTSTARTED":
                                    Xamarin.Forms.MessagingCenter.Send<App, string[]>((App)Xamarin.Forms.Application.Current, "OPENTOURNAMENTTABLE", cmd);
                                    break;
                                case "KICKED":
                                    // Acts only when field 1 matches the current email, ignoring
                                    // case and surrounding spaces. It closes the connection
                                    // through the app-wide instance, which removes the handlers so
                                    // no reconnect follows, and then shows the logout page with
                                    // reason KICKED.
                                    if (App.objMainUserViewModel.UserEmail.ToUpper() == (cmd[1].Trim()).ToUpper())
                                    {
                                        App.objMainUserViewModel.CloseSocketConnection();
                                        Xamarin.Forms.MessagingCenter.Send<App, String>((App)Xamarin.Forms.Application.Current, "ShowLogoutPage", "KICKED");
                                    }
                                    break;
                                case "IPBANNED":
                                    IPBan();
                                    break;
                                case "REFRESHDATA":
                                    // Sub-verb in field 1. NEWUNIONREQUEST raises the same
                                    // NewMemberRequest message as NEWMEMBERREQUEST, HOMEVIP
                                    // forwards field 2 and then also reloads the club list, and
                                    // unknown sub-verbs are ignored.
                                    switch (cmd[1])
                                    {
                                        case "CLUB":
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "ReloadClubListByCommand");
                                            break;
                                        case "REFRESHCLUB":
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                                            break;
                                        case "NEWMEMBERREQUEST":
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "NewMemberRequest");
                                            break;
                                        case "UPDATECLUBCREDIT":
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "RefreshClubCredit");
                                            break;
                                        case "HOMEVIP":
                                            Xamarin.Forms.MessagingCenter.Send<App, object>((App)Xamarin.Forms.Application.Current, "RefreshHOMEVIP", cmd[2]);
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                                            break;
                                        case "NEWUNIONREQUEST":
                                            Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "NewMemberRequest");
                                            break;
                                    }
                                    break;
                                case "LOGOUT":
                                    // Unlike KICKED, this comparison is exact and case-sensitive,
                                    // with no trimming.
                                    if (App.objMainUserViewModel.UserEmail == cmd[1])
                                    {
                                        App.objMainUserViewModel.CloseSocketConnection();
                                        Xamarin.Forms.MessagingCenter.Send<App, String>((App)Xamarin.Forms.Application.Current, "ShowLogoutPage", "LOGOUT");
                                    }
                                    break;

                                // Unknown verbs, including a blank line, are ignored.
                                default:
                                    break;
                            }

                    }

                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error MainUserVM-ObjAsyncSocketClient_CommandReceived " + cmd[0] + ex.Message.ToString());
                    }
            }
        }
        #region Game Chat

        /// <summary>
        /// Contains no await, so it runs to completion synchronously. CloseApplication is broadcast
        /// before the LOGOUT line is sent. IsLoggedin is cleared only when a send command exists;
        /// the LOGOUT line carries the current email.
        /// </summary>
        public async Task SendLogout()
        {
            try
            {
                Xamarin.Forms.MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "CloseApplication");
                if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    IsLoggedin = false;
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGOUT\t{0}\n", App.objMainUserViewModel.UserEmail));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR SendLogout MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));
            }
        }

        #endregion

        /// <summary>
        /// This declaration hides the event inherited from BindableBase; property changes in this
        /// class are raised on this one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one under
        /// EqualityComparer&lt;T&gt;.Default. For example, setting PlayerChip to 500 twice notifies
        /// once. onChanged runs after the store and before the notification.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") 
        {
            // Copied to a local so that the null check and the invoke use the same delegate even
            // if a handler is removed in between.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public DelegateCommand GoogleLoginCommand { get; set; }
        public DelegateCommand GoogleLogoutCommand { get; set; }

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        public bool IsLogedIn
        {
            get { return _isLogedIn; }
            set { SetProperty(ref _isLogedIn, value); }
        }


        public GoogleUser GoogleUser
        {
            get { return _googleUser; }
            set { SetProperty(ref _googleUser, value); }
        }

        /// <summary>
        /// Signs out of Google and clears IsLogedIn only; the socket session and IsLoggedin are
        /// untouched.
        /// </summary>
        void OnLoginOutWithGoogle()
        {
            _googleManager.Logout();
            IsLogedIn = false;
        }

        void GoogleLogin()
        {
            _googleManager.Login(OnLoginComplete);
        }

        /// <summary>
        /// The method group OnLoginComplete is resolved to the GoogleUser overload by the callback
        /// type that IGoogleManager.Login expects; the Facebook path relies on the same resolution
        /// for its overload.
        /// </summary>
        public void OnLoginWithGoogle()
        {
            try
            {
                _googleManager.Login(OnLoginComplete);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GmailLogin-OnLoginWithGoogle " + ex.Message.ToString());
            }
            
        }


        /// <summary>
        /// Runs as async void after the Google sign-in. The web service answers with a JSON string
        /// in which "N" means rejected; any other answer must be in the form email|password. For
        /// example, "a|b" sets UserEmail to "a" and Password to "b", and then OnOpenLobby1 sends
        /// LOGIN. An answer without '|' throws at index 1 and is only logged.
        /// </summary>
        private async void OnLoginComplete(GoogleUser googleUser, string message)
        {
            try
            {
                if (googleUser != null)
                {
                    GoogleUser = googleUser;
                    IsLogedIn = true;

                    GmailUserDetails tGmailUserDetails = new GmailUserDetails();
                    tGmailUserDetails.UserFirstName = GoogleUser.Name;
                    tGmailUserDetails.UserLastName = "";
                    tGmailUserDetails.UserName = "";
                    tGmailUserDetails.UserEmailId = GoogleUser.Email;
                    tGmailUserDetails.GMId = GoogleUser.Email;
                    tGmailUserDetails.SkinId = this.SkinID;

                    var str = await WebServiceCall.GetDataFromAPI("SaveGmailUserDetails", tGmailUserDetails);
                    str = JsonConvert.DeserializeObject<string>(str);

                    if (str != "N")
                    {
                        // The values are written to the app-wide instance, while OnOpenLobby1
                        // reads UserEmail and Password from this instance.
                        App.objMainUserViewModel.UserEmail = str.Split('|')[0].Trim();
                        App.objMainUserViewModel.Password = str.Split('|')[1].Trim(); ;
                        OnOpenLobby1();
                    }
                    else
                    {
                        HideLoaderAnimation();
                        CustomToast.ShortMessage("Invalid Login, try again");
                    }
                }
                else
                {
                    ModCommon.TraceLog("Error GmailLogin-OnLoginComplete ");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GmailLogin-OnLoginComplete " + ex.Message.ToString());
            }
            
        }

        #region Facebook
        public FacebookUser FacebookUser
        {
            get { return _facebookUser; }
            set { SetProperty(ref _facebookUser, value); }
        }

        public void OnLoginWithFacebook()
        {
            try
            {
                _facebookManager.Login(OnLoginComplete);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnLoginWithFacebook " + ex.Message.ToString()+ex.StackTrace);
            }

        }

        /// <summary>
        /// Facebook counterpart of the Google callback: it sends the first and last name, the
        /// Facebook id and the picture URL, then follows the same "N" or email|password handling. A
        /// null user hides the loader before logging.
        /// </summary>
        private async void OnLoginComplete(FacebookUser facebookUser, string message)
        {
            try
            {
                if (facebookUser != null)
                {
                    FacebookUser = facebookUser;
                    IsLogedIn = true;

                    FBUserDetails tFBUserDetails = new FBUserDetails();
                    tFBUserDetails.UserFirstName = FacebookUser.FirstName;
                    tFBUserDetails.UserLastName = FacebookUser.LastName;
                    tFBUserDetails.UserName = "";
                    tFBUserDetails.UserEmailId = FacebookUser.Email;
                    tFBUserDetails.FBId = FacebookUser.Id;
                    tFBUserDetails.SkinId = this.SkinID;
                    tFBUserDetails.PictureURL = FacebookUser.Picture;

                    var str = await WebServiceCall.GetDataFromAPI("SaveFBUserDetails", tFBUserDetails);
                    str = JsonConvert.DeserializeObject<string>(str);

                    if (str != "N")
                    {
                        App.objMainUserViewModel.UserEmail = str.Split('|')[0].Trim();
                        App.objMainUserViewModel.Password = str.Split('|')[1].Trim(); ;
                        OnOpenLobby1();
                    }
                    else
                    {
                        HideLoaderAnimation();
                        CustomToast.ShortMessage("Invalid Login, try again");
                    }
                }
                else
                {
                    HideLoaderAnimation();
                    ModCommon.TraceLog("Error FacebookLogin-OnLoginComplete ");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FacebookLogin-OnLoginComplete " + ex.Message.ToString());
            }

        }
        #endregion


        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {
        }

        /// <summary>
        /// Appends " and Prism" to the "title" navigation parameter. The direct cast throws if that
        /// value is not a string.
        /// </summary>
        public void OnNavigatedTo(NavigationParameters parameters)
        {
            if (parameters.ContainsKey("title"))
            {
                Title = (string)parameters["title"] + " and Prism";
            }
        }
    }
}
