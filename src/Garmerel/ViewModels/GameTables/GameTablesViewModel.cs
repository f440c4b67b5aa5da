/*
 * Builds a game-table view model from a lobby or tournament entry object, opens a socket client to
 * the game server, and turns the tab-separated lines the server sends into calls on Action
 * delegates that the page assigns. Received text is split on newlines into a queue guarded by a
 * lock, and ProcessAllCommands drains it, choosing a handler by the first tab field. Draining
 * stops while IsAnimating is true, so the timed holds in SetAnimationDuration and the WINNER delay
 * keep later commands queued until they start the drain again. On an unexpected disconnect a timer
 * rebuilds the client every three seconds and sends JOINTBL again once it connects;
 * CloseSocketConnection sets isCloseApplication so that later disconnects stop that timer instead.
 * The delegate fields are called directly with Invoke, so the page must assign them before the
 * first command arrives.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmerel.ViewModels.GameTables
{
  /// <summary>
  /// Table supplies the table fields this class assigns, such as tableid, GameID, MySeatNo,
  /// PotValue and the blind and stake values.
  /// </summary>
  public class GameTablesViewModel : Table
  {
    /// <summary>
    /// These three callbacks are run by the Animate, StartProgress and OpenCardAnimation commands
    /// through OnAnimate, OnProgress and OnOpenCard.
    /// </summary>
    public Action AnimateCallOut;
    public Action StartProgressBar;
    public Action StartOpenCardAnimation;
    public Action OpenPlayerSeatControlAction;
    public Action SetPlayerSeatControlAction;
    /// <summary>
    /// Receives the comma-split seat list from the second field of RESERVED and that command's
    /// third field unchanged.
    /// </summary>
    public Action<string[], string> ReserveAction;
    public Action<string[]> MarkReserveAction;
    /// <summary>
    /// Receives a seat number, with true for SEATRESERVED and false for SEATUNRESERVED.
    /// </summary>
    public Action<int, bool> SetReserveUnReserveAction;
    public Action<string[]> SetPlayerCardsAnimationAction;
    public Action<bool> IsTourneyWatcher;
    public Action<int, double> SetPlayerChipsAction;
    public Action SetClearTableAction;
    /// <summary>
    /// Receives the round number (1 to 3) and up to three integer card values; ROUND2 and ROUND3
    /// pass -1 for the two unused slots.
    /// </summary>
    public Action<int, int, int, int> SetTableRoundAction;
    /// <summary>
    /// Same shape as SetTableRoundAction, filled from the RUNNINGTWICEROUND1 to RUNNINGTWICEROUND3
    /// commands.
    /// </summary>
    public Action<int, int, int, int> SetRITTableRoundAction;
    /// <summary>
    /// Receives the five integer fields that follow the TBLCARDS name.
    /// </summary>
    public Action<int, int, int, int, int> SetDrawCommunityCards;
    /// <summary>
    /// Receives the whole tab-split command for most table-wide messages, so the page reads the
    /// fields by index itself.
    /// </summary>
    public Action<string[]> SetTableCommandeAction;
    /// <summary>
    /// Receives a key such as "CLEARMYSEATNUMBER" or "HIDECARDS" and an optional payload that
    /// applies to every seat.
    /// </summary>
    public Action<string, object> SetAllPlayerAction;
    /// <summary>
    /// Receives a seat number, a key naming the change, and a payload that may be the split
    /// command, a string, a bool or a string array.
    /// </summary>
    public Action<int, string, object> SetToSinglePlayerAction;
    /// <summary>
    /// Replaced on each reconnect attempt and set to null by ReleaseSocketClient, so code that runs
    /// after a disconnect checks it for null.
    /// </summary>
    public AsyncSocketClient objAsyncSocketClient;
    /// <summary>
    /// Set only by CloseSocketConnection; once true, a disconnect stops the reconnect timer rather
    /// than starting a new reconnect.
    /// </summary>
    public bool isCloseApplication = false;
    /// <summary>
    /// Created anew by every SocketReconnect call, and stopped either after a successful reconnect
    /// or when a disconnect follows CloseSocketConnection.
    /// </summary>
    private SharedTimer ReconnectSocketTimer;
    /// <summary>
    /// Holds complete, non-blank command lines waiting to be processed; both enqueueing and
    /// dequeueing happen under CommandQueueLock.
    /// </summary>
    public System.Collections.Generic.Queue<string> MessageQueue = new Queue<string>();
    /// <summary>
    /// Reused buffer for the lines of the latest received batch; it is cleared and replaced on
    /// every batch.
    /// </summary>
    string[] DataCommands;
    /// <summary>
    /// Reused buffer for the tab-separated fields of the command being handled; cmd[0] is the
    /// command name.
    /// </summary>
    string[] cmd;
    private readonly object CommandQueueLock = new object();
    /// <summary>
    /// While true, ProcessAllCommands leaves the remaining commands queued; the timed hold that set
    /// it clears it and restarts the drain.
    /// </summary>
    public bool IsAnimating = false;
    #region Public Properties
    int _SeatNoForReserve;
    string _TourenyWinnerName;
    bool _IsTourney;

    bool _IsClearTableWithAnimation;

    public bool IsClearTableWithAnimation
    {
      get
      {
        return _IsClearTableWithAnimation;
      }
      set
      {
        _IsClearTableWithAnimation = value;
      }
    }

    /// <summary>
    /// Bound by the view; each one only forwards to the matching Action field.
    /// </summary>
    public ICommand Animate { get; protected set; }
    public ICommand StartProgress { get; protected set; }
    public ICommand OpenCardAnimation { get; protected set; }

    /// <summary>
    /// Holds the text "NO" until something assigns another value.
    /// </summary>
    string _RebuyCount = "NO";

    public string RebuyCount
    {
      get { return _RebuyCount; }
      set { this.SetProperty(ref _RebuyCount, value); }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// The constructor.
    /// </summary>
    public GameTablesViewModel(object tempObj)
    {
      // The commands are created before the try block, so they exist even if reading the entry or
      // connecting fails.
      Animate = new Command(OnAnimate);
      OpenCardAnimation = new Command(OnOpenCard);
      StartProgress = new Command(OnProgress);

      // Any exception while reading the entry object, parsing values or connecting is caught and
      // dropped, and the constructor still returns normally.
      try
      {
        // These six GameID values take the table path, which reads table, stake and club fields;
        // any other GameID is read as a tournament entry with TournamentName, CurrentLevel,
        // TourneyIP and TourneyPORT.
        if (((dynamic)tempObj).GameID == "1" || ((dynamic)tempObj).GameID == "13" || ((dynamic)tempObj).GameID == "14" || ((dynamic)tempObj).GameID == "2" || ((dynamic)tempObj).GameID == "3" || ((dynamic)tempObj).GameID == "6")
        {
          tableid = ((dynamic)tempObj).tableid;
          GameID = ((dynamic)tempObj).GameID;
          MoneyType = ((dynamic)tempObj).MoneyType;
          Blinds = ((dynamic)tempObj).Blinds;
          StakeAmt = ((dynamic)tempObj).StakeAmt;
          StakeType = ((dynamic)tempObj).StakeType;
          // Convert.ToString is used because the incoming Maxplayers value may be a number rather
          // than a string.
          Maxplayers = Convert.ToString(((dynamic)tempObj).Maxplayers);
          WaitingPlrs = ((dynamic)tempObj).WaitingPlrs;
          StakeType = ((dynamic)tempObj).StakeType;
          Min_Limit = ((dynamic)tempObj).Min_Limit;
          Max_Limit = ((dynamic)tempObj).Max_Limit;
          IsBadBeatJackpot = ((dynamic)tempObj).IsBadBeatJackpot;
          GameSpeed = ((dynamic)tempObj).GameSpeed;
          RPercent = ((dynamic)tempObj).RPercent;
          MRake = ((dynamic)tempObj).MRake;
          IsAnonymous = ((dynamic)tempObj).IsAnonymous;
          IsForceFullyRIT = ((dynamic)tempObj).IsForceFullyRIT;
          TableName = ((dynamic)tempObj).TableName;
          ClubId = ((dynamic)tempObj).ClubId;


          // Blinds must hold two values separated by a slash; for example "1/2" gives SmallBlind 1
          // and BigBlind 2, and a value without a slash throws inside the try.
          SmallBlind = Convert.ToDouble(Blinds.Split('/')[0]);
          BigBlind = Convert.ToDouble(Blinds.Split('/')[1]);
          // StakeAmt follows the same "min/max" form; for example "100/400" gives MinStake 100 and
          // MaxStake 400.
          MinStake = Convert.ToDouble(StakeAmt.Split('/')[0]);
          MaxStake = Convert.ToDouble(StakeAmt.Split('/')[1]);

          IsStartTable = ((dynamic)tempObj).IsStartTable;
          // A seat number of -1 means this user is not seated; an OK command with a nonzero seat
          // replaces it.
          MySeatNo = -1;
          IsTourney = false;
          TableDetails = $"{TableName} [{tableid}] \n Blinds: {Blinds}";
          TableNameId = $"{TableName} [{tableid}]";
          // The remote host.
          string[] strHostPort = ModCommon.GetServerIPPort((GameType)Convert.ToInt32(GameID));

          //The port number for the remote device.
          objAsyncSocketClient = new AsyncSocketClient(System.Net.IPAddress.Parse(strHostPort[0]), Convert.ToInt32(strHostPort[1]), false);
        }
        else
        {
          // On the tournament path the tournament name serves as both TourneyName and TableName,
          // and MoneyType and StakeType are fixed to "R" and "NL".
          TourneyName = TableName = ((dynamic)tempObj).TournamentName;
          TourneyID = Convert.ToString(((dynamic)tempObj).Tournamentid);
          // CurrentLevel uses the same "small/big" form as Blinds; for example "50/100" gives
          // SmallBlind 50 and BigBlind 100.
          SmallBlind = Convert.ToDouble(((dynamic)tempObj).CurrentLevel.Split('/')[0]);
          BigBlind = Convert.ToDouble(((dynamic)tempObj).CurrentLevel.Split('/')[1]);
          tableid = ((dynamic)tempObj).TableID;
          MoneyType = "R";
          GameID = ((dynamic)tempObj).GameID;
          StakeType = "NL";
          TourneyIP = ((dynamic)tempObj).TourneyIP;
          TourneyPORT = ((dynamic)tempObj).TourneyPORT;
          Maxplayers = ((dynamic)tempObj).Maxplayers;
          IsTourney = true;

          // GameID "9" or "11" gives TourneyType "M", and any other tournament GameID gives "S".
          if (((dynamic)tempObj).GameID == "9" || ((dynamic)tempObj).GameID == "11")
          {
            TourneyType = "M";
          }
          else
          {
            TourneyType = "S";
          }

          TableDetails = $"{TourneyID}  {TableName}";
          // For example, tournament 42 called "Sunday" on table 3 gives the text "Sunday [42-3]".
          TableNameId = $"{TourneyName} [{TourneyID}-{tableid}]";

          // The port number for the remote device.
          objAsyncSocketClient = new AsyncSocketClient(System.Net.IPAddress.Parse(TourneyIP), Convert.ToInt32(TourneyPORT), true);
        }
        // Setup AsyncSocketClient delegates
        objAsyncSocketClient.OnCommandReceived += async cmd => await ObjAsyncSocketClient_CommandReceivedAsync(cmd);
        // OnDisconnected drives the reconnect logic; the OnConnected handler does nothing.
        objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
        objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;
        // JOINTBL is sent only if the client is already connected when construction finishes.
        // Fields are tab-separated and the line ends with a newline: eight fields on the table
        // path, including ClubId and the device IP, and five on the tournament path.
        if (objAsyncSocketClient.Connected)
        {
          if (((dynamic)tempObj).GameID == "1" || ((dynamic)tempObj).GameID == "13" || ((dynamic)tempObj).GameID == "14" || ((dynamic)tempObj).GameID == "2" || ((dynamic)tempObj).GameID == "3" || ((dynamic)tempObj).GameID == "6")
          {
            objAsyncSocketClient.SendCommand.Execute(string.Format("JOINTBL\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\n", App.objMainUserViewModel.UserEmail, GameID, tableid, MoneyType, StakeType, Maxplayers, ClubId, ModCommon.MyIPAddress));
          }
          else
          {
            objAsyncSocketClient.SendCommand.Execute(string.Format("JOINTBL\t{0}\t{1}\t{2}\t{3}\t{4}\n", App.objMainUserViewModel.UserEmail, TourneyID, tableid, TourneyIP, ModCommon.MyIPAddress));
          }
        }
      }
      catch (Exception ex) { }
    }
    /// <summary>
    /// The flag is set first so that any disconnect that arrives from this point on stops the
    /// reconnect timer instead of starting another reconnect.
    /// </summary>
    public void CloseSocketConnection()
    {
      isCloseApplication = true;

      try
      {
        objAsyncSocketClient.OnCommandReceived -= async cmd => await ObjAsyncSocketClient_CommandReceivedAsync(cmd);
        objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
        objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
      }
      catch (Exception ex) { }

      try
      {
        // Errors raised while disconnecting are dropped, so this method never throws.
        objAsyncSocketClient.Disconnect();
      }
      catch (Exception ex) { }
    }

    private void ObjAsyncSocketClient_OnConnected(bool obj)
    {
      // The handlers were added when the client was built; adding them again here would run each
      // command more than once.
    }

    /// <summary>
    /// AnimateCallOut must already be assigned when the command runs; OnProgress and OnOpenCard
    /// have the same requirement for their callbacks.
    /// </summary>
    public void OnAnimate()
    {
      AnimateCallOut.Invoke();
    }
    public void OnProgress()
    {
      StartProgressBar.Invoke();
    }
    public void OnOpenCard()
    {
      StartOpenCardAnimation.Invoke();
    }

    /// <summary>
    /// An unexpected drop releases the old client and starts the reconnect timer. After
    /// CloseSocketConnection, a drop only stops any reconnect timer that is running.
    /// </summary>
    private void ObjAsyncSocketClient_Disconnected(SocketAsyncEventArgs obj)
    {
      if (!isCloseApplication)
      {
        // Releasing first disposes the dropped client and leaves the field null before
        // SocketReconnect creates a new one.
        ReleaseSocketClient();
        try
        {
          SocketReconnect();
        }
        catch (Exception ex) { }
      }
      else
      {
        if (ReconnectSocketTimer != null)
        {
          ReconnectSocketTimer.Stop();
        }
      }
    }
    /// <summary>Unhooks and disposes the table connection, if there is one, and forgets it.</summary>
    private void ReleaseSocketClient()
    {
      // The null check lets this run both after a disconnect and on every reconnect tick, even
      // when a previous tick left no client.
      if (objAsyncSocketClient == null)
        return;
      objAsyncSocketClient.OnCommandReceived -= async cmd => await ObjAsyncSocketClient_CommandReceivedAsync(cmd);
      objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
      objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
      try
      {
        objAsyncSocketClient.Dispose();
      }
      catch (Exception ex) { }

      // After this, AfterReconnect and the reconnect tick's check see that there is no client.
      objAsyncSocketClient = null;
    }
    /// <summary>
    /// Every three seconds the timer callback builds a fresh client from the address
    /// ModCommon.GetServerIPPort returns for GameID. It stops retrying as soon as one connects; the
    /// reconnect path uses this address lookup even for tournament tables.
    /// </summary>
    private void SocketReconnect()
    {
      try
      {
        // Each tick releases the previous attempt's client, builds and subscribes a new one, and
        // either stops the timer and rejoins or leaves the timer running to try again.
        ReconnectSocketTimer = new SharedTimer(TimeSpan.FromSeconds(3), () =>
        {
          // A client left over from the previous tick is released before a new one is built.
          ReleaseSocketClient();

          //The port number for the remote device.
          string[] strHostPort = ModCommon.GetServerIPPort((GameType)Convert.ToInt32(GameID));

          objAsyncSocketClient = new AsyncSocketClient(System.Net.IPAddress.Parse(strHostPort[0]), Convert.ToInt32(strHostPort[1]), true);
          // Setup AsyncSocketClient delegates
          objAsyncSocketClient.OnCommandReceived += async reobj => await ObjAsyncSocketClient_CommandReceivedAsync(reobj);
          objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
          objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;

          // Connected is read right after construction; a client that connects later in the same
          // tick does not stop the timer.
          if (objAsyncSocketClient != null && objAsyncSocketClient.Connected)
          {
            ReconnectSocketTimer.Stop();
            // The timer is stopped before rejoining so that no further tick replaces the client
            // that has just connected.
            AfterReconnect();
          }
          return;
        }, false);

        ReconnectSocketTimer.Start();
      }
      catch (Exception ex)
      {
        // Only failures while creating or starting the timer reach this log; exceptions thrown
        // inside a tick are handled by SharedTimer.
        ModCommon.TraceLog("Error GameLobby-UpdateGameLobbyTimer " + ex.Message);
      }
    }
    /// <summary>
    /// Resends JOINTBL with the same GameID split as the constructor, but without the device IP
    /// field: seven fields on the table path and four on the tournament path.
    /// </summary>
    public void AfterReconnect()
    {
      try
      {
        if (objAsyncSocketClient != null && objAsyncSocketClient.Connected)
        {
          if (GameID == "1" || GameID == "13" || GameID == "14" || GameID == "2" || GameID == "3" || GameID == "6")
          {
            objAsyncSocketClient.SendCommand.Execute(string.Format("JOINTBL\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\n", App.objMainUserViewModel.UserEmail, GameID, tableid, MoneyType, StakeType, Maxplayers, ClubId));
          }
          else
          {
            objAsyncSocketClient.SendCommand.Execute(string.Format("JOINTBL\t{0}\t{1}\t{2}\t{3}\n", App.objMainUserViewModel.UserEmail, TourneyID, tableid, TourneyIP));
          }
        }
      }
      catch (Exception ex)
      {

      }
    }
    /// <summary>
    /// Text containing no newline is ignored. For "CHAT\thi\nPOTAMT\t5\n", Split gives three parts,
    /// the last one empty; the resize drops it and two lines are queued. Any text after the last
    /// newline is dropped in the same way.
    /// </summary>
    public async Task ObjAsyncSocketClient_CommandReceivedAsync(string strcmd)
    {
      if (strcmd.Contains("\n"))
      {
        try
        {
          // Removing carriage returns lets CRLF-terminated lines match the command names exactly.
          strcmd = strcmd.Replace("\r", "");

          if (DataCommands != null)
          {
            Array.Clear(DataCommands, 0, DataCommands.Length);
          }

          DataCommands = null;
          DataCommands = strcmd.Split('\n');
          Array.Resize(ref DataCommands, DataCommands.Length - 1);


          // The lock keeps a drain running on another thread from dequeuing while this batch is
          // being added.
          lock (CommandQueueLock)
          {
            foreach (var item in DataCommands)
            {
              if (!string.IsNullOrWhiteSpace(item))
              {
                MessageQueue.Enqueue(item.ToString());
              }
            }
          }

          // ProcessAllCommands contains no await, so this call runs the drain to completion, or
          // until IsAnimating stops it, before returning.
          ProcessAllCommands();
        }
        catch(Exception e)
        { 
        
        }
      }
    }
    /// <summary>
    /// Dequeues lines under the lock until the queue is empty or IsAnimating is set, splits each
    /// line on tabs, and dispatches on cmd[0]. Names without a case are dequeued and dropped. An
    /// exception ends the whole loop, and the commands still queued wait for the next drain.
    /// </summary>
    public async Task ProcessAllCommands()
    {
      string s = string.Empty;
      try
      {
        lock (CommandQueueLock)
        while (MessageQueue.Count != 0)
        {
          // The check comes before Dequeue, so the waiting command stays at the head of the queue.
          if (IsAnimating)
          {
            break;
          }
          s = string.Empty;

          if (MessageQueue != null)
          {
            s = MessageQueue.Dequeue();
          }

          if (cmd != null)
          {
            Array.Clear(cmd, 0, cmd.Length);
          }

          cmd = null;
          cmd = s.Split('\t');

          switch (cmd[0])
          {
            case "SPLIPLAYERCHIP":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "SIDEPOT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "MOVESIDEPOT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // Only the command name is forwarded, in a new one-element array.
            case "CLOSETABLE":
              string[] entry = new string[] { "CLOSETABLE" };
              SetTableCommandeAction.Invoke(entry);
              break;

            // The flag arrives as "0" or "1"; for example, "1" becomes 1 and then true.
            case "ISAUTHORISED":
              AuthorisedToBuyIn = Convert.ToBoolean(Convert.ToInt32(cmd[1]));
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "MAINCREDIT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "ASK_CREDIT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "DEALERBTN":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "CHAT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "MESSAGECST":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "SOUNDCHAT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "TABLEINFOPLAYER":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "TABLEINFOWATCHER":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "RUNITTWICEALLOW":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // Hand strength is passed on only when this user has a seat.
            case "HANDSTRENGTH":
              if (MySeatNo > 0)
              {
                SetToSinglePlayerAction.Invoke(MySeatNo, "HH", cmd);
              }
              break;

            case "EMOJI":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // The session number is stored and not forwarded to the page.
            case "SESSION":
              SessionID = Convert.ToInt64(cmd[1]);
              break;

            case "THISHAND":
              HandNumber = Convert.ToInt64(cmd[1]);
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "CLEARSTANDUPNSITOUT":
              MySeatNo = -1;
              SetAllPlayerAction.Invoke("CLEARMYSEATNUMBER", null);
              SetAllPlayerAction.Invoke("CLEARMYSEATNUMBER", cmd);
              break;

            // cmd[2] is the seat granted to this user, and 0 means none. The local seat is cleared
            // and the seat control opened first; a nonzero seat is then recorded, and credit info
            // is requested on the main user's socket, not on the table client.
            case "OK":
              try
              {
                // cmd[2] : SeatNumber;
                MySeatNo = -1;
                SetAllPlayerAction.Invoke("CLEARMYSEATNUMBER", cmd);
                OpenPlayerSeatControlAction.Invoke();

                if (Convert.ToInt32(cmd[2]) != 0)
                {
                  MySeatNo = Convert.ToInt32(cmd[2]);
                  SetToSinglePlayerAction.Invoke(MySeatNo, "SETMYASEATNUMBER", cmd);
                  App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                }
                SetPlayerSeatControlAction.Invoke();
              }
              catch (Exception exe)
              {
                ModCommon.TraceLog(exe.Message);
              }
              break;

            case "JOINTBL":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // The second field is a comma list; for example, "2,5" reaches ReserveAction as {"2",
            // "5"}.
            case "RESERVED":
              ReserveAction.Invoke(cmd[1].Split(','), cmd[2]);
              break;

            case "RESERVEDSEATS":
              MarkReserveAction.Invoke(cmd[1].Split(','));
              break;

            case "SEATRESERVED":
              SetReserveUnReserveAction.Invoke(Convert.ToInt32(cmd[1]), true);
              break;

            case "SEATUNRESERVED":
              SetReserveUnReserveAction.Invoke(Convert.ToInt32(cmd[1]), false);
              break;

            // In PLAYERS the seat number is the fourth field, cmd[3].
            case "PLAYERS":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[3]), "SETDETAILS", cmd);
              break;

            // The reserved seat is reset to -1, and the toast is posted to the main thread because
            // the drain may run on a socket thread.
            case "INSUFFICIENTCREDIT":
              SeatNoForReserve = -1;
              Device.BeginInvokeOnMainThread(() =>
               {
                 CustomToast.ShortMessage("Not enough credit.");
               });
              break;

            case "INSUFFICIENTBALANCE":
              SeatNoForReserve = -1;
              Device.BeginInvokeOnMainThread(() =>
               {
                 CustomToast.ShortMessage("Not enough credit.");
               });
              break;

            case "CREDIT":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[2]), "PLAYERCREDIT", cmd);
              break;

            // IS_BACK and BACK1 share one handler; the table-wide action runs only when the seat
            // in cmd[1] is this user's own.
            case "IS_BACK":
            case "BACK1":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "PLAYERBACK", true);
              if (MySeatNo == Convert.ToInt32(cmd[1]))
              {
                SetTableCommandeAction.Invoke(cmd);
              }
              break;
            case "IS_SITOUT":
              try
              {
                SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "PLAYERBACK", false);
                if (MySeatNo == Convert.ToInt32(cmd[1]))
                {
                  SetTableCommandeAction.Invoke(cmd);
                }
              }
              catch (System.Exception ss)
              {
                ModCommon.TraceLog($"ERROR AT PROCEESS ALL COMMNADS {cmd[1]} ,MESSAGE : {ss.Message} ,STACK TRACE : {ss.StackTrace}");
              }
              break;

            // The seat is in cmd[4]. The payload is {"1"} when this user is seated or the table is
            // a tournament, and {"0"} otherwise. If that seat is this user's own, MySeatNo returns
            // to -1.
            case "LOGOUT":
              if (MySeatNo > 0 || IsTourney)
              {
                SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[4]), "CLEARDETAILS", new string[] { "1" });
              }
              else
              {
                SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[4]), "CLEARDETAILS", new string[] { "0" });
              }
              if (Convert.ToInt32(cmd[4]) == MySeatNo)
              {
                MySeatNo = -1;
              }
              break;

            // SetAnimationDuration is not awaited, but it sets IsAnimating before its first await,
            // so this command runs and the next loop pass stops; about 100 ms later the drain
            // resumes.
            case "ALLPLAYERCARDS":
              SetAnimationDuration(100);
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "ALLPLAYERCARDS", cmd);
              break;

            // Dealing hole cards holds the queue for about 2000 ms, the longest of the timed
            // holds.
            case "PLAYERCARDS":
              SetAnimationDuration(2000);
              SetPlayerCardsAnimationAction.Invoke(cmd);
              break;

            // The fourth field holds this seat's cards separated by spaces, passed on as a string
            // array.
            case "PLAYERCARDSINGAME":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "PLAYERCARDSINGAME", cmd[3].Split(' '));
              break;

            case "VIEWCHIPS":
              SetPlayerChipsAction.Invoke(Convert.ToInt32(cmd[1]), Convert.ToDouble(cmd[2]));
              break;

            // The pot value is parsed as a double and stored before the page is told.
            case "POTAMT":
              PotValue = Convert.ToDouble(cmd[1]);
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "RAKE":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "MOVE":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "MOVEPLAYERACTION", cmd);
              break;

            // Pre-play buttons are sent with seat 0 rather than a seat taken from the command.
            case "PREPLAYBTNS":
              SetToSinglePlayerAction.Invoke(0, "PREPLAY", cmd);
              break;

            case "PLAYERACTION":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "PLAYERACTION", cmd);
              break;

            // The status text is trimmed before it is shown as a call-out.
            case "PLAYERSTATUS":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "CALLOUT", cmd[2].Trim());
              break;

            // RESTART and CLEARINSTANCE both hide every seat's cards and then clear the table.
            case "RESTART":
              SetAllPlayerAction.Invoke("HIDECARDS", null);
              SetClearTableAction.Invoke();
              break;

            case "CLEARINSTANCE":
              SetAllPlayerAction.Invoke("HIDECARDS", null);
              SetClearTableAction.Invoke();
              break;

            // A first value of -1 means there are no cards, so the action is skipped.
            case "TBLCARDS":
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetDrawCommunityCards.Invoke(Convert.ToInt32(cmd[1]), Convert.ToInt32(cmd[2]), Convert.ToInt32(cmd[3]), Convert.ToInt32(cmd[4]), Convert.ToInt32(cmd[5]));
              }
              break;

            // Run-it-twice round 1 carries three card values; rounds 2 and 3 carry one value and
            // pass -1 for the rest.
            case "RUNNINGTWICEROUND1":
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetRITTableRoundAction.Invoke(1, Convert.ToInt32(cmd[1]), Convert.ToInt32(cmd[2]), Convert.ToInt32(cmd[3]));
              }
              break;

            case "RUNNINGTWICEROUND2":
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetRITTableRoundAction.Invoke(2, Convert.ToInt32(cmd[1]), -1, -1);
              }
              break;

            case "RUNNINGTWICEROUND3":
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetRITTableRoundAction.Invoke(3, Convert.ToInt32(cmd[1]), -1, -1);
              }
              break;

            // The hold starts before the round is drawn: 1000 ms for ROUND1 and 500 ms each for
            // ROUND2 and ROUND3.
            case "ROUND1":
              SetAnimationDuration(1000);
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetTableRoundAction.Invoke(1, Convert.ToInt32(cmd[1]), Convert.ToInt32(cmd[2]), Convert.ToInt32(cmd[3]));
              }
              break;

            case "ROUND2":
              SetAnimationDuration(500);
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetTableRoundAction.Invoke(2, Convert.ToInt32(cmd[1]), -1, -1);
              }
              break;

            case "ROUND3":
              SetAnimationDuration(500);
              if (Convert.ToInt32(cmd[1]) > -1)
              {
                SetTableRoundAction.Invoke(3, Convert.ToInt32(cmd[1]), -1, -1);
              }
              break;

            // For REFOLD the seat is the third field, cmd[2], and the payload is an empty string.
            case "REFOLD":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[2]), "HIDECARDSFOLD", "");
              break;

            case "WINNER":
              // The flag is set here directly rather than through SetAnimationDuration, so it
              // stays true for the whole winner delay.
              IsAnimating = true;
              SetTableCommandeAction.Invoke(cmd);
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[3]), "CALLOUT", "WINNER");
              // Not awaited; about 8000 ms later the table is cleared first, and only then is the
              // queue released and drained again.
              DelayActionAsync(8000, () =>
              {
                SetClearTableAction.Invoke();
                IsAnimating = false;
                ProcessAllCommands();
              });
              break;

            case "CRDCOMBINATION":
              SetTableCommandeAction.Invoke(cmd);
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[3]), "CRDCOMBINATION", cmd);
              break;

            case "ADDONCHIPS":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "TOURNAMENTFINISHED":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "REBUYBREAK":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "REBUYPOPUP":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "REBUYCOUNT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "NEWTABLEID":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "REBUYTHRESHOLDDONE":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "STARTTOURNAMENT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "REBUYPERIODEXPIRED":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // For "LEVEL\t50\t100\t10", SmallBlind and MinStake become 50, BigBlind and MaxStake
            // become 100, and Ante becomes 10.
            case "LEVEL":
              SmallBlind = MinStake = Convert.ToSingle(cmd[1]);
              BigBlind = MaxStake = Convert.ToSingle(cmd[2]);
              Ante = Convert.ToSingle(cmd[3]);
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "LEVELTIME":
              SetTableCommandeAction.Invoke(cmd);
              break;

            // The ante total in cmd[1] replaces the pot value.
            case "MOVEANTE":
              PotValue = Convert.ToDouble(cmd[1]);
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "BREAKTIME":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "GEOLOGOUT":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "STARTTABLE":
              SetTableCommandeAction.Invoke(cmd);
              break;

            case "SHOWMUCK":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[3]), "SHOWMUCK", cmd);
              break;

            case "FEATUREDITEMCOUNT":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[1]), "FEATUREDITEMCOUNT", cmd);
              break;

            case "ACTIVATETIMEBANK":
              SetToSinglePlayerAction.Invoke(Convert.ToInt32(cmd[2]), "ACTIVATETIMEBANK", cmd);
              break;
          }
        }
      }
      catch (System.Exception ex)
      {
        ModCommon.TraceLog($"ERROR AT PROCEESS ALL COMMNADS {s} ,MESSAGE : {ex.Message} ,STACK TRACE : {ex.StackTrace}");
      }
    }

    /// <summary>
    /// The flag is set before the first await, so a caller that does not await still sees
    /// IsAnimating as true at once. After the delay it clears the flag and drains the queue again.
    /// </summary>
    public async Task SetAnimationDuration(int delay)
    {
      IsAnimating = true;
      await Task.Delay(delay);
      IsAnimating = false;
      ProcessAllCommands();
    }

    /// <summary>
    /// Runs the action once after the delay, on whatever thread the continuation resumes on.
    /// </summary>
    public async Task DelayActionAsync(int delay, Action action)
    {
      await Task.Delay(delay);
      action.Invoke();
    }

    /// <summary>
    /// Sends a STARTTABLE request for this club table to the UpdateClubTable API and parses the
    /// reply as JSON. Any failure, including a tableid that is not numeric, is only traced.
    /// </summary>
    public async Task StartClubTable()
    {
      try
      {
        var data = new UpdateClubTableFilter();
        data.SkinId = App.objMainUserViewModel.SkinID;
        data.TableId = Convert.ToInt32(tableid);
        data.OperationMode = "STARTTABLE";
        var response = JsonConvert.DeserializeObject(((dynamic)await WebServiceCall.GetDataFromAPI("UpdateClubTable", data)).ToString());

      }
      catch (Exception ex)
      {
        ModCommon.TraceLog($"ERROR AT StartClubTable MESSAGE : {ex.Message} STACK TRACE : {ex.StackTrace}");
      }



    }

    /// <summary>
    /// Set & Get the seat number for reserve
    /// </summary>
    public Int32 SeatNoForReserve
    {
      // Set to -1 by INSUFFICIENTCREDIT and INSUFFICIENTBALANCE.
      get { return _SeatNoForReserve; }
      set { this.SetProperty(ref _SeatNoForReserve, value); }
    }

    /// <summary>
    /// Set & Get the Tourney name and winner name
    /// </summary>
    public string TourenyWinnerName
    {
      get { return _TourenyWinnerName; }
      set { this.SetProperty(ref _TourenyWinnerName, value); }
    }

    /// <summary>
    /// Set & Get weather the current tableview is for Tourney
    /// </summary>
    public bool IsTourney
    {
      get { return _IsTourney; }
      set { this.SetProperty(ref _IsTourney, value); }
    }
    string _ChangeLevelTime;

    public string ChangeLevelTime
    {
      get { return _ChangeLevelTime; }
      set { this.SetProperty(ref _ChangeLevelTime, value); }
    }
    #endregion
  }
}
