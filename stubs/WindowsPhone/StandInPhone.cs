// The stand-in phone itself: it starts the app as the phone does, runs its message loop, and is its screen
// and touch, as text. After each line the user types it shows the page: its URI, then each named TextBlock
// (when it shows text), TextBox, Button and ListBox. The user types one line at a time:
//   tap NAME | type NAME TEXT | select NAME INDEX | back
// and answers a dialog (ok or cancel) or a chooser (a value; an empty line cancels) on the next line.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace WindowsPhoneStandIn
{
    public static class StandInPhone
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static int pending;
        private static TextReader input;
        private static TextWriter output;
        private static Application app;
        private static bool closed;

        internal static PhoneApplicationFrame Frame { get; set; }

        // Starts the app, navigates to the start page that WMAppManifest.xml names, and runs until the app
        // closes (Back on the first page, or an exception the app does not handle) or the input ends.
        public static void Run(Func<Application> createApp, TextReader typed, TextWriter screen)
        {
            SynchronizationContext before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new Loop());
            input = typed;
            output = screen;
            closed = false;
            while (queue.TryTake(out Action _))
            {
            }
            app = createApp();
            XElement task = XamlLoader.Read(app.GetType().Assembly, "WMAppManifest.xml").Descendants().First(e => e.Name.LocalName == "DefaultTask");
            Frame.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
            PhoneApplicationService.Current?.OnLaunching();
            Pump();
            for (string line; !closed && (line = input.ReadLine()) != null; )
            {
                Safely(() => Do(line));
                Pump();
            }
            PhoneApplicationService.Current?.OnClosing();
            SynchronizationContext.SetSynchronizationContext(before);
        }

        internal static void Write(string text)
        {
            output.WriteLine(text);
        }

        internal static string ReadLine()
        {
            return input.ReadLine();
        }

        // A chooser's question; null when the user gives no value.
        internal static string Ask(string question)
        {
            Write(question + " (an empty line cancels):");
            string value = ReadLine();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        internal static void Post(Action action)
        {
            queue.Add(action);
        }

        // Runs what the app has queued, and waits for the web calls it has started, before the user goes on.
        private static void Pump()
        {
            while (!closed && (queue.Count > 0 || Volatile.Read(ref pending) > 0))
            {
                Safely(queue.Take());
            }
            if (!closed)
            {
                Show();
            }
        }

        private static void Safely(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (!app.OnUnhandledException())
                {
                    Write("The app closed: " + e.Message);
                    closed = true;
                }
            }
        }

        private static void Do(string line)
        {
            string[] words = line.Split(' ', 3);
            object control = words.Length > 1 ? (Frame.Content as FrameworkElement)?.FindName(words[1]) : null;
            if (words[0] == "back")
            {
                if (Frame.CanGoBack)
                {
                    Frame.GoBack();
                }
                else
                {
                    closed = true;
                }
            }
            else if (words[0] == "tap" && control is Button button)
            {
                button.OnClick();
            }
            else if (words[0] == "type" && control is TextBox textBox)
            {
                textBox.Text = words.Length > 2 ? words[2] : "";
            }
            else if (words[0] == "select" && control is ListBox list && words.Length > 2 && int.TryParse(words[2], out int index) && index >= 0 && index < list.Items.Count)
            {
                list.SelectedIndex = index;
            }
            else
            {
                Write("The phone can't do that: " + line);
            }
        }

        private static void Show()
        {
            if (app.RootVisual != Frame || !(Frame.Content is PhoneApplicationPage page))
            {
                return;
            }
            Write("== " + page.uri.OriginalString);
            foreach (FrameworkElement element in page.named)
            {
                if (element is TextBlock textBlock && textBlock.Text != "")
                {
                    Write(element.Name + ": " + textBlock.Text);
                }
                else if (element is TextBox textBox)
                {
                    Write(element.Name + " [box, font " + textBox.FontSize.ToString(CultureInfo.InvariantCulture) + "]: " + textBox.Text);
                }
                else if (element is Button button)
                {
                    Write(element.Name + " [button]: " + button.Content);
                }
                else if (element is ListBox list)
                {
                    Write(element.Name + " [list]:");
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        Write("  " + i + ": " + list.Show(list.Items[i]) + (i == list.SelectedIndex ? " (selected)" : ""));
                    }
                }
            }
        }

        // The app's message loop: what the app or .NET (a WebClient's completion) posts runs here, between
        // the lines the user types.
        private class Loop : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                queue.Add(() => callback(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref pending);
            }

            // .NET posts the completion before it says the operation is done: wake the loop to see it.
            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref pending);
                queue.Add(() => { });
            }
        }
    }
}
