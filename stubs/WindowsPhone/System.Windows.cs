// Stand-in for Silverlight for Windows Phone's System.Windows: the application object, elements, routed
// events and MessageBox, with only the members that the app calls. The phone's screen is text (StandInPhone.cs).
using System.Collections;
using System.Collections.Generic;
using System.Windows.Interop;
using WindowsPhoneStandIn;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        internal bool OnUnhandledException()
        {
            var args = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        // The elements of this page's XAML that have an x:Name, in the order of the XAML.
        internal readonly List<FrameworkElement> named = new List<FrameworkElement>();

        public string Name { get; set; }

        public event EventHandler<RoutedEventArgs> Loaded;

        public object FindName(string name)
        {
            return named.Find(element => element.Name == name);
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            StandInPhone.Write("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }

        // The user answers with the next line: ok or cancel.
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            StandInPhone.Write("MessageBox " + caption + ": " + messageBoxText + " (ok/cancel)");
            return StandInPhone.ReadLine() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

// Namespaces that the app's files name in using directives and take nothing from. A namespace is there for
// another assembly only when it holds a type.
namespace System.Windows.Ink
{
    internal class Namespace
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Namespace
    {
    }
}

namespace System.Windows.Shapes
{
    internal class Namespace
    {
    }
}

namespace System.Windows.Resources
{
    internal class Namespace
    {
    }
}
