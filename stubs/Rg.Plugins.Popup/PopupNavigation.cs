// Stand-in for Rg.Plugins.Popup's PopupNavigation (static, 1.0 style) and its INavigation extensions: a real popup stack.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static readonly List<PopupPage> stack = new List<PopupPage>();
        static readonly object gate = new object();

        /// <summary>The open popups, bottom first; the last one is on top.</summary>
        public static IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (gate) return stack.ToArray(); }
        }

        /// <summary>
        /// The animate argument is ignored and nothing is shown on screen, unlike the library,
        /// which adds the page to the platform view and animates it.
        /// </summary>
        public static Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (gate)
            {
                if (stack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                stack.Add(page);
            }
            // Parented to the application so its DynamicResource styles resolve.
            if (page.Parent == null && Application.Current != null)
                page.Parent = Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public static Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (gate)
            {
                if (stack.Count == 0)
                    return Task.FromException(new IndexOutOfRangeException("No Page in PopupStack"));
                page = stack[stack.Count - 1];
            }
            return RemovePageAsync(page, animate);
        }

        /// <summary>
        /// The animate argument is ignored and the returned task is already complete, unlike the
        /// library, which plays the disappearing animation before the page is removed.
        /// </summary>
        public static Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (gate)
            {
                if (!stack.Remove(page))
                    return Task.FromException(new InvalidOperationException("The page has not been pushed yet or has been removed already"));
            }
            page.SendDisappearing();
            if (page.Parent == Application.Current)
                page.Parent = null;
            return Task.CompletedTask;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.PopAsync(animate);
        }
    }
}
