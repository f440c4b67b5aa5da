/*
 * Backs the club screens: creating and updating a club, uploading its image, searching a club by
 * id and applying to join it. The constructor binds each command to a handler. Each handler
 * validates the bound fields, fills a request model and posts it through
 * WebServiceCall.CreateGameTable under an operation name. A result of "1" counts as success and
 * "Exists" as a conflict. Outcomes reach the view through Action callbacks that it must assign
 * beforehand. A successful search fills the Obj_Search* fields, and OnJoinClub later reads them,
 * so search has to run before join.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Garmerel.Views;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Club
{
    public class ClubViewModel : ChangePropertyClass
    {
        #region Create Club
        #region Constructor
        /// <summary>
        /// ApplyForClub is declared in the Join Club region but is assigned here with the other
        /// commands, so every command is live as soon as the view model is built.
        /// </summary>
        public ClubViewModel()
        {
            //Create Club
            UpdateCreatedClub = new Command(OnUpdateClub);
            SearchClub = new Command(OnSearchClub);
            ApplyForClub = new Command(OnJoinClub);
            RenameClub = new Command(OnRenameClub);
            CreateClub = new Command(OnCreateClub);
        }
        #endregion
        #region Properties
        public ICommand UpdateCreatedClub { get; protected set; }
        public ICommand SearchClub { get; protected set; }
        public ICommand RenameClub { get; protected set; }
        public ICommand CreateClub { get; protected set; }
        /// <summary>
        /// The view assigns these callbacks. They are invoked without a null check, so an
        /// unassigned one throws inside the handler's try block. The exception is logged, and every
        /// step after the invoke is skipped.
        /// </summary>
        public Action SaveClub;
        public Action UpdateClub;
        public Action ClosePopup;
        public Action ClubNameExists;
        public Action ClubNotFound;
        public Action OpenClubDetails;
        public Action SendClubDetails;
        public Action JoinClubOk;
        public Action ClubMemberExists;
        public Action RenameClubPopup;
        /// <summary>
        /// Sent as UpdateClubId when updating. OnUpdateClubImage reads ClubCommon.CurrentClubID
        /// instead of this property.
        /// </summary>
        public long CurrentClubID { get; set; }
        public string ClubName { get; set; }
        /// <summary>
        /// Compared with ClubName to decide whether a rename charge applies. It must be non-null
        /// whenever ClubName is non-blank, because Trim is called on it.
        /// </summary>
        public string OldClubName { get; set; }
        public bool IsUnion;
        public string ShowClubNotice { get; set; }
        /// <summary>
        /// Set by ClubUpdateValidations and then sent as DiamondDeduct, so validation has to run
        /// first within OnUpdateClub.
        /// </summary>
        public double DiamondsForUpdate { get; set; }
        public bool IsSave { get; set; }
        public bool IsUpdate { get; set; }
        public string ClubNote { get; set; }
        public bool Obj_IsActive { get; set; }
        /// <summary>
        /// Of the plain data fields, only the image goes through SetProperty and raises change
        /// notification; the auto-properties above do not notify bindings.
        /// </summary>
        public object _Obj_ImageSource;
        public object Obj_ImageSource
        {
            get { return _Obj_ImageSource; }
            set { SetProperty(ref _Obj_ImageSource, value); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// This is an async void command handler, so its own try/catch is the only place its
        /// exceptions are handled. CREDITINFO is sent whether or not validation passes.
        /// </summary>
        public async void OnUpdateClub()
        {
            try {
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(
                    string.Format("CREDITINFO\n"));

                if (ClubUpdateValidations())
                {
                    //Create club UpdateClub
                    CreateClub objClub = new CreateClub();
                    objClub.SkinId = App.objMainUserViewModel.SkinID;
                    objClub.OwnerId = App.objMainUserViewModel.UserId;
                    objClub.UpdateClubId = CurrentClubID;
                    objClub.ClubName = ClubName.Trim();
                    objClub.IsActive = true;
                    objClub.ImageSource = Obj_ImageSource;
                    objClub.ClubNotice = ShowClubNotice;
                    objClub.DiamondDeduct = DiamondsForUpdate;
                    objClub.Mode = "Modify";
                    // Mode "Modify" together with UpdateClubId tells the server which club to
                    // change.
                    var response = await WebServiceCall.CreateGameTable("UpdateClub", objClub);
                    if (response != null)
                    {
                        // The response is deserialized untyped and compared as text. Any result
                        // other than "1" or "Exists" is ignored without feedback.
                        var responseString = JsonConvert.DeserializeObject(response.ToString());
                        if (responseString.ToString() == "1")
                        {
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(
                              string.Format("CREDITINFO\n"));

                            // The view callback runs before the ReloadClubList broadcast, so a
                            // missing callback also suppresses the reload.
                            UpdateClub.Invoke();

                            MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                        }
                        else if (responseString.ToString() == "Exists")
                            CustomToast.ShortMessage("Club Name Already Exists");
                    }
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error Club-OnUpdateClub " + ex.Message.ToString()); }
        }
        /// <summary>
        /// IsClick blocks a second tap while the web call is awaited. The charge is worked out
        /// before validation. With a blank VIPTitle and MyClubCount 2, diamonds becomes
        /// DiamondCreateClub and vipTitle is false. With a non-blank VIPTitle, diamonds stays 0 and
        /// vipTitle stays true.
        /// </summary>
        public async void OnCreateClub()
        {
            try
            {
                if (!IsClick)
                {
                    IsClick = true;
                    double diamonds = 0;
                    bool vipTitle = true;
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(
                        string.Format("CREDITINFO\n"));
                    // VIPTitle must be non-null, because Trim is called on it here and again in
                    // ClubCreateValidations.
                    if (App.objMainUserViewModel.VIPTitle.Trim() == "")
                    {
                        vipTitle = false;
                        if (ModCommon.MyClubCount > 0)
                        {
                            diamonds = ModCommon.DiamondCreateClub;
                        }
                    }
                    if (ClubCreateValidations())
                    {
                        //Create the Club
                        CreateClub objClub = new CreateClub();
                        objClub.SkinId = App.objMainUserViewModel.SkinID;
                        objClub.OwnerId = App.objMainUserViewModel.UserId;
                        objClub.ClubName = ClubName.Trim();
                        objClub.IsActive = true;
                        objClub.ImageSource = Obj_ImageSource;
                        objClub.ClubNotice = ShowClubNotice;
                        objClub.DiamondDeduct = diamonds;
                        objClub.Mode = "Insert";
                        objClub.VIPTitle = vipTitle;
                        var response = await WebServiceCall.CreateGameTable("CreateClub", objClub);

                        if (response != null)
                        {
                            var responseString = JsonConvert.DeserializeObject(response.ToString());
                            if (responseString.ToString() == "1")
                            {
                                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(
                                      string.Format("CREDITINFO\n"));

                                SaveClub.Invoke();
                                MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                            }
                            else if (responseString.ToString() == "Exists")
                                CustomToast.ShortMessage("Club Name Already Exists");
                        }
                    }
                    // This resets the guard on the normal path, including when validation fails.
                    IsClick = false;
                }
            }
            catch (Exception ex)
            {
                // A failed call must not leave the create button blocked for the session.
                IsClick = false;
                ModCommon.TraceLog("Error Club-OnCreateClub " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Besides returning validity, this sets DiamondsForUpdate as a side effect. Worked
        /// example: ClubName "Aces " and OldClubName "Aces" are equal once trimmed, so no charge is
        /// set. They differ untrimmed, so the reset at the end is skipped as well, and
        /// DiamondsForUpdate keeps whatever value it held before.
        /// </summary>
        public bool ClubUpdateValidations()
        {
            bool isValid = true;
            if (string.IsNullOrWhiteSpace(ClubName))
            {
                isValid = false;
                CustomToast.ShortMessage("Please Enter Club Name");
            }
            else if (ClubName.Trim() != OldClubName.Trim())
            {
                DiamondsForUpdate = ModCommon.DiamondChangeClubName;
                if (App.objMainUserViewModel.PlayerDiamonds < ModCommon.DiamondChangeClubName)
                {
                    isValid = false;
                    CustomToast.ShortMessage("Insufficient diamonds for updating club name");
                }
            }
            // An exact, untrimmed match zeroes the charge. This does not change the validation
            // result.
            if (ClubName == OldClubName)
            {
                DiamondsForUpdate = 0;
            }

            return isValid;
        }
        /// <summary>
        /// Each check runs independently, so more than one toast can appear. The diamond check
        /// depends only on MyClubCount, so a VIP user who already owns a club still needs
        /// PlayerDiamonds of at least DiamondCreateClub, even though OnCreateClub sends 0.
        /// </summary>
        public bool ClubCreateValidations()
        {
            bool isValid = true;
            if (string.IsNullOrWhiteSpace(ClubName))
            {
                isValid = false;
                CustomToast.ShortMessage("Please Enter Club Name");
            }
            else if (ModCommon.MyClubCount > 0) //Check the user who has created 1 Club Already
            {
                if (App.objMainUserViewModel.PlayerDiamonds < ModCommon.DiamondCreateClub)
                {
                    isValid = false;
                    CustomToast.ShortMessage("Insufficient diamonds for creating new club");
                }
            }
            // A VIP user with no VIPClubCount left fails validation, and the popup is closed
            // through ClosePopup.
            if (App.objMainUserViewModel.VIPTitle.Trim() != "" && ModCommon.VIPClubCount <= 0)
            {
                isValid = false;
                CustomToast.ShortMessage("Only create " + ModCommon.VIPTotalClub + " Clubs in this VIP card");
                ClosePopup.Invoke();
            }
            return isValid;
        }
        /// <summary>
        /// Unlike the other handlers, this returns a Task, so callers can await it. The cast to
        /// dynamic defers the ImageData assignment to runtime binding, and a type mismatch throws
        /// into the catch. Any non-null deserialized result is stored as the club's profile URL.
        /// </summary>
        public async Task OnUpdateClubImage(object ImageData)
        {
            try
            {
                UploadClubImage objImage = new UploadClubImage()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = ClubCommon.CurrentClubID,
                    ImageData = (dynamic)ImageData
                };
                var response = await WebServiceCall.CreateGameTable("UploadClubImage", objImage);

                if (response != null)
                {
                    var responseString = JsonConvert.DeserializeObject(response.ToString());
                    if (responseString != null)
                    {
                        ClubCommon.ClubProfileURL = responseString.ToString();
                    }
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error Club-OnUpdateClubImage " + ex.Message.ToString()); }
        }
        #endregion
        #endregion
        #region Join Club
        #region Properties
        public string obj_ClubId, _ObjClubImageURL;
        /// <summary>
        /// These are re-entrancy guards for OnCreateClub and OnJoinClub respectively.
        /// </summary>
        bool IsClick, IsApplyClick;
        /// <summary>
        /// This is the search input. OnSearchClub clears it when no club is found.
        /// </summary>
        public string Obj_ClubId
        {
            get
            {
                return obj_ClubId;
            }
            set
            {
                SetProperty(ref obj_ClubId, value);
            }
        }
        public int Obj_SearchClubId { get; set; }
        public string Obj_SearchClubName { get; set; }
        public string Obj_SearchImageSource { get; set; }
        public int Obj_SearchOwnerId { get; set; }
        public string Obj_SearchOwnerName { get; set; }
        public double Obj_ClubCredit { get; set; }
        public string Obj_JoinReason { get; set; }
        public bool Obj_JoinIsActive { get; set; }
        public string ObjClubImageURL
        {
            get
            {
                return _ObjClubImageURL;
            }
            set
            {
                SetProperty(ref _ObjClubImageURL, value);
            }
        }

        #endregion
        #region Commands
        public async void OnSearchClub()
        {
            try
            {
                if (SearchClubValid())
                {
                    //Search Club
                    SearchClubById objClub = new SearchClubById();
                    objClub.SkinId = App.objMainUserViewModel.SkinID;
                    objClub.ClubId = Obj_ClubId;
                    var response = await WebServiceCall.CreateGameTable("SerachClubId", objClub);
                    // This is the only handler that deserializes into a typed result.
                    var DeserializeStatus = JsonConvert.DeserializeObject<SearchClubResult>(response);

                    if (DeserializeStatus == null)
                    {
                        CustomToast.ShortMessage("Club does not Exists");
                        Obj_ClubId = "";
                    }
                    else if (DeserializeStatus != null)
                    {
                        Obj_SearchClubId = DeserializeStatus.ClubId;
                        Obj_SearchClubName = DeserializeStatus.ClubName;
                        Obj_SearchImageSource = DeserializeStatus.ImageSource;
                        Obj_SearchOwnerId = DeserializeStatus.OwnerId;
                        Obj_SearchOwnerName = DeserializeStatus.OwnerName;
                        Obj_JoinReason = "I am " + App.objMainUserViewModel.UserEmail;
                        ObjClubImageURL = DeserializeStatus.ImageURL;
                        OpenClubDetails.Invoke();
                    }
                }
                else { CustomToast.ShortMessage("Please Enter Club Id"); }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error Club-OnSearchClub " + ex.Message.ToString()); }
        }
        /// <summary>
        /// Any non-whitespace text passes and is sent to the server as the ClubId string.
        /// </summary>
        public bool SearchClubValid()
        {
            bool isValid = true;
            if (string.IsNullOrWhiteSpace(Obj_ClubId))
            {
                isValid = false;
            }
            return isValid;
        }
        public ICommand ApplyForClub { get; protected set; }
        /// <summary>
        /// This works on the club from the last successful search. Without one, Obj_SearchClubId is
        /// 0, JoinClubValid fails and the "Please enter all fields" toast is shown.
        /// Obj_JoinIsActive is always forced to true before the request.
        /// </summary>
        public async void OnJoinClub()
        {
            try
            {
                if (!IsApplyClick)
                {
                    IsApplyClick = true;
                    if (JoinClubValid())
                    {
                        Obj_JoinIsActive = true;
                        //Join Club
                        JoinClub objJoinClub = new JoinClub();
                        objJoinClub.SkinId = App.objMainUserViewModel.SkinID;
                        objJoinClub.ClubId = Obj_SearchClubId;
                        objJoinClub.UserId = App.objMainUserViewModel.UserId;
                        objJoinClub.ClubCredit = Obj_ClubCredit;
                        objJoinClub.IsActive = Obj_JoinIsActive;
                        objJoinClub.Reason = Obj_JoinReason;
                        objJoinClub.Mode = "Insert";
                        var response = await WebServiceCall.CreateGameTable("JoinClub", objJoinClub);
                        if (response != null)
                        {
                            var responseString = JsonConvert.DeserializeObject(response.ToString());
                            if (responseString.ToString() == "1")
                            {
                                JoinClubOk.Invoke();
                                // After a successful request, the socket is told about it with a
                                // tab-separated REFRESHDATA line: NEWMEMBERREQUEST, the
                                // applicant's email, the owner's name and an empty fourth field,
                                // ending in a newline.
                                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(
                                   string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "NEWMEMBERREQUEST",
                                   App.objMainUserViewModel.UserEmail, Obj_SearchOwnerName, ""));

                            }
                            else if (responseString.ToString() == "Exists")
                            {
                                // A duplicate membership is passed to the view, and no toast is
                                // shown here.
                                ClubMemberExists.Invoke();
                            }
                        }
                    }
                    else
                    {
                        CustomToast.ShortMessage("Please enter all fields");
                    }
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
        /// This makes no server call; it only asks the view to open the rename popup.
        /// </summary>
        public void OnRenameClub()
        {
            RenameClubPopup.Invoke();
        }
        /// <summary>
        /// This only checks that a search filled in a positive club id.
        /// </summary>
        public bool JoinClubValid()
        {
            bool isValid = true;
            if (Obj_SearchClubId <= 0)
            {
                isValid = false;
            }
            return isValid;
        }
        #endregion
        #endregion
    }
}
