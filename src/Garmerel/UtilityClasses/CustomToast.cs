using Xamarin.Forms;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// Shows a toast through the platform's IMessage; callable from any thread.
    /// </summary>
    public static class CustomToast
    {
        public static void ShortMessage(string message)
        {
            Device.BeginInvokeOnMainThread(() => DependencyService.Get<IMessage>()?.ShortAlert(message));
        }

        public static void LongMessage(string message)
        {
            Device.BeginInvokeOnMainThread(() => DependencyService.Get<IMessage>()?.LongAlert(message));
        }
    }
}
