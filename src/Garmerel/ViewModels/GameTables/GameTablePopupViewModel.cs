/*
 * A view model for a popup on the game table that shows another player's career stats and profile
 * image, offers a set of emojis, and saves a colour note and tag about that player. Every bound
 * property goes through SetProperty from ChangePropertyClass, so the view is notified on each
 * change. GetProfileTabData and GetProfileImage send the skin id and whatever lblUserId holds (0
 * if never set) to the web API, then copy the deserialized reply into properties. SubmitColorNote
 * sends OtherUserId, TagText and NoteColorCode, and on success stores the note in local settings
 * keyed by that id. Failures in these calls are logged and not rethrown.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Garmerel.ViewModels.GameTables
{
    class GameTablePopupViewModel : ChangePropertyClass
    {
        string _NoteColorCode, _FNoteColor, _SNoteColor, _TNoteColor, _FourNoteColor, _FifthNoteColor, _SixNoteColor, _TagText;
        /// <summary>
        /// Career stats are kept as display strings. Only the WTSD progress is an int, and
        /// GetProfileTabData derives it from the WTSD string.
        /// </summary>
        string Career_vipi, Career_totalgames, Career_totalhands, Career_vIPStatus, Career_wtsd, Career_wssd, Career_pfr, Career_bet3, Career_cbet, Career_winner, Career_fish; int Career_progressWTSD;
        /// <summary>
        /// Profileimagesource and _OtherUserId are public fields as well as the backing stores of
        /// their properties, so writing the field directly raises no change notification.
        /// </summary>
        string _lblUserName; long _lblUserId; public object Profileimagesource; public object _OtherUserId;
        object _SelectedEmoji; int _lblEmojiCount, _lblTimeBankCount;

        /// <summary>
        /// NoteColorCode and TagText are the two note values that SubmitColorNote sends and stores
        /// locally.
        /// </summary>
        public string NoteColorCode { get { return _NoteColorCode; } set { SetProperty(ref _NoteColorCode, value); } }
        public string FNoteColor { get { return _FNoteColor; } set { SetProperty(ref _FNoteColor, value); } }
        public string SNoteColor { get { return _SNoteColor; } set { SetProperty(ref _SNoteColor, value); } }
        public string TNoteColor { get { return _TNoteColor; } set { SetProperty(ref _TNoteColor, value); } }
        public string FourNoteColor { get { return _FourNoteColor; } set { SetProperty(ref _FourNoteColor, value); } }
        public string FifthNoteColor { get { return _FifthNoteColor; } set { SetProperty(ref _FifthNoteColor, value); } }
        public string SixNoteColor { get { return _SixNoteColor; } set { SetProperty(ref _SixNoteColor, value); } }
        public string TagText { get { return _TagText; } set { SetProperty(ref _TagText, value); } }
        public object SelectedEmoji { get { return _SelectedEmoji; } set { SetProperty(ref _SelectedEmoji, value); } }

        public string Career_VIPI { get { return Career_vipi; } set { SetProperty(ref Career_vipi, value); } }
        public string Career_TotalGames { get { return Career_totalgames; } set { SetProperty(ref Career_totalgames, value); } }
        public string Career_TotalHands { get { return Career_totalhands; } set { SetProperty(ref Career_totalhands, value); } }
        public string Career_VIPStatus { get { return Career_vIPStatus; } set { SetProperty(ref Career_vIPStatus, value); } }
        public string Career_WTSD { get { return Career_wtsd; } set { SetProperty(ref Career_wtsd, value); } }
        public string Career_WSSD { get { return Career_wssd; } set { SetProperty(ref Career_wssd, value); } }
        public int Career_ProgressWTSD { get { return Career_progressWTSD; } set { SetProperty(ref Career_progressWTSD, value); } }
        public string Career_PFR { get { return Career_pfr; } set { SetProperty(ref Career_pfr, value); } }
        public string Career_BET3 { get { return Career_bet3; } set { SetProperty(ref Career_bet3, value); } }
        public string Career_CBET { get { return Career_cbet; } set { SetProperty(ref Career_cbet, value); } }
        public string Career_Winner { get { return Career_winner; } set { SetProperty(ref Career_winner, value); } }
        public string Career_Fish { get { return Career_fish; } set { SetProperty(ref Career_fish, value); } }

        public string lblUserName { get { return _lblUserName; } set { SetProperty(ref _lblUserName, value); } }
        public long lblUserId { get { return _lblUserId; } set { SetProperty(ref _lblUserId, value); } }
        public object ProfileImageSource { get { return Profileimagesource; } set { SetProperty(ref Profileimagesource, value); } }
        /// <summary>
        /// Typed dynamic over an object field, so any assigned value is passed into PlayerColorNote
        /// as is. In SubmitColorNote it must also convert with Convert.ToInt64, or the save fails
        /// inside the try and is only logged.
        /// </summary>
        public dynamic OtherUserId { get { return _OtherUserId; } set { SetProperty(ref _OtherUserId, value); } }
        public int lblEmojiCount { get { return _lblEmojiCount; } set { SetProperty(ref _lblEmojiCount, value); } }
        public int lblTimeBankCount { get { return _lblTimeBankCount; } set { SetProperty(ref _lblTimeBankCount, value); } }

        public ObservableCollection<EmojiClass> EmojiList { get; private set; }
        public ObservableCollection<EmojiClass> _ChooseEmoji { get; private set; }
        /// <summary>
        /// Starts as an empty instance, and each GetProfileTabData call replaces it with the reply.
        /// A reply body of JSON null leaves it null.
        /// </summary>
        public GetProfileData ObjCarrerData = new GetProfileData();
        public ProfileImage profileImage = new ProfileImage();
        /// <summary>
        /// Every stat starts at "0" (progress 0), so the popup shows zeros until GetProfileTabData
        /// fills it, and the back button starts hidden.
        /// </summary>
        public GameTablePopupViewModel()
        {
            IsBackVisible = false;
            #region GetProfileTabData
            Career_VIPI = "0";
            Career_TotalGames = "0";
            Career_TotalHands = "0";
            Career_VIPStatus = "0";
            Career_WTSD = "0";
            Career_WSSD = "0";
            Career_CBET = "0";
            Career_BET3 = "0";
            Career_PFR = "0";
            Career_Winner = "0";
            Career_Fish = "0";
            Career_ProgressWTSD = 0;
            #endregion
        }

        #region Emojilist
        /// <summary>
        /// Backing fields for the hand-history properties near the end of the class.
        /// </summary>
        private string _HHCurentHandNo, _HHCurentHandStartDate, _HHCurentHandBlinds;
        /// <summary>
        /// One selectable emoji: a name, an id, and two opacity values that default to 1 and 0.
        /// </summary>
        public class EmojiClass : ChangePropertyClass
        {
            public string Emaoji { get; set; }
            public string EmojiID { get; set; }
            /// <summary>
            /// These public fields are the property backing stores. The initializers in
            /// ShowEmojiList write imageOpacity2 directly, which raises no notification, but the
            /// items are not in a bound list yet at that point.
            /// </summary>
            public int imageOpacity1 = 1, imageOpacity2 = 0;
            public int ImageOpacity1 { get { return imageOpacity1; } set { SetProperty(ref imageOpacity1, value); } }
            public int ImageOpacity2 { get { return imageOpacity2; } set { SetProperty(ref imageOpacity2, value); } }
        }
        #endregion
        bool _IsBackVisible; public bool IsBackVisible { get { return _IsBackVisible; } set { SetProperty(ref _IsBackVisible, value); } }
        /// <summary>
        /// Contains no await and finishes synchronously. Each call builds a new seven-item list
        /// with ids "1" to "7". Names repeat ("angry" appears three times), so only EmojiID tells
        /// those entries apart.
        /// </summary>
        public async Task ShowEmojiList()
        {
            ObservableCollection<EmojiClass> _emojilist = new ObservableCollection<EmojiClass> {
                    new EmojiClass(){Emaoji = "angry",imageOpacity2 = 0,EmojiID="1"},
                    new EmojiClass(){Emaoji = "balle_btn",imageOpacity2 = 0,EmojiID="2"},
                    new EmojiClass(){Emaoji = "arrgh",imageOpacity2 = 0,EmojiID="3"},
                    new EmojiClass(){Emaoji = "cardsehh",imageOpacity2 = 0,EmojiID="4"},
                    new EmojiClass(){Emaoji = "kiss_btn",imageOpacity2 = 0,EmojiID="5"},
                    new EmojiClass(){Emaoji = "angry",imageOpacity2 = 0,EmojiID="6"},
                    new EmojiClass(){Emaoji = "angry",imageOpacity2 = 0,EmojiID="7"}
                };
            EmojiList = _emojilist;
        }

        #region GetProfileTabData
        /// <summary>
        /// Asks the "ProfileData" endpoint for the stats of the player in lblUserId and copies each
        /// field into its bound Career property. Returns the deserialized object, or null when any
        /// step throws.
        /// </summary>
        public async Task<GetProfileData> GetProfileTabData()
        {
            try
            {
                CommonFilter _objCommonFilter = new CommonFilter {
                SkinId = App.objMainUserViewModel.SkinID,
                UserId = lblUserId };
                ObjCarrerData = JsonConvert.DeserializeObject<GetProfileData>(await WebServiceCall.GetDataFromAPI("ProfileData", _objCommonFilter));
                if (ObjCarrerData != null)
                {
                    Career_VIPI = ObjCarrerData.VIPI;
                    Career_TotalGames = ObjCarrerData.TotalGames;
                    Career_TotalHands = ObjCarrerData.TotalHands;
                    Career_VIPStatus = ObjCarrerData.VIPStatus;
                    Career_WTSD = ObjCarrerData.WTSD;
                    Career_WSSD = ObjCarrerData.WSSD;
                    Career_CBET = ObjCarrerData.CBET;
                    Career_BET3 = ObjCarrerData.BET3;
                    Career_PFR = ObjCarrerData.PFR;
                    Career_Winner = ObjCarrerData.Winner;
                    Career_Fish = ObjCarrerData.Fish;
                    // A string such as "42" gives 42 and a null string gives 0. A value like
                    // "42.5" throws, so the method returns null even though the string stats above
                    // were already updated.
                    Career_ProgressWTSD = Convert.ToInt32(ObjCarrerData.WTSD);
                }
                return ObjCarrerData;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable-GetProfileTabData " + ex.Message);
                return null;
            }
        }
        #endregion

        #region GetProfileImage
        /// <summary>
        /// Same filter as GetProfileTabData, sent to the "GetProfileImage" endpoint.
        /// ProfileImageSource changes only when a non-null reply deserializes, so on any failure
        /// the previous image stays shown.
        /// </summary>
        public async Task GetProfileImage()
        {
            try
            {
                CommonFilter _objCommonFilter = new CommonFilter {
                SkinId = App.objMainUserViewModel.SkinID,
                UserId = lblUserId};
                profileImage = JsonConvert.DeserializeObject<ProfileImage>(await WebServiceCall.GetDataFromAPI("GetProfileImage", _objCommonFilter));
                if (profileImage != null)
                {
                    ProfileImageSource = profileImage.ImageSource;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-GetProfileImage " + ex.Message);
            }
        }
        #endregion

        #region ColorNote 
        /// <summary>
        /// Callers may await the save; its errors are not passed on. Everything that
        /// can fail stays inside the try.
        /// </summary>
        public async Task SubmitColorNote()
        {
            try
            {
                PlayerColorNote _objPlayerColorNote = new PlayerColorNote
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    OtherUserId = OtherUserId,
                    Tag = TagText,
                    ColorCode = NoteColorCode
                };
                // Untyped deserialization accepts either a JSON number 1 or a JSON string "1",
                // because both print as "1". A body of JSON null makes ToString throw, which the
                // catch only logs.
                string _result = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("PlayerColorNote", _objPlayerColorNote)).ToString();
                if (_result.ToString() == "1")
                {
                    // Kept on this device too, where the table and the player's profile read it.
                    var notes = SettingsImplementation.ObjPlayerNote;
                    // Indexer assignment overwrites any earlier note for the same player id
                    // instead of failing on a duplicate. The dictionary is then assigned back, so
                    // the ObjPlayerNote setter runs with the updated contents.
                    notes[Convert.ToInt64(OtherUserId)] = new PlayerNoteDetails { PlayerColorCode = NoteColorCode, PlayerTagText = TagText };
                    SettingsImplementation.ObjPlayerNote = notes;
                    CustomToast.ShortMessage("ColorNote Saved Successfully!!!");
                }
                else
                {
                    // Any other result, for example "0", leaves the locally stored notes
                    // untouched.
                    CustomToast.ShortMessage("Please Save Valid Data!!");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CreateTable-OnSubmitGameTables " + ex.Message);
            }
        }
        #endregion

        #region Hand History
        /// <summary>
        /// Bound strings for the current hand's number, start date and blinds, shown exactly as
        /// assigned.
        /// </summary>
        public string HHCurentHandNo { get { return _HHCurentHandNo; } set { SetProperty(ref _HHCurentHandNo, value); } }
        public string HHCurentHandStartDate { get { return _HHCurentHandStartDate; } set { SetProperty(ref _HHCurentHandStartDate, value); } }
        public string HHCurentHandBlinds { get { return _HHCurentHandBlinds; } set { SetProperty(ref _HHCurentHandBlinds, value); } }
        #endregion
    }
}
