/*
 * Lets a user set a new password on a modal page: the constructor copies the email and user id
 * into a new LoginViewModel and binds the page to it. The submit tap runs that model's
 * UpdateForgetPassword command, and the close button pops the modal.
 */
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Rg.Plugins.Popup.Extensions;
using TouchEffect;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.LOGIN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPassword : ContentPage
    {
        LoginViewModel vm = new LoginViewModel();
        public ResetPassword(object ObjVM)
        {
            // ObjVM is read through dynamic, so any object with UserEmailId and UserId members
            // works; a missing member only fails at run time.
            vm.UserEmailId = ((dynamic)ObjVM).UserEmailId;
            vm.UserId = ((dynamic)ObjVM).UserId;
            BindingContext = vm;
            InitializeComponent();
        }
        void OnUpdateForgetPassword(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            vm.UpdateForgetPassword.Execute(null);
        }
        void OnBtnClose(object sender, EventArgs args)
        {
            try
            {
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error ForgetPassword-OnBtnClose " + e.Message);
            }
        }
    }
}
