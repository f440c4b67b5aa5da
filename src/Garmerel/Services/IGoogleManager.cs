/*
 * Login and logout contract for Google that reports the result through a callback.
 */
#region

using System;
using Garmerel.Models;

#endregion

namespace Garmerel.Services
{
    public interface IGoogleManager
    {
        void Login(Action<GoogleUser, string> OnLoginComplete);
        void Logout();
    }
}
