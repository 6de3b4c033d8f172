// Stand-in for Telerik's RadWindow, which no registry here serves (see the README): a plain
// ContentControl that is shown in a real WPF Window, with only the members this project uses.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Raised with Closed once the window has closed.
    /// </summary>
    public class WindowClosedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Window content hosted in a Window of its own while it is shown. Its placement is handed to
    /// that Window before it shows and read back from it when it closes.
    /// </summary>
    public class RadWindow : ContentControl
    {
        private Window _window;

        public object Header { get; set; }

        public object Icon { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; }

        public ResizeMode ResizeMode { get; set; } = ResizeMode.CanResize;

        public double Left { get; set; }

        public double Top { get; set; }

        public ContentControl Owner { get; set; }

        public bool? DialogResult { get; set; }

        /// <summary>
        /// Raised however the window closes.
        /// </summary>
        public event EventHandler<WindowClosedEventArgs> Closed;

        public void Show()
        {
            CreateWindow().Show();
        }

        /// <summary>
        /// Shows the window modally and returns the DialogResult that it closed with.
        /// </summary>
        public bool? ShowDialog()
        {
            CreateWindow().ShowDialog();
            return DialogResult;
        }

        public void Close()
        {
            if (_window != null)
                _window.Close();
        }

        private Window CreateWindow()
        {
            Image icon = Icon as Image;
            _window = new Window
            {
                Title = Convert.ToString(Header),
                Icon = icon != null ? icon.Source : null,
                WindowStartupLocation = WindowStartupLocation,
                ResizeMode = ResizeMode,
                Left = Left,
                Top = Top,
                Width = Width,
                Height = Height,
                SizeToContent = double.IsNaN(Height) ? SizeToContent.Height : SizeToContent.Manual,
                Owner = Owner != null ? Window.GetWindow(Owner) : null
            };
            // The size now belongs to the Window, and the content fills it.
            Width = double.NaN;
            Height = double.NaN;
            _window.Content = this;
            _window.Closed += Window_Closed;
            RadWindowManager.Current.OpenWindows.Add(this);
            return _window;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Left = _window.Left;
            Top = _window.Top;
            Width = _window.ActualWidth;
            Height = _window.ActualHeight;
            _window.Content = null;
            _window = null;
            RadWindowManager.Current.OpenWindows.Remove(this);
            if (Closed != null)
                Closed(this, new WindowClosedEventArgs());
        }
    }

    /// <summary>
    /// Keeps the RadWindows that are shown, so that they can be closed together.
    /// </summary>
    public class RadWindowManager
    {
        private static readonly RadWindowManager _current = new RadWindowManager();

        internal readonly List<RadWindow> OpenWindows = new List<RadWindow>();

        public static RadWindowManager Current
        {
            get { return _current; }
        }

        public void CloseAllWindows()
        {
            foreach (RadWindow window in OpenWindows.ToArray())
                window.Close();
        }
    }
}
