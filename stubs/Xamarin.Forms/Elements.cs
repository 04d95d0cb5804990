// Stands in for Xamarin.Forms, which no package registry serves to this machine: the elements that calc-inflation's
// page and start use, with only the members they call. Nothing renders here, so the visual values stay plain strings.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public class Element
    {
        internal readonly Dictionary<string, object> Noms = new Dictionary<string, object>();

        public T FindByName<T>(string name) where T : class
        {
            object element;
            return Noms.TryGetValue(name, out element) ? element as T : null;
        }
    }

    public class View : Element
    {
        public string Margin { get; set; }
        public string BackgroundColor { get; set; }
        public string HorizontalOptions { get; set; }
    }

    public class Page : Element
    {
    }

    public class ContentPage : Page
    {
        public View Content { get; set; }
    }

    public class Application
    {
        public Page MainPage { get; set; }
    }

    public class StackLayout : View
    {
        public string Orientation { get; set; }
        public IList<View> Children { get; } = new List<View>();
    }

    public class Frame : View
    {
        public string Padding { get; set; }
        public string CornerRadius { get; set; }
        public View Content { get; set; }
    }

    public class Label : View
    {
        public string Text { get; set; }
        public string TextColor { get; set; }
        public string FontSize { get; set; }
        public string HorizontalTextAlignment { get; set; }
        public string VerticalTextAlignment { get; set; }
    }

    public class Entry : View
    {
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public string Keyboard { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public string TextColor { get; set; }
        public event EventHandler Clicked;

        public void SendClicked()
        {
            // Only Clicked is raised here, while Xamarin.Forms' SendClicked also runs the button's
            // Command.
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Picker : View
    {
        private int selectedIndex = -1;
        public string Title { get; set; }
        public IList ItemsSource { get; set; }
        public object SelectedItem => selectedIndex < 0 ? null : ItemsSource[selectedIndex];
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Any int is kept as is, while Xamarin.Forms clamps SelectedIndex to between -1
                // and the last item; here an index past the list makes SelectedItem throw.
                if (value == selectedIndex) return;
                selectedIndex = value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
