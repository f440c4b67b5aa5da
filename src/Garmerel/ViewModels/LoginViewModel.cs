/*
 * Drives registration, the forgotten-password code flow and the password reset through web service
 * calls, and reports results with toasts and with the Action fields the pages set. The reset has
 * to run in order. SendVerificationCodeToUser(true) sets IsNotificationCodeClick. OnCheckCode
 * needs that flag and stores the UserId the server returns. OnUpdateForgetPassword sends that
 * UserId with the new password, then pops two modal pages. Every handler logs and swallows its
 * exceptions.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.ViewModels
{
    /// <summary>
    /// Register, forgotten password and reset password (RegisterPage, ForgetPassword, ResetPassword).
    /// </summary>
    public class LoginViewModel : ChangePropertyClass
    {
        /// <summary>
        /// These are callbacks the pages assign. Each one is invoked with ?. so an unset callback
        /// is skipped.
        /// </summary>
        public Action OpenResetPasswordPage;
        public Action RegisterSuccess;
        public Action ButtonClickAnimation;
        public Action NotValid;

        public ICommand RegisterUser { get; }
        public ICommand OnCheckValidationCode { get; }
        public ICommand UpdateForgetPassword { get; }

        /// <summary>
        /// Set only after a code was mailed, and OnCheckCode refuses to check a code until then.
        /// Nothing in this class sets it back to false.
        /// </summary>
        public bool IsNotificationCodeClick { get; set; }
        /// <summary>
        /// Filled by OnCheckCode from the server's answer and sent by OnUpdateForgetPassword. It is
        /// 0 until a code has been checked.
        /// </summary>
        public long UserId { get; set; }

        string _UserEmailId, _UserVerificationCode, _UserNewPassword, _RegUserName, _RegPassword;
        FormattedString _RegIsAcctExistLbl;
        public string UserEmailId { get { return _UserEmailId; } set { SetProperty(ref _UserEmailId, value); } }
        public string UserVerificationCode { get { return _UserVerificationCode; } set { SetProperty(ref _UserVerificationCode, value); } }
        public string UserNewPassword { get { return _UserNewPassword; } set { SetProperty(ref _UserNewPassword, value); } }
        public string RegUserName { get { return _RegUserName; } set { SetProperty(ref _RegUserName, value); } }
        public string RegPassword { get { return _RegPassword; } set { SetProperty(ref _RegPassword, value); } }
        public FormattedString RegIsAcctExistLbl { get { return _RegIsAcctExistLbl; } set { SetProperty(ref _RegIsAcctExistLbl, value); } }

        /// <summary>
        /// Falls back to skin 1 when App.objMainUserViewModel is null.
        /// </summary>
        int SkinId => App.objMainUserViewModel?.SkinID ?? 1;

        public LoginViewModel()
        {
            RegisterUser = new Command(OnRegisterUser);
            OnCheckValidationCode = new Command(OnCheckCode);
            UpdateForgetPassword = new Command(OnUpdateForgetPassword);
        }

        // The server's plain reply ("1", "0", "Exists"), or null when the call failed.
        static string Reply(string data) => data == null ? null : JsonConvert.DeserializeObject(data)?.ToString();

        // Digits and letters, 6-16 characters: the rule the reset page states.
        public static bool IsValidPassword(string password)
        {
            // Needs at least one letter and one digit, only ASCII letters and digits, and a length
            // of 6 to 16. For example, "abc123" passes, while "abcdef" and "abc_123" fail. Null
            // fails before Regex is reached.
            return password != null && Regex.IsMatch(password, @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]{6,16}$");
        }

        async void OnRegisterUser()
        {
            try
            {
                // A blank user name shares this branch, so it also gets the password message.
                if (string.IsNullOrWhiteSpace(RegUserName) || !IsValidPassword(RegPassword))
                {
                    CustomToast.ShortMessage("The password must contain both digits and letters with 6-16 characters.");
                    NotValid?.Invoke();
                    return;
                }
                // Raised only once the input passes, before the server call.
                ButtonClickAnimation?.Invoke();
                var data = await WebServiceCall.GetDataFromAPI("RegisterUser", new RegisterUserData { SkinId = SkinId, UserName = RegUserName.Trim(), Password = RegPassword });
                // Reply gives null when the call returned null, and null falls to the generic
                // failure toast below.
                string result = Reply(data);
                if (result == "1")
                {
                    // Success returns before the final NotValid, so only failures and exceptions
                    // raise NotValid. RegisterSuccess is run on the main thread.
                    Device.BeginInvokeOnMainThread(() => RegisterSuccess?.Invoke());
                    return;
                }
                CustomToast.ShortMessage(result == "Exists" ? "Username already exists" : "Registration failed, try again");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoginViewModel-OnRegisterUser " + ex.Message);
            }
            // Reached after the "Exists" toast, after the generic failure toast, and after any
            // caught exception.
            Device.BeginInvokeOnMainThread(() => NotValid?.Invoke());
        }

        // sendMail false: only checks that the email is bound to an account; true: mails a code.
        public async void SendVerificationCodeToUser(bool sendMail)
        {
            try
            {
                // With sendMail false, a blank address returns silently with no toast.
                if (string.IsNullOrWhiteSpace(UserEmailId))
                {
                    if (sendMail)
                        CustomToast.ShortMessage("Please enter bound email address");
                    return;
                }
                string result;
                // The check-only path ends here in every case. Only a reply other than "Exists"
                // shows a toast, and nothing is stored.
                if (!sendMail)
                {
                    var exists = await WebServiceCall.GetDataFromAPI("CheckMailExists", new EmailExists { SkinId = SkinId, Email = UserEmailId.Trim() });
                    result = Reply(exists);
                    if (result != "Exists")
                        CustomToast.ShortMessage("This email address is not bound to any account");
                    return;
                }
                // Type FORGETPASSWORD is the same type OnCheckCode sends when it checks the code.
                var data = await WebServiceCall.GetDataFromAPI("SendVerificationCode", new VerificationCodeObj { SkinId = SkinId, Email = UserEmailId.Trim(), Type = "FORGETPASSWORD", IsSendMail = true });
                result = Reply(data);
                // A "1" unlocks OnCheckCode. Any other reply, including a failed call, gets the
                // not-bound toast and leaves the flag as it was.
                if (result == "1")
                {
                    IsNotificationCodeClick = true;
                    CustomToast.ShortMessage("Verification code sent to your mailbox");
                }
                else
                {
                    CustomToast.ShortMessage("This email address is not bound to any account");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoginViewModel-SendVerificationCodeToUser " + ex.Message);
            }
        }

        async void OnCheckCode()
        {
            try
            {
                // A code that was never mailed and an empty entry both get the same prompt, and
                // neither reaches the server.
                if (!IsNotificationCodeClick || string.IsNullOrWhiteSpace(UserVerificationCode))
                {
                    CustomToast.ShortMessage("Please Enter Verification Code");
                    return;
                }
                var data = await WebServiceCall.GetDataFromAPI("CheckVerificationCodeValid", new CheckVerificationCodeValid { SkinId = SkinId, EmailId = UserEmailId?.Trim(), VerficationCode = UserVerificationCode.Trim(), Type = "FORGETPASSWORD" });
                // A null call result and a null parse both give null here, which is shown as a
                // prompt to request a new code.
                ValidVerificationCode valid = data == null ? null : JsonConvert.DeserializeObject<ValidVerificationCode>(data);
                // When MainActive is "N", the toast picks its reason in order: ExpActive "N" means
                // expired, otherwise UseActive "N" means already used, otherwise the code is
                // invalid. Any other MainActive value accepts the code.
                if (valid == null)
                    CustomToast.ShortMessage("Please click on Get a verification code and enter new verification code");
                else if (valid.MainActive == "N")
                    CustomToast.ShortMessage(valid.ExpActive == "N" ? "Verification Code has been expired" : valid.UseActive == "N" ? "Verification Code Already Used" : "Invalid Verification Code");
                else
                {
                    // Kept for OnUpdateForgetPassword, which sends it along with the email.
                    UserId = valid.UserId;
                    OpenResetPasswordPage?.Invoke();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoginViewModel-OnCheckCode " + ex.Message);
            }
        }

        async void OnUpdateForgetPassword()
        {
            try
            {
                // Uses the same rule as registration, and null fails it.
                if (!IsValidPassword(UserNewPassword))
                {
                    CustomToast.ShortMessage("The password must contain both digits and letters with 6-16 characters.");
                    return;
                }
                // Relies on the UserId stored by OnCheckCode. If no code was checked, 0 is sent.
                var data = await WebServiceCall.GetDataFromAPI("ChangeForgetPassword", new ChangeForgetPassword { SkinId = SkinId, UserId = UserId, EmailId = UserEmailId, Password = UserNewPassword });
                string result = Reply(data);
                // A null reply also counts as failure, and the pages stay open.
                if (result != "1")
                {
                    CustomToast.ShortMessage("Password could not be changed, try again");
                    return;
                }
                CustomToast.ShortMessage("Password changed, please log in");
                // Back to the login page: the reset page and the forgotten-password page close.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The second pop waits for the first one to finish, so the two navigations
                    // never overlap.
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoginViewModel-OnUpdateForgetPassword " + ex.Message);
            }
        }
    }
}
