// Stand-in for Silverlight for Windows Phone's System.Windows.Controls: the controls that the app's pages
// name, with only the members that the app calls. The phone shows them as text and the user taps and
// types through StandInPhone.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public double FontSize { get; set; } = 25.333;
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        private string text = "";

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get { return text; }
            set
            {
                // As in Silverlight, a TextBox's text can't be null.
                ArgumentNullException.ThrowIfNull(value);
                if (value != text)
                {
                    text = value;
                    TextChanged?.Invoke(this, new TextChangedEventArgs());
                }
            }
        }
    }

    public class Button : Control
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ListBox : Control
    {
        private int selectedIndex = -1;

        public IEnumerable ItemsSource { get; set; }

        public string DisplayMemberPath { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value != selectedIndex)
                {
                    selectedIndex = value;
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex == -1 ? null : Items[selectedIndex]; }
        }

        internal List<object> Items
        {
            get { return ItemsSource == null ? new List<object>() : ItemsSource.Cast<object>().ToList(); }
        }

        // What the list shows for an item: the DisplayMemberPath property, else the item itself.
        internal string Show(object item)
        {
            return DisplayMemberPath == null ? item.ToString() : item.GetType().GetProperty(DisplayMemberPath).GetValue(item).ToString();
        }
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }
}
