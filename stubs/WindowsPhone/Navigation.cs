// Stand-in for Windows Phone's page navigation (System.Windows.Navigation, and Microsoft.Phone.Controls'
// frame and page): a frame with a back stack that makes the page a XAML file names, as the phone does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using WindowsPhoneStandIn;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public class NavigatingCancelEventArgs : EventArgs
    {
        public Uri Uri { get; set; }

        public bool Cancel { get; set; }
    }

    public class JournalEntry
    {
        public Uri Source { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    public enum SupportedPageOrientation
    {
        Portrait = 1
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        internal Uri uri;

        public SupportedPageOrientation SupportedOrientations { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; } = new NavigationContext();
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public PhoneApplicationFrame()
        {
            StandInPhone.Frame = this;
        }

        public object Content { get; private set; }

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        // The pages before this one, the last one first.
        public IEnumerable<JournalEntry> BackStack
        {
            get { return backStack.Select(page => new JournalEntry { Source = page.uri }).ToList(); }
        }

        public event EventHandler<NavigatingCancelEventArgs> Navigating;

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // As on the phone, the page changes once the code that asked for it has returned.
        public bool Navigate(Uri source)
        {
            StandInPhone.Post(() => NavigateNow(source));
            return true;
        }

        /// <summary>
        /// Here going back changes the page at once and raises no Navigating event, so it can't be
        /// cancelled, unlike the phone, where GoBack is asynchronous and raises Navigating, which
        /// can cancel it.
        /// </summary>
        public void GoBack()
        {
            Show(backStack.Pop());
        }

        public JournalEntry RemoveBackEntry()
        {
            return new JournalEntry { Source = backStack.Pop().uri };
        }

        private void NavigateNow(Uri source)
        {
            var navigating = new NavigatingCancelEventArgs { Uri = source };
            Navigating?.Invoke(this, navigating);
            if (navigating.Cancel)
            {
                return;
            }
            string[] parts = source.OriginalString.Split('?', 2);
            var page = (PhoneApplicationPage)XamlLoader.Create(parts[0]);
            if (page == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            page.uri = source;
            page.NavigationService = new NavigationService(this);
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] keyValue = pair.Split('=', 2);
                page.NavigationContext.QueryString[Uri.UnescapeDataString(keyValue[0])] = Uri.UnescapeDataString(keyValue.Length > 1 ? keyValue[1] : "");
            }
            if (Content != null)
            {
                backStack.Push((PhoneApplicationPage)Content);
            }
            Show(page);
        }

        private void Show(PhoneApplicationPage page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.OnLoaded();
        }
    }
}
