/*
 * View model for the profile and settings page: it builds the settings menu, validates and submits
 * nickname, password and mailbox bind or unbind changes, and uploads and reloads the profile
 * picture. Each server operation reads skin and user ids from the shared App.objMainUserViewModel
 * and posts a request through WebServiceCall. It then compares the deserialized reply text with
 * "1" or "Exists", and on success writes the new value back into that shared model. Validators
 * show a toast for the first failed rule and return false, while the network methods catch
 * exceptions and log them with ModCommon.TraceLog rather than rethrowing. The view must assign the
 * Save callbacks and must call ShowChangeCount before a nickname update. Mailbox changes travel
 * through the MessagingCenter message "UpdateEmailIDOfPlayer", which this class both sends and
 * subscribes to.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Profile
{
    class ProfilePageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor; each command runs the matching On handler, which validates
        /// before making any web call.
        /// </summary>
        public ICommand UpdateNickName { get; protected set; }
        public ICommand UpdatePassword { get; protected set; }
        public ICommand UpdateEmail { get; protected set; }
        public ICommand UnBindMail { get; protected set; }
        /// <summary>
        /// The view must assign these callbacks. SaveNickName, SavePassWord and SaveEmailID are
        /// invoked without a null check, only after the server reports success and before the
        /// shared user model is updated. If one is unassigned, the call throws, the handler's catch
        /// logs it and the shared model keeps its old value.
        /// </summary>
        public Action SaveNickName;
        public Action SavePassWord;
        public Action SaveEmailID;
        public Action UnbindEmailID;
        /// <summary>
        /// Filled by ShowSettingList, which replaces the whole collection on each call.
        /// </summary>
        public ObservableCollection<SettingsMenu> SettingsMenuList;
        /// <summary>
        /// Cost and diamond data stored by ShowChangeCount and read by isValidNickname; null until
        /// ShowChangeCount has succeeded once.
        /// </summary>
        private ShowCountCostMessage objShowCountCostMessage;
        public byte[] imageArray;
        /// <summary>
        /// Raw picture bytes that UploadProfileImage sends as ImageData.
        /// </summary>
        public byte[] ImageArray
        {
            get { return imageArray; }
            set { SetProperty(ref imageArray, value); }
        }
        public string Profileimagesource;
        /// <summary>
        /// Image source text from the server, set by GetProfileImage; UploadProfileImage sets it to
        /// null when the upload reply is null or the call throws.
        /// </summary>
        public string ProfileImageSource
        {
            get { return Profileimagesource; }
            set { SetProperty(ref Profileimagesource, value); }
        }
        public object TempImageData { get; set; }
        /// <summary>
        /// Replaced by the deserialized reply on each GetProfileImage call.
        /// </summary>
        public ProfileImage profileImage = new ProfileImage();

        /// <summary>
        /// Seeds the labels from the shared user model. UserEmail there holds the nickname, because
        /// OnUpdateNickname writes the new name into it, and UserEmailID holds the bound mailbox.
        /// The subscription keeps UserEmail here in step with every mailbox broadcast from
        /// UpdateEmailEntries or OnUnBindEmail, including the empty string sent after an unbind.
        /// App.objMainUserViewModel must already be set when this runs.
        /// </summary>
        public ProfilePageViewModel()
        {
            UpdateNickName = new Command(OnUpdateNickname);
            UpdatePassword = new Command(OnUpdatePassword);
            UpdateEmail = new Command(OnUpdateEmail);
            UnBindMail = new Command(OnUnBindEmail);
            _IsBackVisible = false;
            _lblUserName = App.objMainUserViewModel.UserEmail;
            _lblUserId = App.objMainUserViewModel.UserId.ToString();
            _strUserEmailId = App.objMainUserViewModel.UserEmailID;
            MessagingCenter.Subscribe<App, string>(this, "UpdateEmailIDOfPlayer", (sender, EmailID) => UserEmail = EmailID);
        }

        /// <summary>
        /// Builds seven fixed entries in display order. Only the Music entry depends on state: it
        /// reads SettingsImplementation.MUSIC once, at build time. A later change to that setting
        /// shows up only if the entry's ImageUrl is updated, which raises PropertyChanged.
        /// </summary>
        public async Task ShowSettingList()
        {
            SettingsMenuList = new ObservableCollection<SettingsMenu>();
            // The Music toggle uses an on or off image at full scale; every other entry uses
            // IconArrow at half scale.
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Music Settings",
                ImageUrl = SettingsImplementation.MUSIC ? "BtnOn" : "BtnOff",
                SMenuName = "Music",
                ImageScale = 1
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Bind Your Mailbox",
                ImageUrl = "IconArrow",
                SMenuName = "Mailbox",
                ImageScale = 0.5
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Change Password",
                ImageUrl = "IconArrow",
                SMenuName = "Password",
                ImageScale = 0.5
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Language",
                ImageUrl = "IconArrow",
                SMenuName = "Language",
                ImageScale = 0.5
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Terms of Service",
                ImageUrl = "IconArrow",
                SMenuName = "Service",
                ImageScale = 0.5
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Privacy Policy",
                ImageUrl = "IconArrow",
                SMenuName = "Policy",
                ImageScale = 0.5
            });
            SettingsMenuList.Add(new SettingsMenu()
            {
                SettingMenuName = "Switch Account",
                ImageUrl = "IconArrow",
                SMenuName = "SwitchAccount",
                ImageScale = 0.5
            });
        }

        /// <summary>
        /// Row model for the settings list. Only ImageUrl raises PropertyChanged, so bindings do
        /// not see changes to the other properties made after the row is created.
        /// </summary>
        public class SettingsMenu : INotifyPropertyChanged
        {
            public string SettingMenuName { get; set; }
            /// <summary>
            /// Short key kept apart from the display text in SettingMenuName.
            /// </summary>
            public string SMenuName { get; set; }
            private string Imageurl;
            public string ImageUrl
            {
                get { return Imageurl; }
                set { SetProperty(ref Imageurl, value); }
            }
            public double ImageScale { get; set; }
            /// <summary>
            /// Same compare, store, callback and notify sequence as the outer class's SetProperty.
            /// </summary>
            protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberNameAttribute] string propertyName = "", Action onChanged = null)
            {
                if (EqualityComparer<T>.Default.Equals(backingStore, value))
                    return false;

                backingStore = value;
                if (onChanged != null)
                    onChanged();
                OnPropertyChanged(propertyName);
                return true;
            }
            #region INotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged([CallerMemberNameAttribute] string propertyName = "")
            {
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }

        /// <summary>
        /// Set to false in the constructor; the setter stores the value without raising
        /// PropertyChanged.
        /// </summary>
        private bool _IsBackVisible;
        public bool IsBackVisible
        {
            get { return _IsBackVisible; }
            set
            {
                if (_IsBackVisible == value)
                    return;
                _IsBackVisible = value;
            }
        }

        private string _lblUserName;
        public string lblUserName
        {
            get { return _lblUserName; }
            set
            {
                if (_lblUserName == value)
                    return;
                SetProperty(ref _lblUserName, value);
            }
        }

        private string _lblUserId;
        /// <summary>
        /// Text form of the numeric UserId, converted once in the constructor.
        /// </summary>
        public string lblUserId
        {
            get { return _lblUserId; }
            set
            {
                if (_lblUserId == value)
                    return;
                SetProperty(ref _lblUserId, value);
            }
        }

        public string _showcostmesssage;
        public string ShowCostMessage
        {
            get { return _showcostmesssage; }
            set
            {
                if (_showcostmesssage == value)
                    return;
                SetProperty(ref _showcostmesssage, value);
            }
        }

        public string _promostext;
        public string PromosText
        {
            get { return _promostext; }
            set
            {
                if (_promostext == value)
                    return;
                SetProperty(ref _promostext, value);
            }
        }

        /// <summary>
        /// Nickname typed by the user; isValidNickname checks it untrimmed, and OnUpdateNickname
        /// sends it trimmed.
        /// </summary>
        public string Obj_NickName { get; set; }
        /// <summary>
        /// Checks the rules in a fixed order and stops at the first failure, showing a toast:
        /// diamond balance, empty input, same as the current name, allowed characters, then length
        /// 6 to 12. The diamond rule applies only when Count &gt; 0. With Count 2, Cost 50 and
        /// AvailableDiamonds 30 it fails; with Count 0 it is skipped whatever the balance. If
        /// ShowChangeCount has not succeeded, objShowCountCostMessage is null, the access throws,
        /// and the catch logs and returns false with no toast.
        /// </summary>
        public bool isValidNickname()
        {
            bool isvalid = true;
            try
            {
                // Letters, digits and underscore only, so "abc_123" passes this pattern while
                // "abc-123" does not; length is checked separately below.
                Regex regex = new Regex(@"^[a-zA-Z0-9_]+$");
                // Null-safe length, giving 0 for a null name; the whitespace check below rejects
                // that case before the length is used.
                int nWordCount = Obj_NickName?.Length ?? 0;
                if (objShowCountCostMessage.Count > 0 && objShowCountCostMessage.AvailableDiamonds < objShowCountCostMessage.Cost)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Insufficient diamonds for updating nickname");
                    return isvalid;
                }
                if (string.IsNullOrWhiteSpace(Obj_NickName))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Please Enter Nickname");
                    return isvalid;
                }
                else if (App.objMainUserViewModel.UserEmail == Obj_NickName)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("New nickname must be different from old nickname");
                    return isvalid;
                }
                else if (!regex.IsMatch(Obj_NickName))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Allowed characters include alphabets, numbers and special characters like _ ");
                    return isvalid;
                }
                else if (nWordCount < 6 || nWordCount > 12)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Nickname should be between 6-12 characters");
                    return isvalid;
                }
            }
            catch (Exception ex)
            {
                isvalid = false;
                ModCommon.TraceLog("Error Profile-isValidNickname " + ex.Message.ToString());
            }
            return isvalid;
        }

        /// <summary>
        /// Fields of the change-password form; the current password is compared as plain text with
        /// the Password held in the shared user model.
        /// </summary>
        public string Obj_CurrentPassword { get; set; }
        public string Obj_NewPassword { get; set; }
        public string Obj_ConfirmPassword { get; set; }
        /// <summary>
        /// Fixed order, where the first failure wins: current empty, current wrong, new empty,
        /// length 6 to 12, composition, confirm empty, confirm mismatch. "Abc12_" has six
        /// characters and contains a lower case letter, an upper case letter, a digit and an
        /// underscore, so it passes when the confirm field matches. "abc12_" fails the composition
        /// rule because it has no upper case letter.
        /// </summary>
        public bool isValidPassword()
        {
            var isvalid = true;
            try
            {
                // Stays 0 for a null or empty new password; the whitespace check below rejects
                // that case before the length is compared.
                int nWordCount = 0;
                if (!string.IsNullOrEmpty(Obj_NewPassword))
                {
                    nWordCount = Obj_NewPassword.Length;
                }
                // The lookaheads require at least one lower case letter, one upper case letter,
                // one digit and one of ! @ # $ _ -, with the final hyphen in the class taken
                // literally.
                Regex regex = new Regex(@"^(?=.*[a-z])(?=.*[A-Z])(?=.*[\d])(?=.*[!@#$_-]).*$");
                if (string.IsNullOrWhiteSpace(Obj_CurrentPassword))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Please Enter Current Password");
                    return isvalid;
                }
                else if (App.objMainUserViewModel.Password != Obj_CurrentPassword)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Please Enter Correct Current Password");
                    return isvalid;
                }
                else if (string.IsNullOrWhiteSpace(Obj_NewPassword))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Please Enter New Password");
                    return isvalid;
                }
                else if (nWordCount < 6 || nWordCount > 12)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Password should be between 6 and 12 characters");
                    return isvalid;
                }
                else if (!regex.IsMatch(Obj_NewPassword))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Password must contain  upper case, lower case characters, a number and one special character.");
                    return isvalid;
                }
                else if (string.IsNullOrWhiteSpace(Obj_ConfirmPassword))
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Please Enter Confirm Password");
                    return isvalid;
                }
                else if (Obj_NewPassword != Obj_ConfirmPassword)
                {
                    isvalid = false;
                    CustomToast.ShortMessage("Confirm Password Mismatch");
                    return isvalid;
                }
            }
            catch (Exception ex)
            {
                isvalid = false;
                ModCommon.TraceLog("Error Profile-isValidPassword " + ex.Message.ToString());
            }
            return isvalid;
        }

        /// <summary>
        /// Label and color name for the strength meter; PasswordStrengthIndicator always sets both
        /// together.
        /// </summary>
        public string _strPasswordStrength;
        public string strPasswordStrength
        {
            get { return _strPasswordStrength; }
            set
            {
                if (_strPasswordStrength == value)
                    return;
                SetProperty(ref _strPasswordStrength, value);
            }
        }
        public string _strPasswordColor;
        public string strPasswordColor
        {
            get { return _strPasswordColor; }
            set
            {
                if (_strPasswordColor == value)
                    return;
                SetProperty(ref _strPasswordColor, value);
            }
        }

        /// <summary>
        /// Maps the score from CheckingPasswordStrength to a label and a color: 1 or 2 is weak on
        /// Red, 3 medium on Orange, 4 strong on ForestGreen, 5 very strong on Green. The score
        /// always lies between 1 and 5, so exactly one branch runs. Empty or whitespace input is
        /// not scored; it resets the meter to "Password Strength" on WhiteSmoke.
        /// </summary>
        public void PasswordStrengthIndicator(string strpassword)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(strpassword))
                {
                    int iPasswordStrength = CheckingPasswordStrength(strpassword);
                    {
                        if (iPasswordStrength <= 2)
                        {
                            strPasswordStrength = "Weak Password";
                            strPasswordColor = "Red";
                        }
                        else if (iPasswordStrength == 3)
                        {
                            strPasswordStrength = "Medium Password";
                            strPasswordColor = "Orange";
                        }
                        else if (iPasswordStrength == 4)
                        {
                            strPasswordStrength = "Strong Password";
                            strPasswordColor = "ForestGreen";
                        }
                        else if (iPasswordStrength == 5)
                        {
                            strPasswordStrength = "VeryStrong Password";
                            strPasswordColor = "Green";
                        }
                    }
                }
                else
                {
                    strPasswordStrength = "Password Strength";
                    strPasswordColor = "WhiteSmoke";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-PasswordStrengthIndicator " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts at 1 and adds a point for each rule met, up to 5: length 6 to 12, any digit, both
        /// lower and upper case, and any of ! @ # $ _ - or a comma from the class. "abcDEF1!" (8
        /// characters) meets all four rules and scores 5; "abc" meets none and scores 1. This score
        /// is independent of isValidPassword, so "abcDEF1," scores 5 yet fails that method's
        /// composition rule.
        /// </summary>
        private static int CheckingPasswordStrength(string password)
        {
            int iPasswordStrength = 1;
            try
            {
                if (password.Length >= 6 && password.Length <= 12)
                {
                    iPasswordStrength = iPasswordStrength + 1;
                }
                // The pattern is unanchored, so it matches whenever any digit appears; the
                // optional decimal part does not change the result.
                if (Regex.IsMatch(password, @"[0-9]+(\.[0-9][0-9]?)?", RegexOptions.ECMAScript))
                {
                    iPasswordStrength = iPasswordStrength + 1;
                }
                if (Regex.IsMatch(password, @"^(?=.*[a-z])(?=.*[A-Z]).+$", RegexOptions.ECMAScript))
                {
                    iPasswordStrength = iPasswordStrength + 1;
                }
                if (Regex.IsMatch(password, @"[!,@,#,$,_,-]", RegexOptions.ECMAScript))
                {
                    iPasswordStrength = iPasswordStrength + 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-CheckingPasswordStrength " + ex.Message.ToString());
            }
            return iPasswordStrength;
        }

        /// <summary>
        /// Async void command handler. After validation, it sends the trimmed new password to
        /// ChangeUserPassword, and only a reply whose text is "1" counts as success; any other
        /// reply does nothing visible. On success it runs SavePassWord, stores the new password in
        /// the shared model, and rebuilds SettingsImplementation.App_Id from the nickname, the new
        /// password and a random string, encrypted.
        /// </summary>
        public async void OnUpdatePassword()
        {
            try
            {
                if (isValidPassword())
                {
                    ChangePassword objChangePassword = new ChangePassword()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        UserId = App.objMainUserViewModel.UserId,
                        Password = Obj_NewPassword.Trim()
                    };
                    var data = await WebServiceCall.CreateGameTable("ChangeUserPassword", objChangePassword);
                    // Deserializing and then calling ToString turns a JSON string "1" or the
                    // number 1 into the bare text 1 for the comparison below.
                    var PasswordResult = JsonConvert.DeserializeObject(data.ToString()).ToString();
                    if (PasswordResult == "1")
                    {
                        SavePassWord();
                        App.objMainUserViewModel.Password = Obj_NewPassword.Trim();
                        // Must come after the Password assignment above, because this string is
                        // built from the shared model's current values.
                        SettingsImplementation.App_Id = new Encryption().Encrypt(App.objMainUserViewModel.UserEmail + "|" + App.objMainUserViewModel.Password + "|" + Views.LOGIN.LoginPage.GetRandomString());
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnUpdatePassword " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the current name and the trimmed new name to UpdateNickname. Reply "1" means the
        /// name changed: the shared model's UserEmail, which holds the nickname, takes the new
        /// value, and UpdatePlayerNickName is broadcast to subscribers. Reply "Exists" shows a
        /// toast, and any other reply is ignored.
        /// </summary>
        public async void OnUpdateNickname()
        {
            try
            {
                if (isValidNickname())
                {
                    EditNickname objEditNickname = new EditNickname()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        UserId = App.objMainUserViewModel.UserId,
                        OldName = App.objMainUserViewModel.UserEmail,
                        NewName = Obj_NickName.Trim()
                    };
                    var data = await WebServiceCall.CreateGameTable("UpdateNickname", objEditNickname);
                    var NickNameResult = JsonConvert.DeserializeObject(data.ToString()).ToString();
                    if (NickNameResult == "1")
                    {
                        SaveNickName();
                        App.objMainUserViewModel.UserEmail = Obj_NickName.Trim();
                        MessagingCenter.Send<App, string>((App)Application.Current, "UpdatePlayerNickName", Obj_NickName);
                    }
                    else if (NickNameResult == "Exists")
                    {
                        CustomToast.ShortMessage("Nickname Already Exists");
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnUpdateNickname " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the change count, the cost and the diamond balance and keeps them in
        /// objShowCountCostMessage for isValidNickname. If the call or the parse throws, the field
        /// keeps its previous value and that value is returned, so a caller can receive null before
        /// any success.
        /// </summary>
        public async Task<ShowCountCostMessage> ShowChangeCount()
        {
            try
            {
                CommonFilter objCommonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId
                };
                var data = await WebServiceCall.CreateGameTable("ShowCountCost", objCommonFilter);
                objShowCountCostMessage = JsonConvert.DeserializeObject<ShowCountCostMessage>(data);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-ShowChangeCount " + ex.Message.ToString());
            }
            return objShowCountCostMessage;
        }

        /// <summary>
        /// Server reply for nickname changes; isValidNickname compares Count with 0 and
        /// AvailableDiamonds with Cost.
        /// </summary>
        public class ShowCountCostMessage
        {
            public int Count { get; set; }
            public int Cost { get; set; }
            public string CostMessage { get; set; }
            public int AvailableDiamonds { get; set; }
        }

        /// <summary>
        /// Requests by skin id only. If the call or the parse throws, it returns the empty instance
        /// created at the start, whose PromosText is null.
        /// </summary>
        public async Task<ShowPromosText> ShowSkinPromosText()
        {
            ShowPromosText objShowPromosText = new ShowPromosText();
            try
            {
                CommonFilter objCommonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                var data = await WebServiceCall.CreateGameTable("ShowSkinPromosText", objCommonFilter);
                objShowPromosText = JsonConvert.DeserializeObject<ShowPromosText>(data);
                return objShowPromosText;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-ShowSkinPromosText " + ex.Message.ToString());
            }
            return objShowPromosText;
        }

        public class ShowPromosText
        {
            public string PromosText { get; set; }
        }


        /// <summary>
        /// Set true only after BindMailBox replies "1" in SendVerificationCodeToUser; a plain
        /// property, so it raises no PropertyChanged.
        /// </summary>
        public bool IsSendEmail { get; set; }
        public string Obj_Email { get; set; }
        /// <summary>
        /// Code the user enters; OnUpdateEmail requires it to be non-blank, and UpdateEmailEntries
        /// sends it as ValidCode.
        /// </summary>
        public string Obj_VCode
        {
            get { return _strVCode; }
            set
            {
                if (_strVCode == value)
                    return;
                SetProperty(ref _strVCode, value);
            }
        }
        public string _strVCode;
        /// <summary>
        /// Color for the email field, set by CheckMailIsValid: #D83321 for an invalid address,
        /// Transparent otherwise.
        /// </summary>
        public string Obj_EmailColor
        {
            get { return _strEmailColor; }
            set
            {
                if (_strEmailColor == value)
                    return;
                SetProperty(ref _strEmailColor, value);
            }
        }
        public string _strEmailColor;
        /// <summary>
        /// Inline error text rather than a flag: "Invalid Email Address" or the empty string.
        /// </summary>
        public string IsValidEmail
        {
            get { return _strIsValidEmail; }
            set
            {
                if (_strIsValidEmail == value)
                    return;
                SetProperty(ref _strIsValidEmail, value);
            }
        }
        public string _strIsValidEmail;
        /// <summary>
        /// Mailbox currently bound, shown on the page; seeded from UserEmailID and updated by the
        /// UpdateEmailIDOfPlayer message.
        /// </summary>
        public string UserEmail
        {
            get { return _strUserEmailId; }
            set
            {
                if (_strUserEmailId == value)
                    return;
                SetProperty(ref _strUserEmailId, value);
            }
        }
        public string _strUserEmailId;
        /// <summary>
        /// Password typed to confirm an unbind; UnbindPageValid compares it with the shared model's
        /// Password.
        /// </summary>
        public string UnbindUserPassword
        {
            get { return _UnbindUserPassword; }
            set
            {
                if (_UnbindUserPassword == value)
                    return;
                SetProperty(ref _UnbindUserPassword, value);
            }
        }
        public string _UnbindUserPassword;
        public bool IsVisibleMailBox
        {
            get { return _IsVisibleMailBox; }
            set
            {
                if (_IsVisibleMailBox == value)
                    return;
                SetProperty(ref _IsVisibleMailBox, value);
            }
        }
        public bool _IsVisibleMailBox;
        public bool IsVisibleUnMailBox
        {
            get { return _IsVisibleUnMailBox; }
            set
            {
                if (_IsVisibleUnMailBox == value)
                    return;
                SetProperty(ref _IsVisibleUnMailBox, value);
            }
        }
        public bool _IsVisibleUnMailBox;
        public bool IsUnBoundMailBox
        {
            get { return _IsUnBoundMailBox; }
            set
            {
                if (_IsUnBoundMailBox == value)
                    return;
                SetProperty(ref _IsUnBoundMailBox, value);
            }
        }
        public bool _IsUnBoundMailBox;
        /// <summary>
        /// Together with IsSuccessUnbind, drives the unbind popup: after a successful unbind,
        /// OnUnBindEmail turns this off and IsSuccessUnbind on.
        /// </summary>
        public bool IsConfirmUnBindMailBox
        {
            get { return _IsConfirmUnBindMailBox; }
            set
            {
                if (_IsConfirmUnBindMailBox == value)
                    return;
                SetProperty(ref _IsConfirmUnBindMailBox, value);
            }
        }
        public bool _IsConfirmUnBindMailBox;
        public bool IsSuccessUnbind
        {
            get { return _IsSuccessUnbind; }
            set
            {
                if (_IsSuccessUnbind == value)
                    return;
                SetProperty(ref _IsSuccessUnbind, value);
            }
        }
        public bool _IsSuccessUnbind;
        /// <summary>
        /// Popup title; OnUnBindEmail sets it to "Unbinding succeeded".
        /// </summary>
        public string PopupHeader
        {
            get { return _PopupHeader; }
            set
            {
                if (_PopupHeader == value)
                    return;
                SetProperty(ref _PopupHeader, value);
            }
        }
        public string _PopupHeader;
        /// <summary>
        /// Inline check that only sets IsValidEmail and Obj_EmailColor; it shows no toast and
        /// returns nothing. Empty input counts as not invalid, so the message clears;
        /// CheckEmailValidation rejects empty input at submit time.
        /// </summary>
        public void CheckMailIsValid()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Obj_Email))
                {
                    Regex regex = new Regex(@"^[\w-\.\+]{1,}\@([\da-zA-Z-]{1,}\.){1,}[\da-zA-Z-]{2,6}$");
                    if (!regex.IsMatch(Obj_Email))
                    {
                        IsValidEmail = "Invalid Email Address";
                        Obj_EmailColor = "#D83321";
                    }
                    else
                    {
                        IsValidEmail = "";
                        Obj_EmailColor = "Transparent";
                    }
                }
                else
                {
                    IsValidEmail = "";
                    Obj_EmailColor = "Transparent";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-CheckMailIsValid " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the deserialized reply without interpreting it; the other email methods compare
        /// its text with "Exists". If the call throws, it returns a fresh plain object rather than
        /// null.
        /// </summary>
        public async Task<object> IsMailExistsOrNot()
        {
            object Result = new object();
            try
            {
                EmailExists objIsEmailexists = new EmailExists()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    Email = Obj_Email
                };
                var data = await WebServiceCall.CreateGameTable("CheckMailExists", objIsEmailexists);
                Result = JsonConvert.DeserializeObject(data.ToString());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-IsMailExistsOrNot " + ex.Message.ToString());
            }
            return Result;
        }

        /// <summary>
        /// Submit-time counterpart of CheckMailIsValid: empty input and a pattern mismatch each
        /// fail with a toast instead of updating the inline fields.
        /// </summary>
        public bool CheckEmailValidation()
        {
            bool isValid = true;
            try
            {
                Regex regex = new Regex(@"^[\w-\.\+]{1,}\@([\da-zA-Z-]{1,}\.){1,}[\da-zA-Z-]{2,6}$");
                if (string.IsNullOrWhiteSpace(Obj_Email))
                {
                    isValid = false;
                    CustomToast.ShortMessage("Please Enter Email Address");
                    return isValid;
                }
                else if (!regex.IsMatch(Obj_Email))
                {
                    isValid = false;
                    CustomToast.ShortMessage("Invalid Email Address");
                    return isValid;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-CheckEmailValidation " + ex.Message.ToString());
            }
            return isValid;
        }

        /// <summary>
        /// First step of binding. It validates the address and asks CheckMailExists; only when the
        /// reply is not "Exists" does it call BindMailBox to send a code. IsSendEmail records the
        /// result, and a BindMailBox reply other than "1" sets it false without a toast.
        /// </summary>
        public async void SendVerificationCodeToUser()
        {
            try
            {
                if (CheckEmailValidation() == true)
                {
                    EmailExists objIsEmailexists = new EmailExists()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        Email = Obj_Email
                    };
                    var data = await WebServiceCall.CreateGameTable("CheckMailExists", objIsEmailexists);
                    var ResultValue = JsonConvert.DeserializeObject(data.ToString()).ToString();
                    if (ResultValue == "Exists")
                    {
                        IsSendEmail = false;
                        CustomToast.ShortMessage("Email Address Already Exists");
                    }
                    else
                    {
                        GetVerificationCode objGetVerificationCode = new GetVerificationCode()
                        {
                            SkinId = App.objMainUserViewModel.SkinID,
                            UserId = App.objMainUserViewModel.UserId,
                            Email = Obj_Email
                        };
                        var dataResult = await WebServiceCall.CreateGameTable("BindMailBox", objGetVerificationCode);
                        var Result = JsonConvert.DeserializeObject(dataResult.ToString()).ToString();
                        if (Result == "1")
                        {
                            IsSendEmail = true;
                            CustomToast.ShortMessage("Verification Code has been successfully sent to your Email ID.");
                        }
                        else
                        {
                            IsSendEmail = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-SendVerificationCodeToUser " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Second step of binding. It repeats the format and existence checks, so an address edited
        /// or taken after the code was sent is still rejected, then asks CheckValidCode about
        /// Obj_VCode before any update.
        /// </summary>
        public async void OnUpdateEmail()
        {
            try
            {
                if (CheckEmailValidation() == true)
                {
                    EmailExists objIsEmailexists = new EmailExists()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        Email = Obj_Email
                    };
                    var data = await WebServiceCall.CreateGameTable("CheckMailExists", objIsEmailexists);
                    var Result = JsonConvert.DeserializeObject(data.ToString()).ToString();
                    if (Result == "Exists")
                    {
                        CustomToast.ShortMessage("Email Address Already Exists");
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(Obj_VCode))
                        {
                            CustomToast.ShortMessage("Please Enter Verification Code");
                        }
                        else
                        {
                            CheckVerificationCode objIsCodeValid = new CheckVerificationCode()
                            {
                                SkinId = App.objMainUserViewModel.SkinID,
                                UserId = App.objMainUserViewModel.UserId,
                                VerficationCode = Obj_VCode
                            };
                            var Objdata = await WebServiceCall.CreateGameTable("CheckValidCode", objIsCodeValid);
                            ValidVerificationCode objValidVerificationCode = JsonConvert.DeserializeObject<ValidVerificationCode>(Objdata);
                            // A null result leads to the prompt below to request a new code.
                            if (objValidVerificationCode != null)
                            {
                                // MainActive "N" marks a rejected code. The first sub-flag equal
                                // to "N", checked in the order expired, used, invalid, picks the
                                // message; if none of them is "N", no message is shown. Any other
                                // MainActive value goes on to UpdateEmailEntries.
                                if (objValidVerificationCode.MainActive == "N")
                                {
                                    if (objValidVerificationCode.ExpActive == "N")
                                    {
                                        CustomToast.ShortMessage("Verification Code has been expired");
                                    }
                                    else if (objValidVerificationCode.UseActive == "N")
                                    {
                                        CustomToast.ShortMessage("Verification Code Already Used. Please click on Get a verification code and enter new verification code");
                                    }
                                    else if (objValidVerificationCode.ValidActive == "N")
                                    {
                                        CustomToast.ShortMessage("Invalid Verification Code");
                                    }
                                }
                                else
                                {
                                    // Async void, so this call is not awaited; UpdateEmailEntries
                                    // catches and logs its own failures, and this method can
                                    // return before the update finishes.
                                    UpdateEmailEntries();
                                }
                            }
                            else
                            {
                                CustomToast.ShortMessage("Please click on Get a verification code and enter new verification code");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnUpdateEmail " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the address and the verified code to UpdateMailBoxToUser. On reply "1" it runs
        /// SaveEmailID, stores the trimmed address in the shared model and broadcasts
        /// UpdateEmailIDOfPlayer; the constructor's subscription uses that message to refresh
        /// UserEmail here. Other replies change nothing.
        /// </summary>
        public async void UpdateEmailEntries()
        {
            try
            {
                UpdateMailBox objEditEmail = new UpdateMailBox()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    Email = Obj_Email,
                    ValidCode = Obj_VCode
                };
                var data = await WebServiceCall.CreateGameTable("UpdateMailBoxToUser", objEditEmail);
                var EmailResult = JsonConvert.DeserializeObject(data.ToString()).ToString();
                if (EmailResult == "1")
                {
                    SaveEmailID();
                    App.objMainUserViewModel.UserEmailID = Obj_Email.Trim();
                    MessagingCenter.Send<App, string>((App)Application.Current, "UpdateEmailIDOfPlayer", Obj_Email);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-UpdateEmailEntries " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Requires the typed password to match, then sends only the skin and user ids to
        /// UnBindUserMail. On "1" it clears the stored address, broadcasts an empty id so UserEmail
        /// here also becomes empty, and switches the popup from its confirm state to its success
        /// state with a new header.
        /// </summary>
        public async void OnUnBindEmail()
        {
            try
            {
                if (UnbindPageValid() == true)
                {
                    UpdateMailBox objUnBind = new UpdateMailBox()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        UserId = App.objMainUserViewModel.UserId
                    };
                    var data = await WebServiceCall.CreateGameTable("UnBindUserMail", objUnBind);
                    var UnbindResult = JsonConvert.DeserializeObject(data.ToString()).ToString();
                    if (UnbindResult == "1")
                    {
                        App.objMainUserViewModel.UserEmailID = "";
                        MessagingCenter.Send<App, string>((App)Application.Current, "UpdateEmailIDOfPlayer", "");
                        PopupHeader = "Unbinding succeeded";
                        IsConfirmUnBindMailBox = false;
                        IsSuccessUnbind = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnUnBindEmail " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Exact, case-sensitive string comparison with the password held in the shared model; a
        /// mismatch shows a toast. Unlike the other validators, it has no try/catch.
        /// </summary>
        public bool UnbindPageValid()
        {
            var isvalid = true;
            if (UnbindUserPassword != App.objMainUserViewModel.Password)
            {
                isvalid = false;
                CustomToast.ShortMessage("Wrong password.Please retry.");
            }
            return isvalid;
        }

        /// <summary>
        /// Uses GetDataFromAPI rather than CreateGameTable. It copies the returned ImageSource both
        /// to this page and to the shared model; a reply that deserializes to null leaves both
        /// unchanged.
        /// </summary>
        public async Task GetProfileImage()
        {
            try
            {
                CommonFilter ObjFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId
                };
                profileImage = JsonConvert.DeserializeObject<ProfileImage>(await WebServiceCall.GetDataFromAPI("GetProfileImage", ObjFilter));
                if (profileImage != null)
                {
                    ProfileImageSource = profileImage.ImageSource;
                    App.objMainUserViewModel.ProfileImageSource = profileImage.ImageSource;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-GetProfileImage " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Posts ImageArray. A non-null reply counts as success, and the image is then reloaded
        /// through GetProfileImage so its source comes from the server. A null reply clears both
        /// the page and shared sources; a thrown error clears only this page's source.
        /// </summary>
        public async Task UploadProfileImage()
        {
            try
            {
                UploadProfilePicture ObjFilter = new UploadProfilePicture()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ImageData = ImageArray
                };
                object Result = JsonConvert.DeserializeObject((await WebServiceCall.GetDataFromAPI("UploadProfileImage", ObjFilter)).ToString());
                if (Result != null)
                {
                    await GetProfileImage();
                }
                else
                {
                    App.objMainUserViewModel.ProfileImageSource = null;
                    this.ProfileImageSource = null;
                }
            }
            catch (Exception ex)
            {
                this.ProfileImageSource = null;
                ModCommon.TraceLog("Error Profile-UploadProfileImage " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false and raises nothing when the default equality comparer finds the values
        /// equal. Otherwise it stores the value, runs the optional onChanged callback, then raises
        /// PropertyChanged for the calling property's name, supplied by CallerMemberName. Most
        /// setters above test equality before calling it, so this check repeats theirs.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberNameAttribute] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            if (onChanged != null)
                onChanged();
            OnPropertyChanged(propertyName);
            return true;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local means that a handler removed between the null check and
        /// Invoke cannot cause a NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberNameAttribute] string propertyName = "")
        {
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Class
        /// <summary>
        /// Plain holder for an image, a menu name and a divider flag; setting its properties raises
        /// no change notification.
        /// </summary>
        public class ItemModel
        {
            private string imageUrl;
            public string ImageUrl
            {
                get { return imageUrl; }
                set { imageUrl = value; }
            }
            private string menuName;
            public string MenuName
            {
                get { return menuName; }
                set { menuName = value; }
            }
            public bool IsDividerImageVisible { get; set; }
        }
        #endregion
    }
}
