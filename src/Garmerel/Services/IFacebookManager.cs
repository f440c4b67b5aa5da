/*
 * Login and logout contract for Facebook that reports the result through a callback.
 */
#region

using System;
using Garmerel.Models;

#endregion

namespace Garmerel.Services
{
    public interface IFacebookManager
    {
        void Login(Action<FacebookUser, string> onLoginComplete);
        void Logout();
    }
}
