/*
 * View model for the union screens of a Xamarin.Forms app: it looks up a union by an entered id,
 * sends a join request for the current club, and loads the union a club belongs to. The
 * constructor wires SearchUnion and ApplyForUnion to the two handlers. Search stores its result in
 * SerachObj and then calls ShowUnionDetails. Joining reads Obj_SearchUnionId and
 * Obj_SearchOwnerName, which nothing in this class assigns, so they must be filled before
 * ApplyForUnion runs. ShowAdminList builds a fixed admin menu and schedules GetUnionData, which
 * reads ClubUnionID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;
using Garmerel.WebCall;
using System.Windows.Input;
using Garmerel.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garmerel.ViewModels.Union
{
    class UnionHomeViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<AdminMenu> AdminMenuList;
        public ICommand SearchUnion { get; protected set; }
        public ICommand ApplyForUnion { get; protected set; }
        /// <summary>
        /// Called by OnSearchUnion once a lookup returns a non-null result.
        /// </summary>
        public Action ShowUnionDetails;
        /// <summary>
        /// Called by OnJoinUnion only when the server answers 1.
        /// </summary>
        public Action JoinUnionOk;
        /// <summary>
        /// Result of the last search; it is null when the lookup found nothing.
        /// </summary>
        public SearchUnionResult SerachObj;
        /// <summary>
        /// Set while a join request is in flight, so repeated taps are ignored until the request
        /// ends or fails.
        /// </summary>
        bool IsApplyClick = false;
        /// <summary>
        /// Public backing fields for the notifying properties below; writing these directly changes
        /// the value without raising PropertyChanged.
        /// </summary>
        public   double clubCredit;
        public string Unionname;
        public int Unionid;
        public int clubunionid;
        public string _SerachUnionId;
        public string _ObjUnionImageURL;
        public string Admingames;
        public string Adminrake;
        public string Adminhands;



        public UnionHomeViewModel()
        {
            FormTitleClub = "Union";
            SearchUnion = new Command(OnSearchUnion);
            ApplyForUnion = new Command(OnJoinUnion);
        }

        /// <summary>
        /// Sends ClubUnionID as ClubId to GetUnionDetails and copies the returned id and name into
        /// the notifying properties. Because the method is async void, nothing upstream sees
        /// errors: any failure, including a null deserialized result, is only traced.
        /// </summary>
        public async void GetUnionData()
        {
            try
            {
                CreateUnion obj = new CreateUnion() { ClubId = ClubUnionID };
                string result = await WebServiceCall.GetDataFromAPI("GetUnionDetails", obj);
                SearchUnionResult Obj_Result = JsonConvert.DeserializeObject<SearchUnionResult>(result);
                UnionID = Obj_Result.UnionID;
                UnionName = Obj_Result.UnionName;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Union-GetUnionData " + ex.Message);
            }
        }

        async void OnSearchUnion()
        {
            try
            {
                // A blank or whitespace-only id never reaches the server; the user gets a toast
                // instead.
                if (!string.IsNullOrWhiteSpace(SerachUnionId))
                {
                    SearchClubById ObjJoinClub = new SearchClubById()
                    {
                        ClubId = SerachUnionId
                    };
                    var _JsonValues = await WebServiceCall.CreateGameTable("SerachUnionId", ObjJoinClub);
                    SerachObj = JsonConvert.DeserializeObject<SearchUnionResult>(_JsonValues);
                    if (SerachObj == null)
                    {
                        CustomToast.ShortMessage("Union does not Exists");
                        // Clearing through the property raises PropertyChanged, so a bound entry
                        // field is emptied.
                        SerachUnionId = "";
                        return;
                    }
                    if (SerachObj != null)
                    {
                        ShowUnionDetails.Invoke();
                    }
                }
                else
                {
                    CustomToast.ShortMessage("Please Enter Union Id");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Union-OnSearchUnion " + ex.Message.ToString());
            }
        }

        async void OnJoinUnion()
        {
            try
            {
                if (!IsApplyClick)
                {
                    IsApplyClick = true;
                    // Zero or a negative value means no union has been selected, so no request is
                    // made.
                    if (Obj_SearchUnionId > 0)
                    {
                        JoinUnionFilter ObjJoinClub = new JoinUnionFilter()
                        {
                            ClubId = ClubCommon.CurrentClubID,
                            UnionId = Obj_SearchUnionId
                        };
                        var _JsonValues = await WebServiceCall.CreateGameTable("JoinUnion", ObjJoinClub);
                        // The reply is parsed as untyped JSON and its string form is compared, so
                        // a body of 1 parses to the number 1, prints as "1" and counts as success.
                        // Any other reply ends silently, with no message.
                        var val = Newtonsoft.Json.JsonConvert.DeserializeObject(_JsonValues.ToString());
                        if (val.ToString() == "1")
                        {
                            JoinUnionOk.Invoke();
                            // On success, club lists elsewhere are told to reload. A
                            // tab-separated, newline-ended REFRESHDATA command then goes out over
                            // the socket, carrying NEWUNIONREQUEST, the user email, the union
                            // owner name and an empty last field.
                            MessagingCenter.Send<App>((App)Application.Current, "ReloadClubList");
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "NEWUNIONREQUEST", App.objMainUserViewModel.UserEmail, this.Obj_SearchOwnerName, ""));
                        }
                    }
                    else
                    {
                        CustomToast.ShortMessage("Please enter all fields");
                    }
                    // The guard is reset on every normal path here and in the catch, so one failed
                    // request does not block later joins.
                    IsApplyClick = false;
                }
            }
            catch (Exception ex)
            {
                IsApplyClick = false;
                ModCommon.TraceLog("Error Club-OnJoinClub " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds three fixed menu entries whose ID values identify the chosen action.
        /// AdminMenuList is a plain field, so replacing it raises no change notification.
        /// </summary>
        public async Task ShowAdminList()
        {
            ObservableCollection<AdminMenu> adminMenus = new ObservableCollection<AdminMenu>();
            adminMenus.Add(new AdminMenu() { AdminMenuName = "Union Members", AdminMenuSubName = "", ID = "MEMBER" });
            adminMenus.Add(new AdminMenu() { AdminMenuName = "Union Data", AdminMenuSubName = "", ID = "UNIONDATA" });
            adminMenus.Add(new AdminMenu() { AdminMenuName = "Quit the Union", AdminMenuSubName = "", ID = "DISBANDUNION" });
            AdminMenuList = adminMenus;
            // GetUnionData is started on the main thread and is not awaited, so ShowAdminList returns
            // before UnionID and UnionName are set. Change notifications for them come from the
            // main thread.
            Device.BeginInvokeOnMainThread(GetUnionData);
        }

        #region Declaration

        public string FormTitleClub { get; set; }
        public int CurrentClubID { get; set; }
        /// <summary>
        /// Properties below that use SetProperty notify the UI; the plain auto-properties do not.
        /// </summary>
        public double ClubCredit
        {
            get => clubCredit;
            set => SetProperty(ref clubCredit, value);
        }
        public string ClubAccess { get; set; }
        public int ClubMemberListCount { get; set; }
        public string UnionName { get => Unionname; set => SetProperty(ref Unionname, value); }
        public int UnionID { get => Unionid; set => SetProperty(ref Unionid, value); }
        public int ClubUnionID { get => clubunionid; set => SetProperty(ref clubunionid, value); }
        public string SerachUnionId { get => _SerachUnionId; set => SetProperty(ref _SerachUnionId, value); }


        /// <summary>
        /// Details of the union picked from search results; OnJoinUnion uses the id and owner name.
        /// </summary>
        public int Obj_SearchUnionId { get; set; }
        public string Obj_SearchUnionName { get; set; }
        public string Obj_SearchImageSource { get; set; }
        public int Obj_SearchOwnerId { get; set; }
        public string Obj_SearchOwnerName { get; set; }
        public string Obj_JoinReason { get; set; }
        public string ObjUnionImageURL { get => _ObjUnionImageURL; set => SetProperty(ref _ObjUnionImageURL, value); }
        public bool IsBtnQuitClub { get; set; }
        public string AdminGames { get => Admingames; set => SetProperty(ref Admingames, value); }
        public string AdminRake { get => Adminrake; set => SetProperty(ref Adminrake, value); }
        public string AdminHands { get => Adminhands; set => SetProperty(ref Adminhands, value); }


        /// <summary>
        /// One row of the admin menu: the display name, a subtitle, and an action key.
        /// </summary>
        public class AdminMenu
        {
            public string AdminMenuName { get; set; }
            public string AdminMenuSubName { get; set; }
            public string ID { get; set; }
        }

        #endregion

        #region INotify interface implementation
        /// <summary>
        /// Stores value and raises PropertyChanged only when it differs from the current value. For
        /// example, if UnionID is 5, setting it to 5 returns false with no event. Setting it to 7
        /// stores 7, runs onChanged, then raises "UnionID", a name filled in by CallerMemberName.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName]string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            // The handler is copied first, so it cannot become null between the check and the
            // call.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
